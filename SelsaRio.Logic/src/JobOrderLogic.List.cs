/*
 * Builds and pages the job list for the current user. A SQL query over KeyProject is assembled
 * from quick filters, visibility rules and a sort key, then run once, and its full result is kept
 * in the caller's DataView. Later pages reuse that DataView while the SQL stored for this user in
 * KeyLastSql still matches the caller's previous SQL. The ref parameters carry this cache between
 * calls: dv holds all rows, strOldSql the text that produced them, blSqlChange is raised when a
 * new query ran, and strNowRowCount remembers the last count written back. The requested page is
 * then cut from dv by row position and enriched with the user's favourites. Entries may be masked
 * for a customer's BD user, and first-page totals are written to QuickFilterMaster or
 * KeyProjectCount.
 */
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using log4net;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Basic;
using System.Web;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 职位相关Logic
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {

        #region 获取职位列表
        /// <summary>
        /// 获取职位列表列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <param name="strNowRowCount"></param>
        /// <param name="strOldSql"></param> 
        /// <param name="blSqlChange"></param> 
        public BaseList<joborder_joborder> GetJobOrderList(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Holds only the entries of the requested page, not the whole result in dv.
            List<joborder_joborder> jls = new List<joborder_joborder>();
            TDataAccess da = new TDataAccess();
            string sql = "";

            string mSql = "";
            // Reads the SQL last run by this user for module 2. It is the same row rewritten after
            // every rebuild further down, so it shows whether a later call changed the query.
            mSql = "select sql from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString()  ;
            var mObj = da.ExecuteScalar(mSql);
            // A missing row or DBNull becomes an empty string so that ToString below is always
            // safe; with no stored row, any non-empty strOldSql differs and forces a rebuild.
            if (Convert.IsDBNull(mObj) || mObj == null) { mObj = ""; }


            #region 获取列表
            // The query is rebuilt when nothing is cached, when page 1 is asked for, or when the
            // stored SQL no longer equals the caller's previous SQL. Otherwise the cached dv is
            // paged as is, and every filter and ordering parameter is ignored for that call.
            if (dv == null || queryParams.page == 1 || (strOldSql != mObj.ToString()) )
            {
                #region 拼SQL
                // Rows with PStatus '-1' are left out in every variant; all later conditions are
                // appended with "and", so this base must keep its where clause.
                sql = "select " + ShowFields + " from KeyProject where PStatus<>'-1'  ";
                //被过滤项目
                if (!Convert.IsDBNull(queryParams.firstopen) && queryParams.firstopen != null && queryParams.firstopen != "")
                {
                    //获取前20个
                    sql = "select top 20 " + ShowFields + " from KeyProject where PStatus<>'-1'  ";

                    //排除简历已推荐的项目
                    if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")
                    {
                        // Keeps only the comma-separated entries that parse as integers, trimmed,
                        // so " 12, x,34" becomes "12,34".
                        string candidateIds = string.Join(",", queryParams.candidate_id.Split(',').Select(s => s.Trim()).Where(s => { int n; return int.TryParse(s, out n); }));
                        // An input with no numeric entry would give "in ()", which is not valid
                        // SQL; "0" keeps the list non-empty.
                        if (candidateIds == "") { candidateIds = "0"; }
                        // Drops every project that already has one of these resumes linked in
                        // KeyProjectResume.
                        sql = sql + " and ID not in (select PID from KeyProjectResume where RID in (" + candidateIds + ")) ";
                    }
                }


                //仪表盘近期面试
                if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                {
                    //获取前10个
                    sql = "select top 10 " + ShowFields + " from KeyProject where PStatus<>'-1'  ";
                }


                // By this point sql holds one of three bases. When fromDashboard is "true", the
                // top 10 base has replaced the others and dropped any resume exclusion built
                // above. The condition now starts from the quick filter derived from queryParams.
                string tempWhere = "";
                //快速筛选
                tempWhere = GetQuickFilter(queryParams);
                //是否可见项目组 参数设定1-影响共享菜单、标签新职位
                if ((GlobalView.GetProjectShareFlagParam() == "1") && (TWebUser.HaveRight("24010278", user.UserID) == false))
                {
                    // When the share parameter is "1" and the user lacks right 24010278, the
                    // shared-project alternative is cut out of the quick-filter text. This only
                    // takes effect when the text contains exactly that substring.
                    tempWhere = tempWhere.Replace("or isnull(KeyProject.Share,0)=1", "");
                }
 

                // The visibility clause is added only when the quick filter produced nothing; a
                // non-empty quick filter alone decides which rows show.
                if ((tempWhere.Trim() == "") )
                {
                  // User -99 skips the visibility clause, so it ends up with the "1=1" condition
                  // below.
                  if ( user.UserID != -99)
                    {

                        //是否可见项目组 参数设定1-影响共享菜单、标签新候选人
                        if (GlobalView.GetProjectShareFlagParam() == "1")
                        {
                            // With the right, the user sees projects in their own groups, and
                            // groups of users allowed by GetTableFilter on A01. They also see
                            // projects they created, projects created by those users, and shared
                            // projects. The else branch builds the same clause without the Share
                            // alternative.
                            if (TWebUser.HaveRight("24010278", user.UserID) == true)
                            {
                                //含系统级别
                                //现有表面的项目小组
                                tempWhere = tempWhere + " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";

                            }
                            else
                            {
                                //可见表面的项目小组及下级
                                tempWhere = tempWhere + " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )";
                            }
                        }
                        else
                        {
                            // When the share parameter is not "1", every user gets the clause that
                            // includes shared projects.
                            tempWhere = tempWhere + " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                        }

                    }
                }


                // Ensures "and ()" is never emitted when neither a quick filter nor a visibility
                // clause applies.
                if (tempWhere.Trim() == "") { tempWhere = "1=1"; }

                // When the per-user quick filter setting is "1", the user's saved filter is ANDed
                // with the condition built so far.
                if (GlobalView.GetUserQuickFilterFlagParam() == "1")
                {
                    //快速筛选设置
                    string tempFilterX = GetJobOrderQueryFilterGetQuickFilter(user.UserID);
                    if (tempFilterX.Trim() != "")
                    {
                        // Each part is wrapped in its own parentheses, so an "or" inside either
                        // part cannot escape the conjunction.
                        sql = sql + " and ((" + tempWhere + ") and (" + tempFilterX + ")) ";
                    }
                    else
                    { 
                        sql = sql + " and (" + tempWhere + ") "; 
                    }
                }
                else
                {
                    sql = sql + " and (" + tempWhere + ") ";
                }

 
                // Snapshot before sorting. Comparing with it after the ordering blocks shows
                // whether any of them appended an order by.
                string sqlNoOrder = sql;

                // The lastUpdateDate pair behaves differently from the other keys. With the order
                // parameter "1", plain sorts lastUpdateDate desc and "-" sorts PEditTime desc.
                // Otherwise plain sorts ascending, and "-" sorts ID desc when newfilter is
                // "-creationDate", or lastUpdateDate desc in any other case.
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        if (GlobalView.GetProjectOrderFlagParam() == "1")
                        {
                            if (queryParams.ordering == "lastUpdateDate") { sql += " order by lastUpdateDate desc "; }
                            else if (queryParams.ordering == "-lastUpdateDate") { sql += " order by PEditTime desc "; }
                        }
                        else
                        {
                            if (queryParams.ordering == "lastUpdateDate") { sql += " order by lastUpdateDate "; }
                            else if (queryParams.ordering == "-lastUpdateDate")
                            {
                                //如果是从市场推广（新职位）那边过来的，如果是 全部-ID desc，如果是其它，pedittime desc
                                if (queryParams.newfilter != null && queryParams.newfilter == "-creationDate")
                                {
                                    sql += " order by ID desc"; 
                                }
                                else{
                                    sql += " order by lastUpdateDate desc "; 
                                }
                            }

                        }

                    }
                }
                // Every block tests a different pair of key strings, and ordering holds one value,
                // so at most one order by clause is ever appended.
                if (queryParams.ordering != null)
                {
                    // For this key and most below, the plain name sorts descending and the "-"
                    // form ascending: "dateAdded" gives PCreateTime desc and "-dateAdded" gives
                    // PCreateTime ascending.
                    if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded") { if (queryParams.ordering == "dateAdded") { sql += " order by PCreateTime desc"; } else if (queryParams.ordering == "-dateAdded") { sql += " order by PCreateTime  "; } }
                }

                //addedBy.chineseName	由...创建表头 	string	 	
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName") { if (queryParams.ordering == "addedBy.chineseName") { sql += " order by PCreater desc "; } else if (queryParams.ordering == "-addedBy.chineseName") { sql += " order by PCreater  "; } }
                }
                //client_id
                if (queryParams.ordering != null)
                {
                    // POrder serves as a tie-breaker here and in several keys below, following the
                    // same direction as the main column.
                    if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id") { if (queryParams.ordering == "client_id") { sql += " order by PCustomer desc,POrder desc "; } else if (queryParams.ordering == "-client_id") { sql += " order by PCustomer,POrder "; } }
                }
                //职位状态状态  0立即启动 1进行中 2关闭 3紧急
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus") { if (queryParams.ordering == "jobStatus") { sql += " order by PStatus desc,POrder desc "; } else if (queryParams.ordering == "-jobStatus") { sql += " order by PStatus,POrder "; } }
                }
                //city=>city.name
                if (queryParams.ordering != null)
                {
                    // isnull(F2,'') makes null values sort together with empty strings.
                    if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name") { if (queryParams.ordering == "city.name") { sql += " order by isnull(F2,'') desc,POrder desc "; } else if (queryParams.ordering == "-city.name") { sql += " order by isnull(F2,''),POrder "; } }
                }
                //职能
                if (queryParams.ordering != null)
                {
                    // "function" and "function.name" both sort by A0204 and produce identical SQL.
                    if (queryParams.ordering == "function" || queryParams.ordering == "-function") { if (queryParams.ordering == "function") { sql += " order by A0204 desc,POrder desc "; } else if (queryParams.ordering == "-function") { sql += " order by A0204,POrder "; } }
                }
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "function.name" || queryParams.ordering == "-function.name") { if (queryParams.ordering == "function.name") { sql += " order by A0204 desc,POrder desc "; } else if (queryParams.ordering == "-function.name") { sql += " order by A0204,POrder "; } }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle") { if (queryParams.ordering == "jobTitle") { sql += " order by PName desc "; } else if (queryParams.ordering == "-jobTitle") { sql += " order by PName "; } }
                }
                //已推荐人数
                if (queryParams.ordering != null)
                {
                    // The count columns used by this and the following keys (ReCnt, PNumber,
                    // CVCnt, IV3Cnt, LYCnt, SalaryCnt) come from the ShowFields list selected
                    // above.
                    if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count") { if (queryParams.ordering == "cvsent_count") { sql += " order by ReCnt desc "; } else if (queryParams.ordering == "-cvsent_count") { sql += " order by ReCnt "; } }
                }
                //目标人数
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "totalCount" || queryParams.ordering == "-totalCount") { if (queryParams.ordering == "totalCount") { sql += " order by PNumber desc "; } else if (queryParams.ordering == "-totalCount") { sql += " order by PNumber "; } }
                }
                //已录用人数
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount") { if (queryParams.ordering == "currentCount") { sql += " order by CVCnt desc "; } else if (queryParams.ordering == "-currentCount") { sql += " order by CVCnt "; } }
                }
                //客户面试人数
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count") { if (queryParams.ordering == "clientinterview_count") { sql += " order by IV3Cnt desc "; } else if (queryParams.ordering == "-clientinterview_count") { sql += " order by IV3Cnt "; } }
                }

                //已发offer人数
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count") { if (queryParams.ordering == "offersign_count") { sql += " order by LYCnt desc "; } else if (queryParams.ordering == "-offersign_count") { sql += " order by LYCnt "; } }
                }

                //状态
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "porder" || queryParams.ordering == "-porder") { if (queryParams.ordering == "porder") { sql += " order by POrder desc "; } else if (queryParams.ordering == "-porder") { sql += " order by POrder "; } }
                }
                //负责人
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant") { if (queryParams.ordering == "main_consultant") { sql += " order by MainConsultant desc "; } else if (queryParams.ordering == "-main_consultant") { sql += " order by MainConsultant "; } }
                }
                //BD
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "BD" || queryParams.ordering == "-BD") { if (queryParams.ordering == "BD") { sql += " order by BDUser desc "; } else if (queryParams.ordering == "-BD") { sql += " order by BDUser "; } }
                }
                // 时效
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "howdays" || queryParams.ordering == "-howdays") { if (queryParams.ordering == "howdays") { sql += " order by howdays desc "; } else if (queryParams.ordering == "-howdays") { sql += " order by howdays "; } }
                }
                //ID
                if (queryParams.ordering != null)
                {
                    // "ID" gives ID desc; "-ID" gives ascending ID.
                    if (queryParams.ordering == "ID" || queryParams.ordering == "-ID") { if (queryParams.ordering == "ID") { sql += " order by ID desc "; } else if (queryParams.ordering == "-ID") { sql += " order by ID "; } }
                }
                // 修改时间
                if (queryParams.ordering != null)
                {
                    // Sorts by PEditTime with the same plain-is-descending rule as the other keys.
                    if (queryParams.ordering == "dateedit" || queryParams.ordering == "-dateedit")
                    {
                        if (queryParams.ordering == "dateedit") { sql += " order by PEditTime desc "; }
                        else if (queryParams.ordering == "-dateedit") { sql += " order by PEditTime "; }
                    }
                }

                //联系人
                if (queryParams.ordering != null)
                {
                    // Sorts by the PCManager column.
                    if (queryParams.ordering == "contact.chineseName" || queryParams.ordering == "-contact.chineseName") { if (queryParams.ordering == "contact.chineseName") { sql += " order by PCManager desc "; } else if (queryParams.ordering == "-contact.chineseName") { sql += " order by PCManager "; } }
                }
                //已接受人数
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "salary_count" || queryParams.ordering == "-salary_count") { if (queryParams.ordering == "salary_count") { sql += " order by SalaryCnt desc "; } else if (queryParams.ordering == "-salary_count") { sql += " order by SalaryCnt "; } }
                }

                //薪资
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "projectSalary" || queryParams.ordering == "-projectSalary") { if (queryParams.ordering == "projectSalary") { sql += " order by PMoney desc "; } else if (queryParams.ordering == "-projectSalary") { sql += " order by PMoney "; } }
                }


                //背调
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "background" || queryParams.ordering == "-background") { if (queryParams.ordering == "background") { sql += " order by background desc "; } else if (queryParams.ordering == "-background") { sql += " order by background "; } }
                }

                // Runs only when ordering is null or matched no block above. "-sentiv" and
                // "sentiv" sort by the ratio of IV3Cnt to ReCnt. Here the "-" form is ascending,
                // the reverse of most keys. nullif turns a zero ReCnt into null, so those rows get
                // a null ratio instead of a division error.
                if (sql == sqlNoOrder)
                {
                    //推荐最近修改-recommendDate=》ReTime
                    if (queryParams.ordering == "-recommendDate") { sql += " order by ReTime desc "; }
                    //最近操作updated
                    else if (queryParams.ordering == "-updateDate") { sql += " order by lastUpdateDate desc "; }
                    //创建时间 
                    else if (queryParams.ordering == "-creationDate") { sql += " order by PCreateTime desc "; }
                    else if (queryParams.ordering == "-sentiv") { sql += " order by cast(iv3cnt as float)/ cast(nullif(ReCnt,0) as float) "; }
                    else if (queryParams.ordering == "sentiv") { sql += " order by cast(iv3cnt as float)/ cast(nullif(ReCnt,0) as float) desc "; }
                    else if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                    {
                        // Dashboard requests without a recognised key list the newest created
                        // projects first.
                        sql += " order by PCreateTime desc ";
                    }
                    else
                    {
                        // The default sort follows the order parameter: PEditTime desc when it is
                        // "1", otherwise lastUpdateDate desc.
                        if (GlobalView.GetProjectOrderFlagParam() == "1")  { sql += " order by PEditTime desc ";  }
                        else                                               { sql += " order by lastUpdateDate desc ";  }  
                         
                    }

                }
                #endregion

                // The whole result is loaded at once; paging below is done in memory over this
                // view.
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // Handed back so the next call can compare it with the stored SQL and decide
                // whether to rebuild.
                strOldSql = sql;


                //20230328 最后查询SQL
                string sqlLast = "";
                // The delete and insert run as one batch, so there is one stored row per user for
                // module 2 after each rebuild.
                sqlLast = "delete from KeyLastSql where ModuleID=2 and A0188=" + user.UserID.ToString();
                // Single quotes in the query are doubled so the whole statement can be stored as
                // one SQL string literal.
                sqlLast = sqlLast + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID.ToString() + ",2,'" + sql.Replace("'", "''") + "')";
                da.ExecuteNonQuery(sqlLast);


                // Only ever set to true here; it is never reset, so clearing it is left to the
                // caller.
                blSqlChange = true;
            }

            #endregion 获取列表
            #region 获取分页数据
            // Page size defaults to 10 when zero and is capped at 200 on the next check.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            if (queryParams.paginate_by > 200)
            {
                queryParams.paginate_by = 200;
            }
            int iBegin = 0;
            int iEnd = 0;
            int iNow = 0;

            DataView hs = null;
            string IDList = "";
            // Page 3 with 20 per page gives iEnd 60 and iBegin 41, so rows 41 to 60 are taken. A
            // page below 1 makes iEnd below 1, so the loop stops at the first row and the page is
            // empty.
            iEnd = queryParams.page * queryParams.paginate_by;//当页最大记录数
            iBegin = iEnd - queryParams.paginate_by + 1;//当前页最小记录数
                                                        //获取当前页的专案ID
            foreach (DataRowView drv in dv)
            {
                iNow = iNow + 1;
                if (iNow >= iBegin)
                {
                    if (iNow > iEnd) { break; }
                    // Each ID is followed by a comma; the trailing comma is removed below once the
                    // list is known to be non-empty.
                    IDList = IDList + drv["ID"].ToString() + ",";
                }
            }
            //获取如果是我收藏的并且分页可见的专案的HS
            if (IDList.Trim() != "")
            {
                IDList = IDList.Substring(0, IDList.Length - 1);
                // Looks up which projects on this page the user has in KeyProject_SC, along with
                // their folder.
                sql = "select ProjectID,folderid from KeyProject_SC where SCUser=" + user.UserID.ToString() + " and ProjectID in (" + IDList + ")";
            }
            else
            {
                // "1=2" returns an empty view with the same columns, so hs is filled even when the
                // page has no rows.
                sql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            }
            // hs is passed with every row to GetProjectInfoByDataRowView, which is given the
            // user's favourites for this page.
            hs = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            int iCusStatus = 0;
            // The two display parameters are converted once here instead of being read again for
            // each row.
            if (GlobalView.GetCusStatusShowFlagParam() == "1") { iCusStatus = 1; }
            bool blPGList = false;
            if (GlobalView.GetPGListShowFlagParam() == "1") { blPGList = true; }

            // A second pass over the same window builds the entries, in the same row order as the
            // ID list above.
            iBegin = 0;
            iEnd = 0;
            iNow = 0;
            iEnd = queryParams.page * queryParams.paginate_by;//当页最大记录数
            iBegin = iEnd - queryParams.paginate_by + 1;//当前页最小记录数
            foreach (DataRowView drv in dv)
            {
                iNow = iNow + 1;
                if (iNow >= iBegin)
                {
                    if (iNow > iEnd) { break; }
                    // Each row is turned into an entry using the user ID, the favourites view and
                    // both display flags.
                    jls.Add(GlobalProject.GetProjectInfoByDataRowView(drv, user.UserID, hs, iCusStatus, blPGList));
                }
            }


            //客户详情专用权限控制,大客户条件2 且 当前的用户id>0

            if (GlobalView.GetCustomerProPageRightFlagParam() == "2" && user.UserID != -99)
            {
                // Applies only when the customer page parameter is "2", the user is not -99, and
                // the list is filtered to one client.
                if (queryParams.client__id__eq != 0)
                {
                    //当前用户是客户的BD时，隐藏其不在项目成员中的职位
                    if (GlobalCompany.GetCustomerBDUser(queryParams.client__id__eq.ToString()) == user.UserID)
                    {
                        // Runs only when the current user is that client's BD user; each entry is
                        // checked against its member list.
                        foreach (var item in jls)
                        {
                            bool blRight = false;
                            foreach (var userX in item.users)
                            {
                                // A single membership match is enough, so the inner loop stops at
                                // the first one.
                                if (userX.user.id == user.UserID)
                                {
                                    blRight = true;
                                    break;
                                }
                            }

                            if (blRight == false)
                            {
                                // Entries the user is not a member of stay in the list with id set
                                // to 0, so count and pages are unchanged by the masking.
                                item.id = 0;
                            }
                        }
                    }
                }
            }

            if (queryParams.paginate_by == 0) { queryParams.paginate_by = 10; }
            //保存查询条件
            if ((dv == null || queryParams.page == 1) && queryParams.QuickFilterMasterID != 0)
            {
                // On the first page with a saved quick filter, the total row count is stored in
                // that filter's CVCount.
                sql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickFilterMasterID.ToString(); da.ExecuteNonQuery(sql);
            }
            else if ((dv == null || queryParams.page == 1) && queryParams.QuickFilterMasterID == 0)
            {

                // Only these byfilter values map to a column of KeyProjectCount; any other value
                // writes nothing.
                if (queryParams.byfilter == -8888 || queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -7881 || queryParams.byfilter == -7882 || queryParams.byfilter == -7883 || queryParams.byfilter == -8884 || queryParams.byfilter == -8883)
                {
                    if (queryParams.byfilter == -8889)
                    {
                        // The column is written only when the count differs from strNowRowCount,
                        // which is then updated so that repeated identical calls skip the update.
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                    else if (queryParams.byfilter == -8888)//我相关的
                    {
                        // Same pattern as above, writing the count to column F1.
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                    else if (queryParams.byfilter == -8883)
                    {
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F11=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                    else if (queryParams.byfilter == -8887)//矿池
                    {
                        // Same pattern, writing the count to column F4.
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                    else if (queryParams.byfilter == -8886)//待分
                    {
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                    else if (queryParams.byfilter == -8885)//收藏返回的
                    {
                        // Same pattern, writing the count to column F12.
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F12=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                    else if (queryParams.byfilter == -7881)//我负责的
                    {
                        // This branch and the next two compare against GlobalView counters instead
                        // of strNowRowCount, although they still update strNowRowCount after
                        // writing.
                        if (GlobalView.GlobalProjectCountF6 != dv.Count)
                        {
                            sql = "update KeyProjectCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -7882)//我本月成功
                    {
                        if (GlobalView.GlobalProjectCountF7 != dv.Count)
                        {
                            sql = "update KeyProjectCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString();
                        }
                    }

                    else if (queryParams.byfilter == -7883)//我6个月无进展
                    {
                        if (GlobalView.GlobalProjectCountF8 != dv.Count)
                        {
                            sql = "update KeyProjectCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else if (queryParams.byfilter == -8884)
                    {
                        // Same strNowRowCount pattern, writing the count to column F9.
                        if (strNowRowCount != dv.Count.ToString()) { sql = "update KeyProjectCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString(); da.ExecuteNonQuery(sql); strNowRowCount = dv.Count.ToString(); }
                    }
                }

            }

            #endregion
            BaseList<joborder_joborder> jobOrderModel = new BaseList<joborder_joborder>();
            jobOrderModel.current = queryParams.page;
            // count is the total number of rows in dv, not just this page.
            jobOrderModel.count = dv.Count;
            jobOrderModel.list = jls;
            // Number of pages rounded up: 45 rows at 20 per page gives 3, and an empty result
            // gives 0.
            jobOrderModel.pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString());
            return jobOrderModel;

        }
        #endregion

    }//end class JobLogic
}//end namespace SelsaRio.Logic
