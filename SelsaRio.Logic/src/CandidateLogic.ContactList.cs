/*
 * Pages through active ZPResumeInfo rows whose F4 is the cname of a keycustomer with customertype
 * 1, and turns each row into a basic_candidate. On the first page it also writes the total row
 * count to a QuickResumeFilterMaster row or to per-user counters in KeyCVCount8889, and caches
 * that count in GlobalView. The two list methods share this flow but use different filter
 * builders, and the Open variant can return 0 early. Both branch on
 * GlobalView.GlobalSqlServerVer(). For 2005 they page in SQL with row_number and a CTE; for any
 * other version they load the whole ordered result into the ref DataView and page it in memory.
 * The private helpers read lookup tables and return comma-separated ID lists, a note category ID
 * or SQL filter fragments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using System.Data.SqlClient;
using System.Data;
using BelteRix;
using System.Web;
using System.Web.UI;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 获取联系人POPUP列表(传输参数模式)
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <returns></returns>
        public object GetQueryListForContactMoreField(QueryParamsMoreField queryParams, ref DataView dv)
        {
            // The version only chooses how paging is done. Any value other than 2005 takes the
            // in-memory branch below, which keeps the full result in dv between calls.
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                List<SelsaRio.Entity.Basic.basic_candidate> candidateParamsList = new List<SelsaRio.Entity.Basic.basic_candidate>();
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";

                int intBeginRow = 0;
                int intEndRow = 0;
                // The bounds are 1-based and inclusive, matching row_number. For example, page 3
                // with paginate_by 10 gives intEndRow 30 and intBeginRow 21, which selects rows 21
                // to 30. The fallback to 10 further down is applied after these bounds, so it only
                // changes the page count that is returned.
                intEndRow = queryParams.page * queryParams.paginate_by;
                intBeginRow = intEndRow - queryParams.paginate_by + 1;

                string strOrder = "A0117 desc ";

                // Rows are numbered in A0117 descending order. The concatenated A0101 + ' at ' +
                // F4 is aliased back to A0101, so the row converter reads the combined text under
                // the original column name.
                strSql = "select ID,A0101 +' at ' +F4 A0101,row_number() over(order by " + strOrder + ") as rowNum from ZPResumeInfo where active =1 ";

                string strQuickFilter = "";
                // The builder returns a bare SQL condition. An empty one is replaced by 1=1 so the
                // "and (... and f4 in ...)" clause below stays valid.
                strQuickFilter = GetQuickFilterMoreField(queryParams);
                if (strQuickFilter.Trim() == "")
                {
                    strQuickFilter = "1=1";
                }

                // Wrapping the fragment in one parenthesized group keeps any OR inside it ANDed
                // with active = 1.
                strSql = strSql + " and (" + strQuickFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";
                // The CTE numbers every filtered row, but only the requested rowNum range is
                // returned. The rowcnt subquery counts all rows in tmp and repeats that count on
                // each returned row, so the grand total needs no second query.
                strSql = "with tmp as(" + strSql + ")select *,(select count(1) from tmp) rowcnt from tmp where rowNum Between " + intBeginRow.ToString() + " and " + intEndRow.ToString();
                dv = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                int totalRows = 0;
                if (dv.Count > 0)
                {
                    // The total is taken from the first row's rowcnt. If the page is empty,
                    // because nothing matches or the page is past the end, totalRows stays 0.
                    totalRows = int.Parse(dv[0]["rowcnt"].ToString());
                }
                foreach (DataRowView c in dv)
                {
                    // A row whose conversion throws is dropped silently. The list can then be
                    // shorter than dv.Count, while totalRows still counts that row.
                    try
                    {
                        candidateParamsList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForContact(c));
                    }
                    catch (Exception)
                    {
                    }
                }
                // This writes the default back into the caller's queryParams object. Here it only
                // affects the division in the return statement.
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }

                // Stored counts are refreshed only when the first page is requested. Later pages
                // leave the database and the GlobalView counters untouched.
                if (dv == null || queryParams.page == 1)
                {
                    // When there is a QuickResumeFilterMasterID but the page is empty, control
                    // falls to the else branch. There the ID == 0 test fails, so nothing is
                    // written.
                    if (queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                    {
                        // In this branch dv holds only the current page, so the value written is
                        // the grand total from rowcnt. A zero result is never written.
                        strSql = "update QuickResumeFilterMaster set CVCount=" + totalRows.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                        dataAccess.ExecuteNonQuery(strSql);
                    }
                    else
                    {
                        if (queryParams.QuickResumeFilterMasterID == 0)
                        {
                            // Only these three byfilter values have a column in KeyCVCount8889,
                            // the row being selected by A0188 = user.UserID. Because byfilter
                            // holds a single value, at most one of the nested checks below can
                            // fire.
                            if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                            {
                                if (dv.Count > 0)
                                {
                                    // The database is written only when the cached GlobalView
                                    // value differs from the new total. For example, with a cache
                                    // of 40 and a total of 42, the row is updated to 42 and the
                                    // cache becomes 42. A repeat call that again totals 42 then
                                    // skips the write.
                                    if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != totalRows)
                                    {
                                        strSql = "update KeyCVCount8889 set CVCount=" + totalRows.ToString() + " where A0188=" + user.UserID.ToString();
                                        dataAccess.ExecuteNonQuery(strSql);
                                        GlobalView.Flag8889CVCount = totalRows;
                                    }
                                    else
                                    {
                                        if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != totalRows)
                                        {
                                            strSql = "update KeyCVCount8889 set ContactCount=" + totalRows.ToString() + " where A0188=" + user.UserID.ToString();
                                            dataAccess.ExecuteNonQuery(strSql);
                                            GlobalView.GlobalContactCount = totalRows;
                                        }
                                        else
                                        {
                                            if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != totalRows)
                                            {
                                                strSql = "update KeyCVCount8889 set ColdCallCount=" + totalRows.ToString() + " where A0188=" + user.UserID.ToString();
                                                dataAccess.ExecuteNonQuery(strSql);
                                                GlobalView.GlobalColdCallCount = totalRows;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // For -8888 no table column is updated; only the in-memory
                    // GlobalView.Flag8888CVCount is set, and only when the page has rows.
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888 && dv.Count > 0)
                    {
                        GlobalView.Flag8888CVCount = totalRows;
                    }
                }

                // The keys hold the following: totalPages is the total row count, totalRows is the
                // current page's candidate list, and totalRowCounts is the page count. For
                // example, 42 rows at 10 per page gives Math.Ceiling(4.2) = 5. Ceiling always
                // yields a whole number, so int.Parse accepts its string form.
                return new { currPage = queryParams.page, totalPages = totalRows, totalRows = candidateParamsList, totalRowCounts = int.Parse(Math.Ceiling(Convert.ToDouble(totalRows) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
            }
            else//2000
            {
                List<SelsaRio.Entity.Basic.basic_candidate> candidateParamsList = new List<SelsaRio.Entity.Basic.basic_candidate>();
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";

                // The query runs only when no DataView was passed in or page 1 is requested.
                // Otherwise the dv from an earlier call is paged again, so the caller must keep
                // the same dv across pages of one search.
                if (dv == null || queryParams.page == 1)
                {
                    strSql = "select ID,A0101 +' at ' +F4 A0101 from ZPResumeInfo where active =1 ";
                    string strQuickFilter = "";
                    strQuickFilter = GetQuickFilterMoreField(queryParams);
                    if (strQuickFilter.Trim() == "")
                    {
                        strQuickFilter = "1=1";
                    }
                    strSql = strSql + " and (" + strQuickFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";
                    // This uses the same A0117 descending order as the row_number in the 2005
                    // branch.
                    strSql += " order by ZPResumeInfo.A0117 desc";
                    dv = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                }
                int intDtCount = dv.Count;
                int intBeginRow = 0;
                int intEndRow = 0;
                intEndRow = queryParams.page * queryParams.paginate_by;
                intBeginRow = intEndRow - queryParams.paginate_by + 1;
                // tmpInt is the 1-based position in dv. Rows before intBeginRow are skipped, and
                // the loop stops once the position passes intEndRow. For example, page 2 at 10 per
                // page converts rows 11 to 20. The counter is incremented before the conversion,
                // so a failed row still uses up its position.
                int tmpInt = 0;
                foreach (DataRowView c in dv)
                {
                    try
                    {
                        tmpInt++;
                        if (tmpInt < intBeginRow)
                        {
                            continue;
                        }
                        if (tmpInt > intEndRow)
                        {
                            break;
                        }
                        candidateParamsList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForContact(c));
                    }
                    catch (Exception)
                    {
                    }
                }
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }

                // In this branch dv holds the whole result, so dv.Count is the grand total. Unlike
                // the 2005 branch, a total of zero is written as well.
                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID != 0)
                    {
                        // The saved filter's CVCount is overwritten even when the search found no
                        // rows.
                        strSql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                        dataAccess.ExecuteNonQuery(strSql);
                    }
                    else
                    {
                        if (queryParams.QuickResumeFilterMasterID == 0)
                        {
                            if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                            {
                                // As in the 2005 branch, each counter is written only when its
                                // GlobalView cache differs from the new count, and the cache is
                                // updated right after the write.
                                if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != dv.Count)
                                {
                                    strSql = "update KeyCVCount8889 set CVCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                    dataAccess.ExecuteNonQuery(strSql);
                                    GlobalView.Flag8889CVCount = dv.Count;
                                }
                                else
                                {
                                    if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != dv.Count)
                                    {
                                        strSql = "update KeyCVCount8889 set ContactCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                        dataAccess.ExecuteNonQuery(strSql);
                                        GlobalView.GlobalContactCount = dv.Count;
                                    }
                                    else
                                    {
                                        if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != dv.Count)
                                        {
                                            strSql = "update KeyCVCount8889 set ColdCallCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                            dataAccess.ExecuteNonQuery(strSql);
                                            GlobalView.GlobalColdCallCount = dv.Count;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Flag8888CVCount is set even when the count is zero.
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        GlobalView.Flag8888CVCount = dv.Count;
                    }
                }

                // The total is dv.Count over every loaded row, including rows the converter
                // rejected. The page count is the ceiling of that total divided by the page size.
                return new { currPage = queryParams.page, totalPages = dv.Count, totalRows = candidateParamsList, totalRowCounts = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
            }

        }

        /// <summary>
        /// Follows the same two paths as GetQueryListForContactMoreField, but takes QueryParams and
        /// builds its condition with GetQuickFilter. When the HR and self-login parameter is "0" it
        /// returns the integer 0 instead of the paging object, so callers have to handle both
        /// result shapes.
        /// </summary>
        public object GetQueryListForContactOpen(QueryParams queryParams, ref DataView dv)
        {
            string strSH = GlobalView.GetHRAndSelfLoginFlagParam();//获取是否HR和处理人自己登录参数
            if (strSH == "0")
            {
                return 0;
            }
            //判断数据库版本
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                List<SelsaRio.Entity.Basic.basic_candidate> candidateParamsList = new List<SelsaRio.Entity.Basic.basic_candidate>();
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";

                int intBeginRow = 0;
                int intEndRow = 0;
                intEndRow = queryParams.page * queryParams.paginate_by;
                intBeginRow = intEndRow - queryParams.paginate_by + 1;

                string strOrder = "A0117 desc ";

                strSql = "select ID,A0101 +' at ' +F4 A0101,row_number() over(order by " + strOrder + ") as rowNum from ZPResumeInfo where active =1 ";
                string strQuickFilter = "";
                // This is the only difference from the MoreField query: the condition comes from
                // GetQuickFilter, while the keycustomer restriction and the paging stay the same.
                strQuickFilter = GetQuickFilter(queryParams);
                if (strQuickFilter.Trim() == "")
                {
                    strQuickFilter = "1=1";
                }

                strSql = strSql + " and (" + strQuickFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";
                // The CTE and rowcnt pattern works as in the MoreField method: only the requested
                // range is returned, each row carrying the full filtered count.
                strSql = "with tmp as(" + strSql + ")select *,(select count(1) from tmp) rowcnt from tmp where rowNum Between " + intBeginRow.ToString() + " and " + intEndRow.ToString();
                dv = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                int totalRows = 0;
                if (dv.Count > 0)
                {
                    totalRows = int.Parse(dv[0]["rowcnt"].ToString());
                }
                foreach (DataRowView c in dv)
                {
                    try
                    {
                        candidateParamsList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForContact(c));
                    }
                    catch (Exception)
                    {
                    }
                }
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }
                // The counter updates match the MoreField 2005 branch: they run on page 1 only,
                // nothing is written for an empty page, and each KeyCVCount8889 column is written
                // only when its GlobalView cache differs.
                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                    {
                        strSql = "update QuickResumeFilterMaster set CVCount=" + totalRows.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                        dataAccess.ExecuteNonQuery(strSql);
                    }
                    else
                    {
                        if (queryParams.QuickResumeFilterMasterID == 0)
                        {
                            if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                            {
                                if (dv.Count > 0)
                                {
                                    if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != totalRows)
                                    {
                                        strSql = "update KeyCVCount8889 set CVCount=" + totalRows.ToString() + " where A0188=" + user.UserID.ToString();
                                        dataAccess.ExecuteNonQuery(strSql);
                                        GlobalView.Flag8889CVCount = totalRows;
                                    }
                                    else
                                    {
                                        if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != totalRows)
                                        {
                                            strSql = "update KeyCVCount8889 set ContactCount=" + totalRows.ToString() + " where A0188=" + user.UserID.ToString();
                                            dataAccess.ExecuteNonQuery(strSql);
                                            GlobalView.GlobalContactCount = totalRows;
                                        }
                                        else
                                        {
                                            if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != totalRows)
                                            {
                                                strSql = "update KeyCVCount8889 set ColdCallCount=" + totalRows.ToString() + " where A0188=" + user.UserID.ToString();
                                                dataAccess.ExecuteNonQuery(strSql);
                                                GlobalView.GlobalColdCallCount = totalRows;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888 && dv.Count > 0)
                    {
                        GlobalView.Flag8888CVCount = totalRows;
                    }
                }

                return new { currPage = queryParams.page, totalPages = totalRows, totalRows = candidateParamsList, totalRowCounts = int.Parse(Math.Ceiling(Convert.ToDouble(totalRows) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
            }
            else//2000
            {
                List<SelsaRio.Entity.Basic.basic_candidate> candidateParamsList = new List<SelsaRio.Entity.Basic.basic_candidate>();
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";

                // The query result is reused the same way: a dv passed in is paged again without a
                // query unless page 1 is requested.
                if (dv == null || queryParams.page == 1)
                {
                    strSql = "select ID,A0101 +' at ' +F4 A0101 from ZPResumeInfo where active =1 ";
                    string strQuickFilter = "";
                    strQuickFilter = GetQuickFilter(queryParams);
                    if (strQuickFilter.Trim() == "")
                    {
                        strQuickFilter = "1=1";
                    }
                    strSql = strSql + " and (" + strQuickFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";
                    strSql += " order by ZPResumeInfo.A0117 desc";
                    dv = dataAccess.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                }
                int intDtCount = dv.Count;
                int intBeginRow = 0;
                int intEndRow = 0;
                intEndRow = queryParams.page * queryParams.paginate_by;
                intBeginRow = intEndRow - queryParams.paginate_by + 1;
                int tmpInt = 0;
                foreach (DataRowView c in dv)
                {
                    try
                    {
                        tmpInt++;
                        if (tmpInt < intBeginRow)
                        {
                            continue;
                        }
                        if (tmpInt > intEndRow)
                        {
                            break;
                        }

                        candidateParamsList.Add(GlobalCandidate.GetBasicCandidateByDataRowViewForContact(c));
                    }
                    catch (Exception)
                    {
                    }
                }
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }
                // Here dv.Count is the full result size, so zero totals are written to
                // QuickResumeFilterMaster and to Flag8888CVCount as well.
                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID != 0)
                    {
                        strSql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                        dataAccess.ExecuteNonQuery(strSql);
                    }
                    else
                    {
                        if (queryParams.QuickResumeFilterMasterID == 0)
                        {
                            if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                            {
                                if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != dv.Count)
                                {
                                    strSql = "update KeyCVCount8889 set CVCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                    dataAccess.ExecuteNonQuery(strSql);
                                    GlobalView.Flag8889CVCount = dv.Count;
                                }
                                else
                                {
                                    if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != dv.Count)
                                    {
                                        strSql = "update KeyCVCount8889 set ContactCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                        dataAccess.ExecuteNonQuery(strSql);
                                        GlobalView.GlobalContactCount = dv.Count;
                                    }
                                    else
                                    {
                                        if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != dv.Count)
                                        {
                                            strSql = "update KeyCVCount8889 set ColdCallCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                            dataAccess.ExecuteNonQuery(strSql);
                                            GlobalView.GlobalColdCallCount = dv.Count;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        GlobalView.Flag8888CVCount = dv.Count;
                    }
                }

                return new { currPage = queryParams.page, totalPages = dv.Count, totalRows = candidateParamsList, totalRowCounts = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
            }

        }

        /// <summary>
        /// 获取SA0188
        /// </summary>
        /// <returns></returns>
        private string GetSA0188()
        {
            // Collects every SA0188 linked to the current user in ZPSCShare into one
            // comma-separated string. For example, rows 3 and 7 give "3,7". No rows give an empty
            // string.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strSql = "";
            string strSA0188 = "";
            strSql = "select SA0188 from ZPSCShare where A0188=" + user.UserID.ToString();
            SqlDataReader dr = dataAccess.ExecuteReader(strSql);
            while (dr.Read())
            {
                strSA0188 = strSA0188 + dr["SA0188"].ToString() + ",";
            }
            // The reader and the data access object are closed only after every row has been read.
            dr.Close();
            dataAccess.Close();
            if (strSA0188.Trim() != "")
            {
                // This removes the trailing comma added by the loop. Because the string ends with
                // a comma whenever any row was read, the check only skips the empty case.
                strSA0188 = strSA0188.Substring(0, strSA0188.Length - 1);
            }
            return strSA0188;
        }

        /// <summary>
        /// 获取NoteCategoryTypeID
        /// </summary>
        /// <param name="strCode"></param>
        /// <returns></returns>
        private int GetNoteCategoryTypeID(string strCode)
        {
            // Stays 0 whenever no rule below matches, including for a null or unknown code.
            int intNoteCategoryTypeID = 0;
            // When the parameter is "1", the ID comes from the KeyNoteCategory table. Otherwise
            // the fixed label mapping in the else branch is used.
            if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
            {
                //判断记录类型是否来自自定义记录类型
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";
                // The code is embedded as a T-SQL string literal with its single quotes doubled,
                // and a null code is searched as an empty string. Only rows with ModuleType 1 are
                // considered.
                strSql = "select id from KeyNoteCategory where Code='" + (strCode ?? "").Replace("'", "''") + "' and ModuleType=1";
                object o = dataAccess.ExecuteScalar(strSql);
                if (Convert.IsDBNull(o) == false && o != null)
                {
                    // The table ID is offset by 100. For example, a KeyNoteCategory id of 4 yields
                    // 104. If no row is found, or the value is DBNull, the result stays 0.
                    intNoteCategoryTypeID = int.Parse(o.ToString()) + 100;
                }
            }
            else
            {
                //候选人
                //候选人电话
                if (strCode == "候选人电话" || strCode == "Candidate Call")
                {
                    intNoteCategoryTypeID = 1;
                }
                //顾问面试
                else
                {
                    if (strCode == "顾问面试" || strCode == "Candidate Interview")
                    {
                        intNoteCategoryTypeID = 5;
                    }
                    else
                    {
                        //顾问面试 详细
                        if (strCode == "顾问面试 详细" || strCode == "Candidate Interview 2")
                        {
                            intNoteCategoryTypeID = 6;
                        }
                        else//联系人
                        {
                            if (strCode == "客户电话" || strCode == "Contact Call")
                            {
                                intNoteCategoryTypeID = 10;
                            }
                            else
                            {
                                if (strCode == "客户拜访" || strCode == "Contact Meeting")
                                {
                                    intNoteCategoryTypeID = 15;
                                }
                                else
                                {
                                    if (strCode == "其他" || strCode == "Other")
                                    {
                                        intNoteCategoryTypeID = 98;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return intNoteCategoryTypeID;
        }

        /// <summary>
        /// 获取地点搜索条件
        /// </summary>
        /// <param name="strLocation"></param>
        /// <returns></returns>
        private string GetAllChildCity(string strLocation, string strLocationText)
        {

            // Builds an OR-joined condition on ZPResumeInfo.A0112. It matches a LIKE on the typed
            // text, or an exact match on the name of each BM_AB row whose parentbm equals
            // strLocation. For example, text X with children A and B gives "A0112 like '%X%' or
            // A0112='A' or A0112='B'". The fragment has OR at the top level, so it needs enclosing
            // parentheses before it is ANDed with other conditions.
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string strSql = "";
            string strQuickFilter = "";
            // A null or empty strLocationText becomes LIKE '%%', which matches every non-null
            // A0112.
            strQuickFilter = "ZPResumeInfo.A0112 like '%" + (strLocationText ?? "").Replace("'", "''") + "%' ";//先搜索字段里填的具体地点
            strSql = "select isnull(MC0000,'') MC0000 from BM_AB where parentbm='" + (strLocation ?? "").Replace("'", "''") + "'";//再搜索子地点
            SqlDataReader dr = dataAccess.ExecuteReader(strSql);
            while (dr.Read())
            {
                // Blank child names are skipped, so they never add an equality test against an
                // empty string.
                if (dr["MC0000"].ToString().Trim() != "")
                {
                    strQuickFilter = strQuickFilter + " or ZPResumeInfo.A0112='" + dr["MC0000"].ToString().Replace("'", "''") + "' ";
                }
            }
            dr.Close();
            dataAccess.Close();
            return strQuickFilter;
        }

        //层级搜索公司编号
        private string GetSelfAndChildDEPTCompanyIDList(string strDeptID)
        {
            if (GlobalView.GetCompanyMapFlagParam() == "1")//公司对应
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";
                string strCompanyIDList = "";
                string strBM0000 = "";
                string strCompanyID = "0";
                int intDeptID = 0;
                // A non-numeric strDeptID leaves intDeptID at 0. The lookup then uses ID = 0.
                int.TryParse(strDeptID, out intDeptID);
                strSql = "select BM0000,CompanyID from BM_DEPTCompanyAll where ID=" + intDeptID.ToString();
                SqlDataReader dr = dataAccess.ExecuteReader(strSql);
                while (dr.Read())
                {
                    strBM0000 = dr["BM0000"].ToString();
                    strCompanyID = dr["CompanyID"].ToString();
                }
                dr.Close();
                dataAccess.Close();

                // Exact code match: only rows whose BM0000 is equal to the department's code are
                // listed, which includes the department itself.
                strSql = "select ID from BM_DEPTCompanyAll where CompanyID=" + strCompanyID + " and BM0000='" + strBM0000.ToString().Replace("'", "''") + "'";
                dr = dataAccess.ExecuteReader(strSql);
                while (dr.Read())
                {
                    strCompanyIDList = strCompanyIDList + dr["ID"].ToString() + ",";
                }
                dr.Close();
                dataAccess.Close();
                if (strCompanyIDList.Trim() != "")
                {
                    // Strips the comma left after the last ID. With no matches the result stays an
                    // empty string.
                    strCompanyIDList = strCompanyIDList.Substring(0, strCompanyIDList.Length - 1);
                }

                return strCompanyIDList;
            }
            else
            {
                LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
                string strSql = "";
                string strCompanyIDList = "";
                string strBM0000 = "";
                string strCompanyID = "0";
                int intDeptID = 0;
                int.TryParse(strDeptID, out intDeptID);
                strSql = "select BM0000,CompanyID from BM_DEPTCompanyAll where ID=" + intDeptID.ToString();
                SqlDataReader dr = dataAccess.ExecuteReader(strSql);
                while (dr.Read())
                {
                    strBM0000 = dr["BM0000"].ToString();
                    strCompanyID = dr["CompanyID"].ToString();
                }
                dr.Close();
                dataAccess.Close();

                // Prefix match: a department with code 01 also brings in rows coded 0102, 010203
                // and so on, which gives the department plus every code below it. An empty BM0000
                // becomes LIKE '%' and matches every row of that CompanyID with a non-null code.
                strSql = "select ID from BM_DEPTCompanyAll where CompanyID=" + strCompanyID + " and BM0000 like '" + strBM0000.ToString().Replace("'", "''") + "%'";
                dr = dataAccess.ExecuteReader(strSql);
                while (dr.Read())
                {
                    strCompanyIDList = strCompanyIDList + dr["ID"].ToString() + ",";
                }
                dr.Close();
                dataAccess.Close();
                if (strCompanyIDList.Trim() != "")
                {
                    // Strips the trailing comma as in the exact-match branch, leaving an empty
                    // string when nothing matched.
                    strCompanyIDList = strCompanyIDList.Substring(0, strCompanyIDList.Length - 1);
                }

                return strCompanyIDList;
            }
        }
    }
}
