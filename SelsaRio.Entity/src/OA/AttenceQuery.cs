/*
 * Collects paging, keyword, date-range, team and owner filters for a list query. The constructor
 * presets page to 1 and paginate_by to 10, so a bare instance asks for the first page of ten
 * items. Every other member starts at null or 0.
 */
namespace SelsaRio.Entity.OA
{
    public class AttenceQuery
    {
        public AttenceQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }

        /// <summary>
        /// 页码数
        /// </summary>
        public int page { get; set; }

        public string keyword { get; set; }

        /// <summary>
        /// 查询最后修改的起始时间
        /// </summary>
        public string lastDate__gt { get; set; }

        /// <summary>
        /// 查询最后修改的结束时间
        /// </summary>
        public string lastDate__lt { get; set; }

        public string arrivaltime { get; set; }

        public string closingtime { get; set; }

        public string workstatus { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        public int user_id { get; set; }

        /// <summary>
        /// 所属部门id
        /// </summary>
        public int team_id { get; set; }

        public string team_text { get; set; }

        /// <summary>
        /// owner__eq, byfilter and the ids above are ints, so an omitted value and an explicit 0
        /// look the same.
        /// </summary>
        public int owner__eq { get; set; }

        public int byfilter { get; set; }

        public int QuickResumeFilterMasterID { get; set; }

        public int paginate_by { get; set; }

        public string lastUpdateDate__six_months_ago { get; set; }

        public string ordering { get; set; }

        /// <summary>
        /// These lastUpdateDate__ members are ints and read 0 when unset, while
        /// lastUpdateDate__six_months_ago above is a string that reads null.
        /// </summary>
        public int lastUpdateDate__today { get; set; }

        public int lastUpdateDate__this_week { get; set; }

        public int lastUpdateDate__this_month { get; set; }

        public int lastUpdateDate__three_days_ago { get; set; }

        public int lastUpdateDate__one_week_ago { get; set; }

        public int lastUpdateDate__one_month_ago { get; set; }

        public int lastUpdateDate__three_months_ago { get; set; }

        public int lastUpdateDate__one_year_ago { get; set; }

        public string other_type { get; set; }

        public string other_value { get; set; }
    }
}
