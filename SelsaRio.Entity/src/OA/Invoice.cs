/*
 * Defines an invoice record and the two small types it nests. Invoice_ext is an id/name pair with
 * a string id, used for job, company and candidate. Invoice_action is a set of boolean flags.
 * Invoice implements i_joborder_shortlist_detail, and its constructor creates every nested object
 * and list, so a new invoice holds no null objects or lists, though its string members stay null.
 */
using System.Collections.Generic;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.OA;

namespace SelsaRio.Entity.OA
{
    public  class Invoice:i_joborder_shortlist_detail
    {
        /// <summary>
        /// Runs after the field initializer of users, so users is set twice and ends up as the
        /// constructor's empty list.
        /// </summary>
        public Invoice()
        {
            this.history = new List<string>();
            this.job = new Invoice_ext();
            this.company = new Invoice_ext();
            this.candidate = new Invoice_ext();
            this.action = new Invoice_action();
            this.type = new select();
            this.status = new select();
            this.applicant = new user();
            this.users = new List<joborder_users>();
        }
        public int id { set; get; }
        public select type { set; get; }
        public string title { set; get; }
        public string moneyType { set; get; }
        public string openingBank { set; get; }
        public string accountNumber { set; get; }
        public string address { set; get; }
        public string phone { set; get; }
        public string taxNumber { set; get; }
        public string content { set; get; }
        public string RevenueAllocation { set; get; }
        public string PlanMoney { set; get; }
        /// <summary>
        /// money and charged are decimal, while PlanMoney, taxRate and RevenueAllocation are
        /// strings that are not checked as numbers here.
        /// </summary>
        public decimal money { set; get; }
        public string note { set; get; }
        public user applicant { set; get; }
        /// <summary>
        /// Dates such as createTime, applicationDate, makeDate, lastChargedDate and collectionDate
        /// are plain strings with no parsing.
        /// </summary>
        public string createTime { set; get; }
        public string applicationDate { set; get; }
        public string makeDate { set; get; }
        public select status { set; get; }
        public string lastChargedDate { set; get; }
        public decimal charged { set; get; }
        public List<string> history { set; get; }
        public Invoice_ext job { set; get; }
        public Invoice_ext company { set; get; }
        public Invoice_ext candidate { set; get; }
        public Invoice_action action { set; get; }
        public string invoiceType { set; get; }
        public int attachment_count { set; get; }
        public int note_count { set; get; }
        public int assignid { set; get; }
        public string expectTime { set; get; }
        public string invoiceNumber { set; get; }
        public string collectionDate { set; get; }
        public string consigneeAddress { set; get; }
        public string recipients { set; get; }
        public string spresult { set; get; }
        public string taxRate { set; get; }
        public string rsubject { set; get; }
        /// <summary>
        /// users is a public field, not a property, unlike the other members, so property-only
        /// reflection does not list it.
        /// </summary>
        public List<joborder_users> users = new List<joborder_users>();
    }
     
    public class Invoice_ext
    {
        public string id { set; get; }
        public string name { set; get; }
    }
    /// <summary>
    /// Every flag starts false on a new Invoice_action until a caller sets it.
    /// </summary>
    public class Invoice_action
    {
        public bool edit { set; get; }
        public bool approve { set; get; }
        public bool make { set; get; }
        public bool charge { set; get; }
        public bool refundinvoice { set; get; }
        public bool refundmoney { set; get; }
        public bool assign { set; get; }
        public bool grant { set; get; }
        public bool back { set; get; }
    }
}
