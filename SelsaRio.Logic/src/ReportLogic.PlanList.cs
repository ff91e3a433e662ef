/*
 * Builds a page of desktop plan items for a date range, each with its planned value and a result
 * counted live from the recruiting tables. GetPlanForDesktopAll selects KeyDesktopPlan rows
 * limited by the caller's scope and the query's user, department and project filters. It passes
 * their IDs to ReportLogicOther.ExeOKRProjectTJ, then reads the rows again and computes a result
 * for each row on the requested page according to its PlanType. When asked, it also adds projects
 * the selected user recommended that have no plan row on the page. It writes the computed results
 * back to KeyDesktopPlan in one batch and returns them in a desktop_plan_details page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SelsaRio.Entity.Query;
using LsDataAccess;
using System.Data;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Web;
using System.Net.NetworkInformation;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Returns a desktop_plan_details whose details list holds one planitem per plan row on
        /// query.page, followed by any unplanned recommendation rows. Rows that throw while being
        /// built are dropped silently. As a side effect it stores each computed resultvalue in
        /// KeyDesktopPlan.ResultValue.
        /// </summary>
        public object GetPlanForDesktopAll(ReportQuery query)
        {
            var oDbOpr = new TDataAccess();
            var strSQL = "";
            // A plan is selected only if it lies wholly inside the range: DateBegin on or after
            // the start day, and DateEnd no later than 23:59:59 on the end day. The isnull
            // wrappers turn null counters and IDs into 0 or '' so the int.Parse calls further down
            // do not get DBNull.
            strSQL = "select isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F10,0) F10,Remark,isnull(Dept_Code,'') Dept_Code,isnull(LockFlag,0) LockFlag,A0188, id,isnull(PID,0) PID,isnull(CID,0) CID,PlanType,isnull(PName,'') PName,isnull(PlanValue,0) PlanValue,isnull(ResultValue,0) ResultValue,DateBegin,DateEnd from KeyDesktopPlan where DateBegin>='" + Convert.ToDateTime(query.start).ToString("yyyy-MM-dd") + "' and DateEnd<='" + Convert.ToDateTime(query.end).ToString("yyyy-MM-dd") + " 23:59:59' ";
            // Every user except ID -99 is limited to their own plans plus those of the A01 people
            // that TWebUser.GetTableFilter admits for them.
            if (this.user.UserID != -99)
            {
                strSQL = strSQL + " and (A0188=" + this.user.UserID + " or A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ")) ";
            }
            // A selected user takes precedence, and seldept is then ignored. Both filters narrow
            // the results further inside the caller's scope set above.
            if (query.seluser != 0)
            {
                strSQL += " and KeyDesktopPlan.A0188=" + query.seluser + " ";
            }
            else if (query.seldept != null && query.seldept != "")
            {
                // Turns a comma list of department codes into prefix matches. For "0101,0102" this
                // gives " Dept_Code like '0101%' or Dept_Code like '0102%' or", and the trailing
                // "or" is cut off below.
                string strWhere = "";
                foreach (var c in query.seldept.Split(','))
                {
                    // A code of "1" clears everything collected so far and stops the loop, so no
                    // department filter is applied at all.
                    if (c.Trim() == "1")
                    {
                        strWhere = "";
                        break;
                    }
                    if (c.Trim() != "")
                    {
                        strWhere = strWhere + " Dept_Code like '" + c.Trim().Replace("'", "''") + "%' or";
                    }
                }
                if (strWhere.Trim() != "")
                {
                    // Removes the final two characters "or" left by the loop; the space before
                    // them does no harm in SQL.
                    strWhere = strWhere.Substring(0, strWhere.Length - 2);
                    strSQL += " and KeyDesktopPlan.A0188 in (select A0188 from A01 where " + strWhere + ")";
                }
            }
            // Both selectType and selectValue must be non-empty. The first recognised selectType
            // matches the text against KeyProject.pcustomername and the second against
            // KeyProject.PName. Any other selectType adds no filter.
            if (query.selectType != null && query.selectType != "" && query.selectValue != null && query.selectValue != "")
            {
                if (query.selectType == "客户名称")
                {
                    strSQL = strSQL + " and KeyDesktopPlan.PID in (select ID from KeyProject where pcustomername like '%" + query.selectValue.Replace("'", "''") + "%') ";
                }
                else if (query.selectType == "项目名称")
                {
                    strSQL = strSQL + " and KeyDesktopPlan.PID in (select ID from KeyProject where PName like '%" + query.selectValue.Replace("'", "''") + "%') ";
                }
            }
            // Ordering by DateBegin gives the row order that the page numbering below counts
            // through.
            strSQL += " order by DateBegin";



            var oDataRowView = oDbOpr.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            // Collects the distinct plan IDs as "id1,id2,..." across all matching rows, not just
            // the current page, by skipping an ID whose "ID," text is already in the list.
            var prids = "";
            foreach (DataRowView oDataRowViewItem in oDataRowView)
            {
                if (prids.IndexOf(oDataRowViewItem["ID"].ToString() + ",") < 0)
                {
                    prids = prids + oDataRowViewItem["ID"].ToString() + ",";
                }
            }
            if (prids.Trim() != "")
            {
                prids = prids.Substring(0, prids.Length - 1);
                var logic = new ReportLogicOther();
                // ExeOKRProjectTJ receives the query together with every matching plan ID; it is
                // called only when at least one row matched.
                logic.ExeOKRProjectTJ(query, prids);
            }

            // The same SQL runs again after ExeOKRProjectTJ, so the loop below reads the rows as
            // they stand after that call.
            oDataRowView = oDbOpr.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            var count = oDataRowView.Count;
            // A page size of 0 falls back to 50 rows per page.
            if (query.paginate_by == 0)
                query.paginate_by = 50;

            int i_start = 0, i_end = 0, i = 0;
            // Gives a 1-based inclusive window of row numbers. For page 2 with 50 per page, i_end
            // = 100 and i_start = 51. Page 0 gives i_end = 0, so the loop breaks on the first row
            // and the list is empty.
            i_end = query.page * query.paginate_by;
            i_start = i_end - query.paginate_by + 1;

            // Collects one UPDATE statement per processed row. The batch runs once, after both
            // loops, so only rows on the current page get a stored ResultValue.
            var strUpdateSQL = new StringBuilder("");
            var prid = "";
            var uids = "";
            List<planitem> listplanitem = new List<planitem>();
            foreach (DataRowView oDataRowViewItem in oDataRowView)
            {
                // The try covers the whole row. Any exception, such as an int.Parse on a
                // non-numeric value, skips that row, which then gets neither a list entry nor an
                // update statement.
                try
                {
                    i += 1;
                    if (i < i_start)
                    {
                        continue;
                    }
                    if (i > i_end)
                    {
                        break;
                    }

                    // The PID is appended before the item is built, so a row that fails later
                    // still counts as a planned project when unplanned recommendations are
                    // excluded below.
                    prid = prid + oDataRowViewItem["PID"].ToString() + ",";
                    uids = uids + oDataRowViewItem["A0188"].ToString() + ",";

                    var item = new planitem();
                    item.id = int.Parse(oDataRowViewItem["id"].ToString());
                    item.type = oDataRowViewItem["PlanType"].ToString();
                    item.user = int.Parse(oDataRowViewItem["A0188"].ToString());
                    item.username = GlobalView.GetChineseA0101byA0188(oDataRowViewItem["A0188"].ToString());
                    item.interview1 = int.Parse(oDataRowViewItem["F3"].ToString());
                    item.interview2 = int.Parse(oDataRowViewItem["F4"].ToString());
                    item.interview3 = int.Parse(oDataRowViewItem["F5"].ToString());
                    item.interview4 = int.Parse(oDataRowViewItem["F6"].ToString());
                    item.offering = int.Parse(oDataRowViewItem["F7"].ToString());
                    item.okrcnt = int.Parse(oDataRowViewItem["F10"].ToString());
                    item.deptcode = oDataRowViewItem["Dept_Code"].ToString();
                    item.deptname = GlobalView.GetB01ContentByDeptCode(oDataRowViewItem["Dept_Code"].ToString());
                    item.planvalue = int.Parse(oDataRowViewItem["planvalue"].ToString());
                    item.startDate = oDataRowViewItem["DateBegin"].ToString();
                    item.endDate = oDataRowViewItem["DateEnd"].ToString();
                    item.pid = int.Parse(oDataRowViewItem["PID"].ToString());
                    item.pname = GlobalProject.GetPNameByID(oDataRowViewItem["PID"].ToString());
                    item.remark = oDataRowViewItem["remark"].ToString();

                    // Loads the linked KeyProject row so GlobalProject.GetProjectInfoByDataRowView
                    // can build the job-order details. If no project has this PID, joborder and
                    // lastcvsent keep their defaults.
                    strSQL = "select ReTime,isnull(background,'') background,isnull(PMCnt,0) PMCnt,isnull(address,'') address,datediff(hour,pcreatetime,getdate()) newflag,isnull(PMoney,'') PMoney,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,datediff(day,pbegin,getdate()) howdays,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(SalaryCnt,0) SalaryCnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop from keyproject where id=" + oDataRowViewItem["PID"].ToString();
                    var odata121 = oDbOpr.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    foreach (DataRowView row in odata121)
                    {
                        var projectinfo = GlobalProject.GetProjectInfoByDataRowView(row, user.UserID, null, 0, true);
                        item.joborder = projectinfo;
                        // lastcvsent is the formatted ReTime of the project, or an empty string
                        // when the column is null.
                        if (!Convert.IsDBNull(row["ReTime"]) && row["ReTime"] != null)
                        {
                            item.lastcvsent = GlobalCandidate.FormatA0117(row["ReTime"].ToString());
                        }
                        else
                        {
                            item.lastcvsent = "";
                        }
                    }
                    // The client fields are filled only for plans tied to a project. A PID of 0,
                    // which is what isnull gives for a null PID, leaves cid and cname unset.
                    if (item.pid != 0)
                    {
                        item.cid = int.Parse(oDataRowViewItem["CID"].ToString());
                        item.cname =GlobalCompany.GetCNameByID(item.cid.ToString());
                    }
                    // lockflag is set to "是" only when LockFlag is 1; otherwise it keeps the
                    // planitem default.
                    if (oDataRowViewItem["LockFlag"].ToString() == "1")
                    {
                        item.lockflag = "是";
                    }

                    #region 推荐

                    // Type 1 counts the user's KeyPR_Recommend rows for this project with RDate
                    // from 00:00:01 on the start day to 23:59:59 on the end day. The url packs
                    // user, start, end and pid, separated by "|", for the detail table.
                    if (item.type == "1")
                    {
                        strSQL = "select count(*) F1 from KeyPR_Recommend where PID=" + oDataRowViewItem["pid"].ToString() + " and RDate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and RA0188=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "推荐客户";
                        item.url = "/table#?type=PlanRecommendTableDetail|" + item.user + "|" + item.startDate + "|" + item.endDate + "|" + item.pid;
                    }

                    #endregion

                    #region 客户一面

                    // Type 2 counts active ClientInterview notes for this project that are round
                    // 1, fall in the plan window, and were last modified by the plan's user.
                    if (item.type == "2")
                    {
                        strSQL = "  select count(*) F1 from KeyProjectPRNote where PID=" + oDataRowViewItem["pid"].ToString() + " and isnull(Interviewround,0)=1 and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and ModifyUser=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "客户一面";
                        item.url = "/table#?type=PlanInterviewTableDetail|" + item.user + "|" + item.startDate + "|" + item.endDate + "|" + item.pid;
                    }

                    #endregion

                    #region 客户终面

                    // Type 3 uses the same note filter as type 2, but selects notes whose
                    // NoteStatus is 'Final' instead of round 1.
                    if (item.type == "3")
                    {
                        strSQL = "  select count(*) F1 from KeyProjectPRNote where PID=" + oDataRowViewItem["pid"].ToString() + " and isnull(NoteStatus,'')='Final' and isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and ModifyUser=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "客户终面";
                        item.url = "/table#?type=PlanFinalInterviewTableDetail|" + item.user + "|" + item.startDate + "|" + item.endDate + "|" + item.pid;
                    }

                    #endregion

                    #region Offer发放

                    // Type 4 counts KeyProject_LY rows for this project whose LYStatus is one of
                    // the listed codes and whose LastUser is the plan's user. Unlike the other
                    // windows, this one starts at 00:00:00 on the start day.
                    if (item.type == "4")
                    {
                        strSQL = " select count(*) F1 from KeyProject_LY where PID=" + oDataRowViewItem["pid"].ToString() + " and LYDate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:00' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and LYStatus in ('68','7','74','77','78','79') and LastUser=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "Offer";
                        item.url = "/table#?type=PlanLYTableDetail|" + item.user + "|" + item.startDate + "|" + item.endDate + "|" + item.pid;
                    }

                    #endregion

                    #region 推荐对接人

                    // Type 5 counts KeyPR_ToPM rows for this project sent by the plan's user
                    // (ToUser) within the window.
                    if (item.type == "5")
                    {
                        strSQL = "  select count(*) F1 from KeyPR_ToPM where PID=" + oDataRowViewItem["pid"].ToString() + " and ToTime Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and ToUser=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "推荐对接人";
                        item.url = "/table#?type=RecommendPMTableDetail|" + item.user + "|" + item.startDate + "|" + item.endDate + "|" + item.pid;
                    }

                    #endregion

                    #region 新增人才

                    // Type 11 is not tied to a project: it counts active resumes created by the
                    // user in the window, leaving out CVType 3. The url therefore carries no pid.
                    if (item.type == "11")
                    {
                        strSQL = "  select count(*) F1 from zpresumeinfo where isnull(active,1)=1 and isnull(CVType,0)<>3 and RDate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and CreUser=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "新增人才";
                        item.url = "/table#?type=NewCVDetail|" + item.user + "|" + item.startDate + "|" + item.endDate;
                    }

                    #endregion

                    #region 人才沟通

                    // Type 12 counts ZPResumeInfo_R_N rows whose LastUser is the plan's user and
                    // whose LastDate falls in the window. This type is not tied to a project
                    // either.
                    if (item.type == "12")
                    {
                        strSQL = "  select count(*) F1 from ZPResumeInfo_R_N where LastDate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and LastUser=" + item.user;
                        item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                        item.typename = "人才沟通";
                        item.url = "/table#?type=F7Detail|" + item.user + "|" + item.startDate + "|" + item.endDate;
                    }

                    #endregion

                    #region Offer业绩

                    // Type 6 sums Revenue from KeyLYMoneyCash1 for PaySteps 0 to 5, filtered on a
                    // date column chosen by a system parameter. If anything in this block throws,
                    // the inner catch keeps the row, but typename and url stay unset.
                    if (item.type == "6")
                    {
                        try
                        {
                            // The parameter maps "1" to OfferDate, "2" to WorkDate, "3" to
                            // PayStep2Date, "4" to onboardDate and "5" to PayStep3Date. Any other
                            // value keeps AllotDate.
                            var typeflag = "AllotDate";
                            if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                            {
                                typeflag = "OfferDate";
                            }
                            else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                            {
                                typeflag = "WorkDate";
                            }
                            else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                            {
                                typeflag = "PayStep2Date";
                            }
                            else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                            {
                                typeflag = "onboardDate";
                            }
                            else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                            {
                                typeflag = "PayStep3Date";
                            }
                            // With this parameter at "1", only user -99 gets a computed revenue;
                            // for everyone else resultvalue keeps its default. With any other
                            // value, every user gets the sum.
                            if (GlobalView.GetrylytzLookFlagParam() == "1")
                            {
                                if (user.UserID == -99)
                                {
                                    strSQL = "select isnull(sum(isnull(Revenue,0)),0) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + typeflag + " is not null and " + typeflag + " Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and A0188=" + item.user;
                                    item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                                }
                            }
                            else
                            {
                                strSQL = "select isnull(sum(isnull(Revenue,0)),0) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + typeflag + " is not null and " + typeflag + " Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and A0188=" + item.user;
                                item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                            }
                            item.typename = "Offer业绩";
                            item.url = "/table#?type=KeyLYMoneyCash1PayStep4|" + item.user + "|" + item.startDate + "|" + item.endDate;
                        }
                        catch (Exception exx)
                        {

                        }
                    }

                    #endregion

                    #region 回款业绩

                    // Type 7 sums Revenue for PaySteps 3 to 5 whose PayStep3Date falls in the
                    // window. It uses no parameter to choose the column.
                    if (item.type == "7")
                    {
                        try
                        {
                            strSQL = "select isnull(sum(isnull(Revenue,0)),0) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" +
                                Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" +
                                Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") +
                                " 23:59:59' and A0188=" + item.user;
                            // Removing ".00" lets int.Parse read a whole-number sum printed with
                            // two decimals, so "1500.00" becomes 1500. A sum such as "1500.50"
                            // still fails to parse, and the inner catch then leaves resultvalue,
                            // typename and url unset.
                            item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString().Replace(".00", "")));
                            item.typename = "回款业绩";
                            item.url = "/table#?type=KeyLYMoneyCash1PayStep3|" + item.user + "|" + item.startDate + "|" + item.endDate;
                        }
                        catch (Exception exx)
                        {

                        }
                    }

                    #endregion

                    #region 电话量

                    // Type 8 counts answered calls in huaweirecord for the user. When none of the
                    // phone parameters matches, no count is run but typename and url are still
                    // set.
                    if (item.type == "8")
                    {
                        if (GlobalView.GetNetPhoneTypeFlagParam() == "4" || GlobalView.GetCVShowPhoneAnnexFlagParam() == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "2" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "3" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "33")
                        {
                            // With this parameter at "1", only calls whose duration is at least 60
                            // are counted; otherwise every answered call in the window counts.
                            if (GlobalView.GetYinPhoneTJFlagParam() == "1")
                            {
                                strSQL = "select count(*) F1 from huaweirecord where isnull(duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and UserID=" + item.user;
                                item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                            }
                            else
                            {
                                strSQL = "select count(*) F1 from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and UserID=" + item.user;
                                item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                            }
                        }
                        item.typename = "电话量";
                        item.url = "/table#?type=phonetjf122|" + item.user + "|" + item.startDate + "|" + item.endDate;
                    }

                    #endregion

                    // Statements are joined with a leading space and no separator. The result
                    // written back is whatever resultvalue holds, including its default for types
                    // that computed nothing.
                    strUpdateSQL.Append(" update KeyDesktopPlan set ResultValue=" + item.resultvalue + " where ID=" + oDataRowViewItem["ID"].ToString());

                    listplanitem.Add(item);
                }
                catch (Exception ex)
                {
                }
            }


            // && binds tighter than ||, so this reads as (cvsent is "yes" and a user is selected)
            // or (the parameter is "1" and a user is selected). Without a selected user the extra
            // rows are never added.
            if (query.cvsent != null && query.cvsent == "yes" && query.seluser != 0 || GlobalView.GetOKRShowCVSentFlagParam() == "1" && (query.seluser!=0))
            {
                // Empty page PIDs are replaced with -888 so the "not in (...)" lists below always
                // contain at least one value. Otherwise the trailing comma is removed.
                if (prid.Trim() == "")
                {
                    prid = "-888";
                }
                else
                {
                    prid = prid.Substring(0, prid.Length - 1);
                }
                // Repeats the caller-scope, selected-user and department rules from the plan
                // query, applied here to the recommender column RA0188.
                var ob121 = "";
                if (this.user.UserID != -99)
                {
                    ob121 = ob121 + " and (RA0188=" + this.user.UserID + " or RA0188 in (select A0188 from A01 where "+ TWebUser.GetTableFilter("", "A01", this.user.UserID) + ")) ";
                }
                if (query.seluser != 0)
                {
                    ob121 += " and RA0188=" + query.seluser + " ";
                }
                else if (query.seldept != null && query.seldept != "")
                {
                    var strWhere = "";
                    foreach (var c in query.seldept.Split(','))
                    {
                        if (c.Trim() == "1")
                        {
                            strWhere = "";
                            break;
                        }
                        if (c.Trim() != "")
                        {
                            strWhere = strWhere + " Dept_Code like '" + c.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                    if (strWhere.Trim() != "")
                    {
                        strWhere = strWhere.Substring(0, strWhere.Length - 2);
                        ob121 += " and RA0188 in (select A0188 from A01 where " + strWhere + ")";
                    }
                }

                // Produces rows shaped like KeyDesktopPlan rows, so the loop below reads the same
                // column names. Each row has id 0, PlanType 1, LockFlag 1, PlanValue 0, the
                // selected user as A0188, PCustomer as CID, and the query's start and end as its
                // dates.
                strSQL = " select '' Remark,'' Dept_Code,1 LockFlag," + query.seluser + @" A0188, 0 id,ID PID,PCustomer CID,1 PlanType,isnull(PName,'') PName,0 PlanValue,0 ResultValue,'" + Convert.ToDateTime(query.start).ToString("yyyy-MM-dd") + @"' DateBegin,'" + Convert.ToDateTime(query.end).ToString("yyyy-MM-dd") + "' DateEnd from KeyProject where id not in (" + prid + ") and id in (select pid from KeyPR_Recommend where RA0188 in (" + query.seluser + ")) ";

                if (ob121.Trim() != "")
                {
                    strSQL = strSQL + ob121;
                }
                strSQL = strSQL + @" and pid not in (" + prid + ") and RDate Between '" + Convert.ToDateTime(query.start).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(query.end).ToString("yyyy-MM-dd") + " 23:59:59')";


                // oDataRowView now holds these extra rows, and the final count and page total are
                // taken from this view instead of the plan rows.
                oDataRowView = oDbOpr.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                // Applies the same page window to the extra rows. With page 2 and 50 per page,
                // extra rows 51 to 100 are appended after that page's plan rows.
                i = 0;
                i_end = 0;
                i_start = 0;
                i_end = query.page * query.paginate_by;
                i_start = i_end - query.paginate_by + 1;

                foreach (DataRowView oDataRowViewItem in oDataRowView)
                {
                    try
                    {
                        i += 1;
                        if (i < i_start)
                        {
                            continue;
                        }
                        if (i > i_end)
                        {
                            break;
                        }
                        var item = new planitem();
                        item.id = int.Parse(oDataRowViewItem["id"].ToString());
                        item.type = oDataRowViewItem["PlanType"].ToString();
                        item.user = int.Parse(oDataRowViewItem["A0188"].ToString());
                        item.username = GlobalView.GetChineseA0101byA0188(oDataRowViewItem["A0188"].ToString());
                        item.deptcode = oDataRowViewItem["Dept_Code"].ToString();
                        item.deptname = GlobalView.GetB01ContentByDeptCode(oDataRowViewItem["Dept_Code"].ToString());
                        item.planvalue = int.Parse(oDataRowViewItem["planvalue"].ToString());
                        item.startDate = oDataRowViewItem["DateBegin"].ToString();
                        item.endDate = oDataRowViewItem["DateEnd"].ToString();
                        item.pid = int.Parse(oDataRowViewItem["PID"].ToString());
                        // The project name is prefixed with "【非OKR】" to mark the row as having no
                        // plan. These items also get bd and function values, which the plan rows
                        // above do not.
                        item.pname = "【非OKR】" + GlobalProject.GetPNameByID(oDataRowViewItem["PID"].ToString());
                        item.remark = oDataRowViewItem["remark"].ToString();
                        item.bd = GlobalProject.GetBDUserName(oDataRowViewItem["PID"].ToString());
                        item.function = GlobalProject.GetFunctionName(oDataRowViewItem["PID"].ToString());
                        if (item.pid != 0)
                        {
                            item.cid = int.Parse(oDataRowViewItem["CID"].ToString());
                            item.cname = GlobalCompany.GetCNameByID(item.cid.ToString());
                        }
                        if (oDataRowViewItem["LockFlag"].ToString() == "1")
                        {
                            item.lockflag = "是";
                        }

                        #region 推荐

                        // Every extra row is PlanType 1, so its result is the user's
                        // recommendation count for the project over the whole query range.
                        if (item.type == "1")
                        {
                            strSQL = "select count(*) F1 from KeyPR_Recommend where PID=" + oDataRowViewItem["pid"].ToString() + " and RDate Between '" + Convert.ToDateTime(item.startDate).ToString("yyyy-MM-dd") + " 00:00:01' and '" + Convert.ToDateTime(item.endDate).ToString("yyyy-MM-dd") + " 23:59:59' and RA0188=" + item.user;
                            item.resultvalue = (int.Parse(oDbOpr.ExecuteScalar(strSQL).ToString()));
                            item.typename = "推荐客户";
                            item.url = "/table#?type=PlanRecommendTableDetail|" + item.user + "|" + item.startDate + "|" + item.endDate + "|" + item.pid;
                        }

                        #endregion

                        // Extra items are only listed. They have no entry in the update batch,
                        // since id 0 matches no plan row.
                        listplanitem.Add(item);
                    }
                    catch (Exception ex)
                    {
                    }
                }



            }

            // The batch runs only when at least one plan row on the page was processed without
            // throwing.
            if (strUpdateSQL.ToString() != "")
            {
                oDbOpr.ExecuteNonQuery(strUpdateSQL.ToString());
            }

            // count and pages come from whichever view was read last. When the extra-row block
            // ran, that is the unplanned recommendations; otherwise it is the plan rows. For
            // example, 120 rows at 50 per page give ceil(2.4) = 3 pages.
            var details = new desktop_plan_details { current = query.page, count = oDataRowView.Count, pages = int.Parse(Math.Ceiling(Convert.ToDouble(oDataRowView.Count) / Convert.ToDouble((query.paginate_by))).ToString()), details = listplanitem, pid = 0 };

            // The result is returned as object, so callers receive it untyped.
            return details;
        }
    }
}
