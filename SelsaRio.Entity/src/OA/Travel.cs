using SelsaRio.Entity.Basic;
using System.Collections.Generic;

namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// No constructor, so type, users, approver, team and action stay null until assigned. Times
    /// are plain strings with no enforced format.
    /// </summary>
    public class Travel
    {
        public int id { get; set; }
        /// <summary>
        /// 出差,外出
        /// </summary>
        public select type { get; set; }
        /// <summary>
        /// 出差人员
        /// </summary>
        public List<user> users { get; set; }
        /// <summary>
        /// 审批人
        /// </summary>
        public user approver { get; set; }
        /// <summary>
        /// 所属部门
        /// </summary>
        public team team { get; set; }
        /// <summary>
        /// 拜访公司
        /// </summary>
        public string campany { get; set; }
        /// <summary>
        /// 拜访地点
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string starttime { get; set; }
        /// <summary>
        /// 全天都需要
        /// </summary>
        public bool allday { get; set; }
        /// <summary>
        /// 返回时间
        /// </summary>
        public string returntime { get; set; }
        /// <summary>
        /// 事由
        /// </summary>
        public string reason { get; set; }
        /// <summary>
        /// 审批备注
        /// </summary>
        public string approvenote { get; set; }
        /// <summary>
        /// 实际返回时间备注
        /// </summary>
        public string returntimenote { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        public TravelAction action { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string credate { get; set; }
    }

    /// <summary>
    /// Same fields as Travel except credate, plus eight free string slots.
    /// </summary>
    public class TravelMoreField
    {
        public int id { get; set; }
        /// <summary>
        /// 出差,外出
        /// </summary>
        public select type { get; set; }
        /// <summary>
        /// 出差人员
        /// </summary>
        public List<user> users { get; set; }
        /// <summary>
        /// 审批人
        /// </summary>
        public user approver { get; set; }
        /// <summary>
        /// 所属部门
        /// </summary>
        public team team { get; set; }
        /// <summary>
        /// 拜访公司
        /// </summary>
        public string campany { get; set; }
        /// <summary>
        /// 拜访地点
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string starttime { get; set; }
        /// <summary>
        /// 全天都需要
        /// </summary>
        public bool allday { get; set; }
        /// <summary>
        /// 返回时间
        /// </summary>
        public string returntime { get; set; }
        /// <summary>
        /// 事由
        /// </summary>
        public string reason { get; set; }
        /// <summary>
        /// 审批备注
        /// </summary>
        public string approvenote { get; set; }
        /// <summary>
        /// 实际返回时间备注
        /// </summary>
        public string returntimenote { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        public TravelAction action { get; set; }
        /// <summary>
        /// MoreF1–MoreF8 are untyped text slots, null unless set.
        /// </summary>
        public string MoreF1 { get; set; }
        public string MoreF2 { get; set; }
        public string MoreF3 { get; set; }
        public string MoreF4 { get; set; }
        public string MoreF5 { get; set; }
        public string MoreF6 { get; set; }
        public string MoreF7 { get; set; }
        public string MoreF8 { get; set; }
    }

    /// <summary>
    /// All flags default to false when not set.
    /// </summary>
    public class TravelAction
    {
        public bool hasEdit { get; set; }
        public bool hasCommitReturn { get; set; }
        public bool hasApproval { get; set; }
    }
}
