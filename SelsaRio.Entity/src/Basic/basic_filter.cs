/*
 * A saved filter whose query string and QueryItem dictionary are two views of one store. Reading
 * query builds key=value pairs from the dictionary and joins them with '&'. Assigning query parses
 * such a string back into the same dictionary. Values parsed from a string always come back as
 * strings, so {"b": 2} read out as "b=2" and parsed in again holds "2", not 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Entity.Basic
{
    public class basic_filter
    {
        public int count { get; set; }
        public string name { get; set; }
        public bool favorite { get; set; }
        public int order { get; set; }
        private Dictionary<string, object> _queryItem = new Dictionary<string, object>();
        /// <summary>
        /// Assigning QueryItem replaces the backing dictionary with the caller's own instance, so
        /// later assignments to query write into that same dictionary.
        /// </summary>
        public Dictionary<string, object> QueryItem { get => _queryItem; set { _queryItem = value; } }
        public string query {
            get
            {
                List<string> querys = new List<string>();
                foreach (var kvp in _queryItem)
                {
                    // Value.ToString() runs without a null check, so a null value in the
                    // dictionary makes the getter throw; no escaping is done, so a value holding
                    // '&' or '=' cannot be parsed back out.
                    querys.Add(kvp.Key + "=" + kvp.Value.ToString());
                }
                // Example: {"a": "1", "b": 2} gives "a=1&b=2"; an empty dictionary gives an empty
                // string.
                return string.Join("&", querys);
            }
            set
            {
                // Each set merges into the existing QueryItem rather than replacing it, and a key
                // already present takes the new value. A null value throws on Split.
                string[] querys = value.Split('&');
                foreach (var kvp in querys)
                {
                    var item = kvp.Split('=');
                    // Pieces that do not split into exactly two parts are dropped: "a=1&b&c=2=3"
                    // sets only a, and an empty string yields one empty piece and changes nothing.
                    if (item.Count() == 2)
                    {
                        // The indexer adds or overwrites, so a key repeated in one string keeps
                        // its last value: "a=1&a=2" leaves a as "2".
                        _queryItem[item[0]] = item[1];
                    }
                }
            }
        }
        public int user { get; set; }
        public string type { get; set; }
        public int id { get; set; }
    }
}
