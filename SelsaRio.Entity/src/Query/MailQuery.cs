/*
 * Carries filter and paging values for a mail list query as settable properties. Only paginate_by
 * has a default, 10; page and the other ints start at 0, so a consumer cannot tell an unset int
 * filter from an explicit 0. String filters stay null until set, and the date bounds are unparsed
 * strings.
 */
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Web;
using System.Web.Security;

namespace SelsaRio.Entity.Query
{
    public class MailQuery
    {
        public MailQuery()
        {
            paginate_by = 10;
        }

        public int paginate_by
        {
            get;
            set;
        }

        public int candidate_id
        {
            get;
            set;
        }

        public int page { get; set; }

        public int joborder_id { get; set; }

        public string mbox
        {
            get;
            set;
        }

        /// <summary>
        /// status__isnull, status and status__eq are three separate ints; nothing here decides
        /// which applies when several are set.
        /// </summary>
        public int status__isnull
        {
            get;
            set;
        }

        public int has_attachment
        {
            get;
            set;
        }
        public string _from__icontains
        {
            get;
            set;
        }
        public int status
        {
            get;
            set;
        }
        public string subject__icontains
        {
            get;
            set;
        }
        public string category
        {
            get;
            set;
        }
        public int status__eq
        {
            get;
            set;
        }

        public string to__icontains { get; set; }

        /// <summary>
        /// folder_id is a string while candidate_id and joborder_id are ints.
        /// </summary>
        public string folder_id { get; set; }
        /// <summary>
        /// date__gt and date__lt are not parsed or compared here, so a lower bound later than the
        /// upper bound is accepted.
        /// </summary>
        public string date__gt { get; set; }
        public string date__lt { get; set; }
    }
}
