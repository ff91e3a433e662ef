using System.Collections.Generic;

namespace SelsaRio.Entity.PageModels
{
    /// <summary>
    /// 导出数据忘salesforce
    /// </summary>
    public class ColdCall
    {
        /// <summary>
        /// Parameterless constructor so serializers can create instances before filling properties.
        /// </summary>
        public ColdCall()
        {
        }
        /// <summary>
        /// 工作经历
        /// </summary>
        public string experience_count { get; set; }
        /// <summary>
        /// 跟踪状态
        /// </summary>
        public Option status { get; set; }
        /// <summary>
        /// 备注数量
        /// </summary>
        public int note_count { get; set; }
        /// <summary>
        /// 求职匹配数量
        /// </summary>
        public int shortlist_count { get; set; }
        /// <summary>
        /// 附件数量
        /// </summary>
        public int attachment_count { get; set; }
        /// <summary>
        /// 出生年月天
        /// </summary>
        public bool dayNull { get; set; }
        /// <summary>
        /// 出生年月月
        /// </summary>
        public bool monthNull { get; set; }
        /// <summary>
        /// 是否是求职中
        /// </summary>
        public bool inrequest { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public Owner owner { get; set; }

        /// <summary>
        /// Public fields initialised to empty lists, so an instance built here never holds null for
        /// folders or tags unless a caller assigns one.
        /// </summary>
        public List<int> folders = new List<int>();
        /// <summary>
        /// tag列表
        /// </summary> 
        public List<string> tags = new List<string>();

        /// <summary>
        /// 语言能力 
        /// </summary>
        public Option english_level { get; set; }

        /// <summary>
        /// 学历
        /// </summary> 
        public Option education { get; set; }
        /// <summary>
        /// 备用email
        /// </summary>
        public string email2 { get; set; }
        /// <summary>
        /// 目标候选人队列人选ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 邮箱1
        /// </summary>
        public string email1 { get; set; }
        /// <summary>
        /// 现居城市
        /// </summary> 
        public Tree city { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 地址是否企业级人才
        /// </summary>
        public bool islimited { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// 出生日期
        /// </summary>
        public string dateOfBirth { get; set; }
        /// <summary>
        /// 英文名
        /// </summary>
        public string englishName { get; set; }
        /// <summary>
        /// 人才类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 职位 
        /// </summary>
        public Option function { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string lastUpdate { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string dateAdded { get; set; }
        /// <summary>
        /// 邮箱数量
        /// </summary>
        public int email_count { get; set; }
        /// <summary>
        /// 公司
        /// </summary>
        public company company { get; set; }
        /// <summary>
        /// Distinct from monthNull above by case only; both can carry values and are not kept in
        /// step.
        /// </summary>
        public string monthnull { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        public Owner addedBy { get; set; }
        /// <summary>
        /// 中文名
        /// </summary>
        public string chineseName { get; set; }
        /// <summary>
        /// 领英
        /// </summary>
        public string linkedin { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 国籍
        /// </summary>
        public string nationality { get; set; }
        /// <summary>
        /// 职能领域 
        /// </summary>
        public Option function1 { get; set; }
        /// <summary>
        /// 毕业院校
        /// </summary>
        public string school { get; set; }
        /// <summary>
        /// 职能领域 
        /// </summary>
        public Option function2 { get; set; }
        /// <summary>
        /// todo数量
        /// </summary>
        public int todo_count { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public bool gender { get; set; }
        /// <summary>
        /// 所属行业
        /// </summary> 
        public Tree industry { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string lastUpdateDate { get; set; }
        /// <summary>
        /// 期望薪资
        /// </summary>
        public object annualSalary { get; set; }
        /// <summary>
        /// 手机号1
        /// </summary>
        public string mobile1 { get; set; }
        /// <summary>
        /// 手机号2
        /// </summary>
        public string mobile2 { get; set; }
        /// <summary>
        /// Not initialised, so this is null until assigned, unlike folders and tags.
        /// </summary>
        public List<experience> experiences { get; set; }
        /// <summary>
        /// 简历来源 9：51job 11：十蝶网
        /// </summary>
        public int simple { get; set; }
        /// <summary>
        /// These counts default to 0 when never set.
        /// </summary>
        public int floating_out_count { get; set; }
        public int floating_in_count { get; set; }
        /// <summary>
        /// Typed as object so any JSON shape can be carried; consumers must cast or inspect at
        /// runtime.
        /// </summary>
        public object current { get; set; }
        public object location { get; set; }
        /// <summary>
        /// Each ext field starts as a fresh ext object rather than null, and being object-typed it
        /// may later be replaced by any value.
        /// </summary>
        public object ext = new ext();
        /// <summary>
        /// QQ
        /// </summary>
        public object ext1 = new ext();
        /// <summary>
        /// 其它
        /// </summary>
        public object ext2 = new ext();
        /// <summary>
        /// 生日
        /// </summary>
        public object ext3 = new ext();
        /// <summary>
        /// ID
        /// </summary>
        public object ext4 = new ext();
        /// <summary>
        ///性别 
        /// </summary>
        public object ext5 = new ext();
        /// <summary>
        /// 薪水性质
        /// </summary>
        public object ext6 = new ext();

    }
}
