using System.Collections.Generic;
using System.Text;
using SelsaRio.Core;

namespace LsDataAccess
{
    /// <summary>
    /// Calls to the embedding/telephony services: the key is sent as a Bearer token.
    /// </summary>
    public class HttpConnectDuyan
    {
        public static string CreatePostHttpResponse(string url, string data, Encoding encoding, string method, string key)
        {
            return OutsideHttp.Send(url, data, encoding, method, new Dictionary<string, string> { { "Authorization", string.IsNullOrEmpty(key) ? null : "Bearer " + key } });
        }

        /// <summary>
        /// Whether the value can serve as the machine binding of a user (A01.computerport): a browser/computer
        /// fingerprint that is not blank and fits the column (500 characters).
        /// </summary>
        public bool CheckComputePort(object port)
        {
            string text = port == null ? "" : port.ToString().Trim();
            return text.Length > 0 && text.Length <= 500;
        }
    }
}
