/*
 * Holds a saved job order filter: its name, owner, order and counters, plus query parameters kept
 * in a dictionary. The query property writes that dictionary out as an &-joined key=value string
 * and parses such a string back into it, so QueryItem and query are two views of the same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Entity.Basic
{
    public class joborder_filter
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
            get
            {
                return _queryItem;
            }
            set
            {
                 // The setter keeps the caller's dictionary itself, so later changes through
                 // either reference show up in query. Assigning null makes both the getter and the
                 // setter of query throw.
                 _queryItem = value;
            }
        }
        public string query
        {
            get
            {
                List<string> result = new List<string>();
                foreach (var item in _queryItem)
                {
                   // Keys and values are written out as they are, with no escaping, and ToString
                   // is called on each value, so every value must be non-null. For example,
                   // entries city → 3 and name → x give city=3&name=x, in the dictionary's
                   // enumeration order.
                   result.Add( item.Key + "=" + item.Value.ToString());
                }
                return string.Join("&", result);
            }
            set
            {
                // Parsing adds to the existing entries rather than clearing them first. A piece
                // that does not split into exactly two parts, such as a or a=b=c, is skipped.
                // Parsed values are always strings, so an int 3 put in through QueryItem comes
                // back as the text 3 after a round trip.
                string[] queryItems = value.Split('&');
                foreach (string iQueryItem in queryItems)
                {
                    string[] _tmp = iQueryItem.Split('=');
                    if (_tmp.Count() == 2)
                    {
                        // A key that is already present, whether added earlier or repeated within
                        // this string, takes the later value.
                        _queryItem[_tmp[0]] = _tmp[1];
                    }
                }
            }
        }
    }
}
