/*
 * Builds the shortlist view of one job order as a list of joborder_shortlist entries: the
 * candidates attached to the project through KeyProjectResume, followed by up to 50 candidates
 * from KeyMatching with IsIn=0. For each attached row, GetShortListApp reads that row's
 * KeyProjectPRNote records and turns each record into a typed detail object. While it does so, it
 * rewrites the entry's candidateStatus and candidateType, so the last note that sets them wins.
 * Some note types load extra rows from KeyProject_LY, KeyProjectLYItem, KeyLY_Pay1, keyly_pay or
 * KeyCusHT_Pay. One TDataAccess instance runs every query, and parse failures only drop the note
 * or row involved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 职位表的对象
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {

    
        /// <summary>
        /// Returns the attached rows first, newest lastUpdateDate first, then the match rows in
        /// descending Val order. For a project with no rows in either table the result is an empty
        /// list rather than null. Each candidate is built with user.UserID taken from this
        /// instance, so the same project can yield different candidate objects for different users.
        /// </summary>
        public List<SelsaRio.Entity.Basic.joborder_shortlist> GetShortListApp(int id)
        {
            // This single data access object and the single sql variable are reused by every query
            // in the call, including the several queries run for each shortlist row and each note.
            LsDataAccess.TDataAccess myData = new LsDataAccess.TDataAccess();
            string sql = "";
            List<SelsaRio.Entity.Basic.joborder_shortlist> list = new List<SelsaRio.Entity.Basic.joborder_shortlist>();
            #region 得到客户
            // id is an int, so ToString yields plain digits that are spliced directly into the
            // statement. The customer read here is used later only as the client of
            // RevenueAllocation details.
            sql = "select PCustomer from keyproject where id=" + id.ToString();
            // ExecuteScalar gives null when no keyproject row has this id and DBNull when the row
            // exists but PCustomer is null. The check below covers both cases.
            object abcClient = myData.ExecuteScalar(sql);
            // Convert.IsDBNull returns false for null, so putting the IsDBNull test first still
            // lets the null test catch the missing-row case.
            if (Convert.IsDBNull(abcClient) || abcClient==null)
            {
                // The fallback is the string "1", so int.Parse(abcClient.ToString()) in the
                // RevenueAllocation branch yields client 1 for a project without a customer
                // instead of throwing.
                abcClient = "1";
            }
            #endregion

            #region zpresumeinfo
            // Main query for candidates attached to the project. The isnull defaults let later
            // parsing succeed on null columns: LastA0188 becomes -99 for int.Parse when the
            // entry's user is set, MatchFlag becomes 0 for the Reject check, and CVType becomes 1.
            // ZPResumeInfo.ID is aliased ZPResumeInfoID. The whole row is handed to
            // GetBasicCandidateByDataRowViewForShortList, so any column it reads must stay in both
            // variants of this query.
            sql = " select " +
               "                isnull(ZPResumeInfo.A0209,'') A0209,"+
               "                isnull(KeyProjectResume.background,'') background,"+
               "                isnull(keyprojectresume.MatchFlag,0) MatchFlag,"+
               "                keyprojectresume.ID,"+
               "                keyprojectresume.PID,"+
               "                keyprojectresume.RID,"+
               "                keyprojectresume.Status,"+
               "                keyprojectresume.LastDate,"+
               "                isnull(keyprojectresume.LastA0188,-99) LastA0188,"+
               "                keyprojectresume.lastUpdateDate,"+
               "                 isnull(ZPResumeInfo.ProCnt,0) ProCnt,"+
               "               isnull(ZPResumeInfo.A9901,'') A9901,"+
               "               ZPResumeInfo.ID ZPResumeInfoID,"+
               "                isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,"+
               "				ZPResumeInfo.CreUser,"+
               "                ZPResumeInfo.A0101,"+
               "                isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,"+
               "                ZPResumeInfo.A0204,"+
               "                ZPResumeInfo.A0206,"+
               "               isnull(ZPResumeInfo.F4ID,0) F4ID,"+
               "               ZPResumeInfo.A0203,"+
               "               ZPResumeInfo.A0112,"+
               "             ZPResumeInfo.F4,"+
               "                isnull(ZPResumeInfo.CVType,1) CVType,"+
               "                ZPResumeInfo.A0118,"+
               "                ZPResumeInfo.A0117,"+
               "                isnull(ZPResumeInfo.A0103,'') A0103,"+
               "                isnull(ZPResumeInfo.A01099,0) A01099,"+
               "               ZPResumeInfo.A0122,"+
               "               isnull(ZPResumeInfo.LastRemark,'') LastRemark " +
               "				from KeyProjectResume " +
               "              inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID " +
               "              where KeyProjectResume.PID=" + id.ToString() ;
               // When the parameter returns exactly "1", the query is replaced by a variant that
               // has the same columns plus cvsentdate and LastCVSentUser. Any other value keeps
               // the base query. Either way, the ORDER BY below is appended afterwards.
               if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                {
                // cvsentdate is the number of day boundaries between LastCVSentTime and now; for a
                // CV sent three days ago it is 3. A null LastCVSentTime gives a null cvsentdate.
                // LastCVSentUser defaults to 0.
                sql = " select "+
               "      datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate, "+
               "        isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser, isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,keyprojectresume.PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate, "+
               "         isnull(ZPResumeInfo.ProCnt,0) ProCnt, isnull(ZPResumeInfo.A9901,'') A9901,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark "+
               "				from KeyProjectResume "+
               "              inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID "+
               "              where KeyProjectResume.PID=" + id.ToString();
                }
            // The leading spaces keep the clause separate from the project id digits that end both
            // queries. Rows are sorted by lastUpdateDate, newest first; rows with equal dates are
            // sorted by Status ascending. SQL Server sorts nulls lowest, so rows without a
            // lastUpdateDate come last.
            sql = sql + "  order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status ";
           
           // Only the first result table is used, through its DefaultView. Row order therefore
           // follows the ORDER BY above.
           DataView dvAll = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
          
            #region for程序
            // abcStatus is declared outside the loop but reassigned from each row's Status at the
            // top of every iteration. Within one row it may be changed to "999" by a Reject note
            // before it is passed to GetCurrentStatus.
            string abcStatus = "";
            // iABCCount counts processed rows, but only when the result is large. iABCCount1 fixes
            // the total row count before the loop starts.
            int iABCCount = 0;
            int iABCCount1 = dvAll.Count;
            foreach (System.Data.DataRowView abcRow in dvAll)
            {
                // This try wraps the whole row. Any exception, for example an int.Parse on ID or
                // LastA0188, discards this row's entry, including notes already collected, and the
                // loop continues with the next row.
                try
                {
                    
                    // The cap applies only above 1000 rows. With 1500 rows, the counter reaches
                    // 901 on the 901st row and the loop breaks, so 900 entries at most are built.
                    // With 1000 or fewer rows, every row is processed and the counter stays 0.
                    if (iABCCount1 > 1000)
                    {
                        iABCCount = iABCCount + 1;
                        if (iABCCount > 900)
                        {
                            break;
                        }
                    }
                    // Status is read as a string here and only reaches GetCurrentStatus after the
                    // notes have been walked, because a Reject note can still change it.
                    abcStatus = abcRow["Status"].ToString();
                    SelsaRio.Entity.Basic.joborder_shortlist bjshort = new SelsaRio.Entity.Basic.joborder_shortlist();
                    // lastUpdate holds the name returned for LastA0188, which is "-99" when the
                    // column was null. Most note branches below reuse it as englishName of the
                    // note's user, so it must be set before the notes are read.
                    bjshort.lastUpdate = GlobalView.GetChineseA0101byA0188(abcRow["LastA0188"].ToString());
                    bjshort.dateAdded = abcRow["LastDate"].ToString();
                    // The candidate is built from the same joined row, and user.UserID is passed
                    // through so the built candidate can depend on the current user.
                    bjshort.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortList(abcRow,user.UserID);

                    // The empty-string test also catches a value that converts to "". In every
                    // other case, both the raw date string and its FormatA0117 text are stored.
                    if (!Convert.IsDBNull(abcRow["lastUpdateDate"]) && abcRow["lastUpdateDate"] != null && abcRow["lastUpdateDate"].ToString()!="")
                    {
                            bjshort.lastUpdateDate = abcRow["lastUpdateDate"].ToString();
                            // FormatA0117 receives the DataRowView's string form of
                            // lastUpdateDate, not a DateTime. Its output therefore follows the
                            // current culture's date format.
                            bjshort.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(abcRow["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        // Both fields become empty strings rather than null when there is no date,
                        // so callers always see strings.
                        bjshort.lastUpdateDate = "";
                        bjshort.lastUpdateDateFormatText = "";
                    }
                   
                        // Detail objects are collected per row and attached to the entry after
                        // every note has been read. The list is typed by the shared interface so
                        // the different detail classes can sit together.
                        List<SelsaRio.Entity.Basic.i_joborder_shortlist_detail> bjdetail = new List<SelsaRio.Entity.Basic.i_joborder_shortlist_detail>();
                        #region 找到KeyProjectPRNote
                        // One extra query runs per shortlist row, keyed by that row's PID and RID.
                        // The isnull defaults keep int.Parse working: interviewer, interviewer1,
                        // interviewer2 and ModifyUser default to 0, interviewround to 1,
                        // interviewdelta to 0, and ModifyDate to the current time. There is no
                        // ORDER BY, so notes arrive in whatever order the database returns them.
                        // That order decides the final candidateStatus, because later notes
                        // overwrite it.
                        sql = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta from KeyProjectPRNote where PID=" + abcRow["PID"].ToString() + " and RID=" + abcRow["RID"].ToString();
                  
                        DataView dvNote = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        // Each note either adds one detail and updates the status, or is skipped.
                        // Notes that need a related row add nothing when that row is absent.
                        foreach (System.Data.DataRowView abcRow1 in dvNote)
                        {
                            // Per-note try: a failure while building one note drops only that
                            // note. Details already added stay in bjdetail, and candidateStatus
                            // keeps whatever value it had when the exception was thrown.
                            try
                            {
                                // LYRevenueAllocation notes are ignored completely. They add no
                                // detail and leave the status unchanged.
                                if (abcRow1["Type"].ToString() == "LYRevenueAllocation")
                                {
                                    continue;
                                }
                                // active defaults to 1 in the query, so only a stored 0 marks the
                                // note inactive. Only the ClientInterview and OfferSign details
                                // read this flag.
                                bool abcActive = true;
                                if (abcRow1["active"].ToString() == "0")
                                {
                                    abcActive = false;
                                }
                                // Client interview: builds the interview detail, then sets the
                                // status to the round label, with optional voided wrapping, a
                                // final marker and an interview status.
                                if (abcRow1["Type"].ToString() == "ClientInterview")
                                {
                                    string bjInterviewRemark="";
                                    // InterviewRemark is not wrapped in isnull in the query, so it
                                    // can arrive as DBNull. In that case feedback becomes an empty
                                    // string.
                                    if (!Convert.IsDBNull(abcRow1["InterviewRemark"]) && abcRow1["InterviewRemark"]!=null)
                                    {
                                        bjInterviewRemark=abcRow1["InterviewRemark"].ToString();
                                    }
                                    string abcContact = "";
                                    // NoteDate is mapped to the detail's contact field and
                                    // NoteContent to its address field, not to fields named after
                                    // them.
                                    if (!Convert.IsDBNull(abcRow1["NoteDate"]) && abcRow1["NoteDate"] != null)
                                    {
                                        abcContact = abcRow1["NoteDate"].ToString();
                                    }
                                    string abcAddress = "";
                                    if (!Convert.IsDBNull(abcRow1["NoteContent"]) && abcRow1["NoteContent"] != null)
                                    {
                                        abcAddress = abcRow1["NoteContent"].ToString();
                                    }
                                     // jobsubmission and id both take the note ID. interviewer,
                                     // round and delta are parsed with int.Parse and rely on the
                                     // isnull defaults above. The user carries the entry's
                                     // lastUpdate as englishName and the name looked up for
                                     // ModifyUser as chineseName.
                                     SelsaRio.Entity.Basic.joborder_shortlist_detail_ClientInterview bj = new SelsaRio.Entity.Basic.joborder_shortlist_detail_ClientInterview() {
                                        jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        type = abcRow1["Type"].ToString(),
                                        customInterviewer = abcRow1["customInterviewer"].ToString(),
                                        active = abcActive,
                                        interviewer = int.Parse(abcRow1["interviewer"].ToString()),
                                        round = int.Parse(abcRow1["interviewround"].ToString()),
                                        date = abcRow1["interviewdate"].ToString(),
                                        delta = int.Parse(abcRow1["interviewdelta"].ToString()),
                                        id = int.Parse(abcRow1["ID"].ToString()),
                                        note = abcRow1["Remark"].ToString(),
                                        InterviewStatus = abcRow1["InterviewStatus"].ToString(),
                                        feedback = bjInterviewRemark,
                                        contact = abcContact,
                                        address = abcAddress,
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    // The detail is added before the status is worked out, so a
                                    // failure in the status steps below still leaves the detail in
                                    // the list.
                                    bjdetail.Add(bj);
                                     // The round number is copied verbatim from interviewround. An
                                     // active round-2 note gives "客户面试:第2轮", and an inactive one
                                     // gives "作废(客户面试:第2轮)". The wrapped form does not start with
                                     // the round label, so later Note rows match none of the round
                                     // branches for it.
                                     if(!abcActive)
                                    {
                                        bjshort.candidateStatus = "作废(客户面试:第" + abcRow1["interviewround"].ToString() + "轮)";
                                    }else
                                    {
                                        bjshort.candidateStatus = "客户面试:第" + abcRow1["interviewround"].ToString() + "轮";
                                    }
                                    // A NoteStatus of exactly "Final" appends " 终试", as in
                                    // "客户面试:第2轮 终试". A later Note row detects this marker through
                                    // bjFinal and keeps it.
                                    if (abcRow1["NoteStatus"].ToString() == "Final")
                                    {
                                        bjshort.candidateStatus = bjshort.candidateStatus + " 终试";
                                    }
                                    // A non-blank InterviewStatus adds its formatted text after a
                                    // space, giving for example "客户面试:第2轮 终试 " followed by the
                                    // result of InterviewStatusFormat.
                                    if (!Convert.IsDBNull(abcRow1["InterviewStatus"]) && abcRow1["InterviewStatus"]!=null && abcRow1["InterviewStatus"].ToString().Trim()!="")
                                    {
                                        bjshort.candidateStatus = bjshort.candidateStatus + " " + GlobalProject.InterviewStatusFormat(abcRow1["InterviewStatus"].ToString());
                                    }
                                    
                                    // candidateType is set after every suffix has been applied and
                                    // stays "ClientInterview" whether the note is active or not.
                                    bjshort.candidateType = "ClientInterview";
                                    
                                }
                                else if (abcRow1["Type"].ToString() == "Note")
                                {
                                    // A Note detail carries its content as a one-element item list
                                    // holding NoteContent.
                                    List<joborder_shortlist_detail_Note_item> bjItemList = new List<joborder_shortlist_detail_Note_item>();
                                    joborder_shortlist_detail_Note_item bjItem31 = new joborder_shortlist_detail_Note_item();
                                    bjItem31.value = abcRow1["NoteContent"].ToString();
                                    bjItemList.Add(bjItem31);
                                    // Unlike the other details, jobsubmission and id are kept as
                                    // strings here. The category Option uses NoteType as both code
                                    // and type, with the value looked up using an empty default.
                                    // The status Option uses NoteStatus with the fixed type
                                    // "jobsubmission_status".
                                    joborder_shortlist_detail_Note bj = new joborder_shortlist_detail_Note()
                                    {
                                        jobsubmission = abcRow1["ID"].ToString(),
                                        category = new Option() { code = abcRow1["NoteType"].ToString(), value = GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), ""), type = abcRow1["NoteType"].ToString() },
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        date = abcRow1["NoteDate"].ToString(),
                                        type = abcRow1["Type"].ToString(),
                                        status = new Option() { code = abcRow1["NoteStatus"].ToString(), value = GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString()), type = "jobsubmission_status" },
                                        items = bjItemList,
                                        id = abcRow1["ID"].ToString(),
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    // A Note does not set a stage of its own. After adding its
                                    // detail, it refines whatever stage label an earlier note left
                                    // in candidateStatus.
                                    bjdetail.Add(bj);
                                   // bjFinal carries an existing " 终试" marker into the rewritten
                                   // interview labels. The marker is always found after the label,
                                   // so the IndexOf result is positive when present. For a status
                                   // of "客户面试:第3轮 终试 X", bjFinal becomes " 终试".
                                   string bjFinal="";
                                   if (bjshort.candidateStatus.IndexOf(" 终试") > 0)
                                   {
                                       bjFinal = " 终试";
                                   }
                                   // Each branch matches the current status by exact value or by
                                   // prefix. It then replaces the status with the same stage label
                                   // plus the NoteStatus value, or, when NoteStatus is empty, the
                                   // NoteType category value with the label as default. If no
                                   // branch matches, the status stays as it was.
                                   if (bjshort.candidateStatus == "Shortlist" || bjshort.candidateStatus == "New Shortlist" || bjshort.candidateStatus.IndexOf("加入项目") == 0)
                                   {
                                       // For example, after a "Shortlist" note, a Note with a
                                       // non-empty NoteStatus gives "加入项目 " plus that status's
                                       // display value. Repeated Notes keep matching the "加入项目"
                                       // prefix and replace only the suffix.
                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "加入项目");
                                       }
                                        bjshort.candidateType = "Shortlist";
                                   }else if (bjshort.candidateStatus == "推荐给客户" || bjshort.candidateStatus.IndexOf("推荐给客户") == 0)
                                   {
                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "推荐给客户");
                                       }
                                        bjshort.candidateType = "CVSent";
                                   }
                                   else if (bjshort.candidateStatus == "客户面试:第1轮" || bjshort.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                   {
                                       
                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           // With bjFinal " 终试" and a non-empty NoteStatus, the
                                           // result is "客户面试:第1轮 终试 " plus the status value.
                                           // Without the marker, it is "客户面试:第1轮 " plus the value.
                                           bjshort.candidateStatus = "客户面试:第1轮" + bjFinal + " " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "客户面试:第1轮" + bjFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "客户面试");
                                           
                                       }
                                        bjshort.candidateType = "ClientInterview";
                                   }
                                   else if (bjshort.candidateStatus == "客户面试:第2轮" || bjshort.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                   {

                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "客户面试:第2轮" + bjFinal + " " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "客户面试:第2轮" + bjFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "客户面试");

                                       }
                                       bjshort.candidateType = "ClientInterview";
                                   }else if (bjshort.candidateStatus == "客户面试:第3轮" || bjshort.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                   {

                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "客户面试:第3轮" + bjFinal + " " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "客户面试:第3轮" + bjFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "客户面试");

                                       }
                                       bjshort.candidateType = "ClientInterview";
                                   }
                                   else if (bjshort.candidateStatus == "客户面试:第4轮" || bjshort.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                   {

                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "客户面试:第4轮" + bjFinal + " " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "客户面试:第4轮" + bjFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "客户面试");

                                       }
                                       bjshort.candidateType = "ClientInterview";
                                   }
                                   else if (bjshort.candidateStatus == "客户面试:第5轮" || bjshort.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                   {

                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "客户面试:第5轮" + bjFinal + " " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "客户面试:第5轮" + bjFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "客户面试");

                                       }
                                       bjshort.candidateType = "ClientInterview";
                                   }
                                   else if (bjshort.candidateStatus == "客户面试:第6轮" || bjshort.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                   {

                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "客户面试:第6轮" + bjFinal + " " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "客户面试:第6轮" + bjFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "客户面试");

                                       }
                                       bjshort.candidateType = "ClientInterview";
                                   }
                                   else if (bjshort.candidateStatus == "签订Offer" || bjshort.candidateStatus.IndexOf("签订Offer") == 0)
                                   {
                                       if (abcRow1["NoteStatus"].ToString() != "")
                                       {
                                           bjshort.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                       }
                                       else
                                       {
                                           bjshort.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "签订Offer");
                                       }
                                        bjshort.candidateType = "OfferSign";
                                   }
                                    else if (bjshort.candidateStatus == "入职" || bjshort.candidateStatus.IndexOf("入职") == 0)
                                    {
                                        if (abcRow1["NoteStatus"].ToString() != "")
                                        {
                                            bjshort.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            bjshort.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "入职");
                                        }
                                        bjshort.candidateType = "Onboard";
                                    }
                                    else if (bjshort.candidateStatus == "分配业绩" || bjshort.candidateStatus.IndexOf("分配业绩") == 0)
                                    {
                                        if (abcRow1["NoteStatus"].ToString() != "")
                                        {
                                            bjshort.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            bjshort.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "分配业绩");
                                        }
                                        bjshort.candidateType = "RevenueAllocation";
                                    }
                                    else if (bjshort.candidateStatus == "申请发票" || bjshort.candidateStatus.IndexOf("申请发票") == 0)
                                    {
                                        if (abcRow1["NoteStatus"].ToString() != "")
                                        {
                                            bjshort.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(abcRow1["NoteStatus"].ToString());
                                        }
                                        else
                                        {
                                            bjshort.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(abcRow1["NoteType"].ToString(), "申请发票");
                                        }
                                        bjshort.candidateType = "Invoice";
                                    }
                                }
                                else if (abcRow1["Type"].ToString() == "OfferSign")
                                {
                                    sql = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + abcRow1["FID"].ToString();
                                    DataView dvLY = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    sql = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + abcRow1["FID"].ToString();
                                    DataView dvLYItem = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    // When no KeyProject_LY row has this FID, the note adds no
                                    // detail and leaves the status unchanged.
                                    if (dvLY.Count > 0)
                                    {
                                        // Every item row of the offer is copied into a lyitem. A
                                        // failing parse in any item aborts the whole note.
                                        List<lyitem> abcItems = new List<lyitem>();
                                        foreach (System.Data.DataRowView abcRow31 in dvLYItem)
                                        {
                                            lyitem abcI31 = new lyitem();
                                            abcI31.item = abcRow31["item"].ToString();
                                            // amount and num go through int.Parse (total is rounded). A
                                            // stored value such as "12.5" throws, which drops the whole
                                            // offer row through the catch above.
                                            abcI31.amount = int.Parse(abcRow31["amount"].ToString());
                                            abcI31.num = int.Parse(abcRow31["num"].ToString());
                                            abcI31.total = Convert.ToInt32(abcRow31["total"]);
                                            abcI31.note = abcRow31["note"].ToString();
                                            abcItems.Add(abcI31);

                                        }
                                        // The amounts come from the KeyProject_LY row: YearMoney
                                        // and ProjectMoney are rounded to int, and id is that
                                        // row's id rather than the note's. The dates have a
                                        // trailing " 0:00:00" or " 00:00:00" removed, so midnight
                                        // values show only the date and other times stay intact.
                                        // The user comes from the offer row's LastUser, not the
                                        // note's ModifyUser.
                                        joborder_shortlist_detail_OfferSign bj = new joborder_shortlist_detail_OfferSign()
                                        {
                                            dateAdded = abcRow1["ModifyDate"].ToString(),
                                            salaryStructure = dvLY[0]["Remark"].ToString(),
                                            jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                            annualSalary = Convert.ToInt32(dvLY[0]["YearMoney"]),
                                            signDate = dvLY[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                            onboardDate = dvLY[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                            type = abcRow1["Type"].ToString(),
                                            id = int.Parse(dvLY[0]["id"].ToString()),
                                            active = abcActive,
                                            statusly = abcRow1["NoteStatus"].ToString(),
                                            details = abcItems,
                                            fee = Convert.ToInt32(dvLY[0]["ProjectMoney"]),
                                            notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(abcRow1["NoteStatus"].ToString()),
                                            user = new joborder_shortlist_detail_user { chineseName = GlobalView.GetChineseA0101byA0188(dvLY[0]["LastUser"].ToString()), id = int.Parse(dvLY[0]["LastUser"].ToString()) }
                                        };
                                        bjdetail.Add(bj);
                                        // The label is "签订Offer " plus the converted NoteStatus,
                                        // the same conversion stored in the detail's notestatus.
                                        bjshort.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(abcRow1["NoteStatus"].ToString());
                                        // PayFlag defaults to '' in the query, so any stored
                                        // non-empty value appends " 业绩分配" to the label.
                                        if (dvLY[0]["PayFlag"].ToString() != "")
                                        {
                                            bjshort.candidateStatus = bjshort.candidateStatus + " 业绩分配";
                                        }
                                        bjshort.candidateType = "OfferSign";
                                    }
                                }
                                else if (abcRow1["Type"].ToString() == "OfferAssign")
                                {
                                    // Revenue assignment: FID refers to a KeyLY_Pay1 row.
                                    // AssignMoney and PayStep default to 0.
                                    sql = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + abcRow1["FID"].ToString();
                                    DataView dvLY = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    if (dvLY.Count > 0)
                                    {
                                        // Here jobsubmission takes the note's FID, while id takes
                                        // the note's ID. AssignMoney is parsed from its string
                                        // form with float.Parse, and PayStep with int.Parse.
                                        joborder_shortlist_detail_OfferAssign bj = new joborder_shortlist_detail_OfferAssign()
                                        {
                                            AssignID = int.Parse(dvLY[0]["ID"].ToString()),
                                            jobsubmission = int.Parse(abcRow1["FID"].ToString()),
                                            dateAdded = abcRow1["ModifyDate"].ToString(),
                                            type = abcRow1["Type"].ToString(),
                                            id = int.Parse(abcRow1["ID"].ToString()),
                                            AssignMoney = float.Parse(dvLY[0]["AssignMoney"].ToString()),
                                            PayStep = int.Parse(dvLY[0]["PayStep"].ToString()),
                                            user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                        };
                                        bjdetail.Add(bj);
                                        // The base label "业绩分配" stays only when PayStep is outside
                                        // 0 to 8. Each value from 0 to 8 replaces it with a fixed
                                        // suffix; PayStep 3, for example, gives "业绩分配 已到款".
                                        bjshort.candidateStatus = "业绩分配";
                                        // The checks are independent ifs, but PayStep holds a
                                        // single value, so at most one of them changes the label.
                                        if (dvLY[0]["PayStep"].ToString() == "0")
                                        {
                                            bjshort.candidateStatus = "业绩分配 未通知开票";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "1")
                                        {
                                            bjshort.candidateStatus = "业绩分配 申请发票";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "2")
                                        {
                                            bjshort.candidateStatus = "业绩分配 已开发票";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "3")
                                        {
                                            bjshort.candidateStatus = "业绩分配 已到款";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "4")
                                        {
                                            bjshort.candidateStatus = "业绩分配 提成分配";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "5")
                                        {
                                            bjshort.candidateStatus = "业绩分配 已发放";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "6")
                                        {
                                            bjshort.candidateStatus = "业绩分配 退回发票";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "7")
                                        {
                                            bjshort.candidateStatus = "业绩分配 退款发票";
                                        }
                                        if (dvLY[0]["PayStep"].ToString() == "8")
                                        {
                                            bjshort.candidateStatus = "业绩分配 审批驳回";
                                        }
                                        bjshort.candidateType = "OfferAssign";
                                        
                                    }
                                }
                                else if (abcRow1["Type"].ToString() == "RecommendC")
                                {
                                    joborder_shortlist_detail_CVSent bj = new joborder_shortlist_detail_CVSent()
                                    {
                                        jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        type = abcRow1["Type"].ToString(),
                                        id = int.Parse(abcRow1["ID"].ToString()),
                                        note = abcRow1["Remark"].ToString(),
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    bjdetail.Add(bj);
                                    bjshort.candidateStatus = "推荐给顾问";
                                    bjshort.candidateType = "RecommendC";
                                }
                                else if (abcRow1["Type"].ToString() == "CVSent")
                                {
                                    joborder_shortlist_detail_CVSent bj = new joborder_shortlist_detail_CVSent()
                                    {
                                        jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        type = abcRow1["Type"].ToString(),
                                        id = int.Parse(abcRow1["ID"].ToString()),
                                        note = abcRow1["NoteContent"].ToString(),
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    bjdetail.Add(bj);
                                    bjshort.candidateStatus = "推荐给客户";
                                    // NoteStatus already defaults to '' in the query, so in
                                    // practice this test is about an empty value.
                                    if (!Convert.IsDBNull(abcRow1["NoteStatus"]) && abcRow1["NoteStatus"] != null && abcRow1["NoteStatus"].ToString() != "")
                                    {
                                        bjshort.candidateStatus = "推荐给客户 " + abcRow1["NoteStatus"].ToString();
                                    }
                                    
                                    bjshort.candidateType = "CVSent";
                                }
                                else if (abcRow1["Type"].ToString() == "PMCheck")
                                {
                                    joborder_shortlist_detail_CVSent bj = new joborder_shortlist_detail_CVSent()
                                    {
                                        jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        type = abcRow1["Type"].ToString(),
                                        id = int.Parse(abcRow1["ID"].ToString()),
                                        note = abcRow1["Remark"].ToString(),
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = bjshort.lastUpdate, id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    bjdetail.Add(bj);
                                    bjshort.candidateStatus = "PM审核通过";
                                    bjshort.candidateType = "PMCheck";
                                }
                                else if(abcRow1["Type"].ToString() == "Onboard")
                                {
                                    // WorkDate2 and TSDate2 default to the current time when null,
                                    // so such a date shows as the moment of the query. lystatus is
                                    // read later as "LYStatus", which works because DataRowView
                                    // column lookup ignores case.
                                    sql = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + abcRow1["FID"].ToString();
                                    DataView dvLY = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    string abcNote = "";
                                    if (!Convert.IsDBNull(abcRow1["Remark"]) && abcRow1["Remark"] != null)
                                    {
                                        abcNote = abcRow1["Remark"].ToString();
                                    }

                                    // charge, tax and invoice1 stay as strings. statusobd converts
                                    // the offer row's LYStatus, while notestatus and the label use
                                    // the note's NoteStatus.
                                    joborder_shortlist_detail_OnboardApp bj = new joborder_shortlist_detail_OnboardApp()
                                    {
                                        probationDate = dvLY[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        onboardDate = dvLY[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = "Onboard",
                                        id = int.Parse(abcRow1["ID"].ToString()),
                                        charge = dvLY[0]["ProjectMoney"].ToString(),
                                        tax = dvLY[0]["tax"].ToString(),
                                        invoice1 = dvLY[0]["invoice"].ToString(),
                                        statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dvLY[0]["LYStatus"].ToString()),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(abcRow1["NoteStatus"].ToString()),
                                        note = abcNote,
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    bjdetail.Add(bj);
                                    // The label is "入职 " plus the converted NoteStatus. A later
                                    // Note row can replace the suffix through the "入职" branch.
                                    bjshort.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(abcRow1["NoteStatus"].ToString());
                                    bjshort.candidateType = "Onboard";
                                }
                                else if (abcRow1["Type"].ToString() == "RevenueAllocation")
                                {
                                    sql = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + abcRow1["FID"].ToString() + ")";
                                    DataView dvLY = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    if (dvLY.Count > 0)
                                    {
                                        // invoiceAmount and feeCharge both take ProjectMoney.
                                        // Every other money, date and text field is fixed to zero,
                                        // empty or null. client is the PCustomer read at the
                                        // start, or 1 when it was missing, and both user names are
                                        // the lookup for ModifyUser.
                                        joborder_shortlist_detail_Invoice bj = new joborder_shortlist_detail_Invoice()
                                        {
                                            joborder = int.Parse(dvLY[0]["PID"].ToString()),
                                            invoiceAmount = Convert.ToSingle(dvLY[0]["ProjectMoney"]),
                                            invalidReason = String.Empty,
                                            clientContract = String.Empty,
                                            jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                            candidate = int.Parse(dvLY[0]["ResumeID"].ToString()),
                                            id =  int.Parse(abcRow1["ID"].ToString()),
                                            note = "",
                                            paymentReceivedDate = String.Empty,
                                            type = "RevenueAllocation",
                                            dateAdded = abcRow1["ModifyDate"].ToString(),
                                            finance = null,
                                            user = new joborder_shortlist_detail_user { id = int.Parse(abcRow1["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()) },
                                            sentDate = String.Empty,
                                            active = true,
                                            paymentReceived = 0.0f,
                                            lastUpdateDate = abcRow1["ModifyDate"].ToString(),
                                            client = int.Parse(abcClient.ToString()),
                                            receiver = String.Empty,
                                            estimatepaymentReceivedDate = String.Empty,
                                            feeCharge = Convert.ToSingle(dvLY[0]["ProjectMoney"])
                                        };
                                        bjdetail.Add(bj);
                                        bjshort.candidateStatus = "分配业绩";
                                        bjshort.candidateType = "RevenueAllocation";
                                    }


                                }
                                else if (abcRow1["Type"].ToString() == "Invoice")
                                {

                                    sql = "select * from KeyCusHT_Pay where ID="+abcRow1["FID"].ToString();
                                    DataView dvKeyCusHT = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    if(dvKeyCusHT.Count>0)
                                    {
                                        
                                        // id, joborder and candidate come from the KeyCusHT_Pay
                                        // row's ID, PID and ResumeID, while jobsubmission is the
                                        // note ID. PlanMoney is kept as its string form.
                                        joborder_shortlist_detail_Invoice_new bj = new joborder_shortlist_detail_Invoice_new()
                                        {
                                            id = int.Parse(dvKeyCusHT[0]["ID"].ToString()),
                                            joborder = int.Parse(dvKeyCusHT[0]["PID"].ToString()),
                                            jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                            candidate = int.Parse(dvKeyCusHT[0]["ResumeID"].ToString()),
                                            type = "Invoice",
                                            dateAdded = abcRow1["ModifyDate"].ToString(),
                                            invoice = GlobalInvoice.GetInvoiceByDataRowView(dvKeyCusHT[0], true, true, true),
                                            PlanMoney = dvKeyCusHT[0]["PlanMoney"].ToString(),
                                            user = new joborder_shortlist_detail_user { id = int.Parse(abcRow1["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()) }
                                        };
                                        bjdetail.Add(bj);
                                        bjshort.candidateStatus = "申请发票";
                                        bjshort.candidateType = "Invoice";
                                    }
              
                                }
                                else if (abcRow1["Type"].ToString() == "Reject")
                                {
                                    joborder_shortlist_detail_Reject bj = new joborder_shortlist_detail_Reject()
                                    {
                                        id = int.Parse(abcRow1["ID"].ToString()),
                                        joborder = int.Parse(abcRow["PID"].ToString()),
                                        jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                        candidate = int.Parse(abcRow["RID"].ToString()),
                                        type = "Reject",
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        rejectText = abcRow1["NoteContent"].ToString(),
                                        rejectValue = abcRow1["NoteType"].ToString(),
                                        note = abcRow1["Remark"].ToString(),
                                        user = new joborder_shortlist_detail_user { id = int.Parse(abcRow1["ModifyUser"].ToString()), chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    bjdetail.Add(bj);
                                    bjshort.candidateStatus = abcRow1["NoteContent"].ToString();
                                    bjshort.candidateType = "Reject";
                                    // When the row's MatchFlag is 1 and its Status is "90",
                                    // abcStatus becomes "999" before it is passed to
                                    // GetCurrentStatus. A second Reject note on the same row finds
                                    // "999" and changes nothing.
                                    if (abcRow["MatchFlag"].ToString() == "1" && abcStatus == "90")
                                    {
                                        abcStatus = "999";
                                    }
                                }else
                                {
                                    // Every other note type, including "Shortlist" and "New
                                    // Shortlist", yields a plain Shortlist detail and uses the
                                    // Type text itself as the label. Type "Shortlist" therefore
                                    // gives the label "Shortlist", which a later Note row turns
                                    // into "加入项目 ...".
                                    joborder_shortlist_detail_Shortlist bj = new joborder_shortlist_detail_Shortlist()
                                    {
                                        jobsubmission = int.Parse(abcRow1["ID"].ToString()),
                                        dateAdded = abcRow1["ModifyDate"].ToString(),
                                        type = abcRow1["Type"].ToString(),
                                        user = new joborder_shortlist_detail_user { englishName = bjshort.lastUpdate, chineseName = GlobalView.GetChineseA0101byA0188(abcRow1["ModifyUser"].ToString()), id = int.Parse(abcRow1["ModifyUser"].ToString()) }
                                    };
                                    bjdetail.Add(bj);
                                    bjshort.candidateStatus = abcRow1["Type"].ToString();
                                    bjshort.candidateType = "Shortlist";
                                }
                            }
                            catch (Exception exc1)
                            {

                            }
                        }
                        #endregion

                        // The entry is completed only after every note has been processed, so
                        // candidateStatus and candidateType reflect the last note that set them.
                        bjshort.detail = bjdetail;
                        bjshort.active = "true";
                        // LastA0188 defaults to -99 in the query, so an entry without a last user
                        // gets user -99 instead of failing to parse.
                        bjshort.user = int.Parse(abcRow["LastA0188"].ToString());
                        // currentStatus is derived from the row's Status, or from "999" after the
                        // Reject rule above, not from candidateStatus.
                        bjshort.currentStatus = GlobalProject.GetCurrentStatus(abcStatus);
                        bjshort.id = int.Parse(abcRow["ID"].ToString());
                        bjshort.background = abcRow["background"].ToString();
                        // Only the bare labels are translated. A status already refined to "加入项目
                        // ..." by a Note row is left as it is.
                        if (bjshort.candidateStatus == "Shortlist" || bjshort.candidateStatus == "New Shortlist")
                        {
                            bjshort.candidateStatus = "加入项目";
                        }
                        
                        // Entries are appended in query order, newest update first.
                        list.Add(bjshort);
                   
                  
                }
                catch (Exception exc)
                {

                }
             }
            #endregion

            #endregion
            #region KeyMatching

             // Matched candidates not yet in the project (IsIn=0): only the 50 with the highest
             // Val are read, regardless of how many attached rows were added above. These columns
             // are also passed to GetBasicCandidateByDataRowViewForShortList, so they must cover
             // what that method reads from a match row.
             sql = "select top 50 isnull(ZPResumeInfo.A0209,'') A0209,KeyMatching.ID,"+
                  "          KeyMatching.Val,"+
                  "         KeyMatching.RID,"+
                  "          KeyMatching.PID,"+
                  "         KeyMatching.MatchDate,"+
                  "               isnull(ZPResumeInfo.A9901,'') A9901,"+
                  "				ZPResumeInfo.ID ZPResumeInfoID,"+
                  "				 isnull(ZPResumeInfo.ProCnt,0) ProCnt,"+
                  "				isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,"+
                  "				ZPResumeInfo.CreUser,"+
                  "				ZPResumeInfo.A0101,"+
                  "				 isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,"+
                  "				ZPResumeInfo.A0204,"+
                  "				ZPResumeInfo.A0206,"+
                  "				 isnull(ZPResumeInfo.F4ID,0) F4ID,"+
                  "				ZPResumeInfo.A0203,"+
                  "				ZPResumeInfo.A0112,"+
                  "				 ZPResumeInfo.F4,"+
                  "				 isnull(ZPResumeInfo.CVType,1) CVType,"+
                  "				ZPResumeInfo.A0118,"+
                  "				ZPResumeInfo.A0117,"+
                  "				 isnull(ZPResumeInfo.CreUser,0) CreUser,"+
                  "				ZPResumeInfo.A0122,"+
                  "				 isnull(ZPResumeInfo.LastRemark,'') LastRemark"+
                  "  from KeyMatching "+
                  " inner join ZPResumeInfo on KeyMatching.RID=ZPResumeInfo.ID"+
                  " where KeyMatching.IsIn=0 and KeyMatching.PID=" + id.ToString() + " " +
                  " order by KeyMatching.Val desc ";
            // The same parameter switch as for attached rows: a value of "1" adds cvsentdate and
            // LastCVSentUser while keeping the 50-row limit and the ordering.
            if (GlobalView.GetCVSentDisplayFlagParam() == "1")
             {
                 // cvsentdate is the same day difference to LastCVSentTime as in the attached-row
                 // query.
                 sql = "select top 50 datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate, "+
                    "       isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser,   isnull(ZPResumeInfo.A0209,'') A0209,KeyMatching.ID,"+
                    "         KeyMatching.Val,"+
                    "       KeyMatching.RID,"+
                    "          KeyMatching.PID,"+
                    "         KeyMatching.MatchDate,"+
                    "              isnull(ZPResumeInfo.A9901,'') A9901,"+
                    "				ZPResumeInfo.ID ZPResumeInfoID,"+
                    "				 isnull(ZPResumeInfo.ProCnt,0) ProCnt,"+
                    "				isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,"+
                    "				ZPResumeInfo.CreUser,"+
                    "				ZPResumeInfo.A0101,"+
                    "				 isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,"+
                    "				ZPResumeInfo.A0204,"+
                    "				ZPResumeInfo.A0206,"+
                    "				 isnull(ZPResumeInfo.F4ID,0) F4ID,"+
                    "				ZPResumeInfo.A0203,"+
                    "				ZPResumeInfo.A0112,"+
                    "				 ZPResumeInfo.F4,"+
                    "				 isnull(ZPResumeInfo.CVType,1) CVType,"+
                    "				ZPResumeInfo.A0118,"+
                    "				ZPResumeInfo.A0117,"+
                    "				 isnull(ZPResumeInfo.CreUser,0) CreUser,"+
                    "				ZPResumeInfo.A0122,"+
                    "				 isnull(ZPResumeInfo.LastRemark,'') LastRemark"+
                    "  from KeyMatching "+
                    " inner join ZPResumeInfo on KeyMatching.RID=ZPResumeInfo.ID"+
                    " where KeyMatching.IsIn=0 and KeyMatching.PID=" + id.ToString() + " " +
                    " order by KeyMatching.Val desc ";
            }
            // Match rows involve no per-row queries; each one becomes exactly one entry.
            DataView dvMatch = myData.ExecuteWithQuery(sql).Tables[0].DefaultView;
            #region for程序
            // A failure on one match row drops only that entry, and the remaining matches are
            // still added.
            foreach (System.Data.DataRowView abcRow in dvMatch)
            {
                try
                {
                    SelsaRio.Entity.Basic.joborder_shortlist bjshort = new SelsaRio.Entity.Basic.joborder_shortlist();
                    // MatchDate serves as both dateAdded and lastUpdateDate.
                    // lastUpdateDateFormatText and lastUpdate are not set for match entries.
                    bjshort.dateAdded = abcRow["MatchDate"].ToString();
                    bjshort.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortList(abcRow,user.UserID);
                    bjshort.lastUpdateDate = abcRow["MatchDate"].ToString();
                   
                        List<SelsaRio.Entity.Basic.i_joborder_shortlist_detail> bjdetail = new List<SelsaRio.Entity.Basic.i_joborder_shortlist_detail>();
                        // The single detail uses the KeyMatching ID as jobsubmission and the fixed
                        // type "Match". Its user gets englishName from the CreUser lookup, an
                        // empty chineseName, and an id read with TryInt rather than int.Parse.
                        joborder_shortlist_detail_Shortlist bj = new joborder_shortlist_detail_Shortlist()
                        {
                            jobsubmission = int.Parse(abcRow["ID"].ToString()),
                            dateAdded = abcRow["MatchDate"].ToString(),
                            type = "Match",
                            user = new joborder_shortlist_detail_user { englishName =GlobalView.GetChineseA0101byA0188( abcRow["CreUser"].ToString()), chineseName = "", id = abcRow["CreUser"].TryInt() }
                        };
                        bjdetail.Add(bj);
                        bjshort.detail = bjdetail;
                        // Match entries get fixed labels and never go through the note logic
                        // above.
                        bjshort.candidateStatus = "匹配到";
                        bjshort.candidateType = "Match";
                        bjshort.active = "true";
                        bjshort.user = abcRow["CreUser"].TryInt();
                        // currentStatus is the literal "Match", not a GetCurrentStatus result.
                        bjshort.currentStatus = "Match";
                        // This id is a KeyMatching ID, whereas attached entries use
                        // KeyProjectResume IDs, so the same number can appear in both parts of the
                        // list.
                        bjshort.id = int.Parse(abcRow["ID"].ToString());
                        list.Add(bjshort);
                
                }
                catch (Exception exc)
                {

                }
          
            }
            #endregion
            #endregion
            // Holds at most 900 attached entries when the project has more than 1000 rows,
            // otherwise all of them, followed by at most 50 match entries.
            return list;

        }

    }
}
