/*
 * Builds one page of candidate pipeline rows for the HR board. It queries KeyProjectResume joined
 * with ZPResumeInfo, limited by project access, a pipeline or quick filter and a chosen ordering,
 * then turns each row on the requested page into a joborder_shortlistmorefield carrying that row's
 * note history. The full result DataView travels through the ref parameter dv, so the query runs
 * only when dv is null or page 1 is asked for, and later pages are cut from the caller's cached
 * view. On those fresh loads the total is written back to KeyPipelineCount or QuickFilterMaster,
 * and strNowRowCount carries the last written count between calls. When job_ID is set, that job's
 * per-status counts are folded into seven bucket totals, which are returned with the page, total
 * count, rows and page count in an anonymous object.
 */
using Aspose.Cells;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary> 
        /// 组织看板页面获取数据
        /// </summary>
        /// <param name="queryParams">查询参数</param>
        /// <param name="dv">返回数据列表</param>
        /// <param name="strNowRowCount">查询到的数据条数</param>
        /// <returns></returns>
        public Object GetAllShortListByHrMoreField(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount)
        {
            // One data-access object serves every query and update issued directly in this method,
            // including the note and ledger lookups inside the paging loop. Each row on the page
            // therefore adds at least one KeyProjectPRNote query of its own, and OfferSign,
            // OfferAssign, Onboard, RevenueAllocation and Invoice notes add more.
            LsDataAccess.TDataAccess _object = new LsDataAccess.TDataAccess();
            // sqlQuery is reused for the main select, the count updates, the status statistics and
            // every per-note lookup, and each use overwrites it. After the main query has run, its
            // text is no longer held anywhere.
            string sqlQuery = "";
            // Holds the current row's KeyProjectResume.Status. It is reset for each row, only the
            // Reject branch may replace it, and its final value is passed to GetCurrentStatus.
            string status = "";
            // Collects only those rows of the requested window that finish without an exception,
            // so results can hold fewer than paginate_by entries even when count is larger.
            List<joborder_shortlistmorefield> morefield = new List<joborder_shortlistmorefield>();

            // The main query runs only on a first load, when the caller passes no cached view or
            // asks for page 1. For page 2 onward with a non-null dv, the view from the earlier
            // call is reused unchanged, so filter, ordering and dashboard settings in queryParams
            // take effect only when page 1 is requested again.
            if (dv == null || queryParams.page == 1)
            {
                #region SQL
                // Nullable columns that the paging loop parses or compares as text are wrapped in
                // isnull here: PID becomes 0, LastA0188 becomes -99 and MatchFlag becomes 0.
                // Without this, a NULL would reach int.Parse as an empty string and throw. The
                // inner join keeps only KeyProjectResume rows whose RID matches a ZPResumeInfo
                // row.
                sqlQuery = "select isnull(ZPResumeInfo.A0209,'') A0209," +
                            "isnull(KeyProjectResume.background,'') background," +
                             "isnull(keyprojectresume.MatchFlag,0) MatchFlag," +
                            "keyprojectresume.ID," +
                            "isnull(keyprojectresume.PID,0) PID," +
                            "keyprojectresume.RID," +
                            "keyprojectresume.Status," +
                            "keyprojectresume.LastDate," +
                            "isnull(keyprojectresume.LastA0188,-99) LastA0188," +
                            "keyprojectresume.lastUpdateDate," +
                            "isnull(ZPResumeInfo.ProCnt,0) ProCnt," +
                            "ZPResumeInfo.ID ZPResumeInfoID, " +
                            "isnull(ZPResumeInfo.A9901,'') A9901," +
                            "isnull(ZPResumeInfo.RemarkCount,0) RemarkCount," +
                            "ZPResumeInfo.CreUser," +
                            "ZPResumeInfo.A0101," +
                            "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount," +
                            "ZPResumeInfo.A0204," +
                            "ZPResumeInfo.A0206," +
                            "isnull(ZPResumeInfo.F4ID,0) F4ID," +
                            "ZPResumeInfo.A0203," +
                            "isnull(ZPResumeInfo.A0112,'') A0112," +
                            "ZPResumeInfo.F4," +
                            "isnull(ZPResumeInfo.CVType,1) CVType," +
                            "ZPResumeInfo.A0118," +
                            "ZPResumeInfo.A0117," +
                            "isnull(ZPResumeInfo.A0103,'') A0103," +
                             "isnull(ZPResumeInfo.A01099,0) A01099," +
                            "ZPResumeInfo.A0122," +
                            "isnull(ZPResumeInfo.LastRemark,'') LastRemark," +
                            "isnull(ZPResumeInfo.A0104,'') A0104," +
                            "isnull(ZPResumeInfo.A0124,'') A0124, " +
                            "isnull(ZPResumeInfo.A0102,'') A0102 " +
                            " from KeyProjectResume " +
                            "inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID ";
                // A non-zero pid narrows the rows to resumes listed for that pid in
                // keypr_recommend. The test is on the resume id, not on KeyProjectResume.PID, so
                // such a resume keeps every one of its project rows that passes the later
                // conditions. With pid 0, the neutral 1=1 gives the later clauses a where to
                // attach their leading and.
                if (queryParams.pid != 0)
                {
                    sqlQuery += " where zpresumeinfo.id in (select RID from keypr_recommend where pid=" + queryParams.pid + ") ";
                }
                else
                {
                    sqlQuery += " where 1=1 ";   //看板页面状态和status无关，看板状态按自定义的过滤器筛選status。
                }

                #region 所有项目
                //所有项目
                string templateAuthorityparam = " (select fid from keyconnect where id=" + user.UserID + ")";
                // Project access: a row passes only when its project's PCustomer is among the
                // keyconnect.fid values for the current user id. A user with no keyconnect rows
                // gets an empty view on every path. The dashboard statement below is rebuilt from
                // scratch and has to restate this same clause.
                sqlQuery += " and KeyProjectResume.PID in (select ID from KeyProject where PCustomer in" + templateAuthorityparam + ") ";
                #endregion

                // strwhere receives the text from GetPipelineQuickFilterByHr. It is always wrapped
                // in parentheses before being appended, so an or inside the filter cannot escape
                // into the surrounding and-chain.
                string strwhere = "";
                // Set once a pipeline-filter branch has appended its clause. While it stays false,
                // the dashboard or default path below adds the quick filter in its own form. A
                // byfilter that is non-zero but matches none of the listed EnumXNFilter values
                // also leaves it false and falls to the default path.
                bool byPipelineFilter = false;
                if (queryParams.byfilter != 0)
                {
                    #region 过滤器条件

                    // ResumeNotify and the eight values tested in the next branch go through
                    // identical steps: the filter text is applied directly to the joined resume
                    // rows, and the dashboard and default paths are skipped.
                    if (queryParams.byfilter == (int)EnumXNFilter.ResumeNotify)
                    {
                        strwhere = "";

                        strwhere = GetPipelineQuickFilterByHr(queryParams);
                        // Trim catches a filter made only of spaces. Blank or empty text becomes
                        // 1=1, so the appended ' and ()' never encloses nothing and still passes
                        // every row.
                        if (strwhere.Trim() == "")
                        {
                            strwhere = "1=1";
                        }
                        sqlQuery = sqlQuery + " and (" + strwhere + ") ";
                        byPipelineFilter = true;
                    }
                    else if (queryParams.byfilter == (int)EnumXNFilter.InterView || queryParams.byfilter == (int)EnumXNFilter.Offer || queryParams.byfilter == (int)EnumXNFilter.Onboard || queryParams.byfilter == (int)EnumXNFilter.Invoice || queryParams.byfilter == (int)EnumXNFilter.Reject || queryParams.byfilter == (int)EnumXNFilter.CVSent || queryParams.byfilter == (int)EnumXNFilter.ClientInterview || queryParams.byfilter == (int)EnumXNFilter.PMCheck)
                    {
                        // Same handling as the ResumeNotify branch, here for InterView, Offer,
                        // Onboard, Invoice, Reject, CVSent, ClientInterview and PMCheck.
                        strwhere = "";
                        strwhere = GetPipelineQuickFilterByHr(queryParams);
                        if (strwhere.Trim() == "")
                        {
                            strwhere = "1=1";
                        }
                        sqlQuery = sqlQuery + " and (" + strwhere + ") ";
                        byPipelineFilter = true;
                    }
                    #endregion
                }
                // Reached when byfilter is 0 or names no listed pipeline stage. The quick filter
                // is then applied in one of two shapes, chosen by the exact text "true" in
                // fromDashboard.
                if (!byPipelineFilter)
                {
                    // The dashboard feed replaces the whole query built so far, including the pid
                    // condition. It keeps the top 10 rows after ordering, with the project-access
                    // and quick-filter conditions.
                    if (queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                    {
                        #region Top10 Feeds in Dashboard SQL
                        //屏蔽性别
                        sqlQuery = "select top 10 isnull(ZPResumeInfo.A0209,'') A0209,"
                                    + "isnull(KeyProjectResume.background,'') background,"
                                    + "isnull(keyprojectresume.MatchFlag,0) MatchFlag,"
                                    + "keyprojectresume.ID,"
                                    + "isnull(keyprojectresume.PID,0) PID,"
                                    + "keyprojectresume.RID,"
                                    + "keyprojectresume.Status,"
                                    + "keyprojectresume.LastDate,"
                                    + "isnull(keyprojectresume.LastA0188,-99) LastA0188,"
                                    + "keyprojectresume.lastUpdateDate,"
                                    + "isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                                    + "ZPResumeInfo.ID ZPResumeInfoID, " +
                                     "isnull(ZPResumeInfo.A9901,'') A9901, " +
                                     "isnull(ZPResumeInfo.RemarkCount,0) RemarkCount, " +
                                     "ZPResumeInfo.CreUser, " +
                                     "ZPResumeInfo.A0101, " +
                                     "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount, " +
                                     "ZPResumeInfo.A0204, " +
                                     "ZPResumeInfo.A0206, " +
                                     "isnull(ZPResumeInfo.F4ID,0) F4ID," +
                                     "ZPResumeInfo.A0203, " +
                                     "ZPResumeInfo.A0112, " +
                                     "ZPResumeInfo.F4, " +
                                     "isnull(ZPResumeInfo.CVType,1) CVType, " +
                                     "ZPResumeInfo.A0118, " +
                                     "ZPResumeInfo.A0117, " +
                                     "isnull(ZPResumeInfo.A0103,'') A0103, " +
                                     "isnull(ZPResumeInfo.A01099,0) A01099, " +
                                     "ZPResumeInfo.A0122, " +
                                     "isnull(ZPResumeInfo.LastRemark,'') LastRemark " +
                                     " from KeyProjectResume  " +
                                     "inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where 1=1 ";
                        // Because the dashboard statement discards everything built before it,
                        // project access is repeated here. The ordering picked below is still
                        // appended afterwards, and it decides which rows top 10 keeps. This select
                        // list leaves out A0104, A0124 and A0102, none of which the paging loop
                        // reads.
                        sqlQuery += " and KeyProjectResume.PID in (select ID from KeyProject where PCustomer in" + templateAuthorityparam + ") ";
                        strwhere = "";
                        strwhere = GetPipelineQuickFilterByHr(queryParams);
                        if (strwhere.Trim() == "")
                        {
                            strwhere = "1=1";
                        }
                        // As in the pipeline-filter branches, the filter text is matched against
                        // the joined resume rows here, not against keyproject.
                        sqlQuery = sqlQuery + " and (" + strwhere + ") ";
                        #endregion
                    }
                    else
                    {

                        #region Normal Default Pipeline
                        strwhere = "";
                        strwhere = GetPipelineQuickFilterByHr(queryParams);
                        if (strwhere.Trim() == "")
                        {
                            strwhere = "1=1";
                        }
                        // In the default path the same filter text is evaluated inside a subquery
                        // over keyproject, so it can only refer to keyproject columns, and a row
                        // passes when its project satisfies the filter. A blank filter becomes PID
                        // in (select id from keyproject where (1=1)), which keeps every row that
                        // already passed project access.
                        sqlQuery = sqlQuery + " and (KeyProjectResume.PID in (select id from keyproject where (" + strwhere + "))) ";
                        #endregion
                    }
                }
                // strcloum holds the order-by expression. A leading minus in ordering selects
                // descending. A null ordering, or any text not matched below, falls to the final
                // branch.
                string strcloum = "";
                if (queryParams.ordering != null && queryParams.ordering == "lastUpdateDate")
                {
                    // The plain lastUpdateDate key sorts ascending on ZPResumeInfo.A0117, not on
                    // KeyProjectResume.lastUpdateDate. It has no minus counterpart here, so
                    // -lastUpdateDate reaches the default branch, which sorts
                    // KeyProjectResume.lastUpdateDate descending.
                    strcloum = " ZPResumeInfo.A0117 ";
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "chineseName" || queryParams.ordering == "-chineseName"))
                {
                    if (queryParams.ordering == "-chineseName")
                    {
                        strcloum = " ZPResumeInfo.A0101 desc ";
                    }
                    else if (queryParams.ordering == "chineseName")
                    {
                        strcloum = " ZPResumeInfo.A0101 ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-dateAdded" || queryParams.ordering == "dateAdded"))
                {
                    if (queryParams.ordering == "-dateAdded")
                    {
                        // dateAdded and rdate both sort on ZPResumeInfo.RDate, so the two keys
                        // give the same order in each direction.
                        strcloum = " ZPResumeInfo.RDate desc ";
                    }
                    else if (queryParams.ordering == "dateAdded")
                    {
                        strcloum = " ZPResumeInfo.RDate ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "-annualSalary" || queryParams.ordering == "annualSalary"))
                {
                    if (queryParams.ordering == "-annualSalary")
                    {
                        strcloum = " ZPResumeInfo.A01099 desc ";
                    }
                    else if (queryParams.ordering == "annualSalary")
                    {
                        strcloum = " ZPResumeInfo.A01099 ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "company_id" || queryParams.ordering == "-company_id"))
                {
                    if (queryParams.ordering == "company_id")
                    {
                        strcloum = " ZPResumeInfo.F4 ";
                    }
                    else if (queryParams.ordering == "-company_id")
                    {
                        strcloum = " ZPResumeInfo.F4 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "current.title" || queryParams.ordering == "-current.title"))
                {
                    if (queryParams.ordering == "current.title")
                    {
                        strcloum = " ZPResumeInfo.A0206 ";
                    }
                    else if (queryParams.ordering == "-current.title")
                    {
                        strcloum = " ZPResumeInfo.A0206 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "location.name" || queryParams.ordering == "-location.name"))
                {
                    if (queryParams.ordering == "location.name")
                    {
                        strcloum = " ZPResumeInfo.A0112 ";
                    }
                    else if (queryParams.ordering == "-location.name")
                    {
                        strcloum = " ZPResumeInfo.A0112 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dateOfBirth" || queryParams.ordering == "-dateOfBirth"))
                {
                    if (queryParams.ordering == "dateOfBirth")
                    {
                        strcloum = " ZPResumeInfo.A0103 ";
                    }
                    else if (queryParams.ordering == "-dateOfBirth")
                    {
                        strcloum = " ZPResumeInfo.A0103 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "mobile" || queryParams.ordering == "-mobile"))
                {
                    if (queryParams.ordering == "mobile")
                    {
                        strcloum = " ZPResumeInfo.A0118 ";
                    }
                    else if (queryParams.ordering == "-mobile")
                    {
                        strcloum = " ZPResumeInfo.A0118 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "tags" || queryParams.ordering == "-tags"))
                {
                    if (queryParams.ordering == "tags")
                    {
                        strcloum = " ZPResumeInfo.A9901 ";
                    }
                    else if (queryParams.ordering == "-tags")
                    {
                        strcloum = " ZPResumeInfo.A9901 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "dept" || queryParams.ordering == "-dept"))
                {
                    if (queryParams.ordering == "dept")
                    {
                        strcloum = " ZPResumeInfo.A0209 ";
                    }
                    else if (queryParams.ordering == "-dept")
                    {
                        strcloum = " ZPResumeInfo.A0209 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "education.value" || queryParams.ordering == "-education.value"))
                {
                    if (queryParams.ordering == "education.value")
                    {
                        strcloum = " ZPResumeInfo.A0124 ";
                    }
                    else if (queryParams.ordering == "-education.value")
                    {
                        strcloum = " ZPResumeInfo.A0124 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "status" || queryParams.ordering == "-status"))
                {
                    if (queryParams.ordering == "status")
                    {
                        strcloum = " ZPResumeInfo.CVStatus ";
                    }
                    else if (queryParams.ordering == "-status")
                    {
                        strcloum = " ZPResumeInfo.CVStatus desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "industry" || queryParams.ordering == "-industry"))
                {
                    if (queryParams.ordering == "industry")
                    {
                        strcloum = " ZPResumeInfo.A0203 ";
                    }
                    else if (queryParams.ordering == "-industry")
                    {
                        strcloum = " ZPResumeInfo.A0203 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "function" || queryParams.ordering == "-function"))
                {
                    if (queryParams.ordering == "function")
                    {
                        strcloum = " ZPResumeInfo.A0204 ";
                    }
                    else if (queryParams.ordering == "-function")
                    {
                        strcloum = " ZPResumeInfo.A0204 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "owner" || queryParams.ordering == "-owner"))
                {
                    if (queryParams.ordering == "owner")
                    {
                        strcloum = " ZPResumeInfo.CreUser ";
                    }
                    else if (queryParams.ordering == "-owner")
                    {
                        strcloum = " ZPResumeInfo.CreUser desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "rdate" || queryParams.ordering == "-rdate"))
                {
                    if (queryParams.ordering == "rdate")
                    {
                        strcloum = " ZPResumeInfo.RDate ";
                    }
                    else if (queryParams.ordering == "-rdate")
                    {
                        strcloum = " ZPResumeInfo.RDate desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "id" || queryParams.ordering == "-id"))
                {
                    if (queryParams.ordering == "id")
                    {
                        strcloum = " ZPResumeInfo.ID ";
                    }
                    else if (queryParams.ordering == "-id")
                    {
                        strcloum = " ZPResumeInfo.ID desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "shortlist_count" || queryParams.ordering == "-shortlist_count"))
                {
                    if (queryParams.ordering == "shortlist_count")
                    {
                        // shortlist_count orders by the text of ZPResumeInfo.LastRemark, so the
                        // comparison is textual.
                        strcloum = " ZPResumeInfo.LastRemark ";
                    }
                    else if (queryParams.ordering == "-shortlist_count")
                    {
                        strcloum = " ZPResumeInfo.LastRemark desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "school" || queryParams.ordering == "-school"))
                {
                    if (queryParams.ordering == "school")
                    {
                        strcloum = " ZPResumeInfo.school ";
                    }
                    else if (queryParams.ordering == "-school")
                    {
                        strcloum = " ZPResumeInfo.school desc";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "gender" || queryParams.ordering == "-gender"))
                {
                    if (queryParams.ordering == "gender")
                    {
                        strcloum = " ZPResumeInfo.A0102 ";
                    }
                    else if (queryParams.ordering == "-gender")
                    {
                        strcloum = " ZPResumeInfo.A0102 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "language" || queryParams.ordering == "-language"))
                {
                    if (queryParams.ordering == "language")
                    {
                        // The cast to varchar has no length, so SQL Server's default of 30
                        // characters applies, and only that prefix of F2 decides the order. Two
                        // values that share their first 30 characters compare as equal.
                        strcloum = " cast(ZPResumeInfo.F2 as varchar) ";
                    }
                    else if (queryParams.ordering == "-language")
                    {
                        strcloum = " cast(ZPResumeInfo.F2 as varchar) desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "email" || queryParams.ordering == "-email"))
                {
                    if (queryParams.ordering == "email")
                    {
                        strcloum = " ZPResumeInfo.A0122 ";
                    }
                    else if (queryParams.ordering == "-email")
                    {
                        strcloum = " ZPResumeInfo.A0122 desc ";
                    }
                }
                else if (queryParams.ordering != null && (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name"))
                {
                    if (queryParams.ordering == "city.name")
                    {
                        strcloum = " ZPResumeInfo.A0202 ";
                    }
                    else if (queryParams.ordering == "-city.name")
                    {
                        strcloum = " ZPResumeInfo.A0202 desc ";
                    }
                }
                else if (queryParams.ordering != null && queryParams.ordering == "industry_id")
                {
                    // industry_id and function_id are matched only without a minus. -industry_id
                    // and -function_id reach the default branch instead of a descending sort.
                    strcloum = " ZPResumeInfo.A0203 ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "function_id")
                {
                    strcloum = " ZPResumeInfo.A0204 ";
                }
                else
                {
                    // The default puts the most recently updated KeyProjectResume rows first. It
                    // covers a null ordering as well as any unrecognised text.
                    strcloum = " KeyProjectResume.lastUpdateDate desc ";
                }
                // order by is appended after every where fragment, so in the dashboard path it
                // also decides which rows top 10 returns.
                sqlQuery = sqlQuery + " order by " + strcloum;
                // The whole result set is materialised into dv. The caller keeps this view through
                // the ref parameter and passes it back for later pages, so the paging loop below
                // works in memory rather than in SQL.
                dv = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
            }

            // Count bookkeeping uses the same guard as the query, so it runs only when dv was just
            // filled and dv.Count is the fresh total.
            if (dv == null || queryParams.page == 1)
            {
                // Per-stage counters in KeyPipelineCount are kept only when no saved quick filter
                // is active. With QuickFilterMasterID set, the count goes to QuickFilterMaster in
                // the next block instead.
                if (queryParams.QuickFilterMasterID == 0)
                {

                    #region 更新数据时比较,如果数据发生变化时才更新
                    // Each listed filter owns one column of the user's KeyPipelineCount row:
                    // ResumeNotify F7, PMCheck F71, ClientInterview F72, InterView F6, Offer F5,
                    // Onboard F4, Invoice F3, Reject F2, CVSent F1. A byfilter of 0, or any other
                    // value, writes nothing.
                    if (queryParams.byfilter == (int)EnumXNFilter.Reject || queryParams.byfilter == (int)EnumXNFilter.Invoice || queryParams.byfilter == (int)EnumXNFilter.Onboard || queryParams.byfilter == (int)EnumXNFilter.Offer || queryParams.byfilter == (int)EnumXNFilter.InterView || queryParams.byfilter == (int)EnumXNFilter.CVSent || queryParams.byfilter == (int)EnumXNFilter.ResumeNotify || queryParams.byfilter == (int)EnumXNFilter.PMCheck || queryParams.byfilter == (int)EnumXNFilter.ClientInterview)
                    {
                        if (queryParams.byfilter == (int)EnumXNFilter.ResumeNotify)
                        {
                            // strNowRowCount is the count the caller last saw, and the update runs
                            // only when it differs. Example: the caller passes "12" and the query
                            // returns 15 rows, so F7 is set to 15 and strNowRowCount becomes "15".
                            // If the user has no KeyPipelineCount row, the update affects no rows,
                            // yet strNowRowCount still becomes "15".
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                // The count and user id are written into the statement text as
                                // numbers, and the where clause limits the write to the current
                                // user's row.
                                sqlQuery = "update KeyPipelineCount set F7=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.PMCheck)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                // Same compare-then-write step as the ResumeNotify case, targeting
                                // column F71 for PMCheck.
                                sqlQuery = "update KeyPipelineCount set F71=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.ClientInterview)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F72=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }

                        else if (queryParams.byfilter == (int)EnumXNFilter.InterView)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F6=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.Offer)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F5=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.Onboard)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F4=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.Invoice)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F3=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.Reject)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F2=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        else if (queryParams.byfilter == (int)EnumXNFilter.CVSent)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sqlQuery = "update KeyPipelineCount set F1=" + dv.Count + " where A0188=" + user.UserID;
                                _object.ExecuteNonQuery(sqlQuery);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                    #endregion
                }
            }

            // Uses the same fresh-load guard, so a saved quick filter's count is refreshed only on
            // page 1 or when no view was passed in.
            if (dv == null || queryParams.page == 1)
            {
                if (queryParams.QuickFilterMasterID != 0)
                {
                    // The hit count is written to the QuickFilterMaster row with this id only if
                    // that row also has QType 33; otherwise nothing changes. This runs on every
                    // fresh load, with no compare against strNowRowCount.
                    sqlQuery = "update QuickFilterMaster set CVCount=" + dv.Count + " where id=" + queryParams.QuickFilterMasterID + " and QType=33";
                    _object.ExecuteNonQuery(sqlQuery);
                }
            }

            #region 组织版本中简历页面获取过滤器分页数据
            // Bucket totals for the job named by job_ID. All seven stay 0 when job_ID is 0 or the
            // statistics query fails, and the response carries all seven in every case.
            int ResumeNotifyCount = 0;
            int CVSentCount = 0;
            int OnboardCount = 0;
            int ClientInterviewCount = 0;
            int InterviewCount = 0;
            int OfferCount = 0;
            int RejectCount = 0;
            if (queryParams.job_ID != 0)
            {
                #region 计算SLIC统计数据
                try
                {
                    // Counts that job's KeyProjectResume rows grouped by status. This is separate
                    // from dv, so it ignores the page, the filters and the ordering used above.
                    sqlQuery = "select status,count(1) f1 from keyprojectresume where pid=" + queryParams.job_ID + " group by status";
                    // This narrowing applies only when the project-only-main-consultant setting
                    // returns "1" and the user id is not -99. In that case, a user not listed in
                    // keyprojectgroup for this job with type Main Consultant or 主要顾问 sees only
                    // counts of rows whose LastA0188 is that user.
                    if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99)
                    {
                        // The scalar count is compared as text. "0" means the user has no such
                        // entry for this job, and the narrower grouped statement then replaces the
                        // one built above.
                        if (_object.ExecuteScalar("select count(1) from keyprojectgroup where pid=" + queryParams.job_ID + " and A0188=" + user.UserID + " and isnull(type,'') in ('Main Consultant','主要顾问')").ToString() == "0")
                        {
                            sqlQuery = "select status,count(1) f1 from keyprojectresume where pid=" + queryParams.job_ID + " and LastA0188=" + user.UserID + " group by status";
                        }
                    }
                    // The grouped rows are read once. Each carries a status and its row count in
                    // column f1.
                    DataView dvforld = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                    foreach (DataRowView drPipelineStatistic in dvforld)
                    {
                        // Statuses fall into buckets by exact text match. Example: grouped rows
                        // (4, 3) and (45, 2) add up to CVSentCount 5. A status in no list, or a
                        // NULL status (which reads as empty text), is counted nowhere, so the
                        // seven totals can sum to less than the job's row count.
                        if (drPipelineStatistic["Status"].ToString() == "0" || drPipelineStatistic["Status"].ToString() == "1" || drPipelineStatistic["Status"].ToString() == "10" || drPipelineStatistic["Status"].ToString() == "12" || drPipelineStatistic["Status"].ToString() == "13" || drPipelineStatistic["Status"].ToString() == "14" || drPipelineStatistic["Status"].ToString() == "15" || drPipelineStatistic["Status"].ToString() == "18")
                        {
                            // The count is parsed from text. A query or parse failure jumps to the
                            // empty catch below, which keeps whatever was summed before the
                            // failure.
                            ResumeNotifyCount = ResumeNotifyCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                        else if (drPipelineStatistic["Status"].ToString() == "4" || drPipelineStatistic["Status"].ToString() == "45")
                        {
                            CVSentCount = CVSentCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                        else if (drPipelineStatistic["Status"].ToString() == "5" || drPipelineStatistic["Status"].ToString() == "51" || drPipelineStatistic["Status"].ToString() == "52" || drPipelineStatistic["Status"].ToString() == "53" || drPipelineStatistic["Status"].ToString() == "56" || drPipelineStatistic["Status"].ToString() == "58" || drPipelineStatistic["Status"].ToString() == "60" || drPipelineStatistic["Status"].ToString() == "63" || drPipelineStatistic["Status"].ToString() == "65" || drPipelineStatistic["Status"].ToString() == "66" || drPipelineStatistic["Status"].ToString() == "94" || drPipelineStatistic["Status"].ToString() == "96")
                        {
                            // ClientInterviewCount gathers the twelve statuses listed in this
                            // branch's condition.
                            ClientInterviewCount = ClientInterviewCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                        else if (drPipelineStatistic["Status"].ToString() == "68" || drPipelineStatistic["Status"].ToString() == "7" || drPipelineStatistic["Status"].ToString() == "75" || drPipelineStatistic["Status"].ToString() == "87" || drPipelineStatistic["Status"].ToString() == "76")
                        {
                            // InterviewCount, separate from ClientInterviewCount, gathers statuses
                            // 68, 7, 75, 87 and 76.
                            InterviewCount = InterviewCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                        else if (drPipelineStatistic["Status"].ToString() == "77" || drPipelineStatistic["Status"].ToString() == "78" || drPipelineStatistic["Status"].ToString() == "99")
                        {
                            OfferCount = OfferCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                        else if (drPipelineStatistic["Status"].ToString() == "74" || drPipelineStatistic["Status"].ToString() == "79")
                        {
                            OnboardCount = OnboardCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                        else if (drPipelineStatistic["Status"].ToString() == "8" || drPipelineStatistic["Status"].ToString() == "88" || drPipelineStatistic["Status"].ToString() == "90" || drPipelineStatistic["Status"].ToString() == "92" || drPipelineStatistic["Status"].ToString() == "62" || drPipelineStatistic["Status"].ToString() == "84")
                        {
                            // RejectCount gathers statuses 8, 88, 90, 92, 62 and 84. Once a status
                            // matches one branch, the later branches are not tested.
                            RejectCount = RejectCount + int.Parse(drPipelineStatistic["f1"].ToString());
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                #endregion
            }
            #endregion

            int int_tid = 0;
            int int_tidx = 0;
            int intForT = 0;
            // Rows are numbered from 1. For example, page 2 with paginate_by 10 gives int_tid 11
            // and int_tidx 20, so rows 11 to 20 are kept. A paginate_by of 0 pages by 10.
            if (queryParams.paginate_by == 0) queryParams.paginate_by = 10;
            // Example with page 3 and paginate_by 25: int_tidx is 75 and int_tid is 51. A page
            // past the end gives a window beyond dv.Count, so results comes back empty while count
            // still reports the total. Page 0 gives a window ending at 0, which also yields no
            // rows.
            int_tidx = queryParams.page * queryParams.paginate_by;

            int_tid = int_tidx - queryParams.paginate_by + 1;
            #region 遍历简历数据
            intForT = 0;
            // Walks dv from its first row on every call, counting rows in intForT. Rows before the
            // window are skipped without any database work, and the loop stops after the window's
            // last row.
            foreach (DataRowView dvIndex in dv)
            {
                // The whole row build sits in one try. A failure anywhere, such as a failed
                // int.Parse or a helper that throws, drops this row from results after intForT has
                // already counted it, so the page is not refilled from a later row.
                try
                {
                    intForT = intForT + 1;
                    if (intForT < int_tid)
                    {
                        continue;
                    }
                    // break rather than continue: the view's order does not change during the
                    // walk, so no row after int_tidx can fall inside the window.
                    if (intForT > int_tidx)
                    {
                        break;
                    }
                    // status restarts from this row's own Status. Only a Reject note below can
                    // change it before it reaches GetCurrentStatus.
                    status = dvIndex["Status"].ToString();
                    joborder_shortlistmorefield shortlisttag = new joborder_shortlistmorefield();
                    shortlisttag.pid = int.Parse(dvIndex["PID"].ToString());
                    shortlisttag.pname = GlobalProject.GetPNameByID(dvIndex["PID"].ToString());
                    // lastUpdate holds the display name looked up from LastA0188, which the select
                    // set to -99 when NULL. It is later copied into the englishName of most detail
                    // users, so those notes show the row's last updater there, whoever wrote the
                    // note.
                    shortlisttag.lastUpdate = GlobalView.GetChineseA0101byA0188(dvIndex["LastA0188"].ToString());
                    shortlisttag.dateAdded = dvIndex["LastDate"].ToString();
                    // The candidate object is loaded by the ZPResumeInfo id together with the
                    // current user id.
                    shortlisttag.candidate = GlobalCandidate.GetBasicCandidateByIDMoreField(int.Parse(dvIndex["ZPResumeInfoID"].ToString()), user.UserID);
                    // lastUpdateDate is not wrapped in isnull by either select. A NULL or empty
                    // value yields two empty strings; a present value is also passed through
                    // GlobalCandidate.FormatA0117 to fill the display text.
                    if (!Convert.IsDBNull(dvIndex["lastUpdateDate"]) && dvIndex["lastUpdateDate"] != null && dvIndex["lastUpdateDate"].ToString() != "")
                    {
                        shortlisttag.lastUpdateDate = dvIndex["lastUpdateDate"].ToString();
                        shortlisttag.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(dvIndex["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        shortlisttag.lastUpdateDate = "";
                        shortlisttag.lastUpdateDateFormatText = "";
                    }
                    // ist gathers one detail object per handled note of this project/resume pair.
                    // The subclass used depends on each note's Type.
                    List<i_joborder_shortlist_detail> ist = new List<i_joborder_shortlist_detail>();

                    // Notes are fetched by this row's PID and RID. The isnull defaults give the
                    // int.Parse calls below 0 for missing users, interviewers and deltas, and 1
                    // for a missing round or active flag. There is no order by, so notes arrive in
                    // database order, and since each branch overwrites candidateStatus, the status
                    // shown comes from the last note handled.
                    sqlQuery = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser," +
                              "isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta  from KeyProjectPRNote where PID=" + dvIndex["PID"].ToString() + " and RID=" + dvIndex["RID"].ToString();
                    // One query per row on the page. A pair with no notes gives an empty view and,
                    // later, an empty detail list.
                    DataView dv2 = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                    foreach (DataRowView drPNoterdv in dv2)
                    {
                        try
                        {
                            // LYRevenueAllocation notes add no detail and leave the status as it
                            // was.
                            if (drPNoterdv["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue;
                            }
                            // yn is false only when active reads "0". A NULL active was turned
                            // into 1 by the select, so it counts as active.
                            bool yn = true;
                            if (drPNoterdv["active"].ToString() == "0")
                            {
                                yn = false;
                            }
                            if (drPNoterdv["Type"].ToString() == "ClientInterview")
                            {
                                #region
                                if (yn == false)
                                {
                                    // Example: an active round-2 note gives "客户面试:第2轮", and an
                                    // inactive one gives "作废(客户面试:第2轮)". The inactive text does
                                    // not start with any prefix the Note branch tests, so a later
                                    // Note leaves it unchanged.
                                    shortlisttag.candidateStatus = "作废(客户面试:第" + drPNoterdv["interviewround"].ToString() + "轮)";
                                }
                                else
                                {
                                    shortlisttag.candidateStatus = "客户面试:第" + drPNoterdv["interviewround"].ToString() + "轮";
                                }
                                // final stays 0 unless NoteStatus reads exactly Final.
                                int final = 0;
                                // NoteStatus "Final" sets final to 1 and appends " 终试" after the
                                // round. A later Note keeps that marker because it finds " 终试" at
                                // a position greater than 0.
                                if (!Convert.IsDBNull(drPNoterdv["NoteStatus"]) && drPNoterdv["NoteStatus"] != null && drPNoterdv["NoteStatus"].ToString() == "Final")
                                {
                                    final = 1;
                                    shortlisttag.candidateStatus = shortlisttag.candidateStatus + " 终试";
                                }
                                // A non-blank InterviewStatus is appended after a space, formatted
                                // by GlobalProject.InterviewStatusFormat.
                                if (!Convert.IsDBNull(drPNoterdv["InterviewStatus"]) && drPNoterdv["InterviewStatus"] != null && drPNoterdv["InterviewStatus"].ToString().Trim() != "")
                                {
                                    shortlisttag.candidateStatus = shortlisttag.candidateStatus + " " + GlobalProject.InterviewStatusFormat(drPNoterdv["InterviewStatus"].ToString());
                                }
                                string feedback = "";
                                if (!Convert.IsDBNull(drPNoterdv["InterviewRemark"]) && drPNoterdv["InterviewRemark"] != null)
                                {
                                    feedback = drPNoterdv["InterviewRemark"].ToString();
                                }
                                string contact = "";
                                if (!Convert.IsDBNull(drPNoterdv["NoteDate"]) && drPNoterdv["NoteDate"] != null)
                                {
                                    contact = drPNoterdv["NoteDate"].ToString();
                                }
                                string address = "";
                                if (!Convert.IsDBNull(drPNoterdv["NoteContent"]) && drPNoterdv["NoteContent"] != null)
                                {
                                    address = drPNoterdv["NoteContent"].ToString();
                                }
                                // The status text has already been set above before this object is
                                // built. If any int.Parse here fails on a non-numeric value, the
                                // catch drops this note's detail, but the round status written
                                // above remains.
                                joborder_shortlist_detail_ClientInterview shortlistd = new joborder_shortlist_detail_ClientInterview
                                {
                                    jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    type = drPNoterdv["Type"].ToString(),
                                    customInterviewer = drPNoterdv["customInterviewer"].ToString(),
                                    active = yn,
                                    interviewer = int.Parse(drPNoterdv["interviewer"].ToString()),
                                    round = int.Parse(drPNoterdv["interviewround"].ToString()),
                                    date = drPNoterdv["interviewdate"].ToString(),
                                    delta = int.Parse(drPNoterdv["interviewdelta"].ToString()),
                                    id = int.Parse(drPNoterdv["ID"].ToString()),
                                    note = drPNoterdv["Remark"].ToString(),
                                    InterviewStatus = drPNoterdv["InterviewStatus"].ToString(),
                                    final = final,
                                    kpiuser = int.Parse(drPNoterdv["ModifyUser"].ToString()),
                                    feedback = feedback,
                                    contact = contact,
                                    address = address,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    },

                                };
                                ist.Add(shortlistd);
                                // candidateType is set only after the detail has been added, so a
                                // failure while building the detail leaves the earlier type in
                                // place.
                                shortlisttag.candidateType = "ClientInterview";
                                #endregion
                            }
                            else if (drPNoterdv["Type"].ToString() == "Note")
                            {
                                // A Note carries its NoteContent as the only item of a one-element
                                // list.
                                List<joborder_shortlist_detail_Note_item> itemlist = new List<joborder_shortlist_detail_Note_item>();
                                joborder_shortlist_detail_Note_item itemli = new joborder_shortlist_detail_Note_item();
                                itemli.value = drPNoterdv["NoteContent"].ToString();
                                itemlist.Add(itemli);
                                joborder_shortlist_detail_Note shortlistd = new joborder_shortlist_detail_Note
                                {
                                    jobsubmission = drPNoterdv["ID"].ToString(),
                                    category = new Option
                                    {
                                        code = drPNoterdv["NoteType"].ToString(),
                                        value = GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), ""),
                                        type = drPNoterdv["NoteType"].ToString()
                                    },
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    date = drPNoterdv["NoteDate"].ToString(),
                                    type = drPNoterdv["Type"].ToString(),
                                    status = new Option { code = drPNoterdv["NoteStatus"].ToString(), value = GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString()), type = "jobsubmission_status" },
                                    items = itemlist,
                                    id = drPNoterdv["ID"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    }
                                };
                                // The detail is added before the status is rewritten, so a failure
                                // during the rewrite still leaves the note in detail.
                                ist.Add(shortlistd);
                                #region  shortlisttag.candidateStatus获取候选人状态
                                // A Note does not set a status of its own; it refines the status
                                // left by earlier notes of this pair. The final-round marker is
                                // carried over when " 终试" appears after the first character. If
                                // candidateStatus is still null at this point, the IndexOf call
                                // throws and the catch ends this note after its detail was added.
                                string candidateStatusNoteStatusFinal = "";
                                if (shortlisttag.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    candidateStatusNoteStatusFinal = " 终试";
                                }
                                // Prefix matching lets a Note re-label a status an earlier Note
                                // already refined: "加入项目 X" still starts with "加入项目" and is
                                // rewritten again. The suffix comes from NoteStatus through
                                // Getjobsubmission_statusValue when present, otherwise from
                                // NoteType through Getjobsubmission_note_categoryValue with the
                                // stage text as second argument. A status matching none of the
                                // prefixes, such as "推荐给顾问" or "PM审核通过", is left as is.
                                if (shortlisttag.candidateStatus == "Shortlist" || shortlisttag.candidateStatus == "New Shortlist" || shortlisttag.candidateStatus.IndexOf("加入项目") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "加入项目");
                                    }
                                    shortlisttag.candidateType = "Shortlist";
                                }
                                else if (shortlisttag.candidateStatus == "推荐给客户" || shortlisttag.candidateStatus.IndexOf("推荐给客户") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "推荐给客户");
                                    }
                                    shortlisttag.candidateType = "CVSent";
                                }
                                else if (shortlisttag.candidateStatus == "客户面试:第1轮" || shortlisttag.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                {
                                    // Rounds 1 to 6 each have a branch that rebuilds the round
                                    // text, the carried final marker and a fresh suffix. Example:
                                    // "客户面试:第1轮 终试 A" becomes "客户面试:第1轮 终试 " followed by the new
                                    // value. A round above 6 matches no branch and keeps its text.
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第1轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第1轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlisttag.candidateType = "ClientInterview";
                                }
                                else if (shortlisttag.candidateStatus == "客户面试:第2轮" || shortlisttag.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第2轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第2轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlisttag.candidateType = "ClientInterview";
                                }
                                else if (shortlisttag.candidateStatus == "客户面试:第3轮" || shortlisttag.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第3轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第3轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlisttag.candidateType = "ClientInterview";
                                }
                                else if (shortlisttag.candidateStatus == "客户面试:第4轮" || shortlisttag.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第4轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第4轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlisttag.candidateType = "ClientInterview";
                                }

                                else if (shortlisttag.candidateStatus == "客户面试:第5轮" || shortlisttag.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第5轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第5轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlisttag.candidateType = "ClientInterview";
                                }
                                else if (shortlisttag.candidateStatus == "客户面试:第6轮" || shortlisttag.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第6轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "客户面试:第6轮" + candidateStatusNoteStatusFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlisttag.candidateType = "ClientInterview";
                                }

                                else if (shortlisttag.candidateStatus == "签订Offer" || shortlisttag.candidateStatus.IndexOf("签订Offer") == 0)
                                {
                                    // A status set by an OfferSign note, such as "签订Offer X 业绩分配",
                                    // starts with this prefix, so a later Note rewrites it and the
                                    // " 业绩分配" suffix is lost.
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "签订Offer");
                                    }
                                    shortlisttag.candidateType = "OfferSign";
                                }
                                else if (shortlisttag.candidateStatus == "入职" || shortlisttag.candidateStatus.IndexOf("入职") == 0)
                                {
                                    // Any status beginning with "入职", including the one set by an
                                    // Onboard note, is rebuilt with the new suffix.
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "入职");
                                    }
                                    shortlisttag.candidateType = "Onboard";
                                }
                                else if (shortlisttag.candidateStatus == "分配业绩" || shortlisttag.candidateStatus.IndexOf("分配业绩") == 0)
                                {
                                    // "分配业绩" as set by a RevenueAllocation note is matched here.
                                    // The "业绩分配 ..." labels from OfferAssign begin with different
                                    // text and match no branch.
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "分配业绩");
                                    }
                                    shortlisttag.candidateType = "RevenueAllocation";
                                }
                                else if (shortlisttag.candidateStatus == "申请发票" || shortlisttag.candidateStatus.IndexOf("申请发票") == 0)
                                {
                                    if (drPNoterdv["NoteStatus"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(drPNoterdv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlisttag.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(drPNoterdv["NoteType"].ToString(), "申请发票");
                                    }
                                    shortlisttag.candidateType = "Invoice";
                                }
                                #endregion

                            }
                            else if (drPNoterdv["Type"].ToString() == "OfferSign")
                            {
                                // Offer data comes from KeyProject_LY by the note's FID, and line
                                // items from KeyProjectLYItem by lyid. Without a KeyProject_LY
                                // row, the note adds nothing and the status stays as before; the
                                // list of line items may be empty.
                                sqlQuery = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + drPNoterdv["FID"].ToString();
                                DataView dvPNote2LY = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                                sqlQuery = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + drPNoterdv["FID"].ToString();
                                DataView dvPNote2LYItem = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                                if (dvPNote2LY.Count > 0)
                                {
                                    List<lyitem> itemli = new List<lyitem>();
                                    foreach (DataRowView drPNote2LYItem in dvPNote2LYItem)
                                    {
                                        lyitem itemlyitem = new lyitem();
                                        itemlyitem.item = drPNote2LYItem["item"].ToString();
                                        // amount and num are parsed from their text, so a stored
                                        // value with a decimal part, such as 12.50, throws, and
                                        // the catch drops the whole OfferSign note.
                                        itemlyitem.amount = int.Parse(drPNote2LYItem["amount"].ToString());
                                        itemlyitem.num = int.Parse(drPNote2LYItem["num"].ToString());
                                        itemlyitem.total = Convert.ToInt32(drPNote2LYItem["total"]);
                                        itemlyitem.note = drPNote2LYItem["note"].ToString();
                                        itemli.Add(itemlyitem);
                                    }
                                    // Both date texts lose a trailing " 0:00:00" or " 00:00:00",
                                    // so a midnight timestamp shows as its date alone, while any
                                    // other time is kept. id here is the KeyProject_LY id, while
                                    // jobsubmission is the note id.
                                    joborder_shortlist_detail_OfferSign shortlistd = new joborder_shortlist_detail_OfferSign
                                    {
                                        dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                        salaryStructure = dvPNote2LY[0]["Remark"].ToString(),
                                        jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                        annualSalary = Convert.ToInt32(dvPNote2LY[0]["YearMoney"]),
                                        signDate = dvPNote2LY[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = dvPNote2LY[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = drPNoterdv["Type"].ToString(),
                                        id = int.Parse(dvPNote2LY[0]["id"].ToString()),
                                        active = yn,
                                        statusly = drPNoterdv["NoteStatus"].ToString(),
                                        details = itemli,
                                        fee = Convert.ToInt32(dvPNote2LY[0]["ProjectMoney"]),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drPNoterdv["NoteStatus"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            chineseName = GlobalView.GetChineseA0101byA0188(dvPNote2LY[0]["LastUser"].ToString()),
                                            id = int.Parse(dvPNote2LY[0]["LastUser"].ToString())
                                        }
                                    };
                                    ist.Add(shortlistd);
                                    // OfferSign sets the status outright from NoteStatus through
                                    // BMKeyProjectResumeStatusBMToMC, discarding whatever earlier
                                    // notes produced.
                                    shortlisttag.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(drPNoterdv["NoteStatus"].ToString());
                                    // PayFlag was made '' by the select when NULL, so " 业绩分配" is
                                    // appended only for a stored non-empty flag.
                                    if (dvPNote2LY[0]["PayFlag"].ToString() != "")
                                    {
                                        shortlisttag.candidateStatus += " 业绩分配";
                                    }
                                    shortlisttag.candidateType = "OfferSign";
                                }
                            }
                            else if (drPNoterdv["Type"].ToString() == "OfferAssign")
                            {
                                // Looks up KeyLY_Pay1 by the note's FID. With no row, there is no
                                // detail and no status change. In this detail, jobsubmission takes
                                // the FID rather than the note id.
                                sqlQuery = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + drPNoterdv["FID"].ToString();
                                DataView dvPNote2Pay = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                                if (dvPNote2Pay.Count > 0)
                                {
                                    joborder_shortlist_detail_OfferAssign shortlistd = new joborder_shortlist_detail_OfferAssign
                                    {
                                        AssignID = int.Parse(dvPNote2Pay[0]["ID"].ToString()),
                                        jobsubmission = int.Parse(drPNoterdv["FID"].ToString()),
                                        dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                        type = drPNoterdv["Type"].ToString(),
                                        id = int.Parse(drPNoterdv["ID"].ToString()),
                                        AssignMoney = float.Parse(dvPNote2Pay[0]["AssignMoney"].ToString()),
                                        PayStep = int.Parse(dvPNote2Pay[0]["PayStep"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            englishName = shortlisttag.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                            id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                        },
                                    };
                                    ist.Add(shortlistd);
                                    // PayStep 0 to 8 each pick one label. The ifs are independent
                                    // but test the same value, so at most one applies, and any
                                    // other step keeps the bare "业绩分配". Example: PayStep 3 gives
                                    // "业绩分配 已到款".
                                    shortlisttag.candidateStatus = "业绩分配";
                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "0")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 未通知开票";
                                    }

                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "1")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 申请发票";
                                    }

                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "2")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 已开发票";
                                    }

                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "3")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 已到款";
                                    }

                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "4")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 提成分配";
                                    }

                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "5")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 已发放";
                                    }

                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "6")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 退回发票";
                                    }
                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "7")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 退款发票";
                                    }
                                    if (dvPNote2Pay[0]["PayStep"].ToString() == "8")
                                    {
                                        shortlisttag.candidateStatus = "业绩分配 审批驳回";
                                    }

                                    shortlisttag.candidateType = "OfferAssign";
                                }
                            }
                            else if (drPNoterdv["Type"].ToString() == "RecommendC")
                            {
                                // RecommendC reuses the CVSent detail type with the note's Remark.
                                // It sets the fixed status "推荐给顾问", which the Note branch does not
                                // rewrite.
                                joborder_shortlist_detail_CVSent shortlistd = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    type = drPNoterdv["Type"].ToString(),
                                    id = int.Parse(drPNoterdv["ID"].ToString()),
                                    note = drPNoterdv["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    }
                                };
                                ist.Add(shortlistd);
                                // The status and type are set only after the detail was added, so
                                // a failed ModifyUser parse leaves both as they were.
                                shortlisttag.candidateStatus = "推荐给顾问";
                                shortlisttag.candidateType = "RecommendC";
                            }
                            else if (drPNoterdv["Type"].ToString() == "CVSent")
                            {

                                // CVSent uses the wider CVSentMoreField detail, carrying
                                // NoteContent as note and Remark as remark.
                                joborder_shortlist_detail_CVSentMoreField shortlistd = new joborder_shortlist_detail_CVSentMoreField
                                {
                                    jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    type = drPNoterdv["Type"].ToString(),
                                    id = int.Parse(drPNoterdv["ID"].ToString()),
                                    note = drPNoterdv["NoteContent"].ToString(),
                                    remark = drPNoterdv["remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    }
                                };
                                ist.Add(shortlistd);
                                shortlisttag.candidateStatus = "推荐给客户";
                                // The raw NoteStatus text is appended as is, unlike the Note
                                // branch, which maps it through Getjobsubmission_statusValue
                                // first.
                                if (!Convert.IsDBNull(drPNoterdv["NoteStatus"]) && drPNoterdv["NoteStatus"] != null && drPNoterdv["NoteStatus"].ToString() != "")
                                {
                                    shortlisttag.candidateStatus = "推荐给客户 " + drPNoterdv["NoteStatus"].ToString();
                                }
                                shortlisttag.candidateType = "CVSent";
                            }
                            else if (drPNoterdv["Type"].ToString() == "PMCheck")
                            {
                                // PMCheck fills both user names from the row's last-updater name
                                // rather than looking up ModifyUser. Only the id comes from the
                                // note.
                                joborder_shortlist_detail_CVSent shortlistd = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    type = drPNoterdv["Type"].ToString(),
                                    id = int.Parse(drPNoterdv["ID"].ToString()),
                                    note = drPNoterdv["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = shortlisttag.lastUpdate,
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    }
                                };
                                ist.Add(shortlistd);
                                // "PM审核通过" matches none of the Note branch prefixes, so a later
                                // Note leaves it unchanged.
                                shortlisttag.candidateStatus = "PM审核通过";
                                shortlisttag.candidateType = "PMCheck";
                            }
                            else if (drPNoterdv["Type"].ToString() == "Onboard")
                            {
                                // isnull falls back to the server's current date, so a missing
                                // WorkDate2 or TSDate2 shows today's date. There is no row-count
                                // check before the [0] index, so when no KeyProject_LY row has
                                // this ID the access throws, and the catch ends the note without a
                                // detail or status change.
                                sqlQuery = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + drPNoterdv["FID"].ToString();
                                DataView dvPNote2Onboard = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                                string note = "";
                                if (!Convert.IsDBNull(drPNoterdv["Remark"]) && drPNoterdv["Remark"] != null)
                                {
                                    note = drPNoterdv["Remark"].ToString();
                                }
                                // charge, tax and invoice pass through as text. statusobd maps the
                                // ledger's LYStatus through Getjobsubmission_statusValueBMToMC,
                                // while notestatus maps the note's NoteStatus through
                                // BMKeyProjectResumeStatusBMToMC.
                                joborder_shortlist_detail_Onboard shortlistd = new joborder_shortlist_detail_Onboard
                                {
                                    probationDate = dvPNote2Onboard[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    onboardDate = dvPNote2Onboard[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = "Onboard",
                                    id = int.Parse(drPNoterdv["ID"].ToString()),
                                    charge = dvPNote2Onboard[0]["ProjectMoney"].ToString(),
                                    tax = dvPNote2Onboard[0]["tax"].ToString(),
                                    invoice = dvPNote2Onboard[0]["invoice"].ToString(),
                                    statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dvPNote2Onboard[0]["LYStatus"].ToString()),
                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drPNoterdv["NoteStatus"].ToString()),
                                    note = note,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    }
                                };
                                ist.Add(shortlistd);
                                // The status line pairs "入职 " with the note's mapped NoteStatus.
                                // The ledger's own LYStatus only reaches statusobd.
                                shortlisttag.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(drPNoterdv["NoteStatus"].ToString());
                                shortlisttag.candidateType = "Onboard";
                            }
                            else if (drPNoterdv["Type"].ToString() == "RevenueAllocation")
                            {
                                // Finds the KeyProject_LY row through keyly_pay, whose id is the
                                // note's FID. If several rows match, only the first is used.
                                // ProjectMoney fills both invoiceAmount and feeCharge, and the
                                // remaining invoice fields get fixed empty or zero values.
                                sqlQuery = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + drPNoterdv["FID"].ToString() + ")";
                                DataView dvPNote2RevenueAllocation = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                                if (dvPNote2RevenueAllocation.Count > 0)
                                {

                                    joborder_shortlist_detail_Invoice shortlistd = new joborder_shortlist_detail_Invoice
                                    {
                                        joborder = int.Parse(dvPNote2RevenueAllocation[0]["PID"].ToString()),
                                        invoiceAmount = Convert.ToSingle(dvPNote2RevenueAllocation[0]["ProjectMoney"]),
                                        invalidReason = string.Empty,
                                        clientContract = string.Empty,
                                        jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                        candidate = int.Parse(dvPNote2RevenueAllocation[0]["ResumeID"].ToString()),
                                        id = int.Parse(drPNoterdv["ID"].ToString()),
                                        note = "",
                                        paymentReceivedDate = string.Empty,
                                        type = "RevenueAllocation",
                                        dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                        finance = null,
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(drPNoterdv["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString())
                                        },
                                        sentDate = string.Empty,
                                        active = true,
                                        paymentReceived = 0,
                                        lastUpdateDate = drPNoterdv["ModifyDate"].ToString(),
                                        receiver = string.Empty,
                                        estimatepaymentReceivedDate = string.Empty,
                                        feeCharge = Convert.ToSingle(dvPNote2RevenueAllocation[0]["ProjectMoney"]),
                                    };
                                    ist.Add(shortlistd);
                                    // This plain "分配业绩" status can later be refined by a Note
                                    // through its prefix branch.
                                    shortlisttag.candidateStatus = "分配业绩";
                                    shortlisttag.candidateType = "RevenueAllocation";
                                }
                            }
                            else if (drPNoterdv["Type"].ToString() == "Invoice")
                            {
                                // The KeyCusHT_Pay row found by FID is passed whole to
                                // GlobalInvoice.GetInvoiceByDataRowView. Its PID and ResumeID fill
                                // joborder and candidate, and PlanMoney is passed on as text.
                                sqlQuery = "select * from KeyCusHT_Pay where ID=" + drPNoterdv["FID"].ToString();
                                DataView dvPNote2Invoice = _object.ExecuteWithQuery(sqlQuery).Tables[0].DefaultView;
                                if (dvPNote2Invoice.Count > 0)
                                {

                                    joborder_shortlist_detail_Invoice_new shortlistd = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(dvPNote2Invoice[0]["ID"].ToString()),
                                        joborder = int.Parse(dvPNote2Invoice[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                        candidate = int.Parse(dvPNote2Invoice[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(dvPNote2Invoice[0], true, true, true),
                                        PlanMoney = dvPNote2Invoice[0]["PlanMoney"].ToString(),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(drPNoterdv["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString())
                                        }
                                    };
                                    ist.Add(shortlistd);
                                    // The status is set only when a KeyCusHT_Pay row exists;
                                    // otherwise the note changes nothing.
                                    shortlisttag.candidateStatus = "申请发票";
                                    shortlisttag.candidateType = "Invoice";
                                }
                            }
                            else if (drPNoterdv["Type"].ToString() == "Reject")
                            {
                                #region
                                // Reject takes joborder and candidate from the resume row, not
                                // from the note. NoteType becomes rejectValue, and NoteContent
                                // becomes both rejectText and the status line.
                                joborder_shortlist_detail_Reject shortlistd = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(drPNoterdv["ID"].ToString()),
                                    joborder = int.Parse(dvIndex["PID"].ToString()),
                                    jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                    candidate = int.Parse(dvIndex["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    rejectText = drPNoterdv["NoteContent"].ToString(),
                                    rejectValue = drPNoterdv["NoteType"].ToString(),
                                    note = drPNoterdv["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString())
                                    },
                                };
                                ist.Add(shortlistd);
                                // Because the status is the free NoteContent text, a later Note
                                // rewrites it only if that text happens to start with one of the
                                // tested prefixes.
                                shortlisttag.candidateStatus = drPNoterdv["NoteContent"].ToString();
                                shortlisttag.candidateType = "Reject";

                                // A rejected row with MatchFlag 1 and KeyProjectResume status 90
                                // reports status 999 to GetCurrentStatus. The change applies only
                                // to this row, and repeated Reject notes leave it at 999.
                                if (dvIndex["MatchFlag"].ToString() == "1" && status == "90")
                                {
                                    status = "999";
                                }
                                #endregion
                            }
                            else
                            {
                                // Any other note type becomes a plain Shortlist detail, and the
                                // status becomes the Type text itself.
                                joborder_shortlist_detail_Shortlist shortlistd = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(drPNoterdv["ID"].ToString()),
                                    dateAdded = drPNoterdv["ModifyDate"].ToString(),
                                    type = drPNoterdv["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = shortlisttag.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drPNoterdv["ModifyUser"].ToString()),
                                        id = int.Parse(drPNoterdv["ModifyUser"].ToString())
                                    }
                                };
                                ist.Add(shortlistd);
                                // A later Note can refine this raw type text only when it reads
                                // Shortlist or New Shortlist, the only plain type names the Note
                                // branch accepts.
                                shortlisttag.candidateStatus = drPNoterdv["Type"].ToString();
                                shortlisttag.candidateType = "Shortlist";
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // detail is set even when empty, so a pair with no notes reaches the client
                    // with an empty list and no status set by this method.
                    shortlisttag.detail = ist;
                    shortlisttag.active = "true";
                    // LastA0188 was turned into -99 by the select when NULL, so this parse sees a
                    // number for a missing updater.
                    shortlisttag.user = int.Parse(dvIndex["LastA0188"].ToString());
                    // currentStatus uses status as possibly changed to 999 by a Reject note.
                    shortlisttag.currentStatus = GlobalProject.GetCurrentStatus(status);
                    shortlisttag.id = int.Parse(dvIndex["ID"].ToString());
                    shortlisttag.background = dvIndex["background"].ToString();
                    // Only the exact texts "Shortlist" and "New Shortlist" are relabelled here,
                    // after every note has run. A Note processed earlier still sees the
                    // untranslated text, and its branch accepts both forms.
                    if (shortlisttag.candidateStatus == "Shortlist" || shortlisttag.candidateStatus == "New Shortlist")
                    {
                        shortlisttag.candidateStatus = "加入项目";
                    }
                    // The row is added once everything above has finished. A failure in a single
                    // note is caught inside the note loop and does not stop this.
                    morefield.Add(shortlisttag);
                }
                catch (Exception)
                {
                }
            }
            #endregion
            #endregion

            // The default page size was already applied before paging.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // Example: 23 rows with paginate_by 10 give 2.3, rounded up to 3 pages; 20 rows give
            // exactly 2; an empty view gives 0. The rounded double is turned into text and parsed
            // back into an int.
            int jcc1 = int.Parse(System.Math.Ceiling(System.Convert.ToDouble(dv.Count) / System.Convert.ToDouble(queryParams.paginate_by)).ToString());
            // count is the full size of dv, not of results, and pageNumber echoes the requested
            // page even when it lies past the last one. The bucket totals describe job_ID and are
            // independent of dv.
            return new
            {
                pageNumber = queryParams.page,
                count = dv.Count,
                results = morefield,
                ResumeNotifyCount = ResumeNotifyCount,
                CVSentCount = CVSentCount,
                ClientInterviewCount = ClientInterviewCount,
                InterviewCount = InterviewCount,
                OfferCount = OfferCount,
                OnboardCount = OnboardCount,
                RejectCount = RejectCount,
                pageCount = jcc1,
            };
        }
    }
}
