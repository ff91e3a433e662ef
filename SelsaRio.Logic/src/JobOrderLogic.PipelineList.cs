/*
 * Runs a query over KeyProjectResume, ZPResumeInfo and KeyProject and turns one page of its rows
 * into joborder_shortlist objects, each with its note history. The SQL is built only for page 1 or
 * when the ref DataView is null. Its text is shaped by byfilter codes, GlobalView flags, dashboard
 * and pipeline-user modes, user scope and ordering, and the DataView is handed back for later
 * pages. A fresh query may also store its row count in a counter table. Each paged row loads its
 * KeyProjectPRNote rows in ID order, and later notes rewrite the row's status text. Grouped status
 * counts for job_ID fill f1 to f7 of the result.
 */
using System;

using System.Collections.Generic;

using System.Linq;



using SelsaRio.Entity;




using System.Data;

using System.Web;

using SelsaRio.Entity.Basic;

using SelsaRio.Entity.Query;


using System.Runtime.CompilerServices;

using System.Web.Services;

using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Returns an anonymous object with page, count, data, f1 to f7 and pages. The dv parameter
        /// works in both directions: a non-null view with a page above 1 is paged again with no SQL
        /// built or run, and otherwise it is replaced by a new query result. strNowRowCount holds
        /// the last row count this caller wrote to a counter table, and it changes whenever a new
        /// count is written. queryParams.paginate_by is changed in place, so the caller sees the
        /// capped or defaulted page size afterwards.
        /// </summary>
        public object GetAllShortList(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount)
        {
            // td runs every count, select and update in this method, from the permission checks
            // made while the SQL is built to the per-note detail lookups inside the row loop.
            LsDataAccess.TDataAccess td = new LsDataAccess.TDataAccess();
            string sql = "";
            // status carries the current row's KeyProjectResume.Status to
            // GlobalProject.GetCurrentStatus at the end of that row. Reject note handling may swap
            // it for "999" in between, and the read at the top of each row resets it.
            string status = "";
            // ss receives only the rows whose position falls inside the page window, and it
            // becomes the data member of the result.
            List<joborder_shortlist> ss = new List<joborder_shortlist>();
            // Caps the page size before anything else uses it, so a request for 500 rows per page
            // becomes 200. A value of 0 passes this check and becomes 10 further down, and
            // pipeline-user mode later overrides whatever is left with 100.
            if (queryParams.paginate_by > 200)
            {
                queryParams.paginate_by = 200;
            }
            // The whole SQL build and query run only when there is no view yet or page 1 is asked
            // for. On a later page with a view from an earlier call this block is skipped, the old
            // rows are paged again, and the counter writes below are skipped too, because they
            // test the same condition.
            if (dv == null || queryParams.page == 1)
            {
                // Base select used by most branches. The row loop and
                // GlobalCandidate.GetBasicCandidateByDataRowViewForShortListHaveA0124 read these
                // aliases, and isnull supplies the defaults they parse, such as PID 0, LastA0188
                // -99, CVType 1 and F4ID 0. The closing "where 1=1" lets every later filter be
                // appended as " and ...", and the customertype branch finds and replaces this
                // exact text.
                sql = "select isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                    + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                    + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                    + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                    + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                    + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                    + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                    + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                    + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                    + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=1 ";
                // A zero byfilter keeps the base text. The codes listed below choose one of four
                // select texts, and any other nonzero code also keeps the base text.
                if (queryParams.byfilter != 0)
                {
                    //2017-03-29 V4.80 增加-8885（PM审核）
                    //2018-04-26 V4.90 增加-88867(分配业绩)
                    if (queryParams.byfilter == -8883 || queryParams.byfilter == -8884 || queryParams.byfilter == -8885 || queryParams.byfilter == -8886 || queryParams.byfilter == -88867 || queryParams.byfilter == -8887
                        || queryParams.byfilter == -88826 || queryParams.byfilter == -8888 || queryParams.byfilter == -8889 || queryParams.byfilter == -88891 || queryParams.byfilter == -88868 || queryParams.byfilter == -88892)
                    {
                        // -8883 and the final else assign the same text as the base select above,
                        // so for them sql does not change. Only -88826 and -8887 build a different
                        // FROM clause.
                        if (queryParams.byfilter == -8883)
                        {
                            sql = "select isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                                        + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                                        + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                                        + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                                        + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                                        + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                                        + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                                        + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                                        + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                                        + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=1 ";
                        }
                        //推荐给PM 增加过滤条件表关联
                        else if (queryParams.byfilter == -88826)
                        {
                            // Joins KeyProjectPRNote on both PID and RID and keeps rows whose note
                            // of type 'cvpm' was written by the current user. -88826 is not in the
                            // later quick-filter list, so it goes on through the dashboard,
                            // pipeline-user or default branch below.
                            sql = "select isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                                        + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                                        + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                                        + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                                        + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                                        + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                                        + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                                        + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                                        + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                                        + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume "
                                        + "inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID "
                                        + "inner join KeyProjectPRNote on KeyProjectResume.pid=KeyProjectPRNote.pid and KeyProjectResume.rid=KeyProjectPRNote.rid where KeyProjectPRNote.modifyuser="
                                        + user.UserID+" and KeyProjectPRNote.type='cvpm' ";
                        }
                        else if (queryParams.byfilter == -8887)
                        {
                            // Uses the same join as -88826, but for notes of type 'cvsent' written
                            // by the current user, and only for resume rows whose RejectStatus is
                            // null.
                            sql = "select isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                                        + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                                        + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                                        + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                                        + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                                        + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                                        + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                                        + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                                        + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                                        + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume "
                                        + "inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID "
                                        + "inner join KeyProjectPRNote on KeyProjectResume.pid=KeyProjectPRNote.pid and KeyProjectResume.rid=KeyProjectPRNote.rid "
                                        + "where KeyProjectResume.RejectStatus is null and KeyProjectPRNote.modifyuser="
                                        + user.UserID + " and KeyProjectPRNote.type='cvsent' ";
                        }
                        else
                        {
                            sql = "select isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                                        + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                                        + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                                        + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                                        + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                                        + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                                        + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                                        + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                                        + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                                        + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=1 ";
                        }
                    }
                }
                //是否BJ、用户组是否可以查看所有
                if (GlobalView.GetBJShortListFlagParam() == "1" && user.UserID != -99 && queryParams.pid != 0)
                {
                    // The BJ clause is added only when this count is exactly "1", which happens
                    // when project pid exists with PStatus '0'. For any other project no clause is
                    // added, and the else branches below are not tried, because this branch has
                    // already been entered.
                    string projectSql = "select count(1) from KeyProject where ID=" + queryParams.pid + " and PStatus='0'";
                    if (td.ExecuteScalar(projectSql).ToString() == "1")
                    {
                        // Keeps a row when any one of these holds: status '1'; CVSentUser or
                        // LastA0188 is the current user or a person matched by
                        // TWebUser.GetTableFilter for A01; RejectStatus is non-empty; or the
                        // status is in the listed set. GetTableFilter is called once for each user
                        // column it restricts.
                        sql = sql + "  and (KeyProjectResume.status='1' or CVSentUser=" + user.UserID + " or CVSentUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or LastA0188=" + user.UserID + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(RejectStatus,'')<>'' or KeyProjectResume.status in ('91','89','84','8','88','92','90') ) ";
                    }
                }
                //是否只有主要顾问已处理
                else if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99 && queryParams.pid != 0)
                {
                    // Counts the current user's KeyProjectGroup entries on this project whose type
                    // is one of the two listed labels. With none, the user sees only rows where
                    // they are LastA0188. A NULL type is compared as '' through isnull and matches
                    // neither label.
                    string groupSql = "select count(1) from keyprojectgroup where pid=" + queryParams.pid + " and A0188=" + user.UserID + " and isnull(type,'') in ('Main Consultant','主要顾问')";
                    if (td.ExecuteScalar(groupSql).ToString() == "0")
                    {
                        //非主要顾问
                        sql = sql + " and KeyProjectResume.LastA0188=" + user.UserID + " ";
                    }
                }
                //管线权限
                else if (GlobalView.GetPipelineRightFlagParam() == "1" && user.UserID != -99 && queryParams.pid == 0)
                {
                    // With the pipeline-right flag on and no project id, codes -8888 and -888899
                    // are narrowed to rows last handled by the current user.
                    if (queryParams.byfilter == -8888 || queryParams.byfilter == -888899)
                    {
                        //管线层级决定了团队管线是否显示不是自己的简历，由于团队管线代码走不到下面共用的代码，所以这里还是要user.UserID != -99
                        if (user.UserID != -99)
                            sql = sql + " and KeyProjectResume.LastA0188=" + user.UserID + " ";
                    }
                    if (GlobalView.GetBJShortListFlagParam() == "1" && user.UserID != -99)
                    {
                        // Inside this branch pid is already 0, because the outer condition
                        // requires it, so this test always passes and the clause is added whenever
                        // the BJ flag is on. The clause is the project-level BJ clause above
                        // without its RejectStatus and status-list alternatives, and with its
                        // columns qualified by KeyProjectResume.
                        if (queryParams.pid == 0)
                        {
                            sql = sql + " and (KeyProjectResume.status='1' or KeyProjectResume.CVSentUser=" + user.UserID + " or KeyProjectResume.CVSentUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or KeyProjectResume.LastA0188=" + user.UserID + " or KeyProjectResume.LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) ";
                        }
                    }
                }
                else
                {
                    //BJ 过滤
                    if (GlobalView.GetBJShortListFlagParam() == "1" && user.UserID != -99)
                    {
                        // This else is reached with the BJ flag on and a user id other than -99
                        // only when pid is 0, since a nonzero pid would have taken the first
                        // branch. In that case this test passes as well.
                        if (queryParams.pid == 0)
                        {
                            sql = sql + " and (KeyProjectResume.status='1' or KeyProjectResume.CVSentUser=" + user.UserID + " or KeyProjectResume.CVSentUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or KeyProjectResume.LastA0188=" + user.UserID + " or KeyProjectResume.LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) ";
                        }
                    }
                }

                //过滤只有项目进展、管道记录数、管道当前记录数的需要处理
                if (queryParams.byfilter == -8883 || queryParams.byfilter == -8884 || queryParams.byfilter == -8885 || queryParams.byfilter == -8886 || queryParams.byfilter == -88867|| queryParams.byfilter == -8887
                        || queryParams.byfilter == -8888 || queryParams.byfilter == -8889 || queryParams.byfilter == -88891 || queryParams.byfilter == -88892)
                {
                    // This list is the earlier select list without -88826 and -88868, so those two
                    // codes fall through to the branches below instead of getting the quick filter
                    // and project scope here.
                    string cStatus = "";
                    cStatus = GetPipelineQuickFilter(queryParams);
                    // GetPipelineQuickFilter's condition is wrapped in parentheses so that any OR
                    // inside it stays grouped. An empty or blank condition becomes 1=1, so the
                    // appended " and (...)" is never left with empty parentheses.
                    if (cStatus.Trim() == "") { cStatus = "1=1"; }
                    sql = sql + " and (" + cStatus + ") ";

                    //团队管线之类的记录要走管线权限
                    if (user.UserID != -99)
                    {
                        // Project scope: a row stays when its project has the current user in
                        // KeyProjectGroup, has a group member matched by TWebUser.GetTableFilter
                        // other than -99, was created by the user or by such a person, or has
                        // Share set to 1. User -99 gets no scope clause.
                        sql = sql + " and KeyProjectResume.PID in ( select id from keyproject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") " +
                                    " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) " +
                                    " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                    }
                }
                else if (queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                {
                    //仪表盘统计时CV的top 10
                    sql = "select top 10 isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                    + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                    + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                    + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                    + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                    + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                    + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                    + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                    + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                    + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=1 ";
                    //仪表盘由于项目进展查看不到项目
                    string fromDashboardStatus = "";
                    // Dashboard mode discards everything appended so far, including the BJ and
                    // main-consultant clauses, and restarts from a top 10 copy of the base select.
                    // Only the quick filter and the user checks below apply to it. The ordering is
                    // appended later, so the ten rows are the first ten of that ordering.
                    fromDashboardStatus = GetPipelineQuickFilter(queryParams);
                    if (fromDashboardStatus.Trim() == "") { fromDashboardStatus = "1=1"; }
                    sql = sql + " and (" + fromDashboardStatus + ") ";

                    // For user -99 the dashboard query keeps only the quick filter, with no
                    // project scope and no offer restriction.
                    if (user.UserID != -99)
                    {
                        //简历查看权利修改
                        if (GlobalView.GetOfferReportFlagParam() == "1" && user.UserID != -99)
                        {
                            // With the offer-report flag on, a non-empty OfferSignStart or a
                            // cStatus of "Onboard" appends 1=2, so the query returns no rows
                            // whatever is appended after it. Because && binds tighter than ||, the
                            // test reads as those two alternatives.
                            if (queryParams.OfferSignStart != null && queryParams.OfferSignStart != "" || (queryParams.cStatus != null && queryParams.cStatus == "Onboard"))
                            {
                                //控制签署offer明细显示的数据都是自己的
                                sql += " and 1=2 ";
                            }
                        }
                        //OfferList下钻查询人员数据时，整理查询条件
                        if (GlobalView.GetOfferListLookFlagParam() == "1" && ((queryParams.OfferSignStart != null && queryParams.OfferSignStart != "") || (queryParams.cStatus != null && queryParams.cStatus == "Onboard")))
                        {
                            //根据人员查询出简历信息
                            sql += " and KeyProjectResume.RID in (select resumeid from keyproject_ly where lastuser=" + user.UserID + " or lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                        }
                        else
                        {
                            // Without the offer-list flag, or without those drill-down parameters,
                            // the dashboard query gets the same project scope as the quick-filter
                            // branch above.
                            sql = sql + " and KeyProjectResume.PID in ( select id from keyproject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID
                                + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and "
                                + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                        }
                    }
                }
                else if (queryParams.fromPipelineUser != null && queryParams.fromPipelineUser == "true")
                {
                    //仪表盘限制时间最近一年的
                    if (queryParams.fromPipelineUserID != null)
                    {
                        // A null or zero user id leaves sql as it was built before this branch,
                        // with no quick filter or project scope added. The page size is still
                        // forced to 100 later.
                        if (queryParams.fromPipelineUserID != 0)
                        {
                            // Replaces the query with a top 100 list for one person: projects with
                            // PStatus '0', a null RejectStatus, and a LastUpdateDate from one year
                            // back at 00:00:01 up to today at 23:59:59. The column that must equal
                            // fromPipelineUserID depends on the status group: CVSentUser for 4 and
                            // 45, InterviewUser for the second group, LYUser for 68, 7, 77 and 78.
                            // Rows in any other status are not returned.
                            sql = "select top 100 isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                            + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                            + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                            + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                            + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                            + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                            + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                            + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                            + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                            + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where "
                            + " KeyProject.PStatus='0' and KeyProjectResume.RejectStatus is null and KeyProjectResume.LastUpdateDate between '" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and "
                            + "( (KeyProjectResume.Status in ('4','45') and KeyProjectResume.CVSentUser" + "=" + queryParams.fromPipelineUserID + ") or (KeyProjectResume.Status in ('5','51','52','53','56','58','60','63','65','66') and KeyProjectResume.InterviewUser" + "=" + queryParams.fromPipelineUserID + ") "
                            + "or (KeyProjectResume.Status in ('68','7', '77','78') and KeyProjectResume.LYUser" + "=" + queryParams.fromPipelineUserID + ") ) ";

                            // When a user other than -99 asks for someone else's list, that person
                            // must pass the viewer's TWebUser.GetTableFilter. Asking for one's own
                            // list skips the check.
                            if (user.UserID != -99 && user.UserID != queryParams.fromPipelineUserID)
                            {
                                string sql2 = "";

                                // Runs the viewer's filter against the A01 row of the person whose
                                // list is asked for. A count of "0" means that person is outside
                                // the filter.
                                sql2 = "select count(1) from A01 where A0188=" + queryParams.fromPipelineUserID + " and " + TWebUser.GetTableFilter("", "A01", user.UserID);

                                if (td.ExecuteScalar(sql2).ToString() == "0")
                                {
                                    // The replacement keeps the same column list, so every alias
                                    // the row loop reads still exists, but "where 1=2" returns no
                                    // rows. The ordering and the optional CV-sent columns are
                                    // still added, and the query runs normally.
                                    sql = "select top 10 isnull(KeyProject.IsToPMStep,0) IsToPMStep,isnull(ZPResumeInfo.A0124,'') A0124,"
                                    + "isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,"
                                    + "isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,"
                                    + "isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,"
                                    + "isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,"
                                    + "ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,"
                                    + "isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                                    + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,"
                                    + "isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,"
                                    + "isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=2 ";
                                }

                            }
                        }
                    }
                }
                else
                {
                    //管线的当前管线，按状态处理，和左边状态表关联，不要已经自动过滤了
                    string cStatus = "";
                    // Default branch. The quick filter applies here to every remaining query
                    // shape, including -88826, -88868, -88852 and a zero byfilter.
                    cStatus = GetPipelineQuickFilter(queryParams);
                    if (cStatus.Trim() == "") { cStatus = "1=1"; }
                    sql = sql + " and (" + cStatus + ") ";


                    // Customer mode first refreshes KeyCustomer.OutCVCnt with the number of
                    // KeyPR_Recommend rows for all of that customer's projects. This write happens
                    // on every fresh query in this mode, before any row is read.
                    if (queryParams.customertype != null && queryParams.customertype == "yes")
                    {
                        //高端管线和BJ管线的count不一样
                        int customerId = Convert.ToInt32(queryParams.customerid);
                        string countSql = "select count(1) from KeyPR_Recommend where PID in (select ID from KeyProject where PCustomer=" + customerId + ")";
                        // The count query text is replaced by an update that embeds the count, so
                        // td runs two statements here: first the scalar count, then this update.
                        countSql = "update KeyCustomer set OutCVCnt=" + td.ExecuteScalar(countSql).ToString() + " where ID=" + customerId + "";
                        td.ExecuteNonQuery(countSql);
                        // Turns "where 1=1" into an inner join on KeyPR_Recommend plus a customer
                        // filter. The quick filter appended just before then follows the new
                        // WHERE; for customer 7 the text reads "... where keyproject.pcustomer=7
                        // and (cond)".
                        sql = sql.Replace("where 1=1", "inner join KeyPR_Recommend on KeyPR_Recommend.pid=KeyProject.id and KeyPR_Recommend.rid=keyprojectresume.rid where keyproject.pcustomer=" + customerId + "");


                        if (user.UserID != -99)
                        {
                            // The same project scope as elsewhere, written against KeyProject
                            // directly instead of through a PID subquery, because KeyProject is
                            // already joined in this query.
                            sql = sql + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + user.UserID
                            + ") or KeyProject.ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or KeyProject.PCreater=" + user.UserID + " or KeyProject.PCreater in (select A0188 from A01 where A0188!=-99 and "
                            + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1) ";
                        }

                        //是否只有主要顾问已处理
                        if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99)
                        {
                            // Unlike the project-level check above, this does not look up
                            // main-consultant membership. With the flag on, any user other than
                            // -99 sees only the rows where they are LastA0188.
                            sql = sql + " and KeyProjectResume.LastA0188=" + user.UserID + " ";
                        }

                    }
                    else
                    {
                        //非管理员
                        if (user.UserID != -99 && queryParams.cStatus == null && queryParams.byfilter == 0)
                        {
                            // Scope is added only for users other than -99 with no cStatus and a
                            // zero byfilter. With cvproject "yes" it is added only when the
                            // CV-project flag is on, so with that flag off this query has no
                            // project scope. Any other cvproject value always gets it.
                            if (queryParams.cvproject != null && queryParams.cvproject == "yes")
                            {
                                if (GlobalView.GetCVProjectFlagParam() == "1")
                                {
                                    // The quick-filter condition appears both outside and inside
                                    // the keyproject subquery, so whatever GetPipelineQuickFilter
                                    // returns must be valid SQL in both places.
                                    sql = sql + " and KeyProjectResume.PID in ( select id from keyproject where (" + cStatus + ") and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID
                                                + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and "
                                                + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                                }
                            }
                            else
                            {
                                sql = sql + " and KeyProjectResume.PID in ( select id from keyproject where (" + cStatus + ") and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID
                                            + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and "
                                            + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                            }

                        }
                    }
                }

                // Each recognized key adds one ORDER BY, and the key with and without a leading
                // "-" sort the same column in opposite directions. Some keys sort by a code column
                // rather than by display text: lastUpdate by the LastA0188 id, pname by PID and
                // shortlist_count by LastRemark.
                if (queryParams.ordering != null && queryParams.ordering != "")
                {
                    if (queryParams.ordering == "-lastUpdateDate")
                    {
                        sql = sql + " order by KeyProjectResume.lastUpdateDate desc";
                    }
                    else if (queryParams.ordering == "lastUpdateDate")
                    {
                        sql = sql + " order by KeyProjectResume.lastUpdateDate ";
                    }
                    else if (queryParams.ordering == "-currentStatus")
                    {
                        sql = sql + " order by keyprojectresume.Status desc ";
                    }
                    else if (queryParams.ordering == "currentStatus")
                    {
                        sql = sql + " order by keyprojectresume.Status ";
                    }
                    else if (queryParams.ordering == "-candidate.annualSalary")
                    {
                        // The salary and birth-date keys sort by the A01099 and A0103 aliases,
                        // which isnull has already set to 0 and '' for missing values. Missing
                        // salaries therefore sort as 0, and missing dates as empty text.
                        sql = sql + " order by A01099 desc ";
                    }
                    else if (queryParams.ordering == "candidate.annualSalary")
                    {
                        sql = sql + " order by A01099 ";
                    }
                    else if (queryParams.ordering == "-candidate.company.name")
                    {
                        sql = sql + " order by ZPResumeInfo.F4 desc ";
                    }
                    else if (queryParams.ordering == "candidate.company.name")
                    {
                        sql = sql + " order by ZPResumeInfo.F4 ";
                    }
                    else if (queryParams.ordering == "-lastUpdate")
                    {
                        sql = sql + " order by LastA0188 desc ";
                    }
                    else if (queryParams.ordering == "lastUpdate")
                    {
                        sql = sql + " order by LastA0188 ";
                    }
                    else if (queryParams.ordering == "-candidate.chineseName")
                    {
                        sql = sql + " order by ZPResumeInfo.A0101 desc ";
                    }
                    else if (queryParams.ordering == "candidate.chineseName")
                    {
                        sql = sql + " order by ZPResumeInfo.A0101 ";
                    }
                    else if (queryParams.ordering == "-candidate.current.title")
                    {
                        sql = sql + " order by ZPResumeInfo.A0206 desc ";
                    }
                    else if (queryParams.ordering == "candidate.current.title")
                    {
                        sql = sql + " order by ZPResumeInfo.A0206 ";
                    }
                    else if (queryParams.ordering == "-candidate.dateOfBirth")
                    {
                        sql = sql + " order by A0103 desc ";
                    }
                    else if (queryParams.ordering == "candidate.dateOfBirth")
                    {
                        sql = sql + " order by A0103 ";
                    }
                    else if (queryParams.ordering == "-candidate.tags")
                    {
                        sql = sql + " order by A9901 desc ";
                    }
                    else if (queryParams.ordering == "candidate.tags")
                    {
                        sql = sql + " order by A9901 ";
                    }
                    else if (queryParams.ordering == "-condidate.mobile")
                    {
                        sql = sql + " order by ZPResumeInfo.A0118 desc ";
                    }
                    else if (queryParams.ordering == "condidate.mobile")
                    {
                        sql = sql + " order by ZPResumeInfo.A0118 ";
                    }
                    else if (queryParams.ordering == "-candidate.email")
                    {
                        sql = sql + " order by ZPResumeInfo.A0122 desc ";
                    }
                    else if (queryParams.ordering == "candidate.email")
                    {
                        sql = sql + " order by ZPResumeInfo.A0122 ";
                    }
                    else if (queryParams.ordering == "-candidate.location.name")
                    {
                        sql = sql + " order by ZPResumeInfo.A0112 ";
                    }
                    else if (queryParams.ordering == "candidate.location.name")
                    {
                        sql = sql + " order by ZPResumeInfo.A0112 desc ";
                    }
                    else if (queryParams.ordering == "-shortlist_count")
                    {
                        sql = sql + " order by LastRemark desc ";
                    }
                    else if (queryParams.ordering == "shortlist_count")
                    {
                        sql = sql + " order by LastRemark ";
                    }
                    else if (queryParams.ordering == "-pname")
                    {
                        sql = sql + " order by KeyProjectResume.PID desc ";
                    }
                    else if (queryParams.ordering == "pname")
                    {
                        sql = sql + " order by KeyProjectResume.PID ";
                    }
                    else if (queryParams.ordering == "-background")
                    {
                        sql = sql + " order by KeyProjectResume.background ";
                    }
                    else if (queryParams.ordering == "background")
                    {
                        sql = sql + " order by KeyProjectResume.background desc ";
                    }
                    else
                    {
                        // An unknown key falls back to newest-first by lastUpdateDate, the same
                        // order an empty key gets.
                        sql = sql + " order by KeyProjectResume.lastUpdateDate desc";
                    }

                }
                else
                {
                    sql = sql + " order by KeyProjectResume.lastUpdateDate desc";
                }

                //管线修改
                if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                {
                    // Inserts two CV-sent columns after the leading "select", or after
                    // "select top N" in the forms that have it.
                    int selectLen = sql.StartsWith("select top ") ? sql.IndexOf(' ', 11) : 6;
                    // Worked example: for "select top 10 isnull(...", IndexOf(' ', 11) starts at
                    // the "1" and finds the space after "10" at index 13, so the columns go in
                    // after "select top 10". A plain "select ..." uses 6. The inserted text starts
                    // with a space and ends with a comma, so it sits directly before the first
                    // original column.
                    sql = sql.Substring(0, selectLen) + " datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate,isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser," + sql.Substring(selectLen, sql.Length - selectLen);
                }
                // The result's default view goes back to the caller through the ref parameter,
                // which is how a later page reuses these rows without another query.
                dv = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }

            // Uses the same test as the query block, so counts are written only for a query that
            // was just run.
            if (dv == null || queryParams.page == 1)
            {
                //加上数量统计的处理
                if (queryParams.QuickFilterMasterID == 0)
                {
                    // Each code writes dv.Count into one column of the current user's row:
                    // personal codes into KeyPipelineCount, team codes into KeyPipelineTeamCount.
                    // Pairs: -8883/-888399 F1, -8884/-888499 F2, -8885/-888599 F3, -8886/-888699
                    // F4, -88867/-8886799 F47, -8887/-888799 F5, -8888/-888899 F6, -8889/-888999
                    // F7, -88852/-8885299 F9, -88826/-888261 F10, -88891/-8889199 F71,
                    // -88892/-8889299 F72.
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -88826 || queryParams.byfilter == -8886
                            || queryParams.byfilter == -88867 || queryParams.byfilter == -8885 || queryParams.byfilter == -88852 || queryParams.byfilter == -8884 || queryParams.byfilter == -8883
                            || queryParams.byfilter == -888999 || queryParams.byfilter == -888899 || queryParams.byfilter == -888799 || queryParams.byfilter == -888261|| queryParams.byfilter == -888699 || queryParams.byfilter == -8886799 || queryParams.byfilter == -888599 || queryParams.byfilter == -8885299 || queryParams.byfilter == -888499 || queryParams.byfilter == -888399
                            || queryParams.byfilter == -88891 || queryParams.byfilter == -8889199 || queryParams.byfilter == -88892 || queryParams.byfilter == -8889299)
                    {
                        if (queryParams.byfilter == -8889)
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                // The write is skipped when the count equals the caller's last
                                // written value. With strNowRowCount "12" and 12 rows, nothing is
                                // sent; with 15 rows, F7 becomes 15 and strNowRowCount becomes
                                // "15". Every block below follows the same guard-and-update
                                // pattern.
                                sql = "update KeyPipelineCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                // strNowRowCount is a single value for all codes. After a switch
                                // to another code, the first fresh query writes its count unless
                                // that count happens to equal the previous code's count.
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888999)
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -88891)
                        {
                            //更新个人的（当前管线new）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F71=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8889199)
                        {
                            //更新个人的（团队管线new）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F71=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -88892)
                        {
                            //更新个人的（当前管线成功率new）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F72=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8889299)
                        {
                            //更新个人的（团队管线成功率new）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F72=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8888)
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888899)
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8887))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -88826))
                        {
                            //更新个人的（当前管线推荐给PM）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                // -88826 counts the rows of its own query with the
                                // KeyProjectPRNote join, so F10 receives the number of rows that
                                // join produced.
                                sql = "update KeyPipelineCount set F10=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -888261))
                        {
                            //更新个人的（团队管线推荐给PM）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F10=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -888799))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8886))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -888699))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -88867))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F47=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8886799))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F47=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8885))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -88852))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                // -88852 has no select text of its own above, so F9 receives the
                                // row count of the base query as shaped by the later branches.
                                sql = "update KeyPipelineCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -888599))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8885299))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8884))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -888499))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -8883))
                        {
                            //更新个人的（当前管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if ((queryParams.byfilter == -888399))
                        {
                            //更新个人的（团队管线）
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                sql = "update KeyPipelineTeamCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                td.ExecuteNonQuery(sql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }
                }
                else
                {
                    // With a quick-filter master id, the counter tables are left alone and the
                    // count goes to that QuickFilterMaster row, restricted to QType 33. This write
                    // has no strNowRowCount guard and runs on every fresh query.
                    sql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where id=" + queryParams.QuickFilterMasterID + " and QType=33";
                    td.ExecuteNonQuery(sql);
                }
            }

            // counter starts at the full row count and becomes the count member of the result. In
            // the final-interview views it drops by one for each row without the final mark.
            int counter = dv.Count;
            // Pipeline-user mode ignores the requested size and pages by 100. This comes after the
            // 200 cap, so this value wins.
            if (queryParams.fromPipelineUser != null && queryParams.fromPipelineUser == "true")
            {
                //按照需求，仪表盘记录数少点
                queryParams.paginate_by = 100;
            }
            // A size of 0 would leave the window empty and make the page count below divide by
            // zero, so it becomes 10 here.
            if (queryParams.paginate_by == 0)
                queryParams.paginate_by = 10;
            int begin = 0, end = 0, cc = 0;
            // The window is 1-based and inclusive: page 3 with 20 per page gives end 60 and begin
            // 41. Page 0 gives end 0, so no row is kept.
            end = queryParams.page * queryParams.paginate_by;
            begin = end - queryParams.paginate_by + 1;
            cc = 0;
            // The same final-interview test is applied again after the row is built, and rows
            // without the final mark are dropped at that point.
            bool finalFilter = queryParams.byfilter == -88867 || queryParams.byfilter == -8886799 || (queryParams.cStatus != null && queryParams.cStatus == "FinalInterview");

            foreach (DataRowView rev in dv)
            {
                try
                {
                    // cc is the 1-based position of the row in the result. Rows before begin are
                    // skipped, and the loop stops after end, except in the final-interview views,
                    // where every row is checked and the window is applied after filtering.
                    cc++;
                    if (cc < begin && !finalFilter)
                    {
                        continue;
                    }
                    else
                    {
                        if (cc > end && !finalFilter)
                        {
                            break;
                        }
                    }

                    // status is read from the row here, before any note can change it.
                    status = rev["Status"].ToString();
                    joborder_shortlist s = new joborder_shortlist();
                    // The PID parse relies on the select's isnull default, which returns 0 rather
                    // than NULL for a missing PID.
                    s.pid = int.Parse(rev["PID"].ToString());
                    s.pname = rev["PName"].ToString();
                    s.ispm = rev["IsToPMStep"].ToString();
                    s.customerid = int.Parse(rev["PCustomer"].ToString());
                    s.customername = rev["PCustomerName"].ToString();
                    // This display name is reused as englishName in most of the note details
                    // below.
                    s.lastUpdate = GlobalView.GetChineseA0101byA0188(rev["LastA0188"].ToString());
                    s.dateAdded = rev["LastDate"].ToString();
                    // GlobalCandidate builds the candidate from the same row view, and the current
                    // user id is passed along with it.
                    s.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortListHaveA0124(rev, user.UserID);

                    //顾问项目退回我之后时间不更新的问题
                    //LastUpdateDate在项目交接回来或者项目退回来后一定会更新，所以取值应该和LastDate一致
                    if (!Convert.IsDBNull(rev["lastUpdateDate"]) && rev["lastUpdateDate"] != null && rev["lastUpdateDate"].ToString() != "")
                    {
                        s.lastUpdateDate = rev["lastUpdateDate"].ToString();

                        // Both the raw value and the text that GlobalCandidate.FormatA0117
                        // produces from it are kept.
                        s.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(rev["lastUpdateDate"].ToString()); ;
                    }
                    else
                    {
                        // A missing date gives empty strings, so both fields are set on every
                        // path.
                        s.lastUpdateDate = "";
                        s.lastUpdateDateFormatText = "";
                    }



                    // rr collects the detail objects of every note type in one list, which becomes
                    // s.detail once all notes are handled.
                    List<i_joborder_shortlist_detail> rr = new List<i_joborder_shortlist_detail>();
                    // Notes come back in ascending ID order. Each note may overwrite
                    // s.candidateStatus and s.candidateType, so the last qualifying note decides
                    // them. isnull supplies numeric defaults that the int.Parse calls below rely
                    // on, such as interviewround 1, interviewer 0 and ModifyUser 0.
                    sql = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,"
                            + "isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,"
                            + "isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,"
                            + "isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta from KeyProjectPRNote "
                            + "where PID=" + rev["PID"].ToString() + " and RID=" + rev["RID"].ToString() + " order by KeyProjectPRNote.ID ";

                    // noteView is used twice: first filtered for the offer check, then walked in
                    // full.
                    DataView noteView = td.ExecuteWithQuery(sql).Tables[0].DefaultView;


                    //修正项目hiden项目第一轮推荐结果显示
                    if (GlobalView.GetProjectOfferHideFlagParam() == "1" && user.UserID != -99)
                    {
                        // With the offer-hide flag on, a row is dropped when its first OfferSign
                        // note in status 7 or 68 was written by someone else. This continue comes
                        // before the final-interview bookkeeping, so cc and counter are not
                        // reduced and the row still takes a slot in the page window.
                        noteView.RowFilter = "Type='OfferSign' and NoteStatus in ('7','68')";
                        if (noteView.Count > 0)
                        {
                            if (noteView[0]["ModifyUser"].ToString() != user.UserID.ToString())
                            {
                                continue;
                            }
                        }
                        // Resets the filter so that the loop below sees every note again. Without
                        // it, only the offer notes would be processed.
                        noteView.RowFilter = "1=1";
                    }

                    // Each note is handled inside its own try, so a note that fails to parse does
                    // not stop the remaining notes of the same row.
                    foreach (DataRowView vv in noteView)
                    {
                        try
                        {
                            //过滤分配后产生的顾问数据
                            if (vv["Type"].ToString() == "LYRevenueAllocation")
                            {
                                // Notes of this type add no detail and leave the status text
                                // unchanged.
                                continue;
                            }

                            bool fff = true;
                            // Only an active value of "0" marks a note inactive; the select has
                            // already turned a NULL active into 1.
                            if (vv["active"].ToString() == "0")
                            {
                                fff = false;
                            }
                            // Example: round 2 with NoteStatus "Final" and a non-empty
                            // InterviewStatus gives "客户面试:第2轮 终试 " followed by the text from
                            // GlobalProject.InterviewStatusFormat. An inactive note uses the
                            // "作废(...)" form of the round text, and the same suffixes are appended
                            // after it.
                            if (vv["Type"].ToString() == "ClientInterview")
                            {
                                if (!fff)
                                {
                                    s.candidateStatus = "作废(客户面试:第" + vv["interviewround"].ToString() + "轮)";
                                }
                                else
                                {
                                    s.candidateStatus = "客户面试:第" + vv["interviewround"].ToString() + "轮";
                                }

                                int isfin = 0;
                                if (!Convert.IsDBNull(vv["NoteStatus"]) && vv["NoteStatus"] != null && vv["NoteStatus"].ToString() == "Final")
                                {
                                    // isfin goes into the detail's final field. The " 终试" suffix
                                    // is the mark the final-interview filter looks for later.
                                    isfin = 1;
                                    s.candidateStatus = s.candidateStatus + " 终试";
                                }
                                if (!Convert.IsDBNull(vv["InterviewStatus"]) && vv["InterviewStatus"] != null && vv["InterviewStatus"].ToString().Trim() != "")
                                {
                                    s.candidateStatus = s.candidateStatus + " " + GlobalProject.InterviewStatusFormat(vv["InterviewStatus"].ToString());
                                }
                                string feedback = "";
                                if (!Convert.IsDBNull(vv["InterviewRemark"]) && vv["InterviewRemark"] != null)
                                {
                                    feedback = vv["InterviewRemark"].ToString();

                                }
                                string contact = "";
                                if (!Convert.IsDBNull(vv["NoteDate"]) && vv["NoteDate"] != null)
                                {
                                    contact = vv["NoteDate"].ToString();
                                }
                                string address = "";
                                if (!Convert.IsDBNull(vv["NoteContent"]) && vv["NoteContent"] != null)
                                {
                                    address = vv["NoteContent"].ToString();
                                }

                                // In this detail, jobsubmission and id both take the note ID.
                                joborder_shortlist_detail_ClientInterview detail = new joborder_shortlist_detail_ClientInterview
                                {
                                    jobsubmission = int.Parse(vv["ID"].ToString()),
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    type = vv["Type"].ToString(),
                                    customInterviewer = vv["customInterviewer"].ToString(),
                                    active = fff,
                                    interviewer = int.Parse(vv["interviewer"].ToString()),
                                    round = int.Parse(vv["interviewround"].ToString()),
                                    date = vv["interviewdate"].ToString(),
                                    delta = int.Parse(vv["interviewdelta"].ToString()),
                                    id = int.Parse(vv["ID"].ToString()),
                                    note = vv["Remark"].ToString(),
                                    InterviewStatus = vv["InterviewStatus"].ToString(),
                                    final = isfin,
                                    kpiuser = int.Parse(vv["ModifyUser"].ToString()),
                                    feedback = feedback,
                                    contact = contact,
                                    address = address,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                                s.candidateType = "ClientInterview";

                            }
                            else if (vv["Type"].ToString() == "Note")
                            {
                                //谷歌日志有items了
                                List<joborder_shortlist_detail_Note_item> items = new List<joborder_shortlist_detail_Note_item>();
                                // A plain Note carries its text as a single item built from
                                // NoteContent.
                                joborder_shortlist_detail_Note_item item = new joborder_shortlist_detail_Note_item();
                                item.value = vv["NoteContent"].ToString();
                                items.Add(item);

                                joborder_shortlist_detail_Note detail = new joborder_shortlist_detail_Note
                                {
                                    jobsubmission = vv["ID"].ToString(),
                                    category = new Option
                                    {
                                        code = vv["NoteType"].ToString(),
                                        value = GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), ""),
                                        type = vv["NoteType"].ToString()
                                    },
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    date = vv["NoteDate"].ToString(),
                                    type = vv["Type"].ToString(),
                                    status = new Option
                                    {
                                        code = vv["NoteStatus"].ToString(),
                                        value = GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString()),
                                        type = "jobsubmission_status"
                                    },
                                    items = items,
                                    id = vv["ID"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                                // A Note sets no stage of its own. It rebuilds the stage text left
                                // by an earlier note, and endtext keeps a " 终试" already present at
                                // any position after the start.
                                string endtext = "";
                                if (s.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    endtext = " 终试";
                                }
                                // Each branch matches the current text by equality or by prefix.
                                // It rebuilds the text as the stage name plus the NoteStatus
                                // label, or, when NoteStatus is empty, plus the NoteType category
                                // label with the stage name passed as the second argument. A text
                                // that matches no branch, such as the "作废(" form or a round above
                                // 6, is left as it is.
                                if (s.candidateStatus == "Shortlist" || s.candidateStatus == "New Shortlist" || s.candidateStatus.IndexOf("加入项目") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());


                                    }
                                    else
                                    {
                                        s.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "加入项目");
                                    }
                                    s.candidateType = "Shortlist";
                                }
                                else if (s.candidateStatus == "推荐给客户" || s.candidateStatus.IndexOf("推荐给客户") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "推荐给客户");
                                    }
                                    s.candidateType = "CVSent";
                                }

                                else if (s.candidateStatus == "推荐对接人" || s.candidateStatus.IndexOf("推荐对接人") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "推荐对接人 " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());

                                    }
                                    else
                                    {
                                        s.candidateStatus = "推荐对接人 " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "推荐对接人");
                                    }

                                    s.candidateType = "CVPM";
                                }

                                else if (s.candidateStatus == "客户面试:第1轮" || s.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                {

                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        // The round branches keep endtext between the round and
                                        // the label. "客户面试:第1轮 终试 X" followed by a Note becomes
                                        // "客户面试:第1轮 终试 " plus the new label, so the row still
                                        // counts as final.
                                        s.candidateStatus = "客户面试:第1轮" + endtext + " " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "客户面试:第1轮" + endtext + " " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "客户面试");
                                    }
                                    s.candidateType = "ClientInterview";
                                }
                                else if (s.candidateStatus == "客户面试:第2轮" || s.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "客户面试:第2轮" + endtext + " " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "客户面试:第2轮" + endtext + " " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "客户面试");
                                    }
                                    s.candidateType = "ClientInterview";
                                }
                                else if (s.candidateStatus == "客户面试:第3轮" || s.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "客户面试:第3轮" + endtext + " " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "客户面试:第3轮" + endtext + " " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "客户面试");
                                    }
                                    s.candidateType = "ClientInterview";
                                }
                                else if (s.candidateStatus == "客户面试:第4轮" || s.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "客户面试:第4轮" + endtext + " " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "客户面试:第4轮" + endtext + " " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "客户面试");
                                    }
                                    s.candidateType = "ClientInterview";
                                }
                                else if (s.candidateStatus == "客户面试:第5轮" || s.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "客户面试:第5轮" + endtext + " " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "客户面试:第5轮" + endtext + " " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "客户面试");
                                    }
                                    s.candidateType = "ClientInterview";
                                }
                                else if (s.candidateStatus == "客户面试:第6轮" || s.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "客户面试:第6轮" + endtext + " " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "客户面试:第6轮" + endtext + " " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "客户面试");
                                    }
                                    s.candidateType = "ClientInterview";

                                }
                                else if (s.candidateStatus == "签订Offer" || s.candidateStatus.IndexOf("签订Offer") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "签订Offer");
                                    }
                                    s.candidateType = "OfferSign";
                                }
                                else if (s.candidateStatus == "入职" || s.candidateStatus.IndexOf("入职") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());

                                    }
                                    else
                                    {
                                        s.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "入职");
                                    }
                                    s.candidateType = "Onboard";

                                }
                                else if (s.candidateStatus == "分配业绩" || s.candidateStatus.IndexOf("分配业绩") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        s.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "分配业绩");
                                    }

                                    s.candidateType = "RevenueAllocation";
                                }
                                else if (s.candidateStatus == "申请发票" || s.candidateStatus.IndexOf("申请发票") == 0)
                                {
                                    if (vv["NoteStatus"].ToString() != "")
                                    {
                                        s.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(vv["NoteStatus"].ToString());

                                    }
                                    else
                                    {
                                        s.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(vv["NoteType"].ToString(), "申请发票");
                                    }
                                    s.candidateType = "Invoice";
                                }
                            }
                            else if (vv["Type"].ToString() == "OfferSign")
                            {
                                // An OfferSign note points through FID to a KeyProject_LY row and
                                // its KeyProjectLYItem lines. Without that LY row, the note adds
                                // no detail and leaves the status unchanged.
                                sql = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + vv["FID"].ToString();
                                DataView dv2 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                //签订Offer
                                sql = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + vv["FID"].ToString();
                                DataView dv3 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                if (dv2.Count > 0)
                                {
                                    List<lyitem> rr22 = new List<lyitem>();
                                    foreach (DataRowView rr2 in dv3)
                                    {
                                        lyitem request2 = new lyitem();
                                        // Item amount and num go through int.Parse and total
                                        // through Convert.ToInt32, so each line needs whole-number
                                        // values in those columns.
                                        request2.item = rr2["item"].ToString();
                                        request2.amount = int.Parse(rr2["amount"].ToString());
                                        request2.num = int.Parse(rr2["num"].ToString());
                                        request2.total = Convert.ToInt32(rr2["total"]);
                                        request2.note = rr2["note"].ToString();
                                        rr22.Add(request2);
                                    }

                                    // Replace removes " 0:00:00" or " 00:00:00" from the date
                                    // text, so a midnight value shows only its date part, while
                                    // any other time of day is kept.
                                    joborder_shortlist_detail_OfferSign detail = new joborder_shortlist_detail_OfferSign
                                    {
                                        dateAdded = vv["ModifyDate"].ToString(),
                                        salaryStructure = dv2[0]["Remark"].ToString(),
                                        jobsubmission = int.Parse(vv["ID"].ToString()),
                                        annualSalary = Convert.ToInt32(dv2[0]["YearMoney"]),
                                        signDate = dv2[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = dv2[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = vv["Type"].ToString(),
                                        id = int.Parse(dv2[0]["id"].ToString()),
                                        active = fff,
                                        statusly = vv["NoteStatus"].ToString(),
                                        details = rr22,
                                        fee = Convert.ToInt32(dv2[0]["ProjectMoney"]),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(vv["NoteStatus"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            chineseName = GlobalView.GetChineseA0101byA0188(dv2[0]["LastUser"].ToString()),
                                            id = int.Parse(dv2[0]["LastUser"].ToString())
                                        }
                                    };
                                    rr.Add(detail);

                                    // The status text uses what
                                    // GlobalView.BMKeyProjectResumeStatusBMToMC returns for
                                    // NoteStatus, and a non-empty PayFlag on the LY row appends "
                                    // 业绩分配".
                                    s.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(vv["NoteStatus"].ToString());
                                    if (dv2[0]["PayFlag"].ToString() != "")
                                    {
                                        s.candidateStatus += " 业绩分配";
                                    }
                                    s.candidateType = "OfferSign";

                                }
                            }
                            else if (vv["Type"].ToString() == "OfferAssign")
                            {
                                // OfferAssign reads KeyLY_Pay1 by FID. Here jobsubmission holds
                                // that FID, not the note ID used by the other detail types, and
                                // AssignMoney is parsed as a float.
                                sql = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + vv["FID"].ToString();
                                DataView dv2 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                if (dv2.Count > 0)
                                {
                                    joborder_shortlist_detail_OfferAssign detail = new joborder_shortlist_detail_OfferAssign
                                    {
                                        AssignID = int.Parse(dv2[0]["ID"].ToString()),
                                        jobsubmission = int.Parse(vv["FID"].ToString()),
                                        dateAdded = vv["ModifyDate"].ToString(),
                                        type = vv["Type"].ToString(),
                                        id = int.Parse(vv["ID"].ToString()),
                                        AssignMoney = float.Parse(dv2[0]["AssignMoney"].ToString()),
                                        PayStep = int.Parse(dv2[0]["PayStep"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            englishName = s.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                            id = int.Parse(vv["ModifyUser"].ToString())
                                        }
                                    };
                                    rr.Add(detail);
                                    // In pipeline-user mode, the PayStep label is appended to the
                                    // status left by earlier notes: "签订Offer X" becomes "签订Offer X
                                    // 业绩分配 已到款" for PayStep 3. A PayStep outside 0 to 8 still
                                    // appends " 业绩分配".
                                    if (queryParams.fromPipelineUser != null && queryParams.fromPipelineUser == "true")
                                    {
                                        if (dv2[0]["PayStep"].ToString() == "0")
                                        {
                                            s.candidateStatus += " 业绩分配 未通知开票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "1")
                                        {
                                            s.candidateStatus += " 业绩分配 申请发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "2")
                                        {
                                            s.candidateStatus += " 业绩分配 已开发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "3")
                                        {
                                            s.candidateStatus += " 业绩分配 已到款";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "4")
                                        {
                                            s.candidateStatus += " 业绩分配 提成分配";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "5")
                                        {
                                            s.candidateStatus += " 业绩分配 已发放";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "6")
                                        {
                                            s.candidateStatus += " 业绩分配 退回发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "7")
                                        {
                                            s.candidateStatus += " 业绩分配 退款发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "8")
                                        {
                                            s.candidateStatus += " 业绩分配 审批驳回";
                                        }
                                        else
                                        {
                                            s.candidateStatus += " 业绩分配";
                                        }
                                    }
                                    else
                                    {
                                        // Outside that mode the text is replaced: it starts as
                                        // "业绩分配", and PaySteps 0 to 8 swap in their own labels, so
                                        // any other PayStep leaves just "业绩分配".
                                        s.candidateStatus = "业绩分配";
                                        if (dv2[0]["PayStep"].ToString() == "0")
                                        {
                                            s.candidateStatus = "业绩分配 未通知开票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "1")
                                        {
                                            s.candidateStatus = "业绩分配 申请发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "2")
                                        {
                                            s.candidateStatus = "业绩分配 已开发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "3")
                                        {
                                            s.candidateStatus = "业绩分配 已到款";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "4")
                                        {
                                            s.candidateStatus = "业绩分配 提成分配";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "5")
                                        {
                                            s.candidateStatus = "业绩分配 已发放";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "6")
                                        {
                                            s.candidateStatus = "业绩分配 退回发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "7")
                                        {
                                            s.candidateStatus = "业绩分配 退款发票";
                                        }
                                        else if (dv2[0]["PayStep"].ToString() == "8")
                                        {
                                            s.candidateStatus = "业绩分配 审批驳回";
                                        }

                                    }
                                    s.candidateType = "OfferAssign";


                                }
                            }
                            else if (vv["Type"].ToString() == "RecommendC")
                            {
                                // RecommendC passes Remark through as the note and sets a fixed
                                // status and type.
                                joborder_shortlist_detail_CVSent detail = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(vv["ID"].ToString()),
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    type = vv["Type"].ToString(),
                                    id = int.Parse(vv["ID"].ToString()),
                                    note = vv["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                                s.candidateStatus = "推荐给顾问";
                                s.candidateType = "RecommendC";
                            }
                            else if (vv["Type"].ToString() == "CVPM")
                            {
                                // CVPM note example: Remark R, NoteStatus S and NoteContent C give
                                // "推荐理由：R>>S：C". Without R it is "S：C", without S it is just
                                // "推荐理由：R", and with neither it is empty. The status text takes
                                // the raw NoteStatus, not a mapped label.
                                string status2 = "";
                                s.candidateStatus = "推荐对接人";
                                if (!Convert.IsDBNull(vv["NoteStatus"]) && vv["NoteStatus"] != null && vv["NoteStatus"].ToString() != "")
                                {
                                    status2 = vv["NoteStatus"].ToString();
                                    s.candidateStatus = "推荐对接人 " + vv["NoteStatus"].ToString();
                                }
                                s.candidateType = "CVPM";

                                string note = "";
                                if (vv["Remark"].ToString() != "")
                                {
                                    note = "推荐理由：" + vv["Remark"].ToString();
                                }
                                if (status2 != "")
                                {
                                    if (note == "")
                                    {
                                        note = note + status2 + "：" + vv["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        note = note + ">>" + status2 + "：" + vv["NoteContent"].ToString();
                                    }
                                }

                                joborder_shortlist_detail_CVSent detail = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(vv["ID"].ToString()),
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    type = vv["Type"].ToString(),
                                    id = int.Parse(vv["ID"].ToString()),
                                    note = note,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);
                            }
                            else if (vv["Type"].ToString() == "CVSent")
                            {
                                string status2 = "";
                                s.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(vv["NoteStatus"]) && vv["NoteStatus"] != null && vv["NoteStatus"].ToString() != "")
                                {
                                    status2 = vv["NoteStatus"].ToString();
                                    s.candidateStatus = "推荐给客户 " + vv["NoteStatus"].ToString();
                                }
                                s.candidateType = "CVSent";

                                // With both an empty status and empty content, the joined note is
                                // just "：", which is cleared. An empty status with content C keeps
                                // "：C".
                                string note = status2 + "：" + vv["NoteContent"].ToString();
                                if (note.Trim() == "：")
                                {
                                    note = "";
                                }
                                joborder_shortlist_detail_CVSent detail = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(vv["ID"].ToString()),
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    type = vv["Type"].ToString(),
                                    id = int.Parse(vv["ID"].ToString()),
                                    note = note,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                            }
                            else if (vv["Type"].ToString() == "PMCheck")
                            {
                                // PMCheck uses the row's last-update name for both name fields
                                // instead of looking up ModifyUser.
                                joborder_shortlist_detail_CVSent detail = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(vv["ID"].ToString()),
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    type = vv["Type"].ToString(),
                                    id = int.Parse(vv["ID"].ToString()),
                                    note = vv["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = s.lastUpdate,
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                                s.candidateStatus = "PM审核通过";
                                s.candidateType = "PMCheck";
                            }
                            else if (vv["Type"].ToString() == "Onboard")
                            {
                                // Onboard details come from the KeyProject_LY row named by FID.
                                // isnull turns missing work and probation dates into the current
                                // date, so such a note shows today's date rather than nothing.
                                sql = "select isnull(TSInterval,'') TSInterval,id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + vv["FID"].ToString();
                                DataView dv2 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                string note2 = "";
                                if (!Convert.IsDBNull(vv["Remark"]) && vv["Remark"] != null)
                                {
                                    note2 = vv["Remark"].ToString();
                                }
                                joborder_shortlist_detail_Onboard detail = new joborder_shortlist_detail_Onboard
                                {
                                    probationDate = dv2[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    onboardDate = dv2[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = "Onboard",
                                    id = int.Parse(vv["ID"].ToString()),
                                    charge = dv2[0]["ProjectMoney"].ToString(),
                                    tax = dv2[0]["tax"].ToString(),
                                    remindInterval = dv2[0]["TSInterval"].ToString(),
                                    invoice = dv2[0]["invoice"].ToString(),

                                    statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dv2[0]["LYStatus"].ToString()),

                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(vv["NoteStatus"].ToString()),
                                    note = note2,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);
                                s.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(vv["NoteStatus"].ToString());
                                s.candidateType = "Onboard";
                            }
                            else if (vv["Type"].ToString() == "RevenueAllocation")
                            {
                                // FID is a keyly_pay id, and its lyid picks the KeyProject_LY row.
                                // Only the first returned row is used, and ProjectMoney fills both
                                // invoiceAmount and feeCharge.
                                sql = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + vv["FID"].ToString() + ")";
                                DataView dv2 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                if (dv2.Count > 0)
                                {
                                    //only first item
                                    joborder_shortlist_detail_Invoice detail = new joborder_shortlist_detail_Invoice
                                    {
                                        joborder = int.Parse(dv2[0]["PID"].ToString()),
                                        invoiceAmount = Convert.ToSingle(dv2[0]["ProjectMoney"]),
                                        invalidReason = string.Empty,
                                        clientContract = string.Empty,
                                        jobsubmission = int.Parse(vv["ID"].ToString()),
                                        candidate = int.Parse(dv2[0]["ResumeID"].ToString()),
                                        id = int.Parse(vv["ID"].ToString()),
                                        note = "",
                                        paymentReceivedDate = string.Empty,
                                        type = "RevenueAllocation",
                                        dateAdded = vv["ModifyDate"].ToString(),
                                        finance = null,
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(vv["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString())
                                        },
                                        sentDate = string.Empty,
                                        active = true,
                                        paymentReceived = 0,
                                        lastUpdateDate = vv["ModifyDate"].ToString(),
                                        receiver = string.Empty,
                                        estimatepaymentReceivedDate = string.Empty,
                                        feeCharge = Convert.ToSingle(dv2[0]["ProjectMoney"])
                                    };
                                    rr.Add(detail);

                                    s.candidateStatus = "分配业绩";
                                    s.candidateType = "RevenueAllocation";
                                }
                            }
                            else if (vv["Type"].ToString() == "Invoice")
                            {
                                // Every column of the KeyCusHT_Pay row named by FID is read, and
                                // the row is passed to GlobalInvoice.GetInvoiceByDataRowView. PID,
                                // ResumeID and PlanMoney are also read from it directly, so those
                                // columns have to be present.
                                sql = "select * from KeyCusHT_Pay where ID=" + vv["FID"].ToString();
                                DataView dv2 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;

                                if (dv2.Count > 0)
                                {
                                    joborder_shortlist_detail_Invoice_new detail = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(dv2[0]["ID"].ToString()),
                                        joborder = int.Parse(dv2[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(vv["ID"].ToString()),
                                        candidate = int.Parse(dv2[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = vv["ModifyDate"].ToString(),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(dv2[0], true, true, true),

                                        PlanMoney = dv2[0]["PlanMoney"].ToString(),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(vv["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString())
                                        }
                                    };
                                    rr.Add(detail);

                                    s.candidateStatus = "申请发票";
                                    s.candidateType = "Invoice";
                                }
                            }
                            else if (vv["Type"].ToString() == "Reject")
                            {
                                // Reject takes joborder and candidate from the outer row's PID and
                                // RID, and its NoteContent becomes the status text unchanged.
                                joborder_shortlist_detail_Reject detail = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(vv["ID"].ToString()),
                                    joborder = int.Parse(rev["PID"].ToString()),
                                    jobsubmission = int.Parse(vv["ID"].ToString()),
                                    candidate = int.Parse(rev["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = vv["ModifyDate"].ToString(),
                                    rejectText = vv["NoteContent"].ToString(),
                                    rejectValue = vv["NoteType"].ToString(),
                                    note = vv["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        id = int.Parse(vv["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                                s.candidateStatus = vv["NoteContent"].ToString();
                                s.candidateType = "Reject";
                                //可以看见推荐给客户
                                if (rev["MatchFlag"].ToString() == "1" && status == "90")
                                {
                                    // With MatchFlag 1, a status of "90" is passed on as "999", so
                                    // GetCurrentStatus receives a different code for this row. The
                                    // row's own Status column is not changed.
                                    status = "999";
                                }

                            }
                            else
                            {
                                // Any other note type becomes a Shortlist detail, and its Type
                                // string becomes the status text; "Shortlist" or "New Shortlist"
                                // is shown as "加入项目" once the row is finished.
                                joborder_shortlist_detail_Shortlist detail = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(vv["ID"].ToString()),

                                    dateAdded = vv["ModifyDate"].ToString(),

                                    type = vv["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = s.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(vv["ModifyUser"].ToString()),
                                        id = int.Parse(vv["ModifyUser"].ToString())
                                    }
                                };
                                rr.Add(detail);

                                s.candidateStatus = vv["Type"].ToString();
                                s.candidateType = "Shortlist";
                            }
                        }

                        catch (Exception ex)
                        {

                        }

                    }

                    s.detail = rr;
                    s.active = "true";
                    // The isnull default of -99 for LastA0188 keeps this parse from seeing NULL.
                    s.user = int.Parse(rev["LastA0188"].ToString());
                    s.currentStatus = GlobalProject.GetCurrentStatus(status);
                    s.id = int.Parse(rev["ID"].ToString());

                    s.background = rev["background"].ToString();


                    // Converts a bare Shortlist type left by the last note into its display text.
                    // A "加入项目 ..." text rebuilt by a Note already has that form.
                    if (s.candidateStatus == "Shortlist" || s.candidateStatus == "New Shortlist")
                    {
                        s.candidateStatus = "加入项目";
                    }
                    // The test looks for "终试" anywhere in the finished status text, so a row whose
                    // last note moved it to another stage is dropped even if an earlier interview
                    // was final. Worked: with begin 1 and end 10 and row 2 not final, row 2 sets
                    // cc back to 1, and row 3 takes position 2.
                    if (queryParams.byfilter == -88867 || queryParams.byfilter == -8886799 || (queryParams.cStatus != null && queryParams.cStatus == "FinalInterview"))
                    {
                        if (s.candidateStatus.IndexOf("终试") < 0)
                        {
                            // Decrementing cc lets the dropped row give up its page slot, and the
                            // total shrinks by one. Every row is checked, so counter holds only
                            // final rows.
                            cc = cc - 1;
                            counter = counter - 1;
                            continue;
                        }
                    }
                    // In the final-interview views, rows past end are still walked and counted but
                    // not added. In the other views, the break near the top of the loop stops
                    // before this point.
                    if (cc >= begin && cc <= end)
                        ss.Add(s);
                }

                catch (Exception ex)
                {
                }
            }

            // f1 to f7 stay 0 unless job_ID is set. If a step throws partway through, the try
            // keeps whatever has been summed so far.
            int f1 = 0, f2 = 0, f3 = 0, f4 = 0, f5 = 0, f6 = 0, f7 = 0;

            try
            {
                if (queryParams.job_ID != 0)
                {
                    // Counts every resume row of the project by status, regardless of the filters,
                    // ordering and paging used for the list.
                    sql = "select status,count(1) f1 from keyprojectresume where pid=" + queryParams.job_ID + " group by status";

                    //是否只有主要顾问已处理
                    if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99)
                    {
                        // The same main-consultant rule as the project-level check: without a
                        // membership, only the user's own LastA0188 rows are counted.
                        string mainSql = "select count(1) from keyprojectgroup where pid=" + queryParams.job_ID + " and A0188=" + user.UserID + " and isnull(type,'') in ('Main Consultant','主要顾问')";
                        if (td.ExecuteScalar(mainSql).ToString() == "0")
                        {
                            sql = "select status,count(1) f1 from keyprojectresume where pid=" + queryParams.job_ID + " and LastA0188=" + user.UserID + " group by status";
                        }
                    }

                    DataView rr2 = td.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    foreach (DataRowView rev2 in rr2)
                    {
                        // Each status's count is added to exactly one of f1 to f7, and statuses in
                        // none of these lists are not counted anywhere. Example: status 4 with 3
                        // rows and status 45 with 2 rows give f2 = 5.
                        if (rev2["Status"].ToString() == "0" || rev2["Status"].ToString() == "1" || rev2["Status"].ToString() == "10"
                        || rev2["Status"].ToString() == "12" || rev2["Status"].ToString() == "13" || rev2["Status"].ToString() == "14" || rev2["Status"].ToString() == "15"
                        || rev2["Status"].ToString() == "18")
                        {
                            f1 = f1 + int.Parse(rev2["f1"].ToString());
                        }
                        else if (rev2["Status"].ToString() == "4" || rev2["Status"].ToString() == "45")
                        {
                            f2 = f2 + int.Parse(rev2["f1"].ToString());
                        }
                        else if (rev2["Status"].ToString() == "5"
                           || rev2["Status"].ToString() == "51"
                            || rev2["Status"].ToString() == "52"
                            || rev2["Status"].ToString() == "53"
                            || rev2["Status"].ToString() == "56"
                            || rev2["Status"].ToString() == "58"
                            || rev2["Status"].ToString() == "60"
                            || rev2["Status"].ToString() == "63"
                            || rev2["Status"].ToString() == "65"
                            || rev2["Status"].ToString() == "66" || rev2["Status"].ToString() == "94" || rev2["Status"].ToString() == "96")
                        {
                            f3 = f3 + int.Parse(rev2["f1"].ToString());
                        }
                        else if (rev2["Status"].ToString() == "68" || rev2["Status"].ToString() == "7" || rev2["Status"].ToString() == "75" || rev2["Status"].ToString() == "87" || rev2["Status"].ToString() == "76")
                        {
                            f4 = f4 + int.Parse(rev2["f1"].ToString());
                        }
                        else if (rev2["Status"].ToString() == "77" || rev2["Status"].ToString() == "78" || rev2["Status"].ToString() == "99")
                        {
                            f5 = f5 + int.Parse(rev2["f1"].ToString());
                        }
                        else if (rev2["Status"].ToString() == "74" || rev2["Status"].ToString() == "79")
                        {
                            f6 = f6 + int.Parse(rev2["f1"].ToString());
                        }
                        else if (rev2["Status"].ToString() == "8" ||
                            rev2["Status"].ToString() == "84" || rev2["Status"].ToString() == "88" || rev2["Status"].ToString() == "89" || rev2["Status"].ToString() == "90" || rev2["Status"].ToString() == "91" || rev2["Status"].ToString() == "92" || rev2["Status"].ToString() == "62")
                        {
                            f7 = f7 + int.Parse(rev2["f1"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // pages is the ceiling of counter divided by the final page size: 45 rows at 20 per
            // page give 3, and 0 rows give 0. count uses counter, so the final-interview views
            // report only their final rows.
            var results
                = new { page = queryParams.page, count = counter, data = ss, f1, f2, f3, f4, f5, f6, f7, pages = int.Parse(Math.Ceiling(Convert.ToDouble(counter) / Convert.ToDouble(queryParams.paginate_by)).ToString()) };


            return results;

        }
    }
}
