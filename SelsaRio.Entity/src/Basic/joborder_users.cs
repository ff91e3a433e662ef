/*
 * Links a user to a job order. joborder_users keeps the job order as an int id, along with a role
 * type string and a nested joborder_users_user. That nested user starts null and holds two name
 * forms and an int id.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace SelsaRio.Entity.Basic
{
    public class joborder_users
    {
        public joborder_users_user user
        {
            get;
            set;
        }
        /// <summary>
        /// 角色类型，业务员：bd
        /// </summary>
        public string type
        {
            // type is free text and is not checked against any list here.
            get;
            set;
        }
        /// <summary>
        /// 查看权限的ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// joborder stores only an integer id, not a job order object.
        /// </summary>
        public int joborder
        {
            get;
            set;
        }
    }

    public class joborder_users_user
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
        /// 用户ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
    }
}
