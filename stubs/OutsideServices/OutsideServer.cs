// Stand-in for the outside HTTP services the code calls (their origins are pointed here by appSettings "url:<origin>" and
// "SmsUrl"), served on 127.0.0.1 over HttpListener. Every request is recorded (Requests; printed when run as a program).
// …/chat/completions: an OpenAI-style chat reply whose answer is the last user message; …/embeddings: a 1024-value vector
// per input text (hashed character pairs, normalised); /vector/addVectorPoints and /vector/searchList/content: an in-memory
// vector store searched by cosine similarity with the searchMap filters; anything else (SMS, telephony, WeChat message …)
// is acknowledged with {"success":true, "meta":{"success":true}}, unless Replies names an answer for the path's start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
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
            JObject answer;
            lock (_collections)
            {
                try { answer = Answer(context.Request.Url.AbsolutePath, body); }
                catch (Exception e) { answer = new JObject { ["success"] = false, ["meta"] = new JObject { ["success"] = false, ["message"] = e.Message } }; }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Newtonsoft.Json.Formatting.None));
            context.Response.ContentType = "application/json;charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JObject Answer(string path, string body)
        {
            foreach (var reply in Replies) if (path.StartsWith(reply.Key)) return reply.Value;
            JObject request = body.TrimStart().StartsWith("{") ? JObject.Parse(body) : new JObject();
            if (path.EndsWith("/chat/completions"))
            {
                var messages = (JArray)request["messages"] ?? new JArray();
                string reply = (string)messages.LastOrDefault(m => (string)m["role"] == "user")?["content"] ?? "";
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
