/*
 * Builds one shortlist summary for a single project and candidate pairing.
 * GetOneShortListByPRIDApp parses an ID string and looks it up as a KeyProjectResume row; if none
 * is found, it uses the ID as a KeyMatching row and takes that row's PID and RID pair instead. It
 * then reads that pair's KeyProjectPRNote rows in id order. Each note becomes a typed detail
 * object, and some note types pull extra rows from KeyProject_LY, KeyProjectLYItem, KeyLY_Pay1,
 * keyly_pay or KeyCusHT_Pay. While the notes are walked, candidateStatus and candidateType are
 * overwritten, so the last note that sets them decides the summary. Note entries instead rewrite
 * the existing status text according to the prefix it already has. All queries share one
 * LsDataAccess.TDataAccess instance, and GlobalView, GlobalCandidate and GlobalInvoice supply
 * names, labels and nested objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    partial class GlobalProject
    { 
        /// <summary>
        /// Never returns null. An unparsable ID gives a fresh empty instance, and an ID that
        /// matches nothing gives an instance with only its constructor defaults. An exception while
        /// a row is processed leaves whatever fields were already set on it. UserID is only passed
        /// through to GlobalCandidate.GetBasicCandidateByID.
        /// </summary>
        public static joborder_shortlist GetOneShortListByPRIDApp(String PRID,int UserID)
        {
            int prId;
            // TryParse fails on null, empty or non-numeric text, or a value outside the int range,
            // so prId is always an integer when it is spliced into the SQL below. For example
            // "12a" returns at once without touching the database.
            if (!int.TryParse(PRID, out prId))
            {
                return new joborder_shortlist();
            }
            // One data-access object serves every query in the method, including the per-note
            // lookups inside the nested loops.
            LsDataAccess.TDataAccess jdb = new LsDataAccess.TDataAccess();
            String sQuery = "";
            String currentState="";
            // First attempt: treat the ID as a KeyProjectResume primary key. background and
            // MatchFlag are isnull-wrapped, so they come back as '' and 0 rather than DBNull; the
            // other columns can still be DBNull.
            sQuery = "select  isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate from KeyProjectResume  where ID=" + prId;

            DataView vkpps = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
            // No KeyProjectResume row has that ID, so the same number is tried as a KeyMatching
            // ID, and that row's PID and RID then select the resume rows.
            if (vkpps.Count == 0)
            {
                sQuery = "select RID,PID from KeyMatching where ID=" + prId;

                DataView vkpps1 = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                // If KeyMatching has no row either, vkpps stays the empty view from the first
                // query, the loop below does not run and the caller gets an empty shortlist. When
                // several KeyMatching rows share the ID, only the first one is used.
                if (vkpps1.Count > 0)
                {
                    // The fallback selects every KeyProjectResume row for the PID and RID pair,
                    // newest lastUpdateDate first with Status as the tiebreaker. The inner join
                    // drops any resume row whose RID has no ZPResumeInfo match.
                    sQuery = "select  isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID="
                                    + vkpps1[0]["PID"].ToString() + " and KeyProjectResume.RID=" + vkpps1[0]["RID"].ToString()+" order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";

                    vkpps = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                }
            }
            
            // A single result object is shared by every row in vkpps, and each row overwrites the
            // same fields. With several fallback rows, the values of the last row in query order
            // remain; under the descending sort, that is the row with the oldest lastUpdateDate.
            joborder_shortlist shortList = new joborder_shortlist();

            foreach (DataRowView mrv1 in vkpps)
            {
                // Any exception inside a row is swallowed, for example int.Parse on a NULL RID or
                // ModifyUser, or Convert.ToInt32 on a DBNull money column. The assignments after
                // the failing line are skipped for that row, fields set earlier keep their values,
                // and the loop moves on to the next row.
                try
                {
                    // currentState holds the resume row's raw Status. A Reject note can replace it
                    // before GetCurrentStatus converts it at the end of the row.
                    currentState = mrv1["Status"].ToString();
                    // lastUpdate is set once per row from LastA0188 and is reused below as
                    // englishName in most note details. Those details therefore show the row's
                    // last updater rather than the note's own modifier.
                    shortList.lastUpdate = GlobalView.GetChineseA0101byA0188(mrv1["LastA0188"].ToString());
                    shortList.dateAdded = mrv1["LastDate"].ToString();
                    // RID is parsed strictly: a DBNull RID becomes "" through ToString, int.Parse
                    // throws, and the catch ends this row's processing.
                    shortList.candidate = GlobalCandidate.GetBasicCandidateByID(int.Parse(mrv1["RID"].ToString()),UserID);
                    shortList.lastUpdateDate = mrv1["lastUpdateDate"].ToString();
                    // lastUpdateDate is kept twice: the raw ToString text above, and a formatted
                    // copy computed only for a non-null, non-empty value. Otherwise the formatted
                    // text is set to an empty string.
                    if (!Convert.IsDBNull(mrv1["lastUpdateDate"]) && mrv1["lastUpdateDate"] != null && mrv1["lastUpdateDate"].ToString() != "")
                    {
                        shortList.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(mrv1["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        shortList.lastUpdateDateFormatText = "";
                    }

                    // Details are collected per row and assigned to shortList.detail only after
                    // every note of the row has been read. A note that throws therefore drops the
                    // whole list for that row.
                    List<i_joborder_shortlist_detail> i_details = new List<i_joborder_shortlist_detail>();

                  
                    // Notes are read by the row's PID and RID pair, not by the row ID, in
                    // ascending id order. That order matters: most branches below overwrite
                    // candidateStatus and candidateType, so the highest-id note that sets them
                    // decides the summary. Most nullable columns are wrapped to '' or 0, which
                    // keeps int.Parse on interviewer, interviewround and interviewdelta away from
                    // DBNull. ID, ModifyUser, ModifyDate and InterviewRemark are not wrapped.
                    sQuery = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,ModifyUser,ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID="+mrv1["PID"].ToString()+" and RID="+mrv1["RID"].ToString()+" order by KeyProjectPRNote.id ";
                    
                    DataView jobOrderNotev = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;

                    foreach (DataRowView jobOrderNoterv in jobOrderNotev)
                    {
                        // LYRevenueAllocation notes are skipped outright: they add no detail and
                        // leave the status and type untouched.
                        if (jobOrderNoterv["Type"].ToString() == "LYRevenueAllocation")
                        {
                            continue;
                        }
                        Boolean jobOrderNoteDvalid = true;
                        // Only an explicit active value of "0" marks a note inactive. A NULL
                        // active is read as 1 by the query, so that note counts as active.
                        if ((jobOrderNoterv["active"].ToString()) == "0")
                        {
                            jobOrderNoteDvalid = false;
                        }
                        // ClientInterview builds an interview detail and resets the status to the
                        // interview round, discarding whatever status earlier notes produced.
                        if (jobOrderNoterv["Type"].ToString() == "ClientInterview")
                        {
                            // InterviewRemark is the only one of these three columns not wrapped
                            // in isnull, so this check turns a DBNull remark into an empty
                            // feedback string. NoteDate and NoteContent arrive as '' when NULL, so
                            // their checks just copy the text.
                            String jobsubmission_interview_feedback = "";
                            if (!Convert.IsDBNull(jobOrderNoterv["InterviewRemark"]) && jobOrderNoterv["InterviewRemark"] != null)
                            {
                                jobsubmission_interview_feedback = jobOrderNoterv["InterviewRemark"].ToString();
                            }

                            String jobsubmission_interview_contact = "";
                            if (!Convert.IsDBNull(jobOrderNoterv["NoteDate"]) && jobOrderNoterv["NoteDate"] != null)
                            {
                                jobsubmission_interview_contact = jobOrderNoterv["NoteDate"].ToString();
                            }

                            String jobsubmission_interview_address = "";
                            if (!Convert.IsDBNull(jobOrderNoterv["NoteContent"]) && jobOrderNoterv["NoteContent"] != null)
                            {
                                jobsubmission_interview_address = jobOrderNoterv["NoteContent"].ToString();
                            }
                            // In the interview detail, contact comes from NoteDate and address
                            // from NoteContent, and jobsubmission and id both take the note ID.
                            // user.englishName repeats the row-level lastUpdate text, while
                            // chineseName and id come from the note's ModifyUser.
                            joborder_shortlist_detail_ClientInterview jjd = new joborder_shortlist_detail_ClientInterview()
                            {
                                jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                type = jobOrderNoterv["Type"].ToString(),
                                customInterviewer = jobOrderNoterv["customInterviewer"].ToString(),
                                active = jobOrderNoteDvalid,
                                interviewer = int.Parse(jobOrderNoterv["interviewer"].ToString()),
                                round = int.Parse(jobOrderNoterv["interviewround"].ToString()),
                                date = jobOrderNoterv["interviewdate"].ToString(),
                                delta = int.Parse(jobOrderNoterv["interviewdelta"].ToString()),
                                id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                note = jobOrderNoterv["Remark"].ToString(),
                                InterviewStatus = jobOrderNoterv["InterviewStatus"].ToString(),
                                feedback = jobsubmission_interview_feedback,
                                contact = jobsubmission_interview_contact,
                                address = jobsubmission_interview_address,
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };

                            i_details.Add(jjd);
                            // The summary reads "客户面试:第N轮" using the raw interviewround value,
                            // wrapped as "作废(...)" when the note is inactive; round 2 inactive
                            // gives "作废(客户面试:第2轮)". The wrapped form starts with none of the
                            // prefixes the Note branch tests, so a later Note leaves it unchanged.
                            if (!jobOrderNoteDvalid)
                            {
                                shortList.candidateStatus = "作废(客户面试:第" + jobOrderNoterv["interviewround"].ToString() + "轮)";
                            }
                            else
                            {
                                shortList.candidateStatus = "客户面试:第" + jobOrderNoterv["interviewround"].ToString() + "轮";
                            }
                            // NoteStatus "Final" appends " 终试", and then a non-blank
                            // InterviewStatus appends a space and its InterviewStatusFormat text.
                            // Round 3, active, Final and InterviewStatus S give "客户面试:第3轮 终试 "
                            // followed by InterviewStatusFormat(S).
                            if (jobOrderNoterv["NoteStatus"].ToString() == "Final")
                            {
                                shortList.candidateStatus = shortList.candidateStatus + " 终试";
                            }
                            if (!Convert.IsDBNull(jobOrderNoterv["InterviewStatus"]) && jobOrderNoterv["InterviewStatus"] != null && jobOrderNoterv["InterviewStatus"].ToString().Trim() != "")
                            {
                                shortList.candidateStatus =shortList.candidateStatus+" "+ InterviewStatusFormat(jobOrderNoterv["InterviewStatus"].ToString());
                            }
                            // candidateType becomes ClientInterview whether or not the note is
                            // active.
                            shortList.candidateType = "ClientInterview";
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "Note")
                        {
                            // A Note records a single-item detail whose only item value is
                            // NoteContent.
                            List<joborder_shortlist_detail_Note_item> items = new List<joborder_shortlist_detail_Note_item>();
                            joborder_shortlist_detail_Note_item item = new joborder_shortlist_detail_Note_item();
                            item.value = jobOrderNoterv["NoteContent"].ToString();
                            items.Add(item);
                            // Unlike the other details, jobsubmission and id stay as strings, so
                            // ModifyUser is the only value parsed here. The category and status
                            // Options carry both the raw code and the GlobalView label for
                            // NoteType and NoteStatus.
                            joborder_shortlist_detail_Note jjd = new joborder_shortlist_detail_Note()
                            {
                                jobsubmission = jobOrderNoterv["ID"].ToString(),
                                category = new Option()
                                {
                                    code = jobOrderNoterv["NoteType"].ToString(),
                                    value = GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), ""),
                                    type = jobOrderNoterv["NoteType"].ToString()
                                },
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                date = jobOrderNoterv["NoteDate"].ToString(),
                                type = jobOrderNoterv["Type"].ToString(),
                                status = new Option()
                                {
                                    code = jobOrderNoterv["NoteStatus"].ToString(),
                                    value = GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString()),
                                    type = "jobsubmission_status"
                                },
                                items = items,
                                id = jobOrderNoterv["ID"].ToString(),
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };

                            i_details.Add(jjd);

                            // A Note does not start a new stage; it relabels the current one. The
                            // stage is recognised from the prefix of the existing candidateStatus,
                            // and the text after the prefix is replaced, not appended to. The new
                            // suffix is the label for this note's NoteStatus, or, when that is
                            // empty, the NoteType category label with the stage text as the
                            // fallback argument.
                            String jobsubmission_interview_addition = "";

                            // IndexOf > 0 means " 终试" occurs somewhere after the start of the
                            // text. The marker is carried over only in the interview-round
                            // branches, so "客户面试:第1轮 终试 X" followed by a Note with status S
                            // becomes "客户面试:第1轮 终试 " plus the label for S.
                            if (shortList.candidateStatus.IndexOf(" 终试") > 0)
                            {
                                jobsubmission_interview_addition = " 终试";
                            }
                            // The chain tests prefixes in a fixed order and the first match wins.
                            // The raw "Shortlist" and "New Shortlist" set by the fallback branch
                            // are folded into the "加入项目" stage here. Statuses that match no prefix
                            // keep their text and candidateType: "推荐给顾问", "PM审核通过", any "业绩分配 ..."
                            // text, reject texts that do not begin with a listed prefix, and
                            // rounds above 6.
                            if (shortList.candidateStatus == "Shortlist" || shortList.candidateStatus == "New Shortlist" || shortList.candidateStatus.IndexOf("加入项目") == 0)
                            {
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "加入项目 "+GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "加入项目");
                                }
                                shortList.candidateType = "Shortlist";
                            }
                            else if (shortList.candidateStatus == "推荐给客户" || shortList.candidateStatus.IndexOf("推荐给客户") == 0)
                            {
                                // A status left by a CVSent note, "推荐给客户" plus a raw NoteStatus,
                                // lands here and has its suffix replaced by the mapped label of
                                // this Note's status.
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "推荐给客户");
                                }
                                shortList.candidateType = "CVSent";
                            }
                            else if (shortList.candidateStatus == "客户面试:第1轮" || shortList.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                            {
                                // Each round branch keeps only the round number from the prefix
                                // and the " 终试" marker found earlier. Any InterviewStatus text
                                // appended by the ClientInterview note is dropped. Rounds 1 to 6
                                // have their own branches, which differ only in the round number.
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "客户面试:第1轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "客户面试:第1轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "客户面试");
                                }
                                shortList.candidateType = "ClientInterview";
                            }
                            else if (shortList.candidateStatus == "客户面试:第2轮" || shortList.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                            {
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "客户面试:第2轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "客户面试:第2轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "客户面试");
                                }
                                shortList.candidateType = "ClientInterview";
                            }
                            else if (shortList.candidateStatus == "客户面试:第3轮" || shortList.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                            {
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "客户面试:第3轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "客户面试:第3轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "客户面试");
                                }
                                shortList.candidateType = "ClientInterview";
                            }
                            else if (shortList.candidateStatus == "客户面试:第4轮" || shortList.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                            {
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "客户面试:第4轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "客户面试:第4轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "客户面试");
                                }
                                shortList.candidateType = "ClientInterview";
                            }
                            else if (shortList.candidateStatus == "客户面试:第5轮" || shortList.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                            {
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "客户面试:第5轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "客户面试:第5轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "客户面试");
                                }
                                shortList.candidateType = "ClientInterview";
                            }
                            else if (shortList.candidateStatus == "客户面试:第6轮" || shortList.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                            {
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "客户面试:第6轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "客户面试:第6轮" + jobsubmission_interview_addition + " " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "客户面试");
                                }
                                shortList.candidateType = "ClientInterview";
                            }
                            else if (shortList.candidateStatus == "签订Offer" || shortList.candidateStatus.IndexOf("签订Offer") == 0)
                            {
                                // A status "签订Offer X 业绩分配" from an OfferSign note matches this
                                // prefix, and the rebuilt text no longer carries the " 业绩分配"
                                // marker.
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "签订Offer");
                                }
                                shortList.candidateType = "OfferSign";
                            }
                            else if (shortList.candidateStatus == "入职" || shortList.candidateStatus.IndexOf("入职") == 0)
                            {
                                // The "入职" prefix matches the status an Onboard note leaves, so a
                                // later Note replaces its mapped NoteStatus suffix.
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "入职");
                                }
                                shortList.candidateType = "Onboard";
                            }
                            else if (shortList.candidateStatus == "分配业绩" || shortList.candidateStatus.IndexOf("分配业绩") == 0)
                            {
                                // This branch matches the "分配业绩" text set by RevenueAllocation
                                // notes. The "业绩分配" text set by OfferAssign notes does not begin
                                // with it, so a Note leaves that status unchanged.
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "分配业绩");
                                }
                                shortList.candidateType = "RevenueAllocation";
                            }
                            else if (shortList.candidateStatus == "申请发票" || shortList.candidateStatus.IndexOf("申请发票") == 0)
                            {
                                // "申请发票" is the status an Invoice note sets; the Note replaces
                                // everything after it with its own label.
                                if (jobOrderNoterv["NoteStatus"].ToString() != "")
                                {
                                    shortList.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(jobOrderNoterv["NoteStatus"].ToString());
                                }
                                else
                                {
                                    shortList.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(jobOrderNoterv["NoteType"].ToString(), "申请发票");
                                }
                                shortList.candidateType = "Invoice";
                            }
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "OfferSign")
                        {
                            // OfferSign: FID points at a KeyProject_LY offer row and at its
                            // KeyProjectLYItem lines. The item query runs even when the offer row
                            // is missing, but its rows are used only when the offer row exists.
                            // With no offer row, the note adds no detail and leaves the status as
                            // it was.
                            sQuery = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + jobOrderNoterv["FID"].ToString();
                            DataView ccc1 = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                            sQuery = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid="+ jobOrderNoterv["FID"].ToString();
                            DataView cccItem = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                             
                            if (ccc1.Count > 0)
                            {
                                List<lyitem> lyitems = new List<lyitem>();
                                foreach (DataRowView cccItemv in cccItem)
                                {
                                    lyitem litem = new lyitem();
                                    litem.item = cccItemv["item"].ToString();
                                    // total is a float column: a fractional value is rounded.
                                    litem.amount = int.Parse(cccItemv["amount"].ToString());
                                    litem.num = int.Parse(cccItemv["num"].ToString());
                                    // Convert.ToInt32 rounds a midpoint to the even integer, so
                                    // 2.5 becomes 2 and 3.5 becomes 4, and it throws on a DBNull
                                    // total, which abandons the row. amount and num go through
                                    // int.Parse on their text instead, so a value written with a
                                    // decimal point throws.
                                    litem.total = Convert.ToInt32(cccItemv["total"]);
                                    litem.note = cccItemv["note"].ToString();
                                    lyitems.Add(litem);
                                }
                                // YearMoney is not isnull-wrapped, so a NULL annual salary makes
                                // Convert.ToInt32 throw and ends the row; ProjectMoney and
                                // LastUser default to 0. Dates lose a trailing " 0:00:00" or "
                                // 00:00:00", so a midnight DateTime shows only its date part while
                                // any other time stays intact. The detail's id is the
                                // KeyProject_LY ID, and its user comes from that row's LastUser.
                                joborder_shortlist_detail_OfferSign jjd1 = new joborder_shortlist_detail_OfferSign()
                                {
                                    dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                    salaryStructure = ccc1[0]["Remark"].ToString(),
                                    jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                    annualSalary = Convert.ToInt32(ccc1[0]["YearMoney"]),
                                    signDate = ccc1[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    onboardDate = ccc1[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = jobOrderNoterv["Type"].ToString(),
                                    id = int.Parse(ccc1[0]["id"].ToString()),
                                    active = jobOrderNoteDvalid,
                                    statusly = jobOrderNoterv["NoteStatus"].ToString(),
                                    details = lyitems,
                                    fee = Convert.ToInt32(ccc1[0]["ProjectMoney"]),
                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(jobOrderNoterv["NoteStatus"].ToString()),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        chineseName = GlobalView.GetChineseA0101byA0188(ccc1[0]["LastUser"].ToString()),
                                        id = int.Parse(ccc1[0]["LastUser"].ToString())
                                    }
                                };
                                i_details.Add(jjd1);
                                // The status becomes "签订Offer " plus the
                                // BMKeyProjectResumeStatusBMToMC mapping of NoteStatus. " 业绩分配" is
                                // appended when PayFlag is non-empty; since NULL reads as '', only
                                // a stored non-empty value adds it.
                                shortList.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(jobOrderNoterv["NoteStatus"].ToString());
                                if (ccc1[0]["PayFlag"].ToString() != "")
                                {
                                    shortList.candidateStatus = shortList.candidateStatus+ " 业绩分配" ;
                                }
                                shortList.candidateType = "OfferSign";
                            }
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "OfferAssign")
                        {
                            // OfferAssign: FID is the KeyLY_Pay1 ID. AssignMoney and PayStep
                            // default to 0 when NULL, and jobsubmission in this detail is that FID
                            // rather than the note ID.
                            sQuery = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + jobOrderNoterv["FID"].ToString();
                            DataView ccc1 = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                            if (ccc1.Count > 0)
                            {
                                joborder_shortlist_detail_OfferAssign jjd1 = new joborder_shortlist_detail_OfferAssign()
                                {
                                    AssignID = int.Parse(ccc1[0]["ID"].ToString()),
                                    jobsubmission = int.Parse(jobOrderNoterv["FID"].ToString()),
                                    dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                    type = jobOrderNoterv["Type"].ToString(),
                                    id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                    AssignMoney = float.Parse(ccc1[0]["AssignMoney"].ToString()),
                                    PayStep = int.Parse(ccc1[0]["PayStep"].ToString()),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortList.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                        id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                    }
                                    
                                };
                                i_details.Add(jjd1);
                                // PayStep picks the status suffix through separate tests, of which
                                // at most one can match. Values 0 through 8 each map to a fixed
                                // text; 3, for example, gives "业绩分配 已到款". Any other value keeps
                                // the bare "业绩分配", and a NULL PayStep reads as 0, giving "业绩分配
                                // 未通知开票".
                                shortList.candidateStatus = "业绩分配";
                                if (ccc1[0]["PayStep"].ToString() == "0")
                                {
                                    shortList.candidateStatus = "业绩分配 未通知开票";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "1")
                                {
                                    shortList.candidateStatus = "业绩分配 申请发票";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "2")
                                {
                                    shortList.candidateStatus = "业绩分配 已开发票";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "3")
                                {
                                    shortList.candidateStatus = "业绩分配 已到款";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "4")
                                {
                                    shortList.candidateStatus = "业绩分配 提成分配";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "5")
                                {
                                    shortList.candidateStatus = "业绩分配 已发放";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "6")
                                {
                                    shortList.candidateStatus = "业绩分配 退回发票";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "7")
                                {
                                    shortList.candidateStatus = "业绩分配 退款发票";
                                }
                                if (ccc1[0]["PayStep"].ToString() == "8")
                                {
                                    shortList.candidateStatus = "业绩分配 审批驳回";
                                }
                                 
                                shortList.candidateType = "OfferAssign";
                            }
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "RecommendC")
                        {
                            // RecommendC builds a CVSent-shaped detail with the note's Remark as
                            // its text, and the status becomes the fixed "推荐给顾问".
                            joborder_shortlist_detail_CVSent jjd2 = new joborder_shortlist_detail_CVSent()
                            {
                                jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                type = jobOrderNoterv["Type"].ToString(),
                                id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                note = jobOrderNoterv["Remark"].ToString(),
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };
                            i_details.Add(jjd2);
                            shortList.candidateStatus = "推荐给顾问";
                            shortList.candidateType = "RecommendC";
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "CVSent")
                        {
                            // CVSent takes its note text from NoteContent, unlike RecommendC and
                            // PMCheck, which use Remark.
                            joborder_shortlist_detail_CVSent jjd2 = new joborder_shortlist_detail_CVSent()
                            {
                                jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                type = jobOrderNoterv["Type"].ToString(),
                                id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                note = jobOrderNoterv["NoteContent"].ToString(),
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };
                            i_details.Add(jjd2);
                            shortList.candidateStatus = "推荐给客户";
                            // NoteStatus is appended as stored, without the GlobalView label
                            // mapping other branches apply. The query turns NULL into '', so an
                            // absent status leaves plain "推荐给客户"; a later Note can then replace
                            // the suffix with the mapped label.
                            if (!Convert.IsDBNull(jobOrderNoterv["NoteStatus"]) && jobOrderNoterv["NoteStatus"] != null && jobOrderNoterv["NoteStatus"].ToString() != "")
                            {
                                shortList.candidateStatus = "推荐给客户 " + jobOrderNoterv["NoteStatus"].ToString();
                            }
                            shortList.candidateType = "CVSent";
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "PMCheck")
                        {
                            // PMCheck fills both user names with the row-level lastUpdate text;
                            // only the user id comes from ModifyUser.
                            joborder_shortlist_detail_CVSent jjd2 = new joborder_shortlist_detail_CVSent()
                            {
                                jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                type = jobOrderNoterv["Type"].ToString(),
                                id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                note = jobOrderNoterv["Remark"].ToString(),
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = shortList.lastUpdate,
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };
                            i_details.Add(jjd2);
                            shortList.candidateStatus = "PM审核通过";
                            shortList.candidateType = "PMCheck";
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "Onboard")
                        {
                            // A null WorkDate2 or TSDate2 comes back as the database's current
                            // time, so an unset onboard or probation date displays as today.
                            // A missing KeyProject_LY row leaves both dates empty.
                            sQuery = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2 from KeyProject_LY where ID=" + jobOrderNoterv["FID"].ToString();
                            DataView ccc1 = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                            // Remark already arrives as '' when NULL, so jobOrderNoteAll ends up
                            // as the remark text or empty.
                            String jobOrderNoteAll = "";
                            if (!Convert.IsDBNull(jobOrderNoterv["Remark"]) && jobOrderNoterv["Remark"] != null)
                            {
                                jobOrderNoteAll = jobOrderNoterv["Remark"].ToString() ;
                            }
                            // Unlike OfferSign and OfferAssign, an Onboard note adds its detail
                            // and sets the status even when no KeyProject_LY row matches FID.
                            // statusobd is always empty, and notestatus uses the same mapping as
                            // the status text below.
                            joborder_shortlist_detail_OnboardApp jjd3 = new joborder_shortlist_detail_OnboardApp()
                            {
                                probationDate = ccc1.Count > 0 ? ccc1[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "") : "",
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                onboardDate = ccc1.Count > 0 ? ccc1[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "") : "",
                                type = "Onboard",
                                id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                statusobd = "",
                                notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(jobOrderNoterv["NoteStatus"].ToString()),
                                note = jobOrderNoteAll,
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };
                            i_details.Add(jjd3);
                            // The status is "入职 " followed by the BMKeyProjectResumeStatusBMToMC
                            // mapping of this note's NoteStatus.
                            shortList.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(jobOrderNoterv["NoteStatus"].ToString());
                            shortList.candidateType = "Onboard";
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "RevenueAllocation")
                        {
                            // RevenueAllocation: FID is a keyly_pay ID whose lyid selects the
                            // KeyProject_LY row, and the detail reads its PID, ProjectMoney and
                            // ResumeID columns. If the lookup returns nothing, no detail is added
                            // and the status is unchanged.
                            sQuery = "select * from keyproject_ly where id in (select lyid from keyly_pay where id="+ jobOrderNoterv["FID"].ToString() + ")";
                            DataView ccc1 = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                            if (ccc1.Count > 0)
                            {
                                // joborder, invoiceAmount and candidate come from the
                                // KeyProject_LY row, and the ids, dates and user come from the
                                // note. The remaining fields are fixed: client 1, feeCharge 100,
                                // paymentReceived 0, finance null, active true and empty strings.
                                // Convert.ToSingle throws on a NULL ProjectMoney, which ends the
                                // row.
                                joborder_shortlist_detail_Invoice jjd3 = new joborder_shortlist_detail_Invoice()
                                {
                                    joborder = int.Parse(ccc1[0]["PID"].ToString()),
                                    invoiceAmount = Convert.ToSingle(ccc1[0]["ProjectMoney"]),
                                    invalidReason = string.Empty,
                                    clientContract = string.Empty,
                                    jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                    candidate = int.Parse(ccc1[0]["ResumeID"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                    note = "",
                                    paymentReceivedDate = string.Empty,
                                    type = "RevenueAllocation",
                                    dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                    finance = null,
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        id = int.Parse(jobOrderNoterv["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString())
                                    },
                                    sentDate = string.Empty,
                                    active = true,
                                    paymentReceived = 0.0f,
                                    lastUpdateDate = jobOrderNoterv["ModifyDate"].ToString(),
                                    client = 1,
                                    receiver = string.Empty,
                                    estimatepaymentReceivedDate = string.Empty,
                                    feeCharge = 100.0f
                                };
                                i_details.Add(jjd3);
                                shortList.candidateStatus = "分配业绩";
                                shortList.candidateType = "RevenueAllocation";
                            }
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "Invoice")
                        {
                            // Invoice: FID is a KeyCusHT_Pay ID. The whole row goes to
                            // GlobalInvoice.GetInvoiceByDataRowView to build the nested invoice,
                            // and PlanMoney is copied as text. With no matching row, nothing is
                            // added and the status stays as it was.
                            sQuery = "select * from KeyCusHT_Pay where ID=" + jobOrderNoterv["FID"].ToString();
                            DataView ccc1 = jdb.ExecuteWithQuery(sQuery).Tables[0].DefaultView;
                            if (ccc1.Count > 0)
                            {
                                // id here is the KeyCusHT_Pay ID while jobsubmission is the note
                                // ID. PID and ResumeID go through int.Parse and throw on NULL.
                                joborder_shortlist_detail_Invoice_new jjd3 = new joborder_shortlist_detail_Invoice_new()
                                {
                                    id = int.Parse(ccc1[0]["ID"].ToString()),
                                    joborder = int.Parse(ccc1[0]["PID"].ToString()),
                                    jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                    candidate = int.Parse(ccc1[0]["ResumeID"].ToString()),
                                    type= "Invoice",
                                    dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                    invoice = GlobalInvoice.GetInvoiceByDataRowView(ccc1[0],true,true,true),
                                    PlanMoney=ccc1[0]["PlanMoney"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        id = int.Parse(jobOrderNoterv["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString())
                                    }
                                    
                                };
                                i_details.Add(jjd3);
                                shortList.candidateStatus = "申请发票";
                                shortList.candidateType = "Invoice";
                            }
                        }
                        else if (jobOrderNoterv["Type"].ToString() == "Reject")
                        {
                            // joborder, jobsubmission and candidate come from the outer
                            // KeyProjectResume row (PID, ID, RID), not from the note, so every
                            // Reject detail in a row carries the same three values.
                            joborder_shortlist_detail_Reject jd = new joborder_shortlist_detail_Reject()
                            {
                                id = int.Parse(jobOrderNoterv["ID"].ToString()),
                                joborder = int.Parse(mrv1["PID"].ToString()),
                                jobsubmission = int.Parse(mrv1["ID"].ToString()),
                                candidate = int.Parse(mrv1["RID"].ToString()),
                                type = "Reject",
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                rejectText = jobOrderNoterv["NoteContent"].ToString(),
                                rejectValue = jobOrderNoterv["NoteType"].ToString(),
                                note = jobOrderNoterv["Remark"].ToString(),
                                user = new joborder_shortlist_detail_user()
                                {
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString()),
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    englishName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString())
                                }
                               
                            };
                            i_details.Add(jd);
                            // The status is the reject text itself, NoteContent, so a later Note
                            // rewrites it only if that text begins with one of the Note branch's
                            // prefixes.
                            shortList.candidateStatus = jobOrderNoterv["NoteContent"].ToString();
                            shortList.candidateType = "Reject";

                            //"==90" 因为入职后 状态只有一个吊牌能变 入职不能变 在不改变原始数据的情况下  改为==999 测试负责人提的需求 谨慎修改 别动 不然坑死
                            if (mrv1["MatchFlag"].ToString() == "1" && currentState == "90") currentState = "999";
                        }
                        else
                        {


                            // Any other Type, including Shortlist and New Shortlist, gets a
                            // minimal detail with no note text or status.
                            joborder_shortlist_detail_Shortlist detail = new joborder_shortlist_detail_Shortlist()
                            {
                                jobsubmission = int.Parse(jobOrderNoterv["ID"].ToString()),
                                dateAdded = jobOrderNoterv["ModifyDate"].ToString(),
                                type = jobOrderNoterv["Type"].ToString(),
                                user = new joborder_shortlist_detail_user()
                                {
                                    englishName = shortList.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(jobOrderNoterv["ModifyUser"].ToString()),
                                    id = int.Parse(jobOrderNoterv["ModifyUser"].ToString())
                                }
                            };
                            i_details.Add(detail);
                            // The raw Type string becomes the status. "Shortlist" and "New
                            // Shortlist" are recognised by the Note prefix chain and by the final
                            // rename below; other type names stay as they are.
                            shortList.candidateStatus = jobOrderNoterv["Type"].ToString();
                            shortList.candidateType = "Shortlist";
                        }
                    }
                    // These assignments run after all notes, in this order. If int.Parse on
                    // LastA0188 throws, for example on a NULL that ToString turns into "", then
                    // currentStatus, id and background stay unset for this row and the final
                    // rename is skipped. detail and active are already assigned by then.
                    shortList.detail = i_details;
                    // active is always the text "true", independent of the per-note active flags.
                    shortList.active = "true";
                    shortList.user = int.Parse(mrv1["LastA0188"].ToString());
                    // currentState is the row's Status, or "999" when a Reject note changed it;
                    // GetCurrentStatus turns it into the currentStatus value.
                    shortList.currentStatus = GetCurrentStatus(currentState);
                    shortList.id = int.Parse(mrv1["ID"].ToString());
                    shortList.background= mrv1["background"].ToString();
                    // Only an exact "Shortlist" or "New Shortlist" is renamed. A status a Note has
                    // already rewritten to "加入项目 ..." keeps its text.
                    if (shortList.candidateStatus == "Shortlist" || shortList.candidateStatus == "New Shortlist"  )
                    {
                        shortList.candidateStatus = "加入项目";
                    }
                 }
                catch (Exception)
                {
                   
                }
            }
            // The same instance is returned whether zero, one or several rows were processed,
            // including rows that stopped part-way in the catch.
            return shortList;
        }
    }
}
