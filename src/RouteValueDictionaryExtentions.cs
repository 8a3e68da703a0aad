/*
 * Copies each Addition entry into Base, overwriting matching keys, and returns the changed Base; a
 * null Addition leaves Base as it is.
 */
using System.Linq;

using System.Web.Routing;

namespace Share.Bonnet.Pager
{
    public static class RouteValueDictionaryExtentions
    {
        public static RouteValueDictionary Merge(this RouteValueDictionary Base, RouteValueDictionary Addition)
        {
            if (Addition != null)
            {
                Addition.ToList().ForEach(e => Base[e.Key] = e.Value);
            }
            return Base;
        }
    }
}
