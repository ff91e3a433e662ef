/*
 * Defines contact records and their helpers. KeyConnect and KeyConnectMoreField declare the same
 * core members. KeyConnect adds weixin, address, lsrstatus, resumeid, attachment_count, ishare and
 * a share list, while KeyConnectMoreField adds seven moref slots and creator1. Both constructors
 * pre-create history, status, type, CreUser, company and action so nested members can be written
 * at once. KeyConnect_ext is a string id with a name, KeyConnect_action is a set of boolean flags,
 * and companymapping groups a creator list, a share list and an ishare string.
 */
using SelsaRio.Entity.Basic;
using System.Collections.Generic;

namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// Both lists are public fields initialized empty, so they start non-null. ishare is a string,
    /// so the documented 0 and 1 arrive as text, not numbers.
    /// </summary>
    public class companymapping
    {
        /// <summary>
        /// 用于控制编辑时是否允许更改共享列表
        /// 0 表示 允许更改 1表示 不允许更改
        /// </summary>
        public string ishare { get; set; }
        //保存团队人员
        public List<user> CreUser = new List<user>();
        //保存共享人员
        public List<user> sharelist = new List<user>();
    }

    /// <summary>
    /// 客户联系人
    /// </summary>
    public class KeyConnect : i_joborder_shortlist_detail
    {

        /// <summary>
        /// CSex is not created here, so it stays null until assigned. MaintenanceUser and sharelist
        /// get their empty lists from field initializers that run before this body.
        /// </summary>
        public KeyConnect()
        {
            this.history = new List<string>();
            this.status = new select();
            this.type = new select();
            this.type = new select();
            this.CreUser = new user();
            this.company = new KeyConnect_ext();
            this.action = new KeyConnect_action();
        }

        /// <summary>
        /// The setter accepts null, so the empty list made by the constructor is not guaranteed to
        /// remain.
        /// </summary>
        public List<string> history { get; set; }

        public select status { get; set; }

        public select type { get; set; }

        public select CSex { get; set; }

        /// <summary>
        /// A field initializer gives MaintenanceUser an empty list before the constructor body
        /// runs, the same as in KeyConnectMoreField.
        /// </summary>
        public List<user> MaintenanceUser = new List<user>();

        public int id { get; set; }

        public int fid { get; set; }

        public string CName { get; set; }

        public string CDuty { get; set; }

        public string CMobile { get; set; }

        public string CPhone { get; set; }

        public string CEmail { get; set; }

        public string CQQ { get; set; }

        public string LastDate { get; set; }

        public string note { get; set; }

        /// <summary>
        /// This is a single user, whereas companymapping.CreUser is a List&lt;user&gt; with the
        /// same name.
        /// </summary>
        public user CreUser { get; set; }

        public string CreDate { get; set; }

        /// <summary>
        /// KeyConnect_ext keeps id as a string, while this record's own id and fid are ints.
        /// </summary>
        public KeyConnect_ext company { get; set; }

        public KeyConnect_action action { get; set; }
        //账号已做修改 是股市教育的账号
        public string CPW { get; set; }

        public string CAccount { get; set; }
        /// <summary>
        /// 家庭住址
        /// </summary>
        public string place { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string dateOfBirth { get; set; }

        /// <summary>
        /// 微信号
        /// </summary>
        public string weixin { get; set; }
        /// <summary>
        /// 已添加风采照数量
        /// </summary>
        public int attachment_count { get; set; }
        /// <summary>
        /// 联系人状态的名称
        /// </summary>
        public string lsrstatus { get; set; }

        /// <summary>
        /// 单位地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 关联简历Id
        /// </summary>
        public int resumeid { get; set; }
        /// <summary>
        /// 是否是被共享的联系人
        /// </summary>
        public string ishare { get; set; }
        /// <summary>
        /// sharelist is empty at construction whatever ishare holds, so code reading a non-shared
        /// contact gets an empty list rather than null.
        /// </summary>
        public List<user> sharelist = new List<user>();
    }

    /// <summary>
    /// Each core member here is declared again, separately from KeyConnect's, so editing one class
    /// leaves the other unchanged.
    /// </summary>
    public class KeyConnectMoreField : i_joborder_shortlist_detail
    {

        /// <summary>
        /// This is the same initialization as KeyConnect's constructor, so CSex likewise stays
        /// null.
        /// </summary>
        public KeyConnectMoreField()
        {
            this.history = new List<string>();
            this.status = new select();
            this.type = new select();
            this.type = new select();
            this.CreUser = new user();
            this.company = new KeyConnect_ext();
            this.action = new KeyConnect_action();
        }

        public List<string> history { get; set; }

        public select status { get; set; }

        public select type { get; set; }

        public select CSex { get; set; }

        public List<user> MaintenanceUser = new List<user>();

        public int id { get; set; }

        public int fid { get; set; }

        public string CName { get; set; }

        public string CDuty { get; set; }

        public string CMobile { get; set; }

        public string CPhone { get; set; }

        public string CEmail { get; set; }

        public string CQQ { get; set; }

        public string LastDate { get; set; }

        public string note { get; set; }

        public user CreUser { get; set; }

        public string CreDate { get; set; }

        public KeyConnect_ext company { get; set; }

        public KeyConnect_action action { get; set; }
        //账号已做修改 是股市教育的账号
        public string CPW { get; set; }

        public string CAccount { get; set; }

     
        /// <summary>
        /// 家庭住址
        /// </summary>
        public string place { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public string dateOfBirth { get; set; }
        #region 企业标签
        /// <summary>
        /// 企业标签默认值(CST_Other2)
        /// </summary>
        public string moref1 { get;set; }
        /// <summary>
        /// 企业标签颜色(CST_Other3)
        /// </summary>
        public string moref2 { get; set; }
        /// <summary>
        /// 联系人类型标签默认值(CST_Other4)
        /// </summary>
        public string moref3 { get; set; }
        /// <summary>
        /// 联系人类型标签颜色(CST_Other5)
        /// </summary>
        public string moref4 { get; set; }
        /// <summary>
        /// 联系人状态标签默认值(CST_Other6)
        /// </summary>
        public string moref5 { get; set; }
        /// <summary>
        /// 联系人状态标签颜色(CST_Other7)
        /// </summary>
        public string moref6 { get; set; }
        /// <summary>
        /// 联系人状态标签说明(NTE_Text3)
        /// </summary>
        public string moref7 { get; set; }
        /// <summary>
        /// 创建者账号(客户)
        /// </summary>
        public string creator1 { get; set; }
        #endregion
    }

    /// <summary>
    /// id is a string, so numeric ids arrive as text.
    /// </summary>
    public class KeyConnect_ext
    {
        public string id { get; set; }

        public string name { get; set; }

       
    }

    /// <summary>
    /// Every flag reads false until set, so a new instance reports all eight as false.
    /// </summary>
    public class KeyConnect_action
    {

        public bool edit { get; set; }

        public bool approve { get; set; }

        public bool make { get; set; }

        public bool charge { get; set; }

        public bool refundinvoice { get; set; }

        public bool refundmoney { get; set; }

        public bool assign { get; set; }

        public bool grant { get; set; }
    }
}
