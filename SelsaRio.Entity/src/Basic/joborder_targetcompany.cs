/*
 * Describes a target company linked to a job order. joborder_targetcompany refers to the job order
 * by integer id, and nests a slim client view, the adding user, and city, industry and status
 * objects. Every nested object starts null, the two counts read 0 and is_deleted reads false until
 * set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Entity.Basic
{
    public class joborder_targetcompany_client
    {
        public string name2
        {
            get;
            set;
        }
        public string name1
        {
            get;
            set;
        }
        /// <summary>
        /// 全新，旧客，旧客，扩展客户
        /// </summary>
        public string type
        {
            // type is a free string, and nothing here restricts it to the listed client types.
            get;
            set;
        }
        public int id
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }

    }
    /// <summary>
    /// joborder_targetcompany_user has the same name and id members as joborder_users_user but is a
    /// separate type, so values must be copied between them member by member.
    /// </summary>
    public class joborder_targetcompany_user
    {
        public string englishName
        {
            get;
            set;
        }
        public string chineseName
        {
            get;
            set;
        }
        public int id
        {
            get;
            set;
        }
    }
    /// <summary>
    /// 简单的目标客户信息
    /// </summary>
    public class joborder_targetcompany
    {
        /// <summary>
        /// 添加时间
        /// </summary>
        public string dateAdded
        {
            get;
            set;
        }
        /// <summary>
        /// is_deleted, active_count and inactive_count are set independently, and nothing here
        /// keeps them consistent.
        /// </summary>
        public bool is_deleted
        {
            get;
            set;
        }
        public int inactive_count
        {
            get;
            set;
        }
        /// <summary>
        /// 优先级
        /// </summary>
        public string importance
        {
            get;
            set;
        }
        public int active_count
        {
            get;
            set;
        }
        /// <summary>
        /// 职位ID
        /// </summary>
        public int joborder
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string note
        {
            get;
            set;
        }
        public joborder_targetcompany_client client
        {
            get;
            set;
        }
        public joborder_targetcompany_user user
        {
            get;
            set;
        }
        public int id
        {
            get;
            set;
        }
        public int mapflag
        {
            get;
            set;
        }
        public company_city city
        {
            get;
            set;
        }
        /// <summary>
        /// OB:显性 IB:隐性 NA:保密
        /// </summary>
        public string type
        {
            // The visibility codes are held as text, so a comparison must match each code exactly,
            // including case.
            get;
            set;
        }
        public company_industry industry
        {
            get;
            set;
        }
        public basic_status status
        {
            get;
            set;
        }
        /// <summary>
        /// y:合格， n:不合格
        /// </summary>
        public string verifystatus
        {
            // verifystatus holds its codes as strings. Any other text, including null on a new
            // instance, matches neither code.
            get;
            set;
        }

    }
}
