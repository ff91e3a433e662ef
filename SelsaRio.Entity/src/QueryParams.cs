/*
 * Defines two parameter bags for list searches, QueryParams and QueryParamsMoreField, which share
 * many property names but are unrelated types, so values have to be copied property by property
 * between them. Both start on page 1 with 10 rows per page, and paginate_by never reads back as 0.
 * Every other property is a plain auto-property, so unset ints read 0 and unset strings read null,
 * and nothing here validates ranges or formats.
 */
namespace SelsaRio.Entity
{
    /// <summary>
    /// 查询简历或职位时 需要传递的条件参数 类
    /// </summary>
    public class QueryParams
    {
        /// <summary>
        /// Setting page here is what gives a new instance page 1; without it the auto-property
        /// would read 0. paginate_by already holds 10 from its field initializer, so its assignment
        /// here changes nothing.
        /// </summary>
        public QueryParams()
        {
            page = 1;
            paginate_by = 10;
        }

        public string company_industry_name { get; set; }
        public string company_industry { get; set; }
        /// <summary>
        /// page is not clamped: 0 or a negative number can be assigned and reads back unchanged.
        /// </summary>
        public int page { get; set; }
        /// <summary>
        /// chooseFor and chooseType are plain ints with no allowed set enforced.
        /// </summary>
        public int chooseFor { get; set; }
        public int chooseType { get; set; }
        public string location { get; set; }
        public string location_text { get; set; }
        public string keyword { get; set; }
        public string keyword_type { get; set; }
        public string exclude { get; set; }
        public string note { get; set; }
        public string tags { get; set; }
        public string status__eq { get; set; }
        public string status_type { get; set; }
        /// <summary>
        /// The date bounds are strings, so no date is parsed and a malformed value passes through
        /// as given.
        /// </summary>
        public string lastUpdateDate__gt { get; set; }
        public string lastUpdateDate__lt { get; set; }
        /// <summary>
        /// Like the other int switches, defaults to 0, which cannot be told apart from an explicit
        /// 0.
        /// </summary>
        public int lastUpdate_Self { get; set; }
        public string company_name { get; set; }
        public string company_name1 { get; set; }
        public string dept1 { get; set; }
        public int deptid { get; set; }
        public int industry_id { get; set; }
        public string industry_name { get; set; }
        public string function_id { get; set; }
        public string function_name { get; set; }
        public string title__icontains { get; set; }
        public int city_id { get; set; }
        public string city_text { get; set; }
        /// <summary>
        /// Salary bounds are strings, so no check that the lower bound lies below the upper one
        /// happens here.
        /// </summary>
        public string annualSalary__gte { get; set; }
        public string annualSalary__lte { get; set; }
        public string annualsalaryText { get; set; }
        /// <summary>
        /// Birth bounds exist twice, as text in dateOfBirth__gt/__lt and as ints in
        /// dateOfBirth__year_gt/__year_lt, and the class keeps them independent.
        /// </summary>
        public string dateOfBirth__gt { get; set; }
        public string dateOfBirth__lt { get; set; }
        public string year__gt { get; set; }
        public string year__lt { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string birthday { get; set; }
        public int dateOfBirth__year_gt { get; set; }
        public int dateOfBirth__year_lt { get; set; }
        public string gender { get; set; }
        public string school__icontains { get; set; }
        public int team_id { get; set; }
        public string team_text { get; set; }
        public string type__eq { get; set; }
        public string folder_id { get; set; }
        /// <summary>
        /// has_attachment and attachment_relate are separate ints; neither is derived from the
        /// other.
        /// </summary>
        public int has_attachment { get; set; }
        public int owner__eq { get; set; }
        public int addedBy__eq { get; set; }
        public int time_search { get; set; }
        public int to_recommend { get; set; }
        public string english_level__eq { get; set; }
        public string education__eq { get; set; }
        public string education__eq_text { get; set; }
        /// <summary>
        /// education__eq, education__eq_text, education__more and education_bg are four independent
        /// strings; setting one leaves the others unchanged.
        /// </summary>
        public string education__more { get; set; }
        public string education_bg { get; set; }

        /// <summary>
        /// byfilter and QuickResumeFilterMasterID default to 0 like every other int here.
        /// </summary>
        public int byfilter { get; set; }
        public int QuickResumeFilterMasterID { get; set; }
        private int _paginate_by = 10;
        public int paginate_by
        {
            get
            {
                // Only exactly 0 is replaced: setting 0 reads back 10, setting 25 reads back 25,
                // and setting -5 reads back -5, since negatives are not caught.
                if (_paginate_by == 0)
                    return 10;
                return _paginate_by;
            }
            set
            {
                // The raw value is stored, so after paginate_by = 0 the field holds 0 and only the
                // getter substitutes 10.
                _paginate_by = value;
            }
        }
        /// <summary>
        /// The lastUpdateDate__ period switches from here on are ints, while lastUpdateDate__gt and
        /// __lt above are strings; the class does not stop several of them being non-zero at once.
        /// </summary>
        public int lastUpdateDate__six_months_ago { get; set; }
        public int company_id { get; set; }
        public string current { get; set; }
        public string type { get; set; }
        public string ordering { get; set; }
        public int lastUpdateDate__today { get; set; }
        public int lastUpdateDate__yesterday { get; set; }
        public int lastUpdateDate__last_week { get; set; }
        public int lastUpdateDate__last_month { get; set; }
        public int lastUpdateDate__this_week { get; set; }
        public int lastUpdateDate__this_month { get; set; }
        public int lastUpdateDate__three_days_ago { get; set; }
        public int lastUpdateDate__one_week_ago { get; set; }
        public int lastUpdateDate__one_month_ago { get; set; }
        public int lastUpdateDate__three_months_ago { get; set; }
        public int lastUpdateDate__one_year_ago { get; set; }
        public int intendWork { get; set; }
        public int guarantee { get; set; }
        public string external_type { get; set; }
        public string Title { get; set; }
        public string mpc { get; set; }
        public string nationality { get; set; }
        public string birth { get; set; }
        /// <summary>
        /// id is a string here even though other identifier-like properties such as company_id and
        /// team_id are ints.
        /// </summary>
        public string id { get; set; }
        public string dept { get; set; }
        public string job { get; set; }
        public string generateType { get; set; }
        public string tableType { get; set; }
        public string english_level__eq_text { get; set; }
        public string userType { get; set; }
        public int attachment_relate { get; set; }
        public string time_type { get; set; }
        public string entry_time { get; set; }
        public int note_added_id { get; set; }
        public string note_relate { get; set; }
        public string sourceFrom { get; set; }
        /// <summary>
        /// noted is an int while note and note_relate are strings, and the three are stored
        /// separately.
        /// </summary>
        public int noted { get; set; }
        public string ordertype { get; set; }
        public string another { get; set; }
        public string another_value { get; set; }
        public string marrysituation { get; set; }
        public string resumelisttype { get; set; }
        public int targetcompanyid { get; set; }
        public string targettitle { get; set; }
        public string targetnote { get; set; }
        /// <summary>
        /// _lastUpdate is an ordinary public property despite the leading underscore, and is
        /// separate from lastUpdate_Self.
        /// </summary>
        public string _lastUpdate { get; set; }
        public int absorbed { get; set; }
        public int sameproject { get; set; }
        public string rctitle { get; set; }
        public string company_type__date_gt { get; set; }
        public string company_type__date_lt { get; set; }
        public int machin { get; set; }
    }

    /// <summary>
    /// Covers a subset of QueryParams' properties plus the moref and clientmoref text fields;
    /// properties such as chooseType, keyword_type, time_search and the lastUpdateDate__yesterday,
    /// last_week and last_month switches exist only on QueryParams.
    /// </summary>
    public class QueryParamsMoreField
    {
        /// <summary>
        /// Same start as QueryParams: page 1, and paginate_by set to the 10 its field already
        /// holds.
        /// </summary>
        public QueryParamsMoreField()
        {
            page = 1;
            paginate_by = 10;
        }

        public string company_industry_name { get; set; }
        public string company_industry { get; set; }
        public int page { get; set; }
        public int chooseFor { get; set; }
        public string location { get; set; }
        public string keyword { get; set; }
        public string exclude { get; set; }
        public string note { get; set; }
        public string tags { get; set; }
        public string status__eq { get; set; }
        public string status_type { get; set; }
        public string lastUpdateDate__gt { get; set; }
        public string lastUpdateDate__lt { get; set; }
        public int lastUpdate_Self { get; set; }
        public string company_name { get; set; }
        public string company_name1 { get; set; }
        public string dept1 { get; set; }
        public int deptid { get; set; }
        public int industry_id { get; set; }
        public string industry_name { get; set; }
        public string function_id { get; set; }
        public string function_name { get; set; }
        public string title__icontains { get; set; }
        public int city_id { get; set; }
        public string city_text { get; set; }
        public string annualSalary__gte { get; set; }
        public string annualSalary__lte { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string birthday { get; set; }
        public int dateOfBirth__year_gt { get; set; }
        public int dateOfBirth__year_lt { get; set; }
        public string gender { get; set; }
        public string school__icontains { get; set; }
        public int team_id { get; set; }
        public string team_text { get; set; }
        public string type__eq { get; set; }
        public string folder_id { get; set; }
        public int has_attachment { get; set; }
        public int owner__eq { get; set; }
        public int addedBy__eq { get; set; }
        public int to_recommend { get; set; }
        public string english_level__eq { get; set; }
        public string education__eq { get; set; }

        public int byfilter { get; set; }
        public int QuickResumeFilterMasterID { get; set; }
        private int _paginate_by = 10;
        public int paginate_by
        {
            get
            {
                // Same rule as QueryParams.paginate_by: a stored 0 reads back as 10, and any other
                // value, negative included, reads back unchanged.
                if (_paginate_by == 0)
                    return 10;
                return _paginate_by;
            }
            set
            {
                _paginate_by = value;
            }
        }
        public int lastUpdateDate__six_months_ago { get; set; }
        /// <summary>
        /// company_id is an int here as in QueryParams, while id stays a string in both classes.
        /// </summary>
        public int company_id { get; set; }
        public string current { get; set; }
        public string type { get; set; }
        public string ordering { get; set; }
        public int lastUpdateDate__today { get; set; }
        public int lastUpdateDate__this_week { get; set; }
        public int lastUpdateDate__this_month { get; set; }
        public int lastUpdateDate__three_days_ago { get; set; }
        public int lastUpdateDate__one_week_ago { get; set; }
        public int lastUpdateDate__one_month_ago { get; set; }
        public int lastUpdateDate__three_months_ago { get; set; }
        public int lastUpdateDate__one_year_ago { get; set; }
        public int intendWork { get; set; }
        public int guarantee { get; set; }
        public string external_type { get; set; }
        public string Title { get; set; }
        public string mpc { get; set; }
        public string nationality { get; set; }
        public string birth { get; set; }
        public string id { get; set; }
        public string dept { get; set; }
        public string job { get; set; }
        public string generateType { get; set; }
        public string tableType { get; set; }
        public string english_level__eq_text { get; set; }
        public string userType { get; set; }
        public int attachment_relate { get; set; }
        public string entry_time { get; set; }
        public int note_added_id { get; set; }
        public string note_relate { get; set; }
        public string sourceFrom { get; set; }
        public int noted { get; set; }

        /// <summary>
        /// 高级搜索 name 属性值 field61
        /// </summary>
        public string moref1 { get; set; }
        /// <summary>
        /// phone1
        /// </summary>
        public string moref2 { get; set; }
        /// <summary>
        /// address
        /// </summary>
        public string moref3 { get; set; }
        /// <summary>
        /// 简历来源
        /// </summary>
        public string moref4 { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string moref5 { get; set; }
        /// <summary>
        /// email
        /// </summary>
        public string moref6 { get; set; }
        // 在招职位
        public string moref7 { get; set; }
        // 目前职位
        public string moref8 { get; set; }
        // 性别
        public string moref9 { get; set; }
        // 出生日期
        public string moref10 { get; set; }
        // 年薪最小值
        public string moref11 { get; set; }
        // 年薪最大值
        public string moref12 { get; set; }
        // 日期
        public string moref13 { get; set; }
        // birthday
        public string moref14 { get; set; }
        // 民族
        public string moref15 { get; set; }

        /// <summary>
        /// The client-prefixed strings are stored independently of moref2, moref7 and moref13 with
        /// the same numbers, so setting one never fills the other; every moref value, moref11 and
        /// moref12 included, is a string, so numeric or date content is not checked.
        /// </summary>
        public string clientmoref2 { get; set; }
        /// <summary>
        /// clientscale is text, so any scale value is kept as given without a numeric check.
        /// </summary>
        public string clientscale { get; set; }
        public string clientmoref7 { get; set; }
        public string clientmoref13 { get; set; }
    }
}
