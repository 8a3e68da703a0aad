/*
 * Checks the ActionLink overloads that take an HtmlContainer: its text goes into the anchor as raw
 * HTML, and unless merging is turned off the current request's values (sort=name) are carried into
 * the URL. Also checks RouteQueryValues, which lays query values over route values, and Merge,
 * which writes entries into its base and returns that same base.
 */
using System.Collections.Generic;
using System.Web.Mvc.Ajax;
using System.Web.Routing;

using Share.Bonnet.Pager.Stubs;
using Xunit;

namespace Share.Bonnet.Pager.Tests
{
    public class LinkTests
    {
        /// <summary>
        /// Every test but one builds links from this single request to
        /// /Items/List?page=3&amp;sort=name.
        /// </summary>
        static readonly HostView View = new HostView("/Items/List?page=3&sort=name");

        [Fact]
        public void ActionLinkRendersRawHtmlWithCurrentValues()
        {
            var Link = View.Html.ActionLink(new HtmlContainer("<b>Next</b>"), "List", new { page = 4 });

            Assert.Equal("<a href=\"/Items/List?page=4&amp;sort=name\"><b>Next</b></a>", Link.ToString());
        }

        [Fact]
        public void ActionLinkWithoutMergeLeavesCurrentValuesOut()
        {
            // The final false leaves the current values out, so sort=name is gone, and id=7 fills
            // the route's {id} segment, giving /Home/Show/7.
            var Link = View.Html.ActionLink(new HtmlContainer("<i>7</i>"), "Show", "Home", new { id = 7 }, new Dictionary<string, object> { { "class", "item" } }, false);

            Assert.Equal("<a class=\"item\" href=\"/Home/Show/7\"><i>7</i></a>", Link.ToString());
        }

        [Fact]
        public void AjaxActionLinkRendersRawHtmlWithCurrentValues()
        {
            var Link = View.Ajax.ActionLink(new HtmlContainer("<b>More</b>"), "List", new { page = 4 }, new AjaxOptions { UpdateTargetId = "items" }).ToString();

            Assert.StartsWith("<a href=\"/Items/List?page=4&amp;sort=name\" ", Link);
            Assert.Contains("updateTargetId: &#39;items&#39;", Link);
            Assert.EndsWith("><b>More</b></a>", Link);
        }

        [Fact]
        public void RouteQueryValuesOverlaysTheQueryOnRouteValues()
        {
            // The path gives id=7, the query's id=9 replaces it, and page=3 is added.
            var Values = new HostView("/Items/List/7?page=3&id=9").ViewContext.RouteQueryValues();

            Assert.Equal(new Dictionary<string, object> { { "controller", "Items" }, { "action", "List" }, { "id", "9" }, { "page", "3" } }, Values);
        }

        [Fact]
        public void MergeOverwritesTheBaseInPlace()
        {
            var Base = new RouteValueDictionary(new { page = 1, sort = "name" });

            Assert.Same(Base, Base.Merge(new RouteValueDictionary(new { page = 2 })));
            Assert.Equal(new Dictionary<string, object> { { "page", 2 }, { "sort", "name" } }, Base);
            Assert.Same(Base, Base.Merge(null));
            Assert.Equal(2, Base.Count);
        }
    }
}
