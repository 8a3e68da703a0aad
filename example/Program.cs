using System;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;

using Share.Bonnet.Pager;
using Share.Bonnet.Pager.Stubs;

namespace Example
{
    /// <summary>
    /// The caller's paging data: page 3 of a list of 95 items, 10 a page.
    /// </summary>
    class ItemList : IPagerData
    {
        public int Current { get { return 3; } }
        public int Total { get { return 95; } }
        public int PerPage { get { return 10; } }
    }

    class Program
    {
        static void Main()
        {
            // The host's part: a request to /Items/List?page=3&sort=name.
            var View = new HostView("/Items/List?page=3&sort=name");
            HtmlHelper Html = View.Html;
            AjaxHelper Ajax = View.Ajax;

            Console.WriteLine(Html.RenderPagination(new ItemList(), (Page, Text) => Html.ActionLink(new HtmlContainer(Text), "List", new { page = Page })));
            Console.WriteLine(Ajax.ActionLink(new HtmlContainer("<b>More</b> items"), "List", new { page = 4 }, new AjaxOptions { UpdateTargetId = "items" }));
        }
    }
}
