/*
 * Carries a report filter: paging, a period as start and end strings with a timeType, the report,
 * kpi and table types, and the department or user picked.
 */
namespace SelsaRio.Entity.Query
{
    /// <summary>
    /// Filter of a report: period (start/end, timeType), department/user picked, report and table type.
    /// </summary>
    public class ReportQuery
    {
        /// <summary>
        /// Defaults are page 1 with 10 rows per page.
        /// </summary>
        public ReportQuery()
        {
            this.page = 1;
            this.paginate_by = 10;
        }
        public int page { get; set; }
        public int paginate_by { get; set; }
        public string start { get; set; }
        public string end { get; set; }
        public string timeType { get; set; }
        public string type { get; set; }
        public string kpi_type { get; set; }
        public string table_type { get; set; }
        public string output { get; set; }
        public string status { get; set; }
        public string closeflag { get; set; }
        public string cvsent { get; set; }
        /// <summary>
        /// seldept is a string while seluser is an int that stays 0 when not set.
        /// </summary>
        public string seldept { get; set; }
        public int seluser { get; set; }
        public int user_id { get; set; }
        public int customerid { get; set; }
        public int ProjectID { get; set; }
        public string selectType { get; set; }
        public string selectValue { get; set; }
    }
}
