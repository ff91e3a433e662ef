using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;

namespace SelsaRio.Web
{
    /// <summary>
    /// The web application's start: configures log4net and registers the routes.
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            log4net.Config.XmlConfigurator.Configure();
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new CaseInsensitiveViewEngine());
            RegisterRoutes(RouteTable.Routes);
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // Names that stand both in the page and the rest controllers: the page actions get routes of their own.
            string[] page = { "SelsaRio.UI.Controllers.page" }, rest = { "SelsaRio.UI.Controllers.rest" };
            Action<string, string, string> pageRoute = (controller, action, actions) =>
                routes.MapRoute("page_" + controller, controller + "/{action}", new { controller, action },
                    new { action = "^(" + actions + ")$" }, page).DataTokens["UseNamespaceFallback"] = false;
            pageRoute("candidate", "Index", "index|addnote");
            pageRoute("coldcall", "index", "index");
            pageRoute("document", "index", "index|preview");
            pageRoute("floating", "Index", "index");
            pageRoute("mail", "index", "index|center");
            pageRoute("report", "index", "index|index1|index2");
            pageRoute("user", "index", "index|preview");
            pageRoute("oa", "attence", "attence|travel|absence|invoice|keyconnect|news");
            // Everything else: the rest controllers first, then the other namespaces through MVC's fallback.
            routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "login", action = "Index", id = UrlParameter.Optional }, rest);
        }
    }

    /// <summary>
    /// Finds a view whatever the casing of the URL that named it (Mono's file lookup is case-sensitive).
    /// </summary>
    public class CaseInsensitiveViewEngine : WebFormViewEngine
    {
        static string Resolve(string virtualPath)
        {
            string path = "~";
            foreach (string part in virtualPath.TrimStart('~', '/').Split('/'))
            {
                string dir = HostingEnvironment.MapPath(path);
                string found = Directory.Exists(dir) ? Directory.EnumerateFileSystemEntries(dir).Select(Path.GetFileName)
                    .FirstOrDefault(name => string.Equals(name, part, StringComparison.OrdinalIgnoreCase)) : null;
                if (found == null)
                    return null;
                path += "/" + found;
            }
            return path;
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return Resolve(virtualPath) != null;
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return base.CreateView(controllerContext, Resolve(viewPath), masterPath);
        }
    }
}
