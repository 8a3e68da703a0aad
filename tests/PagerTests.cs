/*
 * Checks RenderPager and RenderPagination, which take an IPagerData and a callback that builds
 * each page's link. They return a ul of li items: previous and next arrows, page links with the
 * current one marked active, and arrows marked disabled at the ends. The Items helper reduces that
 * markup to class:text:page strings, so each test compares the list's shape.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Mvc;

using Share.Bonnet.Pager.Stubs;
using Xunit;

namespace Share.Bonnet.Pager.Tests
{
    public class PagerTests
    {
        class PagerData : IPagerData
        {
            public int Current { get; set; }
            public int Total { get; set; }
            public int PerPage { get; set; }
        }

        /// <summary>
        /// The request is for page 5 sorted by name, so each link PageLink builds keeps sort=name.
        /// </summary>
        static readonly HtmlHelper Html = new HostView("/Items/List?page=5&sort=name").Html;

        static MvcHtmlString PageLink(int Page, string Text)
        {
            return Html.ActionLink(new HtmlContainer(Text), "List", new { page = Page });
        }

        /// <summary>
        /// Each li as "class:text:page", classes trimmed, page taken from the link's href; every li
        /// must hold such a link.
        /// </summary>
        static string[] Items(MvcHtmlString List)
        {
            // Group 1 is the optional class, group 2 the first page number in the href, and group
            // 3 the link text up to the first closing anchor.
            var Matches = Regex.Matches(List.ToString(), "<li(?: class=\"([^\"]*)\")?><a href=\"[^\"]*page=(\\d+)[^\"]*\">(.*?)</a></li>");
            // Fails when any li does not match, such as one without a link.
            Assert.Equal(Regex.Matches(List.ToString(), "<li").Count, Matches.Count);
            return Matches.Cast<Match>()
                .Select(Item => Item.Groups[1].Value.Trim() + ":" + Item.Groups[3].Value + ":" + Item.Groups[2].Value)
                .ToArray();
        }

        [Fact]
        public void RenderPagerSwapsTheOuterPagesForFirstAndLastLinks()
        {
            // 200 items at 10 a page is 20 pages. The expected pages fit a window of 5 centred on
            // page 5, running 3 to 7, whose outermost pages 3 and 7 give way to the first and last
            // links.
            var List = Html.RenderPager(new PagerData { Current = 5, Total = 200, PerPage = 10 }, PageLink, 5);

            Assert.StartsWith("<ul class=\"pager\"><li class=\"previous\"><a href=\"/Items/List?page=4&amp;sort=name\">&laquo;</a></li>", List.ToString());
            Assert.Equal(new[] { "previous:&laquo;:4", "first:1:1", ":4:4", "active:5:5", ":6:6", "last:20:20", "next:&raquo;:6" }, Items(List));

            // A single right page still gives way to the last-page link.
            Assert.Equal(new[] { "previous:&laquo;:4", "first:1:1", "active:5:5", "last:20:20", "next:&raquo;:6" },
                Items(Html.RenderPager(new PagerData { Current = 5, Total = 200, PerPage = 10 }, PageLink, 3)));
        }

        [Fact]
        public void RenderPaginationUsesThePaginationClass()
        {
            // No window size is given here, and all 3 pages of 30 items appear.
            var List = Html.RenderPagination(new PagerData { Current = 2, Total = 30, PerPage = 10 }, PageLink);

            Assert.StartsWith("<ul class=\"pagination\">", List.ToString());
            Assert.Equal(new[] { "previous:&laquo;:1", ":1:1", "active:2:2", ":3:3", "next:&raquo;:3" }, Items(List));
        }

        [Fact]
        public void PreviousAndNextAreDisabledAtTheEnds()
        {
            // 41 items at 10 a page is 5 pages.
            Assert.Equal(new[] { "previous disabled:&laquo;:1", "active:1:1", ":2:2", ":3:3", ":4:4", ":5:5", "next:&raquo;:2" },
                Items(Html.RenderPager(new PagerData { Current = 1, Total = 41, PerPage = 10 }, PageLink)));
            // A disabled arrow still holds a link, to the current page.
            Assert.Equal(new[] { "previous:&laquo;:4", ":1:1", ":2:2", ":3:3", ":4:4", "active:5:5", "next disabled:&raquo;:5" },
                Items(Html.RenderPager(new PagerData { Current = 5, Total = 41, PerPage = 10 }, PageLink)));
        }

        [Fact]
        public void RenderPagerWithOwnBuildersLeavesOutItemsWithoutCallbacks()
        {
            var Data = new PagerData { Current = 10, Total = 200, PerPage = 10 };
            var BuilderUL = new TagBuilder("ul");
            BuilderUL.AddCssClass("pages");

            // With its own ul and li builders and no arrow, first or last callbacks, only the
            // window around page 10, 8 to 12, is rendered, under the ul's own class.
            var List = Html.RenderPager(Data, PageLink, BuilderUL, new TagBuilder("li"), 5);

            Assert.StartsWith("<ul class=\"pages\">", List.ToString());
            Assert.Equal(new[] { ":8:8", ":9:9", "active:10:10", ":11:11", ":12:12" }, Items(List));

            // A last-page link takes the highest right page's slot.
            var WithLast = Html.RenderPager(Data, PageLink, new TagBuilder("ul"), new TagBuilder("li"), 5, GetLastPageLink: PageLink);

            Assert.Equal(new[] { ":8:8", ":9:9", "active:10:10", ":11:11", "last:20:20" }, Items(WithLast));
        }
    }
}
