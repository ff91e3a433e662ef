/*
 * Builds and pages SQL Server queries over the KeyProject table for two lists: a project picker
 * used when adding to a project, and a list of projects marked open. Each method assembles a
 * SELECT string from the query parameters and a quick-filter clause, adding a permission clause
 * only when that filter is blank, then runs it through TDataAccess. The resulting DataView goes
 * back through the caller's ref parameter, so later pages can be cut from it without querying
 * again. Rows of the requested page become joborder_joborder objects through GlobalProject
 * helpers. On page 1 the total count is saved to QuickFilterMaster or to a per-user
 * KeyProjectCount column chosen by byfilter, and a BaseList with page, total and page count is
 * returned.
 */
using System;
using System.Collections.Generic;
using LsDataAccess;
using System.Linq;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Model;
using SelsaRio.Core;
using System.Data;
using System.Timers;
using System.IO.Ports;
using System.Web;
using System.Web.Services;
using SelsaRio.Logic;
using System.Security.Cryptography;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 获取项目列表(职位添加到项目用)
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <param name="strNowRowCount"></param>
        /// <param name="strOldSql"></param>
        /// <param name="blSqlChange"></param>
        /// <returns></returns>
        public BaseList<joborder_joborder> GetJobOrderListByAddToProject(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Returns one page of projects for the add-to-project picker. dv, strOldSql and
            // blSqlChange carry a cached result between calls. When the query runs, dv receives
            // the new view, strOldSql its SQL text and blSqlChange is set to true; otherwise the
            // view passed in is paged as it is. strNowRowCount holds the last count seen for the
            // byfilter counter and is updated in place.
            List<joborder_joborder> rst = new List<joborder_joborder>();

            // One data-access instance serves every query and update made in this call.
            TDataAccess mydatasrc = new TDataAccess();

            string strSql = "";
            // Receives the parsed candidate id. It stays 0 when candidate_id is missing, contains
            // a comma or does not parse as a long.
            long candidateId = 0;
            // The query is rebuilt and rerun when no view is cached, when page 1 is requested, or
            // when strOldSql is non-empty. Each run stores its SQL in strOldSql, so a caller that
            // passes that value back gets a fresh query on every page.
            if (dv == null || queryParams.page == 1
                || strOldSql != ("").ToString())
            {
                // The default result is capped at 50 rows and leaves out projects whose PStatus is
                // '-1'. Every later clause is appended as ' and ...', which depends on this WHERE
                // already being present.
                strSql = "select top 50 ID,PCustomer,PName,PStatus,LastUpdateDate,PCreateTime,PCustomerName from KeyProject where PStatus<>'-1'  ";

                if (!Convert.IsDBNull(queryParams.firstopen)
                    && queryParams.firstopen != null
                    && queryParams.firstopen != "")
                {
                    // When firstopen is set, the cap drops from 50 to 20 rows.
                    strSql = "select top 20 ID,PCustomer,PName,PStatus,LastUpdateDate,PCreateTime,PCustomerName from KeyProject where PStatus<>'-1'  ";
                    //=================继承那里进入的，排除已经有这个推荐人的项目
                    if (!Convert.IsDBNull(queryParams.candidate_id)
                    && queryParams.candidate_id != null
                    && queryParams.candidate_id != ""
                    && queryParams.candidate_id.IndexOf(",") < 0
                    && long.TryParse(queryParams.candidate_id, out candidateId))
                    {
                        // A single numeric candidate id excludes every project that already lists
                        // that id as RID in KeyProjectResume. The parsed long, not the raw string,
                        // is written into the SQL. Example: candidate_id "1024" adds 'ID not in
                        // (select PID ... where RID in (1024))', while "1024,2048" skips the
                        // clause entirely.
                        strSql = strSql + " and ID not in (select PID from KeyProjectResume where RID in (" + candidateId.ToString() + ")) ";
                        //===========================正在跟进的项目
                        if (queryParams.jobTitle__icontains == null)
                        {
                            // With no title search, the list is narrowed further to PStatus '0'
                            // projects among the 20 ProjectID values with the highest id in
                            // ZPSS1_Pro for the current user.
                            strSql = strSql + " and KeyProject.PStatus='0' and (KeyProject.ID in (select top 20 ProjectID from ZPSS1_Pro where A0188=" + user.UserID.ToString() + " order by id desc)) ";
                        }
                    }
                }
                else
                {
                    if (!Convert.IsDBNull(queryParams.candidate_id)
                    && queryParams.candidate_id != null
                    && queryParams.candidate_id != ""
                    && queryParams.candidate_id.IndexOf(",") < 0
                    && long.TryParse(queryParams.candidate_id, out candidateId))
                    {
                        // Outside the firstopen path, the same single-candidate exclusion applies
                        // on top of the 50-row cap, but without the status and recent-project
                        // narrowing.
                        strSql = strSql + " and ID not in (select PID from KeyProjectResume where RID in (" + candidateId.ToString() + ")) ";
                    }
                }
                if (!Convert.IsDBNull(queryParams.fromDashboard)
                    && queryParams.fromDashboard != null
                    && queryParams.fromDashboard == "true")
                {
                    // A dashboard request replaces the whole statement with a 10-row version,
                    // which drops any candidate exclusion added above. The filter and the ordering
                    // below are still appended to it.
                    strSql = "select top 10 ID,PCustomer,PName,PStatus,LastUpdateDate,PCreateTime,PCustomerName from KeyProject where PStatus<>'-1'  ";
                }
                string strFilter = "";

                // When firstopen is set, candidate_id is non-empty without a comma, and there is
                // no title search, neither a quick filter nor a permission clause is appended.
                // This matches the case above that adds the recent-project narrowing, though here
                // candidate_id does not need to parse as a long.
                if (!Convert.IsDBNull(queryParams.firstopen)
                    && queryParams.firstopen != null
                    && queryParams.firstopen != ""
                    && !Convert.IsDBNull(queryParams.candidate_id)
                    && queryParams.candidate_id != null
                    && queryParams.candidate_id != ""
                    && queryParams.candidate_id.IndexOf(",") < 0
                    && queryParams.jobTitle__icontains == null
                    )
                {

                }
                else
                {
                    // The quick filter built from the query parameters becomes the WHERE fragment.
                    // Only when it comes back blank is the permission clause built, so a non-empty
                    // quick filter replaces the permission check rather than adding to it.
                    strFilter = GetQuickFilterForAddToProject(queryParams);

                    //==加入权限
                    if (strFilter.Trim() == "")
                    {
                        // User id -99 gets no permission clause.
                        if (user.UserID != -99)
                        {

                            // A project is visible if the user, or anyone in the A01 rows selected
                            // by TWebUser.GetTableFilter for this user, is in its KeyProjectGroup.
                            // It is also visible if either of them created it, or if its Share
                            // flag is 1, with null counted as 0. The fragment returned by
                            // GetTableFilter is spliced in after 'and' in two places.
                            strFilter = strFilter + "" +

                                                " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") " +
                                                " or ID in (select PID from KeyProjectGroup " +
                                                " where A0188 in " +
                                                "(select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") " +
                                                ") "
                                                + " or PCreater=" + user.UserID.ToString()
                                                + " or PCreater in " +
                                                "(select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") " +
                                                " or isnull(KeyProject.Share,0)=1)" +
                                                "";
                        }
                    }
                    // Wrapping the fragment in parentheses keeps its internal 'or' terms inside
                    // the preceding 'and' conditions.
                    strSql = strSql + " and (" + strFilter + ") ";

                }

                // ordering names a UI field, and a leading '-' picks the other direction. The
                // mapping is not uniform: the plain lastUpdateDate sorts ascending, while for most
                // other keys the plain name sorts descending and the '-' form ascending. Several
                // keys add POrder as a tie-breaker.
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        if (queryParams.ordering == "lastUpdateDate") { strSql += " order by lastUpdateDate,POrder desc "; }
                        else if (queryParams.ordering == "-lastUpdateDate") { strSql += " order by lastUpdateDate desc,POrder desc "; }
                    }
                    else if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                    {
                        // dateAdded sorts on PCreateTime. The plain name gives newest first and
                        // '-dateAdded' gives oldest first.
                        if (queryParams.ordering == "dateAdded") { strSql += " order by PCreateTime desc"; }
                        else if (queryParams.ordering == "-dateAdded") { strSql += " order by PCreateTime  "; }
                    }
                    else if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName")
                    {
                        if (queryParams.ordering == "addedBy.chineseName") { strSql += " order by PCreater desc "; }
                        else if (queryParams.ordering == "-addedBy.chineseName") { strSql += " order by PCreater  "; }
                    }
                    else if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id")
                    {
                        if (queryParams.ordering == "client_id") { strSql += " order by PCustomer desc,POrder desc "; }
                        else if (queryParams.ordering == "-client_id") { strSql += " order by PCustomer,POrder "; }
                    }
                    else if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus")
                    {
                        if (queryParams.ordering == "jobStatus") { strSql += " order by PStatus desc,POrder desc "; }
                        else if (queryParams.ordering == "-jobStatus") { strSql += " order by PStatus,POrder "; }
                    }
                    else if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                    {
                        // city.name sorts on F2 with nulls mapped to an empty string, so null and
                        // empty values group together at one end.
                        if (queryParams.ordering == "city.name") { strSql += " order by isnull(F2,'') desc,POrder desc "; }
                        else if (queryParams.ordering == "-city.name") { strSql += " order by isnull(F2,''),POrder "; }
                    }
                    else if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                    {
                        if (queryParams.ordering == "function") { strSql += " order by A0204 desc,POrder desc "; }
                        else if (queryParams.ordering == "-function") { strSql += " order by A0204,POrder "; }
                    }
                    else if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle")
                    {
                        if (queryParams.ordering == "jobTitle") { strSql += " order by PName desc "; }
                        else if (queryParams.ordering == "-jobTitle") { strSql += " order by PName "; }
                    }
                    else if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count")
                    {
                        if (queryParams.ordering == "cvsent_count") { strSql += " order by ReCnt desc "; }
                        else if (queryParams.ordering == "-cvsent_count") { strSql += " order by ReCnt "; }
                    }
                    else if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount")
                    {
                        if (queryParams.ordering == "currentCount") { strSql += " order by CVCnt desc "; }
                        else if (queryParams.ordering == "-currentCount") { strSql += " order by CVCnt "; }
                    }
                    else if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count")
                    {
                        if (queryParams.ordering == "clientinterview_count") { strSql += " order by IV3Cnt desc "; }
                        else if (queryParams.ordering == "-clientinterview_count") { strSql += " order by IV3Cnt "; }
                    }
                    else if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count")
                    {
                        if (queryParams.ordering == "offersign_count") { strSql += " order by LYCnt desc "; }
                        else if (queryParams.ordering == "-offersign_count") { strSql += " order by LYCnt "; }
                    }
                    else if (queryParams.ordering == "porder" || queryParams.ordering == "-porder")
                    {
                        if (queryParams.ordering == "porder") { strSql += " order by POrder desc "; }
                        else if (queryParams.ordering == "-porder") { strSql += " order by POrder "; }
                    }
                    else if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant")
                    {
                        if (queryParams.ordering == "main_consultant") { strSql += " order by MainConsultant desc "; }
                        else if (queryParams.ordering == "-main_consultant") { strSql += " order by MainConsultant "; }
                    }
                    else
                    {
                        // Any unrecognised ordering value gets the same default as a null
                        // ordering: newest PCreateTime first for dashboard requests, otherwise
                        // latest lastUpdateDate first.
                        if (!Convert.IsDBNull(queryParams.fromDashboard)
                            && queryParams.fromDashboard != null
                            && queryParams.fromDashboard == "true")
                        {
                            strSql += " order by PCreateTime desc ";
                        }
                        else
                        {
                            strSql += " order by lastUpdateDate desc ";
                        }
                    }

                }
                else
                {
                    if (!Convert.IsDBNull(queryParams.fromDashboard)
                        && queryParams.fromDashboard != null
                        && queryParams.fromDashboard == "true")
                    {
                        strSql += " order by PCreateTime desc ";
                    }
                    else
                    {
                        strSql += " order by lastUpdateDate desc ";
                    }
                }

                // The plan lookup runs only on the firstopen path, and only when plantype is
                // given.
                if (!Convert.IsDBNull(queryParams.firstopen)
                    && queryParams.firstopen != null
                    && queryParams.firstopen != "")
                {
                    // Any exception inside this block is swallowed, whether from int.Parse on a
                    // non-numeric datetype or from the count query, and strSql then stays as built
                    // above.
                    try
                    {
                        if (queryParams.plantype != null && queryParams.plantype != "")
                        {
                            string sbegindate = "";
                            string senddate = "";
                            // datetype selects the date range. Values 1 and 2 use the month
                            // helpers, 3 and 4 the Sunday-to-Saturday helpers, and any other
                            // number gets the same range as 1.
                            int week = int.Parse(queryParams.datetype.ToString());
                            if (week == 1) //本月
                            {
                                GlobalView.GetMonthBeginEndDate(ref sbegindate, ref senddate);
                            }
                            else if (week == 2)//上月
                            {
                                GlobalView.GetPreMonthBeginEndDate(ref sbegindate, ref senddate);
                            }
                            else if (week == 3)
                            {
                                GlobalView.GetSundayAndSaturday(ref sbegindate, ref senddate);
                            }
                            else if (week == 4)
                            {
                                GlobalView.GetPreSundayAndSaturday(ref sbegindate, ref senddate);
                            }
                            else { GlobalView.GetMonthBeginEndDate(ref sbegindate, ref senddate); }

                            string sexistssql = "";
                            // Counts the KeyDesktopPlan rows for this user, plan type and exact
                            // begin and end date strings. Single quotes in plantype are doubled
                            // before the value is placed inside the quoted literal.
                            sexistssql = "select count(1) from KeyDesktopPlan where A0188=" + user.UserID.ToString() + " and PlanType='" + queryParams.plantype.Replace("'", "''") + "' and DateBegin='" + sbegindate + "' and DateEnd='" + senddate + "'";
                            // The scalar result is compared as text, so any count other than "0"
                            // switches the query to the plan list.
                            if (mydatasrc.ExecuteScalar(sexistssql).ToString() != "0")
                            {
                                // When a plan exists, the entire statement is replaced. The result
                                // is exactly the projects whose IDs appear in the matching plan
                                // rows, with a null PID read as 0. It has no row cap, no PStatus
                                // or permission filter and no ORDER BY, so rows come in whatever
                                // order the database returns.
                                strSql = "select ID,PCustomer,PName,PStatus,LastUpdateDate,PCreateTime,PCustomerName from KeyProject where ID in (select isnull(PID,0) PID from KeyDesktopPlan where A0188=" + user.UserID.ToString() + " and PlanType='" + queryParams.plantype.Replace("'", "''") + "' and DateBegin='" + sbegindate + "' and DateEnd='" + senddate + "')";
                            }
                        }
                    }
                    catch (Exception ex) { }
                }

                // The first table of the result becomes the cached view. strOldSql and blSqlChange
                // report this run back to the caller.
                dv = mydatasrc.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                strOldSql = strSql;
                blSqlChange = true;
            }

            int rowCount = dv.Count;

            // A page size of 0 defaults to 10 and is written back into queryParams, so the page
            // count computed at the end uses the same size.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int a = 0;
            int b = 0;
            int c = 0;

            // Page bounds are 1-based row positions. For page 3 at 10 per page, b = 30 and a = 21,
            // so rows 21 through 30 are taken. Page 0 or below makes b smaller than a, so the
            // first row already breaks the loop and the page is empty.
            b = queryParams.page * queryParams.paginate_by;
            a = b - queryParams.paginate_by + 1;

            string allid = "";

            // Walks the view from the start, counting rows in c, and stops as soon as the upper
            // bound is passed. The page's IDs are gathered into a comma-terminated string such as
            // "12,15,".
            foreach (DataRowView rv in dv)
            {
                c++;
                if (c >= a)
                {
                    if (c > b)
                    {
                        break;
                    }
                    allid = allid + rv["ID"].ToString() + ",";
                }
            }
            // The 1=2 condition returns no rows, only the ProjectID and folderid columns, so each
            // row conversion below receives an empty view with that schema.
            strSql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            DataView dvSC = mydatasrc.ExecuteWithQuery(strSql).Tables[0].DefaultView;


            // The counters are reset because the walk above left c at its stopping position.
            a = 0;
            b = 0;
            c = 0;
            b = queryParams.page * queryParams.paginate_by;
            a = b - queryParams.paginate_by + 1;
            foreach (DataRowView rv in dv)
            {
                c++;
                if (c >= a)
                {
                    if (c > b)
                    {
                        break;
                    }
                    // Each row on the page is converted with the current user id and the empty
                    // KeyProject_SC view.
                    rst.Add(GlobalProject.GetProjectInfoByDataRowViewByAddToProject(rv, user.UserID, dvSC));
                }
            }


            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Counts are saved only on page 1, so moving through later pages does not rewrite
            // them.
            if (dv == null || queryParams.page == 1)//第一页或者是第一次进来
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    // A saved quick filter gets the full result count, not the page size, stored
                    // in its CVCount.
                    strSql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    mydatasrc.ExecuteNonQuery(strSql);
                }
                else
                {
                    // Otherwise byfilter picks the behaviour. -8888 only records the count in
                    // strNowRowCount. Each listed code maps to one KeyProjectCount column of the
                    // current user's row: -8889 to F5, -8887 to F2, -8886 to F3, -8885 to F4,
                    // -7881 to F6, -7882 to F7, -7883 to F8 and -8884 to F9. Any other value does
                    // nothing.
                    if (queryParams.byfilter != -8889 && queryParams.byfilter != -8887 && queryParams.byfilter != -8886 && queryParams.byfilter != -8885
                        && queryParams.byfilter != -7881 && queryParams.byfilter != -7882 && queryParams.byfilter != -7883
                && queryParams.byfilter != -8884
                        )
                    {
                        if (queryParams.byfilter == -8888)
                        {
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else
                    {

                        if (queryParams.byfilter == -8889)
                        {
                            // The update runs only when the count has changed. For example,
                            // strNowRowCount "12" with 15 rows writes F5=15 and sets
                            // strNowRowCount to "15"; with 12 rows nothing is written.
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8887)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8885)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7881)
                        {
                            // The F6 to F8 cases compare against GlobalView's
                            // GlobalProjectCountF6, F7 and F8 rather than strNowRowCount, yet they
                            // still refresh strNowRowCount after writing.
                            if (GlobalView.GlobalProjectCountF6 != dv.Count)
                            {
                                strSql = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7882)
                        {
                            if (GlobalView.GlobalProjectCountF7 != dv.Count)
                            {
                                strSql = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7883)
                        {
                            if (GlobalView.GlobalProjectCountF8 != dv.Count)
                            {
                                strSql = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8884)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                }
            }
            // pages is the ceiling of total rows divided by page size. 45 rows at 10 per page
            // gives 4.5, rounded up to 5, and 0 rows gives 0 pages. current echoes the requested
            // page even when it lies beyond pages.
            BaseList<joborder_joborder> jobList = new BaseList<joborder_joborder>
            {
                current = queryParams.page,
                count = dv.Count,
                list = rst,
                pages =
                    int.Parse(
                        Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).
                            ToString())
            };
            return jobList;
        }

        /// <summary>
        /// 获取项目开放列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public BaseList<joborder_joborder> GetJobOrderListOpen(JoborderQueryMoreField queryParams
            , ref DataView dv, ref string strNowRowCount)
        {
            // Returns one page of projects marked as open, or null when GetProjectOpenFlagParam
            // returns "0", so callers must handle a null result. As in the picker, dv caches the
            // view between pages and strNowRowCount holds the last byfilter count. There is no
            // strOldSql here, so the query reruns only when dv is null or page is 1.
            if (GlobalView.GetProjectOpenFlagParam() == "0")
            {
                return null;
            }
            List<joborder_joborder> rst = new List<joborder_joborder>();

            TDataAccess mydatasrc = new TDataAccess();

            string strSql = "";
            if (dv == null || queryParams.page == 1)
            {
                // combegin is the opennet value to match: 1 normally, and 2 when
                // GetProjectOpenNetFlagParam returns "1". Because combegin is at least 1, rows
                // with a null opennet never match.
                int combegin = 1;

                if (GlobalView.GetProjectOpenNetFlagParam() == "1")
                {
                    combegin = 2;
                }

                // Unlike the picker query, this one has no row cap and selects the full set of
                // display columns. Nulls in the count and salary fields become 0, '0' or an empty
                // string.
                strSql = "select isnull(F1,'0') F1,isnull(basicSalaryFrom,0) basicSalaryFrom,isnull(basicSalaryEnd,0) basicSalaryEnd,isnull(F3,'0') F3,isnull(education,'') education,FT1,isnull(PCManager,'') PCManager,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt ,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend from KeyProject where PStatus<>'-1' and opennet is not null and isnull(opennet,0)=" + combegin.ToString() + " "; //完全开放
                if (!Convert.IsDBNull(queryParams.fromDashboard)
                    && queryParams.fromDashboard != null
                    && queryParams.fromDashboard == "true")
                {
                    // Dashboard requests use the same columns capped at 10 rows.
                    strSql = "select top 10 isnull(F1,'0') F1,isnull(basicSalaryFrom,0) basicSalaryFrom,isnull(basicSalaryEnd,0) basicSalaryEnd,isnull(F3,'0') F3,isnull(education,'') education,FT1,isnull(PCManager,'') PCManager,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt ,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend from KeyProject where PStatus<>'-1' and opennet is not null and isnull(opennet,0)=" + combegin.ToString() + " ";
                }


                // GetQuickFilterOpen supplies the filter. As in the picker, the permission clause
                // is built only when that filter is blank and the user id is not -99.
                string strFilter = GetQuickFilterOpen(queryParams);

                //==加入权限
                if (strFilter.Trim() == "")
                {
                    if (user.UserID != -99)
                    {
                        strFilter = strFilter + "" +
                                                " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") " +
                                                " or ID in (select PID from KeyProjectGroup " +
                                                " where A0188 in " +
                                                "(select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") " +
                                                ") "
                                                + " or PCreater=" + user.UserID.ToString()
                                                + " or PCreater in " +
                                                "(select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") " +
                                                " or isnull(KeyProject.Share,0)=1)" +
                                                "";
                    }
                }
                strSql = strSql + " and (" + strFilter + ") ";

                // Fewer keys are recognised here. lastUpdateDate and dateAdded work in both
                // directions, with dateAdded sorting on PBegin rather than PCreateTime. client_id,
                // jobStatus and function have only the plain form, so '-client_id' and other
                // unlisted values fall through to the default.
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        if (queryParams.ordering == "lastUpdateDate") { strSql += " order by lastUpdateDate,POrder desc "; }
                        else if (queryParams.ordering == "-lastUpdateDate") { strSql += " order by lastUpdateDate desc,POrder desc "; }

                    }
                    else if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                    {
                        if (queryParams.ordering == "dateAdded") { strSql += " order by PBegin desc"; }
                        else if (queryParams.ordering == "-dateAdded") { strSql += " order by PBegin  "; }
                    }
                    else if (queryParams.ordering == "client_id") { strSql += " order by PCustomer,POrder desc "; }
                    else if (queryParams.ordering == "jobStatus") { strSql += " order by PStatus,POrder desc "; }
                    else if (queryParams.ordering == "function") { strSql += " order by A0204,POrder desc "; }
                    else
                    {
                        if (!Convert.IsDBNull(queryParams.fromDashboard)
                            && queryParams.fromDashboard != null
                            && queryParams.fromDashboard == "true")
                        {
                            strSql += " order by PCreateTime desc ";

                        }
                        else
                        {
                            // The non-dashboard default puts the highest POrder first, then the
                            // newest PCreateTime.
                            strSql += " order by POrder desc,PCreateTime desc ";
                        }
                    }
                }
                else
                {
                    if (!Convert.IsDBNull(queryParams.fromDashboard)
                        && queryParams.fromDashboard != null
                        && queryParams.fromDashboard == "true")
                    {
                        strSql += " order by PCreateTime desc ";

                    }
                    else
                    {
                        strSql += " order by POrder desc,PCreateTime desc ";
                    }
                }
                // Unlike the picker, no SQL text or change flag is returned; dv alone carries the
                // cache.
                dv = mydatasrc.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }

            int rowCount = dv.Count;

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int a = 0;
            int b = 0;
            int c = 0;

            // The same 1-based window applies here: page 2 at 10 per page takes rows 11 through
            // 20.
            b = queryParams.page * queryParams.paginate_by;
            a = b - queryParams.paginate_by + 1;
            foreach (DataRowView rv in dv)
            {
                c++;
                if (c >= a)
                {
                    if (c > b)
                    {
                        break;
                    }
                    // Rows are converted with the open-list converter, which takes only the row.
                    rst.Add(GlobalProject.GetProjectInfoByDataRowViewOpen(rv));
                }
            }


            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Counts are saved as in the picker method, except that -8884 is not among the mapped
            // codes here. It therefore takes the first branch and writes nothing.
            if (dv == null || queryParams.page == 1)//第一页或者是第一次进来
            {

                if (queryParams.QuickFilterMasterID != 0)
                {
                    strSql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    mydatasrc.ExecuteNonQuery(strSql);
                }
                else
                {
                    if (queryParams.byfilter != -8889 && queryParams.byfilter != -8887 && queryParams.byfilter != -8886 && queryParams.byfilter != -8885
                        && queryParams.byfilter != -7881 && queryParams.byfilter != -7882 && queryParams.byfilter != -7883
                        )
                    {
                        if (queryParams.byfilter == -8888)
                        {
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else
                    {

                        if (queryParams.byfilter == -8889)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8887)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8885)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7881)
                        {
                            if (GlobalView.GlobalProjectCountF6 != dv.Count)
                            {
                                strSql = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7882)
                        {
                            if (GlobalView.GlobalProjectCountF7 != dv.Count)
                            {
                                strSql = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7883)
                        {
                            if (GlobalView.GlobalProjectCountF8 != dv.Count)
                            {
                                strSql = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                mydatasrc.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                }
            }

            // The page count is rounded up as in the picker: 21 rows at 10 per page gives 3 pages.
            BaseList<joborder_joborder> jobList = new BaseList<joborder_joborder>
            {
                current = queryParams.page,
                count = dv.Count,
                list = rst,
                pages =
                    int.Parse(
                        Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).
                            ToString())
            };

            return jobList;
        }


    }
}
