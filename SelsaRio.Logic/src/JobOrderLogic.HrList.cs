/*
 * Builds one page of job orders for an HR user from KeyProject, limited to rows whose PCustomer
 * appears as an FID in KeyConnect for that user and whose PStatus is not '-1'. Both methods
 * rebuild and rerun the list query only when the caller's cached view is missing, page 1 is asked
 * for, or the caller's saved SQL no longer matches the user's KeyLastSql row (ModuleID 2);
 * otherwise they page the cached view. Each page's IDs then drive one KeyProject_SC lookup, and
 * every row on the page is mapped through a GlobalProject helper. On page 1 the total count is
 * written back to QuickFilterMaster or KeyProjectCount. The caller must keep dv, strNowRowCount,
 * strOldSql and blSqlChange between calls for the cache to work.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using System;
using System.Collections.Generic;
using System.Data;


namespace SelsaRio.Logic
{
    //职位业务服务
    public partial class JobOrderLogic : BaseLogic
    {
        #region  获取高管视图下的职位列表信息
        /// <summary>
        /// Returns one page of job orders plus total count and page count. dv, strOldSql,
        /// strNowRowCount and blSqlChange are caller-held state: pass back the values from the
        /// previous call so later pages reuse the cached view instead of querying again.
        /// queryParams.paginate_by may be changed in place (0 becomes 10).
        /// </summary>
        public BaseList<joborder_joborder> GetJobOrderListByHR(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            List<joborder_joborder> list = new List<joborder_joborder>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSql = "";
            string strSql1 = "";


            // Reads the SQL text last saved for this user under ModuleID 2; the comparison below
            // uses it to tell whether the caller's cached view still matches the query on record.
            strSql1 = "select sql from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString();
            object objOldSql = da.ExecuteScalar(strSql1);
            // No row gives null and a NULL column gives DBNull; both become an empty string so the
            // ToString comparison below never throws.
            if ((Convert.IsDBNull(objOldSql)) || (objOldSql == null))
            {
                objOldSql = "";
            }

            // Rebuild when there is no cached view, on every page-1 request, or when the stored
            // SQL differs from the caller's copy. For example, a page-2 call whose strOldSql
            // equals the stored text skips the database query and pages the existing dv, while a
            // page-1 call always requeries and so refreshes the data.
            if (((dv == null) || (queryParams.page == 1)) || (strOldSql != objOldSql.ToString()))
            {

                // Counts and numeric fields are wrapped in isnull(...,0) and some text fields in
                // isnull(...,'') so the row mapper reads 0 or '' rather than DBNull for them;
                // PBegin, Tags, F2, A0204 and LastUpdateDate are selected as is and can still be
                // NULL.
                strSql = "select ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,";
                strSql += "isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,";
                // The PCustomer subquery is left open here and closed by the next line, so
                // anything appended after it joins the outer WHERE clause.
                strSql += "isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(basicsalaryfrom,0) basicsalaryfrom,isnull(basicsalaryend,0) basicsalaryend,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend,isnull(Education,'') Education from KeyProject where PStatus<>'-1' and KeyProject.PCustomer in (select FID from KeyConnect where ID=" + user.UserID;
                strSql += ") ";





                string strQuckFilter;
                strQuckFilter = "";
                // GetQuickFilterByHRAndSelf turns queryParams into a SQL predicate fragment that
                // is spliced into the WHERE clause.
                strQuckFilter = GetQuickFilterByHRAndSelf(queryParams);

                // An empty or whitespace-only filter is replaced by the always-true 1=1, so the
                // "and ( ... )" below never becomes an empty pair of parentheses.
                if (strQuckFilter.Trim() == "")
                {
                    strQuckFilter = "1=1";
                }

                // The parentheses keep any OR inside the quick filter from escaping the AND with
                // the PStatus and PCustomer conditions.
                strSql = strSql + " and (" + strQuckFilter + ") ";


                // Each ordering key has a plain and a '-' form. For most keys the plain form sorts
                // descending and the '-' form ascending. lastUpdateDate is the exception: its
                // plain form is ascending and its '-' form descending. Several keys add POrder as
                // a tie-breaker.
                if (queryParams.ordering != null)
                {
                    // Both branches keep POrder descending; only lastUpdateDate flips with the
                    // prefix.
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        if (queryParams.ordering == "lastUpdateDate")
                        {
                            strSql = strSql + " order by lastUpdateDate,POrder desc ";
                        }
                        if (queryParams.ordering == "-lastUpdateDate")
                        {
                            strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                        }
                    }
                    else if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                    {
                        // Plain dateAdded lists the newest PCreateTime first; the '-' form lists
                        // the oldest first.
                        if (queryParams.ordering == "dateAdded")
                        {
                            strSql = strSql + " order by PCreateTime desc";
                        }
                        if (queryParams.ordering == "-dateAdded")
                        {
                            strSql = strSql + " order by PCreateTime  ";
                        }
                    }
                    else if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName")
                    {
                        if (queryParams.ordering == "addedBy.chineseName")
                        {
                            strSql = strSql + " order by PCreater desc ";
                        }
                        if (queryParams.ordering == "-addedBy.chineseName")
                        {
                            strSql = strSql + " order by PCreater  ";
                        }
                    }
                    else if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id")
                    {
                        if (queryParams.ordering == "client_id")
                        {
                            strSql = strSql + " order by PCustomer desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-client_id")
                        {
                            strSql = strSql + " order by PCustomer,POrder ";
                        }
                    }
                    else if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus")
                    {
                        if (queryParams.ordering == "jobStatus")
                        {
                            strSql = strSql + " order by PStatus desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-jobStatus")
                        {
                            strSql = strSql + " order by PStatus,POrder ";
                        }
                    }
                    else if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                    {
                        // F2 is wrapped in isnull so NULL values sort together with empty strings.
                        if (queryParams.ordering == "city.name")
                        {
                            strSql = strSql + " order by isnull(F2,'') desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-city.name")
                        {
                            strSql = strSql + " order by isnull(F2,''),POrder ";
                        }
                    }
                    else if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                    {
                        if (queryParams.ordering == "function")
                        {
                            strSql = strSql + " order by A0204 desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-function")
                        {
                            strSql = strSql + " order by A0204,POrder ";
                        }
                    }
                    else if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle")
                    {
                        // Job title, CV-sent, current-count, interview and offer keys sort on a
                        // single column with no tie-breaker, so rows with equal values come back
                        // in no set order.
                        if (queryParams.ordering == "jobTitle")
                        {
                            strSql = strSql + " order by PName desc ";
                        }
                        if (queryParams.ordering == "-jobTitle")
                        {
                            strSql = strSql + " order by PName ";
                        }
                    }
                    else if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count")
                    {
                        if (queryParams.ordering == "cvsent_count")
                        {
                            strSql = strSql + " order by ReCnt desc ";
                        }
                        if (queryParams.ordering == "-cvsent_count")
                        {
                            strSql = strSql + " order by ReCnt ";
                        }
                    }
                    else if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount")
                    {
                        if (queryParams.ordering == "currentCount")
                        {
                            strSql = strSql + " order by CVCnt desc ";
                        }
                        if (queryParams.ordering == "-currentCount")
                        {
                            strSql = strSql + " order by CVCnt ";
                        }
                    }
                    else if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count")
                    {
                        if (queryParams.ordering == "clientinterview_count")
                        {
                            strSql = strSql + " order by IV3Cnt desc ";
                        }
                        if (queryParams.ordering == "-clientinterview_count")
                        {
                            strSql = strSql + " order by IV3Cnt ";
                        }
                    }
                    else if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count")
                    {
                        if (queryParams.ordering == "offersign_count")
                        {
                            strSql = strSql + " order by LYCnt desc ";
                        }
                        if (queryParams.ordering == "-offersign_count")
                        {
                            strSql = strSql + " order by LYCnt ";
                        }
                    }
                    else if (queryParams.ordering == "porder" || queryParams.ordering == "-porder")
                    {
                        if (queryParams.ordering == "porder")
                        {
                            strSql = strSql + " order by POrder desc ";
                        }
                        if (queryParams.ordering == "-porder")
                        {
                            strSql = strSql + " order by POrder ";
                        }
                    }

                    else if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant")
                    {
                        // MainConsultant is sorted on but not in the select list; it is read from
                        // KeyProject only for ordering and is not available in dv.
                        if (queryParams.ordering == "main_consultant")
                        {
                            strSql = strSql + " order by MainConsultant desc ";
                        }
                        if (queryParams.ordering == "-main_consultant")
                        {
                            strSql = strSql + " order by MainConsultant ";
                        }
                    }
                    else
                    {
                        // Any unrecognised ordering key lands here. A fromDashboard value of
                        // exactly "true" sorts by newest creation time; any other value, or null,
                        // uses the default last-update order.
                        if ((!(Convert.IsDBNull(queryParams.fromDashboard))) && (queryParams.fromDashboard != null))
                        {
                            if (queryParams.fromDashboard == "true")
                            {
                                strSql = strSql + " order by PCreateTime desc ";
                            }
                            else
                            {
                                strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                            }
                        }
                        else
                        {
                            strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                        }


                    }
                }
                else
                {
                    // With no ordering key at all, the same dashboard-or-default choice applies as
                    // for an unknown key.
                    if ((queryParams.fromDashboard != null) && (queryParams.fromDashboard == "true"))
                    {
                        strSql = strSql + " order by PCreateTime desc ";
                    }
                    else
                    {
                        strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                    }
                }
                // The first table's default view becomes the caller's cache; later pages are
                // sliced from it without querying again.
                dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                // Updating the caller's copy together with the stored row below keeps the two
                // equal, so the next call's comparison passes unless something else rewrites
                // KeyLastSql.
                strOldSql = strSql;
                string strSql2 = "";
                strSql2 = "delete from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString();
                // Delete then insert in one batch replaces the user's single ModuleID 2 row.
                // Single quotes are doubled so the SQL text survives as a string literal; for
                // example isnull(PCManager,'') is stored inside the literal as
                // isnull(PCManager,'''').
                strSql2 = strSql2 + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",2,'" + strSql.Replace("'", "''") + "')";
                da.ExecuteNonQuery(strSql2);

                // Only ever set to true here, never cleared, so the caller has to reset it before
                // using it to detect a fresh query.
                blSqlChange = true;
            }
            int intNowRowCount;
            intNowRowCount = dv.Count;



            int i, m, n;
            string strID;
            DataView dv1 = null;

            // A page size of 0 falls back to 10 and is written back into queryParams, so the
            // page-count division at the end never divides by zero.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            i = 0;
            m = 0;
            n = 0;
            dv1 = null;

            strID = "";



            // m is the 1-based number of the last row on the requested page and i the first. For
            // example page 3 with size 10 gives i = 21 and m = 30. Page 0 gives m = 0, so the loop
            // breaks on the first row and the page is empty.
            m = queryParams.page * queryParams.paginate_by;
            i = m - (queryParams.paginate_by) + 1;
            // The walk always starts from the first row of the view and stops once it passes m, so
            // later pages cost a longer scan.
            foreach (DataRowView rowv in dv)
            {
                n++;
                if (n >= i)
                {
                    if (n > m)
                    {
                        break;
                    }
                    // Collects the page's project IDs as a comma-separated list for the IN clause
                    // below.
                    strID = strID + rowv["ID"].ToString() + ",";
                }
            }

            if (strID.Trim() != "")
            {
                // Drops the trailing comma; for example "5,8,13," becomes "5,8,13".
                strID = strID.Substring(0, strID.Length - 1);
                strSql = "select ProjectID,folderid from KeyProject_SC where SCUser=" + user.UserID.ToString() + " and ProjectID in (" + strID + ")";
            }
            else
            {
                // With no IDs on the page, 1=2 returns an empty result that still has the
                // ProjectID and folderid columns, so dv1 is never null when passed to the mapper.
                strSql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            }


            // dv1 holds this user's KeyProject_SC rows (ProjectID, folderid) for the page's
            // projects only, and the mapper receives it for every row.
            dv1 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            // dv2 is never assigned and reaches the mapper as null.
            DataView dv2 = null;



            i = 0;
            m = 0;
            n = 0;



            // The same page window is recomputed and walked again so that the list is built in the
            // same order as the IDs collected above.
            m = queryParams.page * queryParams.paginate_by;
            i = m - (queryParams.paginate_by) + 1;
            foreach (DataRowView rowv in dv)
            {
                n++;
                if (n >= i)
                {
                    if (n > m)
                    {
                        break;
                    }
                    // Each row is converted by GetProjectInfoByDataRowViewBySelf with the current
                    // user's ID and the two views.
                    list.Add(GlobalProject.GetProjectInfoByDataRowViewBySelf(rowv, user.UserID, dv1, dv2));
                }
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }



            // On page 1 the view has just been requeried, so its Count is the fresh total that
            // gets recorded below.
            if ((dv == null) || (queryParams.page == 1))
            {
                // A saved quick filter takes priority: its CVCount is overwritten with the total
                // on every page-1 call, whether or not the value changed.
                if (queryParams.QuickFilterMasterID != 0)
                {
                    strSql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    da.ExecuteNonQuery(strSql);
                }
                else if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887
                    || queryParams.byfilter == -8886 || queryParams.byfilter == -8885
                    || queryParams.byfilter == -7881 || queryParams.byfilter == -7882
                    || queryParams.byfilter == -7883 || queryParams.byfilter == -8884)
                {
                    // Each of these byfilter values writes the total to one KeyProjectCount column
                    // for the user: -8889 to F5, -8887 to F2, -8886 to F3, -8885 to F4, -7881 to
                    // F6, -7882 to F7, -7883 to F8 and -8884 to F9.
                    if (queryParams.byfilter == -8889)
                    {
                        // The update runs only when the total differs from the caller's last
                        // recorded count; strNowRowCount is then set so the next page-1 call with
                        // an unchanged total skips the write.
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8887)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8886)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8885)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7881)
                    {
                        // These three values compare against the
                        // GlobalView.GlobalProjectCountF6/F7/F8 fields instead of strNowRowCount.
                        // The code here updates strNowRowCount but not those fields, so the write
                        // repeats until something else changes them.
                        if (GlobalView.GlobalProjectCountF6 != dv.Count)
                        {
                            strSql = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7882)
                    {
                        if (GlobalView.GlobalProjectCountF7 != dv.Count)
                        {
                            strSql = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7883)
                    {
                        if (GlobalView.GlobalProjectCountF8 != dv.Count)
                        {
                            strSql = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8884)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                }
                else if ((queryParams.QuickFilterMasterID == 0) && (queryParams.byfilter == -8888))
                {
                    // byfilter -8888 with no saved filter only records the total for the caller
                    // and writes nothing to the database.
                    strNowRowCount = dv.Count.ToString();
                }
            }



            // pages is the rounded-up ratio of total rows to page size. For example 25 rows with
            // size 10 gives 2.5, which rounds up to 3; 0 rows gives 0 pages. current echoes the
            // requested page even when it lies past the last page.
            BaseList<joborder_joborder> result = new BaseList<joborder_joborder>()
            {
                current = queryParams.page,
                count = dv.Count,
                list = list,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
            return result;
        }
        #endregion


        #region  获取高管视图下的职位列表信息
        /// <summary>
        /// Follows the same cache, paging and count-recording path as GetJobOrderListByHR and
        /// shares its ModuleID 2 row in KeyLastSql. The differences are that it also selects FT1,
        /// FT2 and MoreF1 through MoreF8, and that rows are mapped by
        /// GetProjectInfoByDataRowViewByHRMoreField.
        /// </summary>
        public BaseList<joborder_joborder> GetJobOrderListByHRMoreField(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            List<joborder_joborder> list = new List<joborder_joborder>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();

            string strSql = "";
            string strSql1 = "";


            // Reads the same per-user ModuleID 2 row that GetJobOrderListByHR writes, so the
            // stored text may come from either method.
            strSql1 = "select sql from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString();
            object objOldSql = da.ExecuteScalar(strSql1);
            if ((Convert.IsDBNull(objOldSql)) || (objOldSql == null))
            {
                objOldSql = "";
            }

            // The rebuild rule is the same: no cached view, page 1, or the caller's saved SQL
            // differs from the stored text.
            if (((dv == null) || (queryParams.page == 1)) || (strOldSql != objOldSql.ToString()))
            {

                // FT1 and FT2 are selected without isnull and may reach the mapper as NULL.
                strSql = "select FT1,FT2,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,";
                strSql += "isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,";
                // MoreF1 through MoreF8 default to '' when NULL.
                strSql += "isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(basicsalaryfrom,0) basicsalaryfrom,isnull(basicsalaryend,0) basicsalaryend,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend,isnull(Education,'') Education,isnull(MoreF1,'') MoreF1 ,isnull(MoreF2,'') MoreF2 ,isnull(MoreF3,'') MoreF3 ,isnull(MoreF4,'') MoreF4 ,isnull(MoreF5,'') MoreF5 ,isnull(MoreF6,'') MoreF6 ,isnull(MoreF7,'') MoreF7 ,isnull(MoreF8,'') MoreF8  from KeyProject where PStatus<>'-1' and KeyProject.PCustomer in (select FID from KeyConnect where ID=" + user.UserID;
                strSql += ") ";


                string strQuckFilter;
                strQuckFilter = "";
                // The quick-filter fragment comes from the same helper as in the other method, so
                // both lists honour the same filter parameters.
                strQuckFilter = GetQuickFilterByHRAndSelf(queryParams);

                if (strQuckFilter.Trim() == "")
                {
                    strQuckFilter = "1=1";
                }

                // Wrapped in parentheses for the same reason as above: an OR inside the fragment
                // stays grouped.
                strSql = strSql + " and (" + strQuckFilter + ") ";


                // The ordering keys and directions match GetJobOrderListByHR exactly, so a change
                // to one method's sort mapping needs the same change in the other.
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        if (queryParams.ordering == "lastUpdateDate")
                        {
                            strSql = strSql + " order by lastUpdateDate,POrder desc ";
                        }
                        if (queryParams.ordering == "-lastUpdateDate")
                        {
                            strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                        }
                    }
                    else if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                    {
                        if (queryParams.ordering == "dateAdded")
                        {
                            strSql = strSql + " order by PCreateTime desc";
                        }
                        if (queryParams.ordering == "-dateAdded")
                        {
                            strSql = strSql + " order by PCreateTime  ";
                        }
                    }
                    else if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName")
                    {
                        if (queryParams.ordering == "addedBy.chineseName")
                        {
                            strSql = strSql + " order by PCreater desc ";
                        }
                        if (queryParams.ordering == "-addedBy.chineseName")
                        {
                            strSql = strSql + " order by PCreater  ";
                        }
                    }
                    else if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id")
                    {
                        if (queryParams.ordering == "client_id")
                        {
                            strSql = strSql + " order by PCustomer desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-client_id")
                        {
                            strSql = strSql + " order by PCustomer,POrder ";
                        }
                    }
                    else if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus")
                    {
                        if (queryParams.ordering == "jobStatus")
                        {
                            strSql = strSql + " order by PStatus desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-jobStatus")
                        {
                            strSql = strSql + " order by PStatus,POrder ";
                        }
                    }
                    else if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                    {
                        if (queryParams.ordering == "city.name")
                        {
                            strSql = strSql + " order by isnull(F2,'') desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-city.name")
                        {
                            strSql = strSql + " order by isnull(F2,''),POrder ";
                        }
                    }
                    else if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                    {
                        if (queryParams.ordering == "function")
                        {
                            strSql = strSql + " order by A0204 desc,POrder desc ";
                        }
                        if (queryParams.ordering == "-function")
                        {
                            strSql = strSql + " order by A0204,POrder ";
                        }
                    }
                    else if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle")
                    {
                        if (queryParams.ordering == "jobTitle")
                        {
                            strSql = strSql + " order by PName desc ";
                        }
                        if (queryParams.ordering == "-jobTitle")
                        {
                            strSql = strSql + " order by PName ";
                        }
                    }
                    else if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count")
                    {
                        if (queryParams.ordering == "cvsent_count")
                        {
                            strSql = strSql + " order by ReCnt desc ";
                        }
                        if (queryParams.ordering == "-cvsent_count")
                        {
                            strSql = strSql + " order by ReCnt ";
                        }
                    }
                    else if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount")
                    {
                        if (queryParams.ordering == "currentCount")
                        {
                            strSql = strSql + " order by CVCnt desc ";
                        }
                        if (queryParams.ordering == "-currentCount")
                        {
                            strSql = strSql + " order by CVCnt ";
                        }
                    }
                    else if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count")
                    {
                        if (queryParams.ordering == "clientinterview_count")
                        {
                            strSql = strSql + " order by IV3Cnt desc ";
                        }
                        if (queryParams.ordering == "-clientinterview_count")
                        {
                            strSql = strSql + " order by IV3Cnt ";
                        }
                    }
                    else if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count")
                    {
                        if (queryParams.ordering == "offersign_count")
                        {
                            strSql = strSql + " order by LYCnt desc ";
                        }
                        if (queryParams.ordering == "-offersign_count")
                        {
                            strSql = strSql + " order by LYCnt ";
                        }
                    }
                    else if (queryParams.ordering == "porder" || queryParams.ordering == "-porder")
                    {
                        if (queryParams.ordering == "porder")
                        {
                            strSql = strSql + " order by POrder desc ";
                        }
                        if (queryParams.ordering == "-porder")
                        {
                            strSql = strSql + " order by POrder ";
                        }
                    }

                    else if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant")
                    {
                        if (queryParams.ordering == "main_consultant")
                        {
                            strSql = strSql + " order by MainConsultant desc ";
                        }
                        if (queryParams.ordering == "-main_consultant")
                        {
                            strSql = strSql + " order by MainConsultant ";
                        }
                    }
                    else
                    {
                        // An unrecognised key falls back to the dashboard check, as in the other
                        // method.
                        if ((!(Convert.IsDBNull(queryParams.fromDashboard))) && (queryParams.fromDashboard != null))
                        {
                            if (queryParams.fromDashboard == "true")
                            {
                                strSql = strSql + " order by PCreateTime desc ";
                            }
                            else
                            {
                                strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                            }
                        }
                        else
                        {
                            strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                        }
                    }
                }
                else
                {
                    if ((queryParams.fromDashboard != null) && (queryParams.fromDashboard == "true"))
                    {
                        strSql = strSql + " order by PCreateTime desc ";
                    }
                    else
                    {
                        strSql = strSql + " order by lastUpdateDate desc,POrder desc ";
                    }
                }
                // Replaces the caller's cached view with the fresh result.
                dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                strOldSql = strSql;
                string strSql2 = "";
                strSql2 = "delete from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString();
                // The stored text is replaced by this method's SQL, including the extra columns,
                // with single quotes doubled.
                strSql2 = strSql2 + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",2,'" + strSql.Replace("'", "''") + "')";
                da.ExecuteNonQuery(strSql2);

                // Set to true only when the query was rerun.
                blSqlChange = true;
            }
            int intNowRowCount;
            intNowRowCount = dv.Count;


            // Here the page-size default is applied before the window is computed.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            int i, m, n;
            string strID;
            DataView dv1 = null;



            i = 0;
            m = 0;
            n = 0;
            dv1 = null;

            strID = "";



            // Window bounds are 1-based and inclusive: page 2 with size 20 covers rows 21 to 40.
            m = queryParams.page * queryParams.paginate_by;
            i = m - (queryParams.paginate_by) + 1;
            foreach (DataRowView rowv in dv)
            {
                n++;
                if (n >= i)
                {
                    if (n > m)
                    {
                        break;
                    }
                    strID = strID + rowv["ID"].ToString() + ",";
                }
            }

            // An empty ID list switches to the 1=2 query, so the lookup still returns the expected
            // columns with no rows.
            if (strID.Trim() != "")
            {
                strID = strID.Substring(0, strID.Length - 1);
                strSql = "select ProjectID,folderid from KeyProject_SC where SCUser=" + user.UserID.ToString() + " and ProjectID in (" + strID + ")";
            }
            else
            {
                strSql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            }


            // dv1 is limited to this user's KeyProject_SC rows for the current page.
            dv1 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            DataView dv2 = null;



            i = 0;
            m = 0;
            n = 0;



            m = queryParams.page * queryParams.paginate_by;
            i = m - (queryParams.paginate_by) + 1;
            foreach (DataRowView rowv in dv)
            {
                n++;
                if (n >= i)
                {
                    if (n > m)
                    {
                        break;
                    }
                    // The MoreField mapper receives the same arguments as the other method's
                    // mapper, with dv2 still null.
                    list.Add(GlobalProject.GetProjectInfoByDataRowViewByHRMoreField(rowv, user.UserID, dv1, dv2));
                }
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // The count-recording rules below are the same as in GetJobOrderListByHR and run only
            // on page 1.
            if ((dv == null) || (queryParams.page == 1))
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    // The saved quick filter's CVCount is refreshed unconditionally.
                    strSql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    da.ExecuteNonQuery(strSql);
                }
                else if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887
                    || queryParams.byfilter == -8886 || queryParams.byfilter == -8885
                    || queryParams.byfilter == -7881 || queryParams.byfilter == -7882
                    || queryParams.byfilter == -7883 || queryParams.byfilter == -8884)
                {
                    if (queryParams.byfilter == -8889)
                    {
                        // Skips the write when the caller's recorded count already equals the
                        // total.
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8887)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8886)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8885)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7881)
                    {
                        // Compared against GlobalView.GlobalProjectCountF6 rather than the
                        // caller's count.
                        if (GlobalView.GlobalProjectCountF6 != dv.Count)
                        {
                            strSql = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7882)
                    {
                        if (GlobalView.GlobalProjectCountF7 != dv.Count)
                        {
                            strSql = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7883)
                    {
                        if (GlobalView.GlobalProjectCountF8 != dv.Count)
                        {
                            strSql = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8884)
                    {
                        if (strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyProjectCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                }
                else if ((queryParams.QuickFilterMasterID == 0) && (queryParams.byfilter == -8888))
                {
                    // Records the total for the caller without any database write.
                    strNowRowCount = dv.Count.ToString();
                }
            }

            // pages rounds up, so one extra row beyond a full page adds a page: 21 rows at size 20
            // gives 2.
            BaseList<joborder_joborder> result = new BaseList<joborder_joborder>()
            {
                current = queryParams.page,
                count = dv.Count,
                list = list,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
            return result;
        }
        #endregion
    }
}
