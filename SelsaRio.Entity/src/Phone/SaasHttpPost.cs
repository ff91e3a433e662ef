/*
 * Sends a JSON HTTP request and returns the response body as a string, or null on failure. Both
 * PostHttpResponse overloads install a certificate check that passes only when there are no SSL
 * policy errors, build an HTTP/1.0 request to the resolved URL with JSON Accept and Content-Type
 * and an Authorization header, write the encoded body, and read the reply as UTF-8. The
 * six-argument overload adds an X-WSSE header; the five-argument one sets a browser user agent and
 * Content-Length instead.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace SelsaRio.Entity.Phone
{
    public class SaasHttpPost
    {
        
        /// <summary>
        /// Browser-style user agent, sent only by the five-argument overload.
        /// </summary>
        private static readonly string DefaultUserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/56.0.2924.87 Safari/537.36";
        /// <summary>
        /// Returning errors == None rejects a name mismatch, chain failure or missing certificate,
        /// so the TLS handshake fails, the request throws and the caller gets null.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // 仅接受有效证书
            return errors == SslPolicyErrors.None;
        }
        /// <summary>
        /// 本地接口调用
        /// </summary>
        /// <param name="url">接口地址</param>
        /// <param name="parameters">参数</param>
        /// <param name="charset">编码</param>
        /// <returns>返回结果</returns>
        public static string PostHttpResponse(string url, string parameters, Encoding charset, string method,string authorization,string WSSE)
        {
            HttpWebRequest req = null;
            
            // 验证服务器证书回调自动验证
            ServicePointManager.ServerCertificateValidationCallback =
                      new RemoteCertificateValidationCallback(CheckValidationResult);
            // ServerCertificateValidationCallback is a static ServicePointManager setting, so the
            // callback assigned above applies to every HttpWebRequest in the process; the url is
            // passed through SelsaRio.Core.OutsideHttp.Resolve and the result is used as the
            // request address.
            req = WebRequest.Create(SelsaRio.Core.OutsideHttp.Resolve(url)) as HttpWebRequest;
            // Forces HTTP/1.0 for this request.
            req.ProtocolVersion = HttpVersion.Version10;
            req.Accept = "application/json";
            // The method string is taken as given by the caller.
            req.Method = method;
            req.ContentType = "application/json;charset=utf-8";
            // Both header values are sent exactly as passed in; nothing here builds or checks
            // them.
            req.Headers.Add("Authorization", authorization);
            req.Headers.Add("X-WSSE", WSSE);
            try
            {
                // A null parameters skips writing a body, so the request goes out with no content.
                if (parameters != null)
                {
                    StringBuilder buffer = new StringBuilder();
                    // The body is encoded with the caller's charset, while the response is always
                    // decoded as UTF-8.
                    byte[] data = charset.GetBytes(parameters);
                    // The using block closes the request stream before the response is requested.
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                // GetResponse throws WebException for non-success statuses such as 404 or 500,
                // which the catch below turns into a null return.
                Stream resStream = req.GetResponse().GetResponseStream();
                // Decoding is fixed to UTF-8 whatever the charset argument or the response headers
                // say.
                StreamReader sr = new StreamReader(resStream, Encoding.GetEncoding("UTF-8"));
                string result = sr.ReadToEnd();
                // Closing the reader also closes the response stream beneath it.
                sr.Close();
                return result;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception was caught, so null tells the caller the call failed
            // but not why.
            return null;
        }
        /// <summary>
        /// Same flow as the overload above without X-WSSE, but it also sets the user agent and
        /// Content-Length from the encoded body before the try.
        /// </summary>
        public static string PostHttpResponse(string url, string parameters, Encoding charset, string method, string authorization)
        {
            HttpWebRequest req = null;

            // 验证服务器证书回调自动验证
            ServicePointManager.ServerCertificateValidationCallback =
                      new RemoteCertificateValidationCallback(CheckValidationResult);
            req = WebRequest.Create(SelsaRio.Core.OutsideHttp.Resolve(url)) as HttpWebRequest;
            req.ProtocolVersion = HttpVersion.Version10;
            req.Accept = "application/json";
            req.Method = method;
            req.ContentType = "application/json;charset=utf-8";
            req.UserAgent = DefaultUserAgent;
            // Encodes the body once to compute Content-Length; the bytes written inside the try
            // are encoded again with the same charset, so the lengths agree. Because this runs
            // outside the try, an exception here reaches the caller instead of becoming a null
            // return.
            byte[] postData = charset.GetBytes(parameters);
            // HttpWebRequest then expects exactly this many bytes to be written to the request
            // stream.
            req.ContentLength = postData.Length;
            req.Headers.Add("Authorization", authorization);
            try
            {
                if (parameters != null)
                {
                    StringBuilder buffer = new StringBuilder();
                    byte[] data = charset.GetBytes(parameters);
                    using (Stream stream = req.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                    // Non-success statuses throw here and end as a null return.
                    Stream resStream = req.GetResponse().GetResponseStream();
                StreamReader sr = new StreamReader(resStream, Encoding.GetEncoding("UTF-8"));
                string result = sr.ReadToEnd();
                sr.Close();
                return result;
            }
            catch (Exception)
            {
            }
            // null again signals that something inside the try failed.
            return null;
        }
    }
}
