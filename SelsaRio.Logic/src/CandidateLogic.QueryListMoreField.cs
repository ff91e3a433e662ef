/*
 * Builds one page of the candidate list for the current user from ZPResumeInfo, applying a
 * caller-chosen sort key, the quick filter from GetQuickFilterMoreField and the folder restriction
 * from GlobalView.ResumeFolderAssign1, then turns each row into a candidate object through
 * GlobalCandidate. The caller keeps the fetched row set in dv, the last query text in strSqlOld
 * and cached counts in strAllRowCount and strNowRowCount, all passed by ref, so later pages can
 * reuse them instead of querying again. GlobalView.GlobalSqlServerVer() picks one of two paths:
 * one fetches IDs and then loads only the page's rows, the other fetches full rows and slices the
 * page in memory. On the first page both paths also write the total count to a saved-filter row, a
 * per-user counter row or a folder row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Entity;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace SelsaRio.Logic
{
    /// <summary>
    /// CV
    /// </summary>
    public partial class CandidateLogic: BaseLogic
    {

        /// <summary>
        /// 查询【字段可自定义，可以增加】
        /// </summary>
        /// <param name="queryParams">查询参数</param>
        /// <param name="strSqlOld">当前数据集SQL</param>
        /// <param name="dv">数据集</param>
        /// <returns>数据集</returns>
        public Object GetQueryListMoreField(QueryParamsMoreField queryParams, ref DataView dv, ref string strSqlOld, ref string strNowRowCount,ref string strAllRowCount,ref bool blSqlChange)
        {
            // Results for the path taken when GlobalSqlServerVer() returns 2005; the other path
            // fills its own list, objs1, of a different entity type.
            List<Entity.Basic.basic_candidatemorefield> objs = new List<Entity.Basic.basic_candidatemorefield>();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql=""; 
            int indexStart = 0;
            // indexStart is the exclusive end of the requested page, which treats page as starting
            // at 1. Example: page 3 with paginate_by 20 gives 60, and the page covers rows 40 to
            // 59 counted from 0.
            indexStart = queryParams.page * queryParams.paginate_by;
            int indexEnd = queryParams.paginate_by;
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {

                #region 2005

                ////排序
                string ordering = "ZPResumeInfo.A0117 desc ";
                // A key with a leading "-" selects descending order and the bare key selects
                // ascending. Any null or unmatched key keeps the default, newest A0117 first,
                // while "lastUpdateDate" switches that same column to ascending. Example:
                // "-dateAdded" yields " ZPResumeInfo.RDate desc ".
                if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                {
                    ordering = " ZPResumeInfo.A0117 ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering== "chineseName" || queryParams.ordering =="-chineseName"))
                {
                    if (queryParams.ordering == "chineseName")
                        ordering = " ZPResumeInfo.A0101 ";
                    else if (queryParams.ordering == "-chineseName")
                        ordering = " ZPResumeInfo.A0101 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="-dateAdded" || queryParams.ordering =="dateAdded"))
                {
                    if (queryParams.ordering == "-dateAdded")
                        ordering = " ZPResumeInfo.RDate desc ";
                    else if (queryParams.ordering == "dateAdded")
                        ordering = " ZPResumeInfo.RDate ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering== "-annualSalary" || queryParams.ordering == "annualSalary"))
                {
                    if (queryParams.ordering == "-annualSalary")
                        ordering = " ZPResumeInfo.A01099 desc ";
                    else if (queryParams.ordering == "annualSalary")
                        ordering = " ZPResumeInfo.A01099 ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                {
                    if (queryParams.ordering == "company_id")
                        ordering = " ZPResumeInfo.F4 ";
                    else if (queryParams.ordering == "-company_id")
                        ordering = " ZPResumeInfo.F4 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                {
                    if (queryParams.ordering == "current.title")
                        ordering = " ZPResumeInfo.A0206 ";
                    else if (queryParams.ordering == "-current.title")
                        ordering = " ZPResumeInfo.A0206 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                {
                    if (queryParams.ordering == "location.name")
                        ordering = " ZPResumeInfo.A0112 ";
                    else if (queryParams.ordering == "-location.name")
                        ordering = " ZPResumeInfo.A0112 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                {
                    if (queryParams.ordering == "dateOfBirth")
                        ordering = " ZPResumeInfo.A0103 ";
                    else if (queryParams.ordering == "-dateOfBirth")
                        ordering = " ZPResumeInfo.A0103 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering=="mobile" || queryParams.ordering =="-mobile"))
                {
                    if (queryParams.ordering == "mobile")
                        ordering = " ZPResumeInfo.A0118 ";
                    else if (queryParams.ordering == "-mobile")
                        ordering = " ZPResumeInfo.A0118 desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering =="tags" || queryParams.ordering =="-tags"))
                {
                    if (queryParams.ordering == "tags")
                        ordering = " ZPResumeInfo.A9901 ";
                    else if (queryParams.ordering == "-tags")
                        ordering = " ZPResumeInfo.A9901 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering=="dept" || queryParams.ordering=="-dept"))
                {
                    if (queryParams.ordering == "dept")
                        ordering = " ZPResumeInfo.A0209 ";
                    else if (queryParams.ordering == "-dept")
                        ordering = " ZPResumeInfo.A0209 desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering =="education.value" || queryParams.ordering =="-education.value"))
                {
                    if (queryParams.ordering == "education.value")
                        ordering = " ZPResumeInfo.A0124 ";
                    else if (queryParams.ordering == "-education.value")
                        ordering = " ZPResumeInfo.A0124 desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering =="status" || queryParams.ordering =="-status"))
                {
                    if (queryParams.ordering == "status")
                        ordering = " ZPResumeInfo.CVStatus ";
                    else if (queryParams.ordering == "-status")
                        ordering = " ZPResumeInfo.CVStatus desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry" ||queryParams.ordering =="-industry"))
                {
                    if (queryParams.ordering == "industry")
                        ordering = " ZPResumeInfo.A0203 ";
                    else if (queryParams.ordering == "-industry")
                        ordering = " ZPResumeInfo.A0203 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="function" || queryParams.ordering =="-function"))
                {
                    if (queryParams.ordering == "function")
                        ordering = " ZPResumeInfo.A0204 ";
                    else if (queryParams.ordering == "-function")
                        ordering = " ZPResumeInfo.A0204 desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering =="owner" || queryParams.ordering =="-owner"))
                {
                    if (queryParams.ordering == "owner")
                        ordering = " ZPResumeInfo.CreUser ";
                    else if (queryParams.ordering == "-owner")
                        ordering = " ZPResumeInfo.CreUser desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering =="rdate" || queryParams.ordering =="-rdate"))
                {
                    if (queryParams.ordering == "rdate")
                        ordering = " ZPResumeInfo.RDate ";
                    else if (queryParams.ordering == "-rdate")
                        ordering = " ZPResumeInfo.RDate desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="id" || queryParams.ordering =="-id"))
                {
                    if (queryParams.ordering == "id")
                        ordering = " ZPResumeInfo.ID ";
                    else if (queryParams.ordering == "-id")
                        ordering = " ZPResumeInfo.ID desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering == "shortlist_count" ||queryParams.ordering == "-shortlist_count"))
                {
                    if (queryParams.ordering == "shortlist_count")
                        ordering = " ZPResumeInfo.LastRemark ";
                    else if (queryParams.ordering == "-shortlist_count")
                        ordering = " ZPResumeInfo.LastRemark desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="school" || queryParams.ordering =="-school"))
                {
                    if (queryParams.ordering == "school")
                        ordering = " ZPResumeInfo.school ";
                    else if (queryParams.ordering == "-school")
                        ordering = " ZPResumeInfo.school desc";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="gender" || queryParams.ordering =="-gender"))
                {
                    if (queryParams.ordering == "gender")
                        ordering = " ZPResumeInfo.A0102 ";
                    else if (queryParams.ordering == "-gender")
                        ordering = " ZPResumeInfo.A0102 desc ";
                }
                else if (queryParams.ordering != null && ( queryParams.ordering =="language" || queryParams.ordering =="-language"))
                {
                    // F2 is cast to varchar before sorting, so the order follows the string form
                    // of that column.
                    if (queryParams.ordering == "language")
                        ordering = " cast(ZPResumeInfo.F2 as varchar) ";
                    else if (queryParams.ordering == "-language")
                        ordering = " cast(ZPResumeInfo.F2 as varchar) desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="email" || queryParams.ordering =="-email"))
                {
                    if (queryParams.ordering == "email")
                        ordering = " ZPResumeInfo.A0122 ";
                    else if (queryParams.ordering == "-email")
                        ordering = " ZPResumeInfo.A0122 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering =="city.name" || queryParams.ordering =="-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                        ordering = " ZPResumeInfo.A0202 ";
                    else if (queryParams.ordering == "-city.name")
                        ordering = " ZPResumeInfo.A0202 desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering =="industry_id")
                {
                    ordering = " ZPResumeInfo.A0203 ";
                }
                else if (queryParams.ordering != null && queryParams.ordering =="function_id")
                {
                    ordering = " ZPResumeInfo.A0204 ";
                }


                // The text "select ID from ZPResumeInfo where active =1" is matched verbatim by
                // the Replace calls further down to build the count and top-N queries. Any change
                // to its spacing or wording here means those replacements no longer match.
                sql = "select ID" +
                  " from ZPResumeInfo" +
                  " where active =1 ";

                string quickFilter = "";
                //////取得筛选数据
                quickFilter = GetQuickFilterMoreField(queryParams);
                // When choosing records for a KeyProjectResume PID, a quick filter that is exactly
                // the "not already in this project" clause is narrowed to records whose CreUser is
                // the current user. Any other filter text passes through unchanged.
                if (queryParams.chooseFor != 0)
                {
                    if (quickFilter == " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")")
                        quickFilter = " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ") and ZPResumeInfo.CreUser=" + user.UserID;
                }
                // An empty filter becomes 1=1 so the appended " and (...)" never produces an empty
                // pair of parentheses.
                if (quickFilter.Trim() == "") quickFilter = "1=1";
                sql = sql + " and (" + quickFilter + ") ";

                //////CV文件夹控制
                if (user.UserID != -99)
                {
                    // For any user id other than -99, the folder rule is appended. Those two exact
                    // strings count as no restriction and collapse to (1=1); any other rule also
                    // lets through rows whose FolderID is null or empty.
                    string sqlx = GlobalView.ResumeFolderAssign1(user.UserID, da.GetConnectString());
                    if (sqlx == "(((FolderID like '%')))" || sqlx == "((1=1))")
                    {
                        sqlx = "(1=1)";
                    }
                    else
                    {
                        sqlx = "(" + sqlx + " or FolderID is null or FolderID='' )";
                    }
                    sql = sql + " and (" + sqlx + ") ";
                }

                int pageFrom;
                pageFrom = indexStart;
                if (pageFrom < 100) pageFrom = 100;
                int dvCount = 0;
                // With byfilter -8889, the total is obtained by a separate count query, and only a
                // bounded top-N list of IDs is kept in dv.
                if (queryParams.byfilter == -8889)
                {
                    // A refetch happens when there is no cached view, when the first page is asked
                    // for with query text differing from strSqlOld, or once the page end passes
                    // 220 rows. Example: page 12 with 20 per page is 240, so such pages refetch on
                    // every call.
                    if (dv == null || (queryParams.page == 1 && strSqlOld != sql) || (queryParams.page*queryParams.paginate_by)>220)
                    {
                        sql = sql + " order by " + ordering;
                        // The count query is made by swapping the leading select for select
                        // count(ID) and stripping the sort, because ORDER BY is not allowed in a
                        // plain aggregate over the whole set.
                        string sqlExists = sql.Replace("select ID" +
                                                            " from ZPResumeInfo" +
                                                            " where active =1", "select count(ID)" +
                                                            " from ZPResumeInfo where active =1").Replace("order by A0117 desc ","");
                        // The search runs on lower-cased text and cuts at the last "order by", so
                        // an "order by" inside a quick-filter subquery stays intact. The cut
                        // happens only when the index is above zero.
                        int indexOfOrder = sqlExists.ToLower().LastIndexOf("order by") ;
                        if(indexOfOrder>0)
                       {
                            sqlExists = sqlExists.Substring(0,indexOfOrder);
                       }
                       // The full matching count is cached in strAllRowCount so that later pages
                       // served from the cached dv can report it without counting again.
                       dvCount = int.Parse((da.ExecuteScalar(sqlExists)).ToString());
                        strAllRowCount =dvCount.ToString();
                        // Only the first page*paginate_by+300 IDs are fetched. Example: page 2
                        // with 20 per page gives top 340, which leaves room for several following
                        // pages before a refetch is needed.
                        sqlExists = sql.Replace("select ID" +
                                                            " from ZPResumeInfo" +
                                                            " where active =1", "select top " + Convert.ToString(queryParams.page*queryParams.paginate_by+300) + " ID" +
                                                            " from ZPResumeInfo" +
                                                            " where active =1");
                        dv = da.ExecuteWithQuery(sqlExists).Tables[0].DefaultView;

                        // strSqlOld holds the text with its order by, and the first-page check
                        // above compares it against the text without one.
                        strSqlOld = sql;
                    }
                    else
                    {
                        // On cached pages the count comes from strAllRowCount when it is numeric.
                        // Otherwise dvCount stays 0, and the loop below then selects no IDs and
                        // the page comes back empty.
                        if (!Convert.IsDBNull(strAllRowCount) && strAllRowCount != null && strAllRowCount.Trim() != "" && TWebShareData.IsNum(strAllRowCount))
                        {
                            dvCount = int.Parse(strAllRowCount);
                        }

                    }
                }
                else
                {
                    string sqlLast = "";
                    // KeyLastSql keeps one stored query per user for ModuleID 3. A missing row or
                    // a DBNull value is treated as an empty string, which always differs from the
                    // new text and so forces a refetch.
                    sqlLast = "select sql from KeyLastSql where ModuleID=3 and A0188=" + user.UserID;
                    object tmpo = da.ExecuteScalar(sqlLast);
                    if (Convert.IsDBNull(tmpo) || tmpo == null)
                        tmpo = "";
                    // A refetch happens when there is no cached view, when the first page has
                    // changed text, or when the text with its order by differs from the stored
                    // query. In this path dv receives every matching ID, with no top limit.
                    if (dv == null || (queryParams.page == 1 && strSqlOld != sql) || (sql + " order by " + ordering != tmpo.ToString()))
                    {
                        sql = sql + " order by " + ordering;
                        dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        strSqlOld = sql;


                        // blSqlChange is only ever set to true here and is never reset, so the
                        // caller sees whether any refetch happened.
                        blSqlChange = true;

                        string sqlDel = "";
                        sqlDel ="delete from KeyLastSql where ModuleID=3 and A0188=" + user.UserID;
                        // The delete and the insert run as one batch, so the user keeps a single
                        // stored row for module 3. Single quotes are doubled so the query text
                        // fits inside the SQL string literal.
                        sqlLast = sqlDel+" insert into KeyLastSql (A0188,ModuleID,Sql) values (" + user.UserID + ",3,'" + sql.Replace("'", "''") + "')";
                        da.ExecuteNonQuery(sqlLast);
                    }
                    // dvCount stays 0 for an empty result, and everything below then treats the
                    // page as having no rows.
                    if(dv.Count>0)
                    {
                        dvCount = dv.Count;
                    }
                }

                // Three IN lists are grown in step from the same page IDs: favourites rows
                // (ZPResumeInfo_SC for this user), ZPResumeWork rows and ZPResumeEducation rows.
                // cvids collects the same IDs for the final row query.
                string cvids = "";
                DataView dvrid = null;
                DataView dveducation = null;
                DataView dvshortlist = null;
                sql = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (";
                string tmpsql2 = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
                string tmpsql3 = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeEducation where ResumeID in (";
                int fromIndex = 0;
                int endIndex = 0;
                // Example: page 3 with 20 per page gives endIndex 60 and fromIndex 40, so dv
                // positions 40 to 59 are read.
                endIndex = indexStart;
                fromIndex = endIndex - queryParams.paginate_by;
                if (dvCount > 0)
                {
                    for (int i = fromIndex; i < endIndex; i++)
                    {
                        // The guard stops a short last page from reading past the total. Example:
                        // with 45 matches on page 3, only positions 40 to 44 are added.
                        if (i < dvCount)
                        {
                            sql = sql + dv[i]["ID"].ToString() + ",";
                            tmpsql2 = tmpsql2 + dv[i]["ID"].ToString() + ",";
                            tmpsql3 = tmpsql3 + dv[i]["ID"].ToString() + ",";
                            cvids = cvids + dv[i]["ID"].ToString() + ",";
                        }
                    }
                }
                // The list is still exactly the untouched prefix when no ID was added. Each query
                // then becomes a where 1=2 form that returns an empty table with the expected
                // columns, and cvids becomes "0" so the final IN list stays valid.
                if (sql == "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
                {
                    sql = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
                    tmpsql2 = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                    tmpsql3 = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeEducation where 1=2";
                    cvids = "0";
                }
                else
                {
                    // The trailing comma left by the loop is dropped before each list is closed.
                    // The work and education rows are ordered current entries first, then by start
                    // year descending.
                    sql = sql.Substring(0, sql.Length - 1) + ")";
                    tmpsql2 = tmpsql2.Substring(0, tmpsql2.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    tmpsql3 = tmpsql3.Substring(0, tmpsql3.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    cvids = cvids.Substring(0, cvids.Length - 1);
                }
                // dvrid always holds this user's favourite rows for the page. The other two views
                // stay null unless tableType is "detail": dveducation is filled from the
                // ZPResumeWork query (tmpsql2) and dvshortlist from the ZPResumeEducation query
                // (tmpsql3), and they are passed on in that order.
                dvrid = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                if(!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                dveducation = da.ExecuteWithQuery(tmpsql2).Tables[0].DefaultView;

                if(!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                dvshortlist = da.ExecuteWithQuery(tmpsql3).Tables[0].DefaultView;


                // Full rows with the ShowFieldsMoreField columns are loaded only for the page IDs.
                // The order by is applied again because an IN list does not keep the order the IDs
                // had in dv.
                sql = "select "
                    + ShowFieldsMoreField
                    + " from zpresumeinfo where id in (" + cvids + ") order by "+ordering ;

                DataView tdv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // Each row is converted together with the favourites, work and education views. A
                // row whose conversion throws is left out of results, while count still includes
                // it.
                foreach (DataRowView dr in tdv)
                {
                    try
                    {
                        objs.Add(GlobalCandidate.GetBasicCandidateByDataRowViewMoreField(dr, dvrid, user.UserID,dveducation,dvshortlist));
                    }
                    catch (Exception ex)
                    {

                    }
                }
                // The default of 10 only affects the total_page division below. indexStart and the
                // page range above were already computed with the original value.
                if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
                bool blCountSaved = false;
                // Counts are written back only when serving the first page or when there is no
                // cached view.
                if (dv == null || queryParams.page == 1)
                {
                    // A saved quick filter gets its CVCount updated only when dv holds rows.
                    // Setting blCountSaved then keeps the per-user counters and the folder count
                    // from also being written for this call.
                    if (queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                    {
                        sql = "update QuickResumeFilterMaster set CVCount=" + dvCount + " where ID=" + queryParams.QuickResumeFilterMasterID;
                        da.ExecuteNonQuery(sql);
                        blCountSaved = true;
                    } 
                }

                // For the listed byfilter values, and only when no saved filter is in use and dv
                // has rows, one column of the user's KeyCVCount8889 row is updated to match the
                // filter. strNowRowCount carries the last written value between calls.
                if (!blCountSaved && (dv == null || queryParams.page == 1))
                {
                    //////只有第1页，且无记录时，不执行下面语句
                    if (queryParams.QuickResumeFilterMasterID == 0  &&( queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 || queryParams.byfilter == -8884) && dv.Count > 0)
                    {
                        // This flag is set before any write, so the folder update at the end is
                        // skipped for these filters even when the cached value matches and no
                        // write happens.
                        blCountSaved = true;

                        ////最近查看
                        if (queryParams.byfilter == -8889 )
                        {
                            // The update runs only when the cached strNowRowCount differs, which
                            // avoids rewriting an unchanged count on every first-page request.
                            if (strNowRowCount != dvCount.ToString())
                            {
                                sql = "update KeyCVCount8889 set CVCount=" + dvCount + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(sql);
                                strNowRowCount = dvCount.ToString();
                            } 
                            
                        }

                        /////未读简历
                        if (queryParams.byfilter == -8888)
                        {
                            // This counter is written from dv.Count rather than dvCount, and it is
                            // also written when the count is "0".
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyCVCount8889 set CV8888=" + dv.Count + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        /////联系人
                        if (queryParams.byfilter == -8887)
                        {
                            if (strNowRowCount != dvCount.ToString())
                            {
                                sql = "update KeyCVCount8889 set ContactCount=" + dvCount + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(sql);
                                strNowRowCount = dvCount.ToString();
                            } 
                        }

                        /////陌生人
                        if (queryParams.byfilter == -8886)
                        {
                            if (strNowRowCount != dvCount.ToString())
                            {
                                sql = "update KeyCVCount8889 set ColdCallCount=" + dvCount + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(sql);
                                strNowRowCount = dvCount.ToString();
                            } 
                        }

                        ////导入简历
                        if (queryParams.byfilter == -8885)
                        {
                            if (strNowRowCount != dvCount.ToString())
                            {
                                sql = "update KeyCVCount8889 set CV8885=" + dvCount + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(sql);
                                strNowRowCount = dvCount.ToString();
                            } 
                        }

                        /////交接给我的简历
                        if (queryParams.byfilter == -8811)
                        {
                            if (strNowRowCount != dvCount.ToString())
                            {
                                sql = "update KeyCVCount8889 set F11=" + dvCount + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(sql);
                                strNowRowCount = dvCount.ToString();
                            } 
                        }

                        // Unlike the other counters, F12 is written on every qualifying request,
                        // without comparing against strNowRowCount.
                        if (queryParams.byfilter == -8884)
                        {
                            sql = "update KeyCVCount8889 set F12=" + dvCount + " where A0188=" + user.UserID;
                            da.ExecuteNonQuery(sql);
                            strNowRowCount = dvCount.ToString();
                        }
                    }
                }

                if (!blCountSaved && (dv == null || queryParams.page == 1))
                {
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888 && dv.Count > 0)
                    {
                        strNowRowCount = dvCount.ToString();
                        blCountSaved = true;
                    }
                }

                // The folder count is updated on any page, not only the first, whenever folder_id
                // is set and no earlier block stored the count. The folder code is quote-doubled
                // to fit the SQL string literal.
                if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    sql = "update ZPResumeInfoSCFolder set CVCount=" + dvCount + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    da.ExecuteNonQuery(sql);
                }

                // total_page is the count divided by the page size, rounded up. Example: 45
                // matches at 20 per page gives 2.25, rounded to 3, and a count of 0 gives 0.
                return new { page = queryParams.page, count = dvCount, results = objs, total_page= int.Parse((Math.Ceiling(Convert.ToDouble(dvCount) / Convert.ToDouble(queryParams.paginate_by))).ToString())};

            }
                #endregion
            else
            {
                #region 2012
                // Results for the second path, built from full rows fetched in one query instead
                // of an ID list plus a row lookup.
                List<SelsaRio.Entity.Basic.basic_candidate> objs1 = new List<SelsaRio.Entity.Basic.basic_candidate>();

                LsDataAccess.TDataAccess da1 = new LsDataAccess.TDataAccess();
                string sqlTmp="";
                string ordering1 = "";
                // The full row set is fetched only for the first page or when no view is cached.
                // Later pages slice the dv passed in by the caller, so filter or sort changes take
                // effect only after returning to page 1.
                if (dv == null || queryParams.page == 1)
                {
                    // Selecting the ShowFields columns here lets each row be converted directly,
                    // without a second lookup by ID.
                    sqlTmp = "select " + ShowFields +
                    " from ZPResumeInfo" +
                    " where active =1 ";

                    string quickFilter = "";
                    quickFilter = GetQuickFilterMoreField(queryParams);
                    // An empty filter becomes 1=1 so the appended clause stays well formed.
                    if (quickFilter.Trim() == "") quickFilter = "1=1";
                    sqlTmp = sqlTmp + " and (" + quickFilter + ") ";

                    // The same folder rule as the first path is applied here: the two unrestricted
                    // forms collapse to (1=1), and any other rule also admits rows with a null or
                    // empty FolderID.
                    if (user.UserID != -99)
                    {
                        string sqlx = GlobalView.ResumeFolderAssign1(user.UserID, da1.GetConnectString());
                        if (sqlx == "(((FolderID like '%')))" || sqlx == "((1=1))")
                        {
                            sqlx = "(1=1)";
                        }
                        else
                        {
                            sqlx = "(" + sqlx + " or FolderID is null or FolderID='' )";
                        }
                        sqlTmp = sqlTmp + " and (" + sqlx + ") ";
                    }

                    // ordering1 carries its own " order by " prefix. An unmatched or null key
                    // falls to the final else, which sorts by A0117 descending.
                    if (queryParams.ordering != null && queryParams.ordering=="lastUpdateDate")
                    {
                        ordering1 = " order by ZPResumeInfo.A0117 ";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="chineseName"  || queryParams.ordering=="-chineseName"))
                    {
                        if(queryParams.ordering=="chineseName")
                        ordering1=" order by ZPResumeInfo.A0101 ";
                        else if (queryParams.ordering == "-chineseName")
                            ordering1 = " order by ZPResumeInfo.A0101 desc ";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="-dateAdded" || queryParams.ordering =="dateAdded"))
                    {
                        if (queryParams.ordering == "-dateAdded")
                            ordering1 = " order by ZPResumeInfo.RDate desc ";
                        else if (queryParams.ordering == "dateAdded")
                            ordering1 = " order by ZPResumeInfo.RDate ";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="-annualSalary" || queryParams.ordering =="annualSalary"))
                    {
                        if(queryParams.ordering=="-annualSalary")
                        ordering1=" order by ZPResumeInfo.A01099 desc ";
                        else if(queryParams.ordering=="annualSalary")
                        ordering1=" order by ZPResumeInfo.A01099 ";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="company_id" || queryParams.ordering=="-company_id"))
                    {
                        if (queryParams.ordering == "company_id")
                            ordering1 = " order by ZPResumeInfo.F4 ";
                        else if (queryParams.ordering == "-company_id")
                            ordering1 = " order by ZPResumeInfo.F4 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="current.title" || queryParams.ordering=="-current.title"))
                    {
                        if(queryParams.ordering=="current.title")
                        ordering1=" order by ZPResumeInfo.A0206 ";
                        else if(queryParams.ordering=="-current.title")
                        ordering1=" order by ZPResumeInfo.A0206 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="location.name" || queryParams.ordering =="-location.name"))
                    {
                        if(queryParams.ordering == "location.name")
                        ordering1=" order by ZPResumeInfo.A0112";
                        else if(queryParams.ordering == "-location.name")
                        ordering1=" order by ZPResumeInfo.A0112 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="dateOfBirth" || queryParams.ordering=="-dateOfBirth"))
                    {
                        if(queryParams.ordering=="dateOfBirth")
                        ordering1=" order by ZPResumeInfo.A0103";
                        else if (queryParams.ordering == "-dateOfBirth")
                            ordering1 = " order by ZPResumeInfo.A0103 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="mobile" || queryParams.ordering=="-mobile"))
                    {
                        if(queryParams.ordering=="mobile")
                        ordering1=" order by ZPResumeInfo.A0118";
                        else if (queryParams.ordering == "-mobile")
                            ordering1 = " order by ZPResumeInfo.A0118 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="tags" || queryParams.ordering=="-tags"))
                    {
                        if (queryParams.ordering == "tags") 
                            ordering1=" order by ZPResumeInfo.A9901";
                        else if (queryParams.ordering == "-tags")
                            ordering1 = " order by ZPResumeInfo.A9901 desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="dept" || queryParams.ordering=="-dept"))
                    {
                        if (queryParams.ordering == "dept")
                            ordering1 = " order by ZPResumeInfo.A0209";
                        else if (queryParams.ordering == "-dept")
                            ordering1 = " order by ZPResumeInfo.A0209 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="education.value" || queryParams.ordering=="-education.value"))
                    {
                        if (queryParams.ordering == "education.value") 
                            ordering1=" order by ZPResumeInfo.A0124";
                        else if (queryParams.ordering == "-education.value") 
                            ordering1=" order by ZPResumeInfo.A0124 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="status" || queryParams.ordering=="-status"))
                    {
                        if (queryParams.ordering == "status") 
                            ordering1=" order by ZPResumeInfo.CVStatus ";
                        else if (queryParams.ordering == "-status") 
                            ordering1=" order by ZPResumeInfo.CVStatus desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="industry" || queryParams.ordering=="-industry"))
                    {
                        if (queryParams.ordering == "industry")
                            ordering1 = " order by ZPResumeInfo.A0203 ";
                        else if (queryParams.ordering == "-industry")
                            ordering1 = " order by ZPResumeInfo.A0203 desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="function" || queryParams.ordering=="-function"))
                    {
                        if (queryParams.ordering == "function") 
                            ordering1=" order by ZPResumeInfo.A0204 ";
                        else if (queryParams.ordering == "-function") 
                            ordering1=" order by ZPResumeInfo.A0204 desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="owner" || queryParams.ordering=="-owner"))
                    {
                        if (queryParams.ordering == "owner") 
                            ordering1=" order by ZPResumeInfo.CreUser ";
                        else if (queryParams.ordering == "-owner") 
                            ordering1=" order by ZPResumeInfo.CreUser desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="rdate" || queryParams.ordering=="-rdate"))
                    {
                        if (queryParams.ordering == "rdate") 
                            ordering1=" order by ZPResumeInfo.RDate ";
                        else if (queryParams.ordering == "-rdate") 
                            ordering1=" order by ZPResumeInfo.RDate desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="id" || queryParams.ordering=="-id"))
                    {
                        if (queryParams.ordering == "id") 
                            ordering1=" order by ZPResumeInfo.ID ";
                        else if (queryParams.ordering == "-id") 
                            ordering1=" order by ZPResumeInfo.ID desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="shortlist_count" || queryParams.ordering=="-shortlist_count"))
                    {
                        if (queryParams.ordering == "shortlist_count") 
                            ordering1=" order by ZPResumeInfo.LastRemark ";
                        else if (queryParams.ordering == "-shortlist_count") 
                            ordering1=" order by ZPResumeInfo.LastRemark desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="school" || queryParams.ordering=="-school"))
                    {
                        if (queryParams.ordering == "school") 
                            ordering1=" order by ZPResumeInfo.school ";
                        else if (queryParams.ordering == "-school") 
                            ordering1=" order by ZPResumeInfo.school desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="gender" || queryParams.ordering=="-gender"))
                    {
                        if (queryParams.ordering == "gender") 
                            ordering1=" order by ZPResumeInfo.A0102 ";
                        else if (queryParams.ordering == "-gender") 
                            ordering1=" order by ZPResumeInfo.A0102 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="language" || queryParams.ordering=="-language"))
                    {
                        if (queryParams.ordering == "language") 
                            ordering1=" order by cast(ZPResumeInfo.F2 as varchar) ";
                        else if (queryParams.ordering == "-language") 
                            ordering1=" order by cast(ZPResumeInfo.F2 as varchar) desc";
                    }
                    else if (queryParams.ordering != null && (queryParams.ordering=="email" || queryParams.ordering=="-email"))
                    {
                        if (queryParams.ordering == "email") 
                            ordering1=" order by ZPResumeInfo.A0122 ";
                        else if (queryParams.ordering == "-email") 
                            ordering1=" order by ZPResumeInfo.A0122 desc";
                    }
                    else if (queryParams.ordering != null && ( queryParams.ordering=="city.name" || queryParams.ordering=="-city.name"))
                    {
                        if (queryParams.ordering == "city.name") 
                            ordering1=" order by ZPResumeInfo.A0202 ";
                        else if (queryParams.ordering == "-city.name") 
                            ordering1=" order by ZPResumeInfo.A0202 desc";
                    }
                    else if (queryParams.ordering != null && queryParams.ordering=="industry_id")
                    {
                        // The _id keys sort ascending only, and their "-" forms fall to the
                        // default order.
                        ordering1 = " order by ZPResumeInfo.A0203 ";
                    }
                    else if (queryParams.ordering != null && queryParams.ordering=="function_id")
                    {
                        ordering1 = " order by ZPResumeInfo.A0204 ";
                    }
                    else
                    {
                        ordering1 = " order by ZPResumeInfo.A0117 desc";
                    }
                    sqlTmp = sqlTmp + ordering1;
                    // The whole matching result is loaded into dv and handed back to the caller
                    // for reuse on later pages.
                    dv = da1.ExecuteWithQuery(sqlTmp).Tables[0].DefaultView;
                    blSqlChange = true;
                }

                int dvCount = 0;
                // The count is simply the number of rows held in dv, since this path keeps every
                // matching row.
                dvCount = dv.Count;

                int fromIndex = 0;
                int endIndex = 0;

                endIndex = indexStart;
                // Here positions count from 1. Example: page 3 with 20 per page gives rows 41 to
                // 60, the same rows as the 0-based range of the first path.
                fromIndex = endIndex - queryParams.paginate_by+1;
                DataView dvworking = null;
                DataView dvedu = null;
                sqlTmp = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID +" and resumeid in (";
                string tmpsql2 = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
                int ik = 0;
                // ik counts rows from 1, skips those before fromIndex and stops after endIndex.
                // The walk therefore always starts at the first row of dv.
                foreach (DataRowView tmpdr in dv)
                {
                    try
                    {
                        ik++;
                        if(ik<fromIndex)
                            continue;
                        if(ik>endIndex)
                            break;
                        sqlTmp = sqlTmp + tmpdr["ID"].ToString() + ",";
                        tmpsql2 = tmpsql2 + tmpdr["ID"].ToString() + ",";
                    }
                    catch (Exception ex)
                    {

                    }
                }
                // No page IDs means the favourites and work queries switch to where 1=2 forms,
                // which return empty tables instead of an invalid empty IN list.
                if (sqlTmp == "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
                {
                    sqlTmp = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
                    tmpsql2 = "select ID,IsCur,ResumeID,YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                }
                else
                {
                    // The trailing comma is dropped before each list is closed, and the work rows
                    // are ordered current entries first, then by start year descending.
                    sqlTmp = sqlTmp.Substring(0, sqlTmp.Length - 1) + ")";
                    tmpsql2 = tmpsql2.Substring(0, tmpsql2.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                }
                // dvworking holds this user's favourite rows for the page. dvedu, despite its
                // name, is filled from the ZPResumeWork query, and only when tableType is
                // "detail".
                dvworking = da1.ExecuteWithQuery(sqlTmp).Tables[0].DefaultView;
                if(!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                dvedu = da1.ExecuteWithQuery(tmpsql2).Tables[0].DefaultView;

                ik=0;
                // The same 1-based window is walked a second time, now to convert rows. A row
                // whose conversion throws is left out of objs1, while count still includes it.
                foreach (DataRowView dr in dv)
                {
                    try
                    {
                        ik++;
                        if(ik<fromIndex)
                            continue;
                        if(ik>endIndex)
                            break;
                        // The page rows are passed with the favourites view, the user id and the
                        // work view, followed by null and "0" as the last two arguments.
                        objs1.Add(GlobalCandidate.GetBasicCandidateByDataRowView(dr, dvworking, user.UserID,dvedu,null,"0"));
                    }
                    catch (Exception ex)
                    {

                    }
                }
                // As in the first path, this default only reaches the total_page division. The
                // page window above already used the original value.
                if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
                bool blCountSaved = false;
                if (dv == null || queryParams.page == 1)
                {
                    
                    // This path writes the saved filter's CVCount even when dv is empty, with no
                    // dv.Count check.
                    if (queryParams.QuickResumeFilterMasterID != 0)
                    {
                        sqlTmp = "update QuickResumeFilterMaster set CVCount=" + dv.Count + " where ID=" + queryParams.QuickResumeFilterMasterID;
                        da1.ExecuteNonQuery(sqlTmp);
                        blCountSaved = true;
                    } 
                }

                if (!blCountSaved && (dv == null || queryParams.page == 1))
                {
                    // For the listed byfilter values with no saved filter in use, the matching
                    // KeyCVCount8889 column is updated. No row-count precondition applies here, so
                    // empty results are stored too.
                    if (queryParams.QuickResumeFilterMasterID == 0  && (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 ||queryParams.byfilter == -8884))
                    {
                        blCountSaved = true;

                        ////最近查看
                        if (queryParams.byfilter == -8889)
                        {
                            // Every counter except F12 is written when the count is "0" or differs
                            // from the cached strNowRowCount. strNowRowCount is then refreshed to
                            // the written value.
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sqlTmp = "update KeyCVCount8889 set CVCount=" + dv.Count + " where A0188=" + user.UserID;
                                da1.ExecuteNonQuery(sqlTmp);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        /////未读简历
                        if (queryParams.byfilter == -8888)
                        {
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sqlTmp = "update KeyCVCount8889 set CV8888=" + dv.Count + " where A0188=" + user.UserID;
                                da1.ExecuteNonQuery(sqlTmp);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        /////联系人
                        if (queryParams.byfilter == -8887)
                        {
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sqlTmp = "update KeyCVCount8889 set ContactCount=" + dv.Count + " where A0188=" + user.UserID;
                                da1.ExecuteNonQuery(sqlTmp);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        /////陌生人
                        if (queryParams.byfilter == -8886)
                        {
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sqlTmp = "update KeyCVCount8889 set ColdCallCount=" + dv.Count + " where A0188=" + user.UserID;
                                da1.ExecuteNonQuery(sqlTmp);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        ////导入简历
                        if (queryParams.byfilter == -8885)
                        {
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sqlTmp = "update KeyCVCount8889 set CV8885=" + dv.Count + " where A0188=" + user.UserID;
                                da1.ExecuteNonQuery(sqlTmp);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        /////交接给我的简历
                        if (queryParams.byfilter == -8811)
                        {
                            if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                            {
                                sqlTmp = "update KeyCVCount8889 set F11=" + dv.Count + " where A0188=" + user.UserID;
                                da1.ExecuteNonQuery(sqlTmp);
                                strNowRowCount = dv.Count.ToString();
                            } 
                        }

                        // F12 is written on every qualifying request, without comparing against
                        // strNowRowCount.
                        if (queryParams.byfilter == -8884)
                        {
                            sqlTmp = "update KeyCVCount8889 set F12=" + dv.Count + " where A0188=" + user.UserID;
                            da1.ExecuteNonQuery(sqlTmp);
                            strNowRowCount = dv.Count.ToString();
                        }
                    }
                }

                if (!blCountSaved && (dv == null || queryParams.page == 1))
                {
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        strNowRowCount = dv.Count.ToString();
                        blCountSaved = true;
                    }
                }

                // The folder count is updated on any page when folder_id is set and nothing else
                // stored the count. Single quotes are doubled to fit the SQL string literal.
                if (!blCountSaved && queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    sqlTmp = "update ZPResumeInfoSCFolder set CVCount=" + dv.Count + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    da1.ExecuteNonQuery(sqlTmp);
                }

                // total_page is dvCount divided by the page size, rounded up. Example: 41 rows at
                // 20 per page gives 2.05, which becomes 3.
                return new { page = queryParams.page, count = dvCount, results = objs1, total_page= int.Parse((Math.Ceiling(Convert.ToDouble(dvCount) / Convert.ToDouble(queryParams.paginate_by))).ToString())};

                #endregion
            }
        }



    }
}
