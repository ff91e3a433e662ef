/*
 * Carries the absence-list filter: paging, then type, status, user, team and date bounds.
 */
namespace SelsaRio.Entity.OA
{
    /// <summary>
    /// Filter of the absence list.
    /// </summary>
    public class AbsenceQuery
    {
        /// <summary>
        /// Page 1 with 10 rows per page are the defaults when a filter is built without them.
        /// </summary>
        public AbsenceQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        public int page { get; set; }
        public int paginate_by { get; set; }
        public string ordering { get; set; }
        public string absencetype { get; set; }
        public string status { get; set; }
        public string costDate { get; set; }
        public string lastDate__gt { get; set; }
        public string lastDate__lt { get; set; }
        public int user_id { get; set; }
        public int team_id { get; set; }
    }
}
