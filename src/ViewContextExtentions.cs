using System.Web.Mvc;
using System.Web.Routing;

namespace Share.Bonnet.Pager
{
    public static class ViewContextExtentions
    {
        /// <summary>
        /// Copies the current route values, then adds query string values. A query key overrides a
        /// route value with the same name. A query part without a name (no '=') is left out.
        /// </summary>
        public static RouteValueDictionary RouteQueryValues(this ViewContext Context)
        {
            RouteValueDictionary Dic = new RouteValueDictionary(Context.RouteData.Values);
            foreach (string Key in Context.HttpContext.Request.QueryString.Keys)
            {
                if (Key != null)
                {
                    Dic[Key] = Context.HttpContext.Request.QueryString[Key];
                }
            }
            return Dic;
        }
    }
}
