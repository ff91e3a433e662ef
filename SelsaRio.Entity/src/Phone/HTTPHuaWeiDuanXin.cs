/*
 * Posts a form-encoded body with two caller-supplied auth headers and returns the response text.
 * The request is fixed to HTTP/1.0, a JSON Accept header and a form content type, and a body is
 * written only when parameters is non-null. Any exception inside the try, including the
 * WebException thrown for error status codes, becomes a small JSON string with a code member, so
 * callers get a string back instead of an exception.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace SelsaRio.Entity.Phone
{
    public class HTTPHuaWeiDuanXin
    {
        private static readonly string DefaultUserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) " + "AppleWebKit/537.36 (KHTML, like Gecko) Chrome/56.0.2924.87 Safari/537.36";

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors.
        /// </summary>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
                return errors == System.Net.Security.SslPolicyErrors.None;
        }

        public static string PostHttpResponse(string url, string parameters, Encoding charset, string method, string authorization, string WSSE)
        {
            string returnStr=null;

            HttpWebRequest req=null;
                // ServerCertificateValidationCallback is static, so assigning it here changes
                // certificate checks for every later HttpWebRequest in the process, not only this
                // one.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                // The url passes through SelsaRio.Core.OutsideHttp.Resolve first; this line and
                // the header setup sit outside the try, so an exception here reaches the caller.
                req = WebRequest.Create(SelsaRio.Core.OutsideHttp.Resolve(url)) as HttpWebRequest;
                req.ProtocolVersion = HttpVersion.Version10;
                req.Accept = "application/json";
                req.Method = method;
                req.ContentType = "application/x-www-form-urlencoded";
                // Host is set to a fixed value instead of the one taken from the url.
                req.Host = "ompap.inner";
                req.Headers.Add("Authorization", authorization);
                req.Headers.Add("X-WSSE", WSSE);
                try
                {
                    if (parameters != null)
                    {
                        StringBuilder builder = new StringBuilder();
                        // The body is encoded with the caller's charset, while the response below
                        // is always read as UTF-8.
                        byte[] paramByte = charset.GetBytes(parameters);
                        using (System.IO.Stream stream = req.GetRequestStream())
                        {
                            stream.Write(paramByte, 0, paramByte.Length);
                        }
                    }

                    using (System.IO.Stream stream = req.GetResponse().GetResponseStream())
                    {
                        StreamReader sr = new StreamReader(stream, System.Text.Encoding.GetEncoding("UTF-8"));
                        returnStr = sr.ReadToEnd();
                        sr.Close();
                        stream.Close();
                        return returnStr;
                    }
                }
                catch (Exception e)
                {
                    if (returnStr != null)
                    {
                        return returnStr;
                    }
                    // Example: a timeout with message "The operation has timed out" returns
                    // {"code":"The operation has timed out"}; the message is inserted as it is.
                    return "{\"code\":\"" + (e.Message) + "\"}";
                }
        }
    }
}
