/*
 * Defines a filter whose query string and QueryItem dictionary are two views of one key-value
 * store, plus small id/name and type/value classes.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Entity.Basic
{
    public class company_filter
    {
        public int count { get; set; }
        public string name { get; set; }
        public bool favorite { get; set; }
        public int order { get; set; }
        public int user { get; set; }
        public string type { get; set; }
        public int id { get; set; }

        /// <summary>
        /// Shared by QueryItem and query, so writes through either one show up in the other.
        /// </summary>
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
                // Each pair becomes key=value with no URL escaping and the pieces are joined with
                // &: {a:1, b:x} gives a=1&b=x, an empty dictionary gives an empty string, and a
                // null value makes ToString throw.
                var result = new List<string>();
                foreach (var item in _queryItem)
                {
                    result.Add(item.Key + "=" + item.Value.ToString());
                }
                return string.Join("&", result);
            }
            set
            {
                // Unlike message_filter, this merges into the existing dictionary instead of
                // replacing it, so keys from earlier assignments survive; a null string makes
                // Split throw.
                string[] keyValues = value.Split('&');
                string[] paras;
                foreach (var item in keyValues)
                {
                    paras = item.Split('=');
                    if (paras.Count() == 2)
                    {
                        // A key already present is overwritten, including one added by an
                        // earlier set.
                        _queryItem[paras[0]] = paras[1];
                    }
                }
            }
        }
    }

    /// <summary>
    /// 公司模块 /api/company/addup
    /// </summary>
    public class company_city
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class company_ext
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class company_bd
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }

    public class company_addedBy
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }

    public class company_industry
    {
        /// <summary>
        /// id is a string here, while the sibling classes use int ids.
        /// </summary>
        public string id { get; set; }

        public string name { get; set; }
    }

    public class company_share
    {
        public string type { get; set; }
        public int value { get; set; }
    }
}
