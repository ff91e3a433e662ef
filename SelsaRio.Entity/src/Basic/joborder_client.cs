/*
 * Describes the client behind a job order: ids, names, industry, verification and audit fields,
 * plus extension slots. Most members are plain settable properties. industry and industry2 hold
 * joborder_industry objects, and ext1 through ext6 hold joborder_ext field/value pairs; all of
 * these start null, so readers must check them before dereferencing. Dates are kept as strings,
 * with no parsing or format check here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Entity.Basic
{
    public class joborder_client
    {
        /// <summary>
        /// 线别 （能进入该职位的所属服务线），1.电话转介绍服务 2.日常RPO 3.校招RPO 4.猎头服务 5.项目技术服务 6.数据服务
        /// </summary>
        public string bd
        {
            // bd is a string, not an int, so the numbered service lines in its summary are stored
            // as text, and nothing here checks the value against that list.
            get;
            set;
        }
        /// <summary>
        /// 工作城市
        /// </summary>
        public int city
        {
            get;
            set;
        }
        /// <summary>
        /// The ext slots are properties without initializers, so each starts null, unlike the ext
        /// fields on joborder_joborder. This class has no ext7.
        /// </summary>
        public joborder_ext ext5
        {
            get;
            set;
        }
        public joborder_ext ext4
        {
            get;
            set;
        }
        public joborder_ext ext3
        {
            get;
            set;
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string name
        {
            get;
            set;
        }

        public joborder_ext ext1
        {
            get;
            set;
        }
        /// <summary>
        /// 是否通过核实
        /// </summary>
        public string verifystatus
        {
            get;
            set;
        }
        /// <summary>
        /// 一级行业
        /// </summary>
        public joborder_industry industry
        {
            get;
            set;
        }
        /// <summary>
        /// 最后编辑时间
        /// </summary>
        public string lastUpdateDate
        {
            get;
            set;
        }
        /// <summary>
        /// 添加人
        /// </summary>
        public int addedBy
        {
            // Here addedBy is only an integer id, whereas joborder_joborder.addedBy carries a full
            // joborder_addedBy object.
            get;
            set;
        }
        /// <summary>
        /// 二级行业
        /// </summary>
        public joborder_industry industry2
        {
            get;
            set;
        }
        /// <summary>
        /// 客户父ID 默认0
        /// </summary>
        public int parent_id
        {
            // Because an int starts at 0, a client whose parent_id is never assigned reads as
            // having the default parent.
            get;
            set;
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string dateAdded
        {
            get;
            set;
        }
        /// <summary>
        /// 联合公司二（儿童教育文化）
        /// </summary>
        public string name2
        {
            get;
            set;
        }

        public joborder_ext ext6
        {
            get;
            set;
        }

        /// <summary>
        /// 联合公司一（少龄大招）
        /// </summary>
        public string name1
        {
            get;
            set;
        }
        /// <summary>
        /// 客户类型
        /// </summary>
        public string type
        {
            get;
            set;
        }
        /// <summary>
        /// 客户ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 行业一
        /// </summary>
        public string industry1
        {
            // industry1 is a plain string, separate from the industry object, and nothing keeps
            // the two in step.
            get;
            set;
        }
        public joborder_ext ext2
        {
            get;
            set;
        }
    }
}
