/*
 * Holds the person who added a job order: two name forms, an integer id, and guid and title
 * strings. All are plain settable properties with no checks, and each string starts null.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Web;
namespace SelsaRio.Entity.Basic
{
    public class joborder_addedBy
    {
        /// <summary>
        /// 英文名
        /// </summary>
        public string englishName
        {
            get;
            set;
        }
        /// <summary>
        /// 中文姓名
        /// </summary>
        public string chineseName
        {
            get;
            set;
        }
        /// <summary>
        /// 添加人ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// guid is a plain string with no format check, and it reads null until it is set.
        /// </summary>
        public string guid
        {
            get;
            set;
        }
        public string title
        {
            get;
            set;
        }
    }
}
