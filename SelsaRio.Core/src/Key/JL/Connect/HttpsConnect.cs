using System.Collections.Generic;
using System.Text;
using SelsaRio.Core;

namespace Key.JL.Connect
{
    /// <summary>
    /// JSON calls to outside services (telephony, AI). The last argument is the credential the
    /// service wants; null sends none.
    /// </summary>
    public static class HttpsConnect
    {
        /// <summary>authorization goes in the Authorization header as given.</summary>
        public static string CreatePostHttpResponse(string url, string data, Encoding encoding, string method, string authorization)
        {
            return OutsideHttp.Send(url, data, encoding, method, new Dictionary<string, string> { { "Authorization", authorization } });
        }

        /// <summary>WSSE sign-in (voice API): the token goes in X-WSSE beside the WSSE Authorization line.</summary>
        public static string CreatePostHttpResponseNew(string url, string data, Encoding encoding, string method, string wsse)
        {
            return OutsideHttp.Send(url, data, encoding, method, new Dictionary<string, string>
            {
                { "Authorization", "WSSE realm=\"SDP\",profile=\"UsernameToken\",type=\"Appkey\"" },
                { "X-WSSE", wsse }
            });
        }

        /// <summary>Doubao chat API: authorization is the whole "Bearer key" value.</summary>
        public static string CreatePostHttpResponseDoubao(string url, string data, Encoding encoding, string method, string authorization)
        {
            return CreatePostHttpResponse(url, data, encoding, method, authorization);
        }
    }
}
