/*
 * Builds one page of a pipeline list for the app: candidate/project pairs from KeyProjectResume
 * joined to ZPResumeInfo, each with the notes recorded against it. On page 1, or when the caller
 * passes no cached view, it runs the main query, which is narrowed by a quick-filter condition
 * and, for most users, by a project-visibility clause, and returns the result through the ref
 * DataView. Later pages reuse that cached view. On page 1 it can also write the row count into
 * KeyPipelineCount and hand that count back through strNowRowCount. For each row on the requested
 * page it loads every KeyProjectPRNote for the PID/RID pair and turns each note into a typed
 * detail object. The last note that is handled decides the row's displayed status text and type,
 * and the result is returned with paging totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using LsDataAccess;
using SelsaRio.Entity;
namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Returns an anonymous object with nowpage, nowrowcount, items and pagecount. dv and
        /// strNowRowCount are in/out: the caller keeps dv between calls so pages after the first
        /// skip the main query, and it keeps strNowRowCount so the count table is only written when
        /// the count changes. queryParams.paginate_by is changed in place to 10 when it is 0, so
        /// the caller sees that value afterwards.
        /// </summary>
        public  Object  GetAllShortListForApp(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount)
        {
            // One data-access instance serves every query in the method: the main list, the
            // per-row note lookups and the per-note detail lookups.
            TDataAccess myDataAccess = new TDataAccess();
           
            string strSQL = "";
            
            
            // Holds the current row's KeyProjectResume.Status text. It is set again for each row
            // before that row's notes are read, and a Reject note can replace it with "999" before
            // it is passed to GetCurrentStatus.
            string status = "";
            // Gathers the rows for the requested page only. The full result stays in dv and is
            // used for the totals.
            List<joborder_shortlist> listjo = new List<joborder_shortlist>();
            // The main query runs when there is no cached view, or when page 1 is asked for.
            // Asking for page 1 always rebuilds the view, so a fresh first page picks up new rows,
            // while pages 2 and later page through the view the caller already holds.
            if ((dv == null)||(queryParams.page == 1) )
            {
                // The isnull defaults give the row mapping below a value even when a column is
                // null. For example, PID becomes 0, LastA0188 becomes -99 and CVType becomes 1, so
                // the later int.Parse calls on PID and LastA0188 do not fail on DBNull. The
                // trailing "where 1=1" lets every filter that follows be appended as " and ...".
                strSQL = "select isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where 1=1 ";
                // When this flag is "1", the same select is used with two extra leading columns.
                // cvsentdate is the number of whole days from LastCVSentTime to now, and
                // LastCVSentUser defaults to 0. All other columns, the join and the trailing
                // "where 1=1" are the same, so the filters below append the same way.
                if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                {
                    strSQL = "select datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate,isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser,isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where 1=1 ";
                }
                // byfilter decides where the quick-filter condition goes. With 0 it restricts
                // which keyproject rows are eligible. With any other value it is applied directly
                // to the joined KeyProjectResume/ZPResumeInfo rows.
                switch (queryParams.byfilter)
                {  
                    case 0:

                        String sStatus = ""; 
                        // The returned text is placed into the SQL as a raw boolean condition
                        // inside parentheses, so it must be a complete condition on keyproject
                        // columns in this branch.
                        sStatus = GetPipelineQuickFilter(queryParams); 
                        // If the quick filter is empty or only whitespace, "1=1" is used instead,
                        // which keeps the "(...)" group valid and lets every project through.
                        if (sStatus.Trim() == "")
                        {
                            sStatus = "1=1";
                        }
                        // Any user id other than -99 gets a visibility clause. Projects qualify
                        // when the user, or an A01 person matched by GetTableFilter, is in
                        // KeyProjectGroup for the project or is its PCreater, or when
                        // KeyProject.Share is 1. In this branch the quick filter and the
                        // visibility test are combined inside the same keyproject subquery.
                        if (user.UserID != -99)
                        {
                            strSQL = strSQL + " and KeyProjectResume.PID in ( select id from keyproject where (" + sStatus + ") and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                        }
                        else
                        {
                            // For user id -99 only the quick filter limits the projects, and no
                            // visibility clause is added.
                            strSQL = strSQL + " and (KeyProjectResume.PID in (select id from keyproject where (" + sStatus + "))) ";
                        }
                        break;

                    default:

                        String sStatus1 = "";
                        // In this branch the same quick-filter text is applied to the outer query,
                        // so it may refer to columns of either joined table.
                        sStatus1 = GetPipelineQuickFilter(queryParams);

                        // An empty filter again falls back to "1=1", so the " and (...)" fragment
                        // below stays syntactically valid.
                        if (sStatus1.Trim() == "")
                        {
                            sStatus1 = "1=1";
                        }
                        // The filter is appended to the outer where clause, unlike the byfilter 0
                        // branch, where it sits inside the keyproject subquery.
                        strSQL = strSQL + " and (" + sStatus1 + ") "; 
                        // This is the same visibility clause as in the byfilter 0 branch, but here
                        // it stands alone in its keyproject subquery because the quick filter has
                        // already been applied outside it.
                        if (user.UserID != -99)
                        {
                            strSQL = strSQL + " and KeyProjectResume.PID in ( select id from keyproject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) "; 
                        }
                        break;
                }
                // Newest updates come first. Paging works purely by position in this order, so a
                // row updated between requests can move to another page in a freshly built view.
                strSQL = strSQL + " order by KeyProjectResume.lastUpdateDate desc";

                // Only the first table of the result is used, and its DefaultView becomes the
                // cached view handed back to the caller.
                dv = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

            }


            // dv has just been filled when the block above ran, so in practice this counter block
            // runs only for page 1. Later pages that reuse a cached view never touch
            // KeyPipelineCount.
            if ((dv == null)||(queryParams.page == 1) )
            {

                // Counters are written only when no quick-filter master is selected, meaning
                // QuickFilterMasterID is 0. Any other master ID skips the update entirely.
                switch (queryParams.QuickFilterMasterID)
                {
                    case 0:
                        // Each of the byfilter values -8889 to -8883 owns one KeyPipelineCount
                        // column. For example, -8889 writes F7 and -8883 writes F1, so -8887
                        // writes F5. Other byfilter values write nothing.
                        switch (queryParams.byfilter)
                        {
                            case -8889:
                                // The stored count is rewritten only when the new row count
                                // differs from the caller's last known count, as text. For
                                // example, if strNowRowCount is "12" and the view holds 12 rows,
                                // no update runs.
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    // The update targets the current user's row by A0188. If that
                                    // user has no row in KeyPipelineCount, nothing is changed,
                                    // because no insert is attempted.
                                    strSQL = "update KeyPipelineCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    // The new count is handed back through the ref parameter, so
                                    // the next call with the same count skips the update.
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;

                            case -8888:
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strSQL = "update KeyPipelineCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;
                            case -8887:
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strSQL = "update KeyPipelineCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;
                            case -8886:
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strSQL = "update KeyPipelineCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;
                            case -8885:
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strSQL = "update KeyPipelineCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;
                            case -8884:
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strSQL = "update KeyPipelineCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;
                            case -8883:
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strSQL = "update KeyPipelineCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                    myDataAccess.ExecuteNonQuery(strSQL);
                                    strNowRowCount = dv.Count.ToString();
                                }
                                break;
                            // byfilter values outside -8889 to -8883, including 0, leave
                            // KeyPipelineCount alone.
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }

            int nStart = 0;
            int nEnd = 0;
            int i = 0;
            // A page size of 0 falls back to 10. The value is written back into queryParams, so
            // the pagecount divisor at the end also uses 10.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // The page window is 1-based and inclusive. For page 3 with 10 per page, nEnd = 30 and
            // nStart = 21, so rows 21 to 30 are mapped. For page 0, nEnd is 0, so the loop breaks
            // on the first row and the page is empty.
            nEnd = queryParams.page * queryParams.paginate_by;
            nStart = nEnd - queryParams.paginate_by + 1;
            i = 0;
            // Walks the full view from its start each time, counting rows until the window is
            // reached. Work before the window is only the counter increment.
            foreach (DataRowView dvrow in dv)
            {
                // Any exception while mapping a candidate row, or one that escapes the note loop,
                // drops that row from items. i has already been counted, so the page can hold
                // fewer than paginate_by entries while nowrowcount and pagecount still include the
                // row.
                try
                {
                    // The row is counted before the window test, so i is the 1-based position of
                    // this row in the view.
                    i = i + 1;
                    if (i < nStart)
                    {
                        continue;
                    }
                    else
                    {
                        if (i > nEnd)
                        {
                            break;
                        }
                    }
                    // Taken from the KeyProjectResume row before the notes are scanned. A Reject
                    // note below may override it for rows with MatchFlag 1.
                    status = dvrow["Status"].ToString();
                    joborder_shortlist jo = new joborder_shortlist();

                    // PID is already isnull'd to 0 in the query, so this parse only fails if the
                    // column holds text that is not an integer.
                    jo.pid = int.Parse(dvrow["PID"].ToString());
                    jo.pname = GlobalProject.GetPNameByID(dvrow["PID"].ToString());
                    // The display name of the row's last updater. It is reused below as
                    // englishName on most note detail users, so those details show the row's last
                    // updater, not the note's own ModifyUser.
                    jo.lastUpdate = GlobalView.GetChineseA0101byA0188(dvrow["LastA0188"].ToString());
                    jo.dateAdded = dvrow["LastDate"].ToString();

                    // The whole row is passed on so candidate fields, including the optional
                    // cvsentdate/LastCVSentUser columns when the flag query was used, can be read
                    // from it.
                    jo.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortList(dvrow, user.UserID);

                    // lastUpdateDate is set only when the column holds a non-empty value.
                    // Otherwise both the raw and the formatted fields are empty strings, so
                    // callers never get null here.
                    if (!Convert.IsDBNull(dvrow["lastUpdateDate"]) && dvrow["lastUpdateDate"] != null && dvrow["lastUpdateDate"].ToString() != "")
                    {
                        jo.lastUpdateDate = dvrow["lastUpdateDate"].ToString();
                        jo.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(dvrow["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        jo.lastUpdateDate = "";
                        jo.lastUpdateDateFormatText = "";
                    }
                    // Collects every handled note for this pair, in the order the note query
                    // returns them. Notes of different types go into the same list as different
                    // detail classes.
                    List<i_joborder_shortlist_detail> hhs = new List<i_joborder_shortlist_detail>();

                    // Loads every note for the PID/RID pair. There is no ORDER BY, so the note
                    // order, and with it which note sets the final status, depends on the order
                    // the database returns. Most columns are isnull'd so the parses below see
                    // defaults: interviewround 1, interviewdelta 0, ModifyUser 0, ModifyDate now.
                    strSQL = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta from KeyProjectPRNote where PID=" + dvrow["PID"].ToString() + " and RID=" + dvrow["RID"].ToString();
                    System.Data.DataView dv1 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                    // candidateStatus and candidateType are overwritten by each handled note, so
                    // the last note processed wins. A "Note" note is the exception: it builds on
                    // the status already set by an earlier note.
                    foreach (DataRowView dv1_row in dv1)
                    {
                        // A failure on one note abandons only that note. Status changes it made
                        // before failing are kept, and the loop carries on with the next note.
                        try
                        {
                            // LYRevenueAllocation notes are skipped completely. They add no detail
                            // and do not change the status.
                            if (dv1_row["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue; 
                            }
                           
                                // Only an active value of "0" counts as inactive. A null active
                                // was already turned into 1 by the query.
                                bool Isactive = true;
                                if (dv1_row["active"].ToString() == "0")
                                {
                                    Isactive = false;
                                }

                                // Client-interview notes produce a status made of the round label,
                                // an optional " 终试" suffix for a final interview and the formatted
                                // interview status. For example, an active round-2 note with
                                // NoteStatus "Final" yields "客户面试:第2轮 终试" followed by the
                                // formatted InterviewStatus if one is set.
                                if (dv1_row["Type"].ToString() == "ClientInterview")
                                {
                                    if (Isactive == false)
                                    {
                                        // An inactive interview is wrapped with the "作废(" prefix.
                                        // Such a status no longer starts with the round label, so
                                        // a later "Note" note will not match any of the round
                                        // branches below.
                                        jo.candidateStatus = "作废(客户面试:第" + dv1_row["interviewround"].ToString() + "轮)";
                                    }
                                    else
                                    {
                                        jo.candidateStatus = "客户面试:第" + dv1_row["interviewround"].ToString() + "轮";
                                    }

                                    int Status_IntCi = 0; 

                                    // NoteStatus "Final" sets final to 1 on the detail and appends
                                    // " 终试". The later Note branch looks for that suffix to keep
                                    // it.
                                    if (!Convert.IsDBNull(dv1_row["NoteStatus"]) && dv1_row["NoteStatus"] != null && dv1_row["NoteStatus"].ToString() == "Final")
                                    {
                                        Status_IntCi = 1;
                                        jo.candidateStatus = jo.candidateStatus + " 终试";
                                    }

                                    // The interview status is appended only when it is non-blank
                                    // after trimming. Its text comes from InterviewStatusFormat,
                                    // not from the raw column.
                                    if (!Convert.IsDBNull(dv1_row["InterviewStatus"]) && dv1_row["InterviewStatus"] != null && dv1_row["InterviewStatus"].ToString().Trim() != "")
                                    {
                                        jo.candidateStatus = jo.candidateStatus + " " + GlobalProject.InterviewStatusFormat(dv1_row["InterviewStatus"].ToString());
                                    }

                                    string InterviewRemark = "";
                                    if (!Convert.IsDBNull(dv1_row["InterviewRemark"]) && dv1_row["InterviewRemark"] != null)
                                    {
                                        InterviewRemark = dv1_row["InterviewRemark"].ToString();
                                    }

                                    string NoteDate = "";
                                    if (!Convert.IsDBNull(dv1_row["NoteDate"]) && dv1_row["NoteDate"] != null)
                                    {
                                        NoteDate = dv1_row["NoteDate"].ToString();
                                    }

                                    string InterviewContent = "";
                                    if (!Convert.IsDBNull(dv1_row["NoteContent"]) && dv1_row["NoteContent"] != null)
                                    {
                                        InterviewContent = dv1_row["NoteContent"].ToString();
                                    }


                                    // The note ID fills both jobsubmission and id. The
                                    // client-interview detail also carries the note's feedback,
                                    // contact and address, taken from InterviewRemark, NoteDate
                                    // and NoteContent.
                                    joborder_shortlist_detail_ClientInterview o = new joborder_shortlist_detail_ClientInterview();
                                    o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                    o.dateAdded = dv1_row["ModifyDate"].ToString();
                                    o.type = dv1_row["Type"].ToString();
                                    o.customInterviewer = dv1_row["customInterviewer"].ToString();
                                    o.active = Isactive;
                                    // interviewer is isnull'd to 0 in the query, and ModifyUser to
                                    // 0, so these parses fail only on non-numeric data, which then
                                    // drops the note through the inner catch.
                                    o.interviewer = int.Parse(dv1_row["interviewer"].ToString());
                                    o.round = int.Parse(dv1_row["interviewround"].ToString());
                                    o.date = dv1_row["interviewdate"].ToString();
                                    o.delta = int.Parse(dv1_row["interviewdelta"].ToString());
                                    o.id = int.Parse(dv1_row["ID"].ToString());
                                    o.note = dv1_row["Remark"].ToString();
                                    o.InterviewStatus = dv1_row["InterviewStatus"].ToString();
                                    o.final = Status_IntCi;
                                    o.kpiuser = int.Parse(dv1_row["ModifyUser"].ToString());
                                    o.feedback = InterviewRemark;
                                    o.contact = NoteDate;
                                    o.address = InterviewContent;
                                    o.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())
                                    };
                                    hhs.Add(o);
                                    // candidateType is set after the detail is added, so a parse
                                    // failure above leaves the earlier type in place.
                                    jo.candidateType = "ClientInterview";
                                }
                                else if (dv1_row["Type"].ToString() == "Note")
                                {
                                    // A free "Note" carries a single item holding its NoteContent.
                                    // Its effect on the status depends on the status left by
                                    // earlier notes, so it must come after them to change
                                    // anything.
                                    List<joborder_shortlist_detail_Note_item> citems = new List<joborder_shortlist_detail_Note_item>();
                                    joborder_shortlist_detail_Note_item citem = new joborder_shortlist_detail_Note_item();
                                    citem.value = dv1_row["NoteContent"].ToString();
                                    citems.Add(citem);
                                    joborder_shortlist_detail_Note n = new joborder_shortlist_detail_Note();

                                    n.jobsubmission = dv1_row["ID"].ToString();
                                    n.category = new Option()
                                    {
                                        code = dv1_row["NoteType"].ToString(),
                                        value = GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), ""),
                                        type = dv1_row["NoteType"].ToString()
                                    };
                                    n.dateAdded = dv1_row["ModifyDate"].ToString();
                                    n.date = dv1_row["NoteDate"].ToString();
                                    n.type = dv1_row["Type"].ToString();
                                    n.status = new Option()
                                    {
                                        code = dv1_row["NoteStatus"].ToString(),
                                        value = GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString()),
                                        type = "jobsubmission_status"
                                    };
                                    n.items = citems;
                                    n.id = dv1_row["ID"].ToString();
                                    n.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())

                                    };
                                    hhs.Add(n);

                                    // Keeps a final-interview marker from an earlier
                                    // client-interview note, so the rewritten status below still
                                    // shows it.
                                    string IsFinal = "";
                                    // The test is > 0, not >= 0, because the suffix can never
                                    // start at position 0 of a real status. A status that is only
                                    // " 终试" would not count.
                                    if (jo.candidateStatus.IndexOf(" 终试") > 0)
                                    {
                                        IsFinal = " 终试";
                                    }

                                    // For each known stage label, a note whose previous status is
                                    // that label, or starts with it, replaces the detail after the
                                    // label. A non-empty NoteStatus is shown through
                                    // Getjobsubmission_statusValue, and otherwise the NoteType
                                    // category is used, with the stage label as fallback text. For
                                    // example, a previous status "推荐给客户 X" followed by a Note
                                    // whose NoteStatus is S becomes "推荐给客户 " plus S's display
                                    // value.
                                    if (jo.candidateStatus == "Shortlist" || jo.candidateStatus == "New Shortlist" || jo.candidateStatus.IndexOf("加入项目") == 0)
                                    {
                                        // The NoteStatus is checked only for being empty, because
                                        // the query already turned null into ''.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "加入项目");
                                        }
                                        jo.candidateType = "Shortlist";
                                    }
                                    else if (jo.candidateStatus == "推荐给客户" || jo.candidateStatus.IndexOf("推荐给客户") == 0)
                                    {
                                        // The previous status may be exactly "推荐给客户" or carry a
                                        // suffix, such as one added by a CVSent note, so both
                                        // forms are matched.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "推荐给客户");
                                        }

                                        jo.candidateType = "CVSent";
                                    }
                                    else if (jo.candidateStatus == "客户面试:第1轮" || jo.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                    {
                                        // Only rounds 1 to 6 are handled. A later round, or an
                                        // interview status prefixed with "作废(", falls through
                                        // every branch and the Note leaves the status unchanged.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            // The rebuilt round status keeps the final marker
                                            // through IsFinal but replaces the formatted
                                            // InterviewStatus with the Note's own status or
                                            // category text.
                                            jo.candidateStatus = "客户面试:第1轮" + IsFinal + " " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "客户面试:第1轮" + IsFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "客户面试");
                                        }

                                        jo.candidateType = "ClientInterview";
                                    }
                                    else if (jo.candidateStatus == "客户面试:第2轮" || jo.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                    {
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "客户面试:第2轮" + IsFinal + " " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "客户面试:第2轮" + IsFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "客户面试");
                                        }

                                        jo.candidateType = "ClientInterview";
                                    }
                                    else if (jo.candidateStatus == "客户面试:第3轮" || jo.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                    {
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "客户面试:第3轮" + IsFinal + " " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "客户面试:第3轮" + IsFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "客户面试");
                                        }

                                        jo.candidateType = "ClientInterview";
                                    }
                                    else if (jo.candidateStatus == "客户面试:第4轮" || jo.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                    {
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "客户面试:第4轮" + IsFinal + " " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "客户面试:第4轮" + IsFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "客户面试");
                                        }

                                        jo.candidateType = "ClientInterview";
                                    }
                                    else if (jo.candidateStatus == "客户面试:第5轮" || jo.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                    {
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "客户面试:第5轮" + IsFinal + " " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "客户面试:第5轮" + IsFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "客户面试");
                                        }

                                        jo.candidateType = "ClientInterview";
                                    }
                                    else if (jo.candidateStatus == "客户面试:第6轮" || jo.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                    {
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "客户面试:第6轮" + IsFinal + " " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "客户面试:第6轮" + IsFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "客户面试");
                                        }

                                        jo.candidateType = "ClientInterview";
                                    }
                                    else if (jo.candidateStatus == "签订Offer" || jo.candidateStatus.IndexOf("签订Offer") == 0)
                                    {
                                        // A previous status starting with "签订Offer", including one
                                        // built by an OfferSign note, is rewritten with the Note's
                                        // status or category, which drops any " 业绩分配" suffix the
                                        // OfferSign branch added.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "签订Offer");
                                        }

                                        jo.candidateType = "OfferSign";
                                    }
                                    else if (jo.candidateStatus == "入职" || jo.candidateStatus.IndexOf("入职") == 0)
                                    {
                                        // Any previous status starting with "入职" matches here,
                                        // including one set by an Onboard note.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "入职");
                                        }

                                        jo.candidateType = "Onboard";
                                    }
                                    else if (jo.candidateStatus == "分配业绩" || jo.candidateStatus.IndexOf("分配业绩") == 0)
                                    {
                                        // This branch only matches statuses starting with "分配业绩",
                                        // such as the one a RevenueAllocation note sets. The
                                        // "业绩分配" statuses set by OfferAssign notes start
                                        // differently and do not match here or in any other
                                        // branch.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "分配业绩");
                                        }

                                        jo.candidateType = "RevenueAllocation";
                                    }
                                    else if (jo.candidateStatus == "申请发票" || jo.candidateStatus.IndexOf("申请发票") == 0)
                                    {
                                        // Matches the "申请发票" status set by an Invoice note. The
                                        // candidateType "Invoice" is set again here.
                                        if (dv1_row["NoteStatus"].ToString() != "")
                                        {
                                            jo.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(dv1_row["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            jo.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(dv1_row["NoteType"].ToString(), "申请发票");
                                        }

                                        jo.candidateType = "Invoice";
                                    }
                                }
                                else if (dv1_row["Type"].ToString() == "OfferSign")
                                {
                                    // FID points at a KeyProject_LY record. Both that record and
                                    // its KeyProjectLYItem lines are loaded before the existence
                                    // check below, so the item query runs even when the record is
                                    // missing.
                                    strSQL = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + dv1_row["FID"].ToString();
                                    System.Data.DataView dv2 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                    strSQL = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + dv1_row["FID"].ToString();
                                    System.Data.DataView dv2_1 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                                    // With no KeyProject_LY row, the OfferSign note adds nothing
                                    // and leaves the status from earlier notes unchanged.
                                    if (dv2.Count > 0)
                                    {
                                        List<lyitem> lyitems = new List<lyitem>();
                                        foreach (DataRowView dv2_1_row in dv2_1)
                                        {
                                            lyitem l = new lyitem();
                                            l.item = dv2_1_row["item"].ToString();
                                            // amount and num are parsed from their text form as
                                            // integers, and total is converted with
                                            // Convert.ToInt32. A value that does not parse as an
                                            // integer throws, which abandons the whole note
                                            // through the inner catch.
                                            l.amount = int.Parse(dv2_1_row["amount"].ToString());
                                            l.num = int.Parse(dv2_1_row["num"].ToString());
                                            l.total = Convert.ToInt32(dv2_1_row["total"]);
                                            l.note = dv2_1_row["note"].ToString();
                                            lyitems.Add(l);
                                        }


                                        joborder_shortlist_detail_OfferSign o = new joborder_shortlist_detail_OfferSign();
                                        o.dateAdded = dv1_row["ModifyDate"].ToString();
                                        o.salaryStructure = dv2[0]["Remark"].ToString();
                                        o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                        o.annualSalary = Convert.ToInt32(dv2[0]["YearMoney"]);
                                        // Removes a midnight time suffix from the date text, in
                                        // either " 0:00:00" or " 00:00:00" form, so that a date
                                        // stored without a time shows as the date alone. Other
                                        // times are left in place.
                                        o.signDate = dv2[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "");
                                        o.onboardDate = dv2[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "");
                                        o.type = dv1_row["Type"].ToString();
                                        // The detail id here is the KeyProject_LY id, unlike most
                                        // branches, which use the note ID. jobsubmission still
                                        // holds the note ID.
                                        o.id = int.Parse(dv2[0]["id"].ToString());
                                        o.active = Isactive;
                                        o.statusly = dv1_row["NoteStatus"].ToString();
                                        o.details = lyitems;
                                        o.fee = Convert.ToInt32(dv2[0]["ProjectMoney"]);
                                        o.notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(dv1_row["NoteStatus"].ToString());
                                        // The user on this detail is the LY record's LastUser, not
                                        // the note's ModifyUser, and no englishName is set.
                                        o.user = new joborder_shortlist_detail_user()
                                        {

                                            chineseName = GlobalView.GetChineseA0101byA0188(dv2[0]["LastUser"].ToString()),
                                            id = int.Parse(dv2[0]["LastUser"].ToString())
                                        };
                                        hhs.Add(o);
                                        // The status shows the note's NoteStatus converted by
                                        // BMKeyProjectResumeStatusBMToMC. The same conversion is
                                        // stored in notestatus on the detail.
                                        jo.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(dv1_row["NoteStatus"].ToString());
                                        // A non-empty PayFlag on the LY record adds the " 业绩分配"
                                        // suffix. PayFlag was isnull'd to '' in the query, so null
                                        // counts as empty.
                                        if (dv2[0]["PayFlag"].ToString() != "")
                                        {
                                            jo.candidateStatus += " 业绩分配";
                                        }
                                        jo.candidateType = "OfferSign";
                                    }
                                }
                                else if (dv1_row["Type"].ToString() == "OfferAssign")
                                {
                                    // FID points at a KeyLY_Pay1 record. Without that record the
                                    // note adds nothing and the status from earlier notes stays.
                                    strSQL = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + dv1_row["FID"].ToString();
                                    System.Data.DataView dv4 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                    if (dv4.Count > 0)
                                    {
                                        joborder_shortlist_detail_OfferAssign o = new joborder_shortlist_detail_OfferAssign();
                                        o.AssignID = int.Parse(dv4[0]["ID"].ToString());
                                        // In this branch jobsubmission is the FID, not the note
                                        // ID. The note ID goes into id.
                                        o.jobsubmission = int.Parse(dv1_row["FID"].ToString());
                                        o.dateAdded = dv1_row["ModifyDate"].ToString();
                                        o.type = dv1_row["Type"].ToString();
                                        o.id = int.Parse(dv1_row["ID"].ToString());
                                        // AssignMoney is parsed as a float from its text form.
                                        // PayStep is isnull'd to 0, so a missing step reads as
                                        // "未通知开票".
                                        o.AssignMoney = float.Parse(dv4[0]["AssignMoney"].ToString());
                                        o.PayStep = int.Parse(dv4[0]["PayStep"].ToString());
                                        o.user = new joborder_shortlist_detail_user()
                                        {
                                            englishName = jo.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                            id = int.Parse(dv1_row["ModifyUser"].ToString())
                                        };
                                        hhs.Add(o);
                                        // The status starts as "业绩分配" and each PayStep from 0 to 8
                                        // replaces it with a fixed label. A PayStep outside 0 to 8
                                        // keeps the plain "业绩分配". The checks are independent ifs,
                                        // and at most one can match because each compares against
                                        // a different value.
                                        jo.candidateStatus = "业绩分配";
                                        if (dv4[0]["PayStep"].ToString() == "0")
                                        {
                                            jo.candidateStatus = "业绩分配 未通知开票";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "1")
                                        {
                                            jo.candidateStatus = "业绩分配 申请发票";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "2")
                                        {
                                            jo.candidateStatus = "业绩分配 已开发票";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "3")
                                        {
                                            jo.candidateStatus = "业绩分配 已到款";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "4")
                                        {
                                            jo.candidateStatus = "业绩分配 提成分配";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "5")
                                        {
                                            jo.candidateStatus = "业绩分配 已发放";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "6")
                                        {
                                            jo.candidateStatus = "业绩分配 退回发票";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "7")
                                        {
                                            jo.candidateStatus = "业绩分配 退款发票";
                                        }
                                        if (dv4[0]["PayStep"].ToString() == "8")
                                        {
                                            jo.candidateStatus = "业绩分配 审批驳回";
                                        }
                                         jo.candidateType = "OfferAssign";
                                    }

                                }
                                else if (dv1_row["Type"].ToString() == "RecommendC")
                                {
                                    // A RecommendC note reuses the CVSent detail class with Remark
                                    // as its note, and it replaces the status with the fixed
                                    // "推荐给顾问" label.
                                    joborder_shortlist_detail_CVSent o = new joborder_shortlist_detail_CVSent();
                                    o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                    o.dateAdded = dv1_row["ModifyDate"].ToString();
                                    o.type = dv1_row["Type"].ToString();
                                    o.id = int.Parse(dv1_row["ID"].ToString());
                                    o.note = dv1_row["Remark"].ToString();
                                    o.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())
                                    };
                                    hhs.Add(o);
                                    jo.candidateStatus = "推荐给顾问";
                                    jo.candidateType = "RecommendC";
                                }
                                else if (dv1_row["Type"].ToString() == "CVSent")
                                {
                                    // A CVSent note takes its note text from NoteContent, not from
                                    // Remark as in the RecommendC and PMCheck branches.
                                    joborder_shortlist_detail_CVSent o = new joborder_shortlist_detail_CVSent();
                                    o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                    o.dateAdded = dv1_row["ModifyDate"].ToString();
                                    o.type = dv1_row["Type"].ToString();
                                    o.id = int.Parse(dv1_row["ID"].ToString());
                                    o.note = dv1_row["NoteContent"].ToString();
                                    o.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())
                                    };

                                    hhs.Add(o);
                                    jo.candidateStatus = "推荐给客户";
                                    // A non-empty NoteStatus is appended to "推荐给客户" as the raw
                                    // code, with no lookup. A later "Note" note rewrites that
                                    // suffix through Getjobsubmission_statusValue.
                                    if (!Convert.IsDBNull(dv1_row["NoteStatus"]) && dv1_row["NoteStatus"] != null && dv1_row["NoteStatus"].ToString() != "")
                                    {
                                        jo.candidateStatus = "推荐给客户 " + dv1_row["NoteStatus"].ToString();
                                    }

                                    jo.candidateType = "CVSent";
                                }
                                else if (dv1_row["Type"].ToString() == "PMCheck")
                                {
                                    // A PMCheck note fills both name fields from the row's last
                                    // updater rather than from the note's ModifyUser. Only the id
                                    // comes from ModifyUser.
                                    joborder_shortlist_detail_CVSent o = new joborder_shortlist_detail_CVSent();
                                    o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                    o.dateAdded = dv1_row["ModifyDate"].ToString();
                                    o.type = dv1_row["Type"].ToString();
                                    o.id = int.Parse(dv1_row["ID"].ToString());
                                    o.note = dv1_row["Remark"].ToString();
                                    o.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = jo.lastUpdate,
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())
                                    };
                                    hhs.Add(o);
                                    jo.candidateStatus = "PM审核通过";
                                    jo.candidateType = "PMCheck";
                                  
                                }
                                else if (dv1_row["Type"].ToString() == "Onboard")
                                {

                                    // FID points at a KeyProject_LY record. The dates are isnull'd
                                    // to the current time, so a missing WorkDate2 or TSDate2 shows
                                    // today's date and time.
                                    strSQL = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + dv1_row["FID"].ToString();
                                    System.Data.DataView dv2 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                    string notepad = "";
                                    if (!Convert.IsDBNull(dv1_row["Remark"]) && dv1_row["Remark"] != null)
                                    {
                                        notepad = dv1_row["Remark"].ToString();
                                    }
                                   
                                    joborder_shortlist_detail_OnboardApp o = new joborder_shortlist_detail_OnboardApp();
                                    // dv2[0] is read with no count check. If the LY record does
                                    // not exist, the index throws and the inner catch drops this
                                    // note, leaving the earlier status.
                                    o.probationDate = dv2[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "");
                                    o.dateAdded = dv1_row["ModifyDate"].ToString();
                                    o.onboardDate = dv2[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "");
                                    o.type = "Onboard";
                                    o.id = int.Parse(dv1_row["ID"].ToString());
                                    o.charge = dv2[0]["ProjectMoney"].ToString();
                                    o.tax = dv2[0]["tax"].ToString();
                                    o.invoice1 = dv2[0]["invoice"].ToString();
                                    // statusobd comes from the LY record's lystatus, while
                                    // notestatus and the row status come from the note's own
                                    // NoteStatus. The two can differ.
                                    o.statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dv2[0]["LYStatus"].ToString());
                                    o.notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(dv1_row["NoteStatus"].ToString());
                                    o.note = notepad;
                                    o.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())
                                    };
                                    hhs.Add(o);
                                    jo.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(dv1_row["NoteStatus"].ToString());
                                    jo.candidateType = "Onboard";
                                }
                                else if (dv1_row["Type"].ToString() == "RevenueAllocation")
                                {
                                    // FID here is a keyly_pay id, and the LY record is found
                                    // through its lyid. If several keyly_pay rows or LY rows
                                    // matched, only the first returned LY row would be used.
                                    strSQL = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + dv1_row["FID"].ToString() + ")";
                                    System.Data.DataView dv6 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                    if (dv6.Count > 0)
                                    {
                                        joborder_shortlist_detail_Invoice o = new joborder_shortlist_detail_Invoice();
                                        o.joborder = int.Parse(dv6[0]["PID"].ToString());
                                        // The same ProjectMoney value fills both invoiceAmount and
                                        // feeCharge. The fields this table does not supply are set
                                        // to empty strings, 0 or null instead of being left unset.
                                        o.invoiceAmount = Convert.ToSingle(dv6[0]["ProjectMoney"]);
                                        o.invalidReason = string.Empty;
                                        o.clientContract = string.Empty;
                                        o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                        o.candidate = int.Parse(dv6[0]["ResumeID"].ToString());
                                        o.id = int.Parse(dv1_row["ID"].ToString());
                                        o.note = string.Empty;
                                        o.paymentReceivedDate = string.Empty;
                                        o.type = "RevenueAllocation";
                                        o.dateAdded = dv1_row["ModifyDate"].ToString();
                                        // finance is explicitly null, so consumers of this detail
                                        // must handle a missing finance object.
                                        o.finance = null;
                                        o.user = new joborder_shortlist_detail_user()
                                        {
                                            id = int.Parse(dv1_row["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString())
                                        };
                                        o.sentDate = string.Empty;
                                        o.active = true;
                                        o.paymentReceived = 0;
                                        o.lastUpdateDate = dv1_row["ModifyDate"].ToString();
                                        o.receiver = string.Empty;
                                        o.estimatepaymentReceivedDate = string.Empty;
                                        o.feeCharge = Convert.ToSingle(dv6[0]["ProjectMoney"]);
                                        hhs.Add(o);
                                        jo.candidateStatus = "分配业绩";

                                        jo.candidateType = "RevenueAllocation";
                                    }
                                }
                                else if (dv1_row["Type"].ToString() == "Invoice")
                                {
                                    // FID points at a KeyCusHT_Pay record. All columns are loaded
                                    // because the whole row is handed to GetInvoiceByDataRowView
                                    // below. That row must have PID, ResumeID and PlanMoney
                                    // columns that parse as expected, or the note is dropped.
                                    strSQL = "select * from KeyCusHT_Pay where ID=" + dv1_row["FID"].ToString();
                                    System.Data.DataView dv7 = myDataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                    if (dv7.Count > 0)
                                    {
                                        joborder_shortlist_detail_Invoice_new o = new joborder_shortlist_detail_Invoice_new();
                                        // The detail id is the KeyCusHT_Pay ID. jobsubmission
                                        // holds the note ID.
                                        o.id = int.Parse(dv7[0]["ID"].ToString());
                                        o.joborder = int.Parse(dv7[0]["PID"].ToString());
                                        o.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                        o.candidate = int.Parse(dv7[0]["ResumeID"].ToString());
                                        o.type = "Invoice";
                                        o.dateAdded = dv1_row["ModifyDate"].ToString();
                                        o.invoice = GlobalInvoice.GetInvoiceByDataRowView(dv7[0], true, true, true);
                                        o.PlanMoney = dv7[0]["PlanMoney"].ToString();
                                        o.user = new joborder_shortlist_detail_user()
                                        {
                                            id = int.Parse(dv1_row["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString())
                                        };
                                        hhs.Add(o);
                                        jo.candidateStatus = "申请发票";

                                        jo.candidateType = "Invoice";
                                    }
                                }
                                else if (dv1_row["Type"].ToString() == "Reject")
                                {
                                    // A Reject note takes joborder and candidate from the outer
                                    // row's PID and RID rather than from a linked record. The
                                    // reject text and code come from NoteContent and NoteType.
                                    joborder_shortlist_detail_Reject s = new joborder_shortlist_detail_Reject();
                                    s.id = int.Parse(dv1_row["ID"].ToString());
                                    s.joborder = int.Parse(dvrow["PID"].ToString());
                                    s.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                    s.candidate = int.Parse(dvrow["RID"].ToString());
                                    s.type = "Reject";
                                    s.dateAdded = dv1_row["ModifyDate"].ToString();
                                    s.rejectText = dv1_row["NoteContent"].ToString();
                                    s.rejectValue = dv1_row["NoteType"].ToString();
                                    s.note = dv1_row["Remark"].ToString();
                                    s.user = new joborder_shortlist_detail_user()
                                    {
                                        id = int.Parse(dv1_row["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString())
                                    };
                                    hhs.Add(s);
                                    // The status becomes the raw rejection text, so a later "Note"
                                    // note will not match any stage branch and cannot change it.
                                    jo.candidateStatus = dv1_row["NoteContent"].ToString();
                                    jo.candidateType = "Reject";
                                    // A rejected row whose MatchFlag is "1" and whose Status is
                                    // "90" has its status changed to "999" before
                                    // GetCurrentStatus. Other Status values pass through
                                    // unchanged.
                                    if (dvrow["MatchFlag"].ToString() == "1" && status == "90")
                                    {
                                        status = "999";
                                    }
                                }
                                else
                                {
                                    // Any note type not handled above becomes a shortlist detail,
                                    // and the note's Type string itself becomes the status. For
                                    // example, a "Shortlist" or "New Shortlist" note sets that
                                    // text, which is later shown as "加入项目".
                                    joborder_shortlist_detail_Shortlist s = new joborder_shortlist_detail_Shortlist();
                                    s.jobsubmission = int.Parse(dv1_row["ID"].ToString());
                                    s.dateAdded = dv1_row["ModifyDate"].ToString();
                                    s.type = dv1_row["Type"].ToString();
                                    s.user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = jo.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dv1_row["ModifyUser"].ToString()),
                                        id = int.Parse(dv1_row["ModifyUser"].ToString())
                                    };
                                    hhs.Add(s);
                                    jo.candidateStatus = dv1_row["Type"].ToString();
                                    jo.candidateType = "Shortlist";
                                }

                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The detail list is attached even when it is empty. A row with no notes keeps
                    // the default candidateStatus and candidateType of joborder_shortlist.
                    jo.detail = hhs;
                    jo.active = "true";
                    // LastA0188 is isnull'd to -99 in the query, so a row with no last updater
                    // gets user -99 instead of failing the parse.
                    jo.user = int.Parse(dvrow["LastA0188"].ToString());
                    // Uses the row status, or "999" if the Reject rule above applied.
                    jo.currentStatus = GlobalProject.GetCurrentStatus(status);
                    jo.id = int.Parse(dvrow["ID"].ToString());
                    jo.background = dvrow["background"].ToString();

                    // A status left exactly at "Shortlist" or "New Shortlist", whether set by the
                    // fallback branch or by no later note, is shown as "加入项目". Statuses with any
                    // suffix are left as they are.
                    if (jo.candidateStatus == "Shortlist" || jo.candidateStatus == "New Shortlist")
                    {
                        jo.candidateStatus = "加入项目";
                    }

                    // Rows are added in the view's order, so items keep the lastUpdateDate
                    // descending order of the main query.
                    listjo.Add(jo);
                }
                catch (Exception)
                {
                }
            }

            // This repeats the default from before the loop. It guarantees that the pagecount
            // divisor below is never 0.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // nowrowcount is the size of the whole cached view, not of this page. pagecount rounds
            // up: 23 rows at 10 per page gives ceil(2.3) = 3, and an empty view gives 0. Rows
            // dropped by the catch blocks are still included in both numbers.
            var returnjo = new
            {
                nowpage = queryParams.page,
                nowrowcount = dv.Count,
                items = listjo,
                pagecount = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };

            // The anonymous type is returned as Object, so callers can only read its members
            // through reflection, dynamic access or serialization.
            return returnjo;
           
        }
    }
}
