/*
 * Builds Excel exports of the candidates linked to a job order, and works out a text label for a
 * candidate's current pipeline stage. GetCandidateListFile returns the bytes of a fixed workbook
 * file stored under the application folder. GetJobOrderCandidateListFile checks the user's right
 * and reads the project and customer names. It then selects the project's candidate rows, all of
 * them or a filtered subset, and writes one of two sheet layouts with Aspose.Cells, chosen by a
 * global flag. PipelineStatusMC replays one candidate's notes for one project in ID order; each
 * note replaces or refines the label left by the earlier notes.
 */
using System;
using System.Linq;
using LsDataAccess;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity.PageModels;
using Newtonsoft.Json.Serialization;
using Aspose.Cells;
using Aspose.Words;
using System.Data.SqlTypes;
using System.Net.Mail;
using SelsaRio.Entity.Enum;
using System.Web.Script.Serialization;
using System.Net.NetworkInformation;
using SelsaRio.Entity;
using log4net;
using System.Text.RegularExpressions;
using System.Runtime.Caching;
using System.Linq.Expressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ThoughtWorks.QRCode.Codec;
using SelsaRio.Core;

//文件操作类
namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// Returns the whole content of file/demo.xlsx under the application base directory,
        /// labelled with an Excel MIME type and with "demo.xlsx" as both the file name and the
        /// download name.
        /// </summary>
        public PageFileReturn GetCandidateListFile(QueryParams query)
        {
            PageFileReturn ajaxResult = new PageFileReturn();
            // The file is opened read-only with FileShare.Read, so concurrent requests can read it
            // at the same time. If the file is missing, the FileStream constructor throws out of
            // this method.
            using (FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "/file/demo.xlsx", FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The buffer is sized to the full file length and filled from offset 0, then
                // stored directly as the result's buffer.
                byte[] bytes = new byte[(int)fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);
                ajaxResult.buffer = bytes;
                ajaxResult.mime = "application/vnd.ms-excel";
                ajaxResult.filename = "demo.xlsx";
                ajaxResult.filedownloadname = "demo.xlsx";
            }
            return ajaxResult;
        }

        /// <summary>
        /// Both branches start the same way: they return null when the user lacks the right, set
        /// strPName to the project name for the caller, and select the candidates. An strIDList
        /// that is empty or "all" (in any case, ignoring surrounding spaces) exports every
        /// candidate of the job order. Otherwise only the listed KeyProjectResume IDs that also
        /// belong to that job order are exported. The return value is the saved workbook as a byte
        /// array.
        /// </summary>
        public byte[] GetJobOrderCandidateListFile(int joborderid, string strIDList, ref string strPName)
        {
            // A flag value of exactly "1" selects the first layout, with 18 columns, education
            // split into first and last entries, and computed year counts. Any other value falls
            // through to the second layout, with 19 columns covering status, salary, project and
            // customer details.
            if (GlobalView.GetPRExcelFlagParam()=="1")
            {
                // Without the right, the method returns null before strPName is touched. Callers
                // must check for null before treating the result as a file.
                if (TWebUser.HaveRight("24010229", this.user.UserID) == false)
                {
                    return null;
                }
                TDataAccess tdataAccessTemp = new TDataAccess();
                string toBeAssign = "";
                toBeAssign = "select PName from KeyProject where ID=" + joborderid.ToString();
                // strPName is set here, before the sheet is built, so the caller receives the
                // project name even when later rows fail or the export is cut short.
                strPName = tdataAccessTemp.ExecuteScalar(toBeAssign).ToString();
                toBeAssign = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where ID=" + joborderid.ToString() + ")";
                string projectCustomer = tdataAccessTemp.ExecuteScalar(toBeAssign).ToString();
                // The default query returns every candidate linked to the job order, newest
                // lastUpdateDate first, with ties ordered by Status. isnull turns null text
                // columns into '' and a null A01099 into 0.
                toBeAssign = "select isnull(ZPResumeInfo.school,'') school,isnull(ZPResumeInfo.major,'') major,KeyProjectResume.lastUpdateDate,isnull(ZPResumeInfo.A0103,'') A0103,ZPResumeInfo.subject,ZPResumeInfo.A0124,ZPResumeInfo.A9901,ZPResumeInfo.A0102,ZPResumeInfo.A0112,ZPResumeInfo.ID,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProjectResume.Status,ZPResumeInfo.A0118,ZPResumeInfo.A0122,isnull(zpresumeinfo.lastremark,'') lastremark,isnull(A01099,0) A01099 from keyprojectresume inner join zpresumeinfo on keyprojectresume.rid=zpresumeinfo.id where keyprojectresume.pid=" + joborderid.ToString() + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                // The ID filter applies only when strIDList has content other than "all". Each
                // comma-separated token is trimmed and kept only if it is an optionally signed run
                // of digits. For example, " 12, abc,-3 ,7" becomes "12,-3,7".
                if (strIDList.Trim() != "" && strIDList.Trim().ToLower() != "all")
                {
                    string safeIDList = string.Join(",", strIDList.Split(',').Select(s => s.Trim()).Where(s => Regex.IsMatch(s, "^-?[0-9]+$")).ToArray());
                    // When no token survives, as with "abc" alone, the list becomes "0". The IN
                    // clause below therefore still receives a syntactically valid value instead of
                    // an empty pair of brackets.
                    if (safeIDList == "")
                    {
                        safeIDList = "0";
                    }
                    // This query has the same columns and ordering as the default one, but is
                    // limited to the listed KeyProjectResume IDs. The pid condition is still
                    // required, so listed IDs that belong to another job order are left out.
                    toBeAssign = "select isnull(ZPResumeInfo.school,'') school,isnull(ZPResumeInfo.major,'') major,KeyProjectResume.lastUpdateDate,isnull(ZPResumeInfo.A0103,'') A0103,ZPResumeInfo.subject,ZPResumeInfo.A0124,ZPResumeInfo.A9901,ZPResumeInfo.A0102,ZPResumeInfo.A0112,ZPResumeInfo.ID,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProjectResume.Status,ZPResumeInfo.A0118,ZPResumeInfo.A0122,isnull(zpresumeinfo.lastremark,'') lastremark,isnull(A01099,0) A01099 from keyprojectresume inner join zpresumeinfo on keyprojectresume.rid=zpresumeinfo.id where keyprojectresume.id in (" + safeIDList + ") and keyprojectresume.pid=" + joborderid.ToString() + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
                }
                DataView detailCandidates = tdataAccessTemp.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                Workbook newtoBeInsert = new Workbook();
                Worksheet worksheet = newtoBeInsert.Worksheets[0];
                // Row 0 holds the header texts and data starts at row 1. Each header column index
                // here must match the column index written for that field in the loop below.
                worksheet.Cells[0, 0].Value = "应聘单位";
                worksheet.Cells[0, 1].Value = "应聘职位";
                worksheet.Cells[0, 2].Value = "姓名";
                worksheet.Cells[0, 3].Value = "联系电话";
                worksheet.Cells[0, 4].Value = "邮箱";
                worksheet.Cells[0, 5].Value = "性别";
                worksheet.Cells[0, 6].Value = "出生日期";
                worksheet.Cells[0, 7].Value = "年龄";
                worksheet.Cells[0, 8].Value = "政治面貌";
                worksheet.Cells[0, 9].Value = "最高学历";
                worksheet.Cells[0, 10].Value = "学校名称";
                worksheet.Cells[0, 11].Value = "专业名称";
                worksheet.Cells[0, 12].Value = "第一学历";
                worksheet.Cells[0, 13].Value = "学校名称";
                worksheet.Cells[0, 14].Value = "专业名称";
                worksheet.Cells[0, 15].Value = "工作年限";
                worksheet.Cells[0, 16].Value = "最近工作单位";
                worksheet.Cells[0, 17].Value = "最近工作职务";
                // rowIndex is both the running count of candidates and the sheet row being
                // written. It is incremented before anything else in the loop body, so a candidate
                // whose row throws still uses up its row.
                int rowIndex = 0;
                foreach(DataRowView row in detailCandidates)
                {
                    // An exception for one candidate is caught and the loop moves on to the next
                    // one. Cells already written for that candidate stay in the sheet.
                    try
                    {
                        rowIndex++;
                        // Past 500 candidates, the loop stops when the server's local hour is from
                        // 8 up to, but not including, 20. At other hours every candidate is
                        // written. For example, at 09:00 the 501st candidate ends the loop, so
                        // rows 1 to 500 are filled.
                        if (rowIndex>500)
                        {
                            if (DateTime.Now.Hour >= 8 && DateTime.Now.Hour < 20)
                            {
                                break;
                            }
                        }
                        // Education rows are read per candidate, ordered by yearb. The first row
                        // fills the first* values, and every later row overwrites the last*
                        // values, so these end up holding the final row. With one education row
                        // the last* values stay empty; with none, both sets stay empty.
                        int eduIndex = 0;
                        string firstSchool = "";
                        string firstF1 = "";
                        string firstF2 = "";
                        string lastSchool = "";
                        string lastF1 = "";
                        string lastF2 = "";
                        toBeAssign = "select school,f1,f2 from zpresumeedu where resumeid=" + row["ID"].ToString() + " order by yearb";
                        DataView resumeListByPage = tdataAccessTemp.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                        foreach (DataRowView eduRow in resumeListByPage)
                        {
                            eduIndex++;
                            if (eduIndex == 1)
                            {
                                firstSchool = eduRow["school"].ToString();
                                firstF1 = eduRow["f1"].ToString();
                                firstF2 = eduRow["f2"].ToString();
                            }
                            else
                            {
                                lastSchool = eduRow["school"].ToString();
                                lastF1 = eduRow["f1"].ToString();
                                lastF2 = eduRow["f2"].ToString();
                            }
                        }
                        // Columns 0, 1 and 8 are written as empty text for every candidate.
                        worksheet.Cells[rowIndex, 0].Value = "";
                        worksheet.Cells[rowIndex, 1].Value = "";
                        worksheet.Cells[rowIndex, 2].Value = row["A0101"].ToString();
                        worksheet.Cells[rowIndex, 3].Value = row["A0118"].ToString();
                        worksheet.Cells[rowIndex, 4].Value = row["A0122"].ToString();
                        worksheet.Cells[rowIndex, 5].Value = row["A0102"].ToString();
                        worksheet.Cells[rowIndex, 6].Value = row["A0103"].ToString();
                        // Column 7 is filled only when A0103 has at least four characters and
                        // TWebShareData.IsNum accepts the first four. The value is the current
                        // year minus that number: a value starting with four digits N gives
                        // current year − N. In every other case the cell is left unset.
                        string rowSerial = row["A0103"].ToString();
                        if (rowSerial.Length >= 4)
                        {
                            rowSerial = rowSerial.Substring(0, 4);
                            if (TWebShareData.IsNum(rowSerial))
                            {
                                worksheet.Cells[rowIndex, 7].Value = Convert.ToString(DateAndTime.Now.Year - int.Parse(rowSerial));
                            }
                        }
                        worksheet.Cells[rowIndex, 8].Value = "";
                        // Columns 9 to 11 take the last education row and columns 12 to 14 the
                        // first, following the ordering by yearb above.
                        worksheet.Cells[rowIndex, 9].Value = lastSchool;
                        worksheet.Cells[rowIndex, 10].Value = lastF1;
                        worksheet.Cells[rowIndex, 11].Value = lastF2;
                        worksheet.Cells[rowIndex, 12].Value = firstSchool;
                        worksheet.Cells[rowIndex, 13].Value = firstF1;
                        worksheet.Cells[rowIndex, 14].Value = firstF2;
                        // Takes the lowest non-empty yearb among the candidate's work rows, by the
                        // database's ordering of that column.
                        toBeAssign = "select top 1 yearb from zpresumework where resumeid=" + row["ID"].ToString() + " and isnull(yearb,'')<>'' order by yearb";
                        object firstWorkYear = tdataAccessTemp.ExecuteScalar(toBeAssign);
                        // A null or DBNull result, or one shorter than four characters after
                        // trimming, writes an empty column 15. A four-character prefix that IsNum
                        // rejects leaves the cell unset. Otherwise the cell gets the current year
                        // minus that prefix.
                        if (!(Convert.IsDBNull(firstWorkYear) || firstWorkYear == null) && firstWorkYear.ToString().Trim().Length >= 4)
                        {
                            string workYear = firstWorkYear.ToString().Substring(0, 4);
                            if (TWebShareData.IsNum(workYear))
                            {
                                worksheet.Cells[rowIndex, 15].Value = Convert.ToString(DateAndTime.Now.Year - int.Parse(workYear));
                            }
                        }
                        else
                        {
                            worksheet.Cells[rowIndex, 15].Value = "";
                        }

                        // Columns 16 and 17 come straight from F4 and A0206 of the joined resume
                        // row.
                        worksheet.Cells[rowIndex, 16].Value = row["F4"].ToString();
                        worksheet.Cells[rowIndex, 17].Value = row["A0206"].ToString();
                    }
                    catch (Exception)
                    {
                    }
                }
                // The workbook is written with SaveToStream, and the stream's contents are
                // returned as a new byte array.
                return newtoBeInsert.SaveToStream().ToArray();
            }
            // This is the second layout, reached whenever the flag is not "1". It repeats the
            // right check, the project name lookup and the candidate selection of the first
            // branch.
            if (TWebUser.HaveRight("24010229", this.user.UserID) == false)
            {
                return null;
            }
            TDataAccess tdataAccess = new TDataAccess();
            string toBeAssign2 = "";
            toBeAssign2 = "select PName from KeyProject where ID=" + joborderid.ToString();
            strPName = tdataAccess.ExecuteScalar(toBeAssign2).ToString();
            toBeAssign2 = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where ID=" + joborderid.ToString() + ")";
            // The customer is found through the project's PCustomer. Its name fills column 17 of
            // every exported row.
            string customerName = tdataAccess.ExecuteScalar(toBeAssign2).ToString();
            toBeAssign2 = "select isnull(ZPResumeInfo.school,'') school,isnull(ZPResumeInfo.major,'') major,KeyProjectResume.lastUpdateDate,isnull(ZPResumeInfo.A0103,'') A0103,ZPResumeInfo.subject,ZPResumeInfo.A0124,ZPResumeInfo.A9901,ZPResumeInfo.A0102,ZPResumeInfo.A0112,ZPResumeInfo.ID,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProjectResume.Status,ZPResumeInfo.A0118,ZPResumeInfo.A0122,isnull(zpresumeinfo.lastremark,'') lastremark,isnull(A01099,0) A01099 from keyprojectresume inner join zpresumeinfo on keyprojectresume.rid=zpresumeinfo.id where keyprojectresume.pid=" + joborderid.ToString() + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
            if (strIDList.Trim() != "" && strIDList.Trim().ToLower() != "all")
            {
                // The filtering is the same as in the first branch: only integer tokens are kept,
                // and the list falls back to "0" when none survive.
                string safeIDList = string.Join(",", strIDList.Split(',').Select(s => s.Trim()).Where(s => Regex.IsMatch(s, "^-?[0-9]+$")).ToArray());
                if (safeIDList == "")
                {
                    safeIDList = "0";
                }
                toBeAssign2 = "select isnull(ZPResumeInfo.school,'') school,isnull(ZPResumeInfo.major,'') major,KeyProjectResume.lastUpdateDate,isnull(ZPResumeInfo.A0103,'') A0103,ZPResumeInfo.subject,ZPResumeInfo.A0124,ZPResumeInfo.A9901,ZPResumeInfo.A0102,ZPResumeInfo.A0112,ZPResumeInfo.ID,ZPResumeInfo.A0101,ZPResumeInfo.F4,ZPResumeInfo.A0206,KeyProjectResume.Status,ZPResumeInfo.A0118,ZPResumeInfo.A0122,isnull(zpresumeinfo.lastremark,'') lastremark,isnull(A01099,0) A01099 from keyprojectresume inner join zpresumeinfo on keyprojectresume.rid=zpresumeinfo.id where keyprojectresume.id in (" + safeIDList + ") and keyprojectresume.pid=" + joborderid.ToString() + " order by KeyProjectResume.lastUpdateDate desc,KeyProjectResume.Status";
            }
            DataView candidates = tdataAccess.ExecuteWithQuery(toBeAssign2).Tables[0].DefaultView;
            Workbook workbook = new Workbook();
            Worksheet worksheet2 = workbook.Worksheets[0];
            // The header row has 19 columns, indexed 0 to 18, matching the column indexes written
            // per candidate below.
            worksheet2.Cells[0, 0].Value = "姓名";
            worksheet2.Cells[0, 1].Value = "性别";
            worksheet2.Cells[0, 2].Value = "年龄";
            worksheet2.Cells[0, 3].Value = "城市";
            worksheet2.Cells[0, 4].Value = "公司";
            worksheet2.Cells[0, 5].Value = "职位";
            worksheet2.Cells[0, 6].Value = "学历";
            worksheet2.Cells[0, 7].Value = "学校";
            worksheet2.Cells[0, 8].Value = "专业";
            worksheet2.Cells[0, 9].Value = "标签";
            worksheet2.Cells[0, 10].Value = "年薪";
            worksheet2.Cells[0, 11].Value = "当前状态";
            worksheet2.Cells[0, 12].Value = "手机";
            worksheet2.Cells[0, 13].Value = "邮箱";
            worksheet2.Cells[0, 14].Value = "最近联系记录";
            worksheet2.Cells[0, 15].Value = "应聘";
            worksheet2.Cells[0, 16].Value = "项目名称";
            worksheet2.Cells[0, 17].Value = "客户名称";
            worksheet2.Cells[0, 18].Value = "操作时间";
            int rowIndex2 = 0;
            foreach(DataRowView row in candidates)
            {
                try
                {
                    rowIndex2++;
                    // The same hour window applies as in the first layout, but the limit is 200
                    // rows. During daytime hours at most 200 candidates are written.
                    if (rowIndex2 > 200)
                    {
                        if (DateTime.Now.Hour >= 8 && DateTime.Now.Hour < 20)
                        {
                            break;
                        }
                    }
                    worksheet2.Cells[rowIndex2, 0].Value = row["A0101"].ToString();
                    worksheet2.Cells[rowIndex2, 1].Value = row["A0102"].ToString();
                    // Column 2 receives the first four characters of A0103 when the value is
                    // longer than four. A value of four characters or fewer, including an empty
                    // one, is written unchanged.
                    string birthYear = row["A0103"].ToString();
                    if (birthYear.Length > 4)
                    {
                        birthYear = birthYear.Substring(0, 4);
                    }
                    worksheet2.Cells[rowIndex2, 2].Value = birthYear;
                    worksheet2.Cells[rowIndex2, 3].Value = row["A0112"].ToString();
                    worksheet2.Cells[rowIndex2, 4].Value = row["F4"].ToString();
                    worksheet2.Cells[rowIndex2, 5].Value = row["A0206"].ToString();
                    worksheet2.Cells[rowIndex2, 6].Value = row["A0124"].ToString();
                    worksheet2.Cells[rowIndex2, 7].Value = row["school"].ToString();
                    worksheet2.Cells[rowIndex2, 8].Value = row["major"].ToString();
                    worksheet2.Cells[rowIndex2, 9].Value = row["A9901"].ToString();
                    // A01099 is parsed as an integer and divided by 10000 with integer division,
                    // followed by the 万 suffix. For example, 356000 gives 35 and then "35万", and
                    // the remainder is dropped. A value int.Parse cannot read throws, and the
                    // catch leaves columns 10 onward of that row empty.
                    worksheet2.Cells[rowIndex2, 10].Value = Convert.ToString(int.Parse(row["A01099"].ToString()) / 10000) + "万";
                    // The stored Status code is converted to its display text by GlobalView before
                    // it is written.
                    worksheet2.Cells[rowIndex2, 11].Value = GlobalView.GetProjectResumeStatusMCBYBM(row["Status"].ToString());
                    worksheet2.Cells[rowIndex2, 12].Value = row["A0118"].ToString();
                    worksheet2.Cells[rowIndex2, 13].Value = row["A0122"].ToString();
                    worksheet2.Cells[rowIndex2, 14].Value = row["lastremark"].ToString();
                    worksheet2.Cells[rowIndex2, 15].Value = row["subject"].ToString();
                    // Columns 16 and 17 hold the same project and customer names on every row.
                    worksheet2.Cells[rowIndex2, 16].Value = strPName;
                    worksheet2.Cells[rowIndex2, 17].Value = customerName;
                    // lastUpdateDate is formatted with GlobalCandidate.FormatA0117 only when it is
                    // not DBNull, not null and not an empty string. Otherwise column 18 is written
                    // empty.
                    if (!(Convert.IsDBNull(row["lastUpdateDate"]) || row["lastUpdateDate"] == null || row["lastUpdateDate"].ToString() == ""))
                    {
                        worksheet2.Cells[rowIndex2, 18].Value = GlobalCandidate.FormatA0117(row["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        worksheet2.Cells[rowIndex2, 18].Value = "";
                    }
                }
                catch (Exception)
                {
                }
            }
            // The second layout is saved and returned in the same way as the first.
            return workbook.SaveToStream().ToArray();
        }

        /// <summary>
        /// Returns an empty string when either ID fails to parse as a long. Because the query below
        /// is built from the parsed values, only numeric text reaches the SQL. The notes are then
        /// replayed oldest first, and result is carried from one note to the next.
        /// </summary>
        private string PipelineStatusMC(string strPID, string strRID)
        {
            long pid;
            long rid;
            if (!long.TryParse(strPID, out pid) || !long.TryParse(strRID, out rid))
            {
                return "";
            }
            TDataAccess tdataAccess = new TDataAccess();
            string toBeAssign = "";
            // Null columns get defaults. A null active counts as 1 (active), a null FID as 0, and
            // a null interviewround as 1. The rows are ordered by note ID so they replay in
            // insertion order.
            toBeAssign = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta from KeyProjectPRNote where PID=" + pid.ToString() + " and RID=" + rid.ToString() + " order by KeyProjectPRNote.ID ";
            DataView resumeListByPage2 = tdataAccess.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
            // result starts empty. It is returned empty when there are no notes, or when every
            // note is skipped or fails before setting it.
            string result = "";
            foreach (DataRowView row in resumeListByPage2)
            {
                // An exception while handling one note is caught. result then keeps whatever value
                // it had before that note.
                try
                {
                    // LYRevenueAllocation notes are skipped entirely and never change the label.
                    if (row["Type"].ToString() == "LYRevenueAllocation")
                    {
                        continue;
                    }
                    bool isActive = true;
                    // Only the text "0" marks a note as inactive, and the flag is used only by the
                    // ClientInterview branch.
                    if (row["active"].ToString() == "0")
                    {
                        isActive = false;
                    }
                    // A ClientInterview note sets a round label, wrapped in 作废(...) when inactive.
                    // For example, an active round 2 note with NoteStatus "Final" and
                    // InterviewStatus S gives "客户面试:第2轮 终试 " followed by InterviewStatusFormat(S).
                    if (row["Type"].ToString() == "ClientInterview")
                    {
                        if (!isActive)
                        {
                            result = "作废(客户面试:第" + row["interviewround"].ToString() + "轮)";
                        }
                        else
                        {
                            result = "客户面试:第" + row["interviewround"].ToString() + "轮";
                        }
                        if (!(Convert.IsDBNull(row["NoteStatus"]) || row["NoteStatus"] == null) && row["NoteStatus"].ToString() == "Final")
                        {
                            result += " 终试";
                        }
                        // The interview status is appended only when it is present and non-blank
                        // after trimming.
                        if (!(Convert.IsDBNull(row["InterviewStatus"]) || row["InterviewStatus"] == null || !(row["InterviewStatus"].ToString().Trim() != "")))
                        {
                            result = result + " " + GlobalProject.InterviewStatusFormat(row["InterviewStatus"].ToString());
                        }
                    }
                    else if (row["Type"].ToString() == "Note")
                    {
                        // finalMark keeps " 终试" when the current label contains it after position
                        // 0. The interview-round branches below then preserve that marker when
                        // they rebuild the label.
                        string finalMark = "";
                        if (result.IndexOf(" 终试") > 0)
                        {
                            finalMark = " 终试";
                        }
                        // A Note refines the stage set by earlier notes. The current label's
                        // prefix picks the branch, and the stage text is rebuilt with the
                        // NoteStatus label appended, or the NoteType category label when
                        // NoteStatus is empty. If no prefix matches, the label stays unchanged.
                        // This happens, for example, with an empty label, an inactive 作废(...)
                        // label, or a 业绩分配 label.
                        if (result == "Shortlist" || result == "New Shortlist" || result.IndexOf("加入项目") == 0)
                        {
                            // NoteStatus is mapped through Getjobsubmission_statusValue. An empty
                            // NoteStatus falls back to the NoteType category for this stage.
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "加入项目 " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "加入项目");
                            }
                        }
                        else if (result == "推荐给客户" || result.IndexOf("推荐给客户") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "推荐给客户");
                            }
                        }
                        else if (result == "客户面试:第1轮" || result.IndexOf("客户面试:第1轮") == 0)
                        {
                            // For example, "客户面试:第1轮 终试 X" followed by a Note with NoteStatus N
                            // becomes "客户面试:第1轮 终试 " plus the mapped value of N. The earlier
                            // suffix X is dropped.
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "客户面试:第1轮" + finalMark + " " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "客户面试:第1轮" + finalMark + " " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "客户面试");
                            }
                        }
                        else if (result == "客户面试:第2轮" || result.IndexOf("客户面试:第2轮") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "客户面试:第2轮" + finalMark + " " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "客户面试:第2轮" + finalMark + " " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "客户面试");
                            }
                        }
                        else if (result == "客户面试:第3轮" || result.IndexOf("客户面试:第3轮") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "客户面试:第3轮" + finalMark + " " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "客户面试:第3轮" + finalMark + " " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "客户面试");
                            }
                        }
                        else if (result == "客户面试:第4轮" || result.IndexOf("客户面试:第4轮") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "客户面试:第4轮" + finalMark + " " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "客户面试:第4轮" + finalMark + " " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "客户面试");
                            }
                        }
                        else if (result == "客户面试:第5轮" || result.IndexOf("客户面试:第5轮") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "客户面试:第5轮" + finalMark + " " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "客户面试:第5轮" + finalMark + " " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "客户面试");
                            }
                        }
                        else if (result == "客户面试:第6轮" || result.IndexOf("客户面试:第6轮") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "客户面试:第6轮" + finalMark + " " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "客户面试:第6轮" + finalMark + " " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "客户面试");
                            }
                        }
                        else if (result == "签订Offer" || result.IndexOf("签订Offer") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "签订Offer " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "签订Offer");
                            }
                        }
                        else if (result == "入职" || result.IndexOf("入职") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "入职 " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "入职");
                            }
                        }
                        else if (result == "分配业绩" || result.IndexOf("分配业绩") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "分配业绩");
                            }
                        }
                        else if (result == "申请发票" || result.IndexOf("申请发票") == 0)
                        {
                            if (row["NoteStatus"].ToString() != "")
                            {
                                result = "申请发票 " + GlobalView.Getjobsubmission_statusValue(row["NoteStatus"].ToString());
                            }
                            else
                            {
                                result = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(row["NoteType"].ToString(), "申请发票");
                            }
                        }
                    }
                    else if (row["Type"].ToString() == "OfferSign")
                    {
                        // For OfferSign, the label changes only when a KeyProject_LY row with ID
                        // equal to FID exists; otherwise the earlier label stays. The label is
                        // 签订Offer followed by the mapped NoteStatus.
                        toBeAssign = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + row["FID"].ToString();
                        DataView resumeListByPage3 = tdataAccess.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                        toBeAssign = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + row["FID"].ToString();
                        DataView resumeListByPage4 = tdataAccess.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                        if (resumeListByPage3.Count > 0)
                        {
                            result = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(row["NoteStatus"].ToString());
                            // A non-empty PayFlag on that record appends " 业绩分配" to the offer
                            // label.
                            if (resumeListByPage3[0]["PayFlag"].ToString() != "")
                            {
                                result += " 业绩分配";
                            }
                        }
                    }
                    else if (row["Type"].ToString() == "OfferAssign")
                    {
                        // For OfferAssign, the label comes from the KeyLY_Pay1 row whose ID is
                        // FID. When no row exists, the earlier label stays.
                        toBeAssign = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + row["FID"].ToString();
                        DataView resumeListByPage5 = tdataAccess.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                        if (resumeListByPage5.Count > 0)
                        {
                            result = "业绩分配";
                            // PayStep is compared as text. Values "0" to "8" each select a fixed
                            // suffix, and any other value leaves the plain 业绩分配 label set just
                            // above.
                            if (resumeListByPage5[0]["PayStep"].ToString() == "0")
                            {
                                result = "业绩分配 未通知开票";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "1")
                            {
                                result = "业绩分配 申请发票";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "2")
                            {
                                result = "业绩分配 已开发票";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "3")
                            {
                                result = "业绩分配 已到款";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "4")
                            {
                                result = "业绩分配 提成分配";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "5")
                            {
                                result = "业绩分配 已发放";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "6")
                            {
                                result = "业绩分配 退回发票";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "7")
                            {
                                result = "业绩分配 退款发票";
                            }
                            if (resumeListByPage5[0]["PayStep"].ToString() == "8")
                            {
                                result = "业绩分配 审批驳回";
                            }
                        }
                    }
                    else if (row["Type"].ToString() == "RecommendC")
                    {
                        result = "推荐给顾问";
                    }
                    else if (row["Type"].ToString() == "CVPM")
                    {
                        result = "推荐对接人";
                        // CVPM appends the raw NoteStatus text without mapping it, unlike the Note
                        // branch. An empty or null status leaves just the base label.
                        if (!(Convert.IsDBNull(row["NoteStatus"]) || row["NoteStatus"] == null || !(row["NoteStatus"].ToString() != "")))
                        {
                            result = "推荐对接人 " + row["NoteStatus"].ToString();
                        }
                    }
                    else if (row["Type"].ToString() == "CVSent")
                    {
                        result = "推荐给客户";
                        // CVSent follows the same rule. Its 推荐给客户 label can later be refined by a
                        // Note through the matching prefix branch.
                        if (!(Convert.IsDBNull(row["NoteStatus"]) || row["NoteStatus"] == null || !(row["NoteStatus"].ToString() != "")))
                        {
                            result = "推荐给客户 " + row["NoteStatus"].ToString();
                        }
                    }
                    else if (row["Type"].ToString() == "PMCheck")
                    {
                        result = "PM审核通过";
                    }
                    else if (row["Type"].ToString() == "Onboard")
                    {
                        toBeAssign = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + row["FID"].ToString();
                        DataView resumeListByPage6 = tdataAccess.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                        // For Onboard, the label is 入职 followed by the NoteStatus mapped through
                        // BMKeyProjectResumeStatusBMToMC.
                        result = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(row["NoteStatus"].ToString());
                    }
                    else if (row["Type"].ToString() == "RevenueAllocation")
                    {
                        toBeAssign = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + row["FID"].ToString() + ")";
                        DataView resumeListByPage7 = tdataAccess.ExecuteWithQuery(toBeAssign).Tables[0].DefaultView;
                        // RevenueAllocation always sets 分配业绩. A later Note can extend it through
                        // the 分配业绩 branch.
                        result = "分配业绩";
                    }
                    else if (row["Type"].ToString() == "Invoice")
                    {
                        result = "申请发票";
                    }
                    else if (row["Type"].ToString() == "Reject")
                    {
                        // For Reject, the label is the note's own content text, which can be
                        // empty.
                        result = row["NoteContent"].ToString();
                    }
                    else
                    {
                        // Any other type copies its Type text. This is how labels such as
                        // "Shortlist" and "New Shortlist" arise for the Note branch to recognise.
                        result = row["Type"].ToString();
                    }
                }
                catch (Exception)
                {
                }
            }
            // The returned label reflects the last note that set or refined it.
            return result;
        }
    }
}
