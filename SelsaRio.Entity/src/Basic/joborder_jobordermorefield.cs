/*
 * Holds a job order record much like joborder_joborder, but its client is a
 * joborder_clientmorefield, which adds moref7 and cscale to the client data. It has no ltusers,
 * dateedit, onboard_count, salary_count or ispm members, and it ends at listcnt, so the members
 * joborder_joborder declares after listcnt have no counterpart here. The two classes share no base
 * type, so a change to a common member must be made in both by hand. As in joborder_joborder, ext1
 * through ext7 and the contacts, users, tags and folders lists are created with each instance,
 * while nested objects start null.
 */
using System.Collections.Generic;
using SelsaRio.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// 简单的职位，当前职位及父职位  带MOREFIELD字段
    /// </summary>
    public class joborder_jobordermorefield
    {
        /// <summary>
        /// Setting islimited to false matches the bool default. The constructor touches nothing
        /// else and leaves the field initializers to create the ext slots and lists.
        /// </summary>
        public joborder_jobordermorefield()
        {
            islimited = false;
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
        /// Each ext slot is a public field holding its own fresh joborder_ext, so no two instances
        /// share one. The field and value strings inside each slot start null.
        /// </summary>
        public joborder_ext ext5 = new joborder_ext();
        public joborder_ext ext4 = new joborder_ext();
        public joborder_ext ext3 = new joborder_ext();
        public joborder_ext ext2 = new joborder_ext();
        public joborder_ext ext1 = new joborder_ext();
        public joborder_ext ext6 = new joborder_ext();
        public joborder_ext ext7 = new joborder_ext();
        /// <summary>
        /// 附件数量
        /// </summary>
        public int attachment_count
        {
            get;
            set;
        }
        /// <summary>
        /// 发布天数
        /// </summary>
        public int livedays
        {
            get;
            set;
        }
        /// <summary>
        /// 职位ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public List<joborder_contact> contacts = new List<joborder_contact>();
        /// <summary>
        /// 当前JB数量，能进入当前项目的候补数量
        /// </summary>
        public int currentCount
        {
            get;
            set;
        }

        /// <summary>
        /// users is the only user list here and starts empty. It holds joborder_users entries, each
        /// of which ties a user to a job order id.
        /// </summary>
        public List<joborder_users> users = new List<joborder_users>();
        /// <summary>
        /// 工作城市
        /// </summary>
        public joborder_city city
        {
            // city is a joborder_city object that starts null. citybm and citymc are separate
            // strings, and nothing keeps them consistent with it.
            get;
            set;
        }
        /// <summary>
        /// 工作城市编码
        /// </summary>
        public string citybm
        {
            get;
            set;
        }
        /// <summary>
        /// 工作城市名
        /// </summary>
        public string citymc
        {
            get;
            set;
        }
        /// <summary>
        /// 邮件数量
        /// </summary>

        public int email_count
        {
            get;
            set;
        }
        /// <summary>
        /// 职位状态
        /// </summary>
        public string jobStatus
        {
            get;
            set;
        }
        /// <summary>
        /// 优先级
        /// </summary>
        public string priority
        {
            get;
            set;
        }
        /// <summary>
        /// 优先级文本
        /// </summary>
        public string priorityText
        {
            // priorityText is stored on its own and is not computed from priority.
            get;
            set;
        }
        /// <summary>
        /// 目标公司数量
        /// </summary>

        public int targetcompany_count
        {
            get;
            set;
        }
        /// <summary>
        /// 所属行业
        /// </summary>
        public joborder_function industry
        {
            // industry is a joborder_function with a string id, whereas the client's industry is a
            // joborder_industry with an int id.
            get;
            set;
        }
        /// <summary>
        /// 所属职能
        /// </summary>
        public joborder_function function
        {
            get;
            set;
        }

        /// <summary>
        /// 最后活跃时间
        /// </summary>
        public string lastUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// tags starts as an empty list, so code can add to it or enumerate it without a null
        /// check.
        /// </summary>
        public List<string> tags = new List<string>();

        /// <summary>
        /// 添加时间 
        /// </summary>
        public string dateAdded
        {
            // Dates such as dateAdded and lastUpdateDate are strings, and nothing here parses or
            // checks them.
            get;
            set;

        }
       
        /// <summary>
        /// 职位名称
        /// </summary>
        public string jobTitle
        {
            get;
            set;
        }
        /// <summary>
        /// 备注数量
        /// </summary>
        public int note_count
        {
            get;
            set;
        }
        /// <summary>
        /// 添加人
        /// </summary>
        public joborder_addedBy addedBy
        {
            // addedBy is a joborder_addedBy object that is null until set.
            get;
            set;
        }
        /// <summary>
        /// 候补数量
        /// </summary>
        public int totalCount
        {
            get;
            set;
        }

        public int todo_count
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
        /// 客户对象
        /// </summary>
        public joborder_clientmorefield client
        {
            // Here the class departs from joborder_joborder, whose client is a joborder_client.
            // client starts null, so reading client.moref7 or client.cscale needs a null check
            // first.
            get;
            set;
        }
        /// <summary>
        /// 发送简历数量
        /// </summary>
        public int cvsent_count
        {
            get;
            set;
        }
        /// <summary>
        /// 约见客户面试数量
        /// </summary>
        public int clientinterview_count
        {
            get;
            set;
        }
        /// <summary>
        /// expansion
        /// </summary>
        public List<string> folders = new List<string>();
        /// <summary>
        /// 叫怀单数量
        /// </summary>
        public int offersign_count
        {
            // offersign_count is the last pipeline counter this class keeps. The onboard and
            // salary counters exist only on joborder_joborder.
            get;
            set;
        }
        /// <summary>
        /// 年薪
        /// </summary>
        public int annualSalary
        {
            get;
            set;
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string startDate
        {
            get;
            set;
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string endDate
        {
            get;
            set;
        }
        /// <summary>
        /// 项目详情
        /// </summary>
        public string projectSalary
        {
            get;
            set;
        }
        /// <summary>
        /// 客户反馈
        /// </summary>
        public string PResponse
        {
            get;
            set;
        }
        /// <summary>
        /// 薪酬范围起始值
        /// </summary>
        public int salaryFrom
        {
            // The From/End salary pairs are independent ints, and nothing checks that From does
            // not exceed End.
            get;
            set;
        }
        /// <summary>
        /// 薪酬范围截至值
        /// </summary>
        public int salaryEnd
        {
            get;
            set;
        }
        public int basicSalaryFrom
        {
            get;
            set;
        }
        public int basicSalaryEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 岗位（需要从职位中提取）
        /// </summary>
        public joborder_function position
        {
            get;
            set;
        }
        /// <summary>
        /// 最佳背景（需要从候选人中提取）
        /// </summary>
        public joborder_function bestBG
        {
            get;
            set;
        }
        /// <summary>
        /// 学历
        /// </summary>
        public Option education
        {
            // education is an Option object here, unlike the plain string education on
            // joborder_shortlist_jobordermorefield.
            get;
            set;
        }
        /// <summary>
        /// 英文等级
        /// </summary>
        public Option englishlevel
        {
            get;
            set;
        }
        /// <summary>
        /// 性别要求
        /// </summary>
        public int gender
        {
            get;
            set;
        }
        /// <summary>
        /// 独家委托：-1 无，1 独家
        /// </summary>
        public int only
        {
            // An unset instance reads 0, which is outside the two documented codes. onlyText is a
            // separate string.
            get;
            set;
        }
        public string onlyText
        {
            get;
            set;
        }
        /// <summary>
        /// 全新职位：0 全新，1 替补
        /// </summary>
        public int addOrReplace
        {
            // Because the int default is 0, an unset job order reads as a new position.
            get;
            set;
        }
        public string addOrReplaceText
        {
            get;
            set;
        }
        /// <summary>
        /// 保密职位：0 普通 1 保密
        /// </summary>
        public int secret
        {
            // Unset, this reads 0, the ordinary case. secretText is not derived from it.
            get;
            set;
        }
        public string secretText
        {
            get;
            set;
        }
        /// <summary>
        /// 开放状态：0 关闭 1开放
        /// </summary>
        public string openTime
        {
            // openTime is a string, so its codes are compared as text, and an unset value is null
            // rather than either code.
            get;
            set;
        }
        /// <summary>
        /// 性别要求文本
        /// </summary>
        public string genderText
        {
            // genderText is kept apart from the int gender, so setting one leaves the other
            // unchanged.
            get;
            set;
        }

        /// <summary>
        /// 优先专员 （需要从人员中提取）
        /// </summary>
        public int priorityagent
        {
            get;
            set;
        }
        /// <summary>
        /// 优先专员
        /// </summary>
        public string priorityagentText
        {
            get;
            set;
        }
        /// <summary>
        /// 薪资区间年薪值起 
        /// </summary>
        public int annualSalaryFrom
        {
            get;
            set;
        }
        /// <summary>
        /// 薪资区间 年薪值截
        /// </summary>
        public int annualSalaryEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 国籍
        /// </summary>
        public Option nationality
        {
            get;
            set;
        }
        /// <summary>
        /// 联系人信息
        /// </summary>
        public BaseUser contact
        {
            // contact is a single BaseUser that starts null, and it is distinct from the contacts
            // list.
            get;
            set;
        }

        /// <summary>
        /// 匹配数量
        /// </summary>
        public int match_candidate_count
        {
            get;
            set;
        }

        /// <summary>
        /// 平台信用度
        /// </summary>
        public bool isPlatform
        {
            get;
            set;
        }

        /// <summary>
        /// feeType, staticRate and staticMoney are ints with no validation and no coupling between
        /// them here.
        /// </summary>
        public int feeType
        {

            get;
            set;
        }

        public int staticRate
        {
            get;
            set;
        }

        public int staticMoney
        {
            get;
            set;
        }

        /// <summary>
        /// neekPMCheck and HavePMCheckRight start false and are set independently.
        /// </summary>
        public bool neekPMCheck
        {
            get;
            set;
        }

        public bool HavePMCheckRight
        {
            get;
            set;
        }
        /// <summary>
        /// 委托原因，key
        /// </summary>
        public int huntReason
        {
            // The key and its text are stored separately, so updating huntReason does not refresh
            // huntReasonText.
            get;
            set;
        }
        /// <summary>
        /// 委托原因，生成的文字，用于快速显示
        /// </summary>
        public string huntReasonText
        {
            get;
            set;
        }
        /// <summary>
        /// 提薪计算
        /// </summary>
        public joborder_function payType
        {
            // payType and trialPeriod reuse joborder_function as an id/name pair and start null.
            get;
            set;
        }
        /// <summary>
        /// 试用期
        /// </summary>
        public joborder_function trialPeriod
        {
            get;
            set;
        }
        /// <summary>
        /// 保证期
        /// </summary>
        public string guaranteePeriod
        {
            get;
            set;
        }

        /// <summary>
        /// 合作分成比例
        /// </summary>
        public int share
        {
            // No range is enforced on share or PayCnt, and both read 0 until set.
            get;
            set;
        }

        /// <summary>
        /// 分次付款次数
        /// </summary>
        public int PayCnt
        {
            get;
            set;
        }
        /// <summary>
        /// 开放网站
        /// </summary>
        public string opennet
        {
            get;
            set;
        }
        /// <summary>
        /// 测试：-1 为关爱
        /// </summary>
        public int isattentioned
        {
            // The int default is 0, not the -1 the summary names.
            get;
            set;
        }
        /// <summary>
        /// istop and prid are ints with no checks, and they read 0 until assigned.
        /// </summary>
        public int istop
        {
            get;
            set;
        }
        public int prid
        {
            get;
            set;
        }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string moref1
        {
            // moref1 to moref15 are independent strings, each null until set, and this class
            // attaches no rules to any of them.
            get;
            set;
        }
        public string moref2
        {
            get;
            set;
        }
        public string moref3
        {
            get;
            set;
        }
        public string moref4
        {
            get;
            set;
        }
        public string moref5
        {
            get;
            set;
        }
        public string moref6
        {
            get;
            set;
        }
        public string moref7
        {
            get;
            set;
        }
        public string moref8
        {
            get;
            set;
        }
        public string moref9
        {
            get;
            set;
        }
        public string moref10
        {
            get;
            set;
        }
        public string moref11
        {
            get;
            set;
        }
        public string moref12
        {
            get;
            set;
        }
        public string moref13
        {
            get;
            set;
        }
        public string moref14
        {
            get;
            set;
        }
        public string moref15
        {
            get;
            set;
        }
        /// <summary>
        /// listcnt is the last member here. The members joborder_joborder declares after it have no
        /// counterpart in this class.
        /// </summary>
        public int listcnt
        {
            get;
            set;
        }
    }
}
