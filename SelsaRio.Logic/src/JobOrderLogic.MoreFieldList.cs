/*
 * Builds one page of job orders (rows of KeyProject) with their extra display fields for the
 * signed-in user, and keeps the full result between calls. GetJobOrderListMoreField first decides
 * whether the DataView passed in by ref can be reused, by comparing the caller's last SQL with the
 * SQL stored for the user in KeyLastSql. If it cannot, the method builds a SELECT from the
 * visibility filter, the requested ordering and the first-open or dashboard limits, runs it and
 * saves the new SQL. It then cuts the requested page out of the view, loads the user's
 * KeyProject_SC rows for just those IDs, and turns each page row into a joborder_joborder through
 * GlobalProject. On the first page it also writes the total row count back to QuickFilterMaster or
 * KeyProjectCount, then returns the page with its totals.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using LsDataAccess;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Callers keep dv, strNowRowCount and strOldSql between requests and pass them back by
        /// ref. dv holds every matching row, strOldSql the SQL that produced it, and strNowRowCount
        /// the last total recorded for the count tables, so later pages reuse them without querying
        /// again. blSqlChange is only ever set to true here, and only when the query is rebuilt.
        /// </summary>
        public BaseList<joborder_joborder> GetJobOrderListMoreField(JoborderQuery queryParams, ref DataView dv,ref string strNowRowCount,ref string strOldSql,ref bool blSqlChange)
        {
            List<joborder_joborder> jlJoborderList = new List<joborder_joborder>();
            LsDataAccess.TDataAccess dbLs = new LsDataAccess.TDataAccess();
            string sql = "";
            string tt = "";
            // Reads the SQL saved for this user under ModuleID 2, which is the value the previous
            // rebuild stored at the end of the branch below.
            tt = "select sql from KeyLastSql where ModuleID=2 and A0188=" + (user.UserID).ToString();
            object DS1Temp = dbLs.ExecuteScalar(tt);
            // A missing row comes back as null and a NULL column as DBNull, and both become an
            // empty string so the ToString comparison below always has a value to work on.
            if ((System.Convert.IsDBNull(DS1Temp) || (DS1Temp == null)))
            {
                DS1Temp = "";
            }


            // The query is rebuilt when there is no cached view, on page 1, or when the saved SQL
            // differs from the caller's strOldSql, which happens when another call for the same
            // user stored a different query. In every other case the page is taken from the cached
            // view.
            if ((dv == null) || queryParams.page == 1 || strOldSql != DS1Temp.ToString())
            {
                // The default query returns every project whose PStatus is not '-1'. Its columns
                // come from ShowFieldsMoreField, and each later clause is appended to this string.
                sql = "select " + ShowFieldsMoreField + " from KeyProject where PStatus<>'-1'  ";
                if ((!(System.Convert.IsDBNull(queryParams.firstopen)) && queryParams.firstopen != null && queryParams.firstopen != ""))
                {
                    // firstopen limits the result to the top 20 rows under whichever ordering is
                    // chosen below.
                    sql = "select top 20 " + ShowFieldsMoreField + " from KeyProject where PStatus<>'-1'  ";
                    long candidateId;
                    // The candidate exclusion applies only to a single ID. A value containing a
                    // comma, or one that does not parse as a long, is ignored rather than
                    // rejected, and the parsed number, not the raw text, goes into the SQL.
                    if ((!(System.Convert.IsDBNull(queryParams.candidate_id)) && queryParams.candidate_id != null && queryParams.candidate_id != "" && queryParams.candidate_id.IndexOf(",") < 0 && long.TryParse(queryParams.candidate_id.Trim(), out candidateId)))
                    {
                        // Drops the projects that KeyProjectResume already links to that
                        // candidate.
                        sql += " and ID not in (select PID from KeyProjectResume where RID in (" + candidateId.ToString() + ")) ";
                    }


                }
                if ((!(System.Convert.IsDBNull(queryParams.fromDashboard)) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
                {
                    // fromDashboard replaces the whole statement, so it also discards the top 20
                    // limit and any candidate exclusion added above.
                    sql = "select top 10 " + ShowFieldsMoreField + " from KeyProject where PStatus<>'-1'  ";
                }


                string QuickFilter = "";
                // GetQuickFilterMoreField supplies the condition for the chosen filter. An empty
                // result here means no filter condition applies.
                QuickFilter = GetQuickFilterMoreField(queryParams);
                // With no filter condition, users other than -99 see only these projects: those in
                // their own KeyProjectGroup rows, those grouped to or created by users that
                // TWebUser.GetTableFilter admits from A01, those they created themselves, and
                // those with Share set to 1.
                if (QuickFilter.Trim() == "" && user.UserID != -99)
                {
                    QuickFilter += " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                // The condition is wrapped in parentheses so its internal OR terms stay bound
                // together under the preceding PStatus and candidate conditions.
                sql += " and (" + QuickFilter + ") ";
                // blOrdered turns the ordering checks below into a chain: only the first key that
                // matches appends an ORDER BY, and if none matches, the default at the end is
                // used. ordering names a sort key, and a leading minus selects the other
                // direction.
                bool blOrdered = false;
                if ((queryParams.ordering != null))
                {
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        // For lastUpdateDate the bare key sorts ascending and the minus form
                        // descending, with POrder descending as the tiebreaker in both cases.
                        if ((queryParams.ordering == "lastUpdateDate"))
                        {
                            sql += " order by lastUpdateDate,POrder desc ";
                        }
                        else if ((queryParams.ordering == "-lastUpdateDate"))
                        {
                            sql += " order by lastUpdateDate desc,POrder desc ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                    {
                        // Here the directions are the other way round: dateAdded sorts PCreateTime
                        // descending and -dateAdded sorts it ascending.
                        if ((queryParams.ordering == "dateAdded"))
                        {
                            sql += " order by PCreateTime desc";
                        }
                        else if ((queryParams.ordering == "-dateAdded"))
                        {
                            sql += " order by PCreateTime  ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName")
                    {
                        if ((queryParams.ordering == "addedBy.chineseName"))
                        {
                            // Sorting by creator name uses the PCreater column, which the
                            // visibility filter compares with user IDs, so rows are grouped by
                            // creator value rather than ordered alphabetically by name.
                            sql += " order by PCreater desc ";
                        }
                        else if ((queryParams.ordering == "-addedBy.chineseName"))
                        {
                            sql += " order by PCreater  ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id")
                    {
                        // From here on, the bare key sorts descending and the minus form
                        // ascending. Some keys add POrder as a tiebreaker in the same direction.
                        if ((queryParams.ordering == "client_id"))
                        {
                            sql += " order by PCustomer desc,POrder desc ";
                        }
                        else if ((queryParams.ordering == "-client_id"))
                        {
                            sql += " order by PCustomer,POrder ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus")
                    {
                        if ((queryParams.ordering == "jobStatus"))
                        {
                            sql += " order by PStatus desc,POrder desc ";
                        }
                        else if ((queryParams.ordering == "-jobStatus"))
                        {
                            sql += " order by PStatus,POrder ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                    {
                        if ((queryParams.ordering == "city.name"))
                        {
                            // isnull turns NULL values in F2 into an empty string, so they sort
                            // together with the blank ones.
                            sql += " order by isnull(F2,'') desc,POrder desc ";
                        }
                        else if ((queryParams.ordering == "-city.name"))
                        {
                            sql += " order by isnull(F2,''),POrder ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                    {
                        if ((queryParams.ordering == "function"))
                        {
                            sql += " order by A0204 desc,POrder desc ";
                        }
                        else if ((queryParams.ordering == "-function"))
                        {
                            sql += " order by A0204,POrder ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle")
                    {
                        if ((queryParams.ordering == "jobTitle"))
                        {
                            sql += " order by PName desc ";
                        }
                        else if ((queryParams.ordering == "-jobTitle"))
                        {
                            sql += " order by PName ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count")
                    {
                        if ((queryParams.ordering == "cvsent_count"))
                        {
                            // The count keys sort on the ReCnt, CVCnt, IV3Cnt and LYCnt columns
                            // alone, with no tiebreaker, so rows with equal counts have no fixed
                            // order among themselves.
                            sql += " order by ReCnt desc ";
                        }
                        else if ((queryParams.ordering == "-cvsent_count"))
                        {
                            sql += " order by ReCnt ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount")
                    {
                        if ((queryParams.ordering == "currentCount"))
                        {
                            sql += " order by CVCnt desc ";
                        }
                        else if ((queryParams.ordering == "-currentCount"))
                        {
                            sql += " order by CVCnt ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count")
                    {
                        if ((queryParams.ordering == "clientinterview_count"))
                        {
                            sql += " order by IV3Cnt desc ";
                        }
                        else if ((queryParams.ordering == "-clientinterview_count"))
                        {
                            sql += " order by IV3Cnt ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count")
                    {
                        if ((queryParams.ordering == "offersign_count"))
                        {
                            sql += " order by LYCnt desc ";
                        }
                        else if ((queryParams.ordering == "-offersign_count"))
                        {
                            sql += " order by LYCnt ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "porder" || queryParams.ordering == "-porder")
                    {
                        if ((queryParams.ordering == "porder"))
                        {
                            sql += " order by POrder desc ";
                        }
                        else if ((queryParams.ordering == "-porder"))
                        {
                            sql += " order by POrder ";
                        }
                        blOrdered = true;
                    }
                }




                if ((!blOrdered && queryParams.ordering != null))
                {
                    if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant")
                    {
                        if ((queryParams.ordering == "main_consultant"))
                        {
                            // main_consultant sorts on the MainConsultant column alone, with no
                            // tiebreaker.
                            sql += " order by MainConsultant desc ";
                        }
                        else if ((queryParams.ordering == "-main_consultant"))
                        {
                            sql += " order by MainConsultant ";
                        }
                        blOrdered = true;
                    }
                }



                // When no ordering key was recognised, dashboard lists show the most recently
                // created projects first, and other lists show the most recently updated ones,
                // with ties broken by POrder descending.
                if (!blOrdered)
                {
                    if ((!(System.Convert.IsDBNull(queryParams.fromDashboard)) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
                    {
                        sql += " order by PCreateTime desc ";
                    }
                    else
                    {
                        sql += " order by lastUpdateDate desc,POrder desc ";
                    }
                }
                // The whole result set is loaded once and kept in dv. Later pages are cut from it
                // in memory rather than fetched again by SQL.
                dv = dbLs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                strOldSql = sql;
                tt = "";
                // Replaces the user's saved row under ModuleID 2 with the new SQL in one batch.
                // Single quotes are doubled so the SQL can sit inside a string literal. The next
                // call compares against this value at the top of the method.
                tt = "delete from KeyLastSql where ModuleID=2 and A0188=" + (user.UserID).ToString();
                tt += " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + (user.UserID).ToString() + ",2,'" + sql.Replace("'", "''") + "')";
                dbLs.ExecuteNonQuery(tt);
                blSqlChange = true;
            }
            // A page size of 0 falls back to 10, which also keeps the division used for the page
            // count away from zero.
            if ((queryParams.paginate_by == 0))
            {
                queryParams.paginate_by = 10;
            }
            int nowStartCount = 0;
            int nowEndCount = 0;
            int i = 0;
            DataView dvTemp = null;
            string IDs = "";
            // Rows are numbered from 1, so page p with n rows per page covers rows (p-1)*n+1 to
            // p*n. For example, page 3 at 10 per page covers rows 21 to 30, and the loop stops at
            // row 31. A page past the end leaves IDs empty.
            nowEndCount = queryParams.page * queryParams.paginate_by;
            nowStartCount = nowEndCount - queryParams.paginate_by + 1;
            foreach (DataRowView dr in dv)
            {
                i++;
                if (i >= nowStartCount)
                {
                    if (i <= nowEndCount)
                    {
                        IDs += dr["ID"].ToString() + ",";
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // The trailing comma left by the loop is removed before the list goes into the IN
            // clause.
            if (IDs.Trim() != "")
            {
                IDs = IDs.Substring(0, IDs.Length - 1);
                sql = "select ProjectID,folderid from KeyProject_SC where SCUser=" + user.UserID.ToString() + " and ProjectID in (" + IDs + ")";
            }
            else
            {
                // An empty page still runs a query that returns no rows, so dvTemp is an empty
                // view with the same columns rather than null.
                sql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            }
            // dvTemp holds this user's KeyProject_SC rows (project and folder) for the projects on
            // this page only, and is passed to each row conversion below.
            dvTemp = dbLs.ExecuteWithQuery(sql).Tables[0].DefaultView;


            // The same window is walked again to build the entities in the view's order, so the
            // list covers exactly the IDs queried above.
            nowStartCount = 0;
            nowEndCount = 0;
            i = 0;
            nowEndCount = queryParams.page * queryParams.paginate_by;
            nowStartCount = nowEndCount - queryParams.paginate_by + 1;
            foreach (DataRowView dr in dv)
            {
                i++;
                if (i >= nowStartCount)
                {
                    if (i <= nowEndCount)
                    {
                        // GlobalProject.GetProjectInfoByDataRowViewMoreField maps one view row to
                        // a joborder_joborder, using dvTemp for this user's per-project
                        // KeyProject_SC data.
                        jlJoborderList.Add(GlobalProject.GetProjectInfoByDataRowViewMoreField(dr, user.UserID, dvTemp));
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if ((queryParams.paginate_by == 0))
            {
                queryParams.paginate_by = 10;
            }
            // Counts are written back only when the first page is requested.
            if ((dv == null || queryParams.page == 1))
            {
                // For a saved quick filter, the total row count is stored in its QuickFilterMaster
                // row.
                if ((queryParams.QuickFilterMasterID != 0))
                {
                    sql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    dbLs.ExecuteNonQuery(sql);
                }
                else
                {
                    // Each listed byfilter value writes to its own column in the user's
                    // KeyProjectCount row, and any other value writes nothing here.
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -7881 || queryParams.byfilter == -7882 || queryParams.byfilter == -7883 || queryParams.byfilter == -8884)
                    {
                        if ((queryParams.byfilter == -8889))
                        {
                            // The update is skipped when the total equals strNowRowCount, the last
                            // count recorded, so an unchanged count costs no database write. The
                            // new count is then kept in strNowRowCount for the next call.
                            if ((strNowRowCount != dv.Count.ToString()))
                            {
                                sql = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dbLs.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if ((queryParams.byfilter == -8887))
                        {
                            if ((strNowRowCount != dv.Count.ToString()))
                            {
                                sql = "update KeyProjectCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dbLs.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if ((queryParams.byfilter == -8886))
                        {
                            if ((strNowRowCount != dv.Count.ToString()))
                            {
                                sql = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dbLs.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if ((queryParams.byfilter == -8885))
                        {
                            if ((strNowRowCount != dv.Count.ToString()))
                            {
                                sql = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dbLs.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if ((queryParams.byfilter == -7881 && GlobalView.GlobalProjectCountF6 != dv.Count))
                        {
                            // For these three values the change test uses the counters in
                            // GlobalView instead of strNowRowCount. If the counter already equals
                            // the total, nothing is written.
                            sql = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            dbLs.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                        else if ((queryParams.byfilter == -7882 && GlobalView.GlobalProjectCountF7 != dv.Count))
                        {
                            sql = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            dbLs.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                        else if ((queryParams.byfilter == -7883 && GlobalView.GlobalProjectCountF8 != dv.Count))
                        {
                            sql = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            dbLs.ExecuteNonQuery(sql);
                            strNowRowCount = dv.Count.ToString();
                        }
                        else if ((queryParams.byfilter == -8884))
                        {
                            if ((strNowRowCount != dv.Count.ToString()))
                            {
                                sql = "update KeyProjectCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                dbLs.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                }
            }
            if ((dv == null || queryParams.page == 1))
            {
                // With no saved quick filter, byfilter -8888 records the total in strNowRowCount
                // without writing it to the database.
                if ((queryParams.QuickFilterMasterID == 0 && queryParams.byfilter == -8888))
                {
                    strNowRowCount = dv.Count.ToString();
                }
            }




            // count is the full total, not just this page. pages is that total divided by the page
            // size and rounded up: 45 rows at 10 per page give 4.5, so 5 pages.
            BaseList<joborder_joborder> response = new BaseList<joborder_joborder>
            {
                current = queryParams.page,
                count = dv.Count,
                list = jlJoborderList,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / (queryParams.paginate_by)).ToString())
            };



            return response;
        }
    }
}
