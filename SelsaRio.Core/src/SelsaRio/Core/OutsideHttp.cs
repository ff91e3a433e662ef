using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace SelsaRio.Core
{
    /// <summary>
    /// Sends one HTTP request to an outside service and returns the reply text. The address the
    /// code gives is the default; appSettings "url:&lt;scheme://host[:port]&gt;" replaces that origin
    /// (e.g. key "url:https://api.siliconflow.cn", value "http://127.0.0.1:9000"; the origin is written as Uri gives it:
    /// lower-case host, no default port).
    /// </summary>
    public static class OutsideHttp
    {
        public static string Resolve(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return url;
            }
            string origin = uri.GetLeftPart(UriPartial.Authority);
            string replacement = ConfigurationManager.AppSettings["url:" + origin];
            return string.IsNullOrEmpty(replacement) ? url : replacement.TrimEnd('/') + uri.PathAndQuery;
        }

        /// <summary>
        /// method is "GET" or "POST"; data (JSON text) is sent as the body when given. Errors reply
        /// with the error response's text when there is one; a failed connection throws.
        /// </summary>
        public static string Send(string url, string data, Encoding encoding, string method, IDictionary<string, string> headers)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Resolve(url));
            request.Method = string.IsNullOrEmpty(method) ? "POST" : method.ToUpper();
            request.ContentType = "application/json;charset=" + encoding.WebName;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    if (!string.IsNullOrEmpty(header.Value))
                    {
                        request.Headers[header.Key] = header.Value;
                    }
                }
            }
            if (data != null && request.Method != "GET")
            {
                byte[] body = encoding.GetBytes(data);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
