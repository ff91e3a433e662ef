using System.Collections.Generic;
using System.Text;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Calls to the résumé-parsing service: the key, when given, is sent in the Authorization header.
    /// </summary>
    public static class XiaoXiHttpsConnect
    {
        public static string CreatePostHttpResponse(string url, string data, Encoding encoding, string method, string authorization)
        {
            return OutsideHttp.Send(url, data, encoding, method, new Dictionary<string, string> { { "Authorization", authorization } });
        }
    }
}
