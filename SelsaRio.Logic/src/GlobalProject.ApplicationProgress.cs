/*
 * Builds the progress view of one candidate's application to a job order from the KeyProjectResume
 * row with the given ID. The row is joined to its project and customer. Then each KeyProjectPRNote
 * for the same project and resume is replayed in ascending id order, and each note becomes a typed
 * detail entry, with offer, payment or invoice rows loaded for some types. One TDataAccess
 * instance serves all queries. Processed notes overwrite candidateStatus and candidateType, and a
 * Note entry refines the status left by the note before it. Exceptions are swallowed per note and
 * per row, so bad data shortens the result instead of failing the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

using LsDataAccess;
namespace SelsaRio.Logic
{
    /// <summary>
    /// GlobalProject:Model Logic 业务逻辑
    /// </summary>
    internal partial class GlobalProject
    {
        /// <summary>
        /// 申请中列表-获取单条申请记录及其进展
        /// </summary>
        /// <param name="PRID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static joborder_shortlist GetOneShortListByPRID1(string PRID,int UserID)
        {
            // One data-access object serves the application query, the notes query and every
            // per-note lookup below, and the sql variable is reused for each statement in turn.
            LsDataAccess.TDataAccess cs = new LsDataAccess.TDataAccess();
            string sql = "";
            // status holds the raw KeyProjectResume.Status text. Only the Reject branch changes
            // it, and it becomes currentStatus after all notes are processed.
            string status = "";
            long prid;
            // A PRID that does not parse leaves prid at 0, so the query below runs with ID=0
            // instead of throwing. The SQL text is built from the parsed long, not from the PRID
            // string.
            long.TryParse(PRID, out prid);
            // Joins the application row to its project (pname) and to that project's customer
            // (cname, cid). Because the joins are inner joins, an application whose project or
            // customer row is absent yields no rows, and the method returns the empty object
            // created next.
            sql = "select isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyproject.pname,keycustomer.cname,keycustomer.id cid, keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate from KeyProjectResume inner join keyproject on keyprojectresume.pid=keyproject.id inner join keycustomer on keyproject.pcustomer=keycustomer.id where KeyProjectResume.ID=" + prid.ToString();
            DataView dv = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // p is created before the loop and returned even when no row matches, so callers get
            // an object with default field values rather than null.
            joborder_shortlist p = new joborder_shortlist();
            // Each matching row writes into the same p. With more than one row, later rows
            // overwrite the fields, and candidateStatus carries over between rows because nothing
            // resets it.
            foreach (DataRowView dr in dv)
            {
                // Any exception while handling this row is swallowed. p keeps whatever fields were
                // assigned before the failure, and later assignments are skipped.
                try
                {
                    joborder_shortlist_joborder jso = new joborder_shortlist_joborder();
                    // pid and cid go through int.Parse, so a value that is not a valid int
                    // abandons the whole application row through the outer catch.
                    jso.id = int.Parse(dr["pid"].ToString());
                    jso.jobTitle = (dr["pname"].ToString());

                    joborder_shortlist_joborder_client js = new joborder_shortlist_joborder_client();
                    js.id = int.Parse(dr["cid"].ToString());
                    js.name = (dr["cname"].ToString());
                    // The client summary is tagged with the fixed type "client" and attached to
                    // the job order before the job order is attached to p.
                    js.type = "client";
                    jso.client = js;


                    p.joborder = jso;
                    status = dr["Status"].ToString();
                    // lastUpdate holds the display name resolved from the LastA0188 user code. It
                    // is reused below as the englishName of most detail users, and as both names
                    // for PMCheck entries.
                    p.lastUpdate = GlobalView.GetChineseA0101byA0188(dr["LastA0188"].ToString());
                    // dateAdded keeps the raw LastDate text without formatting, unlike the detail
                    // entries, which mostly go through FormatDateToYYYYMMDDHHMM.
                    p.dateAdded = dr["LastDate"].ToString();
                    // The candidate summary is loaded separately with the caller's UserID passed
                    // through. RID must parse as an int or the rest of this row is abandoned.
                    p.candidate = GlobalCandidate.GetBasicCandidateByID(int.Parse(dr["RID"].ToString()),UserID);
                    p.lastUpdateDate = dr["lastUpdateDate"].ToString();
                    // The formatted text is produced only for a non-null, non-empty value;
                    // otherwise it is the empty string. lastUpdateDate itself keeps the raw text,
                    // which is empty for DBNull.
                    if (!Convert.IsDBNull(dr["lastUpdateDate"]) && dr["lastUpdateDate"] != null && dr["lastUpdateDate"].ToString() != "")
                    {
                        p.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(dr["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        p.lastUpdateDateFormatText = "";
                    }
                    
                    // ls collects one detail object per note that builds without error, in note id
                    // order. After the loop it becomes p.detail.
                    List<i_joborder_shortlist_detail> ls = new List<i_joborder_shortlist_detail>();
                    // Notes are matched by project (PID) and resume (RID) taken from the
                    // application row, not by the application ID. They are ordered by id, so later
                    // notes are processed last and win the status assignments. The isnull defaults
                    // keep most columns non-null: ModifyDate falls back to the server time and
                    // active defaults to 1.
                    sql = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID=" + dr["PID"].ToString() + " and RID=" + dr["RID"].ToString() + " order by KeyProjectPRNote.id ";
                    DataView dvnote = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    foreach (DataRowView drnote in dvnote)
                    {
                        // Each note is processed in its own try block. If building a detail
                        // throws, that note is skipped and the loop goes on. If the failure comes
                        // after ls.Add, the entry stays in the list but the status update is cut
                        // short.
                        try
                        {
                            // LYRevenueAllocation notes are left out entirely: they add no detail
                            // entry and cause no status change.
                            if (drnote["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue;
                            }
                            // Only an active value of exactly "0" marks the note inactive. The
                            // isnull default of 1 keeps notes that have no value active.
                            bool active = true;
                            if (drnote["active"].ToString() == "0")
                            {
                                active = false;
                            }
                            //如果是面试
                            if (drnote["Type"].ToString() == "ClientInterview")
                            {
                                // final is 1 only when NoteStatus is exactly "Final". The same
                                // test is repeated below to extend the status text.
                                int final = 0;
                                if (!Convert.IsDBNull(drnote["NoteStatus"]) && drnote["NoteStatus"] != null && drnote["NoteStatus"].ToString() == "Final")
                                {
                                    final = 1;//终试
                                }
                                string feedback1 = "";
                                // Feedback, contact date and address come from InterviewRemark,
                                // NoteDate and NoteContent. InterviewRemark has no isnull default,
                                // so a NULL there yields an empty string through the DBNull check.
                                if (!Convert.IsDBNull(drnote["InterviewRemark"]) && drnote["InterviewRemark"] != null )
                                {
                                    feedback1 = (drnote["InterviewRemark"].ToString());
                                }
                                string contact1 = "";
                                if (!Convert.IsDBNull(drnote["NoteDate"]) && drnote["NoteDate"] != null)
                                {
                                    contact1 = (drnote["NoteDate"].ToString());
                                }
                                string address = "";
                                if (!Convert.IsDBNull(drnote["NoteContent"]) && drnote["NoteContent"] != null)
                                {
                                    address = (drnote["NoteContent"].ToString());
                                }
                                // Interviewer, round and delta come from isnull columns defaulting
                                // to 0, so their int.Parse calls get numeric text for NULLs.
                                // dateAdded is formatted, while date keeps the raw interviewdate
                                // text.
                                joborder_shortlist_detail_ClientInterview jo = new joborder_shortlist_detail_ClientInterview
                                {
                                    jobsubmission = int.Parse(drnote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    type = drnote["Type"].ToString(),
                                    customInterviewer = drnote["customInterviewer"].ToString(),
                                    active = active,
                                    interviewer = int.Parse(drnote["interviewer"].ToString()),
                                    round = int.Parse(drnote["interviewround"].ToString()),
                                    date = drnote["interviewdate"].ToString(),
                                    delta = int.Parse(drnote["interviewdelta"].ToString()),
                                    id = int.Parse(drnote["ID"].ToString()),
                                    note = (drnote["Remark"].ToString()),
                                    InterviewStatus = (drnote["InterviewStatus"].ToString()),
                                    final = final,
                                    kpiuser = int.Parse(drnote["ModifyUser"].ToString()),
                                    feedback = feedback1,
                                    contact = contact1,
                                    address = address,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = p.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                // The entry is added before the status text is built, so a failure
                                // in the status steps still keeps the entry in the list.
                                ls.Add(jo);
                                //接口横1
                                if (!active)
                                {
                                    // The status text is built in steps: the round number from
                                    // interviewround, wrapped in the 作废 prefix when the note is
                                    // inactive, then " 终试" for a final interview, then the
                                    // formatted interview status. For example, round 2, active,
                                    // NoteStatus Final and InterviewStatus s gives "客户面试:第2轮 终试 "
                                    // followed by InterviewStatusFormat(s).
                                    p.candidateStatus = "作废(客户面试:第" + drnote["interviewround"].ToString() + "轮)";
                                }
                                else {
                                    p.candidateStatus = "客户面试:第" + drnote["interviewround"].ToString() + "轮";
                                }
                                if (!Convert.IsDBNull(drnote["NoteStatus"]) && drnote["NoteStatus"] != null && drnote["NoteStatus"].ToString() == "Final")
                                {
                                    p.candidateStatus = p.candidateStatus + " 终试";
                                }
                                //添加面试情况
                                if (!Convert.IsDBNull(drnote["InterviewStatus"]) && drnote["InterviewStatus"] != null && drnote["InterviewStatus"].ToString().Trim()!="")
                                {
                                    p.candidateStatus = p.candidateStatus + " " + InterviewStatusFormat(drnote["InterviewStatus"].ToString());
                                }
                                // candidateType is ClientInterview even for a voided round, so
                                // only the status text shows that the interview was voided.
                                p.candidateType = "ClientInterview";
                            }
                            else if (drnote["Type"].ToString() == "Note")
                            {
                                // A Note entry carries its NoteContent as a single item. Its
                                // category and status each pair the raw code with the display
                                // value looked up through GlobalView.
                                List<joborder_shortlist_detail_Note_item> ls2 = new List<joborder_shortlist_detail_Note_item>();
                                joborder_shortlist_detail_Note_item jo2 = new joborder_shortlist_detail_Note_item();

                                jo2.value = drnote["NoteContent"].ToString();
                                ls2.Add(jo2);

                                joborder_shortlist_detail_Note jo = new joborder_shortlist_detail_Note
                                {
                                    jobsubmission = drnote["ID"].ToString(),
                                    category = new Option
                                    {
                                        code = drnote["NoteType"].ToString(),
                                        value = GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), ""),
                                        type = drnote["NoteType"].ToString()
                                    },
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    date = drnote["NoteDate"].ToString(),
                                    type = drnote["Type"].ToString(),
                                    status = new Option
                                    {
                                        code = drnote["NoteStatus"].ToString(),
                                        value = GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString()),
                                        type = "jobsubmission_status"
                                    },
                                    items = ls2,
                                    id = drnote["ID"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName=p.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                // As in the interview branch, the entry is stored before the
                                // status refinement runs.
                                ls.Add(jo);
                                //接口横2
                                string nstatus = "";
                                // nstatus becomes " 终试" when the current status text contains that
                                // marker after its first character.
                                if (p.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    nstatus = " 终试";
                                }
                                // A Note does not set a status of its own; it refines the status
                                // left by the previous note. Only exact matches of the listed
                                // texts are refined, so any other current text, such as a voided
                                // interview or an offer status, stays unchanged. For each match,
                                // the base text is kept and followed by the NoteStatus display
                                // value, or by the NoteType category value when NoteStatus is
                                // empty.
                                if (p.candidateStatus == ("Shortlist") || p.candidateStatus == ("New Shortlist"))
                                {
                                    // For the Shortlist texts, the status becomes the 加入项目 prefix
                                    // plus the NoteStatus display value. When NoteStatus is empty,
                                    // it uses the NoteType category value, looked up with 加入项目 as
                                    // the second argument.
                                    if (drnote["NoteStatus"].ToString() != "")//New Shortlist
                                    {
                                        p.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(),"加入项目");
                                    }
                                    // Each refined branch also sets candidateType to match its
                                    // base text: Shortlist, CVSent or ClientInterview.
                                    p.candidateType = "Shortlist";
                                }

                                else if (p.candidateStatus == ("推荐给客户"))
                                {
                                    // An unsuffixed CVSent status is refined the same way, with
                                    // 推荐给客户 passed as the category lookup's second argument.
                                    if (drnote["NoteStatus"].ToString() != "")//New Shortlist
                                    {
                                        p.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "推荐给客户");
                                    }
                                    p.candidateType = "CVSent";
                                }
                                else if (p.candidateStatus == ("客户面试:第1轮"))
                                {
                                    // Rounds 1 to 6 are each matched separately with the same
                                    // pattern. A seventh or later round, or round text carrying
                                    // extra suffixes, is not refined by a Note.
                                    if (drnote["NoteStatus"].ToString() != "")//New Shortlist
                                    {
                                        p.candidateStatus = "客户面试:第1轮" + nstatus + " " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第1轮" + nstatus + " " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "客户面试");
                                    }
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == ("客户面试:第2轮"))
                                {
                                    if (drnote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第2轮" + nstatus + " " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第2轮" + nstatus + " " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "客户面试");
                                    }
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == ("客户面试:第3轮"))
                                {
                                    if (drnote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第3轮" + nstatus + " " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第3轮" + nstatus + " " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "客户面试");
                                    }
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == ("客户面试:第4轮"))
                                {
                                    if (drnote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第4轮" + nstatus + " " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第4轮" + nstatus + " " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "客户面试");
                                    }
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == ("客户面试:第5轮"))
                                {
                                    if (drnote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第5轮" + nstatus + " " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第5轮" + nstatus + " " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "客户面试");
                                    }
                                    p.candidateType = "ClientInterview";
                                }
                                else if (p.candidateStatus == ("客户面试:第6轮"))
                                {
                                    if (drnote["NoteStatus"].ToString() != "")
                                    {
                                        p.candidateStatus = "客户面试:第6轮" + nstatus + " " + GlobalView.Getjobsubmission_statusValue(drnote["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        p.candidateStatus = "客户面试:第6轮" + nstatus + " " + GlobalView.Getjobsubmission_note_categoryValue(drnote["NoteType"].ToString(), "客户面试");
                                    }
                                    p.candidateType = "ClientInterview";
                                }
                            }
                            else if (drnote["Type"].ToString() == "OfferSign")
                            {
                                // An OfferSign note points through FID at a KeyProject_LY row. Its
                                // item lines are read from KeyProjectLYItem using the same id.
                                sql = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + drnote["FID"].ToString();
                                DataView drv = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;

                                sql = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + drnote["FID"].ToString();
                                DataView details = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                // Without the offer row, nothing is added and the status stays as
                                // it was, even if item lines exist.
                                if (drv.Count > 0)
                                {
                                    List<lyitem> ls3 = new List<lyitem>();
                                    foreach (DataRowView dr3 in details)
                                    {
                                        lyitem jo3 = new lyitem();
                                        jo3.item = (dr3["item"].ToString());
                                        // The amount and num values must parse as whole numbers
                                        // (total is rounded). If either fails to parse, the exception
                                        // drops the whole OfferSign note.
                                        jo3.amount = int.Parse(dr3["amount"].ToString());
                                        jo3.num = int.Parse(dr3["num"].ToString());
                                        jo3.total = Convert.ToInt32(dr3["total"]);
                                        jo3.note = (dr3["note"].ToString());
                                        ls3.Add(jo3);
                                    }

                                    // annualSalary and fee go through Convert.ToInt32, which
                                    // rounds fractional values and throws on DBNull. YearMoney has
                                    // no isnull default, so an offer without it loses this note.
                                    // Sign and onboard dates drop a trailing midnight time written
                                    // as " 0:00:00" or " 00:00:00", while other times stay. id is
                                    // the offer row's id, while jobsubmission is the note's ID.
                                    joborder_shortlist_detail_OfferSign jo = new joborder_shortlist_detail_OfferSign
                                    {
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                        salaryStructure = (drv[0]["Remark"].ToString()),
                                        jobsubmission = int.Parse(drnote["ID"].ToString()),
                                        annualSalary = Convert.ToInt32(drv[0]["YearMoney"]),
                                        signDate = drv[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = drv[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = drnote["Type"].ToString(),
                                        id = int.Parse(drv[0]["id"].ToString()),
                                        active = active,
                                        statusly = (drnote["NoteStatus"].ToString()),
                                        details = ls3,
                                        fee = Convert.ToInt32(drv[0]["ProjectMoney"]),//客户收费
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drnote["NoteStatus"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            chineseName = GlobalView.GetChineseA0101byA0188(drv[0]["LastUser"].ToString()),
                                            id = int.Parse(drv[0]["LastUser"].ToString())
                                        }
                                    };
                                    ls.Add(jo);
                                    //接口横3
                                    p.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(drnote["NoteStatus"].ToString());
                                    if (drv[0]["PayFlag"].ToString() != "")//有业绩分配的多一个标识
                                    {
                                        p.candidateStatus += " 业绩分配";
                                    }
                                    p.candidateType = "OfferSign";
                                }
                            }
                            else if (drnote["Type"].ToString() == "OfferAssign")
                            {
                                // An OfferAssign note reads a KeyLY_Pay1 row by FID, with
                                // AssignMoney and PayStep defaulting to 0.
                                sql = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + drnote["FID"].ToString();
                                DataView drv = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                if (drv.Count > 0)
                                {
                                    // Unlike most entries, jobsubmission here is the note's FID
                                    // rather than its ID, and AssignID repeats the KeyLY_Pay1 id.
                                    joborder_shortlist_detail_OfferAssign jo = new joborder_shortlist_detail_OfferAssign
                                    {
                                        AssignID = int.Parse(drv[0]["ID"].ToString()),
                                        jobsubmission = int.Parse(drnote["FID"].ToString()),
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                        type = drnote["Type"].ToString(),
                                        id = int.Parse(drnote["ID"].ToString()),
                                        AssignMoney = float.Parse(drv[0]["AssignMoney"].ToString()),
                                        PayStep = int.Parse(drv[0]["PayStep"].ToString()),

                                        user = new joborder_shortlist_detail_user
                                        {
                                            englishName = p.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                            id = int.Parse(drnote["ModifyUser"].ToString())
                                        }
                                    };
                                    ls.Add(jo);
                                    // PayStep values 0 through 8 each replace the generic text
                                    // with a specific stage. The checks exclude each other, and
                                    // any other value keeps plain 业绩分配. For example, PayStep 3
                                    // gives "业绩分配 已到款".
                                    p.candidateStatus = "业绩分配";
                                    if (drv[0]["PayStep"].ToString() == "0") { p.candidateStatus = "业绩分配 未通知开票"; }
                                    if (drv[0]["PayStep"].ToString() == "1") { p.candidateStatus = "业绩分配 申请发票"; }
                                    if (drv[0]["PayStep"].ToString() == "2") { p.candidateStatus = "业绩分配 已开发票"; }
                                    if (drv[0]["PayStep"].ToString() == "3") { p.candidateStatus = "业绩分配 已到款"; }
                                    if (drv[0]["PayStep"].ToString() == "4") { p.candidateStatus = "业绩分配 提成分配"; }
                                    if (drv[0]["PayStep"].ToString() == "5") { p.candidateStatus = "业绩分配 已发放"; }
                                    if (drv[0]["PayStep"].ToString() == "6") { p.candidateStatus = "业绩分配 退回发票"; }
                                    if (drv[0]["PayStep"].ToString() == "7") { p.candidateStatus = "业绩分配 退款发票"; }
                                    if (drv[0]["PayStep"].ToString() == "8") { p.candidateStatus = "业绩分配 审批驳回"; }

                                    p.candidateType = "OfferAssign";
                                }

                            }
                            else if (drnote["Type"].ToString() == "RecommendC")
                            {
                                // RecommendC keeps the raw ModifyDate text for dateAdded instead
                                // of formatting it, and takes its note from Remark.
                                joborder_shortlist_detail_CVSent jo = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drnote["ID"].ToString()),
                                    dateAdded = drnote["ModifyDate"].ToString(),
                                    type = drnote["Type"].ToString(),
                                    id = int.Parse(drnote["ID"].ToString()),
                                    note = drnote["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = p.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                ls.Add(jo);
                                p.candidateStatus = "推荐给顾问";
                                p.candidateType = "RecommendC";
                            }
                            else if (drnote["Type"].ToString() == "CVSent")
                            {
                                // CVSent takes its note from NoteContent. A non-empty NoteStatus
                                // is appended to the status as raw text, without a display lookup.
                                joborder_shortlist_detail_CVSent jo = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drnote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    type = drnote["Type"].ToString(),
                                    id = int.Parse(drnote["ID"].ToString()),
                                    note = drnote["NoteContent"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = p.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                ls.Add(jo);
                                p.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(drnote["NoteStatus"]) && drnote["NoteStatus"] != null && drnote["NoteStatus"].ToString() != "")
                                {
                                    p.candidateStatus = "推荐给客户 " + drnote["NoteStatus"].ToString();
                                }
                                p.candidateType = "CVSent";
                            }
                            else if (drnote["Type"].ToString() == "PMCheck")
                            {
                                // PMCheck shows p.lastUpdate, the application's last updater, as
                                // both names, while the user id still comes from the note's
                                // ModifyUser.
                                joborder_shortlist_detail_CVSent jo = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(drnote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    type = drnote["Type"].ToString(),
                                    id = int.Parse(drnote["ID"].ToString()),
                                    note = drnote["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = p.lastUpdate,
                                        chineseName = p.lastUpdate,
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                ls.Add(jo);
                                p.candidateStatus = "PM审核通过";
                                p.candidateType = "PMCheck";
                            }
                            else if (drnote["Type"].ToString() == "Onboard")
                            {
                                // The isnull defaults fill missing onboarding and probation dates
                                // with the current server time. A missing KeyProject_LY row
                                // leaves both dates empty.
                                sql = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2 from KeyProject_LY where ID=" + drnote["FID"].ToString();
                                DataView onboard = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                string feedback = "";
                                // The feedback comes from Remark and stays empty for DBNull.
                                if (!Convert.IsDBNull(drnote["Remark"]) && drnote["Remark"] != null)
                                {
                                    feedback = (drnote["Remark"].ToString());
                                }
                                // notestatus and the status text both map NoteStatus through
                                // BMKeyProjectResumeStatusBMToMC. onboardDate and probationDate
                                // drop a trailing midnight time the same way the offer dates do.
                                joborder_shortlist_detail_Onboard jo = new joborder_shortlist_detail_Onboard
                                {
                                    probationDate = onboard.Count > 0 ? onboard[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "") : "",
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    onboardDate = onboard.Count > 0 ? onboard[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "") : "",
                                    type = "Onboard",
                                    id = int.Parse(drnote["ID"].ToString()),
                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(drnote["NoteStatus"].ToString()),
                                    note = feedback,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = p.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                ls.Add(jo);
                                p.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(drnote["NoteStatus"].ToString());
                                p.candidateType = "Onboard";
                            }
                            //增加业绩分配和发票申请状态显示
                            else if (drnote["Type"].ToString() == "RevenueAllocation")
                            {
                                // A RevenueAllocation note reaches the offer row indirectly: FID
                                // names a keyly_pay row, and its lyid selects the keyproject_ly
                                // row. PID, ResumeID and ProjectMoney are then read by name from
                                // that row.
                                sql = "select * from keyproject_ly where id in (select lyid from keyly_pay where id=" + drnote["FID"].ToString() + ")";
                                DataView ldv = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                // With no matching offer row, the note adds no entry and leaves
                                // the status unchanged.
                                if (ldv.Count > 0)
                                {
                                    // Only the job order, candidate, amount and dates come from
                                    // data. client, feeCharge, active and paymentReceived are
                                    // fixed values, the text fields are empty, and englishName
                                    // repeats the Chinese name lookup.
                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice jo = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice
                                    {
                                        joborder = int.Parse(ldv[0]["PID"].ToString()),
                                        invoiceAmount = Convert.ToSingle(ldv[0]["ProjectMoney"]),
                                        invalidReason = string.Empty,
                                        clientContract = string.Empty,
                                        jobsubmission = int.Parse(drnote["ID"].ToString()),
                                        candidate = int.Parse(ldv[0]["ResumeID"].ToString()),
                                        id = int.Parse(drnote["ID"].ToString()),
                                        note = "",
                                        paymentReceivedDate = string.Empty,
                                        type = "RevenueAllocation",
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                        finance = null,
                                        user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(drnote["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString())
                                        },
                                        
                                        sentDate = string.Empty,
                                        active = true,
                                        paymentReceived = 0,
                                         lastUpdateDate=drnote["ModifyDate"].ToString(),
                                        client=1, 
                                        receiver=string.Empty,
                                        estimatepaymentReceivedDate=string.Empty,
                                        feeCharge=100

                                    };
                                    ls.Add(jo);
                                    p.candidateStatus = "分配业绩";
                                    p.candidateType = "RevenueAllocation";
                                }
                            }
                            else if (drnote["Type"].ToString() == "Invoice")
                            {
                                // An Invoice note reads a KeyCusHT_Pay row by FID. The whole row
                                // goes to GlobalInvoice.GetInvoiceByDataRowView, and PlanMoney is
                                // kept as text.
                                sql = "select * from KeyCusHT_Pay where ID=" + drnote["FID"].ToString();
                                DataView ldv = cs.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                if (ldv.Count > 0)
                                {
                                    // The entry's id is the payment row's ID, and jobsubmission is
                                    // the note's ID.
                                    joborder_shortlist_detail_Invoice_new jo = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(ldv[0]["ID"].ToString()),
                                        joborder = int.Parse(ldv[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(drnote["ID"].ToString()),
                                        candidate = int.Parse(ldv[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(ldv[0],true,true,true),
                                        PlanMoney=ldv[0]["PlanMoney"].ToString(),
                                        user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user
                                        {
                                             id = int.Parse(drnote["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString())
                                        }
                                    };
                                    ls.Add(jo);
                                    p.candidateStatus = "申请发票";
                                    p.candidateType = "Invoice";
                                }
                            }
                            else if (drnote["Type"].ToString() == "Reject")
                            {
                                // Reject entries take joborder, jobsubmission and candidate from
                                // the application row (PID, ID, RID) rather than from the note.
                                // NoteType is the reject code and NoteContent its text, and that
                                // text also becomes the status.
                                joborder_shortlist_detail_Reject jo = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(drnote["ID"].ToString()),
                                    joborder = int.Parse(dr["PID"].ToString()),
                                    jobsubmission = int.Parse(dr["ID"].ToString()),
                                    candidate = int.Parse(dr["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    rejectText = drnote["NoteContent"].ToString(),
                                    rejectValue = drnote["NoteType"].ToString(),
                                    note = drnote["Remark"].ToString(),
                                    user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user
                                    {
                                        id = int.Parse(drnote["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString())
                                    }
                                };
                                ls.Add(jo);
                                p.candidateStatus = drnote["NoteContent"].ToString();
                                p.candidateType = "Reject";
                                //部份匹配不合格需要转换最后一次状态
                                if (dr["MatchFlag"].ToString() == "1" && status == "90")//部分合格
                                {
                                    // When the application has MatchFlag 1 and its stored Status
                                    // is "90", a Reject note switches the local status to "999",
                                    // so GetCurrentStatus receives that code instead. Later Reject
                                    // notes leave it as is, because status is no longer "90".
                                    status = "999"; 
                                }
                       
                            }
                            else
                            {
                                // Any other note type lands here as a plain Shortlist entry whose
                                // status is the raw Type text. Later Note entries and the rename
                                // after the loop test for the Shortlist and New Shortlist values.
                                joborder_shortlist_detail_Shortlist jo = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(drnote["ID"].ToString()),
                                    dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(drnote["ModifyDate"].ToString()),
                                    type = drnote["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = p.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(drnote["ModifyUser"].ToString()),
                                        id = int.Parse(drnote["ModifyUser"].ToString())
                                    }
                                };
                                ls.Add(jo);
                                p.candidateStatus = drnote["Type"].ToString();
                                p.candidateType = "Shortlist";
                            }
                        }
                        catch (Exception)
                        {

                        } 
                    }
                    // p.detail gets the list even when every note failed, in which case the list
                    // is empty.
                    p.detail = ls;
                    // active is the fixed string "true", whatever the notes' own active flags say.
                    p.active = ("true");
                    // user needs LastA0188 to parse as an int. A failure here skips currentStatus,
                    // id and background but keeps the fields set earlier.
                    p.user = (int.Parse(dr["LastA0188"].ToString()));
                    // currentStatus comes from the stored Status, or from 999 after the Reject
                    // rule, not from the status text the notes produced.
                    p.currentStatus = GetCurrentStatus(status);
                    p.id = (int.Parse(dr["ID"].ToString()));
                    p.background = dr["background"].ToString();
                    // A raw Shortlist or New Shortlist status that no later note replaced is shown
                    // as 加入项目.
                    if (p.candidateStatus == ("Shortlist") || p.candidateStatus == ("New Shortlist"))
                    {
                        p.candidateStatus = "加入项目";
                    }
                }
                catch (Exception)
                {

                }
              

            }

            // Returns p in whatever state the loops left it, including the default object when no
            // application row matched.
            return p;
        }
    
    }
}
