/*
 * Sends a templated SMS by building a form body and a WSSE UsernameToken header and posting both
 * through HTTPHuaWeiDuanXin.PostHttpResponse. buildWSSEHeader must be called for each request,
 * since it stamps the current UTC time and a fresh nonce. The reply is parsed with Newtonsoft.Json
 * and, when its code is "000000", each entry of the result array is read.
 */
using System;
using System.Text;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Entity.Phone
{
    public class HWMessage
    {
        /// <summary>
        /// The digest is Base64 of the UTF-8 bytes of the uppercase hex text of SHA-256(Nonce +
        /// Created + appSecret): the 32-byte hash becomes 64 hex characters and then an
        /// 88-character Base64 string.
        /// </summary>
        private static string buildWSSEHeader(string appKey, string appSecret)
        {
            string Created;
            string Nonce;

            byte[] PasswordDigestBase64;
            string PasswordDigest;

            DateTime now = DateTime.UtcNow;
            // T and Z are not format specifiers, so they are copied literally around the UTC time.
            Created = now.ToString("yyyy-MM-ddTHH:mm:ssZ");

            Guid guid = Guid.NewGuid();
            // A GUID without dashes gives a 32-character hex nonce that differs on each call.
            Nonce = guid.ToString().Replace("-", "");
            byte[] nonce_utf8 = Encoding.UTF8.GetBytes(Nonce + Created + appSecret);

            byte[] nonce_sha256 = System.Security.Cryptography.SHA256.Create().ComputeHash(nonce_utf8);
            string nonce_sha256_2 = BitConverter.ToString(nonce_sha256).Replace("-", "");

            PasswordDigest = Convert.ToBase64String(Encoding.UTF8.GetBytes(nonce_sha256_2));

            // Values go into one header string in the order Username, PasswordDigest, Nonce,
            // Created.
            return string.Format("UsernameToken Username=\"{0}\",PasswordDigest=\"{1}\",Nonce=\"{2}\",Created=\"{3}\"", new object[] { appKey, PasswordDigest, Nonce, Created });
        }
        public void SendMessageHW()
        {
            string url = "https://117.78.29.66:10443/sms/batchSendSms/v1";
            string appKey = "YOUR_APP_KEY";
            string appSecret = "YOUR_APP_SECRET";
            string sender = "YOUR_SENDER_ID";
            string receiver = "13800000000";
            string templateId = "YOUR_TEMPLATE_ID";
            string templateParas = "[\"376985\"]";
            try
            {
                // Each value is URL-encoded, so the JSON array in templateParas travels as escaped
                // text inside the form body.
                string body = "from=" + System.Web.HttpUtility.UrlEncode(sender) + "&to=" + System.Web.HttpUtility.UrlEncode(receiver)
                        + "&templateId=" + System.Web.HttpUtility.UrlEncode(templateId)
                        + "&templateParas=" + System.Web.HttpUtility.UrlEncode(templateParas);

                // Fixed Authorization value naming realm, profile and type; the per-request proof
                // is in the X-WSSE header.
                string headerAuth = "WSSE realm=\"SDP\",profile=\"UsernameToken\",type=\"Appkey\"";

                string headerWSSE = buildWSSEHeader(appKey, appSecret);
                string resp = HTTPHuaWeiDuanXin.PostHttpResponse(url, body, System.Text.Encoding.UTF8, "POST", headerAuth, headerWSSE);

                if (resp != null)
                {
                    // PostHttpResponse reports failures as {"code":"message"}, which parses here
                    // but does not match "000000"; a non-JSON reply makes JObject.Parse throw into
                    // the catch below.
                    JObject jsonObject = JObject.Parse(resp);
                    string status = jsonObject["code"].ToString();

                    if ("000000".Equals(status))
                    {
                        // result is turned back into text and re-parsed as an array with one
                        // object per entry; a missing result or entry member makes the indexer
                        // give null and ToString throw into the catch.
                        JArray resultArray = JArray.Parse(jsonObject["result"].ToString());
                        for (int i = 0; i < resultArray.Count; i++)
                        {
                            string result = resultArray[i]["smsMsgId"].ToString();
                            string createTime = resultArray[i]["createTime"].ToString();
                            string receives = resultArray[i]["originTo"].ToString();
                            string orginstatus = resultArray[i]["status"].ToString();
                            // Status "000000" is replaced by 成功 (success); other status codes stay
                            // as returned.
                            if ("000000".Equals(orginstatus))
                            {
                                orginstatus="成功";
                            }

                        }
                    }
                }

            }
            catch (Exception e)
            { 
            } 
        }

    }




}
