/*
 * Builds one page of candidate resumes for a list view and returns it as an anonymous object with
 * page, count, results and num_pages. The caller keeps state between calls through the ref
 * parameters: dv caches the ordered result rows, strSqlOld holds the last query text,
 * strAllRowCount and strNowRowCount hold the last total and the last stored count, and blSqlChange
 * is set whenever dv is rebuilt. GlobalView.GlobalSqlServerVer() chooses between two query
 * strategies. When it returns 2005, only resume IDs are cached and the page's full rows are
 * fetched afterwards by ID; otherwise full rows are cached and the page is cut out of dv in
 * memory. In both strategies the page's IDs drive lookups in ZPResumeInfo_SC and, for the detail
 * table type, in ZPResumeWork. Each row is then converted by GlobalCandidate, and the total is
 * written back to a counter table chosen by queryParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;
using LsDataAccess;
using log4net;
using System.Web;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        //获取开放简历列表
        public object GetQueryListOpen(QueryParams queryParams, ref DataView dv, ref string strSqlOld, ref string strNowRowCount, ref string strAllRowCount, ref bool blSqlChange)
        {
            // When this flag is "0" the method ends at once and returns the boxed integer 0
            // instead of a page object, so callers must not assume the anonymous result shape.
            // None of the ref parameters is touched in that case.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return 0;
            }
            // Only an exact return value of 2005 takes this branch. Every other value falls
            // through to the branch that loads full rows and pages them in memory.
            if (GlobalView.GlobalSqlServerVer() == 2005)//2005模式
            {
                List<basic_candidate> list_all = new List<basic_candidate>();

                TDataAccess da = new TDataAccess();
                string strSql = "";
                int j = 0;//偏移，计算当前页开始记录数
                // The starting offset is page times paginate_by, for example 60 for page 3 at 20
                // per page. It is recomputed as the start of the page just before the slicing loop
                // below.
                j = queryParams.page * queryParams.paginate_by;//偏移，计算当前页开始记录数

                int i = queryParams.paginate_by;
                // This is the sort used when ordering is null or matches none of the keys below.
                // Each key maps to one ZPResumeInfo column, and a leading minus selects descending
                // order. The same text feeds the ORDER BY of the ID query and of the final by-ID
                // row query, so both agree. industry_id and function_id have no descending form,
                // so their minus variants keep this default.
                string strOrdering = " ZPResumeInfo.A0117 desc ";

                if (queryParams.ordering != null)
                {
                    // This key is ascending only. "-lastUpdateDate" matches no branch and so keeps
                    // the default, which is the same column descending.
                    if (queryParams.ordering == "lastUpdateDate")
                    { strOrdering = " ZPResumeInfo.A0117 "; }
                    else if (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName")
                    {
                        if (queryParams.ordering == "-chineseName")
                        { strOrdering = " ZPResumeInfo.A0101 desc "; }
                        else if (queryParams.ordering == "chineseName")
                        { strOrdering = " ZPResumeInfo.A0101 "; }
                    }
                    else if (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded")
                    {
                        if (queryParams.ordering == "-dateAdded")
                        { strOrdering = " ZPResumeInfo.RDate desc "; }
                        else if (queryParams.ordering == "dateAdded")
                        { strOrdering = " ZPResumeInfo.RDate "; }
                    }
                    else if (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary")
                    {
                        if (queryParams.ordering == "-annualSalary")
                        { strOrdering = " ZPResumeInfo.A01099 desc "; }
                        else if (queryParams.ordering == "annualSalary")
                        { strOrdering = " ZPResumeInfo.A01099 "; }
                    }
                    else if (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id")
                    {
                        if (queryParams.ordering == "company_id")
                        { strOrdering = " ZPResumeInfo.F4 "; }
                        else if (queryParams.ordering == "-company_id")
                        { strOrdering = " ZPResumeInfo.F4 desc "; }
                    }
                    else if (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title")
                    {
                        if (queryParams.ordering == "current.title")
                        { strOrdering = " ZPResumeInfo.A0206 "; }
                        else if (queryParams.ordering == "-current.title")
                        { strOrdering = " ZPResumeInfo.A0206 desc "; }
                    }
                    else if (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name")
                    {
                        if (queryParams.ordering == "location.name")
                        { strOrdering = " ZPResumeInfo.A0112 "; }
                        else if (queryParams.ordering == "-location.name")
                        { strOrdering = " ZPResumeInfo.A0112 desc "; }
                    }
                    else if (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth")
                    {
                        if (queryParams.ordering == "dateOfBirth")
                        { strOrdering = " ZPResumeInfo.A0103 "; }
                        else if (queryParams.ordering == "-dateOfBirth")
                        { strOrdering = " ZPResumeInfo.A0103 desc "; }
                    }
                    else if (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile")
                    {
                        if (queryParams.ordering == "mobile")
                        { strOrdering = " ZPResumeInfo.A0118 "; }
                        else if (queryParams.ordering == "-mobile")
                        { strOrdering = " ZPResumeInfo.A0118 desc "; }
                    }
                    else if (queryParams.ordering == "tags" || queryParams.ordering == "-tags")
                    {
                        if (queryParams.ordering == "tags")
                        { strOrdering = " ZPResumeInfo.A9901 "; }
                        else if (queryParams.ordering == "-tags")
                        { strOrdering = " ZPResumeInfo.A9901 desc "; }
                    }
                    else if (queryParams.ordering == "dept" || queryParams.ordering == "-dept")
                    {
                        if (queryParams.ordering == "dept")
                        { strOrdering = " ZPResumeInfo.A0209 "; }
                        else if (queryParams.ordering == "-dept")
                        { strOrdering = " ZPResumeInfo.A0209 desc "; }
                    }
                    else if (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value")
                    {
                        if (queryParams.ordering == "education.value")
                        { strOrdering = " ZPResumeInfo.A0124 "; }
                        else if (queryParams.ordering == "-education.value")
                        { strOrdering = " ZPResumeInfo.A0124 desc "; }
                    }
                    else if (queryParams.ordering == "status" || queryParams.ordering == "-status")
                    {
                        if (queryParams.ordering == "status")
                        { strOrdering = " ZPResumeInfo.CVStatus "; }
                        else if (queryParams.ordering == "-status")
                        { strOrdering = " ZPResumeInfo.CVStatus desc "; }
                    }
                    else if (queryParams.ordering == "industry" || queryParams.ordering == "-industry")
                    {
                        if (queryParams.ordering == "industry")
                        { strOrdering = " ZPResumeInfo.A0203 "; }
                        else if (queryParams.ordering == "-industry")
                        { strOrdering = " ZPResumeInfo.A0203 desc "; }
                    }
                    else if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                    {
                        if (queryParams.ordering == "function")
                        { strOrdering = " ZPResumeInfo.A0204 "; }
                        else if (queryParams.ordering == "-function")
                        { strOrdering = " ZPResumeInfo.A0204 desc "; }
                    }
                    else if (queryParams.ordering == "owner" || queryParams.ordering == "-owner")
                    {
                        if (queryParams.ordering == "owner")
                        { strOrdering = " ZPResumeInfo.CreUser "; }
                        else if (queryParams.ordering == "-owner")
                        { strOrdering = " ZPResumeInfo.CreUser desc "; }
                    }
                    else if (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate")
                    {
                        if (queryParams.ordering == "rdate")
                        { strOrdering = " ZPResumeInfo.RDate "; }
                        else if (queryParams.ordering == "-rdate")
                        { strOrdering = " ZPResumeInfo.RDate desc "; }
                    }
                    else if (queryParams.ordering == "id" || queryParams.ordering == "-id")
                    {
                        if (queryParams.ordering == "id")
                        { strOrdering = " ZPResumeInfo.ID "; }
                        else if (queryParams.ordering == "-id")
                        { strOrdering = " ZPResumeInfo.ID desc "; }
                    }
                    else if (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count")
                    {
                        if (queryParams.ordering == "shortlist_count")
                        { strOrdering = " ZPResumeInfo.LastRemark "; }
                        else if (queryParams.ordering == "-shortlist_count")
                        { strOrdering = " ZPResumeInfo.LastRemark desc "; }
                    }
                    else if (queryParams.ordering == "school" || queryParams.ordering == "-school")
                    {
                        if (queryParams.ordering == "school")
                        { strOrdering = " ZPResumeInfo.school "; }
                        else if (queryParams.ordering == "-school")
                        { strOrdering = " ZPResumeInfo.school desc"; }
                    }
                    else if (queryParams.ordering == "gender" || queryParams.ordering == "-gender")
                    {
                        if (queryParams.ordering == "gender")
                        { strOrdering = " ZPResumeInfo.A0102 "; }
                        else if (queryParams.ordering == "-gender")
                        { strOrdering = " ZPResumeInfo.A0102 desc "; }
                    }
                    else if (queryParams.ordering == "language" || queryParams.ordering == "-language")
                    {
                        // F2 is cast to varchar before sorting, so this ordering compares text
                        // values.
                        if (queryParams.ordering == "language")
                        { strOrdering = " cast(ZPResumeInfo.F2 as varchar) "; }
                        else if (queryParams.ordering == "-language")
                        { strOrdering = " cast(ZPResumeInfo.F2 as varchar) desc "; }
                    }
                    else if (queryParams.ordering == "email" || queryParams.ordering == "-email")
                    {
                        if (queryParams.ordering == "email")
                        { strOrdering = " ZPResumeInfo.A0122 "; }
                        else if (queryParams.ordering == "-email")
                        { strOrdering = " ZPResumeInfo.A0122 desc "; }
                    }
                    else if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                    {
                        if (queryParams.ordering == "city.name")
                        { strOrdering = " ZPResumeInfo.A0202 "; }
                        else if (queryParams.ordering == "-city.name")
                        { strOrdering = " ZPResumeInfo.A0202 desc "; }
                    }
                    else if (queryParams.ordering == "industry_id")
                    { strOrdering = " ZPResumeInfo.A0203 "; }
                    else if (queryParams.ordering == "function_id")
                    { strOrdering = " ZPResumeInfo.A0204 "; }
                }
                // The base query selects only the IDs of active resumes whose FolderID is listed
                // in zpresumeinfofolder under the literal folder name; isnull maps a null FolderID
                // to an empty string first. Every later clause is appended with AND. The exact
                // prefix text matters, because the count and top-N queries below locate it and
                // replace it.
                strSql = "select ID from ZPResumeInfo where active =1 and isnull(folderid,'') in (select bm0000 from zpresumeinfofolder where mc0000='开放简历') ";

                string strWhere = "";
                // GetQuickFilter turns queryParams into a WHERE fragment, and that fragment may
                // come back empty.
                strWhere = GetQuickFilter(queryParams);

                if (queryParams.chooseFor != 0)
                {
                    // This applies when a project is being chosen for (chooseFor is not zero) and
                    // the filter is exactly the clause that excludes resumes already linked to
                    // that project in KeyProjectResume. The list is then further limited to
                    // resumes created by the current user. Any other filter text, even one that
                    // contains this clause among others, is left unchanged.
                    if (strWhere == " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")")
                    {
                        strWhere = " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ") and ZPResumeInfo.CreUser=" + user.UserID;
                    }
                }

                // An empty or blank filter becomes 1=1, so the wrapping " and (...)" still forms
                // valid SQL.
                if (strWhere.Trim() == "")
                {
                    strWhere = "1=1";
                }

                strSql += " and (" + strWhere + ") ";

                // The user ID -99 skips the folder-assignment restriction entirely.
                if (user.UserID != -99)
                {
                    string strSql1 = GlobalView.ResumeFolderAssign1(user.UserID, da.GetConnectString());
                    // ResumeFolderAssign1 returns a FolderID condition for this user. The two
                    // exact strings compared here are treated as unrestricted and collapsed to
                    // (1=1). Any other condition is widened so that resumes with a null or empty
                    // FolderID still pass.
                    if (strSql1 == "(((FolderID like '%')))" || strSql1 == "((1=1))")
                    { strSql1 = "(1=1)"; }
                    else
                    { strSql1 = "(" + strSql1 + " or FolderID is null or FolderID='' )"; }
                    strSql = strSql + " and (" + strSql1 + ") ";
                }
                int page = j;
                if (page < 100)
                {
                    page = 100;
                }


                // This is the total row count, returned as count and used for num_pages. It stays
                // 0 if neither branch below sets it.
                int iAllRow = 0;

            
                        // Filter code -8889 uses a count query plus a capped top-N ID list, and
                        // caches the total in strAllRowCount. Every other code loads the full ID
                        // list and stores its query per user in KeyLastSql.
                        if (queryParams.byfilter == -8889)  //候选人简历
                    {
                        // Because && binds tighter than ||, dv is rebuilt in three cases: dv is
                        // null, page 1 is requested with query text different from strSqlOld, or
                        // page*paginate_by exceeds 220. A rebuild fetches page*paginate_by+300
                        // IDs, which is always more than 220. So any later page that ends at row
                        // 220 or earlier still lies inside the cached rows without refetching.
                        if (dv == null || queryParams.page == 1 && strSqlOld != strSql || queryParams.page * queryParams.paginate_by > 220)
                        {
                            //新建DataView
                            strSql += " order by " + strOrdering;
                            // The count query is made by swapping the exact select prefix for
                            // count(ID). This is why the prefix text in the base query must stay
                            // unchanged.
                            string strSql1 = strSql.Replace("select ID from ZPResumeInfo where active =1", "select count(ID) from ZPResumeInfo where active =1");
                            strSql1 = strSql1.Replace("order by A0117 desc ", "");
                            // Everything from the last "order by" onward is cut off, so the count
                            // query carries no ORDER BY. The text begins with select, so a found
                            // clause always has a positive index.
                            int igroupbyName = strSql1.ToLower().LastIndexOf("order by");
                            if (igroupbyName > 0)
                            {
                                strSql1 = strSql1.Substring(0, igroupbyName);
                            }
                            // The scalar result is parsed as the full match count. It is also
                            // stored in strAllRowCount, so a later call that reuses dv can restore
                            // it without running another count query.
                            iAllRow = int.Parse(da.ExecuteScalar(strSql1).ToString());
                            strAllRowCount = iAllRow.ToString();
                            // Only the first page*paginate_by+300 IDs in the chosen order are
                            // fetched. For example, page 2 at 20 per page gives top 340.
                            strSql1 = strSql.Replace("select ID from ZPResumeInfo where active =1", "select top " + Convert.ToString(queryParams.page * queryParams.paginate_by + 300) + " ID from ZPResumeInfo where active =1");
                            dv = da.ExecuteWithQuery(strSql1).Tables[0].DefaultView;
                            // strSqlOld is stored with the ORDER BY already appended.
                            strSqlOld = strSql;
                        }
                        else if (!Convert.IsDBNull(strAllRowCount) && strAllRowCount != null && strAllRowCount.Trim() != "" && TWebShareData.IsNum(strAllRowCount))
                        {
                            // When dv is reused, the total comes from the cached strAllRowCount,
                            // but only if that string is non-blank and passes TWebShareData.IsNum.
                            // Otherwise iAllRow stays 0, and the slicing step below adds no IDs.
                            iAllRow = int.Parse(strAllRowCount);
                        }
                    }
                    else
                    {
                        string s = "";
                        // The last query run for this user under ModuleID 3 is read back from
                        // KeyLastSql. A null or DBNull result becomes an empty string, so the
                        // comparison below forces a rebuild.
                        s = "select sql from KeyLastSql where ModuleID=3 and A0188=" + user.UserID;

                        object o = da.ExecuteScalar(s);
                        if (Convert.IsDBNull(o) || o == null) { o = ""; };



                        // Besides the null and page-1 cases, dv is rebuilt whenever the ordered
                        // query differs from the text stored for this user. A change of filter or
                        // ordering on any page therefore reloads the IDs.
                        if (dv == null || (queryParams.page == 1 && strSqlOld != strSql) || (strSql + " order by " + strOrdering != o.ToString()))
                        {
                            //新建DataView
                            strSql += " order by " + strOrdering;
                            // This path loads every matching ID in order, so dv.Count is the full
                            // total.
                            dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                            strSqlOld = strSql;
                            blSqlChange = true;
                            string ins = "";
                            ins = "delete from KeyLastSql where ModuleID=3 and A0188=" + user.UserID;
                            string ids = ins;
                            // The stored row is replaced by a delete followed by an insert in one
                            // batch. Single quotes in the query are doubled so that it fits inside
                            // the SQL string literal.
                            ins = ids + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID + ",3,'" + strSql.Replace("'", "''") + "')";
                            da.ExecuteNonQuery(ins);
                        }
                        // iAllRow is taken from dv only when dv has rows. An empty dv leaves it at
                        // 0.
                        if (dv.Count > 0)
                        {
                            iAllRow = dv.Count;
                        }
                    }

                string strResume_id = "";
                DataView dvSC = null;
                DataView dvWork = null;
                // Three ID lists are built in step for the page: one for this user's
                // ZPResumeInfo_SC rows, one for ZPResumeWork, and a plain comma list for the final
                // row query.
                strSql = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (";
                string strSql1r = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
                int iBeginrow = 0;

                iBeginrow = queryParams.page * queryParams.paginate_by;
                // page is treated as 1-based. The window runs from dv index (page-1)*paginate_by
                // up to but not including page*paginate_by; for example, page 2 at 20 per page
                // gives indexes 20 to 39.
                j = iBeginrow - queryParams.paginate_by;

                if (iAllRow > 0)
                {
                    for (int tyu = j; tyu < iBeginrow; tyu++)
                    {
                        // Indexes at or beyond iAllRow are skipped, so the last page may hold
                        // fewer IDs than paginate_by.
                        if (tyu < iAllRow)
                        {
                            strSql = strSql + dv[tyu]["ID"].ToString() + ",";
                            strSql1r = strSql1r + dv[tyu]["ID"].ToString() + ",";
                            strResume_id = strResume_id + dv[tyu]["ID"].ToString() + ",";
                        }
                    }
                }

                // If any ID was appended, the trailing comma is replaced by the closing
                // parenthesis. The work query is sorted with the IsCur rows first, then by YearB
                // descending.
                if (strSql != "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
                {
                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                    strSql1r = strSql1r.Substring(0, strSql1r.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    strResume_id = strResume_id.Substring(0, strResume_id.Length - 1);
                }
                else
                {
                    // With no IDs, the where 1=2 queries return empty tables with the same
                    // columns. strResume_id becomes "0" so that the final IN list is not empty.
                    strSql = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
                    strSql1r = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                    //为防止下面的语句报错
                    strResume_id = "0";
                }
                // dvSC holds the current user's ZPResumeInfo_SC rows for the page's resumes and is
                // passed to each candidate conversion.
                dvSC = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                // Work history is loaded only for the detail table type. Otherwise dvWork is
                // passed on as null.
                if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                {
                    dvWork = da.ExecuteWithQuery(strSql1r).Tables[0].DefaultView;
                }

                // The columns named by ShowFields are fetched only for the page's IDs. The ORDER
                // BY is repeated because an IN list does not keep the order of dv.
                strSql = "select " + ShowFields + " from zpresumeinfo where id in (" + strResume_id + ") order by " + strOrdering;

                DataView dv1 = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                foreach (DataRowView dr in dv1)
                {
                    // Each row is converted by GetBasicCandidateByDataRowViewOpen. A row whose
                    // conversion throws is dropped without notice, so results can hold fewer items
                    // than the page had IDs.
                    try
                    {
                        list_all.Add(GlobalCandidate.GetBasicCandidateByDataRowViewOpen(dr, dvSC, user.UserID, dvWork));
                    }
                    catch (Exception ex)
                    {
                    }
                }

                // A paginate_by of 0 is replaced by 10 only here, after slicing has already
                // selected nothing. This makes num_pages below divide by 10 rather than by 0.
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }
                // Counts are written back only when page 1 is requested, and only the first
                // matching branch of this chain runs. If QuickResumeFilterMasterID is not zero and
                // dv has rows, iAllRow is stored on that QuickResumeFilterMaster row.
                if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                {
                    //快速获取条件时使用
                    strSql = "update QuickResumeFilterMaster set CVCount=" + iAllRow + " where ID=" + queryParams.QuickResumeFilterMasterID;
                    da.ExecuteNonQuery(strSql);
                }
                else if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID == 0
                    && (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 || queryParams.byfilter == -8884)
                    && dv.Count > 0)
                {
                    // Each listed filter code writes iAllRow to its own column of the current
                    // user's KeyCVCount8889 row: -8889 to CVCount, -8887 to ContactCount, -8886 to
                    // ColdCallCount, -8885 to CV8885, -8811 to F11, -8884 to F12. The write is
                    // skipped when strNowRowCount already holds the same count, and strNowRowCount
                    // is updated after each write. As a result, repeated page-1 calls with an
                    // unchanged total issue no update.
                    if (queryParams.byfilter == -8889)
                    {
                        if (strNowRowCount != iAllRow.ToString())
                        {
                            strSql = "update KeyCVCount8889 set CVCount=" + iAllRow + " where A0188=" + user.UserID;
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = iAllRow.ToString();
                        }
                    }
                    else
                    {
                        if (queryParams.byfilter == -8888)
                        {
                            // This code stores dv.Count in CV8888 rather than iAllRow. On this
                            // path dv holds every matching ID, so the two values agree.
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyCVCount8889 set CV8888=" + dv.Count + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else
                        {
                            if (queryParams.byfilter == -8887)
                            {
                                if (strNowRowCount != iAllRow.ToString())
                                {
                                    strSql = "update KeyCVCount8889 set ContactCount=" + iAllRow + " where A0188=" + user.UserID;
                                    da.ExecuteNonQuery(strSql);
                                    strNowRowCount = iAllRow.ToString();
                                }
                            }
                            else
                            {
                                if (queryParams.byfilter == -8886)
                                {
                                    if (strNowRowCount != iAllRow.ToString())
                                    {
                                        strSql = "update KeyCVCount8889 set ColdCallCount=" + iAllRow + " where A0188=" + user.UserID;
                                        da.ExecuteNonQuery(strSql);
                                        strNowRowCount = iAllRow.ToString();
                                    }
                                }
                                else
                                {
                                    if (queryParams.byfilter == -8885)
                                    {
                                        if (strNowRowCount != iAllRow.ToString())
                                        {
                                            strSql = "update KeyCVCount8889 set CV8885=" + iAllRow + " where A0188=" + user.UserID;
                                            da.ExecuteNonQuery(strSql);
                                            strNowRowCount = iAllRow.ToString();
                                        }
                                    }
                                    else
                                    {
                                        if (queryParams.byfilter == -8811)
                                        {
                                            if (strNowRowCount != iAllRow.ToString())
                                            {
                                                strSql = "update KeyCVCount8889 set F11=" + iAllRow + " where A0188=" + user.UserID;
                                                da.ExecuteNonQuery(strSql);
                                                strNowRowCount = iAllRow.ToString();
                                            }
                                        }
                                        else
                                        {
                                            if (queryParams.byfilter == -8884)
                                            {
                                                // -8884 writes on every qualifying call, without
                                                // comparing against strNowRowCount.
                                                strSql = "update KeyCVCount8889 set F12=" + iAllRow + " where A0188=" + user.UserID;
                                                da.ExecuteNonQuery(strSql);
                                                strNowRowCount = iAllRow.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888 && dv.Count > 0)
                {
                    strNowRowCount = iAllRow.ToString();
                }
                else if (queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    // This is reached only when none of the earlier conditions held, for example
                    // on any page after the first. iAllRow becomes the CVCount of the
                    // ZPResumeInfoSCFolder row whose BM0000 equals folder_id, with quotes doubled
                    // for the literal.
                    strSql = "update ZPResumeInfoSCFolder set CVCount=" + iAllRow + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    da.ExecuteNonQuery(strSql);
                }


                // num_pages is the ceiling of iAllRow divided by paginate_by. For example, 45 rows
                // at 20 per page gives 3, and 0 rows gives 0.
                var qr = new
                {
                    page = queryParams.page,
                    count = iAllRow,
                    results = list_all,
                    num_pages = int.Parse(Math.Ceiling(Convert.ToDouble(iAllRow) / Convert.ToDouble(queryParams.paginate_by)).ToString())
                };
                return qr;
            }
            else//2012模式
            {
                List<basic_candidate> list_all = new List<basic_candidate>();

                TDataAccess da = new TDataAccess();
                string strSql = "";

                // Unlike the 2005 branch, dv is rebuilt only when it is null or page 1 is
                // requested. Any other page reuses the cached rows whatever the filter or
                // ordering, and strSqlOld is neither read nor updated here.
                if (dv == null || queryParams.page == 1)
                {
                    // The columns named by ShowFields are loaded for every match, with no ID-only
                    // step and no top limit, so dv holds the whole ordered result in memory.
                    strSql = "select " + ShowFields + " from ZPResumeInfo where active =1 ";

                    string strWhere = "";
                    // The filter and folder-assignment rules match the 2005 branch, except that
                    // there is no chooseFor adjustment and no folder-name restriction in the base
                    // query.
                    strWhere = GetQuickFilter(queryParams);


                    if (strWhere.Trim() == "")
                    {
                        strWhere = "1=1";
                    }

                    strSql += " and (" + strWhere + ") ";

                    if (user.UserID != -99)
                    {
                        string strSql1 = GlobalView.ResumeFolderAssign1(user.UserID, da.GetConnectString());
                        if (strSql1 == "(((FolderID like '%')))" || strSql1 == "((1=1))")
                        { strSql1 = "(1=1)"; }
                        else
                        { strSql1 = "(" + strSql1 + " or FolderID is null or FolderID='' )"; }
                        strSql = strSql + " and (" + strSql1 + ") ";
                    }

                    // Ordering keys map to the same columns as in the 2005 branch. A null or
                    // unmatched ordering falls into the final else and sorts by A0117 descending.
                    if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                    { strSql += " order by ZPResumeInfo.A0117 "; }
                    else if (queryParams.ordering != null && (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName"))
                    {
                        if (queryParams.ordering == "-chineseName")
                        { strSql += " order by ZPResumeInfo.A0101 desc "; }
                        else if (queryParams.ordering == "chineseName")
                        { strSql += " order by ZPResumeInfo.A0101 "; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded"))
                    {
                        if (queryParams.ordering == "-dateAdded")
                        { strSql += " order by ZPResumeInfo.RDate desc "; }
                        else if (queryParams.ordering == "dateAdded")
                        { strSql += " order by ZPResumeInfo.RDate "; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary"))
                    {
                        if (queryParams.ordering == "-annualSalary")
                        { strSql += " order by ZPResumeInfo.A01099 desc "; }
                        else if (queryParams.ordering == "annualSalary")
                        { strSql += " order by ZPResumeInfo.A01099 "; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                    {
                        if (queryParams.ordering == "company_id")
                        { strSql += " order by ZPResumeInfo.F4 "; }
                        else if (queryParams.ordering == "-company_id")
                        { strSql += " order by ZPResumeInfo.F4 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                    {
                        if (queryParams.ordering == "current.title")
                        { strSql += " order by ZPResumeInfo.A0206 "; }
                        else if (queryParams.ordering == "-current.title")
                        { strSql += " order by ZPResumeInfo.A0206 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                    {
                        if (queryParams.ordering == "location.name")
                        { strSql += " order by ZPResumeInfo.A0112"; }
                        else if (queryParams.ordering == "-location.name")
                        { strSql += " order by ZPResumeInfo.A0112 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                    {
                        if (queryParams.ordering == "dateOfBirth")
                        { strSql += " order by ZPResumeInfo.A0103"; }
                        else if (queryParams.ordering == "-dateOfBirth")
                        { strSql += " order by ZPResumeInfo.A0103 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile"))
                    {
                        if (queryParams.ordering == "mobile")
                        { strSql += " order by ZPResumeInfo.A0118"; }
                        else if (queryParams.ordering == "-mobile")
                        { strSql += " order by ZPResumeInfo.A0118 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "tags" || queryParams.ordering == "-tags"))
                    {
                        if (queryParams.ordering == "tags")
                        { strSql += " order by ZPResumeInfo.A9901"; }
                        else if (queryParams.ordering == "-tags")
                        { strSql += " order by ZPResumeInfo.A9901 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "dept" || queryParams.ordering == "-dept"))
                    {
                        if (queryParams.ordering == "dept")
                        { strSql += " order by ZPResumeInfo.A0209"; }
                        else if (queryParams.ordering == "-dept")
                        { strSql += " order by ZPResumeInfo.A0209 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value"))
                    {
                        if (queryParams.ordering == "education.value")
                        { strSql += " order by ZPResumeInfo.A0124"; }
                        else if (queryParams.ordering == "-education.value")
                        { strSql += " order by ZPResumeInfo.A0124 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                    {
                        if (queryParams.ordering == "status")
                        { strSql += " order by ZPResumeInfo.CVStatus "; }
                        else if (queryParams.ordering == "-status")
                        { strSql += " order by ZPResumeInfo.CVStatus desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "industry" || queryParams.ordering == "-industry"))
                    {
                        if (queryParams.ordering == "industry")
                        { strSql += " order by ZPResumeInfo.A0203 "; }
                        else if (queryParams.ordering == "-industry")
                        { strSql += " order by ZPResumeInfo.A0203 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "function" || queryParams.ordering == "-function"))
                    {
                        if (queryParams.ordering == "function")
                        { strSql += " order by ZPResumeInfo.A0204 "; }
                        else if (queryParams.ordering == "-function")
                        { strSql += " order by ZPResumeInfo.A0204 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "owner" || queryParams.ordering == "-owner"))
                    {
                        if (queryParams.ordering == "owner")
                        { strSql += " order by ZPResumeInfo.CreUser "; }
                        else if (queryParams.ordering == "-owner")
                        { strSql += " order by ZPResumeInfo.CreUser desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate"))
                    {
                        if (queryParams.ordering == "rdate")
                        { strSql += " order by ZPResumeInfo.RDate "; }
                        else if (queryParams.ordering == "-rdate")
                        { strSql += " order by ZPResumeInfo.RDate desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "id" || queryParams.ordering == "-id"))
                    {
                        if (queryParams.ordering == "id")
                        { strSql += " order by ZPResumeInfo.ID "; }
                        else if (queryParams.ordering == "-id")
                        { strSql += " order by ZPResumeInfo.ID desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count"))
                    {
                        if (queryParams.ordering == "shortlist_count")
                        { strSql += " order by ZPResumeInfo.LastRemark "; }
                        else if (queryParams.ordering == "-shortlist_count")
                        { strSql += " order by ZPResumeInfo.LastRemark desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "school" || queryParams.ordering == "-school"))
                    {
                        if (queryParams.ordering == "school")
                        { strSql += " order by ZPResumeInfo.school "; }
                        else if (queryParams.ordering == "-school")
                        { strSql += " order by ZPResumeInfo.school desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "gender" || queryParams.ordering == "-gender"))
                    {
                        if (queryParams.ordering == "gender")
                        { strSql += " order by ZPResumeInfo.A0102 "; }
                        else if (queryParams.ordering == "-gender")
                        { strSql += " order by ZPResumeInfo.A0102 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "language" || queryParams.ordering == "-language"))
                    {
                        if (queryParams.ordering == "language")
                        { strSql += " order by cast(ZPResumeInfo.F2 as varchar) "; }
                        else if (queryParams.ordering == "-language")
                        { strSql += " order by cast(ZPResumeInfo.F2 as varchar) desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "email" || queryParams.ordering == "-email"))
                    {
                        if (queryParams.ordering == "email")
                        { strSql += " order by ZPResumeInfo.A0122 "; }
                        else if (queryParams.ordering == "-email")
                        { strSql += " order by ZPResumeInfo.A0122 desc"; }
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                    {
                        if (queryParams.ordering == "city.name")
                        { strSql += " order by ZPResumeInfo.A0202 "; }
                        else if (queryParams.ordering == "-city.name")
                        { strSql += " order by ZPResumeInfo.A0202 desc"; }
                    }
                    else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                    { strSql += " order by ZPResumeInfo.A0203 "; }
                    else if (queryParams.ordering != null && queryParams.ordering == "function_id")
                    { strSql += " order by ZPResumeInfo.A0204 "; }
                    else
                    { strSql += " order by ZPResumeInfo.A0117 desc"; }
                    dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                    // blSqlChange tells the caller that the cached rows were replaced.
                    blSqlChange = true;
                }
                // The total is simply the row count of the cached dv, so it is exact on every
                // page.
                int iAllRow = dv.Count;


                int j = 0;
                int iBeginrow = 0;
                int cou = 0;
                iBeginrow = queryParams.page * queryParams.paginate_by;
                // Here cou counts rows from 1. The window runs from (page-1)*paginate_by+1 to
                // page*paginate_by; for example, page 2 at 20 per page takes rows 21 to 40. The
                // loop stops at the first row past the window.
                j = iBeginrow - queryParams.paginate_by + 1;

                strSql = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (";
                DataView dvSC = null;
                DataView dvWork = null;
                string strSql1r = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";

                // The first pass over the window only collects IDs for the ZPResumeInfo_SC and
                // ZPResumeWork lookups. cou is incremented before the try, so skipped rows are
                // still counted.
                foreach (DataRowView dr in dv)
                {
                    cou++;
                    try
                    {
                        if (cou < j)
                        {
                            continue;
                        }
                        if (cou > iBeginrow)
                        {
                            break;
                        }

                        strSql = strSql + dr["ID"].ToString() + ",";
                        strSql1r = strSql1r + dr["ID"].ToString() + ",";
                    }
                    catch (Exception ex)
                    {

                    }
                }

                if (strSql != "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
                {
                    // If any ID was appended, the trailing comma is replaced by the closing
                    // parenthesis. The work query puts the IsCur rows first, then sorts by YearB
                    // descending.
                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                    strSql1r = strSql1r.Substring(0, strSql1r.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                }
                else
                {
                    // With an empty window, both lookups use where 1=2 and return empty tables.
                    strSql = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
                    strSql1r = "select ID,IsCur,ResumeID,YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                    //为防止下面的语句报错
                }
                dvSC = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                // Work history is loaded only for the detail table type. Otherwise dvWork is
                // passed as null.
                if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                {
                    dvWork = da.ExecuteWithQuery(strSql1r).Tables[0].DefaultView;
                }

                // The counter is reset so that the second pass walks the same window and converts
                // exactly the rows whose IDs were looked up.
                cou = 0;
                foreach (DataRowView dr in dv)
                {
                    try
                    {
                        cou++;
                        if (cou < j)
                        {
                            continue;
                        }
                        if (cou > iBeginrow)
                        {
                            break;
                        }
                        // Rows come straight from dv and are already in order. A row whose
                        // conversion throws is skipped, so results can be shorter than the window.
                        list_all.Add(GlobalCandidate.GetBasicCandidateByDataRowView(dr, dvSC, user.UserID, dvWork, null, "0"));
                    }
                    catch (Exception ex)
                    {
                    }
                }

                // A paginate_by of 0 is replaced by 10 only after slicing, so that num_pages below
                // divides by 10 rather than by 0.
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }
                // Unlike the 2005 branch, these writes use dv.Count and do not require dv to have
                // rows, so a zero total is recorded too. A non-zero QuickResumeFilterMasterID
                // sends the count to that QuickResumeFilterMaster row.
                if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID != 0)
                {
                    //快速获取条件时使用
                    strSql = "update QuickResumeFilterMaster set CVCount=" + dv.Count + " where ID=" + queryParams.QuickResumeFilterMasterID;
                    da.ExecuteNonQuery(strSql);
                }
                else if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID == 0
                    && (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 || queryParams.byfilter == -8884))
                {
                    if (queryParams.byfilter == -8889)
                    {
                        // Each filter code uses the same KeyCVCount8889 column mapping as the 2005
                        // branch. It writes when the count is 0 or differs from strNowRowCount,
                        // then updates strNowRowCount.
                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                        {
                            strSql = "update KeyCVCount8889 set CVCount=" + dv.Count + " where A0188=" + user.UserID;
                            da.ExecuteNonQuery(strSql);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                    else
                    {
                        if (queryParams.byfilter == -8888)
                        {
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyCVCount8889 set CV8888=" + dv.Count + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else
                        {
                            if (queryParams.byfilter == -8887)
                            {
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    strSql = "update KeyCVCount8889 set ContactCount=" + dv.Count + " where A0188=" + user.UserID;
                                    da.ExecuteNonQuery(strSql);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else
                            {
                                if (queryParams.byfilter == -8886)
                                {
                                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                    {
                                        strSql = "update KeyCVCount8889 set ColdCallCount=" + dv.Count + " where A0188=" + user.UserID;
                                        da.ExecuteNonQuery(strSql);
                                        strNowRowCount = dv.Count.ToString();
                                    }
                                }
                                else
                                {
                                    if (queryParams.byfilter == -8885)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            strSql = "update KeyCVCount8889 set CV8885=" + dv.Count + " where A0188=" + user.UserID;
                                            da.ExecuteNonQuery(strSql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else
                                    {
                                        if (queryParams.byfilter == -8811)
                                        {
                                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                            {
                                                strSql = "update KeyCVCount8889 set F11=" + dv.Count + " where A0188=" + user.UserID;
                                                da.ExecuteNonQuery(strSql);
                                                strNowRowCount = dv.Count.ToString();
                                            }
                                        }
                                        else
                                        {
                                            if (queryParams.byfilter == -8884)
                                            {
                                                // -8884 writes on every qualifying call, without
                                                // comparing against strNowRowCount.
                                                strSql = "update KeyCVCount8889 set F12=" + dv.Count + " where A0188=" + user.UserID;
                                                da.ExecuteNonQuery(strSql);
                                                strNowRowCount = dv.Count.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                {
                    strNowRowCount = dv.Count.ToString();
                }
                else if (queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    // This is reached only when none of the earlier conditions held, for example
                    // on later pages. dv.Count becomes the CVCount of the ZPResumeInfoSCFolder row
                    // whose BM0000 equals folder_id.
                    strSql = "update ZPResumeInfoSCFolder set CVCount=" + dv.Count + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    da.ExecuteNonQuery(strSql);
                }


                // num_pages is the ceiling of iAllRow divided by paginate_by. For example, 101
                // rows at 10 per page gives 11.
                var qr = new
                {
                    page = queryParams.page,
                    count = iAllRow,
                    results = list_all,
                    num_pages = int.Parse(Math.Ceiling(Convert.ToDouble(iAllRow) / Convert.ToDouble(queryParams.paginate_by)).ToString())
                };
                return qr;
            }
        }
    }
}
