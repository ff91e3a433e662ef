using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SelsaRio.Entity.Basic
{
    public class todo_filter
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
                // Joins key=value pairs with '&' in enumeration order, calling ToString on each
                // value, so {user: 3, type: "a"} yields "user=3&type=a"; nothing is URL-encoded.
                List<string> ret = new List<string>();
                foreach (var o in _queryItem)
                {
                    ret.Add(o.Key+"="+o.Value.ToString());
                }
                return string.Join("&", ret);
            }
            set
            {
                // Parses into the existing dictionary without clearing it; a repeated key, from
                // either the string or earlier entries, takes the later value.
                string[] items = value.Split('&');
                foreach (var i in items)
                {
                    string[] kv = i.Split('=');
                    // Pieces with no '=' or more than one, such as "x" or "a=b=c", are skipped.
                    // Parsed values are strings even where the dictionary held ints for the same
                    // key.
                    if (kv.Count() == 2)
                        _queryItem[kv[0]] = kv[1];
                }
            }
        }
    }

    public class todo_category
    {
        public string code { get; set; }
        public string zh_CN { get; set; }
        public string color { get; set; }
        public bool is_buildin { get; set; }
        public string value { get; set; }
        public int order { get; set; }
        public string ext { get; set; }
        public string en_US { get; set; }
        public string type { get; set; }
        public int id { get; set; }
    }

    public class todo_target
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class todo_addedBy
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }

    public class todo_users
    {
        public string englishName { get; set; }
        public string chineseName { get; set; }
        public int id { get; set; }
    }

    /// <summary>
    /// The object-typed members category, target, addedBy and users have no initializer, so each is
    /// null unless a caller or deserializer assigns it.
    /// </summary>
    public class todo_todo
    {
        public todo_category category { get; set; }
        public bool allday { get; set; }
        public todo_target target { get; set; }
        public string reminder_date { get; set; }
        public todo_addedBy addedBy { get; set; }
        public string external_type { get; set; }
        public string content { get; set; }
        public string dateAdded { get; set; }

        public bool done { get; set; }
        public int candidate_id { get; set; }
        public int delta { get; set; }
        public string date { get; set; }
        public int external_id { get; set; }
        public int id { get; set; }
        public List<todo_users> users { get; set; }
    }

    public class todo_todomorefield
    {
        public todo_category category { get; set; }
        public bool allday { get; set; }
        public todo_target target { get; set; }
        public string reminder_date { get; set; }
        public todo_addedBy addedBy { get; set; }
        public string external_type { get; set; }
        public string content { get; set; }
        public string dateAdded { get; set; }

        public bool done { get; set; }
        public int candidate_id { get; set; }
        public int delta { get; set; }
        public string date { get; set; }
        public int external_id { get; set; }
        public int id { get; set; }
        public List<todo_users> users { get; set; }
        public int flag { get; set; }
    }

    public class basic_todo
    {
        /// <summary>
        /// The empty constructor creates nothing, so experiences is null until assigned.
        /// </summary>
        public basic_todo() { }
        public int id { get; set; }
        public string Title { get; set; }
        public int Progress { get; set; }
        public int MainUser { get; set; }
        public string MainUserA0101 { get; set; }
        public int OverFlag { get; set; }
        /// <summary>
        /// Time values such as ExpireTime, starttime, ModifyTime and CreTime are held as strings,
        /// so no date parsing or ordering check happens here.
        /// </summary>
        public string ExpireTime { get; set; }
        public string starttime { get; set; }
        public int UrgencyLevel { get; set; }
        public int CreUser { get; set; }
        /// <summary>
        /// OtherUser, ShareUser, ReadUser and FollowUser are single strings, while MainUser and
        /// CreUser are ints.
        /// </summary>
        public string OtherUser { get; set; }
        public string OtherUserA0101 { get; set; }
        public string ShareUser { get; set; }
        public string ModifyTime { get; set; }
        public string CreTime { get; set; }
        public string ReadUser { get; set; }
        public string FollowUser { get; set; }
        /// <summary>
        /// FollowFlag, DelFlag and OverFlag are ints that read 0 when unassigned.
        /// </summary>
        public int FollowFlag { get; set; }
        public int DelFlag { get; set; }
        public string Remark { get; set; }
        public int attachment_count { get; set; }
        public List<basic_tododetails> experiences { get; set; }
    }

    public class basic_tododetails
    {
        public int id { get; set; }
        public int todoid { get; set; }
        public int fid { get; set; }
        public string fname { get; set; }
        public int type { get; set; }
    }

    public class basic_meet
    {
        public basic_meet() { }
        public int id { get; set; }
        public string category { get; set; }
        public string content { get; set; }
        /// <summary>
        /// startDate and endDate are strings, so nothing here checks their format or that one
        /// follows the other; users stays null until assigned.
        /// </summary>
        public string startDate { get; set; }
        public string endDate { get; set; }
        public List<todo_users> users { get; set; }
        public int creUser { get; set; }
        public string creName { get; set; }
        public string creTime { get; set; }
    }

    /// <summary>
    /// fromuser and touser share the BaseUser type; start is a plain string, and every member is
    /// null until assigned.
    /// </summary>
    public class Notification
    {
        public  string englishName { set; get; }
        public  string chineseName { set; get; }
        public  string type { set; get; }
        public  category category { set; get; }
        public  basic_candidate candidate { set; get; }
        public  BaseUser fromuser { set; get; }
        public  target target { set; get; }
        public  string content { set; get; }
        public  BaseUser touser { set; get; }
        public  string start { set; get; }
    }
    public class category
    {
        public string color { set; get; }
        public string value { set; get; }
    }
    /// <summary>
    /// A target can carry a job order, a candidate, a name and an id at once; nothing here requires
    /// only one of them to be set.
    /// </summary>
    public class target
    {
        public  joborder_joborder joborder { set; get; }
        public  basic_candidate candidate { set; get; }
        public  string name { set; get; }
        public  int id { set; get; }
        
    }
}
