/*
 * Declares User, a name with an integer id, and BaseList<T>, which wraps one IEnumerable<T> as
 * list together with the current, count and pages integers.
 */
using System.Collections.Generic;

namespace SelsaRio.Entity
{
    public class User
    {
        public string UserName
        {
            set; get;
        }

        public int UserID
        {
            set; get;
        }
    }

    /// <summary>
    /// API接口设计规范 统一返回LIST
    /// </summary>
    public class BaseList<T>
    {
        public int current { get; set; }
        public int count { get; set; }
        public int pages { get; set; }
        public IEnumerable<T> list { get; set; }
    }
}
