/*
 * Describes a client contact person with two name forms, a restriction flag, an id and an email
 * address. name is a read-only view of chineseName.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Web;
namespace SelsaRio.Entity.Basic
{
    public class joborder_clientContact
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
        /// 和职位里的这个字段含义相同
        /// </summary>
        public string name
        {
            // name has no setter and no storage of its own. It returns whatever chineseName holds
            // at that moment, so it is null until chineseName is set and follows every later
            // change to it.
            get { return chineseName; }
        }
        /// <summary>
        /// 是否是受限字段，只有有权限查看的人才能看到该受限字段值，例如：地址，电话，邮箱
        /// </summary>
        public bool islimited
        {
            get;
            set;
        }
        /// <summary>
        /// 客户联系人ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email
        {
            get;
            set;
        }
    }
}
