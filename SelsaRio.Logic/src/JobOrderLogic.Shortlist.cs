/*
 * Builds the shortlist for one job order. It loads every resume linked to a KeyProject id, reads
 * each candidate's KeyProjectPRNote history, and turns that history into typed detail entries plus
 * a display status text and a candidateType. Global flags read through GlobalView, together with
 * the current user's id, decide which SQL variant runs, so different users can get different rows
 * or extra columns. Notes are read in ascending id order and each recognised note overwrites the
 * running status, so the last one processed decides what is shown. OfferSign, OfferAssign,
 * Onboard, RevenueAllocation and Invoice notes read extra rows by FID. A failing note is left out
 * of its candidate, and a failing candidate is left out of the returned list.
 */
using System;
using System.Collections.Generic;


using LsDataAccess;

using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.SessionState;




using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;



namespace SelsaRio.Logic
{
    /// <summary>
    /// 前台和后台的职位发布
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Returns one joborder_shortlist per candidate row of KeyProject id, in the order the
        /// chosen query sorts them: lastUpdateDate descending, then Status. An id with no linked
        /// resumes returns an empty list. Each entry carries the candidate object, a detail list
        /// built from its notes, and the status text derived from those notes. The method can also
        /// write to the database: when the row cap is reached it recomputes KeyProject.CVCnt. All
        /// queries in the call go through the single m_db instance created at the start.
        /// </summary>
        public List<joborder_shortlist> GetShortList(int id)
        {
            // One data-access object serves every query and update in this call, including the
            // per-candidate note lookups inside the loops.
            TDataAccess m_db = new TDataAccess();

            string strSqlStat = "";

            // Holds the current candidate's KeyProjectResume.Status. It is reset at the top of
            // each candidate iteration and may be replaced by the Reject branch before it is
            // passed to GlobalProject.GetCurrentStatus.
            string _tmpKeyProjectResumeStatus = "";



            // Receives only candidates whose whole iteration finished without an exception and was
            // not skipped by the offer-hide check.
            List<joborder_shortlist> _json = new List<joborder_shortlist>();




            // Reads the project's PCustomer value. It is used only by the RevenueAllocation
            // branch, which needs a client id for the invoice-style detail entry.
            strSqlStat = "select PCustomer from keyproject where id=" + id;

            object oPCustomer = m_db.ExecuteScalar(strSqlStat);

            // A missing row or a NULL column both fall back to "1". Any value that later fails
            // int.Parse makes only the RevenueAllocation note throw, and the inner catch then
            // drops that note.
            if (Convert.IsDBNull(oPCustomer) || oPCustomer == null)
            {
                oPCustomer = "1";
            }




            // Default query: every KeyProjectResume row with this PID joined to its ZPResumeInfo
            // row. The isnull defaults let later code call ToString and int.Parse without DBNull
            // checks; for example, a NULL LastA0188 arrives as -99. Because the join is inner, a
            // KeyProjectResume row whose RID has no ZPResumeInfo row never appears.
            strSqlStat = "select  isnull(keyprojectresume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,"
            + "keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
            + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(ZPResumeInfo.A0209,'') A0209 from "
            + "KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + id + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
            // With the CV-sent display flag set, the same query also returns cvsentdate, the whole
            // days from LastCVSentTime to now, and LastCVSentUser defaulted to 0. The rows, filter
            // and order stay the same as the default query.
            if (GlobalView.GetCVSentDisplayFlagParam() == "1")
            {
                strSqlStat = "select  datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate,isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser,isnull(keyprojectresume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,"
                + "keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(ZPResumeInfo.A0209,'') A0209 from "
                + "KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + id + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
            }
            // The BJ shortlist flag only applies when UserID is not -99. In both of its branches
            // it replaces whatever query was chosen above, so the cvsentdate and LastCVSentUser
            // columns are not present on this path even when the CV-sent flag is on.
            if (GlobalView.GetBJShortListFlagParam() == "1" && user.UserID != -99)
            {
                // The count is "1" only when this project row exists with PStatus '0'. That result
                // selects the restricted query; any other count keeps the full list.
                strSqlStat = "select count(1) from KeyProject where ID=" + id + " and PStatus='0'";

                if (m_db.ExecuteScalar(strSqlStat).ToString() == "1")
                {
                    // Restricted list: a row is kept when at least one condition holds. These are
                    // status '1'; CVSentUser or LastA0188 equal to the user; CVSentUser or
                    // LastA0188 in the A01 set returned by TWebUser.GetTableFilter for this user;
                    // a non-empty RejectStatus; or a status in the listed code set. The sort order
                    // matches the default query.
                    strSqlStat = "select  isnull(keyprojectresume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,"
                    + "keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                    + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(ZPResumeInfo.A0209,'') A0209 from "
                    + "KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + id + " and (KeyProjectResume.status='1' or CVSentUser=" + user.UserID + " or CVSentUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or LastA0188=" + user.UserID + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(RejectStatus,'')<>'' or KeyProjectResume.status in ('91','89','84','8','88','92','90')) order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                }
                else
                {
                    // For any other PStatus the full candidate list is used, again without the
                    // CV-sent columns.
                    strSqlStat = "select  isnull(keyprojectresume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,"
                    + "keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                    + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(ZPResumeInfo.A0209,'') A0209 from "
                    + "KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + id + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                }
            }
            else if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99)
            {
                // Reached only when the BJ branch did not run, either because its flag is off or
                // because UserID is -99. It counts the user's keyprojectgroup memberships for this
                // project with one of the three listed type values.
                string strSqlStatCount = "select count(1) from keyprojectgroup where pid=" + id + " and A0188=" + user.UserID + " and isnull(type,'') in ('Main Consultant','主要顾问','BD')";
                // A count of "0" narrows the list to rows whose LastA0188 is this user. Any other
                // count leaves the query chosen earlier, either the default or the CV-sent
                // variant, unchanged.
                if (m_db.ExecuteScalar(strSqlStatCount).ToString() == "0")
                {
                    strSqlStat = "select  isnull(keyprojectresume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,"
                    + "keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                    + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(ZPResumeInfo.A0209,'') A0209 from "
                    + "KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + id + " and KeyProjectResume.LastA0188=" + user.UserID + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                    // The restricted list keeps the extra CV-sent columns when that display flag
                    // is also on, so this path and the default path return the same column set.
                    if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                    {
                        strSqlStat = "select  datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate,isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser,isnull(keyprojectresume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,"
                        + "keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,"
                        + "isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark,isnull(ZPResumeInfo.A0209,'') A0209 from "
                        + "KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + id + " and KeyProjectResume.LastA0188=" + user.UserID + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                    }
                }
            }



            // Tables[0].DefaultView has no Sort or RowFilter set, so rows are enumerated in the
            // order the SQL ORDER BY produced.
            DataView m_ResumeView = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;
            // Counts candidates visited toward the cap applied when many rows come back. It is
            // incremented before a row is processed, so rows later skipped or failing still count,
            // and Reject rows can give their count back further down.
            int i = 0;

            // Total rows returned. It is fixed before the loop and decides both whether the cap
            // applies (more than 299) and whether Reject rows give back their count (more than
            // 400).
            int j = m_ResumeView.Count;


            foreach (DataRowView m_ResumeViewRow in m_ResumeView)
            {
                try
                {
                    // Cap for large result sets. With j = 350, i becomes 1 on the first row and
                    // 299 on the 299th, and the loop stops there. That leaves at most 298
                    // candidates in the list, fewer if some were skipped or failed. With j at 299
                    // or less no cap applies and every row is visited.
                    if (j > 299)
                    {
                        i++;
                        if (i > 298)
                        {
                            // Before stopping, KeyProject.CVCnt is rewritten with the count of all
                            // KeyProjectResume rows for this PID. The count ignores the user
                            // filters above, so it can differ from the number of rows this call
                            // returned. The update only runs when the cap is reached.
                            strSqlStat = "select count(1) from KeyProjectResume where PID=" + id;
                            string StrCVCnt = m_db.ExecuteScalar(strSqlStat).ToString();
                            strSqlStat = "update KeyProject set CVCnt=" + StrCVCnt + " where id=" + id;
                            m_db.ExecuteNonQuery(strSqlStat);
                            // Leaves the foreach, so the remaining rows are never visited. The
                            // list built so far is returned as is.
                            break;
                        }
                    }
                    // Captured before the notes are read, because the Reject branch may replace
                    // this value and it is only used after the note loop.
                    _tmpKeyProjectResumeStatus = m_ResumeViewRow["Status"].ToString();

                    joborder_shortlist _jobOrderDetail_JsonData = new joborder_shortlist();



                    // Resolves the name for LastA0188; a NULL id arrives as "-99" from the isnull
                    // default. The resulting lastUpdate text is also reused as englishName in most
                    // detail user objects below.
                    _jobOrderDetail_JsonData.lastUpdate = GlobalView.GetChineseA0101byA0188(m_ResumeViewRow["LastA0188"].ToString());
                    _jobOrderDetail_JsonData.dateAdded = m_ResumeViewRow["LastDate"].ToString();







                    // The whole joined row and the current user id are passed on. Whatever columns
                    // the chosen SELECT returned, including the optional CV-sent columns, are
                    // available to that call.
                    _jobOrderDetail_JsonData.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortList(m_ResumeViewRow, user.UserID);



                    // Both fields start empty and are filled only when lastUpdateDate is neither
                    // DBNull nor empty text. A candidate with no update date therefore serialises
                    // empty strings rather than null.
                    _jobOrderDetail_JsonData.lastUpdateDate = "";
                    _jobOrderDetail_JsonData.lastUpdateDateFormatText = "";

                    if (!Convert.IsDBNull(m_ResumeViewRow["lastUpdateDate"]) && m_ResumeViewRow["lastUpdateDate"] != null && m_ResumeViewRow["lastUpdateDate"].ToString() != "")
                    {
                        _jobOrderDetail_JsonData.lastUpdateDate = m_ResumeViewRow["lastUpdateDate"].ToString();
                        _jobOrderDetail_JsonData.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(m_ResumeViewRow["lastUpdateDate"].ToString());
                    }


                    // Typed as the interface list, so each branch below can add its own concrete
                    // detail type. The entries keep the ascending id order of the notes.
                    _jobOrderDetail_JsonData.detail = new List<SelsaRio.Entity.Basic.i_joborder_shortlist_detail>();

                    string strSqlStat2;
                    // Loads every note for this candidate on this project in ascending id order.
                    // The isnull defaults keep the int.Parse calls below working; for example, a
                    // NULL interviewer parses as 0 and a NULL interviewround parses as 1. The
                    // order matters, because each recognised note overwrites candidateStatus and
                    // candidateType, so the highest-id recognised note decides what is shown.
                    strSqlStat2 = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta from KeyProjectPRNote where PID="
                    + m_ResumeViewRow["PID"].ToString() + " and RID=" + m_ResumeViewRow["RID"].ToString() + " order by KeyProjectPRNote.id";
                    DataView m_DataView2 = m_db.ExecuteWithQuery(strSqlStat2).Tables[0].DefaultView;
                    // Offer-hide rule, skipped for UserID -99. It applies a filter for OfferSign
                    // notes whose NoteStatus is '7' or '68'. If any exist, the first one under the
                    // query's id order decides whether this user may see the candidate at all.
                    if (GlobalView.GetProjectOfferHideFlagParam() == "1" && user.UserID != -99)
                    {
                        m_DataView2.RowFilter = "Type='OfferSign' and NoteStatus in ('7','68')";
                        if (m_DataView2.Count > 0)
                        {
                            // ModifyUser is compared as text against the user id. When the first
                            // matching offer note was written by someone else, the whole candidate
                            // is skipped.
                            if (m_DataView2[0]["ModifyUser"].ToString() != user.UserID.ToString())
                            {
                                // Skips to the next candidate without adding anything. The cap
                                // counter i has already been incremented for this row, so a hidden
                                // candidate still counts toward the cap.
                                continue;
                            }
                        }

                        // Clears the offer filter. The foreach below walks this same view, so
                        // without the reset only the filtered offer notes would be turned into
                        // details.
                        m_DataView2.RowFilter = "1=1";
                    }
                    // Each note is handled in its own try. An exception in one branch drops the
                    // rest of that note's work, but the candidate keeps the details and status set
                    // by earlier notes.
                    foreach (DataRowView m_DataView2Row in m_DataView2)
                    {
                        try
                        {
                            // LYRevenueAllocation notes produce no detail entry and leave the
                            // status unchanged.
                            if (m_DataView2Row["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue;
                            }

                            // Only the text "0" marks a note inactive. The SQL defaults NULL to 1,
                            // so a missing value counts as active.
                            bool _active = true;
                            if (m_DataView2Row["active"].ToString() == "0")
                            {
                                _active = false;
                            }


                            // Interview notes set the status to the round text, or to the
                            // "作废(...)" form when inactive. Later Note rows match the active form
                            // by prefix, which the inactive form does not start with. For round 2
                            // the active text is "客户面试:第2轮".
                            if (m_DataView2Row["Type"].ToString() == "ClientInterview")
                            {
                                if (!_active)
                                {
                                    _jobOrderDetail_JsonData.candidateStatus = "作废(客户面试:第" + m_DataView2Row["interviewround"] + "轮)";
                                }
                                else
                                {
                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第" + m_DataView2Row["interviewround"] + "轮";
                                }


                                // final is sent as 1 only when NoteStatus is exactly "Final"; the
                                // status text then gains " 终试". Later Note rows look for that
                                // suffix to keep the marker.
                                int _jobOrderDetail_JsonData_detail_Final_int = 0;
                                if (!Convert.IsDBNull(m_DataView2Row["NoteStatus"]) && m_DataView2Row["NoteStatus"] != null)
                                {
                                    if (m_DataView2Row["NoteStatus"].ToString() == "Final")
                                    {
                                        _jobOrderDetail_JsonData_detail_Final_int = 1;
                                        _jobOrderDetail_JsonData.candidateStatus = _jobOrderDetail_JsonData.candidateStatus + " " + "终试";
                                    }
                                }


                                // A non-empty InterviewStatus is formatted by
                                // GlobalProject.InterviewStatusFormat and appended after any final
                                // marker. Example: round 2, Final, status X gives "客户面试:第2轮 终试 "
                                // followed by the formatted X.
                                if (!Convert.IsDBNull(m_DataView2Row["InterviewStatus"]) && m_DataView2Row["InterviewStatus"] != null && m_DataView2Row["InterviewStatus"].ToString().Trim() != "")
                                {
                                    _jobOrderDetail_JsonData.candidateStatus = _jobOrderDetail_JsonData.candidateStatus + " " + GlobalProject.InterviewStatusFormat(m_DataView2Row["InterviewStatus"].ToString());
                                }


                                string _tmpInterviewRemark; //面试反馈
                                string _tmpNoteDate; //约见时间
                                string _tmpNoteContent; //客户地址
                                _tmpInterviewRemark = "";
                                _tmpNoteDate = "";
                                _tmpNoteContent = "";

                                // InterviewRemark has no isnull in the SQL, so it needs this
                                // DBNull check. NoteDate and NoteContent are already defaulted
                                // there, so for them the checks only guard against a null
                                // reference.
                                if (!Convert.IsDBNull(m_DataView2Row["InterviewRemark"]) && m_DataView2Row["InterviewRemark"] != null)
                                {
                                    _tmpInterviewRemark = m_DataView2Row["InterviewRemark"].ToString();
                                }

                                if (!Convert.IsDBNull(m_DataView2Row["NoteDate"]) && m_DataView2Row["NoteDate"] != null)
                                {
                                    _tmpNoteDate = m_DataView2Row["NoteDate"].ToString();
                                }

                                if (!Convert.IsDBNull(m_DataView2Row["NoteContent"]) && m_DataView2Row["NoteContent"] != null)
                                {
                                    _tmpNoteContent = m_DataView2Row["NoteContent"].ToString();
                                }


                                // The note ID fills both jobsubmission and id. interviewer,
                                // interviewround, interviewdelta and ModifyUser must parse as
                                // integers; a value that does not throws, and the catch drops this
                                // detail and leaves the status text set above.
                                joborder_shortlist_detail_ClientInterview _jobOrderDetail_JsonData_detail_ClientInterview = new joborder_shortlist_detail_ClientInterview
                                {
                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),
                                    customInterviewer = m_DataView2Row["customInterviewer"].ToString(),
                                    active = _active,


                                    interviewer = int.Parse(m_DataView2Row["interviewer"].ToString()),

                                    round = int.Parse(m_DataView2Row["interviewround"].ToString()),
                                    date = m_DataView2Row["interviewdate"].ToString(),
                                    delta = int.Parse(m_DataView2Row["interviewdelta"].ToString()),
                                    id = int.Parse(m_DataView2Row["ID"].ToString()),


                                    note = m_DataView2Row["Remark"].ToString(),
                                    InterviewStatus = m_DataView2Row["InterviewStatus"].ToString(),
                                    final = _jobOrderDetail_JsonData_detail_Final_int,

                                    kpiuser = int.Parse(m_DataView2Row["ModifyUser"].ToString()),
                                    feedback = _tmpInterviewRemark,
                                    contact = _tmpNoteDate,
                                    address = _tmpNoteContent,

                                    user = new joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }
                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_ClientInterview);

                                // Set after the detail is added. If building the detail throws,
                                // candidateStatus has already changed but candidateType keeps its
                                // previous value.
                                _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                            }
                            else if (m_DataView2Row["Type"].ToString() == "Note")
                            {
                                // A Note row always yields exactly one item, holding its
                                // NoteContent text.
                                List<joborder_shortlist_detail_Note_item> _joborder_shortlist_detail_Note_item = new List<joborder_shortlist_detail_Note_item>();

                                joborder_shortlist_detail_Note_item _joborder_shortlist_detail_Note_item_one = new joborder_shortlist_detail_Note_item();
                                _joborder_shortlist_detail_Note_item_one.value = m_DataView2Row["NoteContent"].ToString();
                                _joborder_shortlist_detail_Note_item.Add(_joborder_shortlist_detail_Note_item_one);


                                // Unlike the other branches, this detail keeps ID and
                                // jobsubmission as strings, so no parse can fail on them. The
                                // category and status each pair the raw code with the looked-up
                                // display value.
                                joborder_shortlist_detail_Note _jobOrderDetail_JsonData_detail_Note = new joborder_shortlist_detail_Note
                                {
                                    jobsubmission = m_DataView2Row["ID"].ToString(),
                                    category = new Option { code = m_DataView2Row["NoteType"].ToString(), value = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), ""), type = m_DataView2Row["NoteType"].ToString() },
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    date = m_DataView2Row["NoteDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),

                                    status = new Option { code = m_DataView2Row["NoteStatus"].ToString(), value = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString()), type = "jobsubmission_status" },
                                    items = _joborder_shortlist_detail_Note_item,

                                    id = m_DataView2Row["ID"].ToString(),

                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                // The detail is added before the status logic below runs. If the
                                // status handling throws, for example when candidateStatus has no
                                // value yet, the note still appears in the detail list and only
                                // the status update is lost.
                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_Note);

                                // Carries an existing final-interview marker into the rebuilt
                                // interview status. IndexOf(" 终试") > 0 requires the marker after
                                // some text, which the interview branch guarantees.
                                string _tmpNoteDate = "";
                                string _tmpNoteContent;
                                if (_jobOrderDetail_JsonData.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    _tmpNoteDate = " 终试";
                                }


                                // Rewrites the status according to the stage the previous notes
                                // left behind, matching by exact text or by prefix at position 0.
                                // The else-if chain stops at the first match, so only one stage is
                                // rewritten. When no stage matches, the status and type stay as
                                // they were.
                                if (_jobOrderDetail_JsonData.candidateStatus == "Shortlist"
                                    || _jobOrderDetail_JsonData.candidateStatus == "New Shortlist"
                                    || _jobOrderDetail_JsonData.candidateStatus.IndexOf("加入项目") == 0
                                    )
                                {
                                    // A non-empty NoteStatus is turned into its status value.
                                    // Otherwise the NoteType category is looked up, with the stage
                                    // label passed as the second argument. The result always
                                    // follows the stage label and a space.
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "加入项目");
                                    }
                                    _jobOrderDetail_JsonData.candidateStatus = "加入项目 " + _tmpNoteContent;


                                    _jobOrderDetail_JsonData.candidateType = "Shortlist";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "推荐给客户" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("推荐给客户") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "推荐给客户");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "推荐给客户 " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "CVSent";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "推荐对接人" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("推荐对接人") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "推荐对接人");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "推荐对接人 " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "CVPM";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "客户面试:第1轮" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "客户面试");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第1轮" + _tmpNoteDate + " " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "客户面试:第2轮" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "客户面试");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第2轮" + _tmpNoteDate + " " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "客户面试:第3轮" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "客户面试");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第3轮" + _tmpNoteDate + " " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "客户面试:第4轮" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "客户面试");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第4轮" + _tmpNoteDate + " " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "客户面试:第5轮" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "客户面试");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第5轮" + _tmpNoteDate + " " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "客户面试:第6轮" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "客户面试");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "客户面试:第6轮" + _tmpNoteDate + " " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "ClientInterview";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "签订Offer" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("签订Offer") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "签订Offer");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "签订Offer " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "OfferSign";
                                }

                                else if (_jobOrderDetail_JsonData.candidateStatus == "入职" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("入职") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "入职");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "入职 " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "Onboard";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "分配业绩" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("分配业绩") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "分配业绩");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "分配业绩 " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "RevenueAllocation";
                                }
                                else if (_jobOrderDetail_JsonData.candidateStatus == "申请发票" || _jobOrderDetail_JsonData.candidateStatus.IndexOf("申请发票") == 0)
                                {
                                    _tmpNoteContent = "";
                                    if (m_DataView2Row["NoteStatus"].ToString() != "")
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_statusValue(m_DataView2Row["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        _tmpNoteContent = GlobalView.Getjobsubmission_note_categoryValue(m_DataView2Row["NoteType"].ToString(), "申请发票");
                                    }

                                    _jobOrderDetail_JsonData.candidateStatus = "申请发票 " + _tmpNoteContent;
                                    _jobOrderDetail_JsonData.candidateType = "Invoice";
                                }
                            }
                            else if (m_DataView2Row["Type"].ToString() == "OfferSign")
                            {
                                // OfferSign notes point through FID at a KeyProject_LY row. Its
                                // line items come from KeyProjectLYItem by the same id.
                                strSqlStat = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + m_DataView2Row["FID"].ToString();

                                DataView m_DataView2_OfferSign = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;



                                strSqlStat = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + m_DataView2Row["FID"].ToString();

                                DataView m_DataView2_OfferSign2 = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;



                                // Without a KeyProject_LY row nothing is added and the status is
                                // left as the earlier notes set it. The item query has already run
                                // either way.
                                if (m_DataView2_OfferSign.Count > 0)
                                {
                                    List<lyitem> _lyitems = new List<lyitem>();

                                    foreach (DataRowView drv in m_DataView2_OfferSign2)
                                    {
                                        lyitem _tmplyitems = new lyitem();
                                        _tmplyitems.item = drv["item"].ToString();
                                        // amount and num must be whole-number text (total is rounded). A
                                        // decimal amount or a NULL value throws, and the whole OfferSign
                                        // note is dropped by the inner catch.
                                        _tmplyitems.amount = int.Parse(drv["amount"].ToString());
                                        _tmplyitems.num = int.Parse(drv["num"].ToString());
                                        _tmplyitems.total = Convert.ToInt32(drv["total"]);
                                        _tmplyitems.note = drv["note"].ToString();

                                        _lyitems.Add(_tmplyitems);
                                    }

                                    // annualSalary and fee go through Convert.ToInt32, which
                                    // rounds to the nearest integer. signDate and onboardDate drop
                                    // a trailing midnight time in either " 0:00:00" or " 00:00:00"
                                    // form, so a date stored with no time shows only its date
                                    // part. The user here is LastUser from the offer row, not the
                                    // note's ModifyUser.
                                    joborder_shortlist_detail_OfferSign _jobOrderDetail_JsonData_detail_OfferSign = new joborder_shortlist_detail_OfferSign
                                    {
                                        dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                        salaryStructure = m_DataView2_OfferSign[0]["Remark"].ToString(),
                                        jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),

                                        annualSalary = Convert.ToInt32(m_DataView2_OfferSign[0]["YearMoney"]),
                                        signDate = m_DataView2_OfferSign[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = m_DataView2_OfferSign[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = m_DataView2Row["Type"].ToString(),
                                        id = int.Parse(m_DataView2_OfferSign[0]["id"].ToString()),
                                        active = _active,

                                        statusly = m_DataView2Row["NoteStatus"].ToString(),

                                        details = _lyitems,

                                        fee = Convert.ToInt32(m_DataView2_OfferSign[0]["ProjectMoney"]),

                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(m_DataView2Row["NoteStatus"].ToString()),
                                        user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2_OfferSign[0]["LastUser"].ToString()), id = int.Parse(m_DataView2_OfferSign[0]["LastUser"].ToString()) }

                                    };


                                    _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_OfferSign);


                                    // Status text is the label plus the mapped NoteStatus. A
                                    // non-empty PayFlag on the offer row appends " 业绩分配".
                                    _jobOrderDetail_JsonData.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(m_DataView2Row["NoteStatus"].ToString());
                                    if (m_DataView2_OfferSign[0]["PayFlag"].ToString() != "")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus += " 业绩分配";
                                    }

                                    _jobOrderDetail_JsonData.candidateType = "OfferSign";

                                }
                            }
                            else if (m_DataView2Row["Type"].ToString() == "OfferAssign")
                            {
                                // OfferAssign notes point through FID at a KeyLY_Pay1 row. If none
                                // exists, the note adds nothing and changes no status.
                                strSqlStat = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep,PayStep1Date,PayStep2Date,PayStep3Date from KeyLY_Pay1 where ID=" + m_DataView2Row["FID"].ToString();

                                DataView m_DataView2_OfferAssign = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;



                                if (m_DataView2_OfferAssign.Count > 0)
                                {
                                    string _tmpPayStep1Date = "";
                                    string _tmpPayStep2Date = "";
                                    string _tmpPayStep3Date = "";

                                    // Each pay-step date stays empty unless the column holds a
                                    // value, so the detail always carries three strings.
                                    if (!Convert.IsDBNull(m_DataView2_OfferAssign[0]["PayStep1Date"]) && m_DataView2_OfferAssign[0]["PayStep1Date"] != null)
                                    {
                                        _tmpPayStep1Date = m_DataView2_OfferAssign[0]["PayStep1Date"].ToString();
                                    }
                                    if (!Convert.IsDBNull(m_DataView2_OfferAssign[0]["PayStep2Date"]) && m_DataView2_OfferAssign[0]["PayStep2Date"] != null)
                                    {
                                        _tmpPayStep2Date = m_DataView2_OfferAssign[0]["PayStep2Date"].ToString();
                                    }
                                    if (!Convert.IsDBNull(m_DataView2_OfferAssign[0]["PayStep3Date"]) && m_DataView2_OfferAssign[0]["PayStep3Date"] != null)
                                    {
                                        _tmpPayStep3Date = m_DataView2_OfferAssign[0]["PayStep3Date"].ToString();
                                    }


                                    // Unlike the other branches, jobsubmission takes the note's
                                    // FID rather than its ID; id still takes the note ID.
                                    // AssignMoney is parsed as float, so fractional amounts
                                    // survive here.
                                    joborder_shortlist_detail_OfferAssign _jobOrderDetail_JsonData_detail_OfferAssign = new joborder_shortlist_detail_OfferAssign
                                    {
                                        AssignID = int.Parse(m_DataView2_OfferAssign[0]["ID"].ToString()),
                                        jobsubmission = int.Parse(m_DataView2Row["FID"].ToString()),
                                        dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                        type = m_DataView2Row["Type"].ToString(),
                                        id = int.Parse(m_DataView2Row["ID"].ToString()),
                                        active = _active,

                                        AssignMoney = float.Parse(m_DataView2_OfferAssign[0]["AssignMoney"].ToString()),
                                        PayStep = int.Parse(m_DataView2_OfferAssign[0]["PayStep"].ToString()),
                                        PayStep1Date = _tmpPayStep1Date,
                                        PayStep2Date = _tmpPayStep2Date,
                                        PayStep3Date = _tmpPayStep3Date,

                                        user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                    };


                                    _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_OfferAssign);


                                    // PayStep codes 0 to 8 each replace the default text; any
                                    // other code keeps plain "业绩分配". The checks are independent
                                    // ifs, but a code can only equal one of them. Example: PayStep
                                    // "1" on an inactive note gives "业绩分配 申请发票 驳回".
                                    _jobOrderDetail_JsonData.candidateStatus = "业绩分配";
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "0")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 未通知开票";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "1")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 申请发票";

                                        if (!_active)
                                        {
                                            _jobOrderDetail_JsonData.candidateStatus = "业绩分配 申请发票 驳回";
                                        }
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "2")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 已开发票";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "3")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 已到款";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "4")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 提成分配";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "5")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 已发放";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "6")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 退回发票";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "7")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 退款发票";
                                    }
                                    if (m_DataView2_OfferAssign[0]["PayStep"].ToString() == "8")
                                    {
                                        _jobOrderDetail_JsonData.candidateStatus = "业绩分配 审批驳回";
                                    }



                                    // Set after the PayStep mapping and only inside the row-found
                                    // block, so a missing KeyLY_Pay1 row leaves the previous
                                    // candidateType.
                                    _jobOrderDetail_JsonData.candidateType = "OfferAssign";

                                }
                            }
                            else if (m_DataView2Row["Type"].ToString() == "RecommendC")
                            {
                                // RecommendC reuses the CVSent detail type with the raw Remark as
                                // its note, and sets a fixed status text.
                                joborder_shortlist_detail_CVSent _jobOrderDetail_JsonData_detail_RecommendC = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),

                                    id = int.Parse(m_DataView2Row["ID"].ToString()),
                                    note = m_DataView2Row["Remark"].ToString(),
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };



                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_RecommendC);

                                _jobOrderDetail_JsonData.candidateStatus = "推荐给顾问";

                                _jobOrderDetail_JsonData.candidateType = "RecommendC";
                            }
                            else if (m_DataView2Row["Type"].ToString() == "CVPM")
                            {
                                // CVPM status is "推荐对接人", plus a space and NoteStatus when
                                // NoteStatus is non-empty. That NoteStatus also becomes the grade
                                // label in the note text built below.
                                string _tmpGradeContent;

                                _tmpGradeContent = "";
                                _jobOrderDetail_JsonData.candidateStatus = "推荐对接人";
                                if (!Convert.IsDBNull(m_DataView2Row["NoteStatus"]) && m_DataView2Row["NoteStatus"] != null && m_DataView2Row["NoteStatus"].ToString() != "")
                                {
                                    _tmpGradeContent = m_DataView2Row["NoteStatus"].ToString();
                                    _jobOrderDetail_JsonData.candidateStatus = "推荐对接人 " + m_DataView2Row["NoteStatus"].ToString();
                                }

                                _jobOrderDetail_JsonData.candidateType = "CVPM";



                                // Builds the note text from Remark, grade and NoteContent. Remark
                                // R, grade G and content C give "推荐理由：R>>G：C". Without R the text
                                // is "G：C", and without G it is "推荐理由：R". NoteContent is only
                                // shown when a grade exists.
                                string _tmpNoteContent;
                                _tmpNoteContent = "";
                                if (m_DataView2Row["Remark"].ToString() != "")
                                {
                                    _tmpNoteContent = "推荐理由：" + m_DataView2Row["Remark"].ToString();
                                }
                                if (_tmpGradeContent != "")
                                {
                                    if (_tmpNoteContent == "")
                                    {
                                        _tmpNoteContent = _tmpNoteContent + _tmpGradeContent + "：" + m_DataView2Row["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        _tmpNoteContent = _tmpNoteContent + ">>" + _tmpGradeContent + "：" + m_DataView2Row["NoteContent"].ToString();
                                    }
                                }



                                // The note text built above replaces the raw Remark. The user's
                                // englishName is the resume row's last-updater name, not this
                                // note's author.
                                joborder_shortlist_detail_CVSent _jobOrderDetail_JsonData_detail_CVPM = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),

                                    id = int.Parse(m_DataView2Row["ID"].ToString()),
                                    note = _tmpNoteContent,
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_CVPM);
                            }
                            else if (m_DataView2Row["Type"].ToString() == "CVSent")
                            {
                                // CVSent follows the same status and note-text rules as CVPM, with
                                // "推荐给客户" as the label and CVSent as the type.
                                string _tmpGradeContent;
                                _tmpGradeContent = "";
                                _jobOrderDetail_JsonData.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(m_DataView2Row["NoteStatus"]) && m_DataView2Row["NoteStatus"] != null && m_DataView2Row["NoteStatus"].ToString() != "")
                                {
                                    _tmpGradeContent = m_DataView2Row["NoteStatus"].ToString();
                                    _jobOrderDetail_JsonData.candidateStatus = "推荐给客户 " + m_DataView2Row["NoteStatus"].ToString();
                                }

                                _jobOrderDetail_JsonData.candidateType = "CVSent";



                                string _tmpNoteContent;
                                _tmpNoteContent = "";
                                if (m_DataView2Row["Remark"].ToString() != "")
                                {
                                    _tmpNoteContent = "推荐理由：" + m_DataView2Row["Remark"].ToString();
                                }
                                if (_tmpGradeContent != "")
                                {
                                    if (_tmpNoteContent == "")
                                    {
                                        _tmpNoteContent = _tmpNoteContent + _tmpGradeContent + "：" + m_DataView2Row["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        _tmpNoteContent = _tmpNoteContent + ">>" + _tmpGradeContent + "：" + m_DataView2Row["NoteContent"].ToString();
                                    }
                                }



                                joborder_shortlist_detail_CVSent _jobOrderDetail_JsonData_detail_CVSent = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),

                                    id = int.Parse(m_DataView2Row["ID"].ToString()),
                                    note = _tmpNoteContent,
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_CVSent);
                            }
                            else if (m_DataView2Row["Type"].ToString() == "PMCheck")
                            {
                                // PMCheck sets a fixed status and uses the raw Remark. Here both
                                // name fields take the resume row's last-updater text, while id
                                // comes from the note's ModifyUser.
                                joborder_shortlist_detail_CVSent _jobOrderDetail_JsonData_detail_PMCheck = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),

                                    id = int.Parse(m_DataView2Row["ID"].ToString()),
                                    note = m_DataView2Row["Remark"].ToString(),
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = _jobOrderDetail_JsonData.lastUpdate, id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_PMCheck);

                                _jobOrderDetail_JsonData.candidateStatus = "PM审核通过";

                                _jobOrderDetail_JsonData.candidateType = "PMCheck";
                            }
                            else if (m_DataView2Row["Type"].ToString() == "Onboard")
                            {
                                // Onboard notes read their KeyProject_LY row by FID, with dates
                                // defaulting to the current date and amounts to 0 when NULL. There
                                // is no row-count check: with no row, indexing [0] below throws
                                // and the catch drops this note, leaving the status as before.
                                strSqlStat = "select isnull(TSInterval,'') TSInterval,id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + m_DataView2Row["FID"].ToString();
                                DataView m_DataView2_Onboard = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;

                                string _Onboard_tmpNoteContent;
                                _Onboard_tmpNoteContent = "";
                                if (!Convert.IsDBNull(m_DataView2Row["Remark"]) && m_DataView2Row["Remark"] != null)
                                {
                                    _Onboard_tmpNoteContent = m_DataView2Row["Remark"].ToString();
                                }



                                // Dates have a trailing midnight time removed as in the offer
                                // branch. Money, tax and invoice are kept as the text the reader
                                // returns. statusobd maps the LY row's status, while notestatus
                                // maps the note's own NoteStatus.
                                joborder_shortlist_detail_Onboard _jobOrderDetail_JsonData_detail_Onboard = new joborder_shortlist_detail_Onboard
                                {
                                    probationDate = m_DataView2_Onboard[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    onboardDate = m_DataView2_Onboard[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = "Onboard",
                                    id = int.Parse(m_DataView2Row["ID"].ToString()),

                                    charge = m_DataView2_Onboard[0]["ProjectMoney"].ToString(),
                                    tax = m_DataView2_Onboard[0]["tax"].ToString(),

                                    remindInterval = m_DataView2_Onboard[0]["TSInterval"].ToString(),
                                    invoice = m_DataView2_Onboard[0]["invoice"].ToString(),

                                    statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(m_DataView2_Onboard[0]["LYStatus"].ToString()),

                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(m_DataView2Row["NoteStatus"].ToString()),
                                    note = _Onboard_tmpNoteContent,
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_Onboard);


                                // The status text is built from the note's NoteStatus, not from
                                // the LY row's status shown in statusobd.
                                _jobOrderDetail_JsonData.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(m_DataView2Row["NoteStatus"].ToString());

                                _jobOrderDetail_JsonData.candidateType = "Onboard";

                            }
                            else if (m_DataView2Row["Type"].ToString() == "RevenueAllocation")
                            {
                                // RevenueAllocation FID refers to a keyly_pay row. The query
                                // follows its lyid to keyproject_ly for the project id,
                                // ProjectMoney and ResumeID.
                                strSqlStat = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + m_DataView2Row["FID"].ToString() + ")";
                                DataView m_DataView2_RevenueAllocation = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;

                                if (m_DataView2_RevenueAllocation.Count > 0)
                                {
                                    // The invoice-style detail uses ProjectMoney for both
                                    // invoiceAmount and feeCharge. client is the PCustomer read at
                                    // the start, defaulting to "1". Fields this note has no data
                                    // for are set to empty strings, 0, null or true, so the
                                    // serialised shape stays complete.
                                    joborder_shortlist_detail_Invoice _jobOrderDetail_JsonData_detail_RevenueAllocation = new joborder_shortlist_detail_Invoice
                                    {
                                        joborder = int.Parse(m_DataView2_RevenueAllocation[0]["PID"].ToString()),
                                        invoiceAmount = Convert.ToSingle(m_DataView2_RevenueAllocation[0]["ProjectMoney"]), //这里的invoiceAmount是原先的开票金额，直接赋值成项目详情的开票金额
                                        invalidReason = string.Empty,
                                        clientContract = string.Empty,
                                        jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                        candidate = int.Parse(m_DataView2_RevenueAllocation[0]["ResumeID"].ToString()),
                                        id = int.Parse(m_DataView2Row["ID"].ToString()),
                                        note = "",
                                        paymentReceivedDate = string.Empty,
                                        type = "RevenueAllocation",
                                        dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                        finance = null,
                                        user = new joborder_shortlist_detail_user { id = int.Parse(m_DataView2Row["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString())},
                                        sentDate = string.Empty,
                                        active = true,
                                        paymentReceived = 0.0f,
                                        lastUpdateDate = m_DataView2Row["ModifyDate"].ToString(),
                                        client = int.Parse(oPCustomer.ToString()),
                                        receiver = string.Empty,
                                        estimatepaymentReceivedDate = string.Empty,
                                        feeCharge = Convert.ToSingle(m_DataView2_RevenueAllocation[0]["ProjectMoney"])
                                    };
                                    _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_RevenueAllocation);

                                    // Status and type change only when the keyproject_ly row was
                                    // found.
                                    _jobOrderDetail_JsonData.candidateStatus = "分配业绩";

                                    _jobOrderDetail_JsonData.candidateType = "RevenueAllocation";
                                    
                                }



                            }
                            else if (m_DataView2Row["Type"].ToString() == "Invoice")
                            {
                                // Invoice FID refers to a KeyCusHT_Pay row, read with all columns
                                // so the whole row can be handed to
                                // GlobalInvoice.GetInvoiceByDataRowView. PID and ResumeID on that
                                // row must parse as integers, or the catch drops the note.
                                strSqlStat = "select * from KeyCusHT_Pay where ID=" + m_DataView2Row["FID"].ToString();

                                DataView m_DataView2_Invoice = m_db.ExecuteWithQuery(strSqlStat).Tables[0].DefaultView;

                                // With no KeyCusHT_Pay row the note adds nothing and leaves the
                                // status unchanged.
                                if (m_DataView2_Invoice.Count > 0)
                                {
                                    joborder_shortlist_detail_Invoice_new _jobOrderDetail_JsonData_detail_Invoice = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(m_DataView2_Invoice[0]["ID"].ToString()),
                                        joborder = int.Parse(m_DataView2_Invoice[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                        candidate = int.Parse(m_DataView2_Invoice[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(m_DataView2_Invoice[0], true, true, true),

                                        PlanMoney = m_DataView2_Invoice[0]["PlanMoney"].ToString(),

                                        user = new joborder_shortlist_detail_user { id = int.Parse(m_DataView2Row["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()) }
                                    };


                                    _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_Invoice);


                                    _jobOrderDetail_JsonData.candidateStatus = "申请发票";
                                    _jobOrderDetail_JsonData.candidateType = "Invoice";

                                }
                            }
                            else if (m_DataView2Row["Type"].ToString() == "Reject")
                            {
                                // Reject details take joborder and candidate from the resume row
                                // rather than another table. rejectValue and rejectText come from
                                // NoteType and NoteContent.
                                joborder_shortlist_detail_Reject _jobOrderDetail_JsonData_detail_Reject = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(m_DataView2Row["ID"].ToString()),
                                    joborder = int.Parse(m_ResumeViewRow["PID"].ToString()),


                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    candidate = int.Parse(m_ResumeViewRow["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    rejectText = m_DataView2Row["NoteContent"].ToString(),
                                    rejectValue = m_DataView2Row["NoteType"].ToString(),
                                    note = m_DataView2Row["Remark"].ToString(),
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { id = int.Parse(m_DataView2Row["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_Reject);

                                // The status text is the reject text itself. An empty NoteContent
                                // therefore yields an empty status.
                                _jobOrderDetail_JsonData.candidateStatus = m_DataView2Row["NoteContent"].ToString();



                                _jobOrderDetail_JsonData.candidateType = "Reject";


                                // When the candidate row has MatchFlag 1 and status "90", the
                                // value handed to GetCurrentStatus becomes "999". The change holds
                                // for the rest of this candidate only, since the variable is reset
                                // for the next row.
                                if (m_ResumeViewRow["MatchFlag"].ToString() == "1" && _tmpKeyProjectResumeStatus == "90")
                                {
                                    _tmpKeyProjectResumeStatus = "999";
                                }

                            }
                            else
                            {
                                // Every other note type falls through to here, including Shortlist
                                // rows and any unrecognised type. The type text itself becomes the
                                // status, and candidateType becomes "Shortlist".
                                joborder_shortlist_detail_Shortlist _jobOrderDetail_JsonData_detail_Shortlist = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(m_DataView2Row["ID"].ToString()),
                                    dateAdded = m_DataView2Row["ModifyDate"].ToString(),
                                    type = m_DataView2Row["Type"].ToString(),

                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user() { englishName = _jobOrderDetail_JsonData.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(m_DataView2Row["ModifyUser"].ToString()), id = int.Parse(m_DataView2Row["ModifyUser"].ToString()) }

                                };


                                _jobOrderDetail_JsonData.detail.Add(_jobOrderDetail_JsonData_detail_Shortlist);


                                _jobOrderDetail_JsonData.candidateStatus = m_DataView2Row["Type"].ToString();

                                _jobOrderDetail_JsonData.candidateType = "Shortlist";
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }



                    // Runs once per candidate after all notes, even if some notes failed. A
                    // failure from here on, such as LastA0188 not parsing, drops the whole
                    // candidate through the outer catch.
                    _jobOrderDetail_JsonData.active = "true";
                    _jobOrderDetail_JsonData.user = int.Parse(m_ResumeViewRow["LastA0188"].ToString());
                    // currentStatus comes from the resume status, possibly replaced by the Reject
                    // branch. The status text and type derived from the notes are not used for it.
                    _jobOrderDetail_JsonData.currentStatus = GlobalProject.GetCurrentStatus(_tmpKeyProjectResumeStatus);
                    if (_jobOrderDetail_JsonData.currentStatus == "Reject")
                    {
                        // With more than 400 rows, a candidate whose currentStatus is "Reject"
                        // hands back its cap count. Rejected candidates then do not use up the 298
                        // slots. With 300 to 400 rows, rejected candidates still count.
                        if (j > 400)
                        {
                            i = i - 1;
                        }
                    }

                    _jobOrderDetail_JsonData.id = int.Parse(m_ResumeViewRow["ID"].ToString());
                    _jobOrderDetail_JsonData.background = m_ResumeViewRow["background"].ToString();
                    // Statuses left as "Shortlist" or "New Shortlist", whether exact from the
                    // fallback branch or still unchanged, are shown as "加入项目". Suffixed forms were
                    // already relabelled by the Note branch.
                    if (_jobOrderDetail_JsonData.candidateStatus == "Shortlist" || _jobOrderDetail_JsonData.candidateStatus == "New Shortlist")
                    {
                        _jobOrderDetail_JsonData.candidateStatus = "加入项目";
                    }


                    // Reached only when nothing above threw. A candidate that fails at any point
                    // outside a note's inner try is missing from the result.
                    _json.Add(_jobOrderDetail_JsonData);
                }
                catch (Exception)
                {
                }
            }

            // Returned in query order, minus hidden, failed and capped rows. The caller gets no
            // signal that rows were left out.
            return _json;
        }

    }

}
