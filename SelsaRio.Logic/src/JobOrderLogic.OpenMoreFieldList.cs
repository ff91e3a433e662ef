/*
 * Pages through KeyProject rows with opennet=1, builds a top-ten project list for a desktop view,
 * and builds SQL WHERE fragments that match projects to a resume. The paged method rebuilds and
 * reruns its query only when the caller passes no view or asks for page 1. Later pages slice the
 * same DataView, so callers must pass back the dv they received. On a rebuild it also writes the
 * row count to QuickFilterMaster or KeyProjectCount and reports it through strNowRowCount. The two
 * resume helpers return SQL conditions rather than ID lists, ready to be joined into another
 * query's WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Basic;
using log4net;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Returns one page of KeyProject rows. dv is both input and output: passing null or page 1
        /// runs a fresh query and stores its view in dv, and any other page reads rows from the dv
        /// passed in. count and pages come from the full view, not from the page.
        /// </summary>
        public BaseList<joborder_jobordermorefield> GetJobOrderListOpenMoreField(JoborderQueryMoreField queryParams, ref System.Data.DataView dv, ref string strNowRowCount)
        {
            /// <summary>
            /// 获取职位列表
            /// </summary>
            /// <param name="queryParams"></param>
            /// <returns></returns>
            List<joborder_jobordermorefield> list = new List<joborder_jobordermorefield>();

            LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
            string strSQL = "";
            //首次查询时构造dataview
            if (dv == null || queryParams.page == 1)
            {
                // The isnull wrappers give the row mapper zeros or empty strings instead of
                // DBNull. The base condition keeps only rows whose PStatus is not '-1' and whose
                // opennet is 1.
                strSQL = "select isnull(MainConsultant,0) MainConsultant, isnull(moref1,'') moref1,isnull(F1,'0') F1,isnull(basicSalaryFrom,0) basicSalaryFrom,isnull(basicSalaryEnd,0) basicSalaryEnd,isnull(F3,'0') F3,isnull(education,'') education,FT1,isnull(PCManager,'') PCManager,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend from KeyProject where PStatus<>'-1' and opennet is not null and isnull(opennet,0)=1  ";
                // fromDashboard must equal the string "true" to swap in the same column list
                // limited to top 10. Any other value, including null, keeps the unlimited query.
                if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                {
                    strSQL = "select top 10 isnull(MainConsultant,0) MainConsultant,isnull(moref1,'') moref1,isnull(F1,'0') F1,isnull(basicSalaryFrom,0) basicSalaryFrom,isnull(basicSalaryEnd,0) basicSalaryEnd,isnull(F3,'0') F3,isnull(education,'') education,FT1,isnull(PCManager,'') PCManager,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManagerID,0) PCManagerID,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop,isnull(annualsalaryfrom,0) annualsalaryfrom,isnull(annualsalaryend,0) annualsalaryend from KeyProject where PStatus<>'-1' and opennet is not null and isnull(opennet,0)=1 ";
                }
                string strQuickFilter = "";
                // The fragment returned here is later wrapped in parentheses and ANDed onto the
                // base condition, so the base PStatus and opennet tests always apply.
                strQuickFilter = this.GetQuickFilterOpen(queryParams);

                // With no quick filter, a user other than -99 gets a visibility rule. It admits
                // projects in a KeyProjectGroup of that user or of users passing the A01 filter,
                // projects created by that user or by such users, and projects with Share=1.
                if (strQuickFilter.Trim() == "" && user.UserID != -99)
                {
                    // The filter string from GetTableFilter is spliced unchanged into both A01
                    // subqueries below, so it must be a valid condition on A01 columns.
                    string strTable1Filter = TWebUser.GetTableFilter("", "A01", user.UserID); //基本信息的记录权限


                    strQuickFilter = strQuickFilter + " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup " +
                                                    " where A0188 in (select A0188 from A01 where A0188!=-99 and " + strTable1Filter + ") ) or PCreater=" + user.UserID.ToString() + "" +
                                                    " or PCreater in (select A0188 from A01 where A0188!=-99 and " + strTable1Filter + ") or isnull(KeyProject.Share,0)=1)";
                }
                // Parentheses keep the OR terms of the filter from escaping the preceding AND
                // conditions.
                strSQL += " and (" + strQuickFilter + ") ";
                // Ordering is matched as an exact string, and a leading '-' picks the opposite
                // direction. Most branches add POrder desc as a tiebreaker.
                if (queryParams.ordering != null && (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate"))
                {
                    if (queryParams.ordering == "lastUpdateDate")
                    {
                        strSQL += " order by lastUpdateDate,POrder desc ";
                    }
                    else if (queryParams.ordering == "-lastUpdateDate")
                    {
                        strSQL += " order by lastUpdateDate desc,POrder desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded"))
                {
                    // "dateAdded" sorts PBegin descending and "-dateAdded" ascending, the reverse
                    // of the lastUpdateDate pair above.
                    if (queryParams.ordering == "dateAdded")
                    {
                        strSQL += " order by PBegin desc";
                    }
                    else if (queryParams.ordering == "-dateAdded")
                    {
                        strSQL += " order by PBegin  ";
                    }
                }
                else if (queryParams.ordering != null && queryParams.ordering == "client_id")
                {
                    strSQL += " order by PCustomer,POrder desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "jobStatus")
                {
                    strSQL += " order by PStatus,POrder desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "function")
                {
                    strSQL += " order by A0204,POrder desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "annualsalaryend")
                {
                    strSQL += " order by annualsalaryend ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-annualsalaryend")
                {
                    strSQL += " order by annualsalaryend desc ";
                }

                else if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                {
                    strSQL += " order by PCreateTime desc ";
                }
                else
                {
                    // The default order is POrder descending, then newest creation time.
                    strSQL += " order by POrder desc,PCreateTime desc ";
                }
                // The whole result set is loaded, and its first table's DefaultView is handed back
                // through ref dv for later page requests.
                dv = ls.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            }
            var totalCount = dv.Count;
            // A page size of 0 becomes 10 before the row bounds are computed, which also keeps the
            // page-count division below from dividing by zero.
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            int iEarlyRowNum = 0; //从第几行开始取
            int iLastRowNum = 0;  //到第几行结束
            int i = 0;

            // Worked example: page 3 with size 10 gives iLastRowNum 30 and iEarlyRowNum 21. The
            // 1-based counter i skips rows 1–20, maps rows 21–30 and breaks at row 31.
            iLastRowNum = queryParams.page * queryParams.paginate_by;
            iEarlyRowNum = iLastRowNum - queryParams.paginate_by + 1;

            foreach (DataRowView drv in dv)
            {
                i = i + 1;
                if (i >= iEarlyRowNum)
                {
                    if (i > iLastRowNum)
                    {
                        break;
                    }
                    // Each row in range is turned into an entity by
                    // GlobalProject.GetProjectInfoByDataRowViewOpenMoreField, in the view's
                    // current order.
                    list.Add(GlobalProject.GetProjectInfoByDataRowViewOpenMoreField(drv));
                }
            }
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            // Count bookkeeping runs only on the same calls that rebuilt the view. A nonzero
            // QuickFilterMasterID gets the full row count written into that row's CVCount.
            if (dv == null || queryParams.page == 1)
            {
                ///更新快速清单记录总数
                if (queryParams.QuickFilterMasterID != 0)
                {
                    strSQL = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString();
                    ls.ExecuteNonQuery(strSQL);
                }
            }
            // Without a quick filter master, each byfilter code writes the count to one
            // KeyProjectCount column for the current user: -8889→F5, -8887→F2, -8886→F3, -8885→F4,
            // -7881→F6, -7882→F7, -7883→F8.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID == 0)
                {
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886
                        || queryParams.byfilter == -8885 || queryParams.byfilter == -7881 || queryParams.byfilter == -7882
                        || queryParams.byfilter == -7883)
                    {
                        if (queryParams.byfilter == -8889)
                        {
                            // For the -888x codes the write is skipped when the count equals the
                            // strNowRowCount passed in. After a write, strNowRowCount carries the
                            // new count back to the caller.
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSQL = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }

                        if (queryParams.byfilter == -8887)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSQL = "update KeyProjectCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSQL = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8885)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSQL = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7881)
                        {
                            // For the -788x codes the comparison is against the matching
                            // GlobalView counter instead of strNowRowCount, but strNowRowCount is
                            // still updated after a write.
                            if (GlobalView.GlobalProjectCountF6 != dv.Count)
                            {
                                strSQL = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7882)
                        {
                            if (GlobalView.GlobalProjectCountF7 != dv.Count)
                            {
                                strSQL = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -7883)
                        {
                            if (GlobalView.GlobalProjectCountF8 != dv.Count)
                            {
                                strSQL = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ls.ExecuteNonQuery(strSQL);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                }
            }
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID == 0)
                {
                    // Code -8888 writes nothing and only reports the row count through
                    // strNowRowCount.
                    if (queryParams.byfilter == -8888)
                    {
                        strNowRowCount = dv.Count.ToString();
                    }
                }
            }

            // pages is the ceiling of count divided by page size. For example, 25 rows with size
            // 10 gives 2.5, which rounds up to 3, and 0 rows gives 0 pages. current echoes the
            // requested page even if it lies past the last page.
            return new BaseList<joborder_jobordermorefield>
            {
                current = queryParams.page,//当前页
                count = dv.Count,//总记录数
                list = list,//总列表
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())//总页数
            };
        }


        /// <summary>
        /// Runs its query on every call and returns an anonymous object keyed page, count, list and
        /// pages. Because of top 10, count is at most 10, so with the default size of 10, pages is
        /// at most 1.
        /// </summary>
        public object GetJobOrderListForDesktop(JoborderQuery queryParams)
        {
            /// <summary>
            /// 获取职位列表
            /// </summary>
            /// <param name="queryParams"></param>
            /// <returns></returns>
            List<joborder_joborder> list = new List<joborder_joborder>();
            LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();

            string strSQL = "";
            // The inner join drops projects whose PCustomer has no KeyCustomer row. Only the ID,
            // project name and customer name are selected.
            strSQL = "select top 10 KeyProject.ID,KeyProject.PName,KeyCustomer.CName from KeyProject inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID where KeyProject.PStatus<>'-1'  ";

            // User -99 sees every non-deleted project. Any other user sees projects in their
            // KeyProjectGroup, projects they created, and shared ones.
            if (user.UserID != -99)
            {
                strSQL = strSQL + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or KeyProject.PCreater=" + user.UserID.ToString() + " or isnull(KeyProject.share,0)=1)";

            }

            // The sort is applied before top 10, so the ten returned are the highest POrder
            // values, with newest creation time breaking ties.
            strSQL += " order by KeyProject.POrder desc,KeyProject.PCreateTime desc ";

            DataView dv; //记录集

            dv = ls.ExecuteWithQuery(strSQL).Tables[0].DefaultView;



            var totalCount = dv.Count;
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            int iEarlyRowNum = 0; //从第几行开始取
            int iLastRowNum = 0;  //到第几行结束
            int i = 0;

            // Same 1-based slicing as the paged method: page 1 with size 10 covers rows 1–10.
            iLastRowNum = queryParams.page * queryParams.paginate_by;
            iEarlyRowNum = iLastRowNum - queryParams.paginate_by + 1;

            foreach (DataRowView drv in dv)
            {
                i = i + 1;
                if (i >= iEarlyRowNum)
                {
                    if (i > iLastRowNum)
                    {
                        break;
                    }
                    // Rows are mapped by GlobalProject.GetProjectInfoByDataRowViewForDesktop into
                    // joborder_joborder items.
                    list.Add(GlobalProject.GetProjectInfoByDataRowViewForDesktop(drv));
                }
            }

            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;


            return new
            {
                page = queryParams.page,//当前页
                count = dv.Count,//总记录数
                list = list,//总列表
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())//总页数
            };
        }

        /// <summary>
        /// A SELECT column list with surrounding spaces so it can be spliced between select and
        /// from. newflag is hours since PCreateTime and howdays is days since PBegin, both measured
        /// against the database server's getdate().
        /// </summary>
        private string ShowFields
        {
            get
            {
                return " isnull(OnboardCnt,0) OnboardCnt,ReTime,isnull(background,'') background,isnull(PMCnt,0) PMCnt,isnull(address,'') address,datediff(hour,pcreatetime,getdate()) newflag,isnull(PMoney,'') PMoney,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,datediff(day,pbegin,getdate()) howdays,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(SalaryCnt,0) SalaryCnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop ";
            }
        }
        /// <summary>
        /// Same style of column list as ShowFields, without OnboardCnt, ReTime, background, PMCnt,
        /// address and howdays, plus MoreF1–MoreF15 coalesced to empty strings.
        /// </summary>
        private string ShowFieldsMoreField
        {
            get
            {
                return " datediff(hour,pcreatetime,getdate()) newflag,isnull(PMoney,'') PMoney,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(SalaryCnt,0) SalaryCnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop,isnull(MoreF1,'') MoreF1,isnull(MoreF2,'') MoreF2,isnull(MoreF3,'') MoreF3,isnull(MoreF4,'') MoreF4,isnull(MoreF5,'') MoreF5,isnull(MoreF6,'') MoreF6,isnull(MoreF7,'') MoreF7,isnull(MoreF8,'') MoreF8,isnull(MoreF9,'') MoreF9,isnull(MoreF10,'') MoreF10,isnull(MoreF11,'') MoreF11,isnull(MoreF12,'') MoreF12,isnull(MoreF13,'') MoreF13,isnull(MoreF14,'') MoreF14,isnull(MoreF15,'') MoreF15 ";
            }
        }
        /// <summary>
        /// Returns a WHERE fragment of OR'd LIKE tests on KeyProject, or an empty string when
        /// nothing qualifies. The GlobalView flag picks the source: "1" uses the resume's A9901
        /// value, and anything else uses the F1 values of its zpresumework rows.
        /// </summary>
        public string GetProjectIDListByAI(int iRID)
        {
            LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
            string strSQL = "";
            string strIDList = "";
            if (GlobalView.GetProjectListByAIFlagParam() == "1")
            {
                strSQL = "select isnull(A9901,'') from zpresumeinfo where id=" + iRID.ToString();
                object oTag = ls.ExecuteScalar(strSQL);
                if (!Convert.IsDBNull(oTag) && oTag != null && oTag.ToString() != "")
                {
                    // The value is split on ';' and blank pieces are skipped. The pieces
                    // themselves are not trimmed, so "java; sql" yields tags like '%java%' or tags
                    // like '% sql%', with the space kept.
                    string teststr = oTag.ToString().Trim();
                    foreach (string str in teststr.Split(';'))
                    {
                        if (str.Trim() != "")
                        {
                            // Single quotes are doubled so each piece stays inside its SQL string
                            // literal.
                            strIDList = strIDList + " KeyProject.tags like '%" + str.Replace("'", "''") + "%' or";
                        }
                    }
                    if (strIDList.Trim() != "")
                    {
                        // Dropping the last two characters removes the trailing "or" and leaves a
                        // trailing space.
                        strIDList = strIDList.Substring(0, strIDList.Length - 2);
                    }
                }

            }
            else
            {
                strSQL = "select isnull(F1,'') F1 from zpresumework where resumeid=" + iRID.ToString();

                SqlDataReader dr;
                dr = ls.ExecuteReader(strSQL);

                // Each non-blank F1 becomes a PName LIKE test. Duplicate F1 values produce
                // duplicate, harmless OR terms.
                while (dr.Read())
                {
                    if (dr["F1"].ToString().Trim() != "")
                    {
                        strIDList = strIDList + " KeyProject.PName like '%" + dr["F1"].ToString().Replace("'", "''") + "%' or";
                    }
                }
                // The reader is closed before the connection is closed.
                dr.Close();
                ls.Close();
                if (strIDList.Trim() != "")
                {
                    strIDList = strIDList.Substring(0, strIDList.Length - 2);
                }
            }
            return strIDList;
        }
        /// <summary>
        /// Returns " KeyProject.ID in (...) " listing projects recommended to any resume that
        /// shares a recommended project with iRID, excluding projects already recommended to iRID.
        /// Example: resume 5 has P1, resume 8 has P1 and P2, so P2 is returned.
        /// </summary>
        public string GetProjectIDListByMachIn(int iRID)
        {
            LsDataAccess.TDataAccess ls = new LsDataAccess.TDataAccess();
            string strSQL = "";
            string strIDList = "";

            strSQL = "select distinct PID from KeyPR_Recommend where RID in (select RID from KeyPR_Recommend where PID in (select PID from KeyPR_Recommend where RID=" + iRID + ")) and PID not in (select PID from KeyPR_Recommend where RID=" + iRID + ")";

            SqlDataReader dr;
            dr = ls.ExecuteReader(strSQL);

            while (dr.Read())
            {
                // IDs are joined with commas, and distinct in the query prevents repeats.
                strIDList = strIDList + dr["PID"].ToString() + ",";
            }
            dr.Close();
            ls.Close();
            if (strIDList != "")
            {
                // Removing the last character drops the trailing comma before the IDs are wrapped
                // in an IN list.
                strIDList = strIDList.Substring(0, strIDList.Length - 1);
                string strFilter = " KeyProject.ID in (" + strIDList + ") ";
                return strFilter;
            }
            else
            {
                // " 1=2 " is always false, so a caller that ANDs this fragment gets no rows when
                // there are no candidates.
                return " 1=2 ";
            }
        }
    }
}
