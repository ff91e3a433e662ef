/*
 * Calls the WeChat official-account HTTP API. GetToken asks the token endpoint with an app ID and
 * secret read from appSettings, and getToken and getToken1 only choose the pair of keys. Post
 * fetches a new first-account token on every call, adds it to the action's URL and posts the body
 * as JSON; both message senders return its raw reply text, so nothing here sends with the second
 * account's token.
 */
using System.Configuration;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// WeChat official-account calls: access token (appSettings WXAppID/WXAppSecret; getToken1 the
    /// second account WXAppID1/WXAppSecret1), customer-service text and template messages.
    /// </summary>
    public static class WXLogic
    {
        private const string Api = "https://api.weixin.qq.com/cgi-bin/";

        private static string GetToken(string appIdKey, string secretKey)
        {
            // A missing setting is null, which concatenates as nothing; the values go into the
            // query string unescaped.
            string url = Api + "token?grant_type=client_credential&appid=" + ConfigurationManager.AppSettings[appIdKey]
                + "&secret=" + ConfigurationManager.AppSettings[secretKey];
            // Sent as GET with no body; a reply that is not JSON makes JObject.Parse throw rather
            // than give an empty token.
            JObject reply = JObject.Parse(WeixinHttps.PostHttpResponse(url, null, Encoding.UTF8, "GET"));
            // A reply without access_token casts to null, which becomes "", so callers get an
            // empty string, not an exception.
            return (string)reply["access_token"] ?? "";
        }

        public static string getToken()
        {
            return GetToken("WXAppID", "WXAppSecret");
        }

        public static string getToken1()
        {
            return GetToken("WXAppID1", "WXAppSecret1");
        }

        private static string Post(string action, object body)
        {
            return WeixinHttps.PostHttpResponse(Api + action + "?access_token=" + getToken(), JsonConvert.SerializeObject(body), Encoding.UTF8, "POST");
        }

        /// <summary>A text message to one follower; the lines are joined one per row.</summary>
        public static string SendMSGSelfWX(string openid, params string[] lines)
        {
            // With no lines the content is ""; lines "a" and "b" become "a\nb".
            return Post("message/custom/send", new { touser = openid, msgtype = "text", text = new { content = string.Join("\n", lines) } });
        }

        /// <summary>A template message (first, keyword1..3, remark) that opens url.</summary>
        public static string SendMSGSelfWX(string openid, string templateId, string url, string first, string keyword1, string keyword2, string keyword3, string remark)
        {
            // Property names become the JSON keys as written, so renaming one changes the request;
            // each field is wrapped as {"value": ...}.
            return Post("message/template/send", new
            {
                touser = openid,
                template_id = templateId,
                url = url,
                data = new
                {
                    first = new { value = first },
                    keyword1 = new { value = keyword1 },
                    keyword2 = new { value = keyword2 },
                    keyword3 = new { value = keyword3 },
                    remark = new { value = remark }
                }
            });
        }

        public static string SendRecommendFeedbackWX(string openid, string templateId, string url, string first, string keyword1, string keyword2, string keyword3, string remark)
        {
            return SendMSGSelfWX(openid, templateId, url, first, keyword1, keyword2, keyword3, remark);
        }
    }
}
