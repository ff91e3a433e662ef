/*
 * Paging and ordering for an AI match query, plus pid and itemid integer filters.
 */
using System;

namespace SelsaRio.Entity.Query
{
    public class AIMatchQuery
    {
        /// <summary>
        /// The field initializer gives 25 first, but the constructor then sets 10, so a new
        /// instance starts at page 1 with 10 rows.
        /// </summary>
        public AIMatchQuery()
        {
            //默认10
            this.page = 1;
            this.paginate_by = 10;
        }
        /// <summary>
        /// id is nullable, so null means no id given, unlike the other ints which default to 0.
        /// </summary>
        public Int32? id { get; set; }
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
        public Int32 pid { get; set; }
        public Int32 itemid { get; set; }
    }
}
