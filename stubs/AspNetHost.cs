// Stand-in for the ASP.NET runtime, the host that runs this library in a real app. It plays the
// host's part for one request: the smallest HttpContextBase, HttpRequestBase and HttpResponseBase
// that MVC's link helpers need, routed by the default route {controller}/{action}/{id}, and the
// view's HtmlHelper and AjaxHelper over it. The example and the tests share it.
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Share.Bonnet.Pager.Stubs
{
    public class HostRequest : HttpRequestBase
    {
        readonly string RequestPath;
        readonly NameValueCollection Query;
        public HostRequest(string Url)
        {
            string[] Parts = Url.Split(new[] { '?' }, 2);
            RequestPath = Parts[0];
            Query = HttpUtility.ParseQueryString(Parts.Length > 1 ? Parts[1] : string.Empty);
        }
        public override string ApplicationPath { get { return "/"; } }
        public override string AppRelativeCurrentExecutionFilePath { get { return "~" + RequestPath; } }
        public override string PathInfo { get { return string.Empty; } }
        public override NameValueCollection QueryString { get { return Query; } }
        public override NameValueCollection ServerVariables { get { return new NameValueCollection(); } }
    }

    public class HostResponse : HttpResponseBase
    {
        public override string ApplyAppPathModifier(string VirtualPath)
        {
            return VirtualPath;
        }
    }

    public class HostContext : HttpContextBase
    {
        readonly HttpRequestBase RequestBase;
        readonly HttpResponseBase ResponseBase = new HostResponse();
        readonly IDictionary ItemsBase = new Hashtable();
        public HostContext(string Url)
        {
            RequestBase = new HostRequest(Url);
        }
        public override HttpRequestBase Request { get { return RequestBase; } }
        public override HttpResponseBase Response { get { return ResponseBase; } }
        public override IDictionary Items { get { return ItemsBase; } }
    }

    /// <summary>
    /// What a view gets for a request to Url: its ViewContext, Html and Ajax helpers.
    /// </summary>
    public class HostView : IViewDataContainer
    {
        public ViewDataDictionary ViewData { get; set; }
        public readonly ViewContext ViewContext;
        public readonly HtmlHelper Html;
        public readonly AjaxHelper Ajax;
        public HostView(string Url)
        {
            var Routes = new RouteCollection();
            Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
            var Context = new HostContext(Url);
            ViewData = new ViewDataDictionary();
            ViewContext = new ViewContext { HttpContext = Context, RouteData = Routes.GetRouteData(Context) };
            Html = new HtmlHelper(ViewContext, this, Routes);
            Ajax = new AjaxHelper(ViewContext, this, Routes);
        }
    }
}
