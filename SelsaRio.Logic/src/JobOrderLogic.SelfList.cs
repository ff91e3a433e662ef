/*
 * Adds three job-related operations: linking chosen customer records to a job as target companies,
 * linking chosen resumes to a department, and listing open jobs for the current user one page at a
 * time. The two linking methods build a single insert-from-select statement over the given IDs. A
 * not-exists guard skips pairs that are already stored. The list method keeps the full result in a
 * DataView that the caller passes back by ref, and it rebuilds that view only when needed. It
 * saves the generated SQL per user in KeyLastSql, cuts the requested page out of the view in
 * memory, and joins per-user link rows onto each entity. On a first page it also writes the total
 * row count back to a per-filter counter. Callers must pass the same ref variables across page
 * requests so the cached view and counts carry over.
 */
using System;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Entity;
using System.Web.Security;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 职位管理部分业务逻辑
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {

        /// <summary>
        /// 获得查询的字段
        /// </summary>
        string ShowFieldsBySelf { get { return "ID,PCustomer,PName,PNumber,PBegin,PStatus,PCreater,PCreateTime,POrder,A0204,Status1"
        + ",CCCnt,CVCnt,IV1Cnt,ReCnt,IV3Cnt,LYCnt"
        + ",AnnexCount,Tags,LastUpdateDate,PCManagerID,PCManager,F2,RemarkCnt,todocnt,MatchCnt,AttentionedList"
        + ",basicsalaryfrom,basicsalaryend,annualsalaryfrom,annualsalaryend,Education"; } }


        /// <summary>
        /// 批量为职位增加目标公司 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object AddTargetCompany(object data, int PID)
        {
            // The ID list is built twice: strsql receives it inline, and strids keeps a separate
            // copy for the parent-customer insert further down. client_ids must hold at least one
            // element. With none, each Substring call below gets a length of -1 and throws before
            // any SQL runs.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            string strids = "";

            // For PID 5, user 7 and IDs 3 and 9, the finished statement reads "select
            // 5,ID,7,3,getdate() from KeyCustomer where ID in (3,9)" plus the guard. Only IDs that
            // exist in KeyCustomer yield rows, and every inserted row gets the literal 3 as
            // POrder.
            strsql = "insert into KeyProjectCompany (PID,CID,CreUser,POrder,CreDate) select " + PID.ToString() + ",ID," + user.UserID.ToString() + ",3,getdate() from KeyCustomer where ID in (";
            //格式数据
            foreach (int id in ((dynamic)data).client_ids)
            {
                strids += id.ToString() + ",";
                strsql += id.ToString() + ",";
            }

            // Drops the trailing comma that the loop leaves after the last ID. The same is done to
            // strsql on the next line before its list is closed.
            strids = strids.Substring(0, strids.Length - 1);
            strsql = strsql.Substring(0, strsql.Length - 1) + ")";

            // The not-exists guard skips customers already linked to this job. Calling again with
            // overlapping IDs therefore adds only the new pairs instead of duplicating rows.
            strsql += " and not exists (select * from KeyProjectCompany where PID=" + PID.ToString() + " and CID=KeyCustomer.ID)";

            // The parent-customer link and the count refresh run only when the insert call reports
            // true. Otherwise the method falls through and still returns the success object.
            if (da.ExecuteNonQuery(strsql))
            {
                //为职位找到他的关联集团客户
                strsql = "select PCustomer from KeyProject where ID=" + PID.ToString();


                 // PCustomer comes back as DBNull when the job's column is empty, and as null when
                 // no job row has this ID. Both cases skip the parent-customer insert.
                 object PCustomer = da.ExecuteScalar(strsql);
                 if (!(Convert.IsDBNull(PCustomer)) && PCustomer != null)
                 {
                     //批量增加集团对子公司的关系
                     strsql = "insert into KeyCustomerCompany (CustomerID,CompanyID) select " + PCustomer.ToString() + ",ID from KeyCustomer where ID in (" + strids + ")";

                    // Uses the same guard pattern, so a company already attached to the job's
                    // parent customer is not added a second time.
                    strsql += " and not exists (select * from KeyCustomerCompany where CustomerID=" + PCustomer.ToString() + " and CompanyID=KeyCustomer.ID)";

                     da.ExecuteNonQuery(strsql);

                 }
                 //更新职位的目标公司的数量
                 strsql = "update KeyProject set TCCnt=" + da.ExecuteScalar("select count(1) from KeyProjectCompany where PID=" + PID.ToString()).ToString() + " where ID=" + PID.ToString();
                 // TCCnt is overwritten with a fresh count of every KeyProjectCompany row for the
                 // job rather than incremented. It therefore stays equal to the table even when
                 // the guard skipped some IDs.
                 da.ExecuteNonQuery(strsql);

           }
           // The result is identical on every path, so it says nothing about how many rows were
           // inserted.
           var result = new { flag = true, message = true };
           return result;
        }


        /// <summary>
        /// 批量为人才增加职位关联
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object AddDeptResume(object data, int DeptID)
        {
            // Works like AddTargetCompany but writes to KeyDeptResume and has no follow-up steps.
            // An empty client_ids makes Substring throw in the same way.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            string strids = "";

            strsql = "insert into KeyDeptResume (DeptID,RID,CreUser,CreDate) select " + DeptID.ToString() + ",ID," + user.UserID.ToString() + ",getdate() from ZPResumeInfo where ID in (";
            //格式数据
            foreach (int id in ((dynamic)data).client_ids)
            {
                strids += id.ToString() + ",";
                strsql += id.ToString() + ",";
            }

            strids = strids.Substring(0, strids.Length - 1);
            strsql = strsql.Substring(0, strsql.Length - 1) + ")";

            // Skips resumes already linked to this department, so repeated calls never duplicate a
            // (DeptID, RID) pair.
            strsql += " and not exists (select * from KeyDeptResume where DeptID=" + DeptID.ToString() + " and RID=ZPResumeInfo.ID)";

            // The return value of the insert is ignored, and the method reports success whatever
            // it was.
            da.ExecuteNonQuery(strsql);

            var result = new { flag = true, message = true };
            return result;
        }


        /// <summary>
        /// 根据查询条件获得职位列表
        /// </summary>
        /// <param name="queryParams">查询条件</param>
        /// <returns></returns>
        public BaseList<joborder_joborder> GetJobOrderListBySelf(JoborderQuery queryParams, ref System.Data.DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Holds only the entities for the requested page, while dv keeps every matching row.
            List<joborder_joborder> hsdReturn = new List<joborder_joborder>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";

            string strLastSql = "";
            // Reads the SQL last saved for this user under module 2. The same key pair is
            // rewritten after every rebuild below.
            strLastSql = "select sql from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString();

            object objLastSql = da.ExecuteScalar(strLastSql);

            if (Convert.IsDBNull(objLastSql) || objLastSql == null)
            {
                // Replacing null or DBNull with an empty string lets the comparison on the next
                // check call ToString safely.
                objLastSql = "";

            }

            // The view is rebuilt when none is cached, on page 1, or when the stored SQL differs
            // from the caller's copy. Example: the caller asks for page 3 with a cached dv, and
            // strOldSql still matches KeyLastSql. The query is then skipped and page 3 is cut from
            // the cached rows.
            if (dv == null || queryParams.page == 1 || strOldSql != objLastSql.ToString())
            {
                //构建原始的查询SQL
                strSql = "select ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1"
                                + ",isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt"
                                + ",isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList"
                                + ",isnull(basicsalaryfrom,0) basicsalaryfrom,isnull(basicsalaryend,0) basicsalaryend,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend,isnull(Education,'') Education "
                                + "from KeyProject where PStatus<>'-1' and isnull(OpenNet,0)=1 and KeyProject.PStatus in ('0') ";
                // Dashboard requests take only the first 10 rows, listing ShowFieldsBySelf without the
                // isnull defaults of the full query.
                if (!(Convert.IsDBNull(queryParams.fromDashboard)) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                {
                    //如果是来自首页dashboard提取数据，则只显示最开始的10条。
                    strSql = "select top 10 " + ShowFieldsBySelf + " from KeyProject where PStatus<>'-1' and isnull(OpenNet,0)=1 and KeyProject.PStatus in ('0') ";
                }
                //构建快速过渡器，这个方式首先通过HR来过滤。
                string strQuickFilter = "";
                // The filter text is wrapped in parentheses on the next line. Any OR terms inside
                // it are thereby combined with the fixed conditions as one unit.
                strQuickFilter = GetQuickFilterByHRAndSelf(queryParams);
                //将快速过滤器放到strSql后面
                strSql += " and (" + strQuickFilter + ") ";
                //按照排序参数排序，未指定时使用默认排序
                if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                {
                    // Each ordering key comes in a plain form and a form with a leading "-", and
                    // the branch picks the direction from which form arrived. The meaning is not
                    // uniform across keys: plain lastUpdateDate sorts ascending, while plain
                    // dateAdded sorts by PCreateTime descending.
                    if (queryParams.ordering == "lastUpdateDate")
                    {
                        strSql += " order by lastUpdateDate,POrder desc ";
                    }
                    else if (queryParams.ordering == "-lastUpdateDate")
                    {
                        strSql += " order by lastUpdateDate desc,POrder desc ";
                    }
                }
                else if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                {
                    if (queryParams.ordering == "dateAdded")
                    {
                        strSql += " order by PCreateTime desc";
                    }
                    else if (queryParams.ordering == "-dateAdded")
                    {
                        strSql += " order by PCreateTime  ";
                    }
                }
                else if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName")
                {
                    if (queryParams.ordering == "addedBy.chineseName")
                    {
                        strSql += " order by PCreater desc ";
                    }
                    else if (queryParams.ordering == "-addedBy.chineseName")
                    {
                        strSql += " order by PCreater  ";
                    }
                }
                else if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id")
                {
                    if (queryParams.ordering == "client_id")
                    {
                        // Sorting by a grouping column uses POrder as the tie-breaker, in the same
                        // direction as the main column.
                        strSql += " order by PCustomer desc,POrder desc ";
                    }
                    else if (queryParams.ordering == "-client_id")
                    {
                        strSql += " order by PCustomer,POrder ";
                    }
                }
                else if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus")
                {
                    if (queryParams.ordering == "jobStatus")
                    {
                        strSql += " order by PStatus desc,POrder desc ";
                    }
                    else if (queryParams.ordering == "-jobStatus")
                    {
                        strSql += " order by PStatus,POrder ";
                    }
                }
                else if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                {
                    if (queryParams.ordering == "city.name")
                    {
                        // Rows whose F2 is null sort together with rows holding an empty string,
                        // because isnull maps null to ''.
                        strSql += " order by isnull(F2,'') desc,POrder desc ";
                    }
                    else if (queryParams.ordering == "-city.name")
                    {
                        strSql += " order by isnull(F2,''),POrder ";
                    }
                }
                else if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                {
                    if (queryParams.ordering == "function")
                    {
                        strSql += " order by A0204 desc,POrder desc ";
                    }
                    else if (queryParams.ordering == "-function")
                    {
                        strSql += " order by A0204,POrder ";
                    }
                }
                else if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle")
                {
                    if (queryParams.ordering == "jobTitle")
                    {
                        strSql += " order by PName desc ";
                    }
                    else if (queryParams.ordering == "-jobTitle")
                    {
                        strSql += " order by PName ";
                    }
                }
                else if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count")
                {
                    if (queryParams.ordering == "cvsent_count")
                    {
                        strSql += " order by ReCnt desc ";
                    }
                    else if (queryParams.ordering == "-cvsent_count")
                    {
                        strSql += " order by ReCnt ";
                    }
                }
                else if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount")
                {
                    if (queryParams.ordering == "currentCount")
                    {
                        strSql += " order by CVCnt desc ";
                    }
                    else if (queryParams.ordering == "-currentCount")
                    {
                        strSql += " order by CVCnt ";
                    }
                }
                else if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count")
                {
                    if (queryParams.ordering == "clientinterview_count")
                    {
                        strSql += " order by IV3Cnt desc ";
                    }
                    else if (queryParams.ordering == "-clientinterview_count")
                    {
                        strSql += " order by IV3Cnt ";
                    }
                }
                else if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count")
                {
                    if (queryParams.ordering == "offersign_count")
                    {
                        strSql += " order by LYCnt desc ";
                    }
                    else if (queryParams.ordering == "-offersign_count")
                    {
                        strSql += " order by LYCnt ";
                    }
                }
                else if (queryParams.ordering == "porder" || queryParams.ordering == "-porder")
                {
                    if (queryParams.ordering == "porder")
                    {
                        strSql += " order by POrder desc ";
                    }
                    else if (queryParams.ordering == "-porder")
                    {
                        strSql += " order by POrder ";
                    }
                }
                else if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant")
                {
                    if (queryParams.ordering == "main_consultant")
                    {
                        strSql += " order by MainConsultant desc ";
                    }
                    else if (queryParams.ordering == "-main_consultant")
                    {
                        strSql += " order by MainConsultant ";
                    }
                }
                else if (!(Convert.IsDBNull(queryParams.fromDashboard)) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                {
                    // This branch is reached only when a dashboard request carries no recognised
                    // ordering key, and it lists the newest created jobs first.
                    strSql += " order by PCreateTime desc ";
                }
                else
                {
                    // Used when the ordering is empty or unrecognised outside the dashboard: most
                    // recently updated first, then POrder descending.
                    strSql += " order by lastUpdateDate desc,POrder desc ";
                }


                // The whole result set is loaded into the view, and all paging below happens in
                // memory over this view.
                dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                // Updating the caller's copy makes the comparison at the top of the next call
                // match KeyLastSql. Later pages then reuse dv.
                strOldSql = strSql;
                string strSqlAdd = "";
                // The delete and the insert go in one batch, so each user and module keeps a
                // single saved row. Single quotes are doubled so the SQL text can be stored inside
                // a string literal.
                strSqlAdd = "delete from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString()
                + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",2,'" + strSql.Replace("'", "''") + "')";

                da.ExecuteNonQuery(strSqlAdd);

                // The flag is set only here and is never cleared by this method.
                blSqlChange = true;
            }

            if (queryParams.paginate_by == 0)
            {
                // A page size of 0 becomes 10. Without this, the bounds below would be empty, and
                // the page count at the end would divide by zero.
                queryParams.paginate_by = 10;
            }
            int iBegin = 0;
            int iEnd = 0;
            int Index = 0;
            DataView dv1 = null;
            string strIDs = "";
            // The bounds are one-based and inclusive. For page 3 with 10 per page, iEnd is 30 and
            // iBegin is 21, so rows 21 to 30 are taken.
            iEnd = queryParams.page * queryParams.paginate_by;
            iBegin = iEnd - queryParams.paginate_by + 1;


            // Walks the view in its sorted order and collects the IDs that fall inside the page
            // bounds. The loop breaks as soon as the index passes iEnd.
            foreach (DataRowView dr in dv)
            {
                Index++;
                if (Index >= iBegin)
                {
                    if (Index > iEnd) { break; }
                    strIDs += dr["ID"].ToString() + ",";
                }
            }

            // strIDs stays empty when the page lies beyond the last row. The "1=2" query then
            // returns an empty table that has the expected columns.
            if (strIDs.Trim() != "")
            {
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                strSql = "select ProjectID,folderid from KeyProject_SC where SCUser=" + user.UserID.ToString() + " and ProjectID in (" + strIDs + ")";
            }
            else
            {
                strSql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            }

            // dv1 holds this user's KeyProject_SC rows for the page's jobs only, which keeps the
            // lookup small.
            dv1 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            if (strIDs.Trim() == "")
            {
                // Substituting "0" keeps the "in (...)" list syntactically valid when the page has
                // no rows.
                strIDs = "0";
            }
            // Matches KeyProjectResume rows whose RID equals the current user's ID and whose PID
            // is on this page.
            strSql = "select ID,PID from KeyProjectResume where RID=" + user.UserID.ToString() + " and PID in (" + strIDs + ")";
            DataView dv2 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            iBegin = 0;
            iEnd = 0;
            Index = 0;

            // Recomputes the same page bounds, because the counters were reset just above.
            iEnd = queryParams.page * queryParams.paginate_by;
            iBegin = iEnd - queryParams.paginate_by + 1;


            foreach (DataRowView dr in dv)
            {
                Index++;
                if (Index >= iBegin)
                {
                    if (Index > iEnd) { break; }

                    // Each row on the page is converted together with the user ID and both lookup
                    // views, so per-user data can be attached to each entity.
                    hsdReturn.Add(GlobalProject.GetProjectInfoByDataRowViewBySelf(dr, user.UserID, dv1, dv2));
                }
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Counters are written only on a first-page request or when no view was cached. Later
            // pages reuse the same total and leave them alone.
            if (dv == null || queryParams.page == 1)
            {
                // A saved quick filter takes priority, and its CVCount receives the total row
                // count, not the page size.
                if (queryParams.QuickFilterMasterID != 0)
                {
                    strSql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    da.ExecuteNonQuery(strSql);

                }
                else
                {
                    // Each listed byfilter code updates its own KeyProjectCount column for this
                    // user: -8889 F5, -8887 F2, -8886 F3, -8885 F4, -7881 F6, -7882 F7, -7883 F8,
                    // -8884 F9.
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -7881 || queryParams.byfilter == -7882 || queryParams.byfilter == -7883 || queryParams.byfilter == -8884)
                    {
                        //如果是智能列表
                        if (queryParams.byfilter == -8889)
                        {
                            // The update is issued only when the count differs from the one the
                            // caller passed in. strNowRowCount is then refreshed so the next call
                            // can compare against it.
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
                            // The F6, F7 and F8 branches compare against values on GlobalView
                            // instead of strNowRowCount, but they still refresh strNowRowCount
                            // after writing.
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
                            //如果与上一次记录的条数不一样，说明条件修改了
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyProjectCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                da.ExecuteNonQuery(strSql);

                                strNowRowCount = dv.Count.ToString();
                            }
                        }

                    }
                    else if (queryParams.QuickFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        // Code -8888 without a saved quick filter only records the count for the
                        // caller and writes nothing to the database.
                        strNowRowCount = dv.Count.ToString();
                    }

                }

            }
            // count is the full number of matching rows, and list holds at most one page of them.
            var result = new BaseList<joborder_joborder>
            {
                current = queryParams.page,
                count = dv.Count,
                list = hsdReturn,
                pages = int.Parse(Math.Ceiling(System.Convert.ToDouble(dv.Count) / System.Convert.ToDouble(queryParams.paginate_by)).ToString())
            };

            return result;
        }
    }
}
