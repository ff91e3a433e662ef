using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Newtonsoft.Json;
using SelsaRio.Entity;

namespace SelsaRio.Tests
{
    /// <summary>
    /// Runs a controller as the program does after sign-in: the session holds the signed-in User under "user_id".
    /// Tests begin behind the licence check, which no test passes.
    /// </summary>
    public static class Signed
    {
        // The application's virtual and physical roots, as a web host sets them: System.Web reads its configuration
        // (JavaScriptSerializer's settings, for one) only below them.
        static Signed()
        {
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.AppDomain.CurrentDomain.SetData(".appPath", System.AppDomain.CurrentDomain.BaseDirectory);
        }

        public static T As<T>(int userId = -99, string userName = "admin") where T : Controller, new()
        {
            var controller = new T();
            var context = new Context();
            context.Session["user_id"] = new User { UserID = userId, UserName = userName };
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            return controller;
        }

        /// <summary>The JSON the action sends to the browser.</summary>
        public static string Json(ActionResult result) => JsonConvert.SerializeObject(((JsonResult)result).Data);

        class Context : HttpContextBase
        {
            readonly Session session = new Session();
            readonly Request request = new Request();
            readonly Response response = new Response();
            public override HttpSessionStateBase Session => session;
            public override HttpRequestBase Request => request;
            public override HttpResponseBase Response => response;
            public override System.Collections.IDictionary Items { get; } = new Dictionary<object, object>();
        }

        class Session : HttpSessionStateBase
        {
            readonly Dictionary<string, object> values = new Dictionary<string, object>();
            public override object this[string name]
            {
                get { object v; return values.TryGetValue(name, out v) ? v : null; }
                set { values[name] = value; }
            }
            public override void Remove(string name) => values.Remove(name);
        }

        class Request : HttpRequestBase
        {
            public override string UserHostAddress => "127.0.0.1";
            public override NameValueCollection Form { get; } = new NameValueCollection();
            public override NameValueCollection QueryString { get; } = new NameValueCollection();
            public override NameValueCollection Headers { get; } = new NameValueCollection();
            public override NameValueCollection ServerVariables { get; } = new NameValueCollection();
            public override HttpCookieCollection Cookies { get; } = new HttpCookieCollection();
        }

        class Response : HttpResponseBase
        {
            public override HttpCookieCollection Cookies { get; } = new HttpCookieCollection();
        }
    }
}
