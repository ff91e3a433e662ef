/*
 * Builds a signed form request for the push service and posts it. Push_Single_Device_Mod supplies
 * the request fields in ordinal key order, with the current Unix time added.
 * Push_Single_Device.PushMessage passes those fields, the HTTP method, the endpoint URL and the
 * secret key to Baidu_Helper.Sign, then stores the result under "sign". It then URL-encodes every
 * value into a form body and uploads it with WebClient, returning the response text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>Baidu Cloud Push REST 3.0: method names and the request signature.</summary>
    public static class Baidu_Helper
    {
        public const string HTTP_POST = "POST";
        public const string Host = "http://api.tuisong.baidu.com/rest/3.0/";

        /// <summary>sign = md5(urlencode(method + url + k1=v1k2=v2… (keys sorted) + secret_key)).</summary>
        public static string Sign(string method, string url, SortedDictionary<string, string> fields, string secretKey)
        {
            // The signed text starts with the method and the full endpoint URL, for example "POST"
            // followed by Host + "push/single_device".
            StringBuilder text = new StringBuilder(method + url);
            foreach (KeyValuePair<string, string> field in fields)
            {
                // Values are appended raw here; the whole string is URL-encoded once at the end.
                // Key order is the dictionary's, so the signature depends on its comparer.
                text.Append(field.Key).Append('=').Append(field.Value);
            }
            text.Append(secretKey);
            using (MD5 md5 = MD5.Create())
            {
                // The complete concatenated text, secret key included, is UTF-8 URL-encoded before
                // hashing, so the digest covers the encoded form, not the raw one.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(HttpUtility.UrlEncode(text.ToString(), Encoding.UTF8)));
                // Each of the 16 MD5 bytes becomes two lowercase hex digits, giving a 32-character
                // signature.
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }
    }

    /// <summary>The fields of a push request.</summary>
    public abstract class Baidu_Mod
    {
        public string apikey { get; set; }

        public abstract SortedDictionary<string, string> Fields();
    }

    /// <summary>push/single_device: one message to one device channel (msg_type 0 message, 1 notification).</summary>
    public class Push_Single_Device_Mod : Baidu_Mod
    {
        public Push_Single_Device_Mod(string apikey, string channel_id, string msg, int msg_type)
        {
            this.apikey = apikey;
            this.channel_id = channel_id;
            this.msg = msg;
            this.msg_type = msg_type;
        }

        public string channel_id { get; set; }
        public string msg { get; set; }
        public int msg_type { get; set; }

        public override SortedDictionary<string, string> Fields()
        {
            // The Ordinal comparer makes the keys sort by character code, which fixes the order
            // Sign concatenates them in. The timestamp is whole seconds since 1970-01-01 UTC.
            return new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "apikey", apikey },
                { "channel_id", channel_id },
                { "msg", msg },
                { "msg_type", msg_type.ToString() },
                { "timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() }
            };
        }
    }

    public class Push_Single_Device : Baidu_Send
    {
        public Push_Single_Device(string httpMethod, string secretKey, Push_Single_Device_Mod mod)
        {
            this.httpMehtod = httpMethod;
            this.secret_key = secretKey;
            this.mod = mod;
            this.url = Baidu_Helper.Host + "push/single_device";
        }

        public override string PushMessage()
        {
            SortedDictionary<string, string> fields = mod.Fields();
            // The indexer's value is computed before "sign" is stored, so the signature covers
            // every field except itself.
            fields["sign"] = Baidu_Helper.Sign(httpMehtod, url, fields, secret_key);
            // Only values are encoded, not keys, and the sign field goes into the body with the
            // rest.
            string body = string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value, Encoding.UTF8)));
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded;charset=utf-8";
                // UploadString sends the body with the given method and returns the response body;
                // an HTTP error status surfaces as a WebException.
                return client.UploadString(OutsideHttp.Resolve(url), httpMehtod, body);
            }
        }
    }
}
