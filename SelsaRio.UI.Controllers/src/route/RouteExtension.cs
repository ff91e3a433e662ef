/*
 * Defines a route whose GetRouteData and GetVirtualPath both return null, which ASP.NET routing
 * reads as no match, so it never handles an incoming request or builds a URL, and the next
 * registered route is tried.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using log4net;

namespace SelsaRio.UI.Controllers.route
{
    public class RouteExtension : RouteBase
    {
        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            return null;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }

        private static readonly ILog logger = LogManager.GetLogger(typeof(RouteExtension));

        List<String> controllers = new List<string>() { 
 "data", "user", "mail","floating","file","note","joborder","shortlist","client",
 "candidate","folder","todo","linkedin"};

    }
}
