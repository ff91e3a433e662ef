/*
 * Returns one page of candidate records from ZPResumeInfoAutoSave together with the total match
 * count and page count, packed as a Tuple<page, total, candidates, pageCount> behind an object
 * return type. There are two paths. When GlobalView.GlobalSqlServerVer() returns 2005, it sorts
 * and caches only matching IDs and then loads full columns for the current page's IDs. Otherwise
 * it loads full ShowFields rows for every match and slices the page out in memory. The ref
 * parameters carry cached state between calls, so a caller paging through one result set must pass
 * back the values it received. Both paths also write count columns back to several tables,
 * depending on QuickResumeFilterMasterID, byfilter and folder_id.
 */
using System;
using System.Web.UI.WebControls;
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Collections.Generic;
using System.Data;
using LsDataAccess;
using System.Web.Services;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    public partial class ColdCallLogic : BaseLogic
    {
        /// <summary>
        /// Callers pass dv, strSqlOld, strNowRowCount and strAllRowCount back unchanged from the
        /// previous call so that later pages can reuse the loaded rows. blSqlChange is only ever
        /// set to true here, never reset, so the caller must clear it before the call if it needs
        /// to detect a reload. The returned tuple is (page, total rows, candidates for this page,
        /// page count).
        /// </summary>
        public object GetQueryList(QueryParams queryParams, ref System.Data.DataView dv, ref string strSqlOld, ref string strNowRowCount, ref string strAllRowCount, ref bool blSqlChange)
        {
            //sqlserver2005走这里////////////////////////////////////////////////////////////////////////////
            if (GlobalView.GlobalSqlServerVer() == 2005)
            {
                // Collects the mapped candidates for the current page in this path; it becomes the
                // third item of the returned tuple.
                List<basic_candidate> cs = new List<basic_candidate>();
                // All queries, counts and updates in this path go through this one data-access
                // instance.
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string strSql = "";

                // Default sort, kept whenever ordering is null or matches none of the keys handled
                // below.
                string strOrderby = " ZPResumeInfoAutoSave.A0117 desc ";
                // When the resume-list order flag is "1", the default changes to ID desc, but only
                // for byfilter -8889; an explicit ordering key below still overrides it.
                if (GlobalView.GetResumeListOrderFlagParam() == "1")
                {
                    if (queryParams.byfilter == -8889)
                    {
                        strOrderby = " ZPResumeInfoAutoSave.ID desc ";
                    }
                }

                // Each ordering key maps to one column: a bare key sorts ascending and a key with
                // a leading "-" sorts descending. "lastUpdateDate" gives ascending A0117, although
                // the default sorts the same column descending. "industry_id" and "function_id"
                // have only an ascending form. The text is compared exactly, so a key in any other
                // case or spelling falls through to the default.
                if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                {
                    strOrderby = " ZPResumeInfoAutoSave.A0117 ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName"))
                {
                    if (queryParams.ordering == "-chineseName")
                        strOrderby = " ZPResumeInfoAutoSave.A0101 desc ";
                    else if (queryParams.ordering == "chineseName")
                        strOrderby = " ZPResumeInfoAutoSave.A0101 ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded"))
                {
                    if (queryParams.ordering == "-dateAdded")
                        strOrderby = " ZPResumeInfoAutoSave.RDate desc ";
                    else if (queryParams.ordering == "dateAdded")
                        strOrderby = " ZPResumeInfoAutoSave.RDate ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary"))
                {
                    if (queryParams.ordering == "-annualSalary")
                        strOrderby = " ZPResumeInfoAutoSave.A01099 desc ";
                    else if (queryParams.ordering == "annualSalary")
                        strOrderby = " ZPResumeInfoAutoSave.A01099 ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                {
                    if (queryParams.ordering == "company_id")
                        strOrderby = " ZPResumeInfoAutoSave.F4 ";
                    else if (queryParams.ordering == "-company_id")
                        strOrderby = " ZPResumeInfoAutoSave.F4 desc ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                {
                    if (queryParams.ordering == "current.title")
                        strOrderby = " ZPResumeInfoAutoSave.A0206 ";
                    else if (queryParams.ordering == "-current.title")
                        strOrderby = " ZPResumeInfoAutoSave.A0206 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                {
                    if (queryParams.ordering == "location.name")
                        strOrderby = " ZPResumeInfoAutoSave.A0112 ";
                    else if (queryParams.ordering == "-location.name")
                        strOrderby = " ZPResumeInfoAutoSave.A0112 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                {
                    if (queryParams.ordering == "dateOfBirth")
                        strOrderby = " ZPResumeInfoAutoSave.A0103 ";
                    else if (queryParams.ordering == "-dateOfBirth")
                        strOrderby = " ZPResumeInfoAutoSave.A0103 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile"))
                {
                    if (queryParams.ordering == "mobile")
                        strOrderby = " ZPResumeInfoAutoSave.A0118 ";
                    else if (queryParams.ordering == "-mobile")
                        strOrderby = " ZPResumeInfoAutoSave.A0118 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "tags" || queryParams.ordering == "-tags"))
                {
                    if (queryParams.ordering == "tags")
                        strOrderby = " ZPResumeInfoAutoSave.A9901 ";
                    else if (queryParams.ordering == "-tags")
                        strOrderby = " ZPResumeInfoAutoSave.A9901 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dept" || queryParams.ordering == "-dept"))
                {
                    if (queryParams.ordering == "dept")
                        strOrderby = " ZPResumeInfoAutoSave.A0209 ";
                    else if (queryParams.ordering == "-dept")
                        strOrderby = " ZPResumeInfoAutoSave.A0209 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value"))
                {
                    if (queryParams.ordering == "education.value")
                        strOrderby = " ZPResumeInfoAutoSave.A0124 ";
                    else if (queryParams.ordering == "-education.value")
                        strOrderby = " ZPResumeInfoAutoSave.A0124 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    if (queryParams.ordering == "status")
                        strOrderby = " ZPResumeInfoAutoSave.CVStatus ";
                    else if (queryParams.ordering == "-status")
                        strOrderby = " ZPResumeInfoAutoSave.CVStatus desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry" || queryParams.ordering == "-industry"))
                {
                    if (queryParams.ordering == "industry")
                        strOrderby = " ZPResumeInfoAutoSave.A0203 ";
                    else if (queryParams.ordering == "-industry")
                        strOrderby = " ZPResumeInfoAutoSave.A0203 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "function" || queryParams.ordering == "-function"))
                {
                    if (queryParams.ordering == "function")
                        strOrderby = " ZPResumeInfoAutoSave.A0204 ";
                    else if (queryParams.ordering == "-function")
                        strOrderby = " ZPResumeInfoAutoSave.A0204 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "owner" || queryParams.ordering == "-owner"))
                {
                    if (queryParams.ordering == "owner")
                        strOrderby = " ZPResumeInfoAutoSave.CreUser ";
                    else if (queryParams.ordering == "-owner")
                        strOrderby = " ZPResumeInfoAutoSave.CreUser desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate"))
                {
                    if (queryParams.ordering == "rdate")
                        strOrderby = " ZPResumeInfoAutoSave.RDate ";
                    else if (queryParams.ordering == "-rdate")
                        strOrderby = " ZPResumeInfoAutoSave.RDate desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "id" || queryParams.ordering == "-id"))
                {
                    if (queryParams.ordering == "id")
                        strOrderby = " ZPResumeInfoAutoSave.ID ";
                    else if (queryParams.ordering == "-id")
                        strOrderby = " ZPResumeInfoAutoSave.ID desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count"))
                {
                    if (queryParams.ordering == "shortlist_count")
                        strOrderby = " ZPResumeInfoAutoSave.LastRemark ";
                    else if (queryParams.ordering == "-shortlist_count")
                        strOrderby = " ZPResumeInfoAutoSave.LastRemark desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "school" || queryParams.ordering == "-school"))
                {
                    if (queryParams.ordering == "school")
                        strOrderby = " ZPResumeInfoAutoSave.school ";
                    else if (queryParams.ordering == "-school")
                        strOrderby = " ZPResumeInfoAutoSave.school desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "gender" || queryParams.ordering == "-gender"))
                {
                    if (queryParams.ordering == "gender")
                        strOrderby = " ZPResumeInfoAutoSave.A0102 ";
                    else if (queryParams.ordering == "-gender")
                        strOrderby = " ZPResumeInfoAutoSave.A0102 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "language" || queryParams.ordering == "-language"))
                {
                    // A CAST to varchar with no length keeps 30 characters in SQL Server, so rows
                    // are ordered by the first 30 characters of F2 only.
                    if (queryParams.ordering == "language")
                        strOrderby = " cast(ZPResumeInfoAutoSave.F2 as varchar) ";
                    else if (queryParams.ordering == "-language")
                        strOrderby = " cast(ZPResumeInfoAutoSave.F2 as varchar) desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "email" || queryParams.ordering == "-email"))
                {
                    if (queryParams.ordering == "email")
                        strOrderby = " ZPResumeInfoAutoSave.A0122 ";
                    else if (queryParams.ordering == "-email")
                        strOrderby = " ZPResumeInfoAutoSave.A0122 desc ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                        strOrderby = " ZPResumeInfoAutoSave.A0202 ";
                    else if (queryParams.ordering == "-city.name")
                        strOrderby = " ZPResumeInfoAutoSave.A0202 desc ";

                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    // Sorts on the same column as the ascending "industry" key.
                    strOrderby = " ZPResumeInfoAutoSave.A0203 ";

                }
                else if (queryParams.ordering != null && queryParams.ordering == "function_id")
                {
                    // Sorts on the same column as the ascending "function" key.
                    strOrderby = " ZPResumeInfoAutoSave.A0204 ";

                }

                else if (GlobalView.GetSCFolderOrderFlagParam() == "1" && queryParams.folder_id != null && queryParams.folder_id != "" && strOrderby.Trim() == "ZPResumeInfoAutoSave.A0117 desc")
                {
                    strOrderby = " ZPResumeInfoAutoSave.ID desc ";

                }


                // This flag rewrites A0117 to ID in whatever order clause was chosen. For example,
                // " ZPResumeInfoAutoSave.A0117 desc " becomes " ZPResumeInfoAutoSave.ID desc ", so
                // both the default and "lastUpdateDate" end up sorting by ID.
                if (GlobalView.GetCVOrderNotAllowLTFlagParam() == "1")
                {
                    strOrderby = strOrderby.Replace("A0117", "ID");

                }
                // Only IDs are selected here. The full ShowFields columns are fetched later for
                // the current page's IDs only, which keeps the cached view small.
                strSql = "select ID from ZPResumeInfoAutoSave where active =1 ";
                string strAND = "";

                // The filter fragment returned by GetQuickFilter becomes the body of the
                // parenthesised AND condition below.
                strAND = GetQuickFilter(queryParams);

                // The creator restriction is added only when chooseFor is non-zero and the filter
                // text equals one of these two exact "not in" fragments. Any extra condition or
                // different spacing in strAND skips it.
                if (queryParams.chooseFor != 0)
                {
                    if (strAND == " ZPResumeInfoAutoSave.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")")
                    {
                        // Limits the project exclusion list to resumes created by the current
                        // user.
                        strAND = " ZPResumeInfoAutoSave.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor.ToString() + ") and ZPResumeInfoAutoSave.CreUser=" + user.UserID.ToString();
                    }
                    else if (strAND == " ZPResumeInfoAutoSave.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + queryParams.chooseFor + ")")
                    {
                        // Same creator restriction, applied to the department exclusion list.
                        strAND = " ZPResumeInfoAutoSave.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + queryParams.chooseFor.ToString() + ") and ZPResumeInfoAutoSave.CreUser=" + user.UserID.ToString();
                    }
                }

                // An empty filter becomes 1=1 so that the "and ( ... )" wrapper still forms valid
                // SQL.
                if (strAND.Trim() == "")
                {
                    strAND = "1=1";
                }

                // strSql has no order clause at this point. The order clause is appended only
                // inside the reload branches below.
                strSql = strSql + " and (" + strAND + ") ";


                // Total number of matching rows; it drives the page loop, the stored counts and
                // the page count in the tuple.
                int rTotal = 0;

                // For byfilter -8889, dv holds only the first page*paginate_by+300 IDs and the
                // total comes from a separate count query.
                if (queryParams.byfilter == -8889)  //最近搜索就不用重新读了 -8889
                {
                    // Since && binds tighter than ||, this reloads when dv is null, when a first
                    // page is requested with changed SQL, or when the page end passes 220 rows.
                    // For example, page 12 at 20 rows gives 240 > 220 and reloads, while page 5 at
                    // 20 rows gives 100 and reuses the cached view.
                    if (dv == null || (queryParams.page == 1 && strSqlOld != strSql || queryParams.page * queryParams.paginate_by > 220))
                    {
                        strSql = strSql + " order by " + strOrderby;

                        // Turns the ID query into a count query. An aggregate query with an ORDER
                        // BY on a column that is neither aggregated nor grouped is rejected by SQL
                        // Server, so the order clause must be cut off next.
                        string strSqlTmp = strSql.Replace("select ID from ZPResumeInfoAutoSave where active =1", "select count(ID) from ZPResumeInfoAutoSave where active =1").Replace("order by A0117 desc ", "");
                        int nPos = 0;
                        // The search is lowercased so that any casing matches, and LastIndexOf
                        // finds the order clause appended last rather than any earlier "order by"
                        // inside the filter text.
                        nPos = strSqlTmp.ToLower().LastIndexOf("order by");
                        if (nPos > 0)
                        {
                            strSqlTmp = strSqlTmp.Substring(0, nPos);
                        }
                        // The count is also saved in strAllRowCount so that later pages in the
                        // cached branch can recover the total without running this query again.
                        rTotal = int.Parse(da.ExecuteScalar(strSqlTmp).ToString());//总行数
                        strAllRowCount = rTotal.ToString();


                        // Fetches only the first page*paginate_by+300 IDs. For example, page 2 at
                        // 20 rows loads TOP 340. These 300 extra rows cover later pages until the
                        // page end passes 220, which triggers a reload.
                        strSqlTmp = strSql.Replace("select ID from ZPResumeInfoAutoSave where active =1", "select top " + Convert.ToString(queryParams.page * queryParams.paginate_by + 300) + " ID from ZPResumeInfoAutoSave where active =1");
                        dv = da.ExecuteWithQuery(strSqlTmp).Tables[0].DefaultView;

                        // Stores the SQL including its order clause, which is the form compared on
                        // the next call.
                        strSqlOld = strSql;
                    }
                    else
                    {
                        // When nothing is reloaded, the total comes from the value saved on an
                        // earlier call. If that value is missing or not numeric, rTotal stays 0
                        // and the page loop below adds no IDs.
                        if (!Convert.IsDBNull(strAllRowCount) && strAllRowCount != null && strAllRowCount.Trim() != "" && TWebShareData.IsNum(strAllRowCount))
                        {
                            rTotal = int.Parse(strAllRowCount);
                        }
                    }
                }
                else
                {

                    //取得文件的排序
                    string strc = "";

                    // Reads the last list SQL stored for this user under ModuleID 3, so that a
                    // reload can be skipped when the same ordered query was already run.
                    strc = "select sql from KeyLastSql where ModuleID=3 and A0188=" + this.user.UserID.ToString();
                    object oc = da.ExecuteScalar(strc);
                    // A missing row or NULL becomes "" so that the ToString comparison below
                    // cannot fail.
                    if (Convert.IsDBNull(oc) || oc == null)
                    {
                        oc = "";
                    }

                    // Reloads when dv is null, when a first page is requested with changed SQL, or
                    // when the full ordered SQL differs from the stored one.
                    if (dv == null || (queryParams.page == 1 && strSqlOld != strSql || strSql + " order by " + strOrderby != oc.ToString()))
                    {
                        strSql = strSql + " order by " + strOrderby;
                        // Unlike the -8889 branch, this loads every matching ID with no TOP, so
                        // dv.Count is the true total.
                        dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                        strSqlOld = strSql;
                        // Tells the caller that the cached list was rebuilt on this call.
                        blSqlChange = true;
                        string sSql = "";

                        // The delete and the insert run in one batch, so each reload leaves a
                        // single stored SQL row for this user and module.
                        sSql = "delete from KeyLastSql where ModuleID=3 and A0188=" + this.user.UserID.ToString();
                        string strSql1 = sSql;

                        // Single quotes are doubled so that the stored SQL stays a valid string
                        // literal.
                        sSql = strSql1 + " insert into KeyLastSql (A0188,ModuleID,Sql) values ("
                                    + this.user.UserID.ToString()
                                    + ",3,'"
                                    + strSql.Replace("'", "''")
                                    + "')";
                        da.ExecuteNonQuery(sSql);
                    }
                    // Here the total is simply the number of loaded IDs; an empty view leaves
                    // rTotal at 0.
                    if (dv.Count > 0)
                    {
                        rTotal = dv.Count;
                    }

                }


                // Holds the current user's folder rows for the page's resumes. dvw and dve hold
                // work and education rows and stay null unless a detail table is requested.
                DataView dvsc = null;
                DataView dvw = null;
                DataView dve = null;
                // Each of these three queries ends with an open IN list that the page loop below
                // fills with IDs.
                strSql = "select Resumeid,folderid from ZPResumeInfoAutoSave_SC where SCUser=" + user.UserID.ToString() + " and resumeid in (";
                string strWork = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWorkAutoSave where ResumeID in (";
                string strEdu = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEduAutoSave where ResumeID in (";
                // A zero page size becomes 10 before the page window is computed. The TOP
                // calculation above has already used the raw value.
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }
                int strS = 0;
                int strE = 0;
                // The page window is zero-based and half-open. For example, page 3 at 10 rows
                // gives strS 20 and strE 30, so rows 20 to 29 are used.
                strE = queryParams.page * queryParams.paginate_by;
                strS = strE - queryParams.paginate_by;
                string resume_ids = "";
                if (rTotal > 0)
                {
                    for (int k = strS; k < strE; k++)
                    {
                        // Stops at the total so that a short last page does not index past the
                        // end. In the -8889 branch, the page rows always fall inside the TOP
                        // page*paginate_by+300 rows that were loaded.
                        if (k < rTotal)
                        {
                            // Each ID is appended with a trailing comma to all four lists; the
                            // comma is removed below.
                            strSql = strSql + dv[k]["ID"].ToString() + ",";
                            strWork = strWork + dv[k]["ID"].ToString() + ",";
                            strEdu = strEdu + dv[k]["ID"].ToString() + ",";
                            resume_ids = resume_ids + dv[k]["ID"].ToString() + ",";
                        }
                    }
                }

                // The SQL still equals its starting text only when no ID was added. Otherwise the
                // trailing comma is dropped and each list is closed.
                if (strSql != "select Resumeid,folderid from ZPResumeInfoAutoSave_SC where SCUser=" + user.UserID.ToString() + " and resumeid in (")
                {
                    strSql = strSql.Substring(0, strSql.Length - 1) + ")";
                    // Work rows are ordered with current jobs first, then by newest start year.
                    strWork = strWork.Substring(0, strWork.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    strEdu = strEdu.Substring(0, strEdu.Length - 1) + ") order by isnull(YearB,'') desc";
                    resume_ids = resume_ids.Substring(0, resume_ids.Length - 1);
                }
                else
                {
                    // With no IDs on the page, "where 1=2" queries return empty tables that keep
                    // their columns, and resume_ids "0" keeps the IN list below valid.
                    strSql = "select Resumeid,folderid from ZPResumeInfoAutoSave_SC where 1=2";
                    strWork = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWorkAutoSave where 1=2";
                    strEdu = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEduAutoSave where 1=2";
                    resume_ids = "0";
                }

                // The folder view is always loaded because every candidate mapping receives it.
                dvsc = da.ExecuteWithQuery(strSql).Tables[0].DefaultView; //这个当这个搜索时，把resume_folder_id放进去
                // Work and education rows are queried only for the detail table type; otherwise
                // null views are passed to the mapper.
                if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
                {
                    dvw = da.ExecuteWithQuery(strWork).Tables[0].DefaultView;
                    dve = da.ExecuteWithQuery(strEdu).Tables[0].DefaultView;
                }

                // The IN list does not keep the cached order, so the page rows are sorted again by
                // the same order clause.
                strSql = "select " + ShowFields + " from ZPResumeInfoAutoSave where id in (" + resume_ids + ") order by " + strOrderby;
                DataView dvL = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                foreach (DataRowView dr in dvL)
                {
                    try
                    {
                        // Each row is mapped together with the folder, work and education views. A
                        // row whose mapping throws is skipped, so the list can hold fewer entries
                        // than the page size.
                        cs.Add(GlobalColdCall.GetBasicCandidateByDataRowView(dr, dvsc, user.UserID, dvw, dve));
                    }
                    catch (Exception slex)
                    {
                        continue;
                    }
                }

                //以下加上记录数
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }

                // Counts are written back only for a first page. Because dv.Count > 0 is required,
                // an empty result leaves the stored count unchanged.
                if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID != 0 && dv.Count > 0)
                {
                    // Saves the total for the quick filter given by QuickResumeFilterMasterID.
                    strSql = "update QuickResumeFilterMaster set CVCount=" + rTotal.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                    da.ExecuteNonQuery(strSql);
                }
                else if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID == 0
                    && (queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885)
                    && dv.Count > 0)
                {
                    if (queryParams.byfilter == -8888)
                    {
                        // -8888 writes dv.Count. Outside byfilter -8889, dv holds every matching
                        // ID, so this equals rTotal.
                        strSql = "update KeyCCCount8889 set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        da.ExecuteNonQuery(strSql);
                        strNowRowCount = dv.Count.ToString();
                    }
                    else if (queryParams.byfilter == -8887)
                    {
                        strSql = "update KeyCCCount8889 set F2=" + rTotal.ToString() + " where A0188=" + user.UserID.ToString();
                        da.ExecuteNonQuery(strSql);
                        // strNowRowCount returns the written count to the caller.
                        strNowRowCount = rTotal.ToString();
                    }
                    else if (queryParams.byfilter == -8886)
                    {
                        strSql = "update KeyCCCount8889 set F3=" + rTotal.ToString() + " where A0188=" + user.UserID.ToString();
                        da.ExecuteNonQuery(strSql);
                        strNowRowCount = rTotal.ToString();
                    }
                    else if (queryParams.byfilter == -8885)
                    {
                        strSql = "update KeyCCCount8889 set F4=" + rTotal.ToString() + " where A0188=" + user.UserID.ToString();
                        da.ExecuteNonQuery(strSql);
                        strNowRowCount = rTotal.ToString();
                    }
                }
                else if (queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    strSql = "update ZPResumeInfoAutoSaveSCFolder set CVCount=" + rTotal.ToString()
                    + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                    da.ExecuteNonQuery(strSql);
                }

                // The page count is rounded up. For example, 45 rows at 10 per page gives 4.5,
                // which becomes 5.
                Tuple<int, int, List<basic_candidate>, int> tuple = new Tuple<int, int, List<basic_candidate>, int>(queryParams.page, rTotal, cs, int.Parse(Math.Ceiling(Convert.ToDouble(rTotal) / Convert.ToDouble(queryParams.paginate_by)).ToString()));
                return tuple;
            }


            // This path is used for any server version other than 2005. It loads full rows for
            // every match and pages them in memory.
            List<basic_candidate> cs2 = new List<basic_candidate>();

            LsDataAccess.TDataAccess da2 = new LsDataAccess.TDataAccess();
            string strSql2 = "";

            // The rows are rebuilt only when dv is null or a first page is requested; any other
            // page reuses the caller's dv as it stands.
            if (dv == null || queryParams.page == 1)
            {
                // Selects the full ShowFields columns, so the page rows are taken directly from dv
                // without a second fetch.
                strSql2 = "select " + ShowFields + " from ZPResumeInfoAutoSave where active =1 ";
                string strAND2 = "";

                strAND2 = GetQuickFilter(queryParams);

                if (strAND2.Trim() == "")
                {
                    strAND2 = "1=1";
                }

                strSql2 = strSql2 + " and (" + strAND2 + ") ";

                // For user ID -99 the folder restriction is skipped entirely.
                if (user.UserID != -99)
                {
                    string strQXFolder = GlobalView.ResumeFolderAssign1(user.UserID, da2.GetConnectString());

                    // These two exact condition strings are treated as unrestricted and become
                    // 1=1. Any other condition is widened to also accept rows with a null or empty
                    // FolderID.
                    if (strQXFolder == "(((FolderID like '%')))" || strQXFolder == "((1=1))")
                    {
                        strQXFolder = "(1=1)";
                    }
                    else
                    {
                        strQXFolder = "(" + strQXFolder + " or FolderID is null or FolderID='' )";
                    }


                    strSql2 = strSql2 + " and (" + strQXFolder + ") ";
                }

                // Uses the same key-to-column mapping as the 2005 path but appends the order
                // clause directly. None of the order flags are consulted here, so the fallback is
                // always A0117 desc.
                if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                {
                    strSql2 += " order by ZPResumeInfoAutoSave.A0117 ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName"))
                {
                    if (queryParams.ordering == "-chineseName")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0101 desc ";
                    else if (queryParams.ordering == "chineseName")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0101 ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded"))
                {
                    if (queryParams.ordering == "-dateAdded")
                        strSql2 += " order by ZPResumeInfoAutoSave.RDate desc ";
                    else if (queryParams.ordering == "dateAdded")
                        strSql2 += " order by ZPResumeInfoAutoSave.RDate ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary"))
                {
                    if (queryParams.ordering == "-annualSalary")
                        strSql2 += " order by ZPResumeInfoAutoSave.A01099 desc ";
                    else if (queryParams.ordering == "annualSalary")
                        strSql2 += " order by ZPResumeInfoAutoSave.A01099 ";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                {
                    if (queryParams.ordering == "company_id")
                        strSql2 += " order by ZPResumeInfoAutoSave.F4 ";
                    else if (queryParams.ordering == "-company_id")
                        strSql2 += " order by ZPResumeInfoAutoSave.F4 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                {
                    if (queryParams.ordering == "current.title")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0206 ";
                    else if (queryParams.ordering == "-current.title")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0206 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                {
                    if (queryParams.ordering == "location.name")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0112";
                    else if (queryParams.ordering == "-location.name")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0112 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                {
                    if (queryParams.ordering == "dateOfBirth")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0103";
                    else if (queryParams.ordering == "-dateOfBirth")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0103 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile"))
                {
                    if (queryParams.ordering == "mobile")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0118";
                    else if (queryParams.ordering == "-mobile")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0118 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "tags" || queryParams.ordering == "-tags"))
                {
                    if (queryParams.ordering == "tags")
                        strSql2 += " order by ZPResumeInfoAutoSave.A9901";
                    else if (queryParams.ordering == "-tags")
                        strSql2 += " order by ZPResumeInfoAutoSave.A9901 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dept" || queryParams.ordering == "-dept"))
                {
                    if (queryParams.ordering == "dept")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0209";
                    else if (queryParams.ordering == "-dept")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0209 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value"))
                {
                    if (queryParams.ordering == "education.value")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0124";
                    else if (queryParams.ordering == "-education.value")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0124 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    if (queryParams.ordering == "status")
                        strSql2 += " order by ZPResumeInfoAutoSave.CVStatus ";
                    else if (queryParams.ordering == "-status")
                        strSql2 += " order by ZPResumeInfoAutoSave.CVStatus desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry" || queryParams.ordering == "-industry"))
                {
                    if (queryParams.ordering == "industry")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0203 ";
                    else if (queryParams.ordering == "-industry")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0203 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "function" || queryParams.ordering == "-function"))
                {
                    if (queryParams.ordering == "function")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0204 ";
                    else if (queryParams.ordering == "-function")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0204 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "owner" || queryParams.ordering == "-owner"))
                {
                    if (queryParams.ordering == "owner")
                        strSql2 += " order by ZPResumeInfoAutoSave.CreUser ";
                    else if (queryParams.ordering == "-owner")
                        strSql2 += " order by ZPResumeInfoAutoSave.CreUser desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate"))
                {
                    if (queryParams.ordering == "rdate")
                        strSql2 += " order by ZPResumeInfoAutoSave.RDate ";
                    else if (queryParams.ordering == "-rdate")
                        strSql2 += " order by ZPResumeInfoAutoSave.RDate desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "id" || queryParams.ordering == "-id"))
                {
                    if (queryParams.ordering == "id")
                        strSql2 += " order by ZPResumeInfoAutoSave.ID ";
                    else if (queryParams.ordering == "-id")
                        strSql2 += " order by ZPResumeInfoAutoSave.ID desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count"))
                {
                    if (queryParams.ordering == "shortlist_count")
                        strSql2 += " order by ZPResumeInfoAutoSave.LastRemark ";
                    else if (queryParams.ordering == "-shortlist_count")
                        strSql2 += " order by ZPResumeInfoAutoSave.LastRemark desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "school" || queryParams.ordering == "-school"))
                {
                    if (queryParams.ordering == "school")
                        strSql2 += " order by ZPResumeInfoAutoSave.school ";
                    else if (queryParams.ordering == "-school")
                        strSql2 += " order by ZPResumeInfoAutoSave.school desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "gender" || queryParams.ordering == "-gender"))
                {
                    if (queryParams.ordering == "gender")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0102 ";
                    else if (queryParams.ordering == "-gender")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0102 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "language" || queryParams.ordering == "-language"))
                {
                    if (queryParams.ordering == "language")
                        strSql2 += " order by cast(ZPResumeInfoAutoSave.F2 as varchar) ";
                    else if (queryParams.ordering == "-language")
                        strSql2 += " order by cast(ZPResumeInfoAutoSave.F2 as varchar) desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "email" || queryParams.ordering == "-email"))
                {
                    if (queryParams.ordering == "email")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0122 ";
                    else if (queryParams.ordering == "-email")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0122 desc";

                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0202 ";
                    else if (queryParams.ordering == "-city.name")
                        strSql2 += " order by ZPResumeInfoAutoSave.A0202 desc";

                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    strSql2 += " order by ZPResumeInfoAutoSave.A0203 ";

                }
                else if (queryParams.ordering != null && queryParams.ordering == "function_id")
                {
                    strSql2 += " order by ZPResumeInfoAutoSave.A0204 ";

                }
                else
                {
                    strSql2 += " order by ZPResumeInfoAutoSave.A0117 desc";

                }

                // dv now holds every visible matching row in sorted order. Its Count serves as the
                // total below.
                dv = da2.ExecuteWithQuery(strSql2).Tables[0].DefaultView;
                // Tells the caller that the list was rebuilt.
                blSqlChange = true;
            }

            // Unlike the 2005 path, this window is one-based and inclusive: rFloor is the last row
            // and rCeiling the first. For example, page 3 at 10 rows gives rows 21 to 30.
            int rFloor = 0;
            int rCeiling = 0;

            string strSqlsc = "";
            DataView dvsc2 = null;
            DataView dvw2 = null;

            strSqlsc = "select Resumeid,folderid from ZPResumeInfoAutoSave_SC where SCUser=" + user.UserID.ToString() + " and resumeid in (";
            // Work history here comes from ZPResumeWork rather than the AutoSave work table, and
            // no education query is built.
            string strWork2 = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
            rFloor = queryParams.page * queryParams.paginate_by;
            rCeiling = rFloor - queryParams.paginate_by + 1;
            int kmkm = 0;
            // kmkm counts rows from 1. Rows before the window are skipped and the loop stops after
            // the window's last row.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    kmkm = kmkm + 1;
                    if (kmkm < rCeiling) continue;
                    if (kmkm > rFloor) break;
                    strSqlsc = strSqlsc + dr["ID"].ToString() + ",";
                    strWork2 = strWork2 + dr["ID"].ToString() + ",";
                }
                catch (Exception slex)
                {
                    continue;
                }
            }
            // An unchanged query means the page held no rows; otherwise the trailing comma is
            // dropped and the list is closed.
            if (strSqlsc != "select Resumeid,folderid from ZPResumeInfoAutoSave_SC where SCUser=" + user.UserID.ToString() + " and resumeid in (")
            {

                strSqlsc = strSqlsc.Substring(0, strSqlsc.Length - 1) + ")";
                strWork2 = strWork2.Substring(0, strWork2.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
            }
            else
            {
                // "where 1=2" returns empty views with the expected columns when the page is
                // empty.
                strSqlsc = "select Resumeid,folderid from ZPResumeInfoAutoSave_SC where 1=2";
                strWork2 = "select ID,IsCur,ResumeID,YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
            }

            // The folder rows are loaded for every call; the work rows are loaded only for the
            // detail table type.
            dvsc2 = da2.ExecuteWithQuery(strSqlsc).Tables[0].DefaultView;//这个当这个搜索时，把resume_folder_id放进去
            if (!Convert.IsDBNull(queryParams.tableType) && queryParams.tableType != null && queryParams.tableType == "detail")
            {
                dvw2 = da2.ExecuteWithQuery(strWork2).Tables[0].DefaultView;
            }

            kmkm = 0;
            // A second pass over the same window maps each row. A mapping failure skips that row,
            // and no education view is passed.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    kmkm = kmkm + 1;
                    if (kmkm < rCeiling) continue;
                    if (kmkm > rFloor) break;
                    cs2.Add(GlobalCandidate.GetBasicCandidateByDataRowView(dr, dvsc2, user.UserID, dvw2, null, "0"));
                }
                catch (Exception slex)
                {
                    continue;
                }
            }

            //以下加上记录数
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // Counts are written back only for a first page or a rebuilt view. Unlike the 2005
            // path, an empty result still writes 0.
            if ((dv == null || queryParams.page == 1) && queryParams.QuickResumeFilterMasterID != 0)
            {
                strSql2 = "update QuickResumeFilterMaster set CVCount=" + dv.Count + " where ID=" + queryParams.QuickResumeFilterMasterID;
                da2.ExecuteNonQuery(strSql2);
            }
            else if ((dv == null || queryParams.page == 1)
                && (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8811 || queryParams.byfilter == -8884))
            {
                if (queryParams.byfilter == -8889)
                {
                    // The write is skipped when the count equals the caller's strNowRowCount,
                    // unless it is 0. For example, "120" with 120 rows writes nothing, while 0
                    // rows always writes.
                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                    {
                        strSql2 = "update KeyCVCount8889 set CVCount=" + dv.Count + " where A0188=" + user.UserID.ToString();
                        da2.ExecuteNonQuery(strSql2);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8888)
                {
                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                    {
                        strSql2 = "update KeyCVCount8889 set CV8888=" + dv.Count + " where A0188=" + user.UserID.ToString();
                        da2.ExecuteNonQuery(strSql2);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8887)
                {
                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                    {
                        strSql2 = "update KeyCVCount8889 set ContactCount=" + dv.Count + " where A0188=" + user.UserID.ToString();
                        da2.ExecuteNonQuery(strSql2);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8886)
                {
                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                    {
                        strSql2 = "update KeyCVCount8889 set ColdCallCount=" + dv.Count + " where A0188=" + user.UserID.ToString();
                        da2.ExecuteNonQuery(strSql2);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8885)
                {
                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                    {
                        strSql2 = "update KeyCVCount8889 set CV8885=" + dv.Count + " where A0188=" + user.UserID.ToString();
                        da2.ExecuteNonQuery(strSql2);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8811)
                {
                    if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                    {
                        strSql2 = "update KeyCVCount8889 set F11=" + dv.Count + " where A0188=" + user.UserID.ToString();
                        da2.ExecuteNonQuery(strSql2);
                        strNowRowCount = dv.Count.ToString();
                    }
                }
                else if (queryParams.byfilter == -8884)
                {
                    // -8884 writes on every call, without comparing against strNowRowCount.
                    strSql2 = "update KeyCVCount8889 set F12=" + dv.Count + " where A0188=" + user.UserID.ToString();
                    da2.ExecuteNonQuery(strSql2);
                    strNowRowCount = dv.Count.ToString();
                }
            }
            else if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                //顺便更新文件夹数量
                strSql2 = "update ZPResumeInfoAutoSaveSCFolder set CVCount=" + dv.Count.ToString()
                + " where BM0000='" + queryParams.folder_id.Replace("'", "''") + "'";
                // The folder count is reached only when neither the quick filter branch nor the
                // byfilter branch applied.
                da2.ExecuteNonQuery(strSql2);
            }

            // In this path the total is dv.Count, because dv holds every matching row. The page
            // count rounds up; for example, 21 rows at 10 per page gives 3.
            Tuple<int, int, List<basic_candidate>, int> tuple2 = new Tuple<int, int, List<basic_candidate>, int>(queryParams.page, dv.Count, cs2, int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()));
            return tuple2;

        }
    }
}
