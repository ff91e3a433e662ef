/*
 * Describes shortlist records, each pairing a candidate with a job order, together with the
 * slimmer job order and client views they embed. Constructors chain, so that joborder and
 * joborder.client are already filled on a fresh joborder_shortlist or joborder_shortlistmorefield.
 * candidate, detail and the other nested objects start null. The morefield variants carry extra
 * city, education and salary members and a users list, and use a basic_candidatemorefield
 * candidate. joborder_shortlist_detail_bak holds one stage entry with dates, a stage type,
 * interviewers and a round number.
 */
using SelsaRio;
using SelsaRio.Entity.Basic;
using System.Collections.Generic;
using System.Web;

namespace SelsaRio.Entity.Basic
{
    /// <summary>
    /// 记录中的进度
    /// </summary>
    public class joborder_shortlist_detail_bak
    {
        /// <summary>
        /// shortlist ID
        /// </summary>
        public int jobsubmission
        {
            // jobsubmission is a plain int, and nothing here checks that it names an existing
            // shortlist.
            get;
            set;
        }
        
        /// <summary>
        /// 抵达这个阶段的日期，日期格式：2014-05-11
        /// </summary>
        public string dateAdded
        {
            // Stage dates are strings, and nothing here parses them or checks the documented
            // format.
            get;
            set;
        }

        /// <summary>
        /// 显示细节用，属于shortlist处于这个阶段的原因
        /// 阶段类型：接单（order），提交简历（cvpm），准备面试（interview），面试（interviewed），临别提醒（sendoffer），薪酬谈判（offer），发offer（salary），报到（onboard）
        /// order，cvpm，interview，interviewed，sendoffer，offer，salary，onboard，pressure
        /// </summary>
        public string type
        {
            // type is free text and is not restricted to the stage names listed, so a misspelt
            // stage is stored as given.
            get;
            set;
        }

        /// <summary>
        /// 都是：1
        /// </summary>
        public bool active
        {
            // active is a bool, so it is false on a new instance until a caller sets it.
            get;
            set;
        }

        /// <summary>
        /// 第1面试官
        /// </summary>
        public int interviewer1
        {
            // interviewer1, interviewer2 and interviewer are separate ints that read 0 until set.
            // Nothing relates the single interviewer to the numbered pair.
            get;
            set;
        }

        /// <summary>
        /// 第2面试官
        /// </summary>
        public int interviewer2
        {
            get;
            set;
        }

        /// <summary>
        /// 第几轮
        /// </summary>
        public int round
        {
            // round starts at 0 on a new instance, and no lower bound is enforced.
            get;
            set;
        }

        /// <summary>
        /// 什么时候的事情，日期格式2014-05-11
        /// </summary>
        public string date
        {
            get;
            set;
        }

        /// <summary>
        /// delta is an unchecked int that reads 0 until set.
        /// </summary>
        public int delta
        {
            get;
            set;
        }

        public int interviewer
        {
            get;
            set;
        }

        /// <summary>
        /// 详情ID
        /// </summary>
        public int id
        {
            get;
            set;
        }
        /// <summary>
        /// user starts null and must be checked before use.
        /// </summary>
        public joborder_shortlist_detail_user user
        {
            get;
            set;
        }
    }


    /// <summary>
    /// 客户信息
    /// </summary>
    public class joborder_shortlist_joborder_client
    {
        /// <summary>
        /// 联合公司二（儿童教育文化）(这个和职位里的同名字段是一个字段)
        /// </summary>
        public string name2
        {
            // This client view keeps only ids, names and a type as plain properties, with ints at
            // 0 and strings null until set.
            get;
            set;
        }

        /// <summary>
        /// 联合公司一（少龄大招）(这个和职位里的同名字段是一个字段)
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
        /// 客户名称
        /// </summary>
        public string name
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 职位信息
    /// </summary>
    public class joborder_shortlist_joborder
    {
        /// <summary>
        /// The constructor creates an empty client so code can write client.name straight after
        /// construction. Every other member keeps its default.
        /// </summary>
        public joborder_shortlist_joborder()
        {
            client = new joborder_shortlist_joborder_client();
        }

        /// <summary>
        /// 当前JB标题，就是正在做的这个JB的标题，可以从面板或直接添加进入，和职位里的jobTitle是一个字段，职位名称
        /// </summary>
        public string jobTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 客户信息
        /// </summary>
        public joborder_shortlist_joborder_client client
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
        /// 所属行业
        /// </summary>
        public joborder_function industry
        {
            // industry and function are joborder_function objects that the constructor leaves
            // null.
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
        /// 简历数量
        /// </summary>
        public int cvcnt
        {
            // cvcnt is an int counter with no link to any list in this class, and it reads 0 until
            // set.
            get;
            set;
        }
        /// <summary>
        /// ispm and jobStatus are plain strings that stay null until set.
        /// </summary>
        public string ispm
        {
            get;
            set;
        }
        public string jobStatus
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Repeats the jobTitle, client, id, industry and function members of
    /// joborder_shortlist_joborder, then adds city strings, a string education, four salary bounds
    /// and a users list; it has no cvcnt, ispm or jobStatus. The two classes share no base type, so
    /// common members must be changed in both by hand.
    /// </summary>
    public class joborder_shortlist_jobordermorefield
    {
        public joborder_shortlist_jobordermorefield()
        {
            // As in the plain job order view, the constructor fills client with an empty
            // joborder_shortlist_joborder_client, so the nested path can be used at once.
            client = new joborder_shortlist_joborder_client();
        }

        /// <summary>
        /// 当前JB标题，就是正在做的这个JB的标题，可以从面板或直接添加进入，和职位里的jobTitle是一个字段，职位名称
        /// </summary>
        public string jobTitle
        {
            get;
            set;
        }

        /// <summary>
        /// 客户信息
        /// </summary>
        public joborder_shortlist_joborder_client client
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
        /// 所属行业
        /// </summary>
        public joborder_function industry
        {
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
        /// 工作城市编码
        /// </summary>
        public string citybm
        {
            get;
            set;
        }

        /// <summary>
        /// 工作城市名称
        /// </summary>
        public string citymc
        {
            get;
            set;
        }

        /// <summary>
        /// 学历要求
        /// </summary>
        public string education
        {
            // education is a plain string here, whereas the full job order classes hold an Option
            // object.
            get;
            set;
        }

        /// <summary>
        /// 年薪区间起始值 
        /// </summary>
        public int annualSalaryFrom
        {
            // The four salary bounds are independent ints, and nothing checks that a From value is
            // at most its End.
            get;
            set;
        }

        /// <summary>
        /// 年薪区间截至值
        /// </summary>
        public int annualSalaryEnd
        {
            get;
            set;
        }

        /// <summary>
        /// 月薪区间起始值 
        /// </summary>
        public int basicSalaryFrom
        {
            get;
            set;
        }

        /// <summary>
        /// 月薪区间截至值
        /// </summary>
        public int basicSalaryEnd
        {
            get;
            set;
        }

        /// <summary>
        /// users is created empty for each instance, so it can be enumerated or added to without a
        /// null check.
        /// </summary>
        public List<joborder_users> users = new List<joborder_users>();
        

        
    }

    /// <summary>
    /// Represents one shortlist record: a candidate placed on a job order, with status strings,
    /// update times, stage details and parent job order data. The constructor fills joborder, and
    /// through its constructor joborder.client, but leaves candidate and detail null.
    /// </summary>
    public class joborder_shortlist
    {
        public joborder_shortlist()
        {
            joborder = new joborder_shortlist_joborder();
        }

        /// <summary>
        /// 当前状态最后一次更新时间，日期，格式： 2014-05-11
        /// </summary>
        public string lastUpdate
        {
            // lastUpdate, dateAdded and lastUpdateDate are three independent strings, and nothing
            // here parses them or keeps them consistent.
            get;
            set;
        }

        /// <summary>
        /// 加入JB的时间，日期，格式： 2014-05-11
        /// </summary>
        public string dateAdded
        {
            get;
            set;
        }

        /// <summary>
        /// 候选人信息
        /// </summary>
        public basic_candidate candidate
        {
            get;
            set;
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string lastUpdateDate
        {
            get;
            set;
        }

        public string lastUpdateDateFormatText
        {
            // lastUpdateDateFormatText is stored separately and is not computed here from
            // lastUpdateDate.
            get;
            set;
        }

        public List<i_joborder_shortlist_detail> detail
        {
            // detail starts null, not empty, so callers must check it or create the list before
            // adding stage entries.
            get;
            set;
        }

        public joborder_shortlist_joborder joborder
        {
            get;
            set;
        }

        /// <summary>
        /// 该记录是否是软删除状态，且为：1
        /// </summary>
        public string active
        {
            // active is a string here, while the stage entry's active is a bool, so checks on this
            // one compare text.
            get;
            set;
        }

        public int user
        {
            get;
            set;
        }

        /// <summary>
        /// 当前状态对应的字段信息
        /// </summary>
        public string currentStatus
        {
            get;
            set;
        }

        /// <summary>
        /// shortlist状态: 前面状态依次为:(接单order,简历提交cvpm,准备面试interview,完成面试interviewed,临别提醒sendoffer,薪酬谈判offer,发offer salary,报到onboard) 后面四个是压力状态：pressure id:12
        /// </summary>
        public string candidateStatus
        {
            // candidateStatus and currentStatus are independent strings, and nothing checks
            // candidateStatus against the listed states.
            get;
            set;
        }

        /// <summary>
        /// 候选人类型：硬广（jobboard），LinkedIn（LinkedIn），A-Card（A-Card），被hunt（b_funsun），内推，猎头
        /// </summary>
        public string candidateType
        {
            // candidateType accepts any string, and the listed types are not enforced.
            get;
            set;
        }

        /// <summary>
        /// shortlist ID
        /// </summary>
        public int id
        {
            get;
            set;
        }

        /// <summary>
        /// 父JobOrderId
        /// </summary>
        public int pid
        {
            // pid and pname describe the parent job order apart from the joborder member, and
            // nothing keeps them consistent with it.
            get;
            set;
        }
        /// <summary>
        /// 父JobOrder
        /// </summary>
        public string pname
        {
            get;
            set;
        }

        /// <summary>
        /// customerid and customername sit beside joborder.client and are not kept in step with it.
        /// Among these classes they appear only on joborder_shortlist.
        /// </summary>
        public int customerid
        {
            get;
            set;
        }

        public string customername
        {
            get;
            set;
        }


        public string background
        {
            get;
            set;
        }
        public string ispm 
        {
            get; 
            set;
        }

    }





    /// <summary>
    /// shortlist 带限制字段文件
    /// </summary>
    public class joborder_shortlistmorefield
    {
        /// <summary>
        /// The constructor fills joborder with a joborder_shortlist_jobordermorefield, whose own
        /// constructor creates client and whose initializer creates users, so both paths work on a
        /// new instance.
        /// </summary>
        public joborder_shortlistmorefield()
        {
            joborder = new joborder_shortlist_jobordermorefield();
        }

        /// <summary>
        /// 当前状态最后一次更新时间，日期，格式： 2014-05-11
        /// </summary>
        public string lastUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// 加入JB的时间，日期，格式： 2014-05-11
        /// </summary>
        public string dateAdded
        {
            get;
            set;
        }

        /// <summary>
        /// 候选人信息
        /// </summary>
        public basic_candidatemorefield candidate
        {
            // candidate here is a basic_candidatemorefield and starts null.
            get;
            set;
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string lastUpdateDate
        {
            get;
            set;
        }

        public string lastUpdateDateFormatText
        {
            get;
            set;
        }

        public List<i_joborder_shortlist_detail> detail
        {
            // detail is null on a new instance, just as on joborder_shortlist.
            get;
            set;
        }

        public joborder_shortlist_jobordermorefield joborder
        {
            get;
            set;
        }

        /// <summary>
        /// 该记录是否是软删除状态，且为：1
        /// </summary>
        public string active
        {
            get;
            set;
        }

        public int user
        {
            get;
            set;
        }

        /// <summary>
        /// 当前状态对应的字段信息
        /// </summary>
        public string currentStatus
        {
            get;
            set;
        }

        /// <summary>
        /// shortlist状态: 前面状态依次为:(接单order,简历提交cvpm,准备面试interview,完成面试interviewed,临别提醒sendoffer,薪酬谈判offer,发offer salary,报到onboard) 后面四个是压力状态：pressure id:12
        /// </summary>
        public string candidateStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 候选人类型：硬广（jobboard），LinkedIn（LinkedIn），A-Card（A-Card），被hunt（b_funsun），内推，猎头
        /// </summary>
        public string candidateType
        {
            get;
            set;
        }

        /// <summary>
        /// shortlist ID
        /// </summary>
        public int id
        {
            get;
            set;
        }

        /// <summary>
        /// 父JobOrderId
        /// </summary>
        public int pid
        {
            get;
            set;
        }
        /// <summary>
        /// 父JobOrder
        /// </summary>
        public string pname
        {
            get;
            set;
        }

        /// <summary>
        /// background is the last member. Unlike joborder_shortlist, this class has no customerid,
        /// customername or ispm.
        /// </summary>
        public string background
        {
            get;
            set;
        }
    }
}
