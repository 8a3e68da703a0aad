/*
 * Renders page links as li items in a ul, each link produced by caller callbacks that take a page
 * number and link text. The core RenderPager first picks the pages shown around the current one.
 * It then appends items in order: previous, first, lower pages, current, higher pages, last, next.
 * One li builder is reused for every item, while the ul builder's inner HTML only grows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Share.Bonnet.Pager
{
    public static class Pager
    {
        public const string CSS_CLASS_PAGER = "pager";
        public const string CSS_CLASS_PAGINATION = "pagination";

        public const string CSS_CLASS_DISABLED = "disabled";
        public const string CSS_CLASS_ACTIVE = "active";

        public const string CSS_CLASS_FIRST = "first";
        public const string CSS_CLASS_PREVIOUS = "previous";
        public const string CSS_CLASS_NEXT = "next";
        public const string CSS_CLASS_LAST = "last";

        public const string TEXT_PREVIOUS = "&laquo;";
        public const string TEXT_NEXT = "&raquo;";

        /// <summary>
        /// Both builders are mutated: items are appended to BuilderUL's existing inner HTML, so
        /// reusing one ul builder across two calls renders both sets.
        /// </summary>
        public static MvcHtmlString RenderPager(this HtmlHelper helper, IPagerData data, Func<int, string, MvcHtmlString> GetPageLink, TagBuilder BuilderUL, TagBuilder BuilderLI, int MaxPages, Func<int, string, MvcHtmlString> GetFirstPageLink = null, Func<int, string, MvcHtmlString> GetPreviousPageLink = null, Func<int, string, MvcHtmlString> GetNextPageLink = null, Func<int, string, MvcHtmlString> GetLastPageLink = null)
        {
            // Pages needed for all items, e.g. 95 items at 10 per page gives 10. MaxPages is
            // capped there, so the window never asks for more pages than exist.
            int MaxItemPages = (int)Math.Ceiling((double)data.Total / data.PerPage);
            MaxPages = Math.Min(MaxPages, MaxItemPages);
            var left = new List<int> { };
            var right = new List<int> { };
            // Gathers MaxPages minus one neighbours. A page goes left when right is ahead, or when
            // the current or last right page is the final page, provided a lower page remains;
            // otherwise it goes right. Example: current 5, 10 pages, MaxPages 5 adds 6, 4, 7, 3,
            // so left is [4, 3] and right is [6, 7].
            for (var x = 1; x < MaxPages; x++)
            {
                if (right.Count > left.Count || data.Current == MaxItemPages || right.Count > 0 && right.Last() == MaxItemPages)
                {
                    if (data.Current > 1)
                    {
                        if (left.Count == 0 || left.Last() > 1)
                        {
                            left.Add((left.Count == 0 ? data.Current : left.Last()) - 1);
                            continue;
                        }
                    }
                }
                right.Add((right.Count == 0 ? data.Current : right.Last()) + 1);
            }
            if (GetPreviousPageLink != null)
            {
                // On page 1 the previous link is marked disabled and still points at page 1.
                var PreviousPage = data.Current > 1 ? data.Current - 1 : 1;
                if (data.Current == 1)
                {
                    BuilderLI.AddCssClass(CSS_CLASS_DISABLED);
                }
                BuilderLI.AddCssClass(CSS_CLASS_PREVIOUS);
                BuilderLI.InnerHtml = GetPreviousPageLink(PreviousPage, TEXT_PREVIOUS).ToString();
                BuilderUL.InnerHtml += BuilderLI.ToString();
                // Resetting the class keeps disabled, previous and the like from leaking into the
                // next item; inner HTML needs no reset, since each item assigns its own.
                BuilderLI.Attributes["class"] = string.Empty;
            }
            if (left.Count() > 0)
            {
                // left was built downward from the current page, so reversing gives ascending
                // display order.
                left.Reverse();
            }
            // The lowest left page gives up its slot to a link to page 1. In the example, [3, 4]
            // becomes [4], and with the last-page swap below the list reads 1 4 5 6 10.
            if (GetFirstPageLink != null && left.Count() > 0 && !left.Contains(1))
            {
                left.Remove(left.First());

                BuilderLI.AddCssClass(CSS_CLASS_FIRST);
                BuilderLI.InnerHtml = GetFirstPageLink(1, 1.ToString()).ToString();
                BuilderUL.InnerHtml += BuilderLI.ToString();
                BuilderLI.Attributes["class"] = string.Empty;
            }

            foreach (int page in left)
            {
                BuilderLI.InnerHtml = GetPageLink(page, page.ToString()).ToString();
                BuilderUL.InnerHtml += BuilderLI.ToString();
                BuilderLI.Attributes["class"] = string.Empty;
            }

            BuilderLI.AddCssClass(CSS_CLASS_ACTIVE);
            BuilderLI.InnerHtml = GetPageLink(data.Current, data.Current.ToString()).ToString();
            BuilderUL.InnerHtml += BuilderLI.ToString();
            BuilderLI.Attributes["class"] = string.Empty;

            // Mirrors the first-page swap: the highest right page gives up its slot to the
            // last-page link that follows; with no last-page link it keeps its slot. The check is
            // made once, so a right side emptied here still gets the last-page link.
            var SwapLastPage = GetLastPageLink != null && right.Count() > 0 && !right.Contains(MaxItemPages);
            if (SwapLastPage)
            {
                right.Remove(right.Last());
            }
            foreach (int page in right)
            {
                BuilderLI.InnerHtml = GetPageLink(page, page.ToString()).ToString();
                BuilderUL.InnerHtml += BuilderLI.ToString();
                BuilderLI.Attributes["class"] = string.Empty;
            }
            if (SwapLastPage)
            {
                BuilderLI.AddCssClass(CSS_CLASS_LAST);
                BuilderLI.InnerHtml = GetLastPageLink(MaxItemPages, MaxItemPages.ToString()).ToString();
                BuilderUL.InnerHtml += BuilderLI.ToString();
                BuilderLI.Attributes["class"] = string.Empty;
            }

            if (GetNextPageLink != null)
            {
                // On the last page the next link is disabled and points at the last page itself.
                var NextPage = data.Current < MaxItemPages ? data.Current + 1 : MaxItemPages;
                if (data.Current == MaxItemPages)
                {
                    BuilderLI.AddCssClass(CSS_CLASS_DISABLED);
                }
                BuilderLI.AddCssClass(CSS_CLASS_NEXT);
                BuilderLI.InnerHtml = GetNextPageLink(NextPage, TEXT_NEXT).ToString();
                BuilderUL.InnerHtml += BuilderLI.ToString();
                BuilderLI.Attributes["class"] = string.Empty;
            }
            return new MvcHtmlString(BuilderUL.ToString());
        }
        /// <summary>
        /// Passes GetPageLink for the first, previous, next and last callbacks too, so every
        /// optional link kind is enabled and differs only by li class and text.
        /// </summary>
        public static MvcHtmlString RenderPager(this HtmlHelper helper, IPagerData data, Func<int, string, MvcHtmlString> GetPageLink, TagBuilder BuilderUL, int MaxPages = 10)
        {
            return helper.RenderPager(data, GetPageLink, BuilderUL, new TagBuilder("li"), MaxPages, GetPageLink, GetPageLink, GetPageLink, GetPageLink);
        }
        /// <summary>
        /// Differs from RenderPagination only in the ul class, pager versus pagination.
        /// </summary>
        public static MvcHtmlString RenderPager(this HtmlHelper helper, IPagerData data, Func<int, string, MvcHtmlString> GetPageLink, int MaxPages = 10)
        {
            TagBuilder BuilderUl = new TagBuilder("ul");
            BuilderUl.AddCssClass(CSS_CLASS_PAGER);
            return helper.RenderPager(data, GetPageLink, BuilderUl, MaxPages);
        }
        public static MvcHtmlString RenderPagination(this HtmlHelper helper, IPagerData data, Func<int, string, MvcHtmlString> GetPageLink, int MaxPages = 10)
        {
            TagBuilder BuilderUl = new TagBuilder("ul");
            BuilderUl.AddCssClass(CSS_CLASS_PAGINATION);
            return helper.RenderPager(data, GetPageLink, BuilderUl, MaxPages);
        }
    }
}
