/*
 * Builds one shortlist record for a candidate on a project from the database and returns it. It
 * first looks the number up as a KeyProjectResume id, and if that finds nothing it treats the
 * number as a KeyMatching id and loads the KeyProjectResume rows for that PID and RID pair. For
 * every resume row found, it fills the header fields and then replays that pair's KeyProjectPRNote
 * history in id order. Each note becomes a typed detail entry and may rewrite candidateStatus and
 * candidateType, so later notes decide the final text, and Note entries refine whatever stage an
 * earlier note set. Several note types run extra queries against offer, payment and invoice
 * tables, and display names come from GlobalView, GlobalCandidate and GlobalInvoice lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;

namespace SelsaRio.Logic
{
    internal partial class GlobalProject
    {
        /// <summary>
        /// Returns a joborder_shortlist for the given number. UserID is used only when the
        /// candidate record is loaded. If neither lookup finds a row, the loop never runs and the
        /// caller gets a newly constructed shortlist with none of the fields below assigned.
        /// </summary>
        public static joborder_shortlist GetOneShortListByPRIDMoreField(string PRID, int UserID)
        {
            #region 通过keyprojectresume.id获取name，PID，RID等信息。如果不存在，则通过KeyMatching取得PID RID再进行查询
            // One data access object serves every query in this method, including the per-note
            // queries inside the loops.
            TDataAccess dalTValue = new TDataAccess();

            string sSQL = "";
            int prid;
            // TryParse leaves prid at 0 when PRID is not a whole number, so the queries below then
            // look for ID=0 instead of failing.
            int.TryParse(PRID, out prid);
            // Primary lookup by KeyProjectResume.ID. isnull turns a missing background into an
            // empty string and a missing MatchFlag into 0, which the Reject branch compares
            // against "1" later on.
            sSQL = "select  isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate from KeyProjectResume  where ID=" + prid;
            DataView dvKeyProjectResume = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
            // No KeyProjectResume row has this ID, so the same number is tried as a KeyMatching ID
            // to recover the PID and RID pair.
            if (dvKeyProjectResume.Count == 0)
            {
                sSQL = "select RID,PID from KeyMatching where ID=" + prid;
                DataView dv0 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                // If KeyMatching has no row either, dvKeyProjectResume stays as the empty view
                // from the first query and the method returns an unfilled shortlist.
                if (dv0.Count > 0)
                {
                    // This query can return several rows for one PID and RID pair. They are
                    // ordered oldest lastUpdateDate first, so the loop below visits the newest row
                    // last. Because each row overwrites the same shortlist, that last row's values
                    // are the ones returned. The ZPResumeInfo columns are selected here but are
                    // not read by this method.
                    sSQL = "select  isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + dv0[0]["PID"].ToString() + " and KeyProjectResume.RID=" + dv0[0]["RID"].ToString() + " order by KeyProjectResume.lastUpdateDate asc,KeyProjectResume.Status";
                    // Only the first KeyMatching row supplies PID and RID. Because of the inner
                    // join, a KeyProjectResume row whose RID has no ZPResumeInfo row is left out
                    // in this path.
                    dvKeyProjectResume = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                }
            }
            #endregion

            // A single shortlist object is shared by all resume rows and is never reset between
            // them. candidateStatus left by one row's last note is therefore still present when
            // the next row's Note entries test its prefix.
            joborder_shortlist shortlist = new joborder_shortlist();
            // Declared outside the loop but reassigned from each row at the start of its try
            // block. The Reject branch can replace it with "999" before it is handed to
            // GetCurrentStatus for that row.
            string Status = "";
            foreach (DataRowView drv in dvKeyProjectResume)
            {
                #region 整合数据
                // Any exception in this block is swallowed and skips the rest of the current row
                // only. Fields already assigned for that row stay on the shortlist, and the loop
                // moves on to the next row.
                try
                {
                    Status = drv["Status"].ToString();
                    // PID is parsed from its text, so a non-numeric value throws here and, through
                    // the catch, skips the whole row.
                    shortlist.pid = Convert.ToInt32(drv["PID"].ToString());
                    shortlist.pname = GlobalProject.GetPNameByID(drv["PID"].ToString());
                    // lastUpdate holds the display name of the row's LastA0188 user. Most detail
                    // entries below reuse it as their user's englishName instead of the note
                    // modifier's own name.
                    shortlist.lastUpdate = GlobalView.GetChineseA0101byA0188(drv["LastA0188"].ToString());
                    shortlist.dateAdded = drv["LastDate"].ToString();


                    // This is the only place UserID is used; the candidate is loaded by the row's
                    // RID.
                    shortlist.candidate = GlobalCandidate.GetBasicCandidateByID(int.Parse(drv["RID"].ToString()), UserID);


                    // The DBNull test comes before the text test, so a missing lastUpdateDate and
                    // an empty one both lead to the else branch with two empty strings.
                    if (!Convert.IsDBNull(drv["lastUpdateDate"]) && drv["lastUpdateDate"] != null && drv["lastUpdateDate"].ToString() != "")
                    {
                        shortlist.lastUpdateDate = drv["lastUpdateDate"].ToString();
                        // The raw value is kept in lastUpdateDate, and FormatA0117 supplies a
                        // separately formatted display text.
                        shortlist.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(drv["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        shortlist.lastUpdateDate = "";
                        shortlist.lastUpdateDateFormatText = "";
                    }


                    #region 整合父类数据
                    List<i_joborder_shortlist_detail> details = new List<i_joborder_shortlist_detail>();
                    // The notes for this PID and RID are read in ascending id order. Each branch
                    // below overwrites candidateStatus and candidateType, so the last note that
                    // sets them wins. Note entries read the status left by the notes before them.
                    sSQL = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,ModifyUser,ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID=" + drv["PID"].ToString() + " and RID=" + drv["RID"].ToString() + " order by KeyProjectPRNote.id ";
                    DataView dv = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                    foreach (DataRowView drv2 in dv)
                    {
                        // LYRevenueAllocation notes are skipped completely: they add no detail and
                        // change no status. This is a separate type from RevenueAllocation, which
                        // is handled further down.
                        if (drv2["Type"].ToString() != "LYRevenueAllocation")
                        {
                            bool active;
                            active = true;
                            // isnull in the query makes a missing active value 1, so only an
                            // explicit "0" marks the note inactive.
                            if (drv2["active"].ToString() == "0")
                            {
                                active = false;
                            }


                            // ClientInterview notes produce an interview detail and set the status
                            // to the interview round, with optional final and outcome suffixes.
                            if (drv2["Type"].ToString() == "ClientInterview")
                            {
                                int final2 = 0;
                                // final2 becomes 1 only for a NoteStatus of exactly "Final"; every
                                // other value, including empty, leaves it at 0.
                                if (!Convert.IsDBNull(drv2["NoteStatus"]) && drv2["NoteStatus"] != null && drv2["NoteStatus"].ToString() == "Final")
                                {
                                    final2 = 1;
                                }


                                // feedback, contact and address fall back to empty strings when
                                // their columns are DBNull. InterviewRemark is the only one of the
                                // three that is not wrapped in isnull in the query.
                                string feedback = "";
                                if (!Convert.IsDBNull(drv2["InterviewRemark"]) && drv2["InterviewRemark"] != null)
                                {
                                    feedback = drv2["InterviewRemark"].ToString();
                                }

                                string contact = "";
                                if (!Convert.IsDBNull(drv2["NoteDate"]) && drv2["NoteDate"] != null)
                                {
                                    contact = drv2["NoteDate"].ToString();
                                }

                                string address = "";
                                if (!Convert.IsDBNull(drv2["NoteContent"]) && drv2["NoteContent"] != null)
                                {
                                    address = drv2["NoteContent"].ToString();
                                }
                                // Both jobsubmission and id carry the note's own ID. contact comes
                                // from NoteDate and address from NoteContent. interviewer, round
                                // and delta are isnull'd to 0 in the query, but ModifyUser is
                                // parsed as it stands.
                                joborder_shortlist_detail_ClientInterview clientinterview = new joborder_shortlist_detail_ClientInterview()
                                {
                                    jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    type = drv2["Type"].ToString(),
                                    customInterviewer = drv2["customInterviewer"].ToString(),
                                    active = active,
                                    interviewer = Convert.ToInt32(drv2["interviewer"].ToString()),
                                    round = Convert.ToInt32(drv2["interviewround"].ToString()),
                                    date = drv2["interviewdate"].ToString(),
                                    delta = Convert.ToInt32(drv2["interviewdelta"].ToString()),
                                    id = Convert.ToInt32(drv2["ID"].ToString()),
                                    note = drv2["Remark"].ToString(),
                                    InterviewStatus = drv2["InterviewStatus"].ToString(),
                                    final = final2,
                                    kpiuser = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                    feedback = feedback,
                                    contact = contact,
                                    address = address,
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortlist.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),

                                    }
                                };
                                details.Add(clientinterview);
                                // Builds the round label from interviewround. For example, round 2
                                // on an inactive note gives "作废(客户面试:第2轮)", and the same round on
                                // an active note gives "客户面试:第2轮".
                                if (!active)
                                {
                                    shortlist.candidateStatus = "作废(客户面试:第" + drv2["interviewround"].ToString() + "轮)";
                                }
                                else
                                {
                                    shortlist.candidateStatus = "客户面试:第" + drv2["interviewround"].ToString() + "轮";
                                }


                                // Appends the final-round marker. A DBNull NoteStatus renders as
                                // empty text here, so it never matches "Final".
                                if (drv2["NoteStatus"].ToString() == "Final")
                                {
                                    shortlist.candidateStatus = shortlist.candidateStatus + " 终试";
                                }
                                // An interview outcome is appended only when it is non-blank after
                                // trimming. For example, round 2, Final, with InterviewStatus S
                                // gives "客户面试:第2轮 终试 " followed by InterviewStatusFormat(S).
                                if (!Convert.IsDBNull(drv2["InterviewStatus"]) && drv2["InterviewStatus"] != null && drv2["InterviewStatus"].ToString().Trim() != "")
                                {
                                    shortlist.candidateStatus = shortlist.candidateStatus + " " + InterviewStatusFormat(drv2["InterviewStatus"].ToString());
                                }

                                shortlist.candidateType = "ClientInterview";
                            }
                            else if (drv2["Type"].ToString() == "Note")
                            {


                                // A Note detail carries a single item whose value is the note's
                                // NoteContent.
                                List<joborder_shortlist_detail_Note_item> items = new List<joborder_shortlist_detail_Note_item>();
                                joborder_shortlist_detail_Note_item item = new joborder_shortlist_detail_Note_item();
                                item.value = drv2["NoteContent"].ToString();
                                items.Add(item);
                                // category and status are Option pairs: the raw NoteType or
                                // NoteStatus is the code, and the GlobalView lookups supply the
                                // display value. The category lookup is given "" as its fallback
                                // here.
                                joborder_shortlist_detail_Note note = new joborder_shortlist_detail_Note()
                                {
                                    jobsubmission = drv2["ID"].ToString(),
                                    category = new Option() { code = drv2["NoteType"].ToString(), value = GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), ""), type = drv2["NoteType"].ToString() },
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    date = drv2["NoteDate"].ToString(),
                                    type = drv2["Type"].ToString(),
                                    status = new Option() { code = drv2["NoteStatus"].ToString(), value = GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString()), type = "jobsubmission_status" },
                                    items = items,
                                    id = drv2["ID"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortlist.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                    }
                                };
                                details.Add(note);
                                // wj records whether the current status contains " 终试" after its
                                // first character. That marker is set by an earlier
                                // ClientInterview note, and it lets the round branches below keep
                                // it when they rewrite the status.
                                String wj = "";
                                if (shortlist.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    wj = " 终试";
                                }


                                // A Note only refines the current stage. The branches test, in
                                // order, whether the status starts with a known stage label, and
                                // the first match rewrites it as that label plus the note's status
                                // or category. Statuses that match none of them keep their text
                                // and candidateType, for example "作废(...)", "推荐给顾问", "PM审核通过", any
                                // "业绩分配 ..." or a round above 6.
                                if (shortlist.candidateStatus == "Shortlist" || shortlist.candidateStatus == "New Shortlist" ||
                                    shortlist.candidateStatus.IndexOf("加入项目") == 0)
                                {
                                    // A non-empty NoteStatus takes priority and is shown through
                                    // its status label. Otherwise the NoteType category label is
                                    // used, with the stage name as the lookup's fallback.
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        // Raw "Shortlist" or "New Shortlist" from the default
                                        // branch, or an earlier "加入项目 ..." text, are all rewritten
                                        // here. For example, NoteStatus X gives "加入项目 " followed
                                        // by X's status label.
                                        shortlist.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "加入项目");
                                    }
                                    shortlist.candidateType = "Shortlist";
                                }
                                else if (shortlist.candidateStatus == "推荐给客户" ||
                                    shortlist.candidateStatus.IndexOf("推荐给客户") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {
                                        shortlist.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "推荐给客户");
                                    }
                                    shortlist.candidateType = "CVSent";
                                }
                                else if (shortlist.candidateStatus == "客户面试:第1轮" ||
                                    shortlist.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "客户面试:第1轮" + wj + " " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "客户面试:第1轮" + wj + " " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlist.candidateType = "ClientInterview";
                                }
                                else if (shortlist.candidateStatus == "客户面试:第2轮" ||
                                    shortlist.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "客户面试:第2轮" + wj + " " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "客户面试:第2轮" + wj + " " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlist.candidateType = "ClientInterview";
                                }
                                else if (shortlist.candidateStatus == "客户面试:第3轮" ||
                                    shortlist.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "客户面试:第3轮" + wj + " " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "客户面试:第3轮" + wj + " " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlist.candidateType = "ClientInterview";
                                }
                                else if (shortlist.candidateStatus == "客户面试:第4轮" ||
                                    shortlist.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "客户面试:第4轮" + wj + " " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "客户面试:第4轮" + wj + " " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlist.candidateType = "ClientInterview";
                                }
                                else if (shortlist.candidateStatus == "客户面试:第5轮" ||
                                    shortlist.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "客户面试:第5轮" + wj + " " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "客户面试:第5轮" + wj + " " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlist.candidateType = "ClientInterview";
                                }
                                else if (shortlist.candidateStatus == "客户面试:第6轮" ||
                                    shortlist.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "客户面试:第6轮" + wj + " " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "客户面试:第6轮" + wj + " " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "客户面试");
                                    }
                                    shortlist.candidateType = "ClientInterview";
                                }
                                else if (shortlist.candidateStatus == "签订Offer" ||
                                    shortlist.candidateStatus.IndexOf("签订Offer") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {

                                        shortlist.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "签订Offer");
                                    }
                                    shortlist.candidateType = "OfferSign";
                                }
                                else if (shortlist.candidateStatus == "入职" ||
                                    shortlist.candidateStatus.IndexOf("入职") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {
                                        shortlist.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "入职");
                                    }
                                    shortlist.candidateType = "Onboard";
                                }
                                else if (shortlist.candidateStatus == "分配业绩" ||
                                    shortlist.candidateStatus.IndexOf("分配业绩") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {
                                        shortlist.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "分配业绩");
                                    }
                                    shortlist.candidateType = "RevenueAllocation";
                                }
                                else if (shortlist.candidateStatus == "申请发票" ||
                                    shortlist.candidateStatus.IndexOf("申请发票") == 0)
                                {
                                    if (drv2["NoteStatus"].ToString() != "")
                                    {
                                        shortlist.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(drv2["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        shortlist.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(drv2["NoteType"].ToString(), "申请发票");
                                    }
                                    shortlist.candidateType = "Invoice";
                                }
                            }
                            else if (drv2["Type"].ToString() == "OfferSign")
                            {


                                // For OfferSign notes, FID is the id of the KeyProject_LY offer
                                // row, and the same FID is the lyid of that offer's line items.
                                sSQL = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + drv2["FID"].ToString();
                                DataView dv1 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;

                                sSQL = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + drv2["FID"].ToString();
                                DataView dv2 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                                // If the offer row is missing, this note adds no detail and leaves
                                // the status unchanged, even though the item query has already
                                // run.
                                if (dv1.Count > 0)
                                {
                                    List<lyitem> details1 = new List<lyitem>();
                                    foreach (DataRowView drv1 in dv2)
                                    {
                                        lyitem item = new lyitem();
                                        // amount and num are converted from their text form, so a
                                        // value with a fractional part throws, and through the
                                        // outer catch that ends this row. total is converted from
                                        // the value itself.
                                        item.item = drv1["item"].ToString();
                                        // total is a float column: a fractional value is rounded.
                                        item.amount = Convert.ToInt32(drv1["amount"].ToString());
                                        item.num = Convert.ToInt32(drv1["num"].ToString());
                                        item.total = Convert.ToInt32(drv1["total"]);
                                        item.note = drv1["note"].ToString();
                                        details1.Add(item);
                                    }
                                    // Unlike most branches, id is the offer row's id and the user
                                    // comes from its LastUser rather than from the note's
                                    // ModifyUser. A midnight time suffix, either " 0:00:00" or "
                                    // 00:00:00", is cut from the sign and onboard date text.
                                    joborder_shortlist_detail_OfferSign offersign = new joborder_shortlist_detail_OfferSign()
                                    {
                                        dateAdded = drv2["ModifyDate"].ToString(),
                                        salaryStructure = dv1[0]["Remark"].ToString(),
                                        jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                        annualSalary = Convert.ToInt32(dv1[0]["YearMoney"]),
                                        signDate = dv1[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = dv1[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = drv2["Type"].ToString(),
                                        id = Convert.ToInt32(dv1[0]["id"].ToString()),
                                        active = active,
                                        statusly = drv2["NoteStatus"].ToString(),
                                        details = details1,
                                        fee = Convert.ToInt32(dv1[0]["ProjectMoney"]),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drv2["NoteStatus"].ToString()),
                                        user = new joborder_shortlist_detail_user()
                                        {
                                            chineseName = GlobalView.GetChineseA0101byA0188(dv1[0]["LastUser"].ToString()),
                                            id = Convert.ToInt32(dv1[0]["LastUser"].ToString())
                                        }
                                    };
                                    details.Add(offersign);
                                    // For example, if NoteStatus maps to X, the status becomes
                                    // "签订Offer X", and a non-empty PayFlag on the offer row
                                    // extends it to "签订Offer X 业绩分配".
                                    shortlist.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(drv2["NoteStatus"].ToString());
                                    if (dv1[0]["PayFlag"].ToString() != "")
                                    {
                                        shortlist.candidateStatus += " 业绩分配";
                                    }
                                    shortlist.candidateType = "OfferSign";
                                }
                            }
                            else if (drv2["Type"].ToString() == "OfferAssign")
                            {
                                // For OfferAssign notes, FID selects the KeyLY_Pay1 row. isnull
                                // makes a missing AssignMoney 0 and a missing PayStep 0.
                                sSQL = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + drv2["FID"].ToString();
                                DataView dv1 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                                if (dv1.Count > 0)
                                {

                                    // Here jobsubmission is the FID, which is also the pay row's
                                    // ID, while id is the note's ID.
                                    joborder_shortlist_detail_OfferAssign offerassign = new joborder_shortlist_detail_OfferAssign()
                                    {
                                        AssignID = Convert.ToInt32(dv1[0]["ID"].ToString()),
                                        jobsubmission = Convert.ToInt32(drv2["FID"].ToString()),
                                        dateAdded = drv2["ModifyDate"].ToString(),
                                        type = drv2["Type"].ToString(),
                                        id = Convert.ToInt32(drv2["ID"].ToString()),
                                        AssignMoney = float.Parse(dv1[0]["AssignMoney"].ToString()),
                                        PayStep = Convert.ToInt32(dv1[0]["PayStep"].ToString()),
                                        user = new joborder_shortlist_detail_user()
                                        {
                                            englishName = shortlist.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                            id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                        }
                                    };
                                    details.Add(offerassign);
                                    // PayStep picks the suffix, since at most one of the equality
                                    // tests below can match. For example, PayStep 3 gives "业绩分配
                                    // 已到款", and a value outside 0 to 8 leaves plain "业绩分配".
                                    shortlist.candidateStatus = "业绩分配";
                                    if (dv1[0]["PayStep"].ToString() == "0")
                                    {
                                        shortlist.candidateStatus = "业绩分配 未通知开票";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "1")
                                    {
                                        shortlist.candidateStatus = "业绩分配 申请发票";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "2")
                                    {
                                        shortlist.candidateStatus = "业绩分配 已开发票";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "3")
                                    {
                                        shortlist.candidateStatus = "业绩分配 已到款";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "4")
                                    {
                                        shortlist.candidateStatus = "业绩分配 提成分配";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "5")
                                    {
                                        shortlist.candidateStatus = "业绩分配 已发放";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "6")
                                    {
                                        shortlist.candidateStatus = "业绩分配 退回发票";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "7")
                                    {
                                        shortlist.candidateStatus = "业绩分配 退款发票";
                                    }
                                    if (dv1[0]["PayStep"].ToString() == "8")
                                    {
                                        shortlist.candidateStatus = "业绩分配 审批驳回";
                                    }
                                    shortlist.candidateType = "OfferAssign";
                                }
                            }
                            else if (drv2["Type"].ToString() == "RecommendC")
                            {
                                // RecommendC notes reuse the CVSent detail shape, with Remark as
                                // the note text.
                                joborder_shortlist_detail_CVSent shortlistdetail = new joborder_shortlist_detail_CVSent()
                                {
                                    jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    type = drv2["Type"].ToString(),
                                    id = Convert.ToInt32(drv2["ID"].ToString()),
                                    note = drv2["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortlist.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                    }
                                };

                                details.Add(shortlistdetail);
                                shortlist.candidateStatus = "推荐给顾问";

                                shortlist.candidateType = "RecommendC";
                            }
                            else if (drv2["Type"].ToString() == "CVSent")
                            {
                                // CVSent notes use the extended shape: NoteContent becomes note
                                // and Remark becomes remark.
                                joborder_shortlist_detail_CVSentMoreField shortlistdetail = new joborder_shortlist_detail_CVSentMoreField()
                                {
                                    jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    type = drv2["Type"].ToString(),
                                    id = Convert.ToInt32(drv2["ID"].ToString()),
                                    note = drv2["NoteContent"].ToString(),
                                    remark = drv2["remark"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortlist.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                    }
                                };

                                details.Add(shortlistdetail);
                                shortlist.candidateStatus = "推荐给客户";
                                // The raw NoteStatus is appended without a label lookup. For
                                // example, NoteStatus X gives "推荐给客户 X", and a later Note entry
                                // replaces X with its mapped label.
                                if (!Convert.IsDBNull(drv2["NoteStatus"]) && drv2["NoteStatus"] != null && drv2["NoteStatus"].ToString() != "")
                                {
                                    shortlist.candidateStatus = "推荐给客户 " + drv2["NoteStatus"].ToString();
                                }
                                shortlist.candidateType = "CVSent";
                            }
                            else if (drv2["Type"].ToString() == "PMCheck")
                            {
                                // In the PMCheck detail, both user names are set to
                                // shortlist.lastUpdate; no lookup by ModifyUser is made here.
                                joborder_shortlist_detail_CVSent shortlistdetail = new joborder_shortlist_detail_CVSent()
                                {
                                    jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    type = drv2["Type"].ToString(),
                                    id = Convert.ToInt32(drv2["ID"].ToString()),
                                    note = drv2["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortlist.lastUpdate,
                                        chineseName = shortlist.lastUpdate,
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                    }
                                };

                                details.Add(shortlistdetail);
                                shortlist.candidateStatus = "PM审核通过";

                                shortlist.candidateType = "PMCheck";
                            }
                            else if (drv2["Type"].ToString() == "Onboard")
                            {
                                // dv1[0] is read without a row count check. When the offer row is
                                // missing, that read throws and this inner catch absorbs it, so
                                // the note adds nothing, the status is unchanged, and the row
                                // keeps going.
                                try
                                {
                                    // isnull replaces missing WorkDate2 and TSDate2 with the
                                    // database server's current date and time. Such a value
                                    // usually has a non-midnight time, so the suffix stripping
                                    // below leaves its time in place.
                                    sSQL = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + drv2["FID"].ToString();
                                    DataView dv1 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                                    string note = "";
                                    if (!Convert.IsDBNull(drv2["Remark"]) && drv2["Remark"] != null)
                                    {
                                        note = drv2["Remark"].ToString();
                                    }

                                    // charge, tax and invoice are passed on as text. statusobd
                                    // maps the offer row's LYStatus, and notestatus maps the
                                    // note's NoteStatus, both through GlobalView.
                                    joborder_shortlist_detail_Onboard onboard = new joborder_shortlist_detail_Onboard()
                                    {
                                        probationDate = dv1[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        dateAdded = drv2["ModifyDate"].ToString(),
                                        onboardDate = dv1[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = "Onboard",
                                        id = Convert.ToInt32(drv2["ID"].ToString()),
                                        charge = dv1[0]["ProjectMoney"].ToString(),//劳务费
                                        tax = dv1[0]["tax"].ToString(),
                                        invoice = dv1[0]["invoice"].ToString(),
                                        statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dv1[0]["LYStatus"].ToString()),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drv2["NoteStatus"].ToString()),
                                        note = note,
                                        user = new joborder_shortlist_detail_user()
                                        {
                                            englishName = shortlist.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                            id = Convert.ToInt32(drv2["ModifyUser"].ToString())
                                        }
                                    };
                                    details.Add(onboard);
                                    // For example, a NoteStatus that maps to X gives the status
                                    // "入职 X".
                                    shortlist.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(drv2["NoteStatus"].ToString());
                                    shortlist.candidateType = "Onboard";
                                }
                                catch (Exception)
                                {

                                }
                            }
                            else if (drv2["Type"].ToString() == "RevenueAllocation")
                            {
                                // This inner catch makes a failing conversion skip only this note,
                                // not the rest of the row.
                                try
                                {
                                    // Here FID is a keyly_pay id. That row's lyid selects the
                                    // keyproject_ly offer row, which supplies PID, fee and
                                    // ResumeID.
                                    sSQL = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + drv2["FID"].ToString() + ")";
                                    DataView dv1 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                                    if (dv1.Count > 0)
                                    {

                                        // Apart from PID, ProjectMoney, ResumeID, the note ID,
                                        // ModifyDate and ModifyUser, every field of this detail is
                                        // a fixed value: feeCharge 100, client 1, active true,
                                        // nothing received, and empty dates and texts.
                                        joborder_shortlist_detail_Invoice Invoice = new joborder_shortlist_detail_Invoice()
                                        {
                                            joborder = Convert.ToInt32(dv1[0]["PID"].ToString()),
                                            invoiceAmount = Convert.ToSingle(dv1[0]["ProjectMoney"]),
                                            invalidReason = string.Empty,
                                            clientContract = string.Empty,
                                            jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                            candidate = Convert.ToInt32(dv1[0]["ResumeID"].ToString()),
                                            id = Convert.ToInt32(drv2["ID"].ToString()),
                                            note = "",
                                            paymentReceivedDate = string.Empty,
                                            type = "RevenueAllocation",
                                            dateAdded = drv2["ModifyDate"].ToString(),
                                            finance = null,
                                            user = new joborder_shortlist_detail_user()
                                            {
                                                id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                                chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                                englishName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                            },
                                            sentDate = string.Empty,
                                            active = true,
                                            paymentReceived = 0f,
                                            lastUpdateDate = drv2["ModifyDate"].ToString(),
                                            client = 1,
                                            receiver = string.Empty,
                                            estimatepaymentReceivedDate = string.Empty,
                                            feeCharge = 100f
                                        };
                                        details.Add(Invoice);
                                        shortlist.candidateStatus = "分配业绩";
                                        shortlist.candidateType = "RevenueAllocation";
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }
                            else if (drv2["Type"].ToString() == "Invoice")
                            {
                                // For Invoice notes, FID selects the KeyCusHT_Pay row. All columns
                                // are selected because the whole row is passed to
                                // GlobalInvoice.GetInvoiceByDataRowView, and PID, ResumeID and
                                // PlanMoney are also read directly.
                                sSQL = "select * from KeyCusHT_Pay where ID=" + drv2["FID"].ToString();
                                DataView dv1 = dalTValue.ExecuteWithQuery(sSQL).Tables[0].DefaultView;
                                if (dv1.Count > 0)
                                {

                                    // id is the pay row's ID, while jobsubmission is the note's
                                    // ID.
                                    joborder_shortlist_detail_Invoice_new Invoice = new joborder_shortlist_detail_Invoice_new()
                                    {
                                        id = Convert.ToInt32(dv1[0]["ID"].ToString()),
                                        joborder = Convert.ToInt32(dv1[0]["PID"].ToString()),
                                        jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                        candidate = Convert.ToInt32(dv1[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = drv2["ModifyDate"].ToString(),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(dv1[0], true, true, true),
                                        PlanMoney = dv1[0]["PlanMoney"].ToString(),
                                        user = new joborder_shortlist_detail_user()
                                        {
                                            id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        }
                                    };
                                    details.Add(Invoice);
                                    shortlist.candidateStatus = "申请发票";
                                    shortlist.candidateType = "Invoice";
                                }
                            }
                            else if (drv2["Type"].ToString() == "Reject")
                            {

                                // joborder, jobsubmission and candidate come from the outer resume
                                // row, so jobsubmission here is the shortlist record's ID, not the
                                // note's.
                                joborder_shortlist_detail_Reject Invoice = new joborder_shortlist_detail_Reject()
                                {
                                    id = Convert.ToInt32(drv2["ID"].ToString()),
                                    joborder = Convert.ToInt32(drv["PID"].ToString()),
                                    jobsubmission = Convert.ToInt32(drv["ID"].ToString()),
                                    candidate = Convert.ToInt32(drv["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    rejectText = drv2["NoteContent"].ToString(),
                                    rejectValue = drv2["NoteType"].ToString(),
                                    note = drv2["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                    }
                                };
                                details.Add(Invoice);
                                // The status becomes the note's free text, and a later Note entry
                                // rewrites it only if that text begins with one of the stage
                                // labels.
                                shortlist.candidateStatus = drv2["NoteContent"].ToString();
                                shortlist.candidateType = "Reject";
                                // For example, a row with MatchFlag 1 and Status "90" passes "999"
                                // to GetCurrentStatus. The change lasts only for this row, because
                                // the next row reads Status afresh.
                                if(drv["MatchFlag"].ToString()=="1"&&Status == "90")
                                {
                                    Status = "999";
                                }
                            }
                            else
                            {
                                // This branch catches any other note type. Its detail has no id of
                                // its own, only jobsubmission set to the note ID.
                                joborder_shortlist_detail_Shortlist shortlistdetail = new joborder_shortlist_detail_Shortlist()
                                {
                                    jobsubmission = Convert.ToInt32(drv2["ID"].ToString()),
                                    dateAdded = drv2["ModifyDate"].ToString(),
                                    type = drv2["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user()
                                    {
                                        englishName = shortlist.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drv2["ModifyUser"].ToString()),
                                        id = Convert.ToInt32(drv2["ModifyUser"].ToString()),
                                    }
                                };

                                details.Add(shortlistdetail);
                                shortlist.candidateStatus = drv2["Type"].ToString();
                                shortlist.candidateType = "Shortlist";
                            }
                        }
                    }

                    // Assigned only after every note is processed, so an exception in any note
                    // outside the two inner try blocks leaves the previous detail list in place.
                    shortlist.detail = details;
                    #endregion

                    // active is stored as the text "true", not a boolean.
                    shortlist.active = "true";
                    // LastA0188 is parsed as it stands. An empty value throws, and then
                    // currentStatus, id and background are not set for this row.
                    shortlist.user = int.Parse(drv["LastA0188"].ToString());

                    // Receives the row's Status, or "999" when the Reject rule above replaced it.
                    shortlist.currentStatus = GetCurrentStatus(Status);

                    shortlist.id = Convert.ToInt32(drv["ID"].ToString());

                    shortlist.background = drv["background"].ToString();
                    // Runs after all notes, so it only renames a status that is still the bare
                    // type name, such as one left by a default-branch note that no Note entry
                    // refined afterwards.
                    if (shortlist.candidateStatus == "Shortlist" || shortlist.candidateStatus == "New Shortlist")
                    {
                        shortlist.candidateStatus = "加入项目";
                    }
                }
                catch (Exception)
                {

                }
                #endregion

            }

            // With several resume rows, scalar fields keep the values from the last row that
            // reached them, while detail comes from the last row whose notes all completed.
            return shortlist;

        }
    }
}
