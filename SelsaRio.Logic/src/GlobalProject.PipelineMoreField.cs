/*
 * Builds one shortlist record, meaning a candidate attached to a project, for a single
 * KeyProjectResume row, with its project, client, candidate and full note history. The method
 * first runs a header query for that row and then a second query for its KeyProjectPRNote rows in
 * id order. For some note types it makes further lookups in offer, payment and invoice tables.
 * Each note becomes a typed detail entry, and the same loop rewrites candidateStatus and
 * candidateType as it goes, so the later notes decide the final values. The local status code
 * comes from the header row, may be changed by Reject notes, and is mapped through
 * GetCurrentStatus only after the loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LsDataAccess;
using log4net;
using SelsaRio.Core;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Drawing.Imaging;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using MailBee.Mime;
using MailBee.SmtpMail;
using System.Net.Sockets;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 项目相关
    /// </summary>
    internal partial class GlobalProject
    {

        /// <summary>
        /// 使用PRID 项目中的ID 获取list
        /// </summary>
        /// <param name="PRID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static SelsaRio.Entity.Basic.joborder_shortlistmorefield GetOneShortListByPRID2MoreField(string PRID, int UserID)
        {
            // One data-access object serves the header query and every per-note lookup below;
            // every query is sent as plain SQL text built by concatenation.
            TDataAccess LsDataAccess = new TDataAccess();

            // The sql variable is reused for the header query, the note query and each per-note
            // lookup, so each query overwrites the previous text.
            string sql = "";
            // Holds the raw Status code of the project-resume row across the whole note loop,
            // because a Reject note may change it before GetCurrentStatus reads it at the end.
            string status = "";

            int prid;
            // PRID must parse as a whole number; any other text returns a new, unfilled entity at
            // once, so the caller gets an object rather than null and no query runs.
            if (!int.TryParse(PRID, out prid))
            {
                return new SelsaRio.Entity.Basic.joborder_shortlistmorefield();
            }

            // The header query joins the project-resume row to its project and to that project's
            // customer. isnull gives text columns '' and money columns 0, and F1 falls back to
            // '0', so the parses below see "0" rather than an empty value for those columns.
            // Columns without isnull, such as pname, Status or LastA0188, can still come back
            // empty from DBNull.
            sql = "select isnull(KeyProject.F2,'') F2,isnull(KeyProject.F2BMList,'') F2BMList,isnull(KeyProject.education,'') education,isnull(KeyProject.annualSalaryFrom,0) annualSalaryFrom,isnull(KeyProject.annualSalaryEnd,0) annualSalaryEnd,isnull(KeyProject.basicsalaryFrom,0) basicsalaryFrom,isnull(KeyProject.basicsalaryEnd,0) basicsalaryEnd,isnull(KeyProject.F1,'0') F1,isnull(KeyProject.A0204,'') A0204,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyproject.pname,keycustomer.cname,keycustomer.id cid, keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,keyprojectresume.LastA0188,keyprojectresume.lastUpdateDate from KeyProjectResume inner join keyproject on keyprojectresume.pid=keyproject.id inner join keycustomer on keyproject.pcustomer=keycustomer.id where KeyProjectResume.ID=" + prid.ToString() + "";
            // Only the first table of the result is used, and its default view is walked row by
            // row.
            System.Data.DataView dv = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

            // A single entity is filled by the loop below. If the header query returns no row, the
            // entity is returned with its default values. If it returns several rows, each later
            // row overwrites what the earlier one set.
            SelsaRio.Entity.Basic.joborder_shortlistmorefield joborder_shortlist = new SelsaRio.Entity.Basic.joborder_shortlistmorefield();

            foreach (System.Data.DataRowView drv in dv)
            {
                // An exception while filling this row jumps to the empty catch at the end of the
                // loop. The fields assigned so far stay, and the rest is skipped, including the
                // note list and the final id.
                try
                {
                    //create joborder_shortlist_jobordermorefield
                    SelsaRio.Entity.Basic.joborder_shortlist_jobordermorefield joborder = new SelsaRio.Entity.Basic.joborder_shortlist_jobordermorefield();
                    // The project id is read from pid here and from PID on the next line; a
                    // DataRowView column lookup falls back to a case-insensitive match, so both
                    // names reach the same column.
                    joborder.id = int.Parse(drv["pid"].ToString());
                    joborder.jobTitle = drv["pname"].ToString();
                    // The project's user group comes from a separate GetProjectGroup call, made
                    // for each header row.
                    joborder.users = GlobalProject.GetProjectGroup(int.Parse(drv["PID"].ToString()));

                    //client
                    SelsaRio.Entity.Basic.joborder_shortlist_joborder_client client = new SelsaRio.Entity.Basic.joborder_shortlist_joborder_client();
                    client.id = int.Parse(drv["cid"].ToString());
                    client.name = drv["cname"].ToString();
                    // The client type is always the literal "client"; id and name come from the
                    // joined customer row.
                    client.type = "client";
                    joborder.client = client;

                    //industry
                    SelsaRio.Entity.Basic.joborder_function industry;
                    industry = new SelsaRio.Entity.Basic.joborder_function();
                    // F1 falls back to '0' in SQL, so a project with no industry gets id '0' and
                    // whatever name GetGlobalIndustryIntMC returns for '0'.
                    industry.id = drv["F1"].ToString();
                    industry.name = SelsaRio.Logic.GlobalView.GetGlobalIndustryIntMC(drv["F1"].ToString());
                    joborder.industry = industry;

                    //function
                    if (!Convert.IsDBNull(drv["A0204"]) && drv["A0204"] != null && drv["A0204"].ToString() != "")
                    {
                        //function
                        SelsaRio.Entity.Basic.joborder_function function;
                        // The function entry is created only when A0204 is non-empty; otherwise
                        // joborder.function keeps whatever value the entity starts with. The id is
                        // taken from the A0204 text, and the display name comes from
                        // GetGlobalFunctionMC.
                        function = new SelsaRio.Entity.Basic.joborder_function();
                        if (drv["A0204"].ToString().Trim() != "")
                        {
                            if (drv["A0204"].ToString().Length > 8)
                            {
                                function.id = (drv["A0204"].ToString()).ToString();
                            }
                            else
                            {
                                function.id = drv["A0204"].ToString();
                            }
                        }
                        else
                        {
                            function.id = drv["A0204"].ToString();
                        }
                        function.name = GlobalView.GetGlobalFunctionMC(drv["A0204"].ToString());
                        joborder.function = function;
                    }

                    //citybm
                    joborder.citybm = drv["F2"].ToString();

                    //citymc
                    joborder.citymc = drv["F2BMList"].ToString();

                    //education
                    joborder.education = drv["education"].ToString();

                    //annualSalaryFrom
                    joborder.annualSalaryFrom = int.Parse(drv["annualSalaryFrom"].ToString());

                    //annualSalaryEnd
                    joborder.annualSalaryEnd = int.Parse(drv["annualSalaryEnd"].ToString());

                    //basicSalaryFrom
                    if (drv["basicSalaryFrom"].ToString() != "0")
                    {
                        // isnull turns a missing basic salary into 0, and the != "0" test then
                        // leaves the property at its default instead of storing 0; the same rule
                        // applies to basicSalaryEnd below.
                        joborder.basicSalaryFrom = int.Parse(drv["basicSalaryFrom"].ToString());
                    }

                    //basicSalaryEnd
                    if (drv["basicSalaryEnd"].ToString() != "0")
                    {
                        joborder.basicSalaryEnd = int.Parse(drv["basicSalaryEnd"].ToString());
                    }

                    // The job order is attached only after all of its fields have been set, so an
                    // exception above leaves joborder_shortlist.joborder unset.
                    joborder_shortlist.joborder = joborder;
                    // Only the raw code is kept here; it is translated for display after the note
                    // loop.
                    status = drv["Status"].ToString();
                    // lastUpdate holds the name that GetChineseA0101byA0188 returns for LastA0188.
                    // Several note branches below reuse it as the englishName of a note's user,
                    // while chineseName is looked up from that note's own ModifyUser.
                    joborder_shortlist.lastUpdate = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(drv["LastA0188"].ToString());
                    // dateAdded keeps the raw LastDate text, without the FormatDateToYYYYMMDDHHMM
                    // formatting that note dates get.
                    joborder_shortlist.dateAdded = drv["LastDate"].ToString();
                    // The candidate is loaded by a separate call keyed by RID and attached as a
                    // whole object.
                    joborder_shortlist.candidate = GlobalCandidate.GetBasicCandidateByIDForQuickSearchMoreField(int.Parse(drv["RID"].ToString()));
                    joborder_shortlist.lastUpdateDate = drv["lastUpdateDate"].ToString();

                    //lastUpdateDateFormatText
                    if (!Convert.IsDBNull(drv["lastUpdateDate"]) && drv["lastUpdateDate"] != null && drv["lastUpdateDate"].ToString()!="")
                    {
                        // FormatA0117 runs only for a non-empty lastUpdateDate. A NULL column
                        // gives '' here, and also gives an empty string in the raw lastUpdateDate
                        // set just above, because DBNull converts to an empty string.
                        joborder_shortlist.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(drv["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        joborder_shortlist.lastUpdateDateFormatText = "";
                    }

                    //然后根据SQl查询 获取detail List
                    List<SelsaRio.Entity.Basic.i_joborder_shortlist_detail> detail_ilist = new List<i_joborder_shortlist_detail>();
                    // Notes for the same project (PID) and candidate (RID) are read in ascending
                    // id order. Since most branches overwrite candidateStatus and candidateType,
                    // the last note that sets them decides the final values. isnull supplies
                    // defaults such as active 1, interviewer 0 and ModifyDate getdate(), so
                    // missing values parse rather than fail; InterviewRemark and Flag have no
                    // default.
                    sql = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID=" + drv["PID"].ToString() + " and RID=" + drv["RID"].ToString() + " order by KeyProjectPRNote.id ";
                    DataView sub_dv = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    foreach (System.Data.DataRowView sub_drv in sub_dv)
                    {
                        // Each note is parsed inside its own try. A failure, such as an int.Parse
                        // on text that is not a number, skips the rest of that note. Any entry
                        // already added to detail_ilist stays, and the loop moves on to the next
                        // note.
                        try
                        {
                            // LYRevenueAllocation notes are skipped entirely: they add no detail
                            // entry and cause no status change.
                            if (sub_drv["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue;
                            }

                            // active falls back to 1 in SQL, so only an explicit 0 marks a note
                            // inactive; Tactive feeds the ClientInterview and OfferSign entries.
                            bool Tactive = true;
                            if (sub_drv["active"].ToString() == "0")
                            {
                                Tactive = false;

                            }
                            // The note's Type selects the branch. Each matched branch builds one
                            // detail entry, and most then overwrite candidateStatus and
                            // candidateType. Types that match no branch fall through to the final
                            // else.
                            if (sub_drv["Type"].ToString() == "ClientInterview")
                            {

                                #region ClientInterview

                                // final is 1 only when NoteStatus is exactly Final and 0 in every
                                // other case, including an empty status.
                                int fflag = 0;
                                if (!Convert.IsDBNull(sub_drv["NoteStatus"]) && sub_drv["NoteStatus"] != null && sub_drv["NoteStatus"].ToString() == "Final")
                                {
                                    fflag = 1;
                                }
                                string feedback = "";
                                // InterviewRemark is the only column read here that has no isnull,
                                // so a NULL leaves feedback empty. NoteDate and NoteContent
                                // already fall back to '' in SQL.
                                if (!Convert.IsDBNull(sub_drv["InterviewRemark"]) && sub_drv["InterviewRemark"] != null)
                                {
                                    feedback = sub_drv["InterviewRemark"].ToString();
                                }
                                string contact = "";
                                // The contact field is filled from NoteDate and the address field
                                // from NoteContent.
                                if (!Convert.IsDBNull(sub_drv["NoteDate"]) && sub_drv["NoteDate"] != null)
                                {
                                    contact = sub_drv["NoteDate"].ToString();
                                }
                                string address = "";
                                if (!Convert.IsDBNull(sub_drv["NoteContent"]) && sub_drv["NoteContent"] != null)
                                {
                                    address = sub_drv["NoteContent"].ToString();
                                }

                                SelsaRio.Entity.Basic.joborder_shortlist_detail_ClientInterview Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_ClientInterview();
                                Tdetail.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                // dateAdded is ModifyDate passed through FormatDateToYYYYMMDDHHMM;
                                // a NULL ModifyDate was already replaced by getdate() in SQL.
                                Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                Tdetail.type = sub_drv["Type"].ToString();
                                Tdetail.customInterviewer = sub_drv["customInterviewer"].ToString();
                                Tdetail.active = Tactive;
                                // interviewer, interviewround and interviewdelta fall back to 0 in
                                // SQL, so a missing value parses as 0 rather than throwing.
                                Tdetail.interviewer = int.Parse(sub_drv["interviewer"].ToString());
                                Tdetail.round = int.Parse(sub_drv["interviewround"].ToString());
                                Tdetail.date = sub_drv["interviewdate"].ToString();
                                Tdetail.delta = int.Parse(sub_drv["interviewdelta"].ToString());
                                Tdetail.id = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.note = sub_drv["Remark"].ToString();
                                Tdetail.InterviewStatus = sub_drv["InterviewStatus"].ToString();
                                Tdetail.final = fflag;
                                // kpiuser and user.id below both come from ModifyUser, which falls
                                // back to 0 when NULL.
                                Tdetail.kpiuser = int.Parse(sub_drv["ModifyUser"].ToString());
                                Tdetail.feedback = feedback;
                                Tdetail.contact = contact;
                                Tdetail.address = address;

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());

                                Tdetail.user = user;
                                detail_ilist.Add(Tdetail);

                                // The status is rebuilt from the round number. For example, an
                                // active note for round 2 gives 客户面试:第2轮, and an inactive one
                                // gives 作废(客户面试:第2轮). A Final note appends " 终试", and a non-blank
                                // InterviewStatus appends a space plus the text returned by
                                // InterviewStatusFormat.
                                if (!Tactive)
                                {
                                    joborder_shortlist.candidateStatus = "作废(客户面试:第" + sub_drv["interviewround"].ToString() + "轮)";
                                }
                                else
                                {
                                    joborder_shortlist.candidateStatus = "客户面试:第" + sub_drv["interviewround"].ToString() + "轮";
                                }
                                if (!Convert.IsDBNull(sub_drv["NoteStatus"]) && sub_drv["NoteStatus"] != null && sub_drv["NoteStatus"].ToString() == "Final")
                                {
                                    joborder_shortlist.candidateStatus = joborder_shortlist.candidateStatus + " 终试";
                                }
                                if (!Convert.IsDBNull(sub_drv["InterviewStatus"]) && sub_drv["InterviewStatus"] != null && sub_drv["InterviewStatus"].ToString().Trim() != "")
                                {
                                    joborder_shortlist.candidateStatus = joborder_shortlist.candidateStatus + " " + InterviewStatusFormat(sub_drv["InterviewStatus"].ToString());
                                }
                                // The type is ClientInterview for voided interviews as well as
                                // active ones.
                                joborder_shortlist.candidateType = "ClientInterview";

                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "Note")
                            {
                                #region Note

                                // A Note becomes one entry whose item list holds a single item
                                // with the NoteContent text.
                                List<SelsaRio.Entity.Basic.joborder_shortlist_detail_Note_item> TItemList = new List<SelsaRio.Entity.Basic.joborder_shortlist_detail_Note_item>();
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_Note_item Titem = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Note_item();
                                Titem.value = sub_drv["NoteContent"].ToString();
                                TItemList.Add(Titem);

                                SelsaRio.Entity.Basic.joborder_shortlist_detail_Note Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Note();
                                // Unlike most branches, jobsubmission and id are kept here as the
                                // note ID text and are not parsed.
                                Tdetail.jobsubmission = sub_drv["ID"].ToString();

                                //joborder_shortlist_detail_Note_category
                                SelsaRio.Entity.Option category = new SelsaRio.Entity.Option();
                                category.code = sub_drv["NoteType"].ToString();

                                // The category display value comes from
                                // Getjobsubmission_note_categoryValue with an empty second
                                // argument, while code and type both keep the raw NoteType.
                                category.value = GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "");

                                category.type = sub_drv["NoteType"].ToString();
                                Tdetail.category = category;

                                Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                Tdetail.date = sub_drv["NoteDate"].ToString();
                                Tdetail.type = sub_drv["Type"].ToString();

                                //joborder_shortlist_detail_Note_status
                                SelsaRio.Entity.Option status_o = new SelsaRio.Entity.Option();
                                // The status option keeps the raw NoteStatus as its code, the
                                // mapped text as its value and the literal jobsubmission_status as
                                // its type.
                                status_o.code = sub_drv["NoteStatus"].ToString();
                                status_o.value = GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                status_o.type = "jobsubmission_status";
                                Tdetail.status = status_o;

                                Tdetail.items = TItemList;
                                Tdetail.id = sub_drv["ID"].ToString();

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());

                                Tdetail.user = user;
                                detail_ilist.Add(Tdetail);

                                string aboutfinalStatus = "";

                                // IndexOf returns -1 when the marker is absent, so
                                // aboutfinalStatus becomes " 终试" only when the current status
                                // contains the marker after its first character.
                                if (joborder_shortlist.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    aboutfinalStatus = " 终试";
                                }

                                // A Note only refines a status set by an earlier note, and only
                                // when that status equals one of the exact strings tested here;
                                // any other status is left unchanged. The suffix is the mapped
                                // NoteStatus when one is present, otherwise the mapped NoteType
                                // with a fallback argument specific to the branch. For example,
                                // after a plain CVSent note the status is 推荐给客户, and a following
                                // Note with NoteStatus set yields 推荐给客户 plus the
                                // Getjobsubmission_statusValue text, with type CVSent.
                                if (joborder_shortlist.candidateStatus == "Shortlist" || joborder_shortlist.candidateStatus == "New Shortlist")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "加入项目");
                                    }
                                    // The Shortlist and New Shortlist statuses come from the
                                    // generic else branch, which copies the note Type into
                                    // candidateStatus.
                                    joborder_shortlist.candidateType = "Shortlist";
                                }
                                else if (joborder_shortlist.candidateStatus == "推荐给客户")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "推荐给客户");
                                    }
                                    joborder_shortlist.candidateType = "CVSent";
                                }
                                else if (joborder_shortlist.candidateStatus == "客户面试:第1轮")
                                {
                                    // Rounds 1 to 6 are matched one by one with the same pattern.
                                    // A status for round 7 or higher, a voided interview, or a
                                    // status that already carries a suffix matches none of them,
                                    // so it keeps its earlier value.
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第1轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第1轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "客户面试");
                                    }
                                    joborder_shortlist.candidateType = "ClientInterview";
                                }
                                else if (joborder_shortlist.candidateStatus == "客户面试:第2轮")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第2轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第2轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "客户面试");
                                    }
                                    joborder_shortlist.candidateType = "ClientInterview";
                                }
                                else if (joborder_shortlist.candidateStatus == "客户面试:第3轮")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第3轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第3轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "客户面试");
                                    }
                                    joborder_shortlist.candidateType = "ClientInterview";
                                }
                                else if (joborder_shortlist.candidateStatus == "客户面试:第4轮")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第4轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第4轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "客户面试");
                                    }
                                    joborder_shortlist.candidateType = "ClientInterview";
                                }
                                else if (joborder_shortlist.candidateStatus == "客户面试:第5轮")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第5轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第5轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "客户面试");
                                    }
                                    joborder_shortlist.candidateType = "ClientInterview";
                                }
                                else if (joborder_shortlist.candidateStatus == "客户面试:第6轮")
                                {
                                    if (sub_drv["NoteStatus"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第6轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_statusValue(sub_drv["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        joborder_shortlist.candidateStatus = "客户面试:第6轮" + aboutfinalStatus + " " + GlobalView.Getjobsubmission_note_categoryValue(sub_drv["NoteType"].ToString(), "客户面试");
                                    }
                                    joborder_shortlist.candidateType = "ClientInterview";
                                }

                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "OfferSign")
                            {
                                #region OfferSign

                                #region SQl

                                // The offer row is looked up by the note's FID in KeyProject_LY,
                                // and its fee lines by the same FID in KeyProjectLYItem. Both
                                // queries run before the existence check. Without an offer row the
                                // note adds no entry and the status stays as it was.
                                sql = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + sub_drv["FID"].ToString();

                                System.Data.DataView LY_subDataView = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                                sql = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + sub_drv["FID"].ToString();
                                System.Data.DataView LYItem_subDataView = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                                #endregion

                                if (LY_subDataView.Count > 0)
                                {
                                    List<SelsaRio.Entity.Basic.lyitem> lyitemlist = new List<lyitem>();
                                    #region Each LYItem

                                    // Each fee line becomes an lyitem, kept in the order the query
                                    // returns them, since that query has no ORDER BY.
                                    foreach (System.Data.DataRowView item in LYItem_subDataView)
                                    {
                                        SelsaRio.Entity.Basic.lyitem lyitem = new SelsaRio.Entity.Basic.lyitem();
                                        lyitem.item = item["item"].ToString();
                                        // amount and num are parsed as int (total is rounded), so a
                                        // decimal value in these columns throws and drops the whole
                                        // offer note.
                                        lyitem.amount = int.Parse(item["amount"].ToString());
                                        lyitem.num = int.Parse(item["num"].ToString());
                                        lyitem.total = Convert.ToInt32(item["total"]);
                                        lyitem.note = item["note"].ToString();

                                        lyitemlist.Add(lyitem);
                                    }

                                    #endregion

                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_OfferSign Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_OfferSign();

                                    Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                    // Only the first offer row is read; salaryStructure is taken
                                    // from its Remark.
                                    Tdetail.salaryStructure = LY_subDataView[0]["Remark"].ToString();
                                    Tdetail.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                    // YearMoney has no isnull, so a NULL makes Convert.ToInt32
                                    // throw, and the note catch then drops this offer entry and
                                    // its status change.
                                    Tdetail.annualSalary = Convert.ToInt32(LY_subDataView[0]["YearMoney"]);
                                    // Removing " 0:00:00" and then " 00:00:00" strips a midnight
                                    // time from the date text, whether it uses a one-digit or
                                    // two-digit hour. A time other than midnight remains in the
                                    // text.
                                    Tdetail.signDate = LY_subDataView[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "");
                                    Tdetail.onboardDate = LY_subDataView[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "");
                                    Tdetail.type = sub_drv["Type"].ToString();
                                    // The entry id is the offer row's id, while jobsubmission just
                                    // above is the note ID.
                                    Tdetail.id = int.Parse(LY_subDataView[0]["id"].ToString());
                                    Tdetail.active = Tactive;

                                    // statusly keeps the raw NoteStatus code, and notestatus holds
                                    // the display text from BMKeyProjectResumeStatusBMToMC.
                                    Tdetail.statusly = sub_drv["NoteStatus"].ToString();
                                    Tdetail.details = lyitemlist;
                                    // ProjectMoney falls back to 0 in SQL, so the fee converts to
                                    // 0 when missing.
                                    Tdetail.fee = Convert.ToInt32(LY_subDataView[0]["ProjectMoney"]);
                                    Tdetail.notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(sub_drv["NoteStatus"].ToString());

                                    //user
                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                    // The user here is the offer row's LastUser, which is 0 when
                                    // NULL, rather than the note's ModifyUser; englishName is not
                                    // set.
                                    user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(LY_subDataView[0]["LastUser"].ToString());
                                    user.id = int.Parse(LY_subDataView[0]["LastUser"].ToString());
                                    Tdetail.user = user;

                                    detail_ilist.Add(Tdetail);

                                    // The status becomes 签订Offer plus the mapped NoteStatus, and a
                                    // non-empty PayFlag on the offer row adds " 业绩分配".
                                    joborder_shortlist.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(sub_drv["NoteStatus"].ToString());
                                    if (LY_subDataView[0]["PayFlag"].ToString() != "")
                                    {
                                        joborder_shortlist.candidateStatus = joborder_shortlist.candidateStatus + " 业绩分配";
                                    }
                                    joborder_shortlist.candidateType = "OfferSign";
                                }


                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "OfferAssign")
                            {

                                #region OfferAssign
                                #region SQl
                                // The payment assignment row is looked up by FID in KeyLY_Pay1.
                                // AssignMoney and PayStep fall back to 0, so a NULL PayStep is
                                // shown as the step-0 status. Without a row the note adds no entry
                                // and causes no status change.
                                sql = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + sub_drv["FID"].ToString();
                                System.Data.DataView LYPAYDataView1 = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                #endregion

                                if (LYPAYDataView1.Count > 0)
                                {
                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_OfferAssign Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_OfferAssign();

                                    // AssignID is the payment row's ID, jobsubmission is the
                                    // note's FID rather than its ID, and id is the note ID.
                                    Tdetail.AssignID = int.Parse(LYPAYDataView1[0]["ID"].ToString());
                                    Tdetail.jobsubmission = int.Parse(sub_drv["FID"].ToString());
                                    Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                    Tdetail.type = sub_drv["Type"].ToString();
                                    Tdetail.id = int.Parse(sub_drv["ID"].ToString());

                                    // AssignMoney is parsed from its text with float.Parse, which
                                    // follows the current culture's number format.
                                    Tdetail.AssignMoney = float.Parse(LYPAYDataView1[0]["AssignMoney"].ToString());
                                    Tdetail.PayStep = int.Parse(LYPAYDataView1[0]["PayStep"].ToString());

                                    //user
                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                    user.englishName = joborder_shortlist.lastUpdate;
                                    user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                    user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                    Tdetail.user = user;

                                    detail_ilist.Add(Tdetail);

                                    // The base status 业绩分配 gets a suffix for PayStep 0 to 8; for
                                    // example, PayStep 3 gives 业绩分配 已到款. Any other step keeps the
                                    // bare base text. The tests are separate if statements, but at
                                    // most one of them can match a given value.
                                    joborder_shortlist.candidateStatus = "业绩分配";

                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "0")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 未通知开票";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "1")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 申请发票";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "2")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 已开发票";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "3")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 已到款";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "4")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 提成分配";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "5")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 已发放";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "6")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 退回发票";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "7")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 退款发票";
                                    }
                                    if (LYPAYDataView1[0]["PayStep"].ToString() == "8")
                                    {
                                        joborder_shortlist.candidateStatus = "业绩分配 审批驳回";
                                    }
                                    joborder_shortlist.candidateType = "OfferAssign";
                                }

                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "RecommendC")
                            {
                                #region RecommendC

                                // RecommendC reuses the CVSent entity type. Its dateAdded is the
                                // raw ModifyDate text rather than the formatted form, and its note
                                // comes from Remark.
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_CVSent Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_CVSent();
                                Tdetail.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.dateAdded = sub_drv["ModifyDate"].ToString();
                                Tdetail.type = sub_drv["Type"].ToString();
                                Tdetail.id = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.note = sub_drv["Remark"].ToString();

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                Tdetail.user = user;

                                detail_ilist.Add(Tdetail);

                                // This status text is not among those a later Note refines, so it
                                // stays until another note overwrites it.
                                joborder_shortlist.candidateStatus = "推荐给顾问";
                                joborder_shortlist.candidateType = "RecommendC";

                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "CVSent")
                            {
                                #region CVSent

                                SelsaRio.Entity.Basic.joborder_shortlist_detail_CVSent Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_CVSent();
                                Tdetail.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                Tdetail.type = sub_drv["Type"].ToString();
                                Tdetail.id = int.Parse(sub_drv["ID"].ToString());
                                // For CVSent the note comes from NoteContent, whereas RecommendC
                                // and PMCheck take it from Remark.
                                Tdetail.note = sub_drv["NoteContent"].ToString();

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                Tdetail.user = user;

                                detail_ilist.Add(Tdetail);


                                // The status is 推荐给客户, with the raw NoteStatus appended after a
                                // space when non-empty; unlike OfferSign and Onboard, this
                                // NoteStatus is not mapped. A later Note can refine only the plain
                                // form without the suffix.
                                joborder_shortlist.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(sub_drv["NoteStatus"]) && sub_drv["NoteStatus"] != null && sub_drv["NoteStatus"].ToString() != "")
                                {
                                    joborder_shortlist.candidateStatus = "推荐给客户 " + sub_drv["NoteStatus"].ToString();
                                }
                                joborder_shortlist.candidateType = "CVSent";

                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "PMCheck")
                            {
                                #region PMCheck

                                // PMCheck also reuses the CVSent entity type and takes its note
                                // from Remark.
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_CVSent Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_CVSent();
                                Tdetail.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                Tdetail.type = sub_drv["Type"].ToString();
                                Tdetail.id = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.note = sub_drv["Remark"].ToString();

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                // Both names are the header's lastUpdate, while the id is the
                                // note's ModifyUser.
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = user.englishName;
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                Tdetail.user = user;

                                detail_ilist.Add(Tdetail);

                                joborder_shortlist.candidateStatus = "PM审核通过";
                                joborder_shortlist.candidateType = "PMCheck";


                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "Onboard")
                            {
                                #region Onboard

                                #region SQL

                                // WorkDate2 and TSDate2 fall back to getdate(), so a NULL date
                                // shows the current server time, which keeps any time part other
                                // than midnight after the Replace calls below.
                                sql = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2 from KeyProject_LY where ID=" + sub_drv["FID"].ToString();

                                System.Data.DataView LY_subDataView2 = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                #endregion

                                // remarkST carries the note's Remark into the entry; Remark
                                // already falls back to '' in SQL.
                                string remarkST = "";
                                if (!Convert.IsDBNull(sub_drv["Remark"]) && sub_drv["Remark"] != null)
                                {
                                    remarkST = sub_drv["Remark"].ToString();
                                }

                                SelsaRio.Entity.Basic.joborder_shortlist_detail_Onboard Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Onboard();
                                // A missing KeyProject_LY row for this FID leaves both dates empty.
                                Tdetail.probationDate = LY_subDataView2.Count > 0 ? LY_subDataView2[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "") : "";
                                Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                Tdetail.onboardDate = LY_subDataView2.Count > 0 ? LY_subDataView2[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "") : "";
                                // The type is the literal Onboard rather than a copy of the note
                                // Type used by most other branches.
                                Tdetail.type = "Onboard";
                                Tdetail.id = int.Parse(sub_drv["ID"].ToString());

                                Tdetail.notestatus = SelsaRio.Logic.GlobalView.BMKeyProjectResumeStatusBMToMC(sub_drv["NoteStatus"].ToString());
                                Tdetail.note = remarkST;

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                Tdetail.user = user;

                                detail_ilist.Add(Tdetail);

                                // The status is 入职 plus the NoteStatus mapped by
                                // BMKeyProjectResumeStatusBMToMC.
                                joborder_shortlist.candidateStatus = "入职 " + SelsaRio.Logic.GlobalView.BMKeyProjectResumeStatusBMToMC(sub_drv["NoteStatus"].ToString());
                                joborder_shortlist.candidateType = "Onboard";

                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "RevenueAllocation")
                            {
                                #region RevenueAllocation
                                #region SQl
                                // The offer is reached through the payment row. The subquery takes
                                // lyid from keyly_pay where id equals FID, every keyproject_ly
                                // column is returned, and only the first row is used.
                                sql = "select * from keyproject_ly where id in (select lyid from keyly_pay where id=" + sub_drv["FID"].ToString() + ")";

                                System.Data.DataView dv_invoice = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                                #endregion
                                if (dv_invoice.Count > 0)
                                {

                                    #region set Model

                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice Tdetail_Invoice = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice();
                                    // PID and ResumeID are parsed from the offer row, so a NULL in
                                    // either throws and the note catch drops the entry.
                                    Tdetail_Invoice.joborder = int.Parse(dv_invoice[0]["PID"].ToString());
                                    // invoiceAmount is the offer's ProjectMoney.
                                    Tdetail_Invoice.invoiceAmount = Convert.ToSingle(dv_invoice[0]["ProjectMoney"]);
                                    // Fields this query gives no source for get fixed values:
                                    // empty strings, finance null, active true, nothing received,
                                    // client 1 and feeCharge 100.
                                    Tdetail_Invoice.invalidReason = string.Empty;
                                    Tdetail_Invoice.clientContract = string.Empty;
                                    Tdetail_Invoice.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                    Tdetail_Invoice.candidate = int.Parse(dv_invoice[0]["ResumeID"].ToString());
                                    Tdetail_Invoice.id = int.Parse(sub_drv["ID"].ToString());
                                    Tdetail_Invoice.note = "";
                                    Tdetail_Invoice.paymentReceivedDate = string.Empty;
                                    Tdetail_Invoice.type = "RevenueAllocation";
                                    Tdetail_Invoice.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                    Tdetail_Invoice.finance = null;

                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                    // Both names are looked up from the note's ModifyUser, unlike
                                    // the branches that use the header's lastUpdate for
                                    // englishName.
                                    user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                    user.chineseName = GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                    user.englishName = GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                    Tdetail_Invoice.user = user;
                                    Tdetail_Invoice.sentDate = string.Empty;
                                    Tdetail_Invoice.active = true;
                                    Tdetail_Invoice.paymentReceived = 0f;
                                    // lastUpdateDate keeps the raw ModifyDate text, while
                                    // dateAdded below it is the formatted form.
                                    Tdetail_Invoice.lastUpdateDate = sub_drv["ModifyDate"].ToString();
                                    Tdetail_Invoice.client = 1;
                                    Tdetail_Invoice.receiver = string.Empty;
                                    Tdetail_Invoice.estimatepaymentReceivedDate = string.Empty;
                                    Tdetail_Invoice.feeCharge = 100;

                                    detail_ilist.Add(Tdetail_Invoice);

                                    #endregion

                                    // The status is set only when the offer row exists; otherwise
                                    // the earlier status stays.
                                    joborder_shortlist.candidateStatus = "分配业绩";
                                    joborder_shortlist.candidateType = "RevenueAllocation";
                                }
                                #endregion
                            }
                            else if (sub_drv["Type"].ToString() == "Invoice")
                            {
                                #region Invoice
                                #region SQl

                                // Invoice notes point by FID to a KeyCusHT_Pay row. That row's ID
                                // becomes the entry id, while jobsubmission is the note ID.
                                sql = "select * from KeyCusHT_Pay where ID=" + sub_drv["FID"].ToString();

                                System.Data.DataView dv_invoice = LsDataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

                                #endregion

                                if (dv_invoice.Count > 0)
                                {
                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice_new Tdetail_Invoice = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Invoice_new();
                                    Tdetail_Invoice.id = int.Parse(dv_invoice[0]["ID"].ToString());
                                    Tdetail_Invoice.joborder = int.Parse(dv_invoice[0]["PID"].ToString());
                                    Tdetail_Invoice.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                    Tdetail_Invoice.candidate = int.Parse(dv_invoice[0]["ResumeID"].ToString());
                                    Tdetail_Invoice.type = "Invoice";
                                    Tdetail_Invoice.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                    // The nested invoice object is built from the same payment row
                                    // by GlobalInvoice.GetInvoiceByDataRowView, with all three
                                    // flags passed as true.
                                    Tdetail_Invoice.invoice = GlobalInvoice.GetInvoiceByDataRowView(dv_invoice[0], true, true, true);
                                    // PlanMoney is kept as the column's text, with no numeric
                                    // parse.
                                    Tdetail_Invoice.PlanMoney = dv_invoice[0]["PlanMoney"].ToString();
                                    SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                    user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                    user.chineseName = GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                    user.englishName = GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                    Tdetail_Invoice.user = user;

                                    detail_ilist.Add(Tdetail_Invoice);

                                    // As in the other lookup branches, the status changes only
                                    // when the payment row was found.
                                    joborder_shortlist.candidateStatus = "申请发票";
                                    joborder_shortlist.candidateType = "Invoice";
                                }
                                #endregion

                            }
                            else if (sub_drv["Type"].ToString() == "Reject")
                            {
                                #region Reject
                                // Reject entries take joborder, jobsubmission and candidate from
                                // the header row (PID, ID and RID), and only id from the note.
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_Reject Tdetail_Reject = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Reject();
                                Tdetail_Reject.id = int.Parse(sub_drv["ID"].ToString());
                                Tdetail_Reject.joborder = int.Parse(drv["PID"].ToString());
                                Tdetail_Reject.jobsubmission = int.Parse(drv["ID"].ToString());
                                Tdetail_Reject.candidate = int.Parse(drv["RID"].ToString());
                                Tdetail_Reject.type = "Reject";
                                Tdetail_Reject.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                // rejectText comes from NoteContent and rejectValue from NoteType.
                                Tdetail_Reject.rejectText = sub_drv["NoteContent"].ToString();
                                Tdetail_Reject.rejectValue = sub_drv["NoteType"].ToString();
                                Tdetail_Reject.note = sub_drv["Remark"].ToString();
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                user.chineseName = GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.englishName = GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                Tdetail_Reject.user = user;

                                detail_ilist.Add(Tdetail_Reject);

                                // The displayed status is the reject text itself.
                                joborder_shortlist.candidateStatus = sub_drv["NoteContent"].ToString();
                                joborder_shortlist.candidateType = "Reject";

                                // When the header's MatchFlag is 1 and the status code is still
                                // 90, the code becomes 999 before GetCurrentStatus maps it.
                                // Because status is shared across all notes, once it is changed it
                                // stays 999.
                                if (drv["MatchFlag"].ToString() == "1" && status == "90")
                                {
                                    status = "999";
                                }
                                #endregion
                            }
                            else
                            {
                                #region other
                                // Any other type becomes a plain Shortlist entry, which is how the
                                // Shortlist and New Shortlist statuses tested by the Note branch
                                // and by the rename after the loop come about.
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_Shortlist Tdetail = new SelsaRio.Entity.Basic.joborder_shortlist_detail_Shortlist();
                                Tdetail.jobsubmission = int.Parse(sub_drv["ID"].ToString());
                                Tdetail.dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(sub_drv["ModifyDate"].ToString());
                                Tdetail.type = sub_drv["Type"].ToString();

                                //user
                                SelsaRio.Entity.Basic.joborder_shortlist_detail_user user = new SelsaRio.Entity.Basic.joborder_shortlist_detail_user();
                                user.englishName = joborder_shortlist.lastUpdate;
                                user.chineseName = SelsaRio.Logic.GlobalView.GetChineseA0101byA0188(sub_drv["ModifyUser"].ToString());
                                user.id = int.Parse(sub_drv["ModifyUser"].ToString());
                                Tdetail.user = user;

                                detail_ilist.Add(Tdetail);

                                // The status is the raw note Type, while candidateType is always
                                // Shortlist for this branch.
                                joborder_shortlist.candidateStatus = sub_drv["Type"].ToString();
                                joborder_shortlist.candidateType = "Shortlist";
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    // The list is attached after all notes are processed, so it holds the entries
                    // built in note id order, including those from notes that failed after their
                    // Add.
                    joborder_shortlist.detail = detail_ilist;
                    // active is always the string "true", whatever the notes' active flags are.
                    joborder_shortlist.active = "true";
                    // LastA0188 has no isnull, so a NULL makes int.Parse throw here, and the row
                    // catch then skips currentStatus, id and background.
                    joborder_shortlist.user = int.Parse(drv["LastA0188"].ToString());

                    //resumeStatus
                    joborder_shortlist.currentStatus = GlobalProject.GetCurrentStatus(status);

                    // id is the project-resume row ID, which matches prid through the header
                    // query's where clause.
                    joborder_shortlist.id = int.Parse(drv["ID"].ToString());

                    joborder_shortlist.background=drv["background"].ToString();

                    // A status that is still exactly Shortlist or New Shortlist is shown as 加入项目.
                    // This happens when the last status-setting note was a generic shortlist note
                    // that no later Note refined.
                    if (joborder_shortlist.candidateStatus == "Shortlist" || joborder_shortlist.candidateStatus == "New Shortlist")
                    {
                        joborder_shortlist.candidateStatus = "加入项目";
                    }


                }
                catch (Exception ex)
                {

                }

            }

            // The single entity is returned; with no header row it is the freshly constructed
            // default, and after a caught exception it holds only the fields set before the
            // failure.
            return joborder_shortlist;
        }
    }

}
