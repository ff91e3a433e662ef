/*
 * Builds the project-history list for one record: it reads up to 100 of the newest
 * KeyProjectPRNote rows tied to a candidate, job, client or contact, and turns each into a
 * joborder_shortlist entry with project, client, optional candidate, a status text and at most one
 * typed detail. The four note queries differ only in their WHERE clause and share optional PID,
 * Type and own-user filters. Projects, and resume rows for non-candidate lookups, are loaded once
 * in bulk and matched per note through DataView.RowFilter, while offer, pay and invoice rows are
 * queried per note. Two nested catches decide whether a failing row is dropped or kept without
 * detail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LsDataAccess;
using System.Data;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    internal partial class GlobalProject
    {
       

        /// <summary>
        /// 获取某个简历所有项目的记录
        /// </summary>
        /// <returns></returns>
        public static List<joborder_shortlist> GetOneCVAllProjectPRNote(dynamic data, string strPIDListFilter,int iUserID)
        {
            // Accumulates one entry per note row, newest note first, matching the query's ORDER
            // BY; rows of Type LYRevenueAllocation and rows that fail during the project mapping
            // never reach this list.
            List<joborder_shortlist> temp_joborder_shortlistlist = new List<joborder_shortlist>();

            // One TDataAccess instance serves every query in the method: the note query, the bulk
            // project and resume lookups, and the per-note offer, pay and invoice lookups.
            TDataAccess access = new TDataAccess();

            if (strPIDListFilter != null)
            {
                // Only digits and commas are kept, so the filter can be spliced into the IN (...)
                // lists below as a bare number list; for example " 12, 7a" becomes "12,7".
                strPIDListFilter = new string(strPIDListFilter.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
            }

            // From here on the filter is never null; an empty string means no PID restriction and,
            // for candidate, client and contact lookups, also means the PIDs are collected from
            // the notes themselves further down.
            strPIDListFilter = strPIDListFilter ?? "";
            String strSQL = "";
            String ext_type = "";

            // data is dynamic, so these member reads are bound at run time; each of external_type,
            // external_id, area and prnotetype falls back to a default when null, and
            // external_type picks which of the four note queries runs.
            if (data.external_type != null)
            {
                ext_type = data.external_type;
            }

            int iRID = 0;
            if (data.external_id != null)
            {
                // iRID is the key the notes are matched against: the RID for a candidate, the
                // project ID for a job, PCustomer for a client and PCManagerID for a contact. It
                // stays 0 when external_id is null.
                iRID = data.external_id;
            }

            String strArea = "";
            if (data.area != null)
            {
                // area matters only when it is exactly "self", which limits notes to those last
                // modified by iUserID; "", "all" and any other value leave the query without that
                // restriction.
                strArea = data.area;
            }

            String strPRnoteType = "";
            if (data.prnotetype != null)
            {
                // When non-blank, prnotetype restricts the notes to a single Type value, for
                // example only ClientInterview rows.
                strPRnoteType = data.prnotetype;
            }




            // Each of the four branches below fills this view from the same column list; only the
            // WHERE condition on RID or PID differs.
            DataView dvKeyProjectPRNote = null;
            if (ext_type == "candidate")
            {
                // For a candidate, notes are matched on RID. The isnull wrappers turn NULLs into
                // 0, '' or the current time so the int.Parse calls and string tests in the mapping
                // loop get a value; active defaults to 1, so a note with no active flag counts as
                // active. top 100 with the descending id order keeps only the newest 100 notes.
                strSQL = "select top 100 InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where RID=" + iRID.ToString();
                if (strPIDListFilter.Trim() != "")
                {
                    // Appended to the base WHERE, so with a filter of "12,7" and RID 40 the clause
                    // reads RID=40 and PID in (12,7).
                    strSQL = strSQL + " and PID in (" + strPIDListFilter + ") ";
                }
                if (strPRnoteType.Trim() != "")
                {
                    // Doubling each single quote keeps the type text inside one T-SQL string
                    // literal, so a value O'X is sent as 'O''X'.
                    strSQL = strSQL + " and Type='" + strPRnoteType.Replace("'", "''") + "' ";
                }
                // Only area "self" reaches the ModifyUser clause; iUserID is an int, so its text
                // is a plain number.
                if (strArea != "" && strArea != "all")
                {
                    if (strArea == "self")
                    {
                        strSQL += " and ModifyUser=" + iUserID.ToString() + " ";
                    }
                }
                // Descending id puts the newest note first; together with top 100 it decides which
                // notes are kept when a record has more than 100.
                strSQL += " order by KeyProjectPRNote.id desc";
                // Only the first result table is used; its DefaultView is what the mapping loop
                // walks row by row.
                dvKeyProjectPRNote = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            }
            else if (ext_type == "job")
            {
                // For a job lookup iRID is the project ID itself, so every returned note shares
                // one PID; a PID filter that does not contain that ID yields no notes.
                strSQL = "select top 100 InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID=" + iRID.ToString();
                if (strPIDListFilter.Trim() != "")
                {
                    strSQL = strSQL + " and PID in (" + strPIDListFilter + ") ";
                }
                if (strPRnoteType.Trim() != "")
                {
                    strSQL = strSQL + " and Type='" + strPRnoteType.Replace("'", "''") + "' ";
                }
                if (strArea != "" && strArea != "all")
                {
                    if (strArea == "self")
                    {
                        strSQL += " and ModifyUser=" + iUserID.ToString() + " ";
                    }
                }
                strSQL += " order by KeyProjectPRNote.id desc";
                dvKeyProjectPRNote = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            }
            else if (ext_type == "client")
            {
                // For a client, the subquery picks every KeyProject whose PCustomer equals iRID,
                // so notes from all of that customer's projects are merged into one list, still
                // capped at 100.
                strSQL = "select top 100 InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID in (select ID from KeyProject where PCustomer=" + iRID.ToString() + ") ";
                if (strPIDListFilter.Trim() != "")
                {
                    strSQL = strSQL + " and PID in (" + strPIDListFilter + ") ";
                }
                if (strPRnoteType.Trim() != "")
                {
                    strSQL = strSQL + " and Type='" + strPRnoteType.Replace("'", "''") + "' ";
                }
                if (strArea != "" && strArea != "all")
                {
                    if (strArea == "self")
                    {
                        strSQL += " and ModifyUser=" + iUserID.ToString() + " ";
                    }
                }
                strSQL += " order by KeyProjectPRNote.id desc";
                dvKeyProjectPRNote = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            }
            else if (ext_type == "contact")
            {
                // For a contact, projects are matched on PCManagerID with NULL read as 0, so an
                // iRID of 0 matches every project that has no PCManagerID.
                strSQL = "select top 100 InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,0) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta,isnull(customInterviewer,'') customInterviewer from KeyProjectPRNote where PID in (select ID from KeyProject where isnull(PCManagerID,0)=" + iRID.ToString() + ") ";
                if (strPIDListFilter.Trim() != "")
                {
                    strSQL = strSQL + " and PID in (" + strPIDListFilter + ") ";
                }
                if (strPRnoteType.Trim() != "")
                {
                    strSQL = strSQL + " and Type='" + strPRnoteType.Replace("'", "''") + "' ";
                }
                if (strArea != "" && strArea != "all")
                {
                    if (strArea == "self")
                    {
                        strSQL += " and ModifyUser=" + iUserID.ToString() + " ";
                    }
                }
                strSQL += " order by KeyProjectPRNote.id desc";
                dvKeyProjectPRNote = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            }


            // Project rows supply job title, client, status and IsToPMStep for each note; the loop
            // looks them up by ID through RowFilter, so the view has to hold every PID the notes
            // carry.
            DataView dvKeyProject = null;
            // A candidate, client or contact can span many projects, so their project IDs come
            // either from the caller's filter or from the notes; a job needs only its own project
            // row.
            if (ext_type == "candidate" || ext_type == "client" || ext_type == "contact")
            {
                if (strPIDListFilter.Trim() != "")
                {
                    // With a caller filter the notes were already limited to those PIDs, so
                    // loading exactly those projects covers every note.
                    strSQL = "select keyproject.ID,isnull(keyproject.PStatus,'') PStatus,isnull(keyproject.IsToPMStep,0) IsToPMStep,keyproject.pname,keyproject.pcustomername cname,keyproject.pcustomer cid from  keyproject  where  id in (" + strPIDListFilter + ")";
                    dvKeyProject = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                }
                else
                {
                    // Without a filter, the distinct PIDs are gathered from the notes into a
                    // comma-terminated list.
                    foreach (DataRowView oneRow in dvKeyProjectPRNote)
                    {
                        // Wrapping both sides in commas makes the search match whole IDs only:
                        // with the list "12,5," the text ",12,5," contains ",5," but not ",2,", so
                        // a PID of 2 is still added.
                        if (("," + strPIDListFilter).IndexOf("," + oneRow["PID"].ToString() + ",") < 0)
                        {
                            strPIDListFilter = strPIDListFilter + oneRow["PID"].ToString() + ",";
                        }

                    }
                    if (strPIDListFilter.Trim() != "")
                    {
                        // Drops the trailing comma, turning "12,5," into "12,5" for the IN list.
                        // With no notes the list stays empty, no query runs and dvKeyProject stays
                        // null, which the loop never reads because there are no rows to walk.
                        strPIDListFilter = strPIDListFilter.Substring(0, strPIDListFilter.Length - 1);
                        strSQL = "select keyproject.ID,isnull(keyproject.PStatus,'') PStatus,isnull(keyproject.IsToPMStep,0) IsToPMStep,keyproject.pname,keyproject.pcustomername cname,keyproject.pcustomer cid from  keyproject  where  id in (" + strPIDListFilter + ")";
                        dvKeyProject = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    }
                }
            }
            else if (ext_type == "job")
            {
                // For a job only its own project is loaded, keyed by iRID, which is also the PID
                // of every note returned.
                strSQL = "select keyproject.ID,isnull(keyproject.PStatus,'') PStatus,isnull(keyproject.IsToPMStep,0) IsToPMStep,keyproject.pname,keyproject.pcustomername cname,keyproject.pcustomer cid from  keyproject  where  id=" + iRID.ToString();
                dvKeyProject = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            }

            {
                // Holds ID and A0101 from ZPResumeInfo for the resumes named in the notes; it is
                // filled only for job, client and contact lookups, and in a candidate lookup the
                // entries get no candidate object.
                DataView dvKeyProjectCandidateInfo = null;
                {
                    // In these lookups each note can concern a different resume, so the distinct
                    // RIDs are collected for one bulk query.
                    if (ext_type == "job" || ext_type == "client" || ext_type == "contact")
                    {
                        string strRIDList = "";
                        foreach (DataRowView oneRow in dvKeyProjectPRNote)
                        {
                            // Same whole-ID comma test as for PIDs, here adding each distinct RID
                            // once.
                            if (("," + strRIDList).IndexOf("," + oneRow["RID"].ToString() + ",") < 0)
                            {
                                strRIDList = strRIDList + oneRow["RID"].ToString() + ",";
                            }

                        }
                        if (strRIDList.Trim() != "")
                        {
                            // After the trailing comma is removed, one query loads all those
                            // resumes at once instead of one lookup per note.
                            strRIDList = strRIDList.Substring(0, strRIDList.Length - 1);
                            strSQL = "select ID,A0101 from ZPResumeInfo where id in (" + strRIDList + ")";
                            dvKeyProjectCandidateInfo = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                        }
                    }

                    // Each note row becomes at most one entry, in the query's newest-first order.
                    // The outer try drops the whole entry when anything before the inner try
                    // throws, for example when the note's PID has no matching project row.
                    foreach (DataRowView rowPRNote in dvKeyProjectPRNote)
                    {
                        try
                        {

                            joborder_shortlist tempShortList = new joborder_shortlist();
                            // Narrowing the bulk project view to this note's PID makes
                            // dvKeyProject[0] the note's project for the rest of this iteration;
                            // if no row matches, indexing [0] throws and the outer catch skips the
                            // note.
                            dvKeyProject.RowFilter = "ID=" + rowPRNote["PID"].ToString();
                            joborder_shortlist_joborder tempJoborder = new joborder_shortlist_joborder();
                            tempJoborder.id = int.Parse(rowPRNote["pid"].ToString());
                            tempJoborder.jobTitle = dvKeyProject[0]["pname"].ToString();

                            joborder_shortlist_joborder_client tempClient = new joborder_shortlist_joborder_client();
                            // The client ID and name come from the project's pcustomer and
                            // pcustomername columns, aliased cid and cname in the project query.
                            tempClient.id = int.Parse(dvKeyProject[0]["cid"].ToString());
                            tempClient.name = dvKeyProject[0]["cname"].ToString();
                            tempClient.type = "client";

                            tempJoborder.client = tempClient;

                            // Maps the PStatus code to a status word: 0, 3 and 5 give Live, 8
                            // Successful, 9 Pending, 7 Failed, 6 Cancel, 93 NewPHLY and 97
                            // NoGetPHLY. An empty PStatus, produced by the isnull in the project
                            // query, falls to the default and also reads Live.
                            switch (dvKeyProject[0]["PStatus"].ToString())
                            {
                                case "0":
                                case "3":
                                case "5":
                                    tempJoborder.jobStatus = "Live";
                                    break;
                                case "8":
                                    tempJoborder.jobStatus = "Successful";
                                    break;
                                case "9":
                                    tempJoborder.jobStatus = "Pending";
                                    break;
                                case "7":
                                    tempJoborder.jobStatus = "Failed";
                                    break;
                                case "93":
                                    tempJoborder.jobStatus = "NewPHLY";
                                    break;
                                case "97":
                                    tempJoborder.jobStatus = "NoGetPHLY";
                                    break;
                                case "6":
                                    tempJoborder.jobStatus = "Cancel";
                                    break;
                                default:
                                    tempJoborder.jobStatus = "Live";
                                    break;
                            }

                            tempShortList.joborder = tempJoborder;
                            // ispm carries IsToPMStep as text, "0" when the column was NULL.
                            tempShortList.ispm=dvKeyProject[0]["IsToPMStep"].ToString();
                            //candidate
                            if (ext_type == "job" || ext_type == "client" || ext_type == "contact")
                            {
                                // Finds the note's resume in the bulk view; a note whose RID has
                                // no resume row is left without a candidate object rather than
                                // failing.
                                dvKeyProjectCandidateInfo.RowFilter = "ID=" + rowPRNote["RID"].ToString();
                                if (dvKeyProjectCandidateInfo.Count > 0)
                                {
                                    // The candidate object is built from the RID together with the
                                    // A0101 value already loaded in the bulk resume view.
                                    tempShortList.candidate = GlobalCandidate.GetBasicCandidateByIDForQuickSearchGetOneCVAllProjectPRNote(int.Parse(rowPRNote["RID"].ToString()), dvKeyProjectCandidateInfo[0]["A0101"].ToString());
                                }
                            }

                            // lastUpdateDateFormatText is emptied for every entry; no branch below
                            // sets it.
                            tempShortList.lastUpdateDateFormatText = "";

                            // Each Type branch below adds at most one detail object to this list,
                            // so an entry ends with zero or one detail.
                            List<i_joborder_shortlist_detail> temp_details = new List<i_joborder_shortlist_detail>();

                            // This inner try guards only the Type-specific mapping: if it throws,
                            // the exception is swallowed and the entry is still added with
                            // whatever detail and status were set before the failure.
                            try
                            {
                                // Notes of this Type produce no entry at all: continue leaves the
                                // inner try and moves to the next note, skipping the Add at the
                                // end of the loop body.
                                if (rowPRNote["Type"].ToString() == "LYRevenueAllocation")
                                {
                                    continue;
                                }
                                else
                                {
                                    bool bActive = true;
                                    // Only an active value of exactly "0" marks the note inactive;
                                    // since the query maps NULL to 1, missing flags count as
                                    // active.
                                    if (rowPRNote["active"].ToString() == "0")
                                    {
                                        bActive = false;
                                    }


                                    // A client interview note yields one ClientInterview detail
                                    // and a status text built from round, void marker, final flag
                                    // and interview status.
                                    if (rowPRNote["Type"].ToString() == "ClientInterview")
                                    {
                                        int iFalshEmail = 0;
                                        // final becomes 1 only when NoteStatus is exactly "Final";
                                        // any other status, including empty, leaves it 0.
                                        if (!System.Convert.IsDBNull(rowPRNote["NoteStatus"]) && rowPRNote["NoteStatus"] != null)
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() == "Final")
                                            {
                                                iFalshEmail = 1;
                                            }
                                        }
                                        // InterviewRemark is the only one of these four columns
                                        // not wrapped in isnull in the note query; the others
                                        // already arrive as '' when NULL.
                                        String strInterviewRemark = "";
                                        if (!System.Convert.IsDBNull(rowPRNote["InterviewRemark"]) && rowPRNote["InterviewRemark"] != null)
                                        {
                                            strInterviewRemark =rowPRNote["InterviewRemark"].ToString();
                                        }
                                        // NoteDate feeds the detail's contact field and
                                        // NoteContent its address field.
                                        string strContact = "";
                                        if (!System.Convert.IsDBNull(rowPRNote["NoteDate"]) && rowPRNote["NoteDate"] != null)
                                        {
                                            strContact =  rowPRNote["NoteDate"].ToString();
                                        }
                                        string strAddress = "";
                                        if (!System.Convert.IsDBNull(rowPRNote["NoteContent"]) && rowPRNote["NoteContent"] != null)
                                        {
                                            strAddress = rowPRNote["NoteContent"].ToString();
                                        }


                                        // interviewer, interviewround and interviewdelta are
                                        // coalesced to 0 in the query, so these int.Parse calls
                                        // get a number even when the columns were NULL; the note
                                        // ID fills both jobsubmission and id, and ModifyUser fills
                                        // kpiuser and the user ID.
                                        joborder_shortlist_detail_ClientInterview tempClientInterview = new joborder_shortlist_detail_ClientInterview()
                                        {
                                            jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            type = rowPRNote["Type"].ToString(),
                                            customInterviewer = rowPRNote["customInterviewer"].ToString(),
                                            active =bActive,
                                            interviewer = int.Parse(rowPRNote["interviewer"].ToString()),
                                            round = int.Parse(rowPRNote["interviewround"].ToString()),
                                            date = rowPRNote["interviewdate"].ToString(),
                                            delta = int.Parse(rowPRNote["interviewdelta"].ToString()),
                                            id = int.Parse(rowPRNote["ID"].ToString()),
                                            note = rowPRNote["Remark"].ToString(),

                                            InterviewStatus = rowPRNote["InterviewStatus"].ToString(),

                                            final = iFalshEmail,
  

                                            kpiuser = int.Parse(rowPRNote["ModifyUser"].ToString()),
                                            feedback = strInterviewRemark ,
                                            contact = strContact,
                                            address = strAddress,
                                            
                                            user = new joborder_shortlist_detail_user()
                                            {
                                                englishName = tempShortList.lastUpdate,
                                                chineseName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id = int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }
                                        };


                                        
                                        temp_details.Add(tempClientInterview);

                                        // An inactive interview is wrapped as "作废(客户面试:第N轮)"; an
                                        // active one reads "客户面试:第N轮", with N taken from
                                        // interviewround.
                                        if (bActive == false)
                                        {
                                            tempShortList.candidateStatus = "作废(客户面试:第" + rowPRNote["interviewround"].ToString() + "轮)";
                                        }
                                        else
                                        {
                                            tempShortList.candidateStatus = "客户面试:第" + rowPRNote["interviewround"].ToString() + "轮";
                                        }
                                        // A Final interview gets " 终试" appended, so an active
                                        // final second round reads "客户面试:第2轮 终试".
                                        if (!System.Convert.IsDBNull(rowPRNote["NoteStatus"]) && rowPRNote["NoteStatus"] != null)
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() == "Final")
                                            {
                                                tempShortList.candidateStatus = tempShortList.candidateStatus + " 终试";
                                            }
                                        }
                                        // A non-blank InterviewStatus is appended after a space
                                        // through InterviewStatusFormat, after any " 终试" suffix.
                                        if (!System.Convert.IsDBNull(rowPRNote["InterviewStatus"]) && rowPRNote["InterviewStatus"] != null)
                                        {
                                            if (rowPRNote["InterviewStatus"].ToString().Trim() != "")
                                            {
                                                tempShortList.candidateStatus = tempShortList.candidateStatus + " " + InterviewStatusFormat(rowPRNote["InterviewStatus"].ToString());
                                            }
                                        }

                                        tempShortList.candidateType = "ClientInterview";
                                    }
                                    //单纯的备注和个人备注都是显示备注
                                    else if (rowPRNote["Type"].ToString() == "Note")
                                    {

                                        // The note text is wrapped as a single item so it fits the
                                        // detail's items list.
                                        List<joborder_shortlist_detail_Note_item> temp_item = new List<joborder_shortlist_detail_Note_item>();

                                        joborder_shortlist_detail_Note_item temp = new joborder_shortlist_detail_Note_item();
                                        temp.value = rowPRNote["NoteContent"].ToString();
                                        temp_item.Add(temp);

                                        // category and status are both Option objects: the raw
                                        // NoteType or NoteStatus is kept as code, and its display
                                        // value is looked up through GlobalView.
                                        joborder_shortlist_detail_Note tempItem = new joborder_shortlist_detail_Note()
                                        {
                                            jobsubmission = rowPRNote["ID"].ToString(),
                                            category = new SelsaRio.Entity.Option() {
                                                type = rowPRNote["NoteType"].ToString(),
                                                value = GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(),""),
                                                code=rowPRNote["NoteType"].ToString()
                                            },
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            date = rowPRNote["NoteDate"].ToString(),
                                            type = rowPRNote["Type"].ToString(),
                                            status = new SelsaRio.Entity.Option()
                                            {
                                                type = "jobsubmission_status",
                                                value =  GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString()),
                                                code = rowPRNote["NoteStatus"].ToString()
                                            },
                                            items = temp_item,
                                            id = rowPRNote["ID"].ToString(),
                                            user=new joborder_shortlist_detail_user(){
                                                englishName=tempShortList.lastUpdate,
                                                chineseName=GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id=int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }
                                        };

                                        temp_details.Add(tempItem);




                                        // strFinal becomes " 终试" only when that text appears after
                                        // the first character of the current status, since IndexOf
                                        // has to return more than 0.
                                        string strFinal = "";
                                        if (tempShortList.candidateStatus.IndexOf(" 终试") > 0)
                                        {
                                            strFinal = " 终试";
                                        }
                                        // This chain rewrites the entry's status only when it
                                        // currently equals one of the listed stage texts: the
                                        // stage is kept and a label is appended, taken from
                                        // NoteStatus through Getjobsubmission_statusValue when
                                        // NoteStatus is non-empty, otherwise from the NoteType
                                        // category lookup. Any other current status is left
                                        // unchanged.
                                        if (tempShortList.candidateStatus == "Shortlist" || tempShortList.candidateStatus == "New Shortlist")
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                // When NoteStatus is empty, the category lookup gets
                                                // the stage name as its second argument.
                                                tempShortList.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "加入项目");
                                            }
                                            tempShortList.candidateType = "Shortlist";
                                        }
                                        else if (tempShortList.candidateStatus == "推荐给客户")
                                        {
                                            // Same rule for the "推荐给客户" stage, with candidateType
                                            // set to CVSent.
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "推荐给客户");
                                            }


                                            tempShortList.candidateType = "CVSent";
                                        }
                                        else if (tempShortList.candidateStatus == "客户面试:第1轮")
                                        {
                                            // The six interview-round cases differ only in the
                                            // round number; each inserts strFinal between the
                                            // stage and the label and sets candidateType to
                                            // ClientInterview.
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "客户面试:第1轮" + strFinal + " " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "客户面试:第1轮" + strFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "客户面试");
                                            }


                                            tempShortList.candidateType = "ClientInterview";
                                        }
                                        else if (tempShortList.candidateStatus == "客户面试:第2轮")
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "客户面试:第2轮" + strFinal + " " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "客户面试:第2轮" + strFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "客户面试");
                                            }
                                            tempShortList.candidateType = "ClientInterview";
                                        }
                                        else if (tempShortList.candidateStatus == "客户面试:第3轮")
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "客户面试:第3轮" + strFinal + " " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "客户面试:第3轮" + strFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "客户面试");
                                            }
                                            tempShortList.candidateType = "ClientInterview";
                                        }
                                        else if (tempShortList.candidateStatus == "客户面试:第4轮")
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "客户面试:第4轮" + strFinal + " " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "客户面试:第4轮" + strFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "客户面试");
                                            }
                                            tempShortList.candidateType = "ClientInterview";
                                        }
                                        else if (tempShortList.candidateStatus == "客户面试:第5轮")
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "客户面试:第5轮" + strFinal + " " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "客户面试:第5轮" + strFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "客户面试");
                                            }


                                            tempShortList.candidateType = "ClientInterview";
                                        }
                                        else if (tempShortList.candidateStatus == "客户面试:第6轮")
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = "客户面试:第6轮" + strFinal + " " + GlobalView.Getjobsubmission_statusValue(rowPRNote["NoteStatus"].ToString());
                                            }
                                            else
                                            {
                                                tempShortList.candidateStatus = "客户面试:第6轮" + strFinal + " " + GlobalView.Getjobsubmission_note_categoryValue(rowPRNote["NoteType"].ToString(), "客户面试");
                                            }


                                            tempShortList.candidateType = "ClientInterview";
                                        }
                                    }
                                    else if (rowPRNote["Type"].ToString() == "OfferSign")
                                    {
                                        // An OfferSign note points through FID to a KeyProject_LY
                                        // row; LastUser, PayFlag and ProjectMoney are coalesced in
                                        // this query, while YearMoney, LYDate and WorkDate1 are
                                        // not.
                                        strSQL = "select id,Remark,YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + rowPRNote["FID"].ToString();
                                        DataView dvOfferSign = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                                        // The salary line items are keyed by the same FID through
                                        // lyid, so each OfferSign note costs two extra queries.
                                        strSQL = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + rowPRNote["FID"].ToString();
                                        DataView dvSalaryStructure = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                        
                                        // Without a matching KeyProject_LY row no detail is added
                                        // and the status stays as it was, but the entry itself is
                                        // still kept.
                                        if (dvOfferSign.Count > 0)
                                        {
                                            List<lyitem> temp_lyitem = new List<lyitem>();
                                            // Each KeyProjectLYItem row becomes one lyitem in the
                                            // offer detail's details list.
                                            foreach (DataRowView tempLyitem in dvSalaryStructure)
                                           { 
                                                lyitem temp = new lyitem();
                                                temp.item = tempLyitem["item"].ToString();
                                                // amount and num must hold whole numbers (total is rounded). A
                                                // decimal string makes int.Parse throw, and the
                                                // inner catch then leaves this entry without offer
                                                // details.
                                                temp.amount = int.Parse(tempLyitem["amount"].ToString());
                                                temp.num = int.Parse(tempLyitem["num"].ToString());
                                                // Convert.ToInt32 rounds a fractional total to the
                                                // nearest integer with halves going to the even
                                                // neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
                                                temp.total = Convert.ToInt32(tempLyitem["total"]);
                                                temp.note = tempLyitem["note"].ToString();
                                                temp_lyitem.Add(temp);
                                           }

                                              // annualSalary and fee are rounded to int the same
                                              // way; the sign and onboard dates drop a trailing "
                                              // 0:00:00" or " 00:00:00" so a midnight value shows
                                              // only its date part. The user here is LastUser from
                                              // the offer row, not the note's ModifyUser.
                                              joborder_shortlist_detail_OfferSign tempOfferSign = new joborder_shortlist_detail_OfferSign() { 
                                                dateAdded=GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                                salaryStructure = dvOfferSign[0]["Remark"].ToString(),
                                                jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                                annualSalary = Convert.ToInt32(dvOfferSign[0]["YearMoney"]),
                                                signDate = dvOfferSign[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                                onboardDate = dvOfferSign[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                                  type = rowPRNote["Type"].ToString(),
                                                  id = int.Parse(dvOfferSign[0]["id"].ToString()),
                                                  active = bActive,
                                                  statusly = rowPRNote["NoteStatus"].ToString(),
                                                  details = temp_lyitem,

                                                  fee = Convert.ToInt32(dvOfferSign[0]["ProjectMoney"]),

                                                  notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(rowPRNote["NoteStatus"].ToString()),

                                                  user = new joborder_shortlist_detail_user(){
                                                      chineseName=GlobalView.GetChineseA0101byA0188(dvOfferSign[0]["LastUser"].ToString()),
                                                      id=int.Parse(dvOfferSign[0]["LastUser"].ToString())
                                                  }

                                              };

                                              temp_details.Add(tempOfferSign);





                                            // The status is "签订Offer " plus NoteStatus passed
                                            // through BMKeyProjectResumeStatusBMToMC, the same
                                            // text stored in notestatus.
                                            tempShortList.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(rowPRNote["NoteStatus"].ToString());

                                            // A non-empty PayFlag, which is '' when NULL, appends
                                            // " 业绩分配" to that status.
                                            if (dvOfferSign[0]["PayFlag"].ToString() != "")
                                            {
                                                tempShortList.candidateStatus = tempShortList.candidateStatus + " 业绩分配";
                                            }


                                            tempShortList.candidateType = "OfferSign";
                                        }
                                    }
                                    else if (rowPRNote["Type"].ToString() == "OfferAssign")
                                    {
                                        // An OfferAssign note points through FID to a KeyLY_Pay1
                                        // row; AssignMoney and PayStep are coalesced to 0, while
                                        // the three step dates are not.
                                        strSQL = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep,PayStep1Date,PayStep2Date,PayStep3Date from KeyLY_Pay1 where ID=" + rowPRNote["FID"].ToString();
                                        DataView dvOfferAssign = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                        if (dvOfferAssign.Count > 0)
                                        {

                                            // Each pay-step date stays empty when its column is
                                            // NULL, otherwise it takes the column's default string
                                            // form.
                                            string strPayStep1Date = "";
                                            string strPayStep2Date = "";
                                            string strPayStep3Date = "";
                                            if (!System.Convert.IsDBNull(dvOfferAssign[0]["PayStep1Date"]) && dvOfferAssign[0]["PayStep1Date"] != null)
                                            {
                                                strPayStep1Date = dvOfferAssign[0]["PayStep1Date"].ToString();
                                            }
                                            if (!System.Convert.IsDBNull(dvOfferAssign[0]["PayStep2Date"]) && dvOfferAssign[0]["PayStep2Date"] != null)
                                            {
                                                strPayStep2Date = dvOfferAssign[0]["PayStep2Date"].ToString();
                                            }
                                            if (!System.Convert.IsDBNull(dvOfferAssign[0]["PayStep3Date"]) && dvOfferAssign[0]["PayStep3Date"] != null)
                                            {
                                                strPayStep3Date = dvOfferAssign[0]["PayStep3Date"].ToString();
                                            }


                                            // Here jobsubmission is the note's FID, the KeyLY_Pay1
                                            // ID, while id is the note's own ID; AssignMoney is
                                            // parsed as float from its string form.
                                            joborder_shortlist_detail_OfferAssign tempOfferAssign = new joborder_shortlist_detail_OfferAssign() { 
                                                AssignID=int.Parse(dvOfferAssign[0]["ID"].ToString()),
                                                jobsubmission = int.Parse(rowPRNote["FID"].ToString()),
                                                dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                                type = rowPRNote["Type"].ToString(),
                                                id =int.Parse(rowPRNote["ID"].ToString()),
                                                AssignMoney = float.Parse(dvOfferAssign[0]["AssignMoney"].ToString()),
                                                PayStep = int.Parse(dvOfferAssign[0]["PayStep"].ToString()),
                                                PayStep1Date =  strPayStep1Date,
                                                PayStep2Date = strPayStep2Date,
                                                PayStep3Date = strPayStep3Date,
                                                user=new joborder_shortlist_detail_user(){
                                                    englishName=tempShortList.lastUpdate,
                                                    chineseName=GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                    id=int.Parse(rowPRNote["ModifyUser"].ToString())
                                                }

                                            };

                                            temp_details.Add(tempOfferAssign);



                                            // Without a KeyLY_Pay1 row no detail is added and the
                                            // status is left as it was.
                                            tempShortList.candidateStatus = "业绩分配";
                                            tempShortList.candidateType = "OfferAssign";
                                        }
                                    }
                                    else if (rowPRNote["Type"].ToString() == "RecommendC")
                                    {

                                        // dateAdded here is the raw ModifyDate string, not passed
                                        // through FormatDateToYYYYMMDDHHMM as in the other
                                        // branches, and note is the Remark as stored.
                                        joborder_shortlist_detail_CVSent tempCVSent = new joborder_shortlist_detail_CVSent()
                                        {
                                            jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                            dateAdded = rowPRNote["ModifyDate"].ToString(),
                                            type = rowPRNote["Type"].ToString(),
                                            id = int.Parse(rowPRNote["ID"].ToString()),
                                            note = rowPRNote["Remark"].ToString(),
                                            user = new joborder_shortlist_detail_user()
                                            {
                                                englishName = tempShortList.lastUpdate,
                                                chineseName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id = int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }

                                        };
                                        temp_details.Add(tempCVSent);


                                        tempShortList.candidateStatus = "推荐给顾问";
                                        tempShortList.candidateType = "RecommendC";

                                    }
                                    else if (rowPRNote["Type"].ToString() == "CVPM")
                                    {
                                        // CVPM and CVSent build the same kind of detail; they
                                        // differ only in the stage text and candidateType.
                                        string strFollow = "";

                                        tempShortList.candidateStatus = "推荐对接人";
                                        // A non-empty NoteStatus becomes strFollow and is appended
                                        // to the stage after a space.
                                        if (!System.Convert.IsDBNull(rowPRNote["NoteStatus"]) && rowPRNote["NoteStatus"] != null)
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                strFollow = rowPRNote["NoteStatus"].ToString();

                                                tempShortList.candidateStatus = "推荐对接人 " + rowPRNote["NoteStatus"].ToString();
                                            }
                                        }

                                        tempShortList.candidateType = "CVPM";

                                        // The note text joins an optional reason and an optional
                                        // follow-up: with Remark R, NoteStatus S and NoteContent C
                                        // it is "推荐理由：R>>S：C"; with no Remark it is "S：C"; with no
                                        // NoteStatus it is just "推荐理由：R"; with neither it stays
                                        // empty.
                                        string tempNote = "";
                                        if (rowPRNote["Remark"].ToString() != "")
                                        {
                                            tempNote = "推荐理由：" + rowPRNote["Remark"].ToString();
                                        }
                                        if (strFollow != "")
                                        {
                                            if (tempNote == "")
                                            {
                                                tempNote = tempNote + strFollow + "：" + rowPRNote["NoteContent"].ToString();
                                            }
                                            else
                                            {
                                                tempNote = tempNote + ">>" + strFollow + "：" + rowPRNote["NoteContent"].ToString();
                                            }
                                        }
                                        joborder_shortlist_detail_CVSent tempCVPM = new joborder_shortlist_detail_CVSent() { 
                                            jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            type = rowPRNote["Type"].ToString(),
                                            id = int.Parse(rowPRNote["ID"].ToString()),
                                            note = tempNote,
                                            user = new joborder_shortlist_detail_user()
                                            {
                                                englishName = tempShortList.lastUpdate,
                                                chineseName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id=int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }
                                        };
                                        temp_details.Add(tempCVPM);

                                    }
                                    else if (rowPRNote["Type"].ToString() == "CVSent")
                                    {
                                        // Same status and note rules as CVPM, with the stage
                                        // "推荐给客户" and candidateType CVSent.
                                        string strFollow = "";


                                        tempShortList.candidateStatus = "推荐给客户";
                                        if (!System.Convert.IsDBNull(rowPRNote["NoteStatus"]) && rowPRNote["NoteStatus"] != null)
                                        {
                                            if (rowPRNote["NoteStatus"].ToString() != "")
                                            {
                                                strFollow = rowPRNote["NoteStatus"].ToString();

                                                tempShortList.candidateStatus = "推荐给客户 " + rowPRNote["NoteStatus"].ToString();
                                            }
                                        }

                                        tempShortList.candidateType = "CVSent";

                                        string tempNote = "";
                                        if (rowPRNote["Remark"].ToString() != "")
                                        {
                                            tempNote = "推荐理由：" + rowPRNote["Remark"].ToString();
                                        }
                                        if (strFollow != "")
                                        {
                                            if (tempNote == "")
                                            {
                                                tempNote = tempNote + strFollow + "：" + rowPRNote["NoteContent"].ToString();
                                            }
                                            else
                                            {
                                                tempNote = tempNote + ">>" + strFollow + "：" + rowPRNote["NoteContent"].ToString();
                                            }
                                        }
                                        joborder_shortlist_detail_CVSent tempCVSent = new joborder_shortlist_detail_CVSent() { 
                                            jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            type = rowPRNote["Type"].ToString(),
                                            id = int.Parse(rowPRNote["ID"].ToString()),
                                            note = tempNote,
                                            user = new joborder_shortlist_detail_user()
                                            {
                                                englishName = tempShortList.lastUpdate,
                                                chineseName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id = int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }
                                        };
                                        temp_details.Add(tempCVSent);
                                    }
                                    else if (rowPRNote["Type"].ToString() == "PMCheck")
                                    {
                                        // Both user name fields take tempShortList.lastUpdate, and
                                        // note is the Remark unchanged.
                                        joborder_shortlist_detail_CVSent tempCVSPMCheck = new joborder_shortlist_detail_CVSent() { 
                                            jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            type = rowPRNote["Type"].ToString(),
                                            id = int.Parse(rowPRNote["ID"].ToString()),
                                            note = rowPRNote["Remark"].ToString(),
                                            user= new joborder_shortlist_detail_user()
                                            {
                                                englishName=tempShortList.lastUpdate,
                                                chineseName=tempShortList.lastUpdate,
                                                id=int.Parse(rowPRNote["ModifyUser"].ToString())

                                            }
                                        };

                                        temp_details.Add(tempCVSPMCheck);
                                        tempShortList.candidateStatus = "PM审核通过";



                                        tempShortList.candidateType = "PMCheck";
                                    }
                                    else if (rowPRNote["Type"].ToString() == "Onboard")
                                    {
                                        // An Onboard note points through FID to a KeyProject_LY
                                        // row; WorkDate2, TSDate2 and lystatus are coalesced so
                                        // the string handling below has values.
                                        strSQL = "select id,isnull(WorkDate2,'') WorkDate2,isnull(TSDate2,'') TSDate2,isnull(lystatus,'0') lystatus  from KeyProject_LY where ID=" + rowPRNote["FID"].ToString();
                                        DataView dvKeyLY = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                                        string strlystatuscontent = "";
                                        if (!System.Convert.IsDBNull(rowPRNote["Remark"]) && rowPRNote["Remark"] != null)
                                        {
                                            strlystatuscontent = rowPRNote["Remark"].ToString();
                                        }
                                        // dvKeyLY[0] is read without a count check: if no row
                                        // matches, the indexer throws and the inner catch leaves
                                        // this entry without a detail. probationDate strips the
                                        // midnight time part and a fixed default-date text,
                                        // onboardDate only the time part; statusobd maps the offer
                                        // row's status and notestatus the note's.
                                        joborder_shortlist_detail_Onboard temponBoard = new joborder_shortlist_detail_Onboard() { 
                                            probationDate = dvKeyLY[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", "").Replace("1900/1/1", ""),
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            onboardDate = dvKeyLY[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                            type = "Onboard",
                                            id = int.Parse(rowPRNote["ID"].ToString()),
                                            statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dvKeyLY[0]["LYStatus"].ToString()),
                                            notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(rowPRNote["NoteStatus"].ToString()),
                                            note = strlystatuscontent,
                                            user=new joborder_shortlist_detail_user(){
                                                englishName=tempShortList.lastUpdate,
                                                chineseName=GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id=int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }
                                        };
                                        temp_details.Add(temponBoard);


                                        // The status is "入职 " plus the mapped NoteStatus.
                                        tempShortList.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(rowPRNote["NoteStatus"].ToString());
                                        tempShortList.candidateType = "Onboard";
                                    }
                                    else if (rowPRNote["Type"].ToString() == "RevenueAllocation")
                                    {

                                       
                                        // For RevenueAllocation, FID is a keyly_pay ID; the
                                        // subquery follows its lyid to the KeyProject_LY row,
                                        // whose PID, ResumeID and ProjectMoney fill the invoice
                                        // detail.
                                        strSQL = "select * from keyproject_ly where id in (select lyid from keyly_pay where id=" + rowPRNote["FID"].ToString() + ")";
                                        DataView dvly = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                        if (dvly.Count>0)
                                        {
                                            // Fields the row does not carry get fixed values:
                                            // empty strings for dates, receiver and texts, finance
                                            // null, active true, paymentReceived 0, client 1 and
                                            // feeCharge 100. Both name fields take the value from
                                            // GetChineseA0101byA0188, and lastUpdateDate keeps
                                            // ModifyDate unformatted.
                                            joborder_shortlist_detail_Invoice temp_Invoice = new joborder_shortlist_detail_Invoice()
                                            {
                                                joborder = int.Parse(dvly[0]["PID"].ToString()),
                                                invoiceAmount = Convert.ToSingle(dvly[0]["ProjectMoney"]),
                                                invalidReason = String.Empty,
                                                clientContract = String.Empty,
                                                jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                                candidate = int.Parse(dvly[0]["ResumeID"].ToString()),
                                                id = int.Parse(rowPRNote["ID"].ToString()),
                                                note = "",
                                                paymentReceivedDate = String.Empty,
                                                type = "RevenueAllocation",
                                                dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                                finance = null,
                                                user = new joborder_shortlist_detail_user()
                                                {
                                                    id = int.Parse(rowPRNote["ModifyUser"].ToString()),
                                                    chineseName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                    englishName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString())
                                                },
                                                sentDate = String.Empty,
                                                active = true,
                                                paymentReceived = 0,
                                                lastUpdateDate = rowPRNote["ModifyDate"].ToString(),
                                                client = 1,
                                                receiver = String.Empty,
                                                estimatepaymentReceivedDate = String.Empty,
                                                feeCharge = 100
                                            };
                                            temp_details.Add(temp_Invoice);



                                            // Only reached when the keyproject_ly row exists;
                                            // otherwise no detail is added and the status is
                                            // unchanged.
                                            tempShortList.candidateStatus = "分配业绩";
                                            tempShortList.candidateType = "RevenueAllocation";
                                        }
                                    }
                                    else if (rowPRNote["Type"].ToString() == "Invoice")
                                    {

                                        // For an Invoice note, FID is a KeyCusHT_Pay ID; the whole
                                        // row is read so GlobalInvoice.GetInvoiceByDataRowView can
                                        // build the invoice object from it.
                                        strSQL = "select * from KeyCusHT_Pay where ID=" + rowPRNote["FID"].ToString();
                                        
                                        DataView dvly = access.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                                        if (dvly.Count > 0)
                                        {
                                            // Here id is the KeyCusHT_Pay ID rather than the
                                            // note's, jobsubmission is the note ID, and PlanMoney
                                            // is passed on as text.
                                            joborder_shortlist_detail_Invoice_new new_Invoice = new joborder_shortlist_detail_Invoice_new()
                                            {
                                                id = int.Parse(dvly[0]["ID"].ToString()),
                                                joborder = int.Parse(dvly[0]["PID"].ToString()),
                                                jobsubmission = int.Parse(rowPRNote["ID"].ToString()),
                                                candidate = int.Parse(dvly[0]["ResumeID"].ToString()),
                                                type = "Invoice",
                                                dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                                

                                                invoice = GlobalInvoice.GetInvoiceByDataRowView(dvly[0],true,true,true),

                                                PlanMoney = dvly[0]["PlanMoney"].ToString(),

                                                user = new joborder_shortlist_detail_user()
                                                {
                                                    id = int.Parse(rowPRNote["ModifyUser"].ToString()),
                                                    chineseName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                    englishName = GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString())
                                                },
                                                
                                            };
                                            temp_details.Add(new_Invoice);



                                            tempShortList.candidateStatus = "申请发票";
                                            tempShortList.candidateType = "Invoice";
                                        }
                                    }
                                    else if (rowPRNote["Type"].ToString() == "Reject")
                                    {

                                        // joborder comes from the project row selected by the
                                        // RowFilter at the top of the loop, so it equals the
                                        // note's PID; jobsubmission is fixed at 0. NoteContent is
                                        // the rejection text and NoteType its value code.
                                        joborder_shortlist_detail_Reject tempReject = new joborder_shortlist_detail_Reject()
                                        {
                                            id = int.Parse(rowPRNote["ID"].ToString()), 
                                            joborder = int.Parse(dvKeyProject[0]["ID"].ToString()), 
                                            jobsubmission =0, 
                                            candidate = int.Parse(rowPRNote["RID"].ToString()), 
                                            type = "Reject", 
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()), 
                                            rejectText = rowPRNote["NoteContent"].ToString(), 
                                            rejectValue = rowPRNote["NoteType"].ToString(), 
                                            note = rowPRNote["Remark"].ToString(), 
                                            user=new joborder_shortlist_detail_user(){
                                             id=int.Parse(rowPRNote["ModifyUser"].ToString()), 
                                             chineseName= GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                              englishName= GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString())

                                            },
                                        };
                                        temp_details.Add(tempReject);



                                        // The entry's status is the rejection text itself.
                                        tempShortList.candidateStatus = rowPRNote["NoteContent"].ToString();
                                        tempShortList.candidateType = "Reject";
                                    }
                                    else
                                    {

                                        // Every Type not named above, including an empty Type,
                                        // ends here as a plain Shortlist detail.
                                        joborder_shortlist_detail_Shortlist tempShortlist = new joborder_shortlist_detail_Shortlist() { 
                                            jobsubmission=int.Parse(rowPRNote["ID"].ToString()),
                                            dateAdded = GlobalView.FormatDateToYYYYMMDDHHMM(rowPRNote["ModifyDate"].ToString()),
                                            type = rowPRNote["Type"].ToString(),
                                            user = new joborder_shortlist_detail_user()
                                            {
                                                englishName = tempShortList.lastUpdate,
                                                chineseName =GlobalView.GetChineseA0101byA0188(rowPRNote["ModifyUser"].ToString()),
                                                id=int.Parse(rowPRNote["ModifyUser"].ToString())
                                            }
                                        };
                                        temp_details.Add(tempShortlist);


                                        // The raw Type text becomes the status, while
                                        // candidateType is always Shortlist for this fallback.
                                        tempShortList.candidateStatus = rowPRNote["Type"].ToString();
                                        tempShortList.candidateType = "Shortlist";
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }


                            // The detail list is attached even when the inner catch fired, so a
                            // failed mapping leaves an entry with zero details rather than
                            // dropping it.
                            tempShortList.detail=temp_details;
                    
                            // Reached for every note except LYRevenueAllocation ones and those
                            // whose mapping threw before the inner try.
                            temp_joborder_shortlistlist.Add(tempShortList);
                        }
                        catch (Exception ex)
                        {
                        }

                    }
                    // The list holds at most 100 entries, one per kept note, in newest-first
                    // order; it is empty when no note matched.
                    return temp_joborder_shortlistlist;
                }
            }

        }
    }
}
