/*
 * Holds the filters, ordering and paging for a list query with company, candidate, task and date
 * fields. Paging is its only logic: the constructor starts at page 1 with 10 rows, and the
 * paginate_by getter turns a stored 0 into 10, so a caller that sets 0 still gets 10. Other
 * strings start null and other ints 0.
 */
using System;

namespace SelsaRio.Entity.Query
{
    public class TodoQueryParams
    {
        /// <summary>
        /// Setting paginate_by here goes through the setter into _paginate_by, which already holds
        /// 10 from its initializer.
        /// </summary>
        public TodoQueryParams()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        /// <summary>
        /// Backing field for paginate_by; the getter substitutes 10 when it holds 0.
        /// </summary>
        private Int32 _paginate_by = 10;

        public string company_name { get; set; }
        public Int32 industry_id { get; set; }
        public string industry_name { get; set; }
        public string company_industry_name { get; set; }
        public string company_industry { get; set; }
        public string function_id { get; set; }
        public string function_name { get; set; }
        public string title__icontains { get; set; }
        public int page { get; set; }
        /// <summary>
        /// city_id is an int here, while city_text is a string.
        /// </summary>
        public int city_id { get; set; }
        public string city_text { get; set; }
        public string location { get; set; }
        public string keyword { get; set; }
        public string note { get; set; }
        public string tags { get; set; }
        public string status__eq { get; set; }
        /// <summary>
        /// Salary and date bounds are strings, so no numeric or date check happens here.
        /// </summary>
        public string annualSalary__gte { get; set; }
        public string annualSalary__lte { get; set; }
        public string lastUpdateDate__gt { get; set; }
        public string lastUpdateDate__lt { get; set; }
        public string name { get; set; }
        public string folder_id { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public Int32 chooseFor { get; set; }
        public string birthday { get; set; }
        public Int32 dateOfBirth__year_gt { get; set; }
        public Int32 dateOfBirth__year_lt { get; set; }
        public string gender { get; set; }
        public string school__icontains { get; set; }
        /// <summary>
        /// team_id is an int here, while ClientQuery keeps it as a string.
        /// </summary>
        public Int32 team_id { get; set; }
        public string team_text { get; set; }
        public string type__eq { get; set; }
        /// <summary>
        /// The getter replaces only exactly 0: set 0 and read 10, set 25 and read 25, set -5 and
        /// read -5.
        /// </summary>
        public Int32 paginate_by
        {
            get
            {
                if (this._paginate_by == 0)
                {
                    return 10;
                }
                else
                {
                    return this._paginate_by;
                }

            }
            // The setter stores any value, 0 included, and leaves the replacement to the getter.
            set { this._paginate_by = value; }
        }

        /// <summary>
        /// 查询最后更新时间的条件
        /// </summary>
        public Int32 lastUpdateDate__six_months_ago { get; set; }

        /// <summary>
        /// Ints like these default to 0, so 0 stands for not set.
        /// </summary>
        public Int32 company_id { get; set; }
        public Int32 has_attachment { get; set; }
        public Int32 owner__eq { get; set; }
        public Int32 addedBy__eq { get; set; }
        public string english_level__eq { get; set; }
        public string education__eq { get; set; }
        public string current { get; set; }
        public string type { get; set; }
        public string ordering { get; set; }
        /// <summary>
        /// Each lastUpdateDate period is its own int, so more than one can be non-zero at once.
        /// </summary>
        public Int32 lastUpdateDate__today { get; set; }
        public Int32 lastUpdateDate__this_week { get; set; }
        public Int32 lastUpdateDate__this_month { get; set; }
        public Int32 lastUpdateDate__three_days_ago { get; set; }
        public Int32 lastUpdateDate__one_week_ago { get; set; }
        public Int32 lastUpdateDate__one_month_ago { get; set; }
        public Int32 lastUpdateDate__three_months_ago { get; set; }
        public Int32 lastUpdateDate__one_year_ago { get; set; }
        public Int32 intendWork { get; set; }
        public Int32 guarantee { get; set; }
        /// <summary>
        /// Named QuickResumeFilterMasterID, the same name TravelQuery uses.
        /// </summary>
        public Int32 QuickResumeFilterMasterID { get; set; }
        public Int32 byfilter { get; set; }
        public string external_type { get; set; }

        public string title { get; set; }
        public string searchTitle { get; set; }
        public string mpc { get; set; }
        public string nationality { get; set; }
        public string birth { get; set; }
        /// <summary>
        /// id is a string here, not an int.
        /// </summary>
        public string id { get; set; }
        public string dept { get; set; }
        public string principal { get; set; }
        public string creator { get; set; }
        /// <summary>
        /// Start and expire time bounds are strings with no format check.
        /// </summary>
        public string StartTime__gt { get; set; }
        public string StartTime__lt { get; set; }
        public string ExpireTime__gt { get; set; }
        public string ExpireTime__lt { get; set; }
        /// <summary>
        /// emergency is an int flag, while isFinish is a string.
        /// </summary>
        public Int32 emergency { get; set; }
        public string isFinish { get; set; }
        /// <summary>
        /// 任务名称
        /// </summary>
        public string taskName { get; set; }
    }
}
