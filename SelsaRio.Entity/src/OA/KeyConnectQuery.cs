/*
 * Carries the contract-list filter: paging, a quick filter, text fields, customer, user, team and
 * job-submission ids, and three date ranges given as __gt/__lt string pairs.
 */
namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// Filter of the contract (KeyConnect) list.
    /// </summary>
    public class KeyConnectQuery
    {
        /// <summary>
        /// Defaults are page 1 with 10 rows per page.
        /// </summary>
        public KeyConnectQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        public int page { get; set; }
        public int paginate_by { get; set; }
        public string ordering { get; set; }
        public int byfilter { get; set; }
        public int QuickResumeFilterMasterID { get; set; }
        public string title { get; set; }
        public string type { get; set; }
        public string status { get; set; }
        public string lsrstatus { get; set; }
        public int customer_id { get; set; }
        public int hrid { get; set; }
        public int user_id { get; set; }
        /// <summary>
        /// team_id is an int here, unlike the string team_id of InvoiceQuery; int ids stay 0 when
        /// not set.
        /// </summary>
        public int team_id { get; set; }
        public int jobsubmission__id__eq { get; set; }
        public string applicationrangeDate__gt { get; set; }
        public string applicationrangeDate__lt { get; set; }
        public string makerangeDate__gt { get; set; }
        public string makerangeDate__lt { get; set; }
        public string chargerangeDate__gt { get; set; }
        public string chargerangeDate__lt { get; set; }
    }
}
