using System.Web.Mvc;
using System.Web.Routing;

namespace Share.Bonnet.Pager
{
    public static class ViewContextExtentions
    {
        /// <summary>
        /// Copies the current route values, then adds query string values. A query key overrides a
        /// route value with the same name.
        /// </summary>
        public static RouteValueDictionary RouteQueryValues(this ViewContext Context)
        {
            RouteValueDictionary Dic = new RouteValueDictionary(Context.RouteData.Values);
            foreach (string Key in Context.HttpContext.Request.QueryString.Keys)
            {
                Dic[Key] = Context.HttpContext.Request.QueryString[Key];
            }
            return Dic;
        }
    }
}
