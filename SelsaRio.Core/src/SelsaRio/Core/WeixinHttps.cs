using System.Text;

namespace SelsaRio.Core
{
    /// <summary>
    /// Calls to the WeChat API (token and JS-ticket requests); data is sent as the body when given.
    /// </summary>
    public static class WeixinHttps
    {
        public static string PostHttpResponse(string url, string data, Encoding encoding, string method)
        {
            return OutsideHttp.Send(url, data, encoding, method, null);
        }
    }
}
