/*
 * Gathers the filter, ordering and paging values a job order list query can carry, along with some
 * candidate fields, as plain settable properties. Only the constructor sets values, page 1 and
 * paginate_by 10; strings start null and ints at 0, so null and 0 are what an unset filter looks
 * like. Nothing here validates or links fields, so annualsalaryfrom may exceed annualsalaryend.
 */
using System;

namespace SelsaRio.Entity.Query
{
    public class JoborderQuery
    {
        /// <summary>
        /// Sets the two paging values that start non-zero; every other property keeps its type
        /// default.
        /// </summary>
        public JoborderQuery()
        {
            //默认10
            this.page = 1;
            this.paginate_by = 10;
        }
        /// <summary>
        /// 		排序
        /// </summary>
        public string ordering { get; set; }
        /// <summary>
        /// Client id filter held as an int, so 0 means not set.
        /// </summary>
        public Int32 client__id__eq { get; set; }

        /// <summary>
        /// 	一页行数，默认10
        /// </summary>
        public Int32 paginate_by { get; set; }
        /// <summary>
        /// 		第几页
        /// </summary>
        public Int32 page { get; set; }
        /// <summary>
        /// 		部门ID
        /// </summary>
        public string team_id { get; set; }
        /// <summary>
        /// 		部门字段
        /// </summary>
        public string team_type { get; set; }
        /// <summary>
        /// 		无需填写
        /// </summary>
        public string team_text { get; set; }
        /// <summary>
        /// 		重要性
        /// </summary>
        public string priority__eq { get; set; }
        /// <summary>
        /// 		职能ID
        /// </summary>
        public string function_id { get; set; }
        /// <summary>
        /// 		无需填写
        /// </summary>
        public string function_name { get; set; }
        /// <summary>
        /// 		项目名称
        /// </summary>
        public string jobTitle__icontains { get; set; }
        /// <summary>
        /// Two properties share a base name, one with the __icontains suffix and one bare, and are
        /// stored independently.
        /// </summary>
        public string PResponse__icontains { get; set; }
        public string PResponse { get; set; }
        /// <summary>
        /// 		项目状态
        /// </summary>
        public string jobStatus__eq { get; set; }
        /// <summary>
        /// 		客户名称
        /// </summary>
        public string client__name__icontains { get; set; }
        /// <summary>
        /// 		客户行业ID
        /// </summary>
        public string client__industry__id__eq { get; set; }
        /// <summary>
        /// 		无需填写
        /// </summary>
        public string client__industry_text { get; set; }
        /// <summary>
        /// 查询最后更新时间的条件
        /// </summary>
        public Int32 lastUpdateDate__six_months_ago { get; set; }
        /// <summary>
        /// QuickFilterMasterID and byfilter are plain ints, both 0 unless set.
        /// </summary>
        public Int32 QuickFilterMasterID { get; set; }
        public Int32 byfilter { get; set; }
        /// <summary>
        /// 		项目状态(多选)
        /// </summary>
        public string jobStatus { get; set; }
        /// <summary>
        /// 		创建人
        /// </summary>
        public Int32 user_id { get; set; }
        /// <summary>
        /// 		BD
        /// </summary>
        public Int32 bd_id { get; set; }
        /// <summary>
        /// 		项目顾问
        /// </summary>
        public Int32 main_consultant_id { get; set; }
        /// <summary>
        /// pcreater_id is another int person filter, 0 when not set.
        /// </summary>
        public Int32 pcreater_id { get; set; }
        /// <summary>
        /// 		协同参与人
        /// </summary>
        public Int32 consultant_id { get; set; }
        /// <summary>
        /// researcher_id and account_manager are ints as well, so 0 stands for not given.
        /// </summary>
        public Int32 researcher_id { get; set; }
        public Int32 account_manager { get; set; }
        /// <summary>
        /// 		项目来源
        /// </summary>
        public Int32 case_from { get; set; }
        /// <summary>
        /// tags and external_type are free strings; no separator or allowed set is fixed here.
        /// </summary>
        public string tags { get; set; }
        public string external_type { get; set; }
        /// <summary>
        /// Each lastUpdateDate period flag, from today to one year ago, is its own int, so several
        /// can be non-zero at once; nothing here keeps them exclusive.
        /// </summary>
        public Int32 lastUpdateDate__today { get; set; }
        //最后更新时间-本周
        public Int32 lastUpdateDate__this_week { get; set; }
        //最后更新时间-本月
        public Int32 lastUpdateDate__this_month { get; set; }
        //最后更新时间-近三天
        public Int32 lastUpdateDate__three_days_ago { get; set; }
        //最后更新时间-近七天
        public Int32 lastUpdateDate__one_week_ago { get; set; }
        //最后更新时间-近1个月
        public Int32 lastUpdateDate__one_month_ago { get; set; }
        //最后更新时间-近3个月
        public Int32 lastUpdateDate__three_months_ago { get; set; }
        /// <summary>
        /// One-year variant of the period flags above, also 0 when unset.
        /// </summary>
        public Int32 lastUpdateDate__one_year_ago { get; set; }
        /// <summary>
        /// 		主项目 status__not_eq:5
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// 		文件夹
        /// </summary>
        public string folder_id { get; set; }
        /// <summary>
        /// 		自定义项目阶段
        /// </summary>
        public string cStatus { get; set; }
        /// <summary>
        /// 		排除关孤项目
        /// </summary>
        public Int32 exclude_eliminate { get; set; }
        /// <summary>
        /// fromDashboard is a string rather than a bool, and its values are not limited here.
        /// </summary>
        public string fromDashboard { get; set; }

        /// <summary>
        /// 客户方面试方法
        /// </summary>
        public Int32 ClientInterview { get; set; }
        /// <summary>
        /// fromPipelineUser is a string and fromPipelineUserID an int; they are stored separately
        /// and nothing here keeps them in step.
        /// </summary>
        public string fromPipelineUser { get; set; }
        public Int32 fromPipelineUserID { get; set; }
        /// <summary>
        /// OfferSignStart and InvoiceStart are strings, so no date format is enforced.
        /// </summary>
        public string OfferSignStart { get; set; }
        public string InvoiceStart { get; set; }


        /// <summary>
        /// 		无需填写项目ID
        /// </summary>
        public string projectresumeid { get; set; }
        /// <summary>
        /// 		无需填写
        /// </summary>
        public string pstep { get; set; }
        /// <summary>
        /// pid, unlike projectresumeid above, is an int.
        /// </summary>
        public Int32 pid { get; set; }
        /// <summary>
        /// jobsType is a free string.
        /// </summary>
        public string jobsType { get; set; }
        /// <summary>
        /// 		无需填写
        /// </summary>
        public string firstopen { get; set; }
        /// <summary>
        /// 		无需填写候选人ID
        /// </summary>
        public string candidate_id { get; set; }
        /// <summary>
        /// 		无需填写
        /// </summary>
        public string istop { get; set; }
        /// <summary>
        /// 		工作地点
        /// </summary>
        public string location_text { get; set; }
        /// <summary>
        /// 		年薪范围
        /// </summary>
        public Int32 annualsalaryfrom { get; set; }
        /// <summary>
        /// 		年薪范围
        /// </summary>
        public Int32 annualsalaryend { get; set; }
        /// <summary>
        /// porder is an int, 0 when unset.
        /// </summary>
        public Int32 porder { get; set; }
        /// <summary>
        /// 		候选人中英文名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 		手机
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 		关键词
        /// </summary>
        public string keywords { get; set; }
        /// <summary>
        /// 		现任规模
        /// </summary>
        public string company { get; set; }
        /// <summary>
        /// 		现任职能
        /// </summary>
        public string position { get; set; }
        /// <summary>
        /// 		邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 		候选人推荐项目
        /// </summary>
        public string another { get; set; }
        /// <summary>
        /// another_value sits beside another; each is set independently.
        /// </summary>
        public string another_value { get; set; }
        /// <summary>
        /// 无需填写
        /// </summary>
        public string projectidlist { get; set; }
        /// <summary>
        /// 		候选人与项目
        /// </summary>
        public Int32 samepid { get; set; }
        /// <summary>
        /// 		订单ID
        /// </summary>
        public Int32 job_ID { get; set; }
        /// <summary>
        /// contact and type are free strings with no fixed set of values here.
        /// </summary>
        public string contact { get; set; }
        public string type { get; set; }
        /// <summary>
        /// 		最后更新时间过滤
        /// </summary>
        public string lastUpdateDate__gt { get; set; }

        /// <summary>
        /// Upper bound paired with lastUpdateDate__gt; both are strings and nothing checks that the
        /// lower bound comes first.
        /// </summary>
        public string lastUpdateDate__lt { get; set; }
        /// <summary>
        /// 		预计流程开始时间过滤
        /// </summary>
        public string startDate__gt { get; set; }

        /// <summary>
        /// Upper bound paired with startDate__gt, also a string.
        /// </summary>
        public string startDate__lt { get; set; }

        /// <summary>
        /// moref1 to moref8 are eight independent string slots, each null until set.
        /// </summary>
        public string moref1 { get; set; }
        public string moref2 { get; set; }
        public string moref3 { get; set; }
        public string moref4 { get; set; }
        public string moref5 { get; set; }
        public string moref6 { get; set; }
        public string moref7 { get; set; }
        public string moref8 { get; set; }
        /// <summary>
        /// scale and keyword are free strings; keyword is separate from the keywords property
        /// above.
        /// </summary>
        public string scale { get; set; }
        public string keyword { get; set; }
        /// <summary>
        /// id here is an int, so 0 rather than null marks no id.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// customerid is an int kept separately from client__id__eq.
        /// </summary>
        public int customerid { get; set; }
        /// <summary>
        /// searchtype, customertype, priority and plantype are strings with no allowed values
        /// listed here; priority is separate from priority__eq.
        /// </summary>
        public string searchtype { get; set; }
        public string customertype { get; set; }
        public string priority { get; set; }
        public string plantype { get; set; }
        /// <summary>
        /// datetype is an int, 0 when unset.
        /// </summary>
        public int datetype { get; set; }
        /// <summary>
        /// others and others_text are a pair of strings set independently.
        /// </summary>
        public string others { get; set; }
        public string others_text { get; set; }
        /// <summary>
        /// timePoint and changeStatus are strings with no format enforced.
        /// </summary>
        public string timePoint { get; set; }
        public string changeStatus { get; set; }
        /// <summary>
        /// absorbed is an int flag, as in ClientQuery.
        /// </summary>
        public int absorbed { get; set; }
        /// <summary>
        /// newfilter, cvproject and roles are free strings.
        /// </summary>
        public string newfilter { get; set; }
        public string cvproject { get; set; }
        public string roles { get; set; }
        /// <summary>
        /// user is an int kept separately from user_id above.
        /// </summary>
        public int user { get; set; }

        /// <summary>
        /// 翻牌员ID
        /// </summary>
        public int rid { get; set; }
        /// <summary>
        /// showSelf is a string, not a bool.
        /// </summary>
        public string showSelf { get; set; }

        /// <summary>
        /// Birth year bounds as ints; 0 means unset and nothing checks that the lower bound is
        /// below the upper.
        /// </summary>
        public Int32 dateOfBirth__year_gt { get; set; }
        public Int32 dateOfBirth__year_lt { get; set; }
        /// <summary>
        /// gender is a string with no allowed values fixed here.
        /// </summary>
        public string gender { get; set; }

        /// <summary>
        /// education__more and education_bg are separate strings.
        /// </summary>
        public string education__more { get; set; }
        //{只允许输入单值和多值，值都不能为空值}
        public string education_bg { get; set; }

        /// <summary>
        /// location is kept separately from location_text above.
        /// </summary>
        public string location { get; set; }
         //需求善匹配底色标记参数:backgroundColor
        public string backgroundColor { get; set; }
        /// <summary>
        /// machin is an int, 0 when unset.
        /// </summary>
        public int machin { get; set; }

        /// <summary>
        /// Annual salary bounds as strings, separate from the int annualsalaryfrom and
        /// annualsalaryend, so the two ranges can disagree.
        /// </summary>
        public string annualSalary__gte { get; set; }
        public string annualSalary__lte { get; set; }
        //截止日期过滤
        public string endDate__gt { get; set; }

        /// <summary>
        /// Upper bound paired with endDate__gt; both are strings with no order check.
        /// </summary>
        public string endDate__lt { get; set; }
       

    }
}
