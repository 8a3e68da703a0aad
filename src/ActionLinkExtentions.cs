/*
 * Builds action links, plain or Ajax, whose visible content is raw HTML instead of encoded text.
 * Each overload funnels into the one that takes a controller name and a RouteValueDictionary.
 * Object route values are wrapped in a RouteValueDictionary, and overloads without a controller
 * pass null. That final overload can merge the current request's route and query values under the
 * given ones. It then lets the MVC helper render the anchor around a placeholder and swaps the
 * placeholder for the container's HTML.
 */
using System;
using System.Collections.Generic;

using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Mvc.Ajax;
using System.Web.Routing;

namespace Share.Bonnet.Pager
{
    public static class ActionLinkExtentions
    {
        public static MvcHtmlString ActionLink(this AjaxHelper AjaxHelper, HtmlContainer Html, string Action, object RouteValues = null, AjaxOptions AjaxOptions = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            return AjaxHelper.ActionLink(Html, Action, null, new RouteValueDictionary(RouteValues), AjaxOptions, HtmlAttributes, MergeRouteValuesWithCurrent);
        }
        public static MvcHtmlString ActionLink(this AjaxHelper AjaxHelper, HtmlContainer Html, string Action, RouteValueDictionary RouteValues = null, AjaxOptions AjaxOptions = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            return AjaxHelper.ActionLink(Html, Action, null, RouteValues, AjaxOptions, HtmlAttributes, MergeRouteValuesWithCurrent);
        }
        /// <summary>
        /// Given a string third argument, C# picks this overload over the one taking object
        /// RouteValues, so ActionLink(html, "List", "Items") treats "Items" as the controller name.
        /// </summary>
        public static MvcHtmlString ActionLink(this AjaxHelper AjaxHelper, HtmlContainer Html, string Action, string Controller, object RouteValues = null, AjaxOptions AjaxOptions = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            return AjaxHelper.ActionLink(Html, Action, Controller, new RouteValueDictionary(RouteValues), AjaxOptions, HtmlAttributes, MergeRouteValuesWithCurrent);
        }
        public static MvcHtmlString ActionLink(this AjaxHelper AjaxHelper, HtmlContainer Html, string Action, string Controller, RouteValueDictionary RouteValues = null, AjaxOptions AjaxOptions = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            // Current values come first and RouteValues overwrite them. On a request with page=2
            // in the query, RouteValues { page = 3 } yields page=3, while other query keys carry
            // over unchanged. Merge writes into the fresh dictionary from RouteQueryValues, so the
            // caller's dictionary is not modified.
            if (MergeRouteValuesWithCurrent)
            {
                RouteValues = AjaxHelper.ViewContext.RouteQueryValues().Merge(RouteValues);
            }

            // The framework helper HTML-encodes link text, so a placeholder is used instead. A
            // GUID string holds only hex digits and hyphens, so it passes through encoding
            // unchanged and is unlikely to occur anywhere else in the anchor.
            string guid = Guid.NewGuid().ToString();
            string result = AjaxExtensions.ActionLink(AjaxHelper, guid, Action, Controller, RouteValues, AjaxOptions, HtmlAttributes).ToString();
            return MvcHtmlString.Create(result.Replace(guid, Html.ToString()));
        }

        public static MvcHtmlString ActionLink(this HtmlHelper HtmlHelper, HtmlContainer Html, string Action, object RouteValues = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            return HtmlHelper.ActionLink(Html, Action, null, new RouteValueDictionary(RouteValues), HtmlAttributes, MergeRouteValuesWithCurrent);
        }
        public static MvcHtmlString ActionLink(this HtmlHelper HtmlHelper, HtmlContainer Html, string Action, RouteValueDictionary RouteValues = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            return HtmlHelper.ActionLink(Html, Action, null, RouteValues, HtmlAttributes, MergeRouteValuesWithCurrent);
        }
        public static MvcHtmlString ActionLink(this HtmlHelper HtmlHelper, HtmlContainer Html, string Action, string Controller, object RouteValues = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            return HtmlHelper.ActionLink(Html, Action, Controller, new RouteValueDictionary(RouteValues), HtmlAttributes, MergeRouteValuesWithCurrent);
        }
        public static MvcHtmlString ActionLink(this HtmlHelper HtmlHelper, HtmlContainer Html, string Action, string Controller, RouteValueDictionary RouteValues = null, IDictionary<string, object> HtmlAttributes = null, bool MergeRouteValuesWithCurrent = true)
        {
            // Same merge-and-placeholder steps as the Ajax overload above, using the non-Ajax link
            // helper.
            if (MergeRouteValuesWithCurrent)
            {
                RouteValues = HtmlHelper.ViewContext.RouteQueryValues().Merge(RouteValues);
            }

            string guid = Guid.NewGuid().ToString();
            string result = LinkExtensions.ActionLink(HtmlHelper, guid, Action, Controller, RouteValues, HtmlAttributes).ToString();
            return MvcHtmlString.Create(result.Replace(guid, Html.ToString()));
        }
    }
}
