/*
 * Builds paged candidate lists for desktop views and a contact view. Each method assembles SQL
 * text, runs it through a new TDataAccess instance and turns rows of the returned DataView into
 * basic_candidate objects with GlobalCandidate helpers. The three desktop methods choose a query
 * by queryParams.guarantee first and then intendWork, narrow it by the current user unless the
 * user id is -99, and cut out the requested page in memory. The contact method pages in SQL when
 * GlobalView.GlobalSqlServerVer() returns 2005; otherwise it loads the whole result into the
 * caller's ref DataView and pages that in memory. On page one it also writes the total count back
 * to the database and caches it in GlobalView fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Security.Cryptography;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 简历库简历相关的各种查询和操作的逻辑层类
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 上墙视图各查询
        /// </summary>
        public Object GetQueryListForDesktop(QueryParams queryParams)
        {
            // Returns null instead of a page object when the offer report flag param is "1", the
            // user id is not -99 and TWebUser.HaveRight grants "260170" to the current user, so
            // callers must handle a null result.
            if(GlobalView.GetOfferReportFlagParam()=="1" && user.UserID!=-99 && TWebUser.HaveRight("260170",user.UserID))
            {
                return null;
            }
            DataView dv = null;
            List<basic_candidate> candidateList = new List<basic_candidate>();
            LsDataAccess.LsDataAccessInterFace DbHelperSQL = new LsDataAccess.TDataAccess();
            String sql = "";

            // guarantee is tested before intendWork, so when both are 1 only this query runs. It
            // selects rows with the listed LYStatus codes whose WorkDate1 is set and no more than
            // 200 days before getdate(), and whose WorkDate2 is still null, newest WorkDate1
            // first.
            if (queryParams.guarantee == 1) //试用期保证
            {
                // User id -99 gets no lastuser restriction and sees every matching row.
                if (user.UserID == -99)
                {
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                                  "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                                  "where keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                                  " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc ";
                }
                else
                {
                    // With GetDesktopFlag1Param "1", only rows whose lastuser is the current user
                    // are listed. Otherwise rows are also listed when their lastuser is among the
                    // A0188 values of A01 rows that pass the TWebUser.GetTableFilter condition for
                    // this user.
                    if (GlobalView.GetDesktopFlag1Param() == "1")
                    {
                        sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                            "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                            "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " ) and keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                            " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc";
                    }
                    else
                    {
                        sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                            "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                            "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                            " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc";
                    }
                }
            }
            else if (queryParams.intendWork == 1)//无固定意向结果
            {
                // The intendWork query adds status '77', keeps only rows whose WorkDate2 is set
                // and no more than 200 days old, and does not require WorkDate2 to be null.
                // WorkDate2 is aliased as WorkDate1, so GetBasicCandidateByDataRowViewForDesktop
                // reads it from the same column name the guarantee query uses. The qualified
                // keyproject_ly.WorkDate1 in order by names the table column, so rows are still
                // sorted by that column and not by the alias.
                if (user.UserID == -99)
                {
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                     "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                    "where keyproject_ly.LYStatus in ('68','7','77') and " +
                     " keyproject_ly.WorkDate2 is not null and " +
                     " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                }
                else
                {
                    // Same choice as in the guarantee branch: "1" restricts rows to the current
                    // user's own lastuser rows, and any other value also admits the users matched
                    // through A01.
                    if (GlobalView.GetDesktopFlag1Param() == "1")
                    {
                        sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                       "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                      "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " ) and keyproject_ly.LYStatus in ('68','7','77') and " +
                       " keyproject_ly.WorkDate2 is not null and " +
                       " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                    }
                    else
                    {
                        sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                            "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                           "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and keyproject_ly.LYStatus in ('68','7','77') and " +
                            " keyproject_ly.WorkDate2 is not null and " +
                            " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                    }
                }
            }
            // The full result is loaded into memory, and dv.Count below is the total across all
            // pages.
            dv = DbHelperSQL.ExecuteWithQuery(sql).Tables[0].DefaultView;            
            int a = dv.Count;

            int startIndex = 0;
            int endIndex = 0;
            int i = 0;

            // Pages are numbered from 1 and both bounds are 1-based and inclusive. For example,
            // page 3 with paginate_by 10 gives endIndex 30 and startIndex 21, so rows 21 to 30 are
            // kept.
            endIndex = queryParams.page * queryParams.paginate_by;
            startIndex = endIndex - queryParams.paginate_by + 1;

            i = 0;

            // i counts every row, including rows whose conversion throws. Such rows are dropped
            // without notice but still use a slot, so a page can hold fewer than paginate_by
            // entries.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    i++;
                    if (i < startIndex)
                        continue;

                    if (i > endIndex)
                        break;

                    candidateList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForDesktop(dr));

                }
                catch (Exception ex)
                {}
            }

            // The default of 10 is applied only after the loop, so it affects only the pageCount
            // division. With paginate_by 0 the bounds above are endIndex 0 and startIndex 1, so
            // the loop breaks on the first row and entityList is empty.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // pageCount is the ceiling of recordCount divided by paginate_by. For example, 45 rows
            // at 10 per page give 4.5, which rounds up to 5.
            return new { PageNo = queryParams.page, recordCount = dv.Count, entityList = candidateList, pageCount = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }

        /// <summary>
        /// Runs the same two queries and in-memory paging as GetQueryListForDesktop, but takes
        /// QueryParamsMoreField and has no early null return. A user other than -99 always gets the
        /// wider filter that admits A01-matched lastusers, whatever GetDesktopFlag1Param returns.
        /// </summary>
        public Object GetQueryListForDesktopMoreField(QueryParamsMoreField queryParams)
        {
            DataView dv = null;
            List<basic_candidate> candidateList = new List<basic_candidate>();
            LsDataAccess.LsDataAccessInterFace DbHelperSQL = new LsDataAccess.TDataAccess();
            String sql = "";

            if (queryParams.guarantee == 1) //试用期保证
            {
                // User id -99 sees all rows that match the guarantee conditions.
                if (user.UserID == -99)
                {
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                                  "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                                  "where keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                                  " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc ";
                }
                else
                {

                        // There is no GetDesktopFlag1Param check here, so the A01 subquery built
                        // by GetTableFilter is always part of the condition.
                        sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                            "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                            "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                            " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc";
                }
            }
            else if (queryParams.intendWork == 1)//无固定意向结果
            {
                if (user.UserID == -99)
                {
                    // WorkDate2 is aliased as WorkDate1 for the row converter. Sorting still uses
                    // the table's own WorkDate1 column.
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                     "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                    "where keyproject_ly.LYStatus in ('68','7','77') and " +
                     " keyproject_ly.WorkDate2 is not null and " +
                     " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                }
                else
                {
                        sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                            "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                           "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and keyproject_ly.LYStatus in ('68','7','77') and " +
                            " keyproject_ly.WorkDate2 is not null and " +
                            " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                }
            }
            // The whole result set is held in memory and paged below.
            dv = DbHelperSQL.ExecuteWithQuery(sql).Tables[0].DefaultView;
            int a = dv.Count;

            int startIndex = 0;
            int endIndex = 0;
            int i = 0;

            // For example, page 1 with paginate_by 20 gives bounds 1 and 20, so the first twenty
            // rows are kept.
            endIndex = queryParams.page * queryParams.paginate_by;
            startIndex = endIndex - queryParams.paginate_by + 1;

            i = 0;

            // Rows that throw during conversion are skipped but still counted in i.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    i++;
                    if (i < startIndex)
                        continue;

                    if (i > endIndex)
                        break;

                    candidateList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForDesktop(dr));

                }
                catch (Exception ex)
                { }
            }

            // The default of 10 only keeps the pageCount division below from being by zero.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // recordCount is the total of all matched rows, not the size of entityList.
            return new { PageNo = queryParams.page, recordCount = dv.Count, entityList = candidateList, pageCount = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }

        /// <summary>
        /// Returns the boxed int 0, not a page object, when GetHRAndSelfLoginFlagParam is "0".
        /// Otherwise it behaves like GetQueryListForDesktopMoreField: users other than -99 always
        /// get the combined lastuser-or-A01 filter.
        /// </summary>
        public Object GetQueryListForDesktopOpen(QueryParams queryParams)
        {
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
                return 0;

            DataView dv = null;
            List<basic_candidate> candidateList = new List<basic_candidate>();
            LsDataAccess.LsDataAccessInterFace DbHelperSQL = new LsDataAccess.TDataAccess();
            String sql = "";

            if (queryParams.guarantee == 1) //试用期保证
            {
                if (user.UserID == -99)
                {
                    // User id -99 is not filtered by lastuser.
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                                  "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                                  "where keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                                  " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc ";
                }
                else
                {
                    // The own-rows-or-A01-subquery condition is applied unconditionally for users
                    // other than -99.
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName " +
                        "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                         "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and " +
                        " datediff(day,keyproject_ly.WorkDate1,getdate())<=200 and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1 desc";
                }
            }
            else if (queryParams.intendWork == 1)//无固定意向结果
            {
                if (user.UserID == -99)
                {
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                     "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                    "where keyproject_ly.LYStatus in ('68','7','77') and " +
                     " keyproject_ly.WorkDate2 is not null and " +
                     " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                }
                else
                {
                    // The date filter uses WorkDate2 within 200 days, and the result exposes it
                    // under the WorkDate1 alias.
                    sql = "select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName " +
                       "from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID " +
                      "where (keyproject_ly.lastuser=" + user.UserID.ToString() + " or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and keyproject_ly.LYStatus in ('68','7','77') and " +
                       " keyproject_ly.WorkDate2 is not null and " +
                       " datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1 desc";
                }
            }
            dv = DbHelperSQL.ExecuteWithQuery(sql).Tables[0].DefaultView;
            int a = dv.Count;

            int startIndex = 0;
            int endIndex = 0;
            int i = 0;

            // The bounds are 1-based and inclusive, as in the other desktop methods.
            endIndex = queryParams.page * queryParams.paginate_by;
            startIndex = endIndex - queryParams.paginate_by + 1;

            i = 0;

            // The loop stops at the first row past endIndex, so later rows are never converted.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    i++;
                    if (i < startIndex)
                        continue;

                    if (i > endIndex)
                        break;

                    candidateList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForDesktop(dr));

                }
                catch (Exception ex)
                { }
            }

            // The fallback of 10 applies only to the pageCount calculation.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // pageCount rounds up; for example, 21 rows at 10 per page give 3 pages.
            return new { PageNo = queryParams.page, recordCount = dv.Count, entityList = candidateList, pageCount = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }

        /// <summary>
        /// Lists active ZPResumeInfo rows that match GetQuickFilter(queryParams) and whose F4 is a
        /// KeyCustomer cname with customertype 1. A0101 is returned joined with ' at ' and F4. dv
        /// is owned by the caller and reused across calls on the non-2005 path, so callers keep the
        /// same DataView variable between page requests.
        /// </summary>
        public Object GetQueryListForContact(QueryParams queryParams, ref DataView dv)
        {
            List<basic_candidate> candidateList = new List<basic_candidate>();
            LsDataAccess.LsDataAccessInterFace DbHelperSQL = new LsDataAccess.TDataAccess();
            String sql = "";

            // This branch always returns, so the code after it runs only when the reported version
            // is not 2005.
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                int rowFrom = 0;
                int rowTo = 0;

                // The bounds are inclusive for the BETWEEN below. For example, page 2 with
                // paginate_by 25 gives rowFrom 26 and rowTo 50.
                rowTo = queryParams.page * queryParams.paginate_by;
                rowFrom = rowTo - queryParams.paginate_by + 1;

                String orderBy = "A0117 desc ";
                // row_number numbers the whole filtered set by A0117 descending, the same order
                // the non-2005 path uses.
                sql = "select ID,A0101 +' at ' +F4 A0101,row_number() over(order by " + orderBy + ") as rowNum from ZPResumeInfo where active =1 ";
                String pagedFilter = "";
                pagedFilter = GetQuickFilter(queryParams);
                // An empty filter is replaced by 1=1 so that " and (" + filter + " and f4 ..."
                // still forms a valid condition.
                if (pagedFilter.Trim() == "")
                {
                    pagedFilter = "1=1";
                }

                sql = sql + " and (" + pagedFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";
                // The filtered query is wrapped in a CTE, and every returned row carries rowcnt,
                // the count of the whole filtered set. The total is therefore available without a
                // second query.
                sql = "with tmp as(" + sql + ")select *,(select count(1) from tmp) rowcnt from tmp where rowNum Between " + rowFrom.ToString() + " and " + rowTo.ToString();

                dv = DbHelperSQL.ExecuteWithQuery(sql).Tables[0].DefaultView;

                int rowCount = 0;
                // rowCount is read from the first returned row. When the page has no rows,
                // including a page past the last one, it stays 0 and recordCount is reported as 0.
                if (dv.Count > 0)
                {
                    rowCount = int.Parse(dv[0]["rowcnt"].ToString());
                }

                // The SQL has already limited the rows to this page, so every row is converted
                // without index checks.
                foreach (DataRowView dr in dv)
                {
                    try
                    {
                        candidateList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForContact(dr));
                    }
                    catch (Exception ex)
                    { }
                }

                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }

                // The count bookkeeping runs only for page 1, so later pages never write counts.
                if (dv == null || queryParams.page == 1)
                {
                    // A saved filter ID that is not 0 gets its CVCount set to the total. This
                    // happens only when the page returned rows, because rowCount would otherwise
                    // be 0.
                    if (queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                    {
                        sql = "update QuickResumeFilterMaster set CVCount=" + rowCount.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                        DbHelperSQL.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        // With no saved filter ID, byfilter -8889, -8887 and -8886 each write the
                        // total to their own column in the current user's KeyCVCount8889 row. The
                        // write happens only when the cached GlobalView value differs, and the
                        // cache is then updated, so repeated loads with an unchanged total skip
                        // the database write.
                        if (queryParams.QuickResumeFilterMasterID == 0 && (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886) && dv.Count > 0)
                        {
                            if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != rowCount)
                            {
                                sql = "update KeyCVCount8889 set CVCount=" + rowCount.ToString() + " where A0188=" + user.UserID.ToString();
                                DbHelperSQL.ExecuteNonQuery(sql);
                                GlobalView.Flag8889CVCount = rowCount;
                            }
                            else if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != rowCount)
                            {
                                sql = "update KeyCVCount8889 set ContactCount=" + rowCount.ToString() + " where A0188=" + user.UserID.ToString();
                                DbHelperSQL.ExecuteNonQuery(sql);
                                GlobalView.GlobalContactCount = rowCount;
                            }
                            else if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != rowCount)
                            {
                                sql = "update KeyCVCount8889 set ColdCallCount=" + rowCount.ToString() + " where A0188=" + user.UserID.ToString();
                                DbHelperSQL.ExecuteNonQuery(sql);
                                GlobalView.GlobalColdCallCount = rowCount;
                            }
                        }
                        else if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888 && dv.Count > 0)
                        {
                            GlobalView.Flag8888CVCount = rowCount;
                        }
                    }
                }

                // pageCount is derived from rowcnt, the total in the database, not from the rows
                // returned for this page.
                return new { PageNo = queryParams.page, recordCount = rowCount, entityList = candidateList, pageCount = int.Parse(Math.Ceiling(Convert.ToDouble(rowCount) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
            }

            // The query runs only when the caller passes a null dv or asks for page 1. Later pages
            // reuse the DataView kept from an earlier call, so a changed filter takes effect only
            // after page 1 is requested again.
            if (dv == null || queryParams.page == 1) //只分页取一次                 
            {
                sql = "select ID,A0101 +' at ' +F4 A0101 from ZPResumeInfo where active =1 ";//ZPResumeInfo
                String filter = "";
                filter = GetQuickFilter(queryParams);
                // 1=1 keeps the combined condition valid when GetQuickFilter yields only
                // whitespace.
                if (filter.Trim() == "")
                {
                    filter = "1=1";
                }

                sql = sql + " and (" + filter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) "; //and customertype = 1  目标客户

                #region orderby

                // Sorting by A0117 descending gives the same row order as the row_number numbering
                // in the 2005 path.
                sql += " order by ZPResumeInfo.A0117 desc";

                #endregion
                // The full filtered result is loaded into the caller's DataView, and later pages
                // are cut from it.
                dv = DbHelperSQL.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }
            int a = dv.Count;

            int startIndex = 0;
            int endIndex = 0;
            int i = 0;

            // The paging uses inclusive 1-based bounds. For example, page 2 at 10 per page keeps
            // rows 11 to 20 of the cached view.
            endIndex = queryParams.page * queryParams.paginate_by;
            startIndex = endIndex - queryParams.paginate_by + 1;

            i = 0;

            // Rows whose conversion throws are left out but still advance i.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    i++;
                    if (i < startIndex)
                        continue;

                    if (i > endIndex)
                        break;
                    candidateList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForContact(dr));

                }
                catch (Exception ex)
                { }
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Unlike the 2005 path, these updates have no row-count condition, so a total of 0 is
            // also written and cached.
            if (dv == null || queryParams.page == 1)
            {

                #region  记录 cvcount

                // The saved filter's CVCount is set to dv.Count, the size of the whole cached
                // result.
                if (queryParams.QuickResumeFilterMasterID != 0)
                {
                    sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                    DbHelperSQL.ExecuteNonQuery(sql);
                }
                else
                {
                    // Each byfilter value updates its own KeyCVCount8889 column and the matching
                    // GlobalView cache, and only when the cached value differs from the new total.
                    if (queryParams.QuickResumeFilterMasterID == 0 && (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886))
                    {
                        if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != dv.Count )
                        {
                            sql = "update KeyCVCount8889 set CVCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            DbHelperSQL.ExecuteNonQuery(sql);
                            GlobalView.Flag8889CVCount = dv.Count;
                        }
                        else if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != dv.Count )
                        {
                            sql = "update KeyCVCount8889 set ContactCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            DbHelperSQL.ExecuteNonQuery(sql);
                            GlobalView.GlobalContactCount = dv.Count;
                        }
                        else if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != dv.Count)
                        {
                            sql = "update KeyCVCount8889 set ColdCallCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            DbHelperSQL.ExecuteNonQuery(sql);
                            GlobalView.GlobalColdCallCount = dv.Count;
                        }
                    }
                    else if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        GlobalView.Flag8888CVCount=dv.Count;
                    }
                }

                #endregion
            }
            // recordCount and pageCount come from the full cached DataView, so they stay the same
            // across the pages served from one cached query.
            return new { PageNo = queryParams.page, recordCount = dv.Count, entityList = candidateList, pageCount = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
        }
    }
}
