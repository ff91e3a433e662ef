/*
 * Collects the filters, ordering and paging a client list query can carry, as plain settable
 * properties with no validation; only page and paginate_by get starting values.
 */
using System;

namespace SelsaRio.Entity.Query
{
    public class ClientQuery
    {
        /// <summary>
        /// _paginate_by is first set to 25 by its initializer, then overwritten with 10 here, so a
        /// new query asks for page 1 with 10 rows.
        /// </summary>
        public ClientQuery()
        {
            //默认10
            this.page = 1;
            this.paginate_by = 10;
        }
        /// <summary>
        /// Nullable, so an absent id is null rather than 0.
        /// </summary>
        public Int32? id { get; set; }
        public Int32 allow_new_job { get; set; }
        /// <summary>
        /// 		工作地点
        /// </summary>
        public string city_id { get; set; }
        public string city_text { get; set; }
        public string company_name { get; set; }
        /// <summary>
        /// The ext1, ext2 and ext3 __icontains filters are separate strings, each null until set.
        /// </summary>
        public string ext1__icontains { get; set; }
        public string another { get; set; }

        public string ext2__icontains { get; set; }

        public string ext3__icontains { get; set; }
        public string folder_id { get; set; }
        /// <summary>
        /// 		客户行业
        /// </summary>
        public Int32 industry_id { get; set; }
        public string industry_name { get; set; }
        public string ordering { get; set; }
        public Int32 page { get; set; }
        private Int32 _paginate_by = 25;
        public Int32 paginate_by
        {
            get
            {
                return this._paginate_by;
            }
            set { this._paginate_by = value; }
        }
        public string team_id { get; set; }
        public string team_text { get; set; }
        public string type__eq { get; set; }
        /// <summary>
        /// 		创建人
        /// </summary>
        public Int32 user_id { get; set; }
        public string verifystatus { get; set; }
        /// <summary>
        /// Integer ids and flags like these default to 0 when not set, so 0 is what an unset filter
        /// looks like.
        /// </summary>
        public Int32 QuickFilterMasterID { get; set; }
        public Int32 byfilter { get; set; }
        public Int32 addedBy__eq { get; set; }
        public Int32 bd__eq { get; set; }
        public Int32 Maintenance_eq { get; set; }
        public Int32 share_id { get; set; }
        public string external_type { get; set; }
        public string BD { get; set; }
        public string status { get; set; }
        public string status_type { get; set; }
        /// <summary>
        /// Date bounds are strings; their format and order are not checked here.
        /// </summary>
        public string createDate__gt { get; set; }
        public string createDate__lt { get; set; }
        public string product { get; set; }
        public string keyword { get; set; }
        public string customercitybm { get; set; }
        public string contact_option { get; set; }
        public string contact_value { get; set; }
        /// <summary>
        /// absorbed is an int flag, 0 when unset.
        /// </summary>
        public int absorbed { get; set; }
        public string tags { get; set; }
        public string newfilter { get; set; }
    }
}
