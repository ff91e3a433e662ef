// Stand-in for the vendor's SOAP services, served on 127.0.0.1 over HttpListener: the licence/rights and WeChat
// service (…/Service1.svc) refuses everything (no right, no data); HaoLieYou's …/SynchService.asmx records each call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Linq;
using System.Xml.Linq;

namespace VendorSoap
{
    public class VendorSoapServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Ns = "http://tempuri.org/";
        private readonly HttpListener _listener = new HttpListener();

        // prefix such as "http://127.0.0.1:18099/"; point the two URL settings at prefix + "Service1.svc" and prefix + "SynchService.asmx".
        public VendorSoapServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        // What SynchService was sent: the operation name and the request's body element.
        public List<KeyValuePair<string, XElement>> SynchCalls { get; } = new List<KeyValuePair<string, XElement>>();

        private void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); _listener.BeginGetContext(OnRequest, null); }
            catch (Exception) { return; }
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            string operation = action.Substring(action.LastIndexOf('/') + 1);
            XElement call;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                call = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body")?.Elements().FirstOrDefault();
            var response = new XElement(Ns + (operation + "Response"));
            if (context.Request.Url.AbsolutePath.EndsWith("SynchService.asmx", StringComparison.OrdinalIgnoreCase))
                lock (SynchCalls) SynchCalls.Add(new KeyValuePair<string, XElement>(operation, call));
            else if (operation == "CreWXProject")
                response.Add(new XElement(Ns + "WXID", 0), new XElement(Ns + "wxFlag", false));
            else
                response.Add(new XElement(Ns + (operation + "Result"), Refusal(operation)));
            byte[] body = Encoding.UTF8.GetBytes(new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", response))).ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // The answer of a service that grants nothing: the callers' own "not allowed" values.
        private static string Refusal(string operation)
        {
            switch (operation)
            {
                case "GetOpenID":
                case "GetWXColdCall":
                case "GetWXColdCall1":
                case "GetWXColdCallNew":
                case "GetPhoneNumberRight": return "";
                case "GetYinPhoneType": return "33";
                default: return "0";
            }
        }

        public void Dispose() => _listener.Close();

        // Run alone: mono VendorSoap.exe [prefix], until the process is ended.
        public static void Main(string[] args)
        {
            using (new VendorSoapServer(args.Length > 0 ? args[0] : "http://127.0.0.1:19101/"))
            {
                Console.WriteLine("listening");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
