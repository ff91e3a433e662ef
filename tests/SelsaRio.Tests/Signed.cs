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
        static readonly System.Reflection.FieldInfo ConfigSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        static readonly object PlainConfig = System.Activator.CreateInstance(typeof(System.Configuration.ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true);

        public static T As<T>(int userId = -99, string userName = "admin") where T : Controller, new()
        {
            var controller = new T();
            var context = new Context();
            context.Session["user_id"] = new User { UserID = userId, UserName = userName };
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // System.Web (Mono) swaps in its own configuration system, which outside a web host cannot read appSettings: keep the plain one.
            ConfigSystem.SetValue(null, PlainConfig);
            return controller;
        }

        /// <summary>Posts a file with the request (Request.Files), as a browser upload does.</summary>
        public static void Post(Controller c, string name, byte[] bytes) => ((Uploads)c.Request.Files).Add(name, bytes);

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
            public override void Add(string name, object value) => values[name] = value;
        }

        class Request : HttpRequestBase
        {
            public override string UserHostAddress => "127.0.0.1";
            public override NameValueCollection Form { get; } = new NameValueCollection();
            public override NameValueCollection QueryString { get; } = new NameValueCollection();
            public override NameValueCollection Headers { get; } = new NameValueCollection();
            public override NameValueCollection ServerVariables { get; } = new NameValueCollection();
            public override HttpCookieCollection Cookies { get; } = new HttpCookieCollection();
            public override HttpFileCollectionBase Files { get; } = new Uploads();
        }

        /// <summary>The files of a multipart upload: add them through controller.Request.Files.</summary>
        public class Uploads : HttpFileCollectionBase
        {
            readonly List<HttpPostedFileBase> files = new List<HttpPostedFileBase>();
            public void Add(string name, byte[] content) => files.Add(new Upload { name = name, content = content });
            public override int Count => files.Count;
            public override HttpPostedFileBase this[int index] => files[index];
        }

        class Upload : HttpPostedFileBase
        {
            internal string name;
            internal byte[] content;
            public override string FileName => name;
            public override int ContentLength => content.Length;
            public override Stream InputStream => new MemoryStream(content);
        }

        class Response : HttpResponseBase
        {
            public override HttpCookieCollection Cookies { get; } = new HttpCookieCollection();
        }
    }
}
