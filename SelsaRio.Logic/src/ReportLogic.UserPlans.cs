/*
 * Builds the plan list shown on the work desktop. Plan rows come from KeyDesktopPlan, either for
 * the current user within a date window or for one PID. For each row, a count query chosen by
 * PlanType runs over that plan's own date span and supplies the achieved value, a label, a
 * detail-table link string and a completion percentage. The resulting planitem objects are wrapped
 * in desktop_plan_details with the requested pid. One TDataAccess instance and one sql variable
 * serve the plan query and every per-row count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LsDataAccess;
using SelsaRio.Entity.Basic;
using System.Transactions;
using SelsaRio.UI.Model;
using System.Data.SqlClient;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class ReportLogic
    {
        /// <summary>
        ///  工作桌面的计划功能 做1
        /// </summary>
        public object GetPlanForDesktopOne(string strBegin, string strEnd, int iPID)
        {
            TDataAccess da = new TDataAccess();
            // Holds the plan query first, then is overwritten by each row's count query.
            string sql = "";


            //匹配计划

            if (iPID == 0)
            {
                //查出计划
                sql = "select isnull(Dept_Code,'') Dept_Code,isnull(LockFlag,0) LockFlag,A0188, id,isnull(PID,0) PID,PlanType,isnull(PName,'') PName,isnull(PlanValue,0) PlanValue,isnull(ResultValue,0) ResultValue,DateBegin,DateEnd from KeyDesktopPlan where A0188=" + this.user.UserID.ToString() + " and DateBegin>='" + System.Convert.ToDateTime(strBegin).ToString("yyyy-MM-dd") + "' and DateEnd<='" + System.Convert.ToDateTime(strEnd).ToString("yyyy-MM-dd") + " 23:59:59' order by DateBegin ";
            }
            else
            {
                //查出计划
                sql = "select isnull(Dept_Code,'') Dept_Code,isnull(LockFlag,0) LockFlag,A0188, id,isnull(PID,0) PID,PlanType,isnull(PName,'') PName,isnull(PlanValue,0) PlanValue,isnull(ResultValue,0) ResultValue,DateBegin,DateEnd from KeyDesktopPlan where PID=" + iPID.ToString() + " order by DateBegin";
            }
            // With iPID 0, rows belong to the current user, start on or after strBegin's date and
            // end by 23:59:59 of strEnd's date. Otherwise every row for that PID is returned
            // regardless of user or dates. Both orders are by DateBegin.
            DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;



            // Collects one planitem per row that builds without throwing.
            List<planitem> planlistdoing = new List<planitem>();
            foreach (DataRowView DR in dv)
            {
                // A row whose parsing, lookup or count query throws is left out of the list, and
                // the remaining rows still load.
                try
                {

                    planitem pi = new planitem();
                    pi.id = int.Parse(DR["id"].ToString());
                    pi.type = DR["PlanType"].ToString();
                    pi.user = int.Parse(DR["A0188"].ToString());
                    // The display name is looked up from the A0188 value as a string, while user
                    // keeps the parsed integer for the count filters and link.
                    pi.username = GlobalView.GetChineseA0101byA0188(DR["A0188"].ToString());

                    pi.deptcode = DR["Dept_Code"].ToString();
                    pi.deptname = GlobalView.GetB01ContentByDeptCode(DR["Dept_Code"].ToString());

                    // DataTable column lookup ignores case when only one column matches, so
                    // "planvalue" here and "pid" below resolve to the PlanValue and PID columns.
                    // The isnull in the query makes PlanValue 0 instead of null.
                    pi.planvalue = int.Parse(DR["planvalue"].ToString());

                    // The dates are kept as the DataRow's string form; each count query parses
                    // them back with Convert.ToDateTime and keeps only the day part.
                    pi.startDate = DR["DateBegin"].ToString();
                    pi.endDate = DR["DateEnd"].ToString();

                    // isnull makes a plan with no project carry pid 0, which is also what
                    // GetPNameByID receives.
                    pi.pid = int.Parse(DR["PID"].ToString());
                    pi.pname = GlobalProject.GetPNameByID(DR["PID"].ToString());

                    // Only a stored flag of 1 sets the marker; any other value leaves lockflag as
                    // planitem initialises it.
                    if (DR["LockFlag"].ToString() == "1") { pi.lockflag = "是"; }

                    // Types 1 to 5 count records for this plan's PID and user. Types 11 and 12
                    // count by user and date only, and their links carry no pid. Any other type
                    // leaves resultvalue, typename and url unset, and then gets no percentage.
                    if (pi.type == "1")//推荐
                    {
                        // BETWEEN is inclusive, so a plan spanning one day counts records from
                        // 00:00:01 to 23:59:59 of that day.
                        sql = "select count(*) F1 from KeyPR_Recommend where PID=" + DR["pid"].ToString() + " and RDate Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and RA0188=" + pi.user.ToString();
                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "推荐客户";

                        // The link packs user, start, end and pid after the detail type, separated
                        // by "|", for the table page to split.
                        pi.url = "/table#?type=PlanRecommendTableDetail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "|" + pi.pid;
                    }
                    else if (pi.type == "2")//一面
                    {
                        //匹配计划
                        sql = "  select count(*) F1 from KeyProjectPRNote where PID=" + DR["pid"].ToString() + " and isnull(Interviewround,0)=1 and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and ModifyUser=" + pi.user.ToString();

                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "客户一面";

                        pi.url = "/table#?type=PlanInterviewTableDetail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "|" + pi.pid;
                    }
                    else if (pi.type == "3")//三面
                    {
                        //匹配计划
                        sql = "  select count(*) F1 from KeyProjectPRNote where PID=" + DR["pid"].ToString() + " and isnull(NoteStatus,'')='Final' and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and ModifyUser=" + pi.user.ToString();
                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "客户终面";

                        pi.url = "/table#?type=PlanFinalInterviewTableDetail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "|" + pi.pid;
                    }
                    else if (pi.type == "4")//offer
                    {
                        //匹配计划
                        sql = " select count(*) F1 from KeyProject_LY where PID=" + DR["pid"].ToString() + " and LYDate Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:00' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and LYStatus in ('68','7','74','77','78','79') and LastUser=" + pi.user.ToString();
                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "Offer";

                        pi.url = "/table#?type=PlanLYTableDetail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "|" + pi.pid;
                    }
                    else if (pi.type == "5")//推荐对接人
                    {
                        //匹配计划
                        sql = "  select count(*) F1 from KeyPR_ToPM where PID=" + DR["pid"].ToString() + " and ToTime Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and ToUser=" + pi.user.ToString();

                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "推荐对接人";

                        pi.url = "/table#?type=RecommendPMTableDetail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "|" + pi.pid;
                    }
                    else if (pi.type == "11")//新增
                    {
                        //匹配计划
                        sql = "  select count(*) F1 from zpresumeinfo where isnull(active,1)=1 and isnull(CVType,0)<>3 and RDate Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and CreUser=" + pi.user.ToString();

                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "新增人才";

                        pi.url = "/table#?type=NewCVDetail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "";
                    }
                    else if (pi.type == "12")//沟通
                    {
                        //匹配计划
                        sql = "  select count(*) F1 from ZPResumeInfo_R_N where LastDate Between '" + Convert.ToDateTime(pi.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(pi.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and LastUser=" + pi.user.ToString();

                        pi.resultvalue = int.Parse(da.ExecuteScalar(sql).ToString());
                        pi.typename = "人才沟通";

                        pi.url = "/table#?type=F7Detail|" + pi.user.ToString() + "|" + pi.startDate + "|" + pi.endDate + "";
                    }

                    // When either value is 0, no percentage is set. This avoids dividing by a zero
                    // plan.
                    if (pi.resultvalue != 0 && pi.planvalue != 0)
                    {
                        float ra1 = float.Parse(pi.resultvalue.ToString());
                        float ra2 = float.Parse(pi.planvalue.ToString());
                        // For example, result 3 against plan 8 gives 3 / 8 * 100 = 37.5. The int
                        // cast truncates this to 37, giving "37%". Results above the plan yield
                        // values over 100, such as 12 of 10 giving "120%".
                        float ra = ra1 / ra2 * 100;
                        int ra3 = (int)ra;
                        string ra4 = ra3.ToString() + "%";

                        pi.percentage = ra4;
                    }

                    planlistdoing.Add(pi);

                }
                catch (Exception)
                {
                }
            }

            // pid echoes the argument, so it is 0 when the list was loaded by user and dates.
            desktop_plan_details pd = new SelsaRio.Entity.Basic.desktop_plan_details
            {
                details = planlistdoing,
                pid = iPID
            };

            // Returned as object, so callers receive the desktop_plan_details instance without a
            // typed signature.
            return pd;
        }
    }
}
