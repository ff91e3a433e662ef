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
        /// Whether the value is a usable port number for the user's phone line (1-65535).
        /// </summary>
        public bool CheckComputePort(object port)
        {
            int number;
            return port != null && int.TryParse(port.ToString().Trim(), out number) && number > 0 && number <= 65535;
        }
    }
}
