/*
 * Describes one application with its owner, type, team, approver and status as nested objects,
 * dates held as strings, a decimal hour total and a set of action flags.
 */
namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// 请假申请
    /// </summary>
    public class Absence
    {
        public int id { get; set; }
        /// <summary>
        /// 假单所有者
        /// </summary>
        public user absencer { get; set; }

        public select type { get; set; }

        public team team { get; set; }

        /// <summary>
        /// The dates are text, so no ordering between startDate, endDate and backDate is checked
        /// here.
        /// </summary>
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string backDate { get; set; }
        public string backDateNote { get; set; }

        public select costDate { get; set; }
        public select status { get; set; }

        public user approver { get; set; }
        public string approverNote { get; set; }

        public string reason { get; set; }
        public AbsenceAction action { get; set; }
        /// <summary>
        /// 总计扣除小时
        /// </summary>
        public decimal leavehour { get; set; }
        /// <summary>
        /// 附件数量
        /// </summary>
        public int attachment_count { get; set; }
        /// <summary>
        /// 假期申请时间
        /// </summary>
        public string credate { get; set; }
    }

    /// <summary>
    /// Three independent flags; none is derived from status or approver.
    /// </summary>
    public class AbsenceAction
    {
        public bool hasEdit { get; set; }
        public bool hasOff { get; set; }
        public bool hasApproval { get; set; }
    }
}
