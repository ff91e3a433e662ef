/*
 * Carries paging and filter values for a user list query, starting at page 1 with 50 rows per
 * page.
 */
namespace SelsaRio.Entity.Query
{
    public class UserQuery
    {
        /// <summary>
        /// Unlike MailQuery, page defaults to 1 here, so page 1 and 50 rows apply unless set.
        /// </summary>
        public UserQuery()
        {
            page = 1;
            paginate_by = 50;
        }

        public int page { get; set; }

        public string team_id { get; set; }

        /// <summary>
        /// status__eq is a string here, unlike the int of the same name on MailQuery.
        /// </summary>
        public string status__eq { get; set; }

        public string name { get; set; }

        public int paginate_by { get; set; }

        public int byfilter { get; set; }

        public int QuickFilterMasterID { get; set; }

        public string mobile { get; set; }

        public string company { get; set; }

        public string others { get; set; }

        public string others__text { get; set; }

        public string createDate { get; set; }

        public int actorid { get; set; }

        /// <summary>
        /// createDate__gt and createDate__lt are unparsed strings with no check that they form a
        /// valid range.
        /// </summary>
        public string createDate__gt { get; set; }
        public string createDate__lt { get; set; }
    }
}
