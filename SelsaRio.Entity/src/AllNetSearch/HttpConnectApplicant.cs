using System;
using System.IO;
using System.Net;
using System.Text;

namespace SelsaRio.Entity.AllNetSearch
{
    /// <summary>
    /// Sends the signed form parameters of the résumé service and returns the answer text.
    /// </summary>
    public static class HttpConnectApplicant
    {
        /// <summary>
        /// Sends param as an url-encoded form body (or as query string for GET); null when the call fails.
        /// </summary>
        public static string CreatePostHttp(string url, string param, Encoding encoding, string method)
        {
            try
            {
                bool get = string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(SelsaRio.Core.OutsideHttp.Resolve(get && !string.IsNullOrEmpty(param) ? url + "?" + param : url));
                request.Method = method;
                if (!get)
                {
                    byte[] body = encoding.GetBytes(param ?? "");
                    request.ContentType = "application/x-www-form-urlencoded;charset=" + encoding.WebName;
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                    return reader.ReadToEnd();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
