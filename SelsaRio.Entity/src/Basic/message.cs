/*
 * Defines a message filter that keeps its query as a key-value dictionary and converts it to and
 * from an a=1&b=2 style string, plus an empty message class.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Entity.Basic
{
    public class message_filter
    {
        public int count { get; set; }
        public string name { get; set; }
        public bool favorite { get; set; }
        public int order { get; set; }
        public int user { get; set; }
        public string type { get; set; }
        public int id { get; set; }

        private Dictionary<string, object> _queryItem = new Dictionary<string, object>();
        public Dictionary<string, object> QueryItem
        {
            get { return _queryItem; }
            set { _queryItem = value; }
        }

        public string query
        {
            get
            {
                var result = new List<string>();
                foreach (var item in _queryItem)
                {
                    // Values are joined as key=value pairs without URL escaping, so a value
                    // containing & or = produces text that the setter would split differently.
                    result.Add(item.Key + "=" + item.Value.ToString());
                }
                return string.Join("&", result);
            }
            set
            {
                string[] keyValues = value.Split('&');
                // Starts from a new dictionary, so every key missing from the new text is dropped
                // and QueryItem now returns a different object than before.
                _queryItem = new Dictionary<string, object>();
                string[] paras;
                foreach (var item in keyValues)
                {
                    paras = item.Split('=');
                    // Pieces without exactly one '=' are skipped, so from a=1&b&c=2=3 only a is
                    // kept. A key repeated within the text makes Add throw.
                    if (paras.Count() == 2)
                    {
                        _queryItem.Add(paras[0], paras[1]);
                    }
                }
            }
        }
    }

    public class message_message
    {
    }
}
