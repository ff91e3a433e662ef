using System;

namespace SelsaRio.Entity.Query
{
    /// <summary>
    /// A variant of JoborderQuery with extra client and salary fields. team_id is Int32 here but a
    /// string in JoborderQuery, so values do not copy across directly.
    /// </summary>
    public class JoborderQueryMoreField
    {
        /// <summary>
        /// Page 1 with 10 rows per page. An explicit 0 set later is kept as 0.
        /// </summary>
        public JoborderQueryMoreField()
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
        /// This is 0 when no client is given, the same as in JoborderQuery.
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
        public Int32 team_id { get; set; }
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
        public Int32 pcreater_id { get; set; }
        /// <summary>
        /// 		协同参与人
        /// </summary>
        public Int32 consultant_id { get; set; }
        public Int32 researcher_id { get; set; }
        public Int32 account_manager { get; set; }
        /// <summary>
        /// 		项目来源
        /// </summary>
        public Int32 case_from { get; set; }
        public string tags { get; set; }
        public string external_type { get; set; }
        /// <summary>
        /// The lastUpdateDate flags mirror JoborderQuery and are Int32, 0 until set.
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
        public string fromDashboard { get; set; }

        /// <summary>
        /// 客户方面试方法
        /// </summary>
        public Int32 ClientInterview { get; set; }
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
        public Int32 pid { get; set; }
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
        public string contact { get; set; }
        public string type { get; set; }
        /// <summary>
        /// 		最后更新时间过滤
        /// </summary>
        public string lastUpdateDate__gt { get; set; }

        public string lastUpdateDate__lt { get; set; }
        /// <summary>
        /// 		预计流程开始时间过滤
        /// </summary>
        public string startDate__gt { get; set; }

        public string startDate__lt { get; set; }

        /// <summary>
        /// The same moref1 to moref8 set as JoborderQuery. Keep both lists aligned.
        /// </summary>
        public string moref1 { get; set; }
        public string moref2 { get; set; }
        public string moref3 { get; set; }
        public string moref4 { get; set; }
        public string moref5 { get; set; }
        public string moref6 { get; set; }
        public string moref7 { get; set; }
        public string moref8 { get; set; }
        public string scale { get; set; }


        /// <summary>
        /// Client-side copies of moref7, moref2 and scale, kept apart from the job-order fields
        /// above.
        /// </summary>
        public string clientmoref7 { get; set; }
        public string clientmoref2 { get; set; }
        public string clientcscale { get; set; }

        /// <summary>
        /// 客户的行业信息
        /// </summary>
        public string clientindustry_name { get; set; }

        /// <summary>
        /// Basic salary bounds are strings, while the annual salary bounds below are Int32.
        /// </summary>
        public string basicSalaryFrom { get; set; }
        public string basicSalaryEnd { get; set; }

        /// <summary>
        /// 年薪范围
        /// </summary>
        public Int32 annualsalaryfrom { get; set; }
        /// <summary>
        /// 		年薪范围
        /// </summary>
        public Int32 annualsalaryend { get; set; }
        /// <summary>
        /// A single education string, unlike education__more and education_bg in JoborderQuery.
        /// </summary>
        public string education { get; set; }
        public string keyword { get; set; }
        public string assignedrecruiter { get; set; }
        public string strbydate { get; set; }  }
}
