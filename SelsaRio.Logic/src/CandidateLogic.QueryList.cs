/*
 * Builds one page of candidate search results from ZPResumeInfo and returns an anonymous object
 * holding the current page, the total, the list of basic_candidate and the page count. A global
 * lock value is checked first and can end the call with null, in some cases after a bulk update of
 * the active and flag110 columns. When GlobalView.GlobalSqlServerVer() returns 2005, the method
 * builds an ID-only query from a sort column, the quick filter and per-user restrictions. It keeps
 * the ID list in the ref DataView dv and the SQL in strSqlOld or KeyLastSql, then loads only the
 * current page's full rows with their favourite, work and education rows. Otherwise it loads full
 * rows on page 1 and slices pages out of dv. Both paths write counts back to KeyCVCount8889,
 * QuickResumeFilterMaster or ZPResumeInfoSCFolder, and the caller must pass the same ref variables
 * back on every page call for the caching to work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Remoting.Contexts;
using System.Web;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using Microsoft.VisualBasic;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    ///     简历逻辑
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 搜索结果列表
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <param name="strSqlOld"></param>
        /// <param name="strNowRowCount"></param>
        /// <param name="strAllRowCount"></param>
        /// <param name="blSqlChange"></param>
        /// <returns></returns>
        public object GetQueryList(QueryParams queryParams, ref DataView dv, ref string strSqlOld, ref string strNowRowCount, ref string strAllRowCount, ref bool blSqlChange)
        {
            // The lock value is read again for each test below, and each matching branch returns
            // null instead of a page object, so callers must handle a null result. None of the
            // lock branches touch the ref parameters.
            if (GlobalView.GetGlobalSystemLock() == "110")
            {
                TDataAccess oda110 = new TDataAccess();
                string sql110 = "";
                // Deactivates every active row and tags it with flag110=1, so that the branch
                // below can tell these rows apart from rows that were already inactive before the
                // update.
                sql110 = "update zpresumeinfo set active=0,flag110=1 where active=1";
                oda110.ExecuteNonQuery(sql110);
                return null;
            }

            if (GlobalView.GetGlobalSystemLock() == "999")
            {
                TDataAccess odaBack = new TDataAccess();
                string sqlBack = "";
                // Reverses the update above. Only rows that are inactive and carry flag110=1 are
                // reactivated, with a null flag110 read as 0 through isnull, so rows deactivated
                // for any other reason stay inactive.
                sqlBack = "update zpresumeinfo set active=1,flag110=0 where active=0 and isnull(flag110,0)=1";
                odaBack.ExecuteNonQuery(sqlBack);
                return null;
            }

            if (GlobalView.GetGlobalSystemLock() == "119")
            {
                // This lock value stops the search without any database work.
                return null;
            }

            // The 2005 branch queries IDs first and full rows only for the page shown. The other
            // branch loads full rows for the whole result at once.
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                // Collects the candidates for the requested page. Rows can be dropped by the
                // visibility filters or by exceptions further down, so the list may be shorter
                // than paginate_by while the reported total still counts those rows.
                List<basic_candidate> lstCDd = new List<basic_candidate>();
                TDataAccess oda = new TDataAccess();
                string sql = "";
                // Caps the page size at 200 on the caller's queryParams object itself. For
                // example, paginate_by 500 becomes 200, and the row window and total_page below
                // use the capped value.
                if (queryParams.paginate_by > 200)
                    queryParams.paginate_by = 200;
                // Default sort is A0117 descending. The padded spaces matter: the full-text step
                // further down searches for the exact text "order by  ZPResumeInfo.A0117 desc",
                // which exists only when this default survives unchanged. The same strOrderFlag
                // orders the cached ID list, the page-row query and the text stored in KeyLastSql.
                string strOrderFlag = " ZPResumeInfo.A0117 desc ";

                if (GlobalView.GetResumeListOrderFlagParam() == "1")
                {
                    // With the list-order parameter set to "1" and byfilter -8889, the default
                    // becomes ID descending. An explicit ordering matched below still replaces it.
                    bool flag = queryParams.byfilter == -8889;
                    if (flag)
                    {
                        strOrderFlag = " ZPResumeInfo.ID desc ";
                    }
                }

                // Maps the client's ordering name to a column, with a leading "-" meaning
                // descending. "lastUpdateDate", "industry_id" and "function_id" have only
                // ascending forms. "dateAdded" and "rdate" both sort on RDate, and "industry" and
                // "industry_id" both sort on A0203. A null or unmatched name leaves the current
                // value in place.
                if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                {
                    strOrderFlag = " ZPResumeInfo.A0117 ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName"))
                {
                    if (queryParams.ordering == "-chineseName")
                    {
                        strOrderFlag = " ZPResumeInfo.A0101 desc ";
                    }
                    else if (queryParams.ordering == "chineseName")
                    {
                        strOrderFlag = " ZPResumeInfo.A0101 ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded"))
                {
                    if (queryParams.ordering == "-dateAdded")
                    {
                        strOrderFlag = " ZPResumeInfo.RDate desc ";
                    }
                    else if (queryParams.ordering == "dateAdded")
                    {
                        strOrderFlag = " ZPResumeInfo.RDate ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary"))
                {
                    if (queryParams.ordering == "-annualSalary")
                    {
                        strOrderFlag = " ZPResumeInfo.A01099 desc ";
                    }
                    else if (queryParams.ordering == "annualSalary")
                    {
                        strOrderFlag = " ZPResumeInfo.A01099 ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                {
                    if (queryParams.ordering == "company_id")
                    {
                        strOrderFlag = " ZPResumeInfo.F4 ";
                    }
                    else if (queryParams.ordering == "-company_id")
                    {
                        strOrderFlag = " ZPResumeInfo.F4 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                {
                    if (queryParams.ordering == "current.title")
                    {
                        strOrderFlag = " ZPResumeInfo.A0206 ";
                    }
                    else if (queryParams.ordering == "-current.title")
                    {
                        strOrderFlag = " ZPResumeInfo.A0206 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                {
                    if (queryParams.ordering == "location.name")
                    {
                        strOrderFlag = " ZPResumeInfo.A0112 ";
                    }
                    else if (queryParams.ordering == "-location.name")
                    {
                        strOrderFlag = " ZPResumeInfo.A0112 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                {
                    if (queryParams.ordering == "dateOfBirth")
                    {
                        strOrderFlag = " ZPResumeInfo.A0103 ";
                    }
                    else if (queryParams.ordering == "-dateOfBirth")
                    {
                        strOrderFlag = " ZPResumeInfo.A0103 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile"))
                {
                    if (queryParams.ordering == "mobile")
                    {
                        strOrderFlag = " ZPResumeInfo.A0118 ";
                    }
                    else if (queryParams.ordering == "-mobile")
                    {
                        strOrderFlag = " ZPResumeInfo.A0118 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "tags" || queryParams.ordering == "-tags"))
                {
                    if (queryParams.ordering == "tags")
                    {
                        strOrderFlag = " ZPResumeInfo.A9901 ";
                    }
                    else if (queryParams.ordering == "-tags")
                    {
                        strOrderFlag = " ZPResumeInfo.A9901 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dept" || queryParams.ordering == "-dept"))
                {
                    if (queryParams.ordering == "dept")
                    {
                        strOrderFlag = " ZPResumeInfo.A0209 ";
                    }
                    else if (queryParams.ordering == "-dept")
                    {
                        strOrderFlag = " ZPResumeInfo.A0209 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value"))
                {
                    if (queryParams.ordering == "education.value")
                    {
                        strOrderFlag = " ZPResumeInfo.A0124 ";
                    }
                    else if (queryParams.ordering == "-education.value")
                    {
                        strOrderFlag = " ZPResumeInfo.A0124 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    if (queryParams.ordering == "status")
                    {
                        strOrderFlag = " ZPResumeInfo.CVStatus ";
                    }
                    else if (queryParams.ordering == "-status")
                    {
                        strOrderFlag = " ZPResumeInfo.CVStatus desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry" || queryParams.ordering == "-industry"))
                {
                    if (queryParams.ordering == "industry")
                    {
                        strOrderFlag = " ZPResumeInfo.A0203 ";
                    }
                    else if (queryParams.ordering == "-industry")
                    {
                        strOrderFlag = " ZPResumeInfo.A0203 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "function" || queryParams.ordering == "-function"))
                {
                    if (queryParams.ordering == "function")
                    {
                        strOrderFlag = " ZPResumeInfo.A0204 ";
                    }
                    else if (queryParams.ordering == "-function")
                    {
                        strOrderFlag = " ZPResumeInfo.A0204 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "owner" || queryParams.ordering == "-owner"))
                {
                    if (queryParams.ordering == "owner")
                    {
                        strOrderFlag = " ZPResumeInfo.CreUser ";
                    }
                    else if (queryParams.ordering == "-owner")
                    {
                        strOrderFlag = " ZPResumeInfo.CreUser desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate"))
                {
                    if (queryParams.ordering == "rdate")
                    {
                        strOrderFlag = " ZPResumeInfo.RDate ";
                    }
                    else if (queryParams.ordering == "-rdate")
                    {
                        strOrderFlag = " ZPResumeInfo.RDate desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "id" || queryParams.ordering == "-id"))
                {
                    if (queryParams.ordering == "id")
                    {
                        strOrderFlag = " ZPResumeInfo.ID ";
                    }
                    else if (queryParams.ordering == "-id")
                    {
                        strOrderFlag = " ZPResumeInfo.ID desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count"))
                {
                    if (queryParams.ordering == "shortlist_count")
                    {
                        strOrderFlag = " ZPResumeInfo.LastRemark ";
                    }
                    else if (queryParams.ordering == "-shortlist_count")
                    {
                        strOrderFlag = " ZPResumeInfo.LastRemark desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "school" || queryParams.ordering == "-school"))
                {
                    if (queryParams.ordering == "school")
                    {
                        strOrderFlag = " ZPResumeInfo.school ";
                    }
                    else if (queryParams.ordering == "-school")
                    {
                        strOrderFlag = " ZPResumeInfo.school desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "gender" || queryParams.ordering == "-gender"))
                {
                    if (queryParams.ordering == "gender")
                    {
                        strOrderFlag = " ZPResumeInfo.A0102 ";
                    }
                    else if (queryParams.ordering == "-gender")
                    {
                        strOrderFlag = " ZPResumeInfo.A0102 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "language" || queryParams.ordering == "-language"))
                {
                    if (queryParams.ordering == "language")
                    {
                        // F2 is cast to varchar so it sorts as text. A SQL Server cast to varchar
                        // without a length keeps only the first 30 characters, so longer values
                        // tie on that prefix.
                        strOrderFlag = " cast(ZPResumeInfo.F2 as varchar) ";
                    }
                    else if (queryParams.ordering == "-language")
                    {
                        strOrderFlag = " cast(ZPResumeInfo.F2 as varchar) desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "email" || queryParams.ordering == "-email"))
                {
                    if (queryParams.ordering == "email")
                    {
                        strOrderFlag = " ZPResumeInfo.A0122 ";
                    }
                    else if (queryParams.ordering == "-email")
                    {
                        strOrderFlag = " ZPResumeInfo.A0122 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                    {
                        strOrderFlag = " ZPResumeInfo.A0202 ";
                    }
                    else if (queryParams.ordering == "-city.name")
                    {
                        strOrderFlag = " ZPResumeInfo.A0202 desc ";
                    }
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    strOrderFlag = " ZPResumeInfo.A0203 ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "function_id")
                {
                    strOrderFlag = " ZPResumeInfo.A0204 ";
                }
                else if (GlobalView.GetSCFolderOrderFlagParam() == "1" && queryParams.folder_id != null && queryParams.folder_id != "" && strOrderFlag.Trim() == "ZPResumeInfo.A0117 desc")
                {
                    strOrderFlag = " ZPResumeInfo.ID desc ";
                }

                // Unless byfilter is one of the six listed values, this parameter swaps A0117 for
                // ID in whatever sort was chosen. For example, " ZPResumeInfo.A0117 desc " becomes
                // " ZPResumeInfo.ID desc ", and "lastUpdateDate" becomes ID ascending; other
                // columns are left unchanged. After the swap the full-text union step below no
                // longer matches.
                if (GlobalView.GetCVOrderNotAllowLTFlagParam() == "1"
                    && queryParams.byfilter != -8885 && queryParams.byfilter != -8884 && queryParams.byfilter != -8811
                     && queryParams.byfilter != -8888 && queryParams.byfilter != -8812 && queryParams.byfilter != -8813)
                {
                    strOrderFlag = strOrderFlag.Replace("A0117", "ID");
                }
                // Only IDs are selected at first. The exact prefix "select ID from ZPResumeInfo
                // where active =1", spacing included, is matched by later Replace calls that build
                // the count, top-N and union queries. Changing this text in one place silently
                // disables those rewrites.
                sql = "select ID from ZPResumeInfo where active =1 ";

                if (GlobalView.GetCVSPFlagParam() == "1" && user.UserID != -99)
                {
                    // Keeps the same prefix so the later rewrites still match. It adds a
                    // visibility rule: rows whose SPFlag is 1 or null (isnull maps null to 1),
                    // rows created by this user, or rows created by users in the A01 rows selected
                    // by TWebUser.GetTableFilter for this user. The user id -99 skips this
                    // restriction.
                    sql = "select ID from ZPResumeInfo where active =1 and (isnull(SPFlag,1)=1 or CreUser=" + user.UserID + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                }

                string strSubsql = "";

                // GetQuickFilter turns the request into a WHERE fragment, which may be empty. The
                // chooseFor handling below compares that fragment against literal texts.
                strSubsql = GetQuickFilter(queryParams);
                // For a non-zero chooseFor, four exact fragments that GetQuickFilter can return
                // are recognised: exclusions based on KeyProjectResume, KeyDeptResume,
                // BM_ResumeAll and BM_DEPTProjectAll. Each is narrowed to resumes this user
                // clicked in ZPSS1_0, from the start of the day seven days ago until 23:01:01
                // today, which is eight calendar days. The match is on the whole string, so any
                // other fragment passes through unchanged.
                if (queryParams.chooseFor != 0)
                {
                    if (strSubsql == " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")")
                        strSubsql = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")";
                    else if (strSubsql == " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + queryParams.chooseFor + ")")
                        strSubsql = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and ZPResumeInfo.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + queryParams.chooseFor + ")";
                    else if (strSubsql == " (ZPResumeInfo.ID not in (select OtherResumeID from BM_ResumeAll where ResumeID=" + queryParams.chooseFor + ") and ZPResumeInfo.ID<>" + queryParams.chooseFor + ")")
                        strSubsql = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and (" + strSubsql + ")";
                    else if (strSubsql == " ZPResumeInfo.ID not in (select isnull(BossID,0) from BM_DEPTProjectAll where ProjectID=" + queryParams.chooseFor + ")")
                        strSubsql = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7.0).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and (" + strSubsql + ")";
                }

                // An empty fragment becomes "1=1" so that the " and ( ... ) " wrapper below still
                // forms valid SQL.
                if (strSubsql.Trim() == "")
                    strSubsql = "1=1";

                sql += " and (" + strSubsql + ") ";

                // The user's own stored quick filter is added only when its parameter is "1", no
                // saved quick-filter master is selected (ID 0), and byfilter is -8889 or 0. An
                // empty result adds nothing.
                if (GlobalView.GetUserQuickFilterFlagParam() == "1" && queryParams.QuickResumeFilterMasterID == 0)
                {
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == 0)
                    {
                        string strUserQuickFilter = GetCandidateQueryFilterUserGetQuickFilter(user.UserID);
                        if (strUserQuickFilter.Trim() != "")
                        {
                            sql += " and (" + strUserQuickFilter + ") ";
                        }
                    }
                }

                // The user id -99 bypasses both the ownership and the folder restriction.
                if (user.UserID != -99)
                {
                    if (GlobalView.GetCVRightFlagParam() == "1")
                    {
                        // With the CV-right parameter at "1", visibility is limited to rows
                        // created by this user or by users from the A01 filter. The folder
                        // assignment below is then not applied.
                        sql += " and (CreUser=" + user.UserID + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    else
                    {
                        // ResumeFolderAssign1 returns a FolderID condition. Its two literal
                        // match-everything forms collapse to (1=1). Any other condition is widened
                        // with "or FolderID is null or FolderID=''", so resumes with no folder
                        // stay visible to every user.
                        string strFolderFilter = GlobalView.ResumeFolderAssign1(user.UserID, oda.GetConnectString());
                        if (strFolderFilter == "(((FolderID like '%')))" || strFolderFilter == "((1=1))")
                            strFolderFilter = "(1=1)";
                        else
                            strFolderFilter = "(" + strFolderFilter + " or FolderID is null or FolderID='' )";
                        sql += " and (" + strFolderFilter + ") ";
                    }
                }

                // Total number of matches. It drives total and total_page in the result and bounds
                // the page loop below.
                int intAllCnt = 0;
                // For byfilter -8889 a count query gives the total, and dv holds only the top
                // rows. dv is refreshed when it is null, on page 1 when the SQL changed, or once
                // page*paginate_by exceeds 220. strSqlOld is stored below with the order clause
                // appended while sql here has none, so page 1 requeries whenever strSqlOld came
                // from this method.
                if (queryParams.byfilter == -8889)
                {
                    // Every refresh fetches at least paginate_by+300 IDs, which is 301 or more.
                    // Any page that ends at or before row 220 therefore fits in a cached list. For
                    // example, with 50 per page, page 4 (200) reuses the cache and page 5 (250)
                    // requeries.
                    if (dv == null || (queryParams.page == 1 && strSqlOld != sql) || queryParams.page * queryParams.paginate_by > 220)
                    {
                        sql = sql + " order by " + strOrderFlag;

                        // The count query rewrites the prefix to count(ID) and then cuts
                        // everything from the last "order by" onward. SQL Server rejects an ORDER
                        // BY on a non-aggregated column in such a query. The search uses lower
                        // case, but the cut applies to the original string, which has the same
                        // length.
                        string sqlcnt = sql.Replace("select ID from ZPResumeInfo where active =1", "select count(ID) from ZPResumeInfo where active =1").Replace("order by A0117 desc ", "");
                        int intSqlO = sqlcnt.ToLower().LastIndexOf("order by");

                        if (intSqlO > 0)
                            sqlcnt = sqlcnt.Substring(0, intSqlO);
                        // int.Parse throws if the scalar is null. That exception is not caught
                        // here.
                        intAllCnt = int.Parse(oda.ExecuteScalar(sqlcnt).ToString());

                        strAllRowCount = intAllCnt.ToString();

                        // Reuses sqlcnt for a TOP query. For example, page 3 with 50 per page
                        // fetches at most 450 IDs in sort order, enough for rows 100 to 149.
                        sqlcnt = sql.Replace("select ID from ZPResumeInfo where active =1", "select top " + Convert.ToString(queryParams.page * queryParams.paginate_by + 300) + " ID from ZPResumeInfo where active =1");
                        dv = oda.ExecuteWithQuery(sqlcnt).Tables[0].DefaultView;
                        strSqlOld = sql;
                    }
                    else
                    {
                        // When the cache is reused, the total comes from the caller's
                        // strAllRowCount. If that string is empty or not numeric, intAllCnt stays
                        // 0 and the page comes back empty.
                        if (!Convert.IsDBNull(strAllRowCount) && strAllRowCount != null && strAllRowCount.Trim() != "" && TWebShareData.IsNum(strAllRowCount))
                            intAllCnt = int.Parse(strAllRowCount);
                    }
                }
                else
                {
                    string sqlolds = "";
                    object oldq;
                    // For other filters the last SQL used by this user for module 3 is read from
                    // KeyLastSql. A null or DBNull result becomes "" so the comparison below can
                    // still run.
                    sqlolds = "select sql from KeyLastSql where ModuleID=3 and A0188=" + user.UserID;
                    oldq = oda.ExecuteScalar(sqlolds);
                    if (Convert.IsDBNull(oldq) || oldq == null)
                        oldq = "";
                    // The full ID list is requeried when dv is null, on page 1 with changed SQL,
                    // or when this call's SQL with its order clause differs from the stored text.
                    // In that last case a stored search from an earlier request no longer matches
                    // the current one.
                    if ((dv == null) || queryParams.page == 1 && strSqlOld != sql || sql + " order by " + strOrderFlag != oldq.ToString())
                    {
                        sql = sql + " order by " + strOrderFlag;

                        // Adds title matches to a keyword search. It runs only with the full-text
                        // parameter at "2", a keyword given, no Title given and the default A0117
                        // descending sort. The double space in the searched text comes from "
                        // order by " followed by the padded strOrderFlag.
                        if (GlobalView.GetFullTextF4A0206FlagParam() == "2" && queryParams.keyword != null && queryParams.keyword != "" && sql.IndexOf("order by  ZPResumeInfo.A0117 desc") > 0)
                        {
                            if (queryParams.Title == null || queryParams.Title == "")
                            {
                                string strKeyword = queryParams.keyword;
                                // The keyword is cleared only while GetQuickFilter rebuilds the
                                // fragment without it, then restored, so queryParams leaves this
                                // block with its original keyword.
                                queryParams.keyword = null;
                                string strTitleSubsql = GetQuickFilter(queryParams);
                                queryParams.keyword = strKeyword;
                                if (strTitleSubsql.Trim() == "")
                                    strTitleSubsql = "1=1";
                                // Builds the title query from the keyword-free filter plus "A0206
                                // like '%keyword%'", with single quotes doubled. The Replace finds
                                // " and (" + strSubsql + ") " because it was added to sql in
                                // exactly that form.
                                string sqlTitle = sql.Substring(0, sql.LastIndexOf(" order by ")).Replace(" and (" + strSubsql + ") ", " and (" + strTitleSubsql + ") ") + " and A0206 like '%" + queryParams.keyword.Replace("'", "''") + "%'";
                                sql = sql.Replace("select ID from ZPResumeInfo where active =1", "select ID,A0117 from ZPResumeInfo where active =1");
                                // Both halves select ID and A0117, because SQL Server requires
                                // ORDER BY items to appear in the select list of a UNION. UNION
                                // also removes IDs found by both halves. The result is "title
                                // query union keyword query order by ..." over both.
                                sql = sqlTitle.Replace("select ID from ZPResumeInfo where active =1", "select ID,A0117 from ZPResumeInfo where active =1") + " union " + sql;
                            }
                        }
                        // Here dv holds every matching ID, so its Count is the total.
                        dv = oda.ExecuteWithQuery(sql).Tables[0].DefaultView;

                        strSqlOld = sql;
                        // blSqlChange tells the caller the list was rebuilt. It is set only on
                        // this path; the -8889 refresh above leaves it unchanged.
                        blSqlChange = true;
                        string sqlD = "";
                        sqlD = "delete from KeyLastSql where ModuleID=3 and A0188=" + user.UserID;
                        // Delete and insert go in one batch, so each user keeps a single
                        // KeyLastSql row for module 3. The stored text has its quotes doubled so
                        // the SQL survives as a string literal.
                        sqlD = sqlD + " insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID + ",3,'" + sql.Replace("'", "''") + "')";
                        oda.ExecuteNonQuery(sqlD);
                    }
                    // When dv is empty, intAllCnt stays 0, which skips the page loop below.
                    if (dv.Count > 0)
                    {
                        intAllCnt = dv.Count;
                    }
                }
                string strIDs = "";

                DataView dvSC = null;
                DataView dvWork = null;
                DataView dvEdu = null;
                bool blAdd = false;

                // blAdd is true only for the "detail" table type. Work and education rows are
                // loaded only in that case.
                if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                    blAdd = true;

                // The favourites, work and education queries are left open at "in (" and receive
                // the page's IDs in the loop below.
                sql = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (";
                string sqlWork = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
                string sqlEdu = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEdu where ResumeID in (";

                int intF, intT;
                intF = 0;
                intT = 0;
                // Zero-based row window into dv. For example, page 2 with 20 per page covers dv
                // rows 20 through 39. A paginate_by of 0 gives an empty window, because its
                // default of 10 is applied only further down.
                intT = queryParams.page * queryParams.paginate_by;
                intF = intT - queryParams.paginate_by;
                if (intAllCnt > 0)
                {
                    for (int jj = intF; jj < intT; jj++)
                    {
                        // jj < intAllCnt stops at the last match. In the -8889 path dv holds only
                        // the top N rows, but N is at least page*paginate_by+300, so every index
                        // below intT still exists in dv.
                        if (jj < intAllCnt)
                        {
                            sql = sql + dv[jj]["ID"].ToString() + ",";
                            if (blAdd)
                            {
                                sqlWork = sqlWork + dv[jj]["ID"].ToString() + ",";
                                sqlEdu = sqlEdu + dv[jj]["ID"].ToString() + ",";
                            }

                            strIDs = strIDs + dv[jj]["ID"].ToString() + ",";
                        }
                    }
                }

                // If no ID was appended, sql still equals its prefix. Otherwise the trailing comma
                // of each list is replaced by ")", and work and education get their sort order.
                if (sql != "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
                {
                    sql = sql.Substring(0, sql.Length - 1) + ")";
                    if (blAdd)
                    {
                        sqlWork = sqlWork.Substring(0, sqlWork.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                        sqlEdu = sqlEdu.Substring(0, sqlEdu.Length - 1) + ") order by isnull(YearB,'') desc";
                    }
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    // With no IDs, "where 1=2" queries return empty tables that still have the
                    // expected columns. strIDs "0" keeps the later "id in (...)" list valid.
                    sql = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";

                    if (blAdd)
                    {
                        sqlWork = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                        sqlEdu = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEduAutoSave where 1=2";
                    }
                    strIDs = "0";
                }
                // The favourites view is loaded on every call, while the work and education views
                // are loaded only for "detail".
                dvSC = oda.ExecuteWithQuery(sql).Tables[0].DefaultView;

                if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                {
                    dvWork = oda.ExecuteWithQuery(sqlWork).Tables[0].DefaultView;
                    dvEdu = oda.ExecuteWithQuery(sqlEdu).Tables[0].DefaultView;
                }

                // Full rows for the page use the ShowFields column list and are re-sorted by the
                // same strOrderFlag. The IN list does not keep dv's order, so this ORDER BY sets
                // the display order.
                sql = "select " + ShowFields + " from zpresumeinfo where id in (" + strIDs + ") order by " + strOrderFlag;

                DataView dvC11 = oda.ExecuteWithQuery(sql).Tables[0].DefaultView;

                // Read once and passed to every row conversion below.
                string blPMshow = GlobalView.GetListPhoneMailShowFlagParam();

                foreach (DataRowView ro in dvC11)
                {
                    try
                    {
                        // Rows created by other users are hidden while hidedate is at most
                        // GlobalView._HideDateCnt. The new-CV rule below applies only when this
                        // one is off, and only to rows with MPC "1", using a fixed limit of 15.
                        if (GlobalView.GetHideDateFlagParam() == "1" && user.UserID != -99)
                        {
                            if (ro["CreUser"].ToString() != user.UserID.ToString() && !Convert.IsDBNull(ro["hidedate"]) && ro["hidedate"] != null && (int.Parse(ro["hidedate"].ToString()) <= GlobalView._HideDateCnt))
                                continue;
                        }
                        else if (GlobalView.GetNewCVHideFlagParam() == "1" && user.UserID != -99 && ro["MPC"].ToString() == "1")
                        {
                            if (ro["CreUser"].ToString() != user.UserID.ToString() && !Convert.IsDBNull(ro["hidedate"]) && ro["hidedate"] != null && (int.Parse(ro["hidedate"].ToString()) <= 15))
                                continue;
                        }

                        // With a non-empty AttentionedList, only the users listed may see the row.
                        // The list is prefixed with ";" and searched for ";id;". For example,
                        // "12;34;" lets user 34 through but not user 3, while "12;34" without the
                        // final ";" blocks user 34.
                        if (GlobalView.GetCVAttentionedFlagParam() == "1" && user.UserID != -99 && ro["AttentionedList"].ToString().Trim() != "")
                        {
                            if ((";" + ro["AttentionedList"].ToString()).IndexOf(";" + user.UserID.ToString() + ";") < 0)
                                continue;
                        }

                        // GetBasicCandidateByDataRowView receives the favourites view and, for
                        // "detail" only, the work and education views. In other cases those views
                        // are null.
                        lstCDd.Add(GlobalCandidate.GetBasicCandidateByDataRowView(ro, dvSC, user.UserID, dvWork, dvEdu, blPMshow));
                    }
                    catch (Exception)
                    {
                        // Any exception, such as int.Parse on a non-numeric hidedate, drops only
                        // that row. The page is shorter, but intAllCnt still counts the row.
                        continue;
                    }
                }

                // Guards the division for total_page. The row window above has already used the
                // original 0.
                if (queryParams.paginate_by == 0)
                    queryParams.paginate_by = 10;

                bool blCountSaved = false;
                // Counts are written only on page 1 (or when dv is null). Then, for a saved
                // quick-filter master with rows, its CVCount is set to intAllCnt. With no master,
                // each listed byfilter value writes to its own KeyCVCount8889 column for this
                // user.
                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                    {
                        sql = "update QuickResumeFilterMaster set CVCount=" + intAllCnt.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID;
                        oda.ExecuteNonQuery(sql);
                        blCountSaved = true;
                    }
                    else
                    {
                        if (queryParams.QuickResumeFilterMasterID == 0)
                        {
                            // blCountSaved becomes true for every listed value, even when no write
                            // happens because strNowRowCount already matches. This also keeps the
                            // folder count below from being written.
                            if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -88881 || queryParams.byfilter == -8887
                                || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 || queryParams.byfilter == -8884 || queryParams.byfilter == -8812 || queryParams.byfilter == -8813 || queryParams.byfilter == -8814 || queryParams.byfilter == -8815)
                            {
                                if (dv.Count >= 0)
                                {
                                    blCountSaved = true;
                                    // -8889 uses intAllCnt, because in that path dv holds only the
                                    // top rows. The write is skipped when strNowRowCount already
                                    // equals the total.
                                    if (queryParams.byfilter == -8889 && strNowRowCount != intAllCnt.ToString())
                                    {
                                        sql = "update KeyCVCount8889 set CVCount=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8888)
                                    {
                                        // -8888 and -88881 use dv.Count. They write when the count
                                        // is 0 or differs from strNowRowCount, so a zero count is
                                        // written even when it is unchanged.
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set CV8888=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -88881)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set CV88881=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8887 && strNowRowCount != intAllCnt.ToString())
                                    {
                                        sql = "update KeyCVCount8889 set ContactCount=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8886 && strNowRowCount != intAllCnt.ToString())
                                    {
                                        sql = "update KeyCVCount8889 set ColdCallCount=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8885 && strNowRowCount != intAllCnt.ToString())
                                    {
                                        sql = "update KeyCVCount8889 set CV8885=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8811 && strNowRowCount != intAllCnt.ToString())
                                    {
                                        sql = "update KeyCVCount8889 set F11=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8884)
                                    {
                                        sql = "update KeyCVCount8889 set F12=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8812)
                                    {
                                        sql = "update KeyCVCount8889 set CV8812=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8813)
                                    {
                                        sql = "update KeyCVCount8889 set CV8813=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8814)
                                    {
                                        sql = "update KeyCVCount8889 set F13=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                    else if (queryParams.byfilter == -8815)
                                    {
                                        sql = "update KeyCVCount8889 set F14=" + intAllCnt.ToString() + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = intAllCnt.ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                if (!blCountSaved && (dv == null || queryParams.page == 1))
                {
                    // Sets only the in-memory strNowRowCount from intAllCnt, with no database
                    // write.
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888 && dv.Count > 0)
                    {
                        strNowRowCount = intAllCnt.ToString();
                        blCountSaved = true;
                    }
                }

                // When no other count was saved and a folder is selected, its CVCount is set to
                // intAllCnt on every call, not only on page 1. The folder key has its quotes
                // doubled.
                if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    sql = "update ZPResumeInfoSCFolder set CVCount=" + intAllCnt.ToString() + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    oda.ExecuteNonQuery(sql);
                }

                // total_page is the total divided by page size, rounded up. For example, 45
                // matches at 20 per page gives 3, and 0 matches gives 0.
                return new { current_page = queryParams.page, total = intAllCnt, data = lstCDd, total_page = int.Parse(Math.Ceiling(Convert.ToDouble(intAllCnt) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
            }
            else
            {
                List<basic_candidate> lstCDd = new List<basic_candidate>();
                TDataAccess oda = new TDataAccess();
                String sql = "";


                // The full list is loaded only when dv is null or on page 1. Later pages reuse the
                // caller's dv without comparing SQL, so a filter changed on page 2 or later still
                // pages through the old list.
                if (dv == null || queryParams.page == 1)
                {
                    // Full rows are selected at once, with only the quick filter and folder
                    // restriction. The SP flag, CV-right, user quick filter and chooseFor rules of
                    // the 2005 branch are not applied here.
                    sql = "select " + ShowFields + " from ZPResumeInfo where active =1 ";
                    String strSubsql = "";

                    strSubsql = GetQuickFilter(queryParams);
                    if (strSubsql.Trim() == "")
                        strSubsql = "1=1";

                    sql = sql + " and (" + strSubsql + ") ";

                    if (user.UserID != -99)
                    {
                        // Same folder widening as the 2005 branch: the match-everything forms
                        // become (1=1), and otherwise rows without a folder stay visible.
                        string strFolderFilter = GlobalView.ResumeFolderAssign1(user.UserID, oda.GetConnectString());
                        if (strFolderFilter == "(((FolderID like '%')))" || strFolderFilter == "((1=1))")
                            strFolderFilter = "(1=1)";
                        else
                            strFolderFilter = "(" + strFolderFilter + " or FolderID is null or FolderID='' )";
                        sql += " and (" + strFolderFilter + ") ";
                    }

                    // Ordering is appended straight to the query, with A0117 descending when the
                    // ordering is null or unmatched. None of the parameter-based sort adjustments
                    // of the 2005 branch apply here.
                    if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                        sql += " order by ZPResumeInfo.A0117 ";
                    else
                    {
                        if (queryParams.ordering != null && (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName"))
                        {
                            if (queryParams.ordering == "-chineseName")
                            {
                                sql += " order by ZPResumeInfo.A0101 desc ";
                            }
                            else if (queryParams.ordering == "chineseName")
                            {
                                sql += " order by ZPResumeInfo.A0101 ";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded"))
                        {
                            if (queryParams.ordering == "-dateAdded")
                            {
                                sql += " order by ZPResumeInfo.RDate desc ";
                            }
                            else if (queryParams.ordering == "dateAdded")
                            {
                                sql += " order by ZPResumeInfo.RDate ";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary"))
                        {
                            if (queryParams.ordering == "-annualSalary")
                            {
                                sql += " order by ZPResumeInfo.A01099 desc ";
                            }
                            else if (queryParams.ordering == "annualSalary")
                            {
                                sql += " order by ZPResumeInfo.A01099 ";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                        {
                            if (queryParams.ordering == "company_id")
                            {
                                sql += " order by ZPResumeInfo.F4 ";
                            }
                            else if (queryParams.ordering == "-company_id")
                            {
                                sql += " order by ZPResumeInfo.F4 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                        {
                            if (queryParams.ordering == "current.title")
                            {
                                sql += " order by ZPResumeInfo.A0206 ";
                            }
                            else if (queryParams.ordering == "-current.title")
                            {
                                sql += " order by ZPResumeInfo.A0206 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                        {
                            if (queryParams.ordering == "location.name")
                            {
                                sql += " order by ZPResumeInfo.A0112";
                            }
                            else if (queryParams.ordering == "-location.name")
                            {
                                sql += " order by ZPResumeInfo.A0112 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                        {
                            if (queryParams.ordering == "dateOfBirth")
                            {
                                sql += " order by ZPResumeInfo.A0103";
                            }
                            else if (queryParams.ordering == "-dateOfBirth")
                            {
                                sql += " order by ZPResumeInfo.A0103 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile"))
                        {
                            if (queryParams.ordering == "mobile")
                            {
                                sql += " order by ZPResumeInfo.A0118";
                            }
                            else if (queryParams.ordering == "-mobile")
                            {
                                sql += " order by ZPResumeInfo.A0118 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "tags" || queryParams.ordering == "-tags"))
                        {
                            if (queryParams.ordering == "tags")
                            {
                                sql += " order by ZPResumeInfo.A9901";
                            }
                            else if (queryParams.ordering == "-tags")
                            {
                                sql += " order by ZPResumeInfo.A9901 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "dept" || queryParams.ordering == "-dept"))
                        {
                            if (queryParams.ordering == "dept")
                            {
                                sql += " order by ZPResumeInfo.A0209";
                            }
                            else if (queryParams.ordering == "-dept")
                            {
                                sql += " order by ZPResumeInfo.A0209 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value"))
                        {
                            if (queryParams.ordering == "education.value")
                            {
                                sql += " order by ZPResumeInfo.A0124";
                            }
                            else if (queryParams.ordering == "-education.value")
                            {
                                sql += " order by ZPResumeInfo.A0124 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                        {
                            if (queryParams.ordering == "status")
                            {
                                sql += " order by ZPResumeInfo.CVStatus ";
                            }
                            else if (queryParams.ordering == "-status")
                            {
                                sql += " order by ZPResumeInfo.CVStatus desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "industry" || queryParams.ordering == "-industry"))
                        {
                            if (queryParams.ordering == "industry")
                            {
                                sql += " order by ZPResumeInfo.A0203 ";
                            }
                            else if (queryParams.ordering == "-industry")
                            {
                                sql += " order by ZPResumeInfo.A0203 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "function" || queryParams.ordering == "-function"))
                        {
                            if (queryParams.ordering == "function")
                            {
                                sql += " order by ZPResumeInfo.A0204 ";
                            }
                            else if (queryParams.ordering == "-function")
                            {
                                sql += " order by ZPResumeInfo.A0204 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "owner" || queryParams.ordering == "-owner"))
                        {
                            if (queryParams.ordering == "owner")
                            {
                                sql += " order by ZPResumeInfo.CreUser ";
                            }
                            else if (queryParams.ordering == "-owner")
                            {
                                sql += " order by ZPResumeInfo.CreUser desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate"))
                        {
                            if (queryParams.ordering == "rdate")
                            {
                                sql += " order by ZPResumeInfo.RDate ";
                            }
                            else if (queryParams.ordering == "-rdate")
                            {
                                sql += " order by ZPResumeInfo.RDate desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "id" || queryParams.ordering == "-id"))
                        {
                            if (queryParams.ordering == "id")
                            {
                                sql += " order by ZPResumeInfo.ID ";
                            }
                            else if (queryParams.ordering == "-id")
                            {
                                sql += " order by ZPResumeInfo.ID desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count"))
                        {
                            if (queryParams.ordering == "shortlist_count")
                            {
                                sql += " order by ZPResumeInfo.LastRemark ";
                            }
                            else if (queryParams.ordering == "-shortlist_count")
                            {
                                sql += " order by ZPResumeInfo.LastRemark desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "school" || queryParams.ordering == "-school"))
                        {
                            if (queryParams.ordering == "school")
                            {
                                sql += " order by ZPResumeInfo.school ";
                            }
                            else if (queryParams.ordering == "-school")
                            {
                                sql += " order by ZPResumeInfo.school desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "gender" || queryParams.ordering == "-gender"))
                        {
                            if (queryParams.ordering == "gender")
                            {
                                sql += " order by ZPResumeInfo.A0102 ";
                            }
                            else if (queryParams.ordering == "-gender")
                            {
                                sql += " order by ZPResumeInfo.A0102 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "language" || queryParams.ordering == "-language"))
                        {
                            if (queryParams.ordering == "language")
                            {
                                sql += " order by cast(ZPResumeInfo.F2 as varchar) ";
                            }
                            else if (queryParams.ordering == "-language")
                            {
                                sql += " order by cast(ZPResumeInfo.F2 as varchar) desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "email" || queryParams.ordering == "-email"))
                        {
                            if (queryParams.ordering == "email")
                            {
                                sql += " order by ZPResumeInfo.A0122 ";
                            }
                            else if (queryParams.ordering == "-email")
                            {
                                sql += " order by ZPResumeInfo.A0122 desc";
                            }
                        }
                        else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                        {
                            if (queryParams.ordering == "city.name")
                            {
                                sql += " order by ZPResumeInfo.A0202 ";
                            }
                            else if (queryParams.ordering == "-city.name")
                            {
                                sql += " order by ZPResumeInfo.A0202 desc";
                            }
                        }
                        else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                        {
                            sql += " order by ZPResumeInfo.A0203 ";
                        }
                        else if (queryParams.ordering != null && queryParams.ordering == "function_id")
                        {
                            sql += " order by ZPResumeInfo.A0204 ";
                        }
                        else
                        {
                            sql += " order by ZPResumeInfo.A0117 desc";
                        }
                    }

                    // Here dv holds every full row, so dv.Count is the total used for the counts
                    // and the result.
                    dv = oda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    blSqlChange = true;
                }

                int intF, intT;
                intF = 0;
                intT = 0;
                {
                    // One-based window, because jj is incremented before the test. For example,
                    // page 2 with 20 per page takes rows 21 through 40.
                    intT = queryParams.page * queryParams.paginate_by;
                    intF = intT - queryParams.paginate_by + 1;

                    DataView dvSC = null;
                    DataView dvWork = null;

                    sql = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (";
                    string sqlWork = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
                    int jj = 0;

                    // The first pass gathers the page's IDs for the favourites and work queries,
                    // and stops at the first row past intT.
                    foreach (DataRowView row in dv)
                    {
                        try
                        {
                            jj++;
                            if (jj < intF)
                                continue;
                            if (jj > intT)
                                break;


                            sql = sql + row["ID"].ToString() + ",";
                            sqlWork = sqlWork + row["ID"].ToString() + ",";
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }


                    // An unchanged prefix means no IDs were added. The empty "where 1=2" queries
                    // then return empty tables with the expected columns.
                    if (sql != "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
                    {
                        sql = sql.Substring(0, sql.Length - 1) + ")";
                        sqlWork = sqlWork.Substring(0, sqlWork.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    }
                    else
                    {
                        sql = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
                        sqlWork = "select ID,IsCur,ResumeID,YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                    }
                    dvSC = oda.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // Only work rows are loaded here, and only for "detail". Education is passed
                    // as null and the phone/mail flag as "0" below.
                    if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                        dvWork = oda.ExecuteWithQuery(sqlWork).Tables[0].DefaultView;

                    jj = 0;
                    // The second pass walks the same window again and converts each row. This
                    // branch has no hide-date or attention filters, and a failing row is skipped.
                    foreach (DataRowView row in dv)
                    {
                        try
                        {
                            jj++;
                            if (jj < intF)
                                continue;
                            if (jj > intT)
                                break;

                            lstCDd.Add(GlobalCandidate.GetBasicCandidateByDataRowView(row, dvSC, user.UserID, dvWork, null, "0"));
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }

                    // Guards the division for total_page. A paginate_by of 0 has already produced
                    // an empty page above.
                    if (queryParams.paginate_by == 0)
                        queryParams.paginate_by = 10;

                    bool blCountSaved = false;
                    if (dv == null || queryParams.page == 1)
                    {
                        // Unlike the 2005 branch, the master's CVCount is written even when dv is
                        // empty. Every count here is dv.Count.
                        if (queryParams.QuickResumeFilterMasterID != 0)
                        {
                            sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count + " where ID=" + queryParams.QuickResumeFilterMasterID;
                            oda.ExecuteNonQuery(sql);
                            blCountSaved = true;
                        }
                        else
                        {
                            if (queryParams.QuickResumeFilterMasterID == 0)
                            {
                                // Fewer byfilter values are handled than in the 2005 branch. Each
                                // writes its KeyCVCount8889 column when the count is 0 or differs
                                // from strNowRowCount; -8884 writes without comparing.
                                if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887
                                    || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 || queryParams.byfilter == -8884)
                                {
                                    blCountSaved = true;
                                    if (queryParams.byfilter == -8889)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set CVCount=" + dv.Count + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8888)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set CV8888=" + dv.Count + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8887)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set ContactCount=" + dv.Count + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8886)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set ColdCallCount=" + dv.Count + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8885)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set CV8885=" + dv.Count + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8811)
                                    {
                                        if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                        {
                                            sql = "update KeyCVCount8889 set F11=" + dv.Count + " where A0188=" + user.UserID;
                                            oda.ExecuteNonQuery(sql);
                                            strNowRowCount = dv.Count.ToString();
                                        }
                                    }
                                    else if (queryParams.byfilter == -8884)
                                    {
                                        sql = "update KeyCVCount8889 set F12=" + dv.Count + " where A0188=" + user.UserID;
                                        oda.ExecuteNonQuery(sql);
                                        strNowRowCount = dv.Count.ToString();
                                    }
                                }
                            }
                        }
                    }
                    if (!blCountSaved && (dv == null || queryParams.page == 1))
                    {
                        // Sets only the in-memory strNowRowCount from dv.Count, with no database
                        // write.
                        if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                        {
                            strNowRowCount = dv.Count.ToString();
                            blCountSaved = true;
                        }
                    }

                    // As in the 2005 branch, the folder count is written on every page when no
                    // other count was saved and a folder is selected.
                    if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "")
                    {
                        sql = "update ZPResumeInfoSCFolder set CVCount=" + dv.Count + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                        oda.ExecuteNonQuery(sql);
                    }

                    // total and total_page come from dv.Count. For example, 101 rows at 25 per
                    // page give 5 pages.
                    return new { current_page = queryParams.page, total = dv.Count, data = lstCDd, total_page = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };
                }

            }
        }
    }
}
