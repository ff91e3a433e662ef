/*
 * Filter and paging settings for a travel list query; only page and paginate_by get non-default
 * starting values.
 */
namespace SelsaRio.Entity.OA
{
    public class TravelQuery
    {
        /// <summary>
        /// Starts at page 1 with 10 rows; other ints stay 0 and strings null, so an unset filter
        /// keeps its type default.
        /// </summary>
        public TravelQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        public int page { get; set; }
        public string traveltype { get; set; } 
        /// <summary>
        /// Date bounds are kept as strings, so no date format is enforced here.
        /// </summary>
        public string lastDate__gt { get; set; } 
        public string lastDate__lt { get; set; }
        public int user_id { get; set; } 
        public int team_id { get; set; }
        public string team_text { get; set; }
        public int owner__eq { get; set; }
        public int byfilter { get; set; }
        public int QuickResumeFilterMasterID { get; set; }
        public int paginate_by { get; set; }
        public string ordering { get; set; }
    }
}
