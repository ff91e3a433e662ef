/*
 * Builds one shortlist entry for a candidate on a job order. It reads a KeyProjectResume row
 * either directly by ID or, failing that, through the PID/RID pair of a KeyMatching row, then
 * replays that pair's KeyProjectPRNote history in id order. Each recognised note type becomes one
 * typed detail object in entity.detail, and most types also overwrite entity.candidateStatus and
 * candidateType, so the final values come from the last note that sets them; Note entries instead
 * re-label the stage already reached. OfferSign, OfferAssign, Onboard, RevenueAllocation and
 * Invoice notes read extra rows keyed by the note's FID. Names, labels and candidate data come
 * from GlobalView, GlobalCandidate and GlobalInvoice helpers, and all queries share one
 * TDataAccess instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    partial class GlobalProject
    {
        /// <summary>
        /// Returns a populated joborder_shortlist, or a freshly constructed one when neither lookup
        /// finds a row. UserID is used only when loading the candidate. Any exception inside the
        /// row body is caught and discarded, so a failure part-way leaves the entity with only the
        /// fields assigned before it. For example, a throw inside the note loop leaves detail, id,
        /// user and currentStatus unset.
        /// </summary>
        public static joborder_shortlist GetOneShortListByPRID(string PRID, int UserID)
        {
            // One data-access object serves every query in this method, including the per-note
            // lookups inside the loop.
            TDataAccess da = new TDataAccess();

            DataView dv;
            string stemp;
            string stemp1;
            // Created before any query so that the method can return it unchanged when no resume
            // row is found.
            joborder_shortlist entity = new joborder_shortlist();
            int prid;
            // The TryParse result is ignored. A non-numeric PRID leaves prid at 0, so both lookups
            // run with ID=0 rather than failing.
            int.TryParse(PRID, out prid);

            // The direct lookup treats PRID as a KeyProjectResume ID. NULL background and
            // MatchFlag come back as an empty string and 0, which the Reject branch and the final
            // background assignment rely on.
            stemp = "select  isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate from KeyProjectResume  where ID=" + prid;
            // Only the first result table is used. Its DefaultView is what the foreach below
            // walks.
            dv = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
            // No direct match: the same number is then tried as a KeyMatching ID, whose PID and
            // RID identify the resume row indirectly.
            if(dv.Count==0)
            {
                stemp = "select RID,PID from KeyMatching where ID=" + prid;
                DataView dv1 = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                // When KeyMatching has no row either, dv keeps its empty result, the loop body
                // never runs and the blank entity is returned.
                if (dv1.Count > 0)
                {
                    // The fallback can return several KeyProjectResume rows for the same PID/RID
                    // pair. They are ordered newest lastUpdateDate first, and only the first row
                    // is processed, so the entity holds the values of the newest row.
                    stemp = "select  isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID where KeyProjectResume.PID=" + dv1[0]["PID"].ToString() + " and KeyProjectResume.RID=" + dv1[0]["RID"].ToString() + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                    dv = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                }
            }
            // These three hold the project name, customer ID and customer name that the lookup
            // below fills in by reference.
            int customerid = 0;
            string pname = "";
            string customername = "";
            // Only the first row is processed, so the newest fallback row wins; with the
            // single direct-ID match there is exactly one pass.
            foreach (DataRowView dr in dv)
            {
                try
                {
                    // Captures the resume row's Status before the notes are read. A Reject note
                    // may replace it with "999" before it is passed to GetCurrentStatus.
                    stemp1 = dr["Status"].ToString();
                    // int.Parse throws on a NULL PID. The outer catch then swallows the exception
                    // and the entity is returned almost empty.
                    entity.pid = (int.Parse(dr["PID"].ToString()));
                    // pname, customerid and customername are passed by ref, so a lookup that sets
                    // nothing leaves their initial values in place.
                    GetPNameAndCustomerIDAndCustomerNameByID(dr["PID"].ToString(), ref pname, ref customerid,ref customername);
                    entity.pname = (pname);
                    entity.customerid = customerid;
                    entity.customername = customername;
                    // The display name of the row's last editor (LastA0188) is stored once here.
                    // Most detail users below reuse it as their englishName, regardless of which
                    // user wrote the note.
                    entity.lastUpdate = GlobalView.GetChineseA0101byA0188(dr["LastA0188"].ToString());
                    entity.dateAdded = dr["LastDate"].ToString();
                    // Loads the candidate summary for the resume's RID, scoped to the calling
                    // UserID.
                    entity.candidate = GlobalCandidate.GetBasicCandidateByIDForOne(int.Parse(dr["RID"].ToString()), UserID);
                    // An empty or NULL lastUpdateDate gives empty strings for both the raw and the
                    // formatted field, rather than passing a blank to FormatA0117.
                    if (!Convert.IsDBNull(dr["lastUpdateDate"]) && dr["lastUpdateDate"] != null && dr["lastUpdateDate"].ToString() != "")
                    {
                        entity.lastUpdateDate = dr["lastUpdateDate"].ToString();
                        entity.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(dr["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        entity.lastUpdateDate = "";
                        entity.lastUpdateDateFormatText = "";
                    }
                    
                    // Collects one detail object per processed note, in the same ascending-id
                    // order as the query.
                    List<i_joborder_shortlist_detail> lt = new List<i_joborder_shortlist_detail>();

                    // Notes are ordered by id ascending. Because each branch overwrites
                    // candidateStatus, the stage shown at the end is the one set by the newest
                    // note that sets a status. Most nullable columns are wrapped in isnull, so the
                    // later DBNull checks on them always pass; InterviewRemark is the exception
                    // and may be NULL.
                    stemp = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,ModifyUser,ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID=" + dr["PID"].ToString() + " and RID=" + dr["RID"].ToString() + " order by KeyProjectPRNote.id ";
                    DataView dv1 = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                    foreach (DataRowView dr1 in dv1)
                    {
                        // LYRevenueAllocation notes are skipped outright: they add no detail and
                        // leave candidateStatus untouched.
                        if (dr1["Type"].ToString() == "LYRevenueAllocation")
                        {
                            continue;
                        }
                        // The active column is selected as isnull(active,1), so a NULL counts as
                        // active. Only an explicit 0 marks the note inactive.
                        bool active = true;
                        if (dr1["active"].ToString() == "0")
                        {
                            active = false;
                        }
                        // Client interview notes. The round number, the final-round flag and the
                        // interview outcome are all folded into candidateStatus.
                        if (dr1["Type"].ToString() == "ClientInterview")
                        {
                            // final is 1 only when NoteStatus is exactly "Final"; any other text,
                            // including a case variant, gives 0.
                            int final = 0;
                            if (!Convert.IsDBNull(dr1["NoteStatus"]) && dr1["NoteStatus"] != null && dr1["NoteStatus"].ToString() == "Final")
                            {
                                final = 1;
                            }
                            string feedback = "";
                            // InterviewRemark is the one column here that is not wrapped in
                            // isnull, so this check is what keeps feedback empty for a NULL
                            // remark.
                            if (!Convert.IsDBNull(dr1["InterviewRemark"]) && dr1["InterviewRemark"] != null)
                            {
                                feedback = dr1["InterviewRemark"].ToString();
                            }
                            string contact = "";
                            if (!Convert.IsDBNull(dr1["NoteDate"]) && dr1["NoteDate"] != null)
                            {
                                contact = dr1["NoteDate"].ToString();
                            }
                            string address = "";
                            if (!Convert.IsDBNull(dr1["NoteContent"]) && dr1["NoteContent"] != null)
                            {
                                address = dr1["NoteContent"].ToString();
                            }
                            // jobsubmission and id both take the note's own ID. interviewer, round
                            // and delta parse columns that isnull turns into 0 when missing, but
                            // ModifyUser is not wrapped, so a NULL there throws and the outer
                            // catch ends processing.
                            joborder_shortlist_detail_ClientInterview item = new joborder_shortlist_detail_ClientInterview
                            {
                                jobsubmission = int.Parse(dr1["ID"].ToString()),
                                dateAdded = dr1["ModifyDate"].ToString(),
                                type = dr1["Type"].ToString(),
                                customInterviewer = dr1["customInterviewer"].ToString(),
                                active = active,
                                interviewer = int.Parse(dr1["interviewer"].ToString()),
                                round = int.Parse(dr1["interviewround"].ToString()),
                                date = dr1["interviewdate"].ToString(),
                                delta = int.Parse(dr1["interviewdelta"].ToString()),
                                id = int.Parse(dr1["ID"].ToString()),
                                note = dr1["Remark"].ToString(),
                                InterviewStatus = dr1["InterviewStatus"].ToString(),
                                final = final,
                                kpiuser = int.Parse(dr1["ModifyUser"].ToString()),
                                feedback = feedback,
                                contact = contact,
                                address = address,
                                user = new joborder_shortlist_detail_user
                                {
                                    englishName = entity.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                    id = int.Parse(dr1["ModifyUser"].ToString())
                                }
                            };
                            lt.Add(item);

                            


                            // An inactive interview note gets the label wrapped in "作废(...)". Such
                            // a label does not start with any prefix the Note branch tests, so a
                            // later Note leaves it unchanged.
                            if (active==false)
                            {
                                entity.candidateStatus = "作废(客户面试:第" + dr1["interviewround"].ToString() + "轮)";
                            }
                            else
                            {
                                entity.candidateStatus = "客户面试:第" + dr1["interviewround"].ToString() + "轮";
                            }
                            // Appends the final-round marker. Example: round 2, active, NoteStatus
                            // "Final" and InterviewStatus "P" produce "客户面试:第2轮 终试 " followed by
                            // InterviewStatusFormat("P").
                            if (dr1["NoteStatus"].ToString() == "Final")
                            {
                                entity.candidateStatus = entity.candidateStatus + " 终试";
                            }
                            // A blank or whitespace-only InterviewStatus adds nothing, so the
                            // label ends after the round or the final-round marker.
                            if (!Convert.IsDBNull(dr1["InterviewStatus"]) && dr1["InterviewStatus"] != null && dr1["InterviewStatus"].ToString().Trim() != "")
                            {
                                entity.candidateStatus = entity.candidateStatus + " " + InterviewStatusFormat(dr1["InterviewStatus"].ToString());
                            }
                            entity.candidateType = "ClientInterview";
                        }
                        else if (dr1["Type"].ToString() == "Note")
                        {
                            // A Note entry carries its NoteContent as the only element of its
                            // items list. Its category and status are Option values whose display
                            // text is looked up from NoteType and NoteStatus.
                            List<joborder_shortlist_detail_Note_item> items_temp = new List<joborder_shortlist_detail_Note_item>();
                            joborder_shortlist_detail_Note_item item_temp = new joborder_shortlist_detail_Note_item();
                            item_temp.value = dr1["NoteContent"].ToString();
                            items_temp.Add(item_temp);
                            joborder_shortlist_detail_Note item = new joborder_shortlist_detail_Note
                            {
                                jobsubmission = dr1["ID"].ToString(),
                                category = new Option
                                {
                                    code = dr1["NoteType"].ToString(),
                                    value = GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), ""),
                                    type = dr1["NoteType"].ToString()
                                },
                                dateAdded = dr1["ModifyDate"].ToString(),
                                date = dr1["NoteDate"].ToString(),
                                type=dr1["Type"].ToString(),
                                status=new Option
   {
       code=dr1["NoteStatus"].ToString(),
       value=GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString()),
       type="jobsubmission_status"
   }      ,
                                items=items_temp ,
                                id=dr1["ID"].ToString(),
                                user=new joborder_shortlist_detail_user
                                {
                                    englishName=entity.lastUpdate,
                                    chineseName= GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                    id=int.Parse(dr1["ModifyUser"].ToString())
                                }
                            };
                            lt.Add(item);


                            // tmpst remembers whether the current label already carries the
                            // final-round marker. The test is "> 0", so the marker counts only
                            // when it is not at the very start. This lets the interview branches
                            // below keep the marker while replacing the text after it.
                            string tmpst = "";
                            if (entity.candidateStatus.IndexOf(" 终试") > 0)
                            {
                                tmpst = " 终试";
                            }
                            // A Note does not start a new stage: it re-labels the stage already
                            // reached. The chain tests the current candidateStatus against known
                            // stage prefixes in order, and the first match wins. If nothing
                            // matches (no earlier stage, an inactive interview, or a round above
                            // 6), candidateStatus and candidateType stay as they were.
                            if (entity.candidateStatus == "Shortlist" || entity.candidateStatus == "New Shortlist" || entity.candidateStatus.IndexOf("加入项目") == 0)
                            {
                                // A non-empty NoteStatus is preferred and mapped through the
                                // status lookup. Otherwise the NoteType category label is used,
                                // with the stage name passed as the second argument of the
                                // category lookup.
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(),"加入项目");
                                }
                                entity.candidateType = "Shortlist";
                            }
                            else if (entity.candidateStatus == "推荐给客户" || entity.candidateStatus.IndexOf("推荐给客户") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(),"推荐给客户");
                                }
                                entity.candidateType = "CVSent";
                            }
                            else if (entity.candidateStatus == "推荐对接人" || entity.candidateStatus.IndexOf("推荐对接人") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "推荐对接人 " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "推荐对接人 " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "推荐对接人");
                                }
                                entity.candidateType = "CVPM";
                            }
                            else if (entity.candidateStatus == "客户面试:第1轮" || entity.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "客户面试:第1轮" + tmpst + " " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "客户面试:第1轮" + tmpst + " " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "客户面试");
                                }
                                entity.candidateType = "ClientInterview";
                            }
                            else if (entity.candidateStatus == "客户面试:第2轮" || entity.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "客户面试:第2轮" + tmpst + " " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "客户面试:第2轮" + tmpst + " " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "客户面试");
                                }
                                entity.candidateType = "ClientInterview";
                            }
                            else if (entity.candidateStatus == "客户面试:第3轮" || entity.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "客户面试:第3轮" + tmpst + " " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "客户面试:第3轮" + tmpst + " " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "客户面试");
                                }
                                entity.candidateType = "ClientInterview";
                            }
                            else if (entity.candidateStatus == "客户面试:第4轮" || entity.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "客户面试:第4轮" + tmpst + " " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "客户面试:第4轮" + tmpst + " " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "客户面试");
                                }
                                entity.candidateType = "ClientInterview";
                            }
                            else if (entity.candidateStatus == "客户面试:第5轮" || entity.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "客户面试:第5轮" + tmpst + " " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "客户面试:第5轮" + tmpst + " " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "客户面试");
                                }
                                entity.candidateType = "ClientInterview";
                            }
                            else if (entity.candidateStatus == "客户面试:第6轮" || entity.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "客户面试:第6轮" + tmpst + " " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "客户面试:第6轮" + tmpst + " " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "客户面试");
                                }
                                entity.candidateType = "ClientInterview";
                            }
                            else if (entity.candidateStatus == "签订Offer" || entity.candidateStatus.IndexOf("签订Offer") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "签订Offer");
                                }
                                entity.candidateType = "OfferSign";
                            }
                            else if (entity.candidateStatus == "入职" || entity.candidateStatus.IndexOf("入职") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "入职");
                                }
                                entity.candidateType = "Onboard";
                            }
                            else if (entity.candidateStatus == "分配业绩" || entity.candidateStatus.IndexOf("分配业绩") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "分配业绩");
                                }
                                entity.candidateType = "RevenueAllocation";
                            }
                            else if (entity.candidateStatus == "申请发票" || entity.candidateStatus.IndexOf("申请发票") == 0)
                            {
                                if (dr1["NoteStatus"].ToString() != "")
                                {
                                    entity.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(dr1["NoteStatus"].ToString());
                                }
                                else
                                {
                                    entity.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(dr1["NoteType"].ToString(), "申请发票");
                                }
                                entity.candidateType = "Invoice";
                            }
                        }

                        else if (dr1["Type"].ToString() == "OfferSign")
                        {
                            // The note's FID keys both the KeyProject_LY row and its
                            // KeyProjectLYItem lines, so the two queries read the same record and
                            // its item lines.
                            stemp = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + dr1["FID"].ToString();
                            DataView dv_temp = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                            stemp = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + dr1["FID"].ToString();
                            DataView dv_items = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                            // Without a KeyProject_LY row no detail is added and the status is
                            // left alone, even if item lines exist.
                            if (dv_temp.Count > 0)
                            {
                                // One lyitem per KeyProjectLYItem row. amount and num go through
                                // int.Parse, so a NULL or non-integer value throws and the outer
                                // catch ends processing.
                                List<lyitem> details = new List<lyitem>();
                                foreach (DataRowView drv in dv_items)
                                {
                                    lyitem item = new lyitem();
                                    item.item = drv["item"].ToString();
                                    // total is a float column: a fractional value is rounded.
                                    item.amount = int.Parse(drv["amount"].ToString());
                                    item.num = int.Parse(drv["num"].ToString());
                                    item.total = Convert.ToInt32(drv["total"]);
                                    item.note = drv["note"].ToString();
                                    details.Add(item);
                                }

                                // Unlike most details, id is the KeyProject_LY row's id, not the
                                // note's. The sign and onboard dates drop a trailing " 0:00:00" or
                                // " 00:00:00" from their text form, so a value with a nonzero time
                                // keeps its full text. The user comes from LastUser, which isnull
                                // turns into 0 when missing.
                                joborder_shortlist_detail_OfferSign item1 = new joborder_shortlist_detail_OfferSign()
                                {
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    salaryStructure = dv_temp[0]["Remark"].ToString(),
                                    jobsubmission = int.Parse(dr1["ID"].ToString()),
                                    annualSalary = Convert.ToInt32(dv_temp[0]["YearMoney"]),
                                    signDate = dv_temp[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    onboardDate = dv_temp[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = dr1["Type"].ToString(),
                                    id = int.Parse(dv_temp[0]["id"].ToString()),
                                    active = active,
                                    statusly = dr1["NoteStatus"].ToString(),
                                    details = details,
                                    fee = Convert.ToInt32(dv_temp[0]["ProjectMoney"]),
                                    notestatus=GlobalView.BMKeyProjectResumeStatusBMToMC(dr1["NoteStatus"].ToString()),
                                    user=new joborder_shortlist_detail_user
                                    {
                                        chineseName=GlobalView.GetChineseA0101byA0188(dv_temp[0]["LastUser"].ToString()),
                                        id=int.Parse(dv_temp[0]["LastUser"].ToString())
                                    }
                                };
                                lt.Add(item1);


                                // The status text is the offer stage followed by the mapped
                                // NoteStatus. PayFlag is isnull'd to an empty string, so the extra
                                // " 业绩分配" suffix appears only when a non-empty flag is stored.
                                entity.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(dr1["NoteStatus"].ToString());
                                if (dv_temp[0]["PayFlag"].ToString() != "")
                                {
                                    entity.candidateStatus = entity.candidateStatus + " 业绩分配";
                                }
                                entity.candidateType = "OfferSign";
                            }
                        }


                        else if (dr1["Type"].ToString() == "OfferAssign")
                        {
                            // The allocation row is looked up in KeyLY_Pay1 by the note's FID.
                            // AssignMoney and PayStep default to 0 when NULL.
                            stemp = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep,PayStep1Date,PayStep2Date,PayStep3Date from KeyLY_Pay1 where ID=" + dr1["FID"].ToString();
                            DataView dv_temp = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                            if (dv_temp.Count > 0)
                            {
                                string PayStep1Date = "";
                                string PayStep2Date = "";
                                string PayStep3Date = "";
                                // Each payment-step date that is NULL becomes an empty string
                                // instead of failing on ToString.
                                if (!Convert.IsDBNull(dv_temp[0]["PayStep1Date"]) && dv_temp[0]["PayStep1Date"] != null)
                                {
                                    PayStep1Date = dv_temp[0]["PayStep1Date"].ToString();
                                }
                                if (!Convert.IsDBNull(dv_temp[0]["PayStep2Date"]) && dv_temp[0]["PayStep2Date"] != null)
                                {
                                    PayStep2Date = dv_temp[0]["PayStep2Date"].ToString();
                                }
                                if (!Convert.IsDBNull(dv_temp[0]["PayStep3Date"]) && dv_temp[0]["PayStep3Date"] != null)
                                {
                                    PayStep3Date = dv_temp[0]["PayStep3Date"].ToString();
                                }
                                // Here jobsubmission holds the FID, i.e. the KeyLY_Pay1 ID, and id
                                // holds the note ID. AssignMoney is parsed with float.Parse, which
                                // reads the value's text in the current culture.
                                joborder_shortlist_detail_OfferAssign item = new joborder_shortlist_detail_OfferAssign()
                                {
                                    AssignID = int.Parse(dv_temp[0]["ID"].ToString()),
                                    jobsubmission = int.Parse(dr1["FID"].ToString()),
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    type = dr1["Type"].ToString(),
                                    id = int.Parse(dr1["ID"].ToString()),
                                    AssignMoney = float.Parse(dv_temp[0]["AssignMoney"].ToString()),
                                    PayStep = int.Parse(dv_temp[0]["PayStep"].ToString()),
                                    PayStep1Date = PayStep1Date,
                                    PayStep2Date = PayStep2Date,
                                    PayStep3Date = PayStep3Date,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = entity.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                        id = int.Parse(dr1["ModifyUser"].ToString())
                                    }
                                };
                                lt.Add(item);


                                // The base label is set first and then refined by PayStep. Only
                                // values 0 to 8 have their own suffix, so any other step keeps the
                                // plain "业绩分配". Example: PayStep 3 yields "业绩分配 已到款".
                                entity.candidateStatus = "业绩分配";
                                if (dv_temp[0]["PayStep"].ToString() == "0")
                                {
                                    entity.candidateStatus = "业绩分配 未通知开票";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "1")
                                {
                                    entity.candidateStatus = "业绩分配 申请发票";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "2")
                                {
                                    entity.candidateStatus = "业绩分配 已开发票";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "3")
                                {
                                    entity.candidateStatus = "业绩分配 已到款";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "4")
                                {
                                    entity.candidateStatus = "业绩分配 提成分配";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "5")
                                {
                                    entity.candidateStatus = "业绩分配 已发放";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "6")
                                {
                                    entity.candidateStatus = "业绩分配 退回发票";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "7")
                                {
                                    entity.candidateStatus = "业绩分配 退款发票";
                                }
                                if (dv_temp[0]["PayStep"].ToString() == "8")
                                {
                                    entity.candidateStatus = "业绩分配 审批驳回";
                                }
                                entity.candidateType = "OfferAssign";
                            }
                        }
                        else if (dr1["Type"].ToString() == "RecommendC")
                        {
                            // RecommendC notes become CVSent-shaped details holding the note's
                            // Remark, and the status is set to a fixed label.
                            joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                            {
                                jobsubmission = int.Parse(dr1["ID"].ToString()),
                                dateAdded = dr1["ModifyDate"].ToString(),
                                type = dr1["Type"].ToString(),
                                id = int.Parse(dr1["ID"].ToString()),
                                note = dr1["Remark"].ToString(),
                                user = new joborder_shortlist_detail_user
                                {
                                    englishName = entity.lastUpdate,
                                    chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                    id = int.Parse(dr1["ModifyUser"].ToString())
                                }
                            };
                            lt.Add(item);
                            entity.candidateStatus = "推荐给顾问";
                            entity.candidateType = "RecommendC";
                        }
                        else
                        {
                            // CVPM and CVSent notes share the same logic and differ only in their
                            // status prefix. NoteStatus acts as the feedback label and is appended
                            // to the status when present.
                            if (dr1["Type"].ToString() == "CVPM")
                            {
                                string feedback = "";
                                entity.candidateStatus = "推荐对接人";
                                if (!Convert.IsDBNull(dr1["NoteStatus"]) && dr1["NoteStatus"] != null && dr1["NoteStatus"].ToString() != "")
                                {
                                    feedback = dr1["NoteStatus"].ToString();
                                    entity.candidateStatus = "推荐对接人 " + dr1["NoteStatus"].ToString();
                                }
                                entity.candidateType = "CVPM";
                                // Builds the note text from the Remark and the feedback. Example:
                                // Remark "R", NoteStatus "S" and NoteContent "C" give
                                // "推荐理由：R>>S：C". With an empty Remark the result is "S：C", and
                                // with no feedback only the reason part remains.
                                string note = "";
                                if (dr1["Remark"].ToString() != "")
                                {
                                    note = "推荐理由：" + dr1["Remark"].ToString();
                                }
                                if (feedback != "")
                                {
                                    if (note == "")
                                    {
                                        note = note + feedback + "：" + dr1["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        note = note + ">>" + feedback + "：" + dr1["NoteContent"].ToString();
                                    }
                                }
                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(dr1["ID"].ToString()),
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    type = dr1["Type"].ToString(),
                                    id = int.Parse(dr1["ID"].ToString()),
                                    note = note,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = entity.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                        id = int.Parse(dr1["ModifyUser"].ToString())
                                    }
                                };
                                lt.Add(item);
                            }
                            else if (dr1["Type"].ToString() == "CVSent")
                            {
                                // Same construction as the CVPM branch, using the "推荐给客户" status
                                // prefix and the CVSent candidate type.
                                string feedback = "";
                                entity.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(dr1["NoteStatus"]) && dr1["NoteStatus"] != null && dr1["NoteStatus"].ToString() != "")
                                {
                                    feedback = dr1["NoteStatus"].ToString();
                                    entity.candidateStatus = "推荐给客户 " + dr1["NoteStatus"].ToString();
                                }
                                entity.candidateType = "CVSent";
                                string note = "";
                                if (dr1["Remark"].ToString() != "")
                                {
                                    note = "推荐理由：" + dr1["Remark"].ToString();
                                }
                                if (feedback != "")
                                {
                                    if (note == "")
                                    {
                                        note = note + feedback + "：" + dr1["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        note = note + ">>" + feedback + "：" + dr1["NoteContent"].ToString();
                                    }
                                }
                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(dr1["ID"].ToString()),
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    type = dr1["Type"].ToString(),
                                    id = int.Parse(dr1["ID"].ToString()),
                                    note = note,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = entity.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                        id = int.Parse(dr1["ModifyUser"].ToString())
                                    }
                                };
                                lt.Add(item);
                            }
                            else if (dr1["Type"].ToString() == "PMCheck")
                            {
                                // The detail user's chineseName also uses entity.lastUpdate
                                // instead of a per-note lookup, so both names show the resume
                                // row's last editor. The status is fixed.
                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(dr1["ID"].ToString()),
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    type = dr1["Type"].ToString(),
                                    id = int.Parse(dr1["ID"].ToString()),
                                    note = dr1["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = entity.lastUpdate,
                                        chineseName = entity.lastUpdate,
                                        id = int.Parse(dr1["ModifyUser"].ToString())
                                    }
                                };
                                lt.Add(item);
                                entity.candidateStatus = "PM审核通过";
                                entity.candidateType = "PMCheck";
                            }
                            else if (dr1["Type"].ToString() == "Onboard")
                            {
                                // This local try/catch makes a missing KeyProject_LY row harmless.
                                // dv_temp[0] then throws, the catch discards it, and no detail is
                                // added while the status stays unchanged.
                                try
                                {
                                    // NULL WorkDate2 and TSDate2 are replaced by the database's
                                    // current date. A missing onboard or probation date therefore
                                    // shows as today rather than empty.
                                    stemp = "select isnull(TSInterval,'') TSInterval,id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + dr1["FID"].ToString();

                                    DataView dv_temp = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                                    string tmps = "";
                                    if (!Convert.IsDBNull(dr1["Remark"]) && dr1["Remark"] != null)
                                    {
                                        tmps = dr1["Remark"].ToString();
                                    }
                                    // charge, tax, invoice and remindInterval are kept as the text
                                    // of their columns. The status text is mapped from the row's
                                    // LYStatus, and the note status from the note's NoteStatus.
                                    joborder_shortlist_detail_Onboard item = new joborder_shortlist_detail_Onboard
                                    {
                                        probationDate = dv_temp[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        dateAdded = dr1["ModifyDate"].ToString(),
                                        onboardDate = dv_temp[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = "Onboard",
                                        id = int.Parse(dr1["ID"].ToString()),
                                        charge = dv_temp[0]["ProjectMoney"].ToString(),
                                        tax = dv_temp[0]["tax"].ToString(),
                                        remindInterval = dv_temp[0]["TSInterval"].ToString(),
                                        invoice = dv_temp[0]["invoice"].ToString(),
                                        statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dv_temp[0]["LYStatus"].ToString()),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(dr1["NoteStatus"].ToString()),
                                        note = tmps,
                                        user = new joborder_shortlist_detail_user
                                        {
                                            englishName = entity.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                            id = int.Parse(dr1["ModifyUser"].ToString())
                                        }
                                    };
                                    lt.Add(item);


                                    // The onboard status follows the same mapping as OfferSign, so
                                    // a later Note re-labels it through the branch that tests the
                                    // "入职" prefix.
                                    entity.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(dr1["NoteStatus"].ToString());
                                    entity.candidateType = "Onboard";
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else if (dr1["Type"].ToString() == "RevenueAllocation")
                            {
                                // A local try/catch confines failures to this note, so a parse
                                // error here skips just this detail instead of abandoning the
                                // whole entry.
                                try
                                {
                                    // The FID points at a keyly_pay row, and that row's lyid
                                    // selects the KeyProject_LY record supplying PID, ProjectMoney
                                    // and ResumeID. Only the first matching record is used.
                                    stemp = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + dr1["FID"].ToString() + ")";
                                    DataView dv_temp = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                                    if (dv_temp.Count > 0)
                                    {
                                        // Most invoice fields are fixed defaults here (empty
                                        // strings, finance null, client 1, feeCharge 100, active
                                        // true). Only joborder, invoiceAmount, candidate, the ids,
                                        // dates and user come from data.
                                        joborder_shortlist_detail_Invoice item = new joborder_shortlist_detail_Invoice
                                        {
                                            joborder = int.Parse(dv_temp[0]["PID"].ToString()),
                                            invoiceAmount = Convert.ToSingle(dv_temp[0]["ProjectMoney"]),
                                            invalidReason = string.Empty,
                                            clientContract = string.Empty,
                                            jobsubmission = int.Parse(dr1["ID"].ToString()),
                                            candidate = int.Parse(dv_temp[0]["ResumeID"].ToString()),
                                            id = int.Parse(dr1["ID"].ToString()),
                                            note = "",
                                            paymentReceivedDate = string.Empty,
                                            type = "RevenueAllocation",
                                            dateAdded = dr1["ModifyDate"].ToString(),
                                            finance = null,
                                            user = new joborder_shortlist_detail_user
                                            {
                                                chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                                englishName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                                id = int.Parse(dr1["ModifyUser"].ToString())
                                            },
                                            sentDate = string.Empty,
                                            active = true,
                                            paymentReceived = 0,
                                            lastUpdateDate = dr1["ModifyDate"].ToString(),
                                            client = 1,
                                            receiver = string.Empty,
                                            estimatepaymentReceivedDate = string.Empty,
                                            feeCharge = 100
                                        };
                                        lt.Add(item);
                                        entity.candidateStatus = "分配业绩";
                                        entity.candidateType = "RevenueAllocation";
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else if (dr1["Type"].ToString() == "Invoice")
                            {
                                // The select * row must contain ID, PID, ResumeID and PlanMoney.
                                // It is also passed whole to GetInvoiceByDataRowView. No local
                                // catch surrounds this branch, so a failure here reaches the outer
                                // catch.
                                stemp = "select * from KeyCusHT_Pay where ID=" + dr1["FID"].ToString();
                                DataView dv_temp = da.ExecuteWithQuery(stemp).Tables[0].DefaultView;
                                if (dv_temp.Count > 0)
                                {
                                    // id is the KeyCusHT_Pay row's ID, while jobsubmission is the
                                    // note ID. Both display names of the user come from the same
                                    // ModifyUser lookup.
                                    joborder_shortlist_detail_Invoice_new item = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(dv_temp[0]["ID"].ToString()),
                                        joborder = int.Parse(dv_temp[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(dr1["ID"].ToString()),
                                        candidate = int.Parse(dv_temp[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = dr1["ModifyDate"].ToString(),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(dv_temp[0], true, true, true),
                                        PlanMoney = dv_temp[0]["PlanMoney"].ToString(),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(dr1["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString())
                                        }
                                    };
                                    lt.Add(item);
                                    entity.candidateStatus = "申请发票";
                                    entity.candidateType = "Invoice";
                                }
                            }
                            else if (dr1["Type"].ToString() == "Reject")
                            {
                                // A Reject detail takes joborder, jobsubmission and candidate from
                                // the resume row (PID, ID, RID) rather than from the note. The
                                // reason code is NoteType and the reason text is NoteContent.
                                joborder_shortlist_detail_Reject item = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(dr1["ID"].ToString()),
                                    joborder = int.Parse(dr["PID"].ToString()),
                                    jobsubmission = int.Parse(dr["ID"].ToString()),
                                    candidate = int.Parse(dr["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    rejectText = dr1["NoteContent"].ToString(),
                                    rejectValue = dr1["NoteType"].ToString(),
                                    note = dr1["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        id = int.Parse(dr1["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString())
                                    }
                                };
                                lt.Add(item);
                                // The rejection text itself becomes the visible status, so a later
                                // Note usually finds no matching stage prefix and leaves it as it
                                // is.
                                entity.candidateStatus = dr1["NoteContent"].ToString();
                                entity.candidateType = "Reject";
                                // Only when the resume row has MatchFlag 1 and Status "90" is the
                                // status passed to GetCurrentStatus replaced with "999". MatchFlag
                                // is isnull'd to 0, so a NULL flag never triggers this.
                                if (dr["MatchFlag"].ToString() == "1" && stemp1 == "90")
                                {
                                    stemp1 = "999";
                                }
                            }
                            else
                            {
                                // Every other note type becomes a plain Shortlist detail, and its
                                // Type text is used directly as the status.
                                joborder_shortlist_detail_Shortlist item = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(dr1["ID"].ToString()),
                                    dateAdded = dr1["ModifyDate"].ToString(),
                                    type = dr1["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = entity.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(dr1["ModifyUser"].ToString()),
                                        id = int.Parse(dr1["ModifyUser"].ToString())
                                    }
                                };
                                lt.Add(item);
                                entity.candidateStatus = dr1["Type"].ToString();
                                entity.candidateType = "Shortlist";
                            }
                        }
                    }
                    // These assignments run only if every note was processed without throwing past
                    // the local handlers.
                    entity.detail = lt;
                    entity.active = "true";
                    // LastA0188 is not isnull'd in either query, so a NULL throws here. The catch
                    // then leaves id, currentStatus and background unset, although detail has
                    // already been assigned.
                    entity.user = int.Parse(dr["LastA0188"].ToString());
                    // currentStatus derives from the resume row's Status, or from "999" after the
                    // Reject case above, not from the note-derived candidateStatus.
                    entity.currentStatus = GetCurrentStatus(stemp1);
                    entity.id = int.Parse(dr["ID"].ToString());
                    entity.background = dr["background"].ToString();
                    // A raw "Shortlist" or "New Shortlist" status can remain when the last
                    // status-setting note fell into the catch-all branch with one of those Type
                    // texts and no Note followed it. It is shown as "加入项目".
                    if (entity.candidateStatus == "Shortlist" || entity.candidateStatus == "New Shortlist")
                    {
                        entity.candidateStatus = "加入项目";
                    }
                }
                catch (Exception)
                {

                }
                // The break sits outside the try, so it runs even after a swallowed exception. A
                // failure on the first row therefore does not move on to an older row.
                break;
            }

            // The entity is returned in whatever state it reached: fully filled, partly filled
            // after a caught exception, or blank when no row was found.
            return entity;
        }
    }
}
