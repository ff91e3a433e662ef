/*
 * Defines Filter, a saved filter whose query parameters live in one dictionary that is read and
 * written both as QueryItem and as an '&'-joined query string. Setting QueryItem replaces the
 * dictionary that the query string then works on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Entity.PageModels
{
    public class Filter
    {
        private Dictionary<string, object> _queryItem = new Dictionary<string, object>();

        public int count { get; set; }
        public string name { get; set; }
        public bool favorite { get; set; }
        public int user { get; set; }
        public string type { get; set; }
        public int id { get; set; }
        public Dictionary<string, object> QueryItem
        {
            get { return _queryItem; }
            set { _queryItem = value; }
        }
        public string query
        {
            get
            {
                // Produces key=value pairs joined by '&' with no encoding; for example {city: 5,
                // type: "a"} gives "city=5&type=a".
                List<string> ret = new List<string>();
                foreach (var o in _queryItem)
                {
                    ret.Add(o.Key+"="+o.Value.ToString());
                }
                return string.Join("&", ret);
            }
            set
            {
                // Adds to the current QueryItem without clearing it; setting query twice with the
                // same key keeps the later value.
                string[] items = value.Split('&');
                foreach (var i in items)
                {
                    string[] kv = i.Split('=');
                    // Pieces like "x" or "a=b=c" are ignored, and every stored value is a string.
                    if (kv.Count() == 2)
                        _queryItem[kv[0]] = kv[1];
                }
            }
        }
    }
}
