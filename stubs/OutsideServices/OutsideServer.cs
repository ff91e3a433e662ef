// Stand-in for the outside HTTP services the code calls (their origins are pointed here by appSettings "url:<origin>" and
// "SmsUrl"), served on 127.0.0.1 over HttpListener. Every request is recorded (Requests; printed when run as a program).
// …/chat/completions: an OpenAI-style chat reply whose answer is the last user message, or, when response_format asks for a
// json_object, a JSON object with the keys of the format a message gives ({"key": <描述>, …}), each value the first word of
// the other messages that names a city (描述 ending 城市) or a degree (ending 学历), else empty; …/embeddings: a 1024-value vector
// per input text (hashed character pairs, normalised); /vector/addVectorPoints and /vector/searchList/content: an in-memory
// vector store searched by cosine similarity with the searchMap filters; …/sms.aspx (the SMS gateway's
// action=send&account&mobile&content): <returnstatus>Success</returnstatus> with the count of numbers, or Faild with a
// <message> when the account, mobile or content is missing; anything else (SMS, telephony, WeChat message …) is
// acknowledged with {"success":true, "meta":{"success":true}}, unless Replies names an answer for the path's start;
// the vendor's account service (/management/…, /ai/…: number rights, balances, charges) grants nothing: success false,
// with a meta.message naming what is not granted (the path, and the seat or number asked for).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace OutsideServices
{
    public class OutsideServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, List<JObject>> _collections = new Dictionary<string, List<JObject>>();

        // prefix such as "http://127.0.0.1:19100/".
        public OutsideServer(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        // Each request's path (with query) and body, in order of arrival.
        public List<KeyValuePair<string, string>> Requests { get; } = new List<KeyValuePair<string, string>>();

        public event Action<string, string> Received;

        // Answers the caller gives for paths starting with the key (say a call service's list of approved numbers).
        public Dictionary<string, JObject> Replies { get; } = new Dictionary<string, JObject>();

        private void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); _listener.BeginGetContext(OnRequest, null); }
            catch (Exception) { return; }
            string body, path = context.Request.Url.PathAndQuery;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            lock (Requests) Requests.Add(new KeyValuePair<string, string>(path, body));
            Received?.Invoke(path, body);
            string answer;
            lock (_collections)
            {
                try { answer = context.Request.Url.AbsolutePath.EndsWith("/sms.aspx") ? Sms(context.Request.Url.Query) : Answer(context.Request.Url.AbsolutePath, body).ToString(Newtonsoft.Json.Formatting.None); }
                catch (Exception e) { answer = new JObject { ["success"] = false, ["meta"] = new JObject { ["success"] = false, ["message"] = e.Message } }.ToString(Newtonsoft.Json.Formatting.None); }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = answer.StartsWith("<") ? "text/xml;charset=utf-8" : "application/json;charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JObject Answer(string path, string body)
        {
            foreach (var reply in Replies) if (path.StartsWith(reply.Key)) return reply.Value;
            JObject request = body.TrimStart().StartsWith("{") ? JObject.Parse(body) : new JObject();
            if (path.StartsWith("/management/") || path.StartsWith("/ai/"))
            {
                string asked = (string)request["userRegisterPhone"] ?? "";
                return new JObject { ["success"] = false, ["meta"] = new JObject { ["success"] = false, ["message"] = "未开通：" + path + (asked == "" ? "" : " " + asked) } };
            }
            if (path.EndsWith("/chat/completions"))
            {
                var messages = (JArray)request["messages"] ?? new JArray();
                string reply = (string)request["response_format"]?["type"] == "json_object" ? JsonReply(messages.Select(m => (string)m["content"] ?? "").ToList())
                    : (string)messages.LastOrDefault(m => (string)m["role"] == "user")?["content"] ?? "";
                int prompt = messages.Sum(m => ((string)m["content"] ?? "").Length);
                return new JObject
                {
                    ["id"] = Guid.NewGuid().ToString("N"), ["object"] = "chat.completion", ["model"] = request["model"],
                    ["choices"] = new JArray(new JObject { ["index"] = 0, ["finish_reason"] = "stop", ["message"] = new JObject { ["role"] = "assistant", ["content"] = reply } }),
                    ["usage"] = new JObject { ["prompt_tokens"] = prompt, ["completion_tokens"] = reply.Length, ["total_tokens"] = prompt + reply.Length }
                };
            }
            if (path.EndsWith("/embeddings"))
            {
                JToken input = request["input"];
                var texts = input is JArray a ? a.Select(t => (string)t).ToList() : new List<string> { (string)input ?? "" };
                return new JObject
                {
                    ["object"] = "list", ["model"] = request["model"],
                    ["data"] = new JArray(texts.Select((t, i) => new JObject { ["object"] = "embedding", ["index"] = i, ["embedding"] = new JArray(Embed(t)) })),
                    ["usage"] = new JObject { ["prompt_tokens"] = texts.Sum(t => t.Length), ["total_tokens"] = texts.Sum(t => t.Length) }
                };
            }
            if (path.EndsWith("/vector/addVectorPoints"))
            {
                string name = (string)request["collectionName"];
                if (!_collections.TryGetValue(name, out var points)) _collections[name] = points = new List<JObject>();
                foreach (JObject point in (JArray)request["points"])
                {
                    points.RemoveAll(p => p["id"].ToString() == point["id"].ToString());
                    points.Add(point);
                }
                return Success(null);
            }
            if (path.EndsWith("/vector/searchList/content"))
            {
                _collections.TryGetValue((string)request["collectionName"] ?? "", out var points);
                double[] query = request["queryVector"].Select(v => (double)v).ToArray();
                var filters = ((JObject)request["searchMap"] ?? new JObject()).Properties().ToList();
                bool all = !string.Equals((string)request["searchType"], "OR", StringComparison.OrdinalIgnoreCase);
                var hits = (points ?? new List<JObject>())
                    .Where(p => filters.Count == 0 || (all ? filters.All(f => Matches(p, f)) : filters.Any(f => Matches(p, f))))
                    .Select(p => new JObject { ["id"] = p["id"], ["score"] = Cosine(query, p["vector"].Select(v => (double)v).ToArray()) })
                    .OrderByDescending(h => (double)h["score"]).Take((int?)request["limit"] ?? 10);
                return Success(new JArray(hits));
            }
            return Success(null);
        }

        private static readonly string[] Cities = "北京 上海 天津 重庆 广州 深圳 杭州 南京 苏州 武汉 成都 西安 长沙 郑州 青岛 厦门 大连 沈阳 宁波 合肥 济南 福州 无锡 东莞 佛山 珠海 昆明 哈尔滨 长春 石家庄 太原 南昌 南宁 贵阳 香港 澳门 台北 新加坡".Split(' ');
        private static readonly string[] Degrees = "博士 硕士 研究生 本科 大专 专科 中专 高中".Split(' ');

        // The JSON object a json_object request asks for: the keys of the format in the messages, valued from the other messages.
        private static string JsonReply(List<string> contents)
        {
            string format = contents.LastOrDefault(c => Regex.IsMatch(c, "\\{\\s*\"\\w+\"\\s*:")) ?? "";
            string text = string.Join("\n", contents.Where(c => c != format));
            var answer = new JObject();
            foreach (Match key in Regex.Matches(format, "\"(\\w+)\"\\s*:\\s*(?:<([^>]*)>)?"))
            {
                string hint = key.Groups[2].Value;
                string[] words = hint.EndsWith("城市") ? Cities : hint.EndsWith("学历") ? Degrees : new string[0];
                answer[key.Groups[1].Value] = words.Where(w => text.Contains(w)).OrderBy(w => text.IndexOf(w)).FirstOrDefault() ?? "";
            }
            return answer.ToString(Newtonsoft.Json.Formatting.None);
        }

        // The gateway's XML answer to sms.aspx?action=send&userid&account&password&mobile&content (mobile: numbers joined by ",").
        private static string Sms(string query)
        {
            var q = new Dictionary<string, string>();
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                q[kv[0]] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')).Trim() : "";
            }
            string Get(string name) => q.TryGetValue(name, out var v) ? v : "";
            string[] mobiles = Get("mobile").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string refusal = Get("account") == "" ? "账号不能为空" : mobiles.Length == 0 ? "手机号码不能为空" : Get("content") == "" ? "短信内容不能为空" : null;
            return "<?xml version=\"1.0\" encoding=\"utf-8\" ?><returnsms><returnstatus>" + (refusal == null ? "Success" : "Faild")
                + "</returnstatus><message>" + (refusal ?? "ok") + "</message><successCounts>" + (refusal == null ? mobiles.Length : 0) + "</successCounts></returnsms>";
        }

        private static JObject Success(JToken data) => new JObject { ["success"] = true, ["meta"] = new JObject { ["success"] = true }, ["data"] = data };

        // A text filter matches when the payload field contains it; a list filter when the field equals one of its values.
        private static bool Matches(JObject point, JProperty filter)
        {
            string field = (string)point["payload"]?[filter.Name] ?? "";
            return filter.Value is JArray values ? values.Any(v => (string)v == field) : field.Contains((string)filter.Value);
        }

        private static double[] Embed(string text)
        {
            var v = new double[1024];
            for (int i = 0; i < text.Length; i++)
                v[(int)((uint)(text[i] * 31 + (i + 1 < text.Length ? text[i + 1] : 0)) % 1024)] += 1;
            double norm = Math.Sqrt(v.Sum(x => x * x));
            return norm == 0 ? v : v.Select(x => x / norm).ToArray();
        }

        private static double Cosine(double[] a, double[] b)
        {
            double dot = 0, na = 0, nb = 0;
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++) { dot += a[i] * b[i]; na += a[i] * a[i]; nb += b[i] * b[i]; }
            return na == 0 || nb == 0 ? 0 : dot / Math.Sqrt(na * nb);
        }

        public void Dispose() => _listener.Close();

        // Run alone: mono OutsideServices.exe [prefix], until the process is ended.
        public static void Main(string[] args)
        {
            using (var server = new OutsideServer(args.Length > 0 ? args[0] : "http://127.0.0.1:19100/"))
            {
                server.Received += (path, body) => Console.WriteLine(DateTime.Now.ToString("s") + " " + path + " " + body);
                Console.WriteLine("listening");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
