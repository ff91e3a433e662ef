/*
 * Runs the web application for the HTTP tests. Host starts it once through scripts/start.sh with
 * fixed ports and a fresh temporary run folder, and stops it through scripts/stop.sh when xUnit
 * disposes the fixture. HostCollection makes Host the collection fixture of "host", so every class
 * in that collection shares one server that is already up before its first test runs. Tests reach
 * the server at Url, either through Get or through a hand-built HttpWebRequest, and check the
 * status, the headers and the body.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>Starts the program as the README does (scripts/start.sh) once for the host tests.</summary>
    public sealed class Host : IDisposable
    {
        /// <summary>
        /// Found by walking up from the test output folder to the first folder that holds
        /// SelsaRio.slnx; if no ancestor has it, Parent becomes null and the loop throws.
        /// </summary>
        public static readonly string Root = FindRoot();
        /// <summary>
        /// The port here must match the SELSARIO_HTTP_PORT value that Script sets.
        /// </summary>
        public const string Url = "http://127.0.0.1:18080";
        /// <summary>
        /// Each fixture gets its own folder, and the same path goes to both scripts; when the start
        /// fails, the constructor lists the .log files found there.
        /// </summary>
        readonly string run = Path.Combine(Path.GetTempPath(), "selsario-test-" + Guid.NewGuid().ToString("N"));

        public Host()
        {
            if (Script("start.sh") != 0)
                throw new Exception("scripts/start.sh failed: " + string.Join("\n", Directory.GetFiles(run, "*.log")));
        }

        public void Dispose() => Script("stop.sh");

        /// <summary>
        /// Runs one script under bash with the same environment each time and returns its exit
        /// code.
        /// </summary>
        int Script(string name)
        {
            // UseShellExecute must be false, or the EnvironmentVariables set below do not reach
            // the child process.
            var info = new ProcessStartInfo("bash", Path.Combine(Root, "scripts", name)) { UseShellExecute = false };
            info.EnvironmentVariables["SELSARIO_NO_BUILD"] = "1";
            info.EnvironmentVariables["SELSARIO_RUN"] = run;
            info.EnvironmentVariables["SELSARIO_HTTP_PORT"] = "18080";
            info.EnvironmentVariables["SELSARIO_FASTCGI_PORT"] = "19000";
            // Blocks with no time limit until the script exits.
            using (var p = Process.Start(info)) { p.WaitForExit(); return p.ExitCode; }
        }

        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "SelsaRio.slnx")))
                dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>GET without following redirects; error statuses are answers too.</summary>
        public static HttpWebResponse Get(string path)
        {
            var request = (HttpWebRequest)WebRequest.Create(Url + path);
            // Redirects are not followed, so a 302 and its Location header reach the test instead
            // of the page the redirect points to.
            request.AllowAutoRedirect = false;
            // An error status arrives as a WebException that carries the response; the filter
            // returns that response, while failures with no response still throw.
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { return (HttpWebResponse)e.Response; }
        }
    }

    [CollectionDefinition("host")]
    public class HostCollection : ICollectionFixture<Host> { }

    [Collection("host")]
    public class HostTests
    {
        [Fact]
        public void HomeIsTheLoginPageWhichShowsTheLicenceErrorWithoutLicence()
        {
            using (var response = Host.Get("/"))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("licence-error", reader.ReadToEnd());
            }
        }

        [Fact]
        public void SignInIsRefusedWithoutLicence()
        {
            var request = (HttpWebRequest)WebRequest.Create(Host.Url + "/user/Login");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // The JSON goes in the form field data, escaped for the urlencoded body; GetResponse
            // is called directly, so an error status fails the test with an exception.
            byte[] body = System.Text.Encoding.UTF8.GetBytes("data=" + Uri.EscapeDataString("{\"email\":\"admin\",\"password\":\"x\"}"));
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                Assert.StartsWith("{\"success\":false", reader.ReadToEnd());
        }

        [Fact]
        public void LoginFilterLetsTheCallEventCallbackThrough()
        {
            // The call event is JSON nested as a string value. JsonConvert.ToString quotes and
            // escapes it before it goes into the outer object, and the outer object is then
            // URL-escaped into the query string.
            string callEvent = "{\"callIdentifier\":\"c1\",\"notificationMode\":\"Block\",\"calling\":\"13800000001\"}";
            using (var response = Host.Get("/data/onCallEventOpen?data=" + Uri.EscapeDataString("{\"appKey\":\"k\",\"callEvent\":" + Newtonsoft.Json.JsonConvert.ToString(callEvent) + "}")))
            using (var reader = new StreamReader(response.GetResponseStream()))
                Assert.Contains("vNumberRoute", reader.ReadToEnd());
        }

        [Fact]
        public void LoginFilterSendsAnUnsignedCallerToTheLoginPage()
        {
            using (var response = Host.Get("/dashboard/Index"))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal("/", response.Headers["Location"]);
            }
        }
    }
}
