/*
 * Carries the OA invoice-list filter: paging, a quick-filter choice, company, project and user
 * ids, text fields, and amount and date ranges. Each range is a pair of __gt/__lt or __gte/__lte
 * bounds.
 */
namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// Filter of the OA invoice list.
    /// </summary>
    public class InvoiceQuery
    {
        /// <summary>
        /// Page 1 with 10 rows per page are the defaults when a filter is built without them.
        /// </summary>
        public InvoiceQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        public int page { get; set; }
        public int paginate_by { get; set; }
        public string pagetype { get; set; }
        public string ordering { get; set; }
        public int byfilter { get; set; }
        public int QuickResumeFilterMasterID { get; set; }
        public int id { get; set; }
        public int invoiceid { get; set; }
        public int company_id { get; set; }
        public int project_id { get; set; }
        public int user_id { get; set; }
        /// <summary>
        /// team_id is a string here, while user_id and the other ids are ints that stay 0 when not
        /// set.
        /// </summary>
        public string team_id { get; set; }
        public string title { get; set; }
        public string type { get; set; }
        public string status { get; set; }
        public string a0101 { get; set; }
        public string another { get; set; }
        public string another_value { get; set; }
        public string getmoney { get; set; }
        /// <summary>
        /// The amount bounds are ints, while the date bounds below are strings kept as sent.
        /// </summary>
        public int getmoney__gte { get; set; }
        public int getmoney__lte { get; set; }
        public string applicationrangeDate__gt { get; set; }
        public string applicationrangeDate__lt { get; set; }
        public string makerangeDate__gt { get; set; }
        public string makerangeDate__lt { get; set; }
        public string chargerangeDate__gt { get; set; }
        public string chargerangeDate__lt { get; set; }
        public string expectedMakerangeDate__gt { get; set; }
        public string expectedMakerangeDate__lt { get; set; }
        public string expectedChargerangeDate__gt { get; set; }
        public string expectedChargerangeDate__lt { get; set; }
    }
}
