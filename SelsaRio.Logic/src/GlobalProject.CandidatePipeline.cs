/*
 * Assembles one joborder_shortlist for a single KeyProjectResume record. The numeric PRID selects
 * that row, joined to its project and customer, and fills the job order, client, candidate and
 * date fields. Every KeyProjectPRNote for the same PID and RID is then replayed in ascending id
 * order. Each handled Type builds its own detail object, and most also overwrite candidateStatus
 * and candidateType, so the values left after the loop come from the last note that set them.
 * Offer, assignment, revenue and invoice notes follow their FID into further tables. An exception
 * in one note drops only that note; one on the outer row stops filling p, which is returned as it
 * stands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LsDataAccess;

using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using Newtonsoft.Json;


namespace SelsaRio.Logic
{
    internal partial class GlobalProject
	{
        /// <summary>
        /// The number of rows from the first query decides the shape of the result. With no row, p
        /// comes back freshly constructed and none of the fields below are assigned. With several
        /// rows, each iteration writes into the same p, so reassigned fields and the rebuilt detail
        /// list keep the last row's values.
        /// </summary>
        public static Entity.Basic.joborder_shortlist GetOneShortListByPRID2(string PRID,int UserID)
        {
            // A single TDataAccess instance serves the header query and every per-note lookup
            // below.
            TDataAccess _da = new TDataAccess();
            string strsql = "";
            string strStepType = "";
            int prid;
            // int.TryParse with its default style accepts surrounding whitespace and a leading
            // sign. So " 42 " selects ID 42 and "-5" still runs the query, while "12a" or an empty
            // string returns early without touching the database. Only the parsed integer, not the
            // raw PRID text, is concatenated into the SQL.
            if (!int.TryParse(PRID, out prid))
            {
                // This fresh object looks the same as the one returned when the query finds no
                // row, so a caller cannot tell the two cases apart.
                return new joborder_shortlist();
            }
            // The isnull wrappers give PStatus, IsToPMStep, cvcnt, F1, A0204, background and
            // MatchFlag fixed defaults, so the code below sees "" or "0" instead of DBNull, and
            // int.Parse on cvcnt reads 0 for a missing count. RID, PID, LastA0188 and
            // lastUpdateDate are not wrapped: a null there becomes an empty string, and a later
            // int.Parse on it throws. The inner joins drop the record entirely when its project,
            // or that project's customer, has no row.
            strsql = @"select isnull(keyproject.PStatus,'') PStatus,isnull(keyproject.IsToPMStep,0) IsToPMStep,isnull(keyproject.cvcnt,0) cvcnt,isnull(KeyProject.F1,'0') F1,isnull(KeyProject.A0204,'') A0204,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyproject.pname,keycustomer.cname,keycustomer.id cid, keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate from KeyProjectResume inner join keyproject on keyprojectresume.pid=keyproject.id inner join keycustomer on keyproject.pcustomer=keycustomer.id where KeyProjectResume.ID=" + prid.ToString();

            // DefaultView over the first result table lets the loop read columns by name through
            // DataRowView.
            DataView dv = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
          
           
            // p is created once, outside the loop, and is the object returned whatever happens
            // inside.
            joborder_shortlist p = new joborder_shortlist();
            foreach (DataRowView dr in dv)
            {
                // A failure anywhere in the row, such as int.Parse on an empty pid, cid or RID,
                // ends mapping for that row. Fields already assigned to p stay, and the method
                // still returns it.
                try
                {

                    
                    //copy值到joborder_shortlist的joborder属性
                    SelsaRio.Entity.Basic.joborder_shortlist_joborder j = new joborder_shortlist_joborder();
                    j.id = int.Parse(dr["pid"].ToString());
                    j.jobTitle = dr["pname"].ToString();
                    // IsToPMStep is copied in its string form, so a missing value reads as "0"
                    // thanks to the query default. The same text is stored again on p.ispm below.
                    j.ispm = dr["IsToPMStep"].ToString();
                    // cvcnt is the project's own count column, not a count of the notes read
                    // below; the query default makes a null read as 0.
                    j.cvcnt = int.Parse(dr["cvcnt"].ToString());
                    SelsaRio.Entity.Basic.joborder_shortlist_joborder_client c = new joborder_shortlist_joborder_client();
                    c.id = int.Parse(dr["cid"].ToString());
                    c.name = dr["cname"].ToString();
                    // The client type is the constant "client"; id and name come from the
                    // keycustomer join, so they describe the project's customer.
                    c.type = "client";                    
                    j.client = c;
                    // PStatus is matched as text against fixed codes. Several codes share "Live",
                    // and anything unlisted, including the empty string the query substitutes for
                    // null, also falls to "Live". For example "5" gives "Live", "8" gives
                    // "Successful", "97" gives "NoGetPHLY", and "4" or "" gives "Live".
                    switch (dr["PStatus"].ToString())
                    {
                        case "0":
                        case "3":
                        case "5":
                            j.jobStatus = "Live";
                            break;
                        case "8":
                            j.jobStatus = "Successful";
                            break;
                        case "9":
                            j.jobStatus = "Pending";
                            break;
                        case "7":
                            j.jobStatus = "Failed";
                            break;
                        case "93":
                            j.jobStatus = "NewPHLY";
                            break;
                        case "97":
                            j.jobStatus = "NoGetPHLY";
                            break;
                        case "6":
                            j.jobStatus = "Cancel";
                            break;
                        default:
                            j.jobStatus = "Live";
                            break;
                    }
                    // F1 defaults to '0' in the query, so industry always gets an id, and its name
                    // is whatever GlobalView.GetGlobalIndustryIntMC returns for that same text.
                    j.industry = new joborder_function { id = dr["F1"].ToString(), name = GlobalView.GetGlobalIndustryIntMC(dr["F1"].ToString()) };
                    // A function is attached only when A0204 has text. With the query default of
                    // '' the condition fails, and j.function keeps whatever the
                    // joborder_shortlist_joborder constructor gave it.
                    if (!Convert.IsDBNull(dr["A0204"]) && dr["A0204"] != null && dr["A0204"].ToString()!="")
                    {
                        // Every path through the branches below stores the untrimmed A0204 text as
                        // f.id, whatever its length. A whitespace-only A0204 passes the outer
                        // test, fails the Trim test and still ends up as the id.
                        SelsaRio.Entity.Basic.joborder_function f = new joborder_function();
                        if (dr["A0204"].ToString().Trim() != "")
                        {
                            if (dr["A0204"].ToString().Length > 8)
                            {
                                f.id = dr["A0204"].ToString();
                            }
                            else
                            {
                                f.id = dr["A0204"].ToString();
                            }                            
                        }
                        else
                        {
                            f.id = dr["A0204"].ToString();
                        }

                        // The function name is looked up from the raw A0204 text, the same value
                        // used as the id.
                        f.name = GlobalView.GetGlobalFunctionMC(dr["A0204"].ToString());
                        j.function = f;
                    }

                    // The job order is attached before the candidate and note queries run, so a
                    // later failure in this row still leaves it on the result.
                    p.joborder = j;
                    p.ispm = dr["IsToPMStep"].ToString();
                    // Status is copied into a local so the Reject branch can remap it before
                    // GetCurrentStatus turns it into p.currentStatus at the end.
                    string StatusTemp = dr["Status"].ToString();
                    // p.lastUpdate holds the GetChineseA0101byA0188 result for the row's
                    // LastA0188. Most note branches reuse it as englishName on the note's user, so
                    // that field names the record's last updater, not the note's ModifyUser.
                    p.lastUpdate = GlobalView.GetChineseA0101byA0188(dr["LastA0188"].ToString());
                    // dateAdded is LastDate's raw ToString text, whereas note dates below go
                    // through FormatDateToYYYYMMDDHHMM.
                    p.dateAdded = dr["LastDate"].ToString();
                    

                    //copy值到joborder_shortlist的candidate属性
                    p.candidate = GlobalCandidate.GetBasicCandidateByIDForQuickSearch(int.Parse(dr["RID"].ToString()));

                    p.lastUpdateDate = dr["lastUpdateDate"].ToString();
                    // The formatted companion comes from GlobalCandidate.FormatA0117 only when the
                    // raw text is non-empty; a null column yields "" for both fields.
                    if (!Convert.IsDBNull(dr["lastUpdateDate"]) && dr["lastUpdateDate"] != null && dr["lastUpdateDate"].ToString() != "")
                    {
                        p.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(dr["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        p.lastUpdateDateFormatText = "";
                    }



                    //copy值到joborder_shortlist的detail属性 从keyprojectprnote 按照顺序获得明细数据
                    List<i_joborder_shortlist_detail> details = new List<i_joborder_shortlist_detail>();
                    
                    // The order by id makes the replay follow note id order, so later notes
                    // override the status set by earlier ones. The isnull defaults matter below: a
                    // null active counts as 1, a null ModifyDate becomes getdate(), and null
                    // interviewer, round, delta and ModifyUser become 0, so int.Parse succeeds on
                    // them. Type, InterviewRemark and Flag are not wrapped; a null Type reads as
                    // "" and lands in the final else branch.
                    strsql = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID=" + dr["PID"].ToString() + " and RID=" + dr["RID"].ToString() + " order by KeyProjectPRNote.id ";
                    // Each header row gets its own note query and its own details list.
                    DataView dvNote = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                    foreach (DataRowView drNote in dvNote)
                    {
                        // The catch covers one note. Each branch adds its detail only after
                        // building it, so a note that throws adds nothing. Status fields assigned
                        // earlier in the same branch remain, and CVPM and CVSent set theirs first.
                        try
                        {
                            // LYRevenueAllocation notes are skipped before any processing: they
                            // add no detail and do not touch candidateStatus or candidateType.
                            if (drNote["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue;
                            }

                            // Only the exact text "0" marks a note inactive; "1", "" or any other
                            // value keeps it active, and the query turns a null into 1.
                            Boolean active = true;
                            if (drNote["active"].ToString() == "0")
                            {
                                active = false;
                            }

                            
                            // A client-interview note carries its interview fields itself, so no
                            // extra query is needed. Its status string is rebuilt from scratch,
                            // discarding whatever earlier notes set.
                            if (drNote["Type"].ToString() == "ClientInterview")
                            {
                                //客户面试

                                int NoteStatus = 0;

                                if (!Convert.IsDBNull(drNote["NoteStatus"]) && drNote["NoteStatus"] != null)
                                {
                                    // final becomes 1 only for NoteStatus exactly "Final"; any
                                    // other text, including a lower-case "final", gives 0.
                                    if (drNote["NoteStatus"].ToString() == "Final")
                                    {
                                        NoteStatus = 1;
                                    }
                                }

                                string InterviewRemark = "";
                                if (!Convert.IsDBNull(drNote["InterviewRemark"]) && drNote["InterviewRemark"] != null)
                                {
                                    InterviewRemark = drNote["InterviewRemark"].ToString();
                                }

                                string NoteDate = "";
                                if (!Convert.IsDBNull(drNote["NoteDate"]) && drNote["NoteDate"] != null)
                                {
                                    NoteDate = drNote["NoteDate"].ToString();
                                }

                                string NoteContent = "";
                                if (!Convert.IsDBNull(drNote["NoteContent"]) && drNote["NoteContent"] != null)
                                {
                                    NoteContent = drNote["NoteContent"].ToString();
                                }

                                // Both jobsubmission and id are the note's own ID, and kpiuser is
                                // its ModifyUser. NoteDate goes into contact, NoteContent into
                                // address and InterviewRemark into feedback. A non-numeric
                                // interviewer, round or delta throws and drops the whole note.
                                joborder_shortlist_detail_ClientInterview item = new joborder_shortlist_detail_ClientInterview
                                {
                                    jobsubmission = int.Parse(drNote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    type = drNote["Type"].ToString(),
                                    customInterviewer = drNote["customInterviewer"].ToString(),
                                    active = active,
                                    interviewer = int.Parse(drNote["interviewer"].ToString()),
                                    round = int.Parse(drNote["interviewround"].ToString()),
                                    date = drNote["interviewdate"].ToString(),
                                    delta = int.Parse(drNote["interviewdelta"].ToString()),
                                    id = int.Parse(drNote["ID"].ToString()),
                                    note = drNote["Remark"].ToString(),
                                    InterviewStatus = drNote["InterviewStatus"].ToString(),
                                    final = NoteStatus,
                                    kpiuser = int.Parse(drNote["ModifyUser"].ToString()),
                                    feedback = InterviewRemark,
                                    contact = NoteDate,                                    
                                    address = NoteContent,
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);
                                // For example, an inactive round-2 note with NoteStatus "Final"
                                // and InterviewStatus "X" yields "作废(客户面试:第2轮) 终试 " followed by
                                // InterviewStatusFormat("X"). An active round-1 note with neither
                                // yields exactly "客户面试:第1轮", the plain form that a following Note
                                // matches on.
                                if (!active)
                                {
                                    p.candidateStatus = "作废(客户面试:第" + drNote["interviewround"].ToString() + "轮)";
                                }
                                else
                                {
                                    p.candidateStatus = "客户面试:第" + drNote["interviewround"].ToString() + "轮";
                                }
                                if (!Convert.IsDBNull(drNote["NoteStatus"]) && drNote["NoteStatus"] != null)
                                {
                                    if (drNote["NoteStatus"].ToString() == "Final")
                                    {
                                        p.candidateStatus = p.candidateStatus + " 终试";
                                    }
                                }


                                // A whitespace-only InterviewStatus counts as empty and appends
                                // nothing.
                                if (!Convert.IsDBNull(drNote["InterviewStatus"]) && drNote["InterviewStatus"] != null && drNote["InterviewStatus"].ToString().Trim() != "")
                                {
                                    p.candidateStatus = p.candidateStatus + " " + InterviewStatusFormat(drNote["InterviewStatus"].ToString());
                                }

                                
                               
                                // The type stays "ClientInterview" whether the note is active or
                                // not; only the status text marks an inactive interview.
                                p.candidateType = "ClientInterview";
                            }
                            else if (drNote["Type"].ToString() == "Note")
                            {
                                //笔记




                                List<joborder_shortlist_detail_Note_item> items = new List<joborder_shortlist_detail_Note_item>();

                                // A Note detail carries its content as a one-element item list
                                // holding the raw NoteContent.
                                joborder_shortlist_detail_Note_item item2 = new joborder_shortlist_detail_Note_item();
                                item2.value = drNote["NoteContent"].ToString();
                                items.Add(item2);

                                // The category's code and type are both the raw NoteType, and its
                                // value comes from Getjobsubmission_note_categoryValue with "" as
                                // the second argument. The status pairs the raw NoteStatus with
                                // Getjobsubmission_statusValue under the fixed type
                                // "jobsubmission_status". jobsubmission and id stay as strings
                                // here and are not parsed.
                                joborder_shortlist_detail_Note item = new joborder_shortlist_detail_Note
                                {
                                    jobsubmission = drNote["ID"].ToString(),
                                    category = new Entity.Option { code = drNote["NoteType"].ToString(), value = GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), ""), type = drNote["NoteType"].ToString() },
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    date = drNote["NoteDate"].ToString(),
                                    type = drNote["Type"].ToString(),
                                    status = new Entity.Option { code = drNote["NoteStatus"].ToString(), value = GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString() ), type = "jobsubmission_status" },
                                    items = items,
                                    id = drNote["ID"].ToString(),
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);

                                // FinalS carries the " 终试" marker forward when the status being
                                // rewritten already contains it, so a rebuilt interview status
                                // keeps it.
                                string FinalS = "";
                                if (p.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    FinalS = " 终试";
                                }

                                // A Note rewrites the status only when the current status is
                                // exactly one of these plain forms. Those are "Shortlist" or "New
                                // Shortlist" left by the final else branch, "推荐给客户" left by a
                                // CVSent note with no NoteStatus, or "客户面试:第N轮" for rounds 1 to 6.
                                // Any other status stays as it was, including round 7 or a status
                                // an earlier Note already rewrote, so only the first Note after
                                // such a status has an effect.
                                if (p.candidateStatus == "Shortlist" || p.candidateStatus == "New Shortlist")
                                {
                                    // For example, after a "Shortlist" note, a Note with
                                    // NoteStatus "S" gives "加入项目 " plus
                                    // Getjobsubmission_statusValue("S"). With an empty NoteStatus,
                                    // the suffix comes from the NoteType category lookup, with
                                    // "加入项目" passed as its second argument.
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "加入项目");
                                    }                                    
                                    // Both starting forms, "Shortlist" and "New Shortlist", map to
                                    // candidateType "Shortlist".
                                    p.candidateType = "Shortlist";
                                }
                                else if (p.candidateStatus == "推荐给客户")
                                {
                                    // Same recipe as above with the "推荐给客户" prefix. The type
                                    // becomes "CVSent" even though the note itself is of type
                                    // Note.
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "推荐给客户");
                                    }
                                    
                                    p.candidateType = "CVSent";
                                }
                                else if (p.candidateStatus == "客户面试:第1轮")
                                {

                                    // Each round branch follows the same recipe: the fixed round
                                    // prefix, then FinalS, a space, and the status value or
                                    // category value. The category lookup gets "客户面试" as its
                                    // second argument. For round 1 with NoteStatus "S", the result
                                    // is "客户面试:第1轮 " plus Getjobsubmission_statusValue("S").
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第1轮" + FinalS + " " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第1轮" + FinalS + " " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "客户面试");
                                    }
                                    
                                    // In every round branch the type returns to "ClientInterview",
                                    // so a Note on an interview stage changes only the status
                                    // text, not the stage type.
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == "客户面试:第2轮")
                                {
                                   
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第2轮" + FinalS + " " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第2轮" + FinalS + " " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "客户面试");
                                    }
                                    

                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == "客户面试:第3轮")
                                {
                                   
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第3轮" + FinalS + " " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第3轮" + FinalS + " " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "客户面试");
                                    }
                                    
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == "客户面试:第4轮")
                                {
                                                                
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第4轮" + FinalS + " " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第4轮" + FinalS + " " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "客户面试");
                                    }
                                    
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == "客户面试:第5轮")
                                {
                                  
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第5轮" + FinalS + " " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第5轮" + FinalS + " " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "客户面试");
                                    }
                                    
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == "客户面试:第6轮")
                                {
                                   
                                    if (drNote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第6轮" + FinalS + " " + GlobalView.Getjobsubmission_statusValue(drNote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第6轮" + FinalS + " " + GlobalView.Getjobsubmission_note_categoryValue(drNote["NoteType"].ToString(), "客户面试");
                                    }
                                    
                                    p.candidateType = "ClientInterview";
                                }
                            }
                            else if (drNote["Type"].ToString() == "OfferSign")
                            {
                                //签订Offer
                                strsql = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + drNote["FID"].ToString(); //签订Offer的时候，note里面存储的KeyProject_LY对应的记录ID
                                // Only the first KeyProject_LY row is used below.
                                DataView dvLY = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                                
                                // Line items are fetched by the same FID as lyid before it is
                                // known whether the offer row exists; they are used only when it
                                // does.
                                strsql = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + drNote["FID"].ToString();
                                DataView dvLYDetail = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;

                                // Without a KeyProject_LY row, the note adds no detail and leaves
                                // the status unchanged.
                                if (dvLY.Count > 0)
                                {
                                    List<lyitem> lyitems = new List<lyitem>();
                                    foreach (DataRowView drItem in dvLYDetail)
                                    {
                                        lyitem item2 = new lyitem();
                                        item2.item = drItem["item"].ToString();
                                        // Amount and num are parsed as whole numbers (total is rounded),
                                        // so a value with a fractional part throws and the note is
                                        // skipped.
                                        item2.amount = int.Parse(drItem["amount"].ToString());
                                        item2.num =int.Parse(drItem["num"].ToString());
                                        item2.total = Convert.ToInt32(drItem["total"]);
                                        // Each line item keeps its note text as is; an empty
                                        // lyitems list is still attached when the offer has no
                                        // items.
                                        item2.note = drItem["note"].ToString();
                                        lyitems.Add(item2);
                                    }

                                    // Here id is the KeyProject_LY id while jobsubmission is the
                                    // note ID. annualSalary and fee go through Convert.ToInt32,
                                    // which rounds fractions to the nearest integer (halves to
                                    // even) and throws on DBNull, dropping the note. The two dates
                                    // have a trailing " 0:00:00" or " 00:00:00" removed, so a
                                    // midnight value shows only its date part and any other time
                                    // stays. The user is the offer's LastUser, with no
                                    // englishName.
                                    joborder_shortlist_detail_OfferSign item = new joborder_shortlist_detail_OfferSign
                                    {
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                        salaryStructure = dvLY[0]["Remark"].ToString(),
                                        jobsubmission = int.Parse(drNote["ID"].ToString()),
                                        annualSalary = Convert.ToInt32(dvLY[0]["YearMoney"]),
                                        signDate = dvLY[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = dvLY[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = drNote["Type"].ToString(),
                                        id = int.Parse(dvLY[0]["id"].ToString()),
                                        active = active,
                                        statusly =drNote["NoteStatus"].ToString(),
                                        details = lyitems,
                                        fee =Convert.ToInt32(dvLY[0]["ProjectMoney"]),
                                        notestatus= GlobalView.BMKeyProjectResumeStatusBMToMC(drNote["NoteStatus"].ToString()),                                        
                                        user = new joborder_shortlist_detail_user { chineseName = GlobalView.GetChineseA0101byA0188(dvLY[0]["LastUser"].ToString()), id = int.Parse(dvLY[0]["LastUser"].ToString()) }
                                    };
                                    details.Add(item);

                                    // For example, NoteStatus "X" with a non-empty PayFlag gives
                                    // "签订Offer " + BMKeyProjectResumeStatusBMToMC("X") + " 业绩分配".
                                    // PayFlag defaults to '' in the query, so a null flag adds
                                    // nothing.
                                    p.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(drNote["NoteStatus"].ToString()); 
                                    if (dvLY[0]["PayFlag"].ToString() != "")
                                    {
                                        p.candidateStatus = p.candidateStatus + " 业绩分配";
                                    }
                                    p.candidateType = "OfferSign";
                                }


                            }
                            else if (drNote["Type"].ToString() == "OfferAssign")
                            {
                                //拆分业绩
                                strsql = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep,PayStep1Date,PayStep2Date,PayStep3Date from KeyLY_Pay1 where ID=" + drNote["FID"].ToString();
                                DataView dvPay1 = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                                // Without a KeyLY_Pay1 row the note adds no detail and leaves the
                                // status unchanged.
                                if (dvPay1.Count > 0)
                                {
                                    string PayStep1Date = "";
                                    string PayStep2Date = "";
                                    string PayStep3Date = "";

                                    // Null step dates become empty strings; non-null ones keep
                                    // their raw text, without the midnight stripping used for
                                    // offers.
                                    if (!Convert.IsDBNull(dvPay1[0]["PayStep1Date"]) && dvPay1[0]["PayStep1Date"] != null)
                                    {
                                        PayStep1Date = dvPay1[0]["PayStep1Date"].ToString();
                                    }
                                    if (!Convert.IsDBNull(dvPay1[0]["PayStep2Date"]) && dvPay1[0]["PayStep2Date"] != null)
                                    {
                                        PayStep2Date =dvPay1[0]["PayStep2Date"].ToString();
                                    }
                                    if (!Convert.IsDBNull(dvPay1[0]["PayStep3Date"]) && dvPay1[0]["PayStep3Date"] != null)
                                    {
                                        PayStep3Date = dvPay1[0]["PayStep3Date"].ToString();
                                    }

                                    // In this branch jobsubmission is the FID, the KeyLY_Pay1 id,
                                    // while id is the note ID. AssignMoney goes through
                                    // float.Parse, which reads the text with the current culture's
                                    // number format. PayStep defaults to 0 in the query, so its
                                    // int.Parse gets a value even for null.
                                    joborder_shortlist_detail_OfferAssign item = new joborder_shortlist_detail_OfferAssign
                                    {
                                        AssignID = int.Parse(dvPay1[0]["ID"].ToString()),
                                        jobsubmission = int.Parse(drNote["FID"].ToString()),
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                        type = drNote["Type"].ToString(),
                                        id = int.Parse(drNote["ID"].ToString()),
                                        AssignMoney = float.Parse(dvPay1[0]["AssignMoney"].ToString()),
                                        PayStep = int.Parse(dvPay1[0]["PayStep"].ToString()),
                                        PayStep1Date =PayStep1Date,
                                        PayStep2Date = PayStep2Date,
                                        PayStep3Date =PayStep3Date,
                                        user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                    };
                                    details.Add(item);

                                    // The status is the fixed "业绩分配" whatever PayStep or amount
                                    // the assignment holds.
                                    p.candidateStatus = "业绩分配";
                                    p.candidateType = "OfferAssign";
                                }
                            }
                            else if (drNote["Type"].ToString() == "RecommendC")
                            {
                                //推荐给顾问
                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drNote["ID"].ToString()),
                                    dateAdded = drNote["ModifyDate"].ToString(),
                                    type = drNote["Type"].ToString(),
                                    id = int.Parse(drNote["ID"].ToString()),
                                    note = drNote["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);

                                p.candidateStatus = "推荐给顾问";
                                p.candidateType = "RecommendC";
                            }
                            else if (drNote["Type"].ToString() == "CVPM")
                            {
                                //推荐给对接人
                                string NoteStatus = "";
                                // The status is set before the detail is built, so if building the
                                // detail throws, the status change remains even though no detail
                                // is added.
                                p.candidateStatus = "推荐对接人";
                                if (!Convert.IsDBNull(drNote["NoteStatus"]) && drNote["NoteStatus"] != null && drNote["NoteStatus"].ToString() != "")
                                {
                                    NoteStatus = drNote["NoteStatus"].ToString();
                                    p.candidateStatus = "推荐对接人 " + drNote["NoteStatus"].ToString();
                                }
                                
                                p.candidateType = "CVPM";

                                // For example, Remark "R", NoteStatus "S" and NoteContent "C" give
                                // "推荐理由：R>>S：C". With no Remark the text is "S：C", and with no
                                // NoteStatus it is "推荐理由：R", with NoteContent left out.
                                string remarkText = "";
                                if (drNote["Remark"].ToString() != "")
                                {
                                    remarkText = "推荐理由：" + drNote["Remark"].ToString();
                                }

                                if (NoteStatus != "")
                                {
                                    if (remarkText == "")
                                    {
                                        remarkText = remarkText + NoteStatus + "：" + drNote["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        remarkText = remarkText + ">>" + NoteStatus + "：" + drNote["NoteContent"].ToString();
                                    }                                    
                                }


                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drNote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    type = drNote["Type"].ToString(),
                                    id = int.Parse(drNote["ID"].ToString()),
                                    note = remarkText,
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);
                            }
                            else if (drNote["Type"].ToString() == "CVSent")
                            {
                                //发送简历
                                string NoteStatus = "";
                                // An empty NoteStatus leaves the status exactly "推荐给客户", which a
                                // later Note can extend. A non-empty one appends the raw
                                // NoteStatus text, not a lookup value.
                                p.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(drNote["NoteStatus"]) && drNote["NoteStatus"] != null && drNote["NoteStatus"].ToString() != "")
                                {
                                    NoteStatus = drNote["NoteStatus"].ToString();
                                    p.candidateStatus = "推荐给客户 " + drNote["NoteStatus"].ToString();
                                }
                                p.candidateType = "CVSent";

                                // The note text is composed the same way as for CVPM: the remark,
                                // then ">>" and the status with its content, where each part is
                                // present.
                                string remarkText = "";
                                if (drNote["Remark"].ToString() != "")
                                {
                                    remarkText = "推荐理由：" + drNote["Remark"].ToString();
                                }

                                if (NoteStatus != "")
                                {
                                    if (remarkText == "")
                                    {
                                        remarkText = remarkText + NoteStatus + "：" + drNote["NoteContent"].ToString();
                                    }
                                    else
                                    {
                                        remarkText = remarkText + ">>" + NoteStatus + "：" + drNote["NoteContent"].ToString();
                                    }
                                    
                                }


                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drNote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    type = drNote["Type"].ToString(),
                                    id = int.Parse(drNote["ID"].ToString()),
                                    note = remarkText,
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);
                            }
                            else if (drNote["Type"].ToString() == "PMCheck")
                            {
                                //PM审核通过
                                joborder_shortlist_detail_CVSent item = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drNote["ID"].ToString()),
                                    dateAdded =GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    type = drNote["Type"].ToString(),
                                    id = int.Parse(drNote["ID"].ToString()),
                                    note = drNote["Remark"].ToString(),
                                    user =new joborder_shortlist_detail_user { englishName =  p.lastUpdate, chineseName = p.lastUpdate, id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);

                                p.candidateStatus = "PM审核通过";
                                p.candidateType = "PMCheck";

                            }
                            else if (drNote["Type"].ToString() == "Onboard")
                            {
                                //入职

                                strsql = "select id,isnull(WorkDate2,'') WorkDate2,isnull(TSDate2,'') TSDate2,isnull(lystatus,'0') lystatus  from KeyProject_LY where ID=" + drNote["FID"].ToString();
                                DataView dvWorkDate = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;

                                // Remark has no isnull in the note query, so a null becomes ""
                                // through the DBNull check.
                                string Remark = "";
                                if (!Convert.IsDBNull(drNote["Remark"]) && drNote["Remark"] != null)
                                {
                                    Remark = drNote["Remark"].ToString();
                                }

                                // probationDate strips the midnight suffixes and also the text
                                // "1900/1/1", so a value that renders as that date becomes empty;
                                // onboardDate strips only the suffixes. statusobd reads
                                // "LYStatus", which finds the lystatus alias because DataRow
                                // column lookup falls back to a case-insensitive match.
                                joborder_shortlist_detail_Onboard item = new joborder_shortlist_detail_Onboard
                                {
                                    probationDate = dvWorkDate[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "").Replace("1900/1/1",""),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    onboardDate =dvWorkDate[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = "Onboard",
                                    id = int.Parse(drNote["ID"].ToString()),
                                    statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dvWorkDate[0]["LYStatus"].ToString()),
                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drNote["NoteStatus"].ToString()),
                                    note = Remark,
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);

                                // The status is "入职 " followed by the
                                // BMKeyProjectResumeStatusBMToMC value of the note's NoteStatus.
                                p.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(drNote["NoteStatus"].ToString());
                                p.candidateType = "Onboard";
                            }
                            else if (drNote["Type"].ToString() == "RevenueAllocation")
                            {
                                //分配业绩
                                strsql = "select * from keyproject_ly where id in (select lyid from keyly_pay where id=" + drNote["FID"].ToString() + ")";

                                DataView dvKeyProject_LY = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                                if (dvKeyProject_LY.Count > 0)
                                {
                                    // Most invoice fields are fixed: empty strings for reason,
                                    // contract, dates and receiver, finance null, active true,
                                    // paymentReceived 0, client 1 and feeCharge 100. joborder and
                                    // candidate come from the offer row's PID and ResumeID.
                                    // invoiceAmount is ProjectMoney through Convert.ToSingle,
                                    // which throws on DBNull and drops the note. Both user names
                                    // are the lookup result for ModifyUser.
                                    joborder_shortlist_detail_Invoice jsdInvoice = new joborder_shortlist_detail_Invoice
                                    {
                                        joborder = int.Parse(dvKeyProject_LY[0]["PID"].ToString()),
                                        invoiceAmount = Convert.ToSingle(dvKeyProject_LY[0]["ProjectMoney"]),
                                        invalidReason = string.Empty,
                                        clientContract = string.Empty,
                                        jobsubmission = int.Parse(drNote["ID"].ToString()),
                                        candidate = int.Parse(dvKeyProject_LY[0]["ResumeID"].ToString()),
                                        id = int.Parse(drNote["ID"].ToString()),
                                        note = "",
                                        paymentReceivedDate = string.Empty,
                                        type = "RevenueAllocation",
                                        dateAdded =GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                        finance = null,
                                        user = new joborder_shortlist_detail_user { id = int.Parse(drNote["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()) },
                                        sentDate = string.Empty,
                                        active = true,
                                        paymentReceived = 0,
                                        lastUpdateDate =drNote["ModifyDate"].ToString(),
                                        client = 1,
                                        receiver = string.Empty,
                                        estimatepaymentReceivedDate = string.Empty,
                                        feeCharge = 100 
                                    };
                                    details.Add(jsdInvoice);

                                    p.candidateStatus = "分配业绩";
                                    p.candidateType = "RevenueAllocation";
                                }
                            }
                            else if (drNote["Type"].ToString() == "Invoice")
                            {
                              //申请发票
                            strsql = "select * from KeyCusHT_Pay where ID=" + drNote["FID"].ToString() ;
                                DataView dvKeyCusHT_Pay = _da.ExecuteWithQuery(strsql).Tables[0].DefaultView; 
                               
                                // Without a KeyCusHT_Pay row the note adds no detail and leaves
                                // the status unchanged.
                                if (dvKeyCusHT_Pay.Count > 0)
                                {

                                    // id is the KeyCusHT_Pay id and jobsubmission the note ID;
                                    // PlanMoney stays as raw text rather than a number.
                                    joborder_shortlist_detail_Invoice_new itemNote = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(dvKeyCusHT_Pay[0]["id"].ToString()),
                                        joborder = int.Parse(dvKeyCusHT_Pay[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(drNote["ID"].ToString()),
                                        candidate = int.Parse(dvKeyCusHT_Pay[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),

                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(dvKeyCusHT_Pay[0],true,true,true),
                                        PlanMoney = dvKeyCusHT_Pay[0]["PlanMoney"].ToString(),
                                        user = new joborder_shortlist_detail_user { id = int.Parse(drNote["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()) }

                                    };
                                    details.Add(itemNote);
                                    p.candidateStatus = "申请发票";
                                    p.candidateType = "Invoice";
                                }
                            }


                            else if (drNote["Type"].ToString() == "Reject")
                            {
                                //淘汰
                                joborder_shortlist_detail_Reject item = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(drNote["ID"].ToString()),

                                    joborder = int.Parse(dr["PID"].ToString()),
                                    jobsubmission = int.Parse(dr["ID"].ToString()),
                                    candidate = int.Parse(dr["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    rejectText = drNote["NoteContent"].ToString(),
                                    rejectValue =drNote["NoteType"].ToString(),
                                    note =drNote["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user { id = int.Parse(drNote["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);

                                // The status is the reject text itself, so an empty NoteContent
                                // leaves candidateStatus empty.
                                p.candidateStatus = drNote["NoteContent"].ToString();
                                p.candidateType = "Reject";

                                // The local status becomes "999" only when MatchFlag is "1" and
                                // Status is "90". This changes only what GetCurrentStatus receives
                                // at the end, not the stored Status.
                                if (dr["MatchFlag"].ToString() == "1")
                                {
                                    if (StatusTemp == "90")
                                    {
                                        StatusTemp= "999";
                                    }
                                }
                            }
                            else
                            {
                                // Any Type not handled above, including a null Type read as "",
                                // becomes a generic Shortlist detail, and its raw Type text
                                // becomes the status. This is where the "Shortlist" and "New
                                // Shortlist" values tested in the Note branch and after the loop
                                // come from.
                                joborder_shortlist_detail_Shortlist item = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(drNote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drNote["ModifyDate"].ToString()),
                                    type = drNote["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user { englishName = p.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(drNote["ModifyUser"].ToString()), id = int.Parse(drNote["ModifyUser"].ToString()) }
                                };
                                details.Add(item);

                                p.candidateStatus = drNote["Type"].ToString();
                                p.candidateType = "Shortlist";
                            }
                        }
                        catch (Exception ex) { }
                    }

                    // details holds one entry per note that got through, in id order. Skipped
                    // LYRevenueAllocation notes, notes whose lookup row was missing and notes that
                    // threw are absent.
                    p.detail = details;
                    // active is the string "true" on every returned shortlist, independent of each
                    // note's own active flag.
                    p.active = "true";
                    
                    // p.user is parsed from LastA0188. A null there throws after the details are
                    // attached, which leaves currentStatus, id and background unset.
                    p.user = int.Parse(dr["LastA0188"].ToString());

                    // GetCurrentStatus receives the possibly remapped local status, so a matched
                    // Reject with Status "90" arrives as "999".
                    p.currentStatus = GetCurrentStatus(StatusTemp);                  

                    p.id = int.Parse(dr["ID"].ToString());

                    p.background = dr["background"].ToString();

                    // Only the exact forms "Shortlist" and "New Shortlist" are renamed here.
                    // Statuses a Note already rewrote to "加入项目 ..." keep their suffix, and the
                    // rename happens after the replay, so the Note matching above still saw the
                    // raw forms.
                    if (p.candidateStatus == "Shortlist" || p.candidateStatus == "New Shortlist")
                    {
                        p.candidateStatus = "加入项目";
                    }

                }
                catch (Exception ex) { }
            }



            // p is returned in every case past the PRID check, whether fully built, partly built
            // or untouched.
            return p;


        }
    }
}
