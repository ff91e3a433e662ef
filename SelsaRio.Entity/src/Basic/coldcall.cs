/*
 * Defines small data classes: a saved filter, plus id/name, field/value and English/Chinese-name
 * records. coldcall_filter keeps its query parameters in one dictionary that both QueryItem and
 * the query string read and write, so a change made through either one is seen by the other.
 * Assigning QueryItem swaps in a whole new dictionary, which later query reads and writes then
 * use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Entity.Basic
{
    public class coldcall_filter
    {
        private Dictionary<string, object> _queryItem = new Dictionary<string, object>();
        
        public int count { get; set; }
        public string name { get; set; }
        public bool favorite { get; set; }
        public int order { get; set; }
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
                // Builds key=value pairs joined by '&' in the dictionary's enumeration order,
                // calling ToString on each value and encoding nothing; for example {name: "a",
                // user: 3} gives "name=a&user=3".
                List<string> ret = new List<string>();
                foreach(var o in _queryItem)
                {
                    ret.Add(o.Key + "=" + o.Value.ToString());
                }
                return string.Join("&", ret);
            }
            set
            {
                // A pair must contain exactly one '=', and a key repeated within the text throws,
                // because Add is used; the assigned text replaces any earlier items.
                _queryItem = new Dictionary<string, object>();
                string[] items = value.Split('&');
                foreach(var i in items)
                {
                    string[] kv = i.Split('=');
                    // Pieces such as "x" or "a=b=c" split into one or three parts and are skipped,
                    // and every parsed value is stored as a string even where callers put ints in
                    // through QueryItem.
                    if (kv.Count() == 2)
                        _queryItem.Add(kv[0], kv[1]);
                }
            }
        }
    }

    public class coldcall_city
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class coldcall_ext
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class coldcall_bd
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }
}
