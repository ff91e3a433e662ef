/*
 * Merges one or more source resume records into a target resume. It moves attachments and stored
 * content rows onto the target, and in modify mode it also re-parses the source content to rebuild
 * the target's work, education and project rows and refresh its summary fields.
 * ReplaceResumeContent walks the comma-separated source ids and sends each raw content text
 * through the PribeTor cleaner and analyser. It writes the results with SQL built by string
 * concatenation, doubling single quotes in text values, and runs every statement through one
 * TDataAccess object. After all ids are handled it recounts the target's attachments through
 * UpdateZPResumeInfoAnnexCount, unless the analyser's stop code ends the method first.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using LsDataAccess;
using System.Web;
using Newtonsoft.Json;
using PribeTor;
using ThoughtWorks.QRCode.Codec;
using System.Security.Cryptography;
namespace SelsaRio.Logic
{
    internal partial class GlobalCandidate
    {
        /// <summary>
        /// iID is the target resume that receives everything, and attachments lists source resume
        /// ids separated by commas. IsModify selects the parse-and-replace path instead of the
        /// plain move. UserID is written to the note and log rows and is passed to the analyser.
        /// </summary>
        public static void ReplaceResumeContent(int iID, string attachments, bool IsModify, int UserID)
        {
            LsDataAccess.TDataAccess dataObject = new LsDataAccess.TDataAccess();
            string SQL = "";

            // Each piece is trimmed before it is tested, so "12345678, 87654321" gives two ids.
            // Empty pieces and pieces that do not parse as a long are skipped, so every id used in
            // SQL below parses as a long.
            string[] ids = attachments.Split(',');
            foreach (string id in ids)
            {
                if (id.Trim() =="")
                    continue;

                long resumeNumber;
                if (!long.TryParse(id.Trim(), out resumeNumber))
                    continue;

                if (IsModify)
                {
                    string A0118 = "";
                    string A0122 = "";

                    // In modify mode an id shorter than eight characters is ignored completely.
                    // "1234567" is neither parsed nor moved, while "12345678" goes through both
                    // the parse and the transfer below.
                    if (id.Trim().Length >= 8)
                    {
                        // Everything from reading the target to writing the project rows sits in
                        // one try. Any exception abandons the rest of the parsing for this id, but
                        // the attachment transfer after the catch still runs.
                        try
                        {
                            // Reads the target's current phone and email so that the profile
                            // update further down fills them only when they are blank. If several
                            // rows come back, the last row read wins.
                            SQL = "select isnull(A0101,'') A0101,isnull(A0118,'') A0118,isnull(A0122,'') A0122 from zpresumeinfo where id=" + iID.ToString();
                            System.Data.SqlClient.SqlDataReader reader = dataObject.ExecuteReader(SQL);
                            while (reader.Read())
                            {
                                string A0101 = reader["A0101"].ToString();
                                A0118 = reader["A0118"].ToString();
                                A0122 = reader["A0122"].ToString();
                            }
                            reader.Close();
                            dataObject.Close();

                            // The raw content comes from the source id's ZPResumeInfo_4 row. A
                            // null or DBNull result skips all parsing, but the transfer below
                            // still happens.
                            SQL = "select content from ZPResumeInfo_4 where resumeid=" + id.ToString();
                            object DataContent = dataObject.ExecuteScalar(SQL);
                            if (!Convert.IsDBNull(DataContent) && DataContent != null)
                            {
                                PribeTor.ClearHtml cclearHtml = new PribeTor.ClearHtml();
                                string strClearContant = cclearHtml.parsehtml1(DataContent.ToString());
                                PribeTor.FlagFoxmailResumeAnanly c51job = new PribeTor.FlagFoxmailResumeAnanly();
                                // The analyser gets both the raw content and the cleaned text. It
                                // fills the lists (alWork, alEducation, alProject) and the
                                // P-prefixed properties that are read below.
                                int iRet = c51job.AnanlyResumeForNewWWW(DataContent.ToString(), strClearContant, UserID.ToString(), "", true, true);
                                // The return code 11111 leaves the whole method at once. This id's
                                // attachments are not moved, later ids are not handled, and the
                                // attachment count at the end is not refreshed.
                                if (iRet == 11111)
                                    return;

                                // The profile update, both note rows and the work rows all sit
                                // inside this check. A parse that finds no work entries therefore
                                // leaves ZPResumeInfo's summary fields and ZPResumeWork untouched.
                                if (c51job.alWork != null && c51job.alWork.Count > 0)
                                {
                                    // Existing work rows are deleted only once at least one parsed
                                    // entry exists; the entries are then inserted one by one.
                                    SQL = "delete from ZPResumeWork where ResumeID=" + iID.ToString();

                                    dataObject.ExecuteNonQuery(SQL);

                                    // wds and wzw collect the first non-blank company and the
                                    // first non-blank title among the kept entries. They later
                                    // become F4 and A0206 on the resume.
                                    string wds = "";
                                    string wzw = "";
                                    foreach (PribeTor.TWork w in c51job.alWork)
                                    {
                                        // Each entry has its own try, so an entry that throws (for
                                        // example one with a null company) is dropped without
                                        // stopping the others.
                                        try
                                        {
                                            // An entry is skipped when company and title are both
                                            // blank, or when detail and title are both blank. The
                                            // title is compared untrimmed, so a title made only of
                                            // spaces counts as present.
                                            if (w.strCompany.Trim() == "" && w.strTitle == "")
                                                continue;

                                            if (w.strDetail.Trim() == "" && w.strTitle == "")
                                                continue;


                                            string wkcompany = w.strCompany;
                                            if (wds.Trim() == "")
                                                wds = wkcompany;
                                            string wktitle = w.strTitle;
                                            if (wzw.Trim() == "")
                                                wzw = wktitle;
                                            string wkstart = w.strBegin;
                                            string wkend = w.strEnd;

                                            int IsCurnow = 0;
                                            // An end value containing either of these two markers
                                            // is treated as a current job: YearE is stored empty
                                            // and IsCur is 1. Any other end value is kept as
                                            // parsed, with IsCur 0.
                                            if (w.strEnd.IndexOf("至") >= 0 || w.strEnd.IndexOf("今") >= 0)
                                            {
                                                wkend = "";
                                                IsCurnow = 1;
                                            }

                                            string wkdetail = w.strDetail;

                                            SQL = "insert into ZPResumeWork (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values ("

                                                + iID.ToString() + ",'"
                                                + wkstart.Replace("'", "''") + "','"
                                                + wkend.Replace("'", "''") + "','"
                                                + wkcompany.Replace("'", "''") + "','"
                                                + wktitle.Replace("'", "''") + "','"
                                                + wkdetail.Replace("'", "''") + "',"
                                                + IsCurnow.ToString()
                                                + ")";
                                            dataObject.ExecuteNonQuery(SQL);

                                        }
                                        catch (System.Exception e)
                                        {
                                        }
                                    }

                                    SQL = "";

                                    // Each listed two-character value is expanded to a longer full
                                    // place name before it is stored in A0112; any other value is
                                    // kept as it is.
                                    if (c51job.PjuzhuAdd == "黑龙")
                                        c51job.PjuzhuAdd = "黑龙江";
                                    else if (c51job.PjuzhuAdd == "马鞍")
                                        c51job.PjuzhuAdd = "马鞍山";
                                    else if (c51job.PjuzhuAdd == "秦皇")
                                        c51job.PjuzhuAdd = "秦皇岛";
                                    else if (c51job.PjuzhuAdd == "石家")
                                        c51job.PjuzhuAdd = "石家庄";
                                    else if (c51job.PjuzhuAdd == "驻马")
                                        c51job.PjuzhuAdd = "驻马店";
                                    else if (c51job.PjuzhuAdd == "哈尔")
                                        c51job.PjuzhuAdd = "哈尔滨";
                                    else if (c51job.PjuzhuAdd == "牡丹")
                                        c51job.PjuzhuAdd = "牡丹江";
                                    else if (c51job.PjuzhuAdd == "佳木")
                                        c51job.PjuzhuAdd = "佳木斯";
                                    else if (c51job.PjuzhuAdd == "连云")
                                        c51job.PjuzhuAdd = "连云港";
                                    else if (c51job.PjuzhuAdd == "张家")
                                        c51job.PjuzhuAdd = "张家港";
                                    else if (c51job.PjuzhuAdd == "井冈")
                                        c51job.PjuzhuAdd = "井冈山";
                                    else if (c51job.PjuzhuAdd == "景德")
                                        c51job.PjuzhuAdd = "景德镇";
                                    else if (c51job.PjuzhuAdd == "攀枝")
                                        c51job.PjuzhuAdd = "攀枝花";
                                    else if (c51job.PjuzhuAdd == "呼和")
                                        c51job.PjuzhuAdd = "呼和浩特";
                                    else if (c51job.PjuzhuAdd == "乌鲁")
                                        c51job.PjuzhuAdd = "乌鲁木齐";
                                    else if (c51job.PjuzhuAdd == "香格")
                                        c51job.PjuzhuAdd = "香格里拉";
                                    else if (c51job.PjuzhuAdd == "齐齐")
                                        c51job.PjuzhuAdd = "齐齐哈尔";

                                    string strA0112 = c51job.PjuzhuAdd;
                                    string strA0102 = c51job.PjobuseSex;
                                    string strA0124 = c51job.Pxueli;
                                    string strA0118 = c51job.Pphone51job;
                                    string strA0122 = c51job.Pemail;

                                    // This note copies the current F4 and A0206 from ZPResumeInfo
                                    // as the old values next to the new ones. It must run before
                                    // the update below, which overwrites those columns.
                                    string orderSQL = "insert into ZPResume_M_Note (LastUser,LastDate,ResumeID,NewF4,OldF4,NewA0206,OldA0206)  select " + UserID.ToString() + ",getdate(),ID,'"
                                        + wds.Replace("'", "''") + "',F4,'"
                                        + wzw.Replace("'", "''") + "',A0206 from ZPResumeInfo where ID=" + iID.ToString();

                                    dataObject.ExecuteNonQuery(orderSQL);

                                    // A second note row records the replacement itself, using a
                                    // fixed remark text.
                                    SQL = "insert into ZPResume_M_Note (ResumeID,LastUser,LastDate,Remark) values ("
                                                                            + "" + iID.ToString() + ","
                                                                            + "" + UserID.ToString() + ","
                                                                            + "getdate(),"
                                                                            + "'替换简历正文')";
                                    dataObject.ExecuteNonQuery(SQL);

                                    // F4ID is reset to 0 alongside the new company text, and null
                                    // place, gender or education values are stored as empty
                                    // strings. The optional columns below are appended only when
                                    // the parsed value is non-blank after trimming.
                                    SQL = "update ZPResumeInfo set F4ID=0,F4='" + wds.Replace("'", "''") + "',A0206='" + wzw.Replace("'", "''") + "',A0112='" + (strA0112 ?? "").Replace("'", "''") + "',A0102='" + (strA0102 ?? "").Replace("'", "''") + "',A0124='" + (strA0124 ?? "").Replace("'", "''") + "'";
                                    if (c51job.PSchool.Trim() != "")
                                        SQL += ",school='" + c51job.PSchool.Trim().Replace("<h3>", "").Replace("</h3>", "").Replace("\n", "").Replace("'", "''") + "'";

                                    if (c51job.PbirthDay.Trim() != "")
                                        SQL += ",A0103='" + c51job.PbirthDay.Trim().Replace("'", "''") + "'";

                                    if (c51job.PDept.Trim() != "")
                                        SQL += ",A0209='" + c51job.PDept.Trim().Replace("'", "''") + "'";

                                    // A0110 and PX1 get the same cleanup: non-breaking-space
                                    // entities are dropped, encoded spaces become spaces, and any
                                    // remaining "&#" and closing div tags are removed.
                                    if (c51job.PA0110.Trim() != "")
                                        SQL += ",A0110='" + c51job.PA0110.Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("'", "''").Replace("</div>", "") + "'";

                                    if (c51job.PPX1.Trim() != "")
                                        SQL += ",PX1='" + c51job.PPX1.Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("'", "''").Replace("</div>", "") + "'";

                                    // Phone and email from the parse only fill a value that was
                                    // blank when read at the start, so an existing A0118 or A0122
                                    // is never overwritten.
                                    if (c51job.Pphone51job.Trim() != "" && A0118.Trim() == "")
                                        SQL += ",A0118='" + c51job.Pphone51job.Trim().Replace("'", "''") + "'";

                                    if (c51job.Pemail.Trim() != "" && A0122.Trim() == "")
                                        SQL += ",A0122='" + c51job.Pemail.Trim().Replace("'", "''") + "'";

                                    SQL += " where ID=" + iID.ToString();
                                    dataObject.ExecuteNonQuery(SQL);
                                    
                                }

                                // eduSchool builds a "school·level" label. It is written to the
                                // resume's School column after all education entries are
                                // processed.
                                string eduSchool = "";
                                // The education block does not depend on the work block. It runs
                                // whenever the parse returns education entries and replaces all
                                // ZPResumeEdu rows for the target.
                                if (c51job.alEducation != null && c51job.alEducation.Count > 0)
                                {
                                    SQL = "delete from ZPResumeEdu where ResumeID=" + iID.ToString();

                                    dataObject.ExecuteNonQuery(SQL);

                                    foreach (PribeTor.TWork w in c51job.alEducation)
                                    {
                                        try
                                        {
                                            string fromdate = "";
                                            if (w.strBegin != null)
                                                fromdate = w.strBegin;
                                            string todate = "";
                                            if (w.strEnd != null)
                                                todate = w.strEnd;
                                            string education = "";
                                            string educationEnglish = "";
                                            if (w.strTitle != null)
                                            {
                                                education = w.strTitle;

                                                if (education.Trim() != "")
                                                    educationEnglish = GlobalView.GetEducationEnglish(education.Trim());
                                            }

                                            string school = "";
                                            if (w.strCompany != null)
                                            {
                                                school = w.strCompany;

                                                // School names longer than 50 characters are cut to
                                                // 48, so a 60-character name keeps only its first 48
                                                // characters.
                                                if (school.Length > 50)
                                                    school = school.Substring(0, 48);

                                                if (school.Trim() != "")
                                                {
                                                    // The first non-blank school sets the label. A later
                                                    // entry replaces it only when its level is one of
                                                    // the two listed values, so the last such entry
                                                    // wins. For entries X (another level), Y (a listed
                                                    // level) and Z (another level), the label ends as
                                                    // Y's.
                                                    if (eduSchool.Trim() == "")
                                                        eduSchool = school + "·" + education;
                                                    else
                                                    {
                                                        if (education == "大专")
                                                            eduSchool = school + "·" + education;
                                                        else if (education == "本科")
                                                            eduSchool = school + "·" + education;
                                                    }
                                                }
                                            }

                                            string dept = "";
                                            if (w.strDept != null)
                                            {
                                                dept = w.strDept;
                                                // The length test uses the trimmed text, but the cut
                                                // uses the untrimmed text: a trimmed length over 100
                                                // leaves 90 characters. Detail over 498 trimmed
                                                // characters is likewise cut to 496.
                                                if (dept.Trim().Length > 100)
                                                    dept = dept.Substring(0, 90);
                                            }

                                            string detail = "";
                                            if (w.strDetail != null)
                                            {
                                                detail = w.strDetail;
                                                if (detail.Trim().Length > 498)
                                                    detail = detail.Substring(0, 496);
                                            }

                                            string eduIndustry = "";
                                            if (w.strIndustry != null)
                                            {
                                                eduIndustry = w.strIndustry;
                                            }

                                            string GeneralFlag = "";
                                            if (school.Trim() != "")
                                            {
                                                // School985 and School211 return integers that are
                                                // stored as text in GeneralFlag and F11. Both stay
                                                // empty when the school is blank.
                                                int is985 = c51job.School985(school);
                                                GeneralFlag = is985.ToString();
                                            }

                                            string F11 = "";
                                            if (school.Trim() != "")
                                            {
                                                int is211 = c51job.School211(school);
                                                F11 = is211.ToString();
                                            }

                                            // A row is written only when school or detail has
                                            // text. IsCur is always 1, and the industry value goes
                                            // into F10.
                                            if (school.Trim() != "" || detail.Trim() != "")
                                            {
                                                SQL = " insert into ZPResumeEdu (IsCur,ResumeID,YearB,YearE,School,F1,F2,F2BM,detail,GeneralFlag,F10,F11) values ("
                                                    + "1" + ","
                                                    + iID.ToString() + ",'"
                                                    + fromdate.Replace("'", "''") + "','"
                                                    + todate.Replace("'", "''") + "','"
                                                    + school.Replace("'", "''") + "','"
                                                    + dept.Replace("'", "''") + "','"
                                                    + education.Replace("'", "''") + "','"
                                                    + (educationEnglish ?? "").Replace("'", "''") + "','"
                                                    + detail.Replace("'", "''") + "','"
                                                    + eduIndustry.ToString().Replace("'", "''") + "','"
                                                    + GeneralFlag + "','"
                                                    + F11
                                                    + "')";
                                                dataObject.ExecuteNonQuery(SQL);
                                            }

                                        }
                                        catch (System.Exception e)
                                        {

                                        }
                                    }

                                    // If no entry had a school, the School column keeps whatever
                                    // value it had before.
                                    if(eduSchool.Trim()!="")
                                    {
                                        SQL = "update zpresumeinfo set School='"+eduSchool.Replace("'","''")+"' where ID="+iID.ToString();
                                        dataObject.ExecuteNonQuery(SQL);
                                    }
                                }

                                // Projects follow the same pattern: all ZPResumeProject rows for
                                // the target are deleted only when the parse returns at least one
                                // project.
                                if (c51job.alProject != null && c51job.alProject.Count > 0)
                                {
                                    SQL = "delete from ZPResumeProject where ResumeID=" + iID.ToString();
                                    dataObject.ExecuteNonQuery(SQL);
                                    foreach (PribeTor.TWork w in c51job.alProject)
                                    {
                                        try
                                        {
                                            string fromdate = "";
                                            if (w.strBegin != null)
                                                fromdate = w.strBegin;
                                            string todate = "";
                                            if (w.strEnd != null)
                                                todate = w.strEnd;
                                            int iscur = 0;
                                            // A project is current (iscur 1) when its end is blank
                                            // or contains the marker and it also has a start. An
                                            // entry with neither a start nor an end stays 0.
                                            if (todate.Trim() == "" || todate.IndexOf("今") >= 0)
                                            {
                                                if (fromdate.Trim() != "")
                                                    iscur = 1;
                                                else
                                                    iscur = 0;
                                            }
                                            string school = "";
                                            if (w.strCompany != null)
                                            {
                                                school = w.strCompany;
                                                // A project name over 100 characters is cut to 90, a
                                                // title over 100 trimmed characters is cut to 90,
                                                // and detail over 3900 trimmed characters is cut to
                                                // 3800.
                                                if (school.Length > 100)
                                                    school = school.Substring(0, 90);
                                            }
                                            string dept = "";
                                            if (w.strTitle != null)
                                            {
                                                dept = w.strTitle;
                                                if (dept.Trim().Length > 100)
                                                    dept = dept.Substring(0, 90);
                                            }
                                            string detail = "";
                                            if (w.strDetail != null)
                                            {
                                                detail = w.strDetail;
                                                if (detail.Trim().Length > 3900)
                                                    detail = detail.Substring(0, 3800);
                                            } 

                                            // Projects with neither a name nor detail are not
                                            // stored.
                                            if (detail.Trim() != "" || school.Trim() != "")
                                            {
                                                SQL = " insert into ZPResumeProject (IsCur,ResumeID,YearB,YearE,Project,Title,detail) values ("
                                                    + iscur.ToString() + ","
                                                    + iID.ToString() + ",'"
                                                    + fromdate.Replace("'", "''") + "','"
                                                    + todate.Replace("'", "''") + "','"
                                                    + school.Replace("'", "''") + "','"
                                                    + dept.Replace("'", "''") + "','"
                                                    + detail.Replace("'", "''") + "')";
                                                dataObject.ExecuteNonQuery(SQL);
                                            }
                                        }
                                        catch (System.Exception e)
                                        {

                                        }
                                    }
                                }
                                
                            }
                        }
                        catch (System.Exception e)
                        {
                        }

                        // This batch runs even when parsing failed above. The target's existing
                        // extra attachments lose the content flag, and the source's are moved over
                        // with flag 1. The target's own ZPResumeInfo_Annex and ZPResumeInfo_3 rows
                        // are deleted before the source's are reassigned, while ZPResumeInfo_5
                        // rows are simply moved. HtmlRead rows are removed for every extra
                        // attachment now on the target, including the moved ones.
                        SQL = " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0 where zpresumeinfo_id=" + iID.ToString();
                        SQL += " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID.ToString() + ",ResumeContentFlag=1 where zpresumeinfo_id=" + id;
                        SQL += " delete from ZPResumeInfo_Annex where zpresumeinfo_id=" + iID.ToString();
                        SQL += " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + id;
                        SQL += " delete from ZPResumeInfo_3 where resumeid=" + iID.ToString();
                        SQL += " update ZPResumeInfo_3 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + id;
                        SQL += " update ZPResumeInfo_5 set resumeid=" + iID.ToString() + " where resumeid=" + id;
                        SQL += " delete from ZPResumeInfo_Annex_Other_HtmlRead where annexotherid in (select id from ZPResumeInfo_Annex_Other where zpresumeinfo_id="+iID.ToString()+")";
                        dataObject.ExecuteNonQuery(SQL);

                        // Content rows are replaced as a separate batch. The target's
                        // ZPResumeInfo_4 rows are deleted first, then the source row read above is
                        // reassigned with TempFlag cleared. With several ids, the last id's
                        // content remains.
                        SQL = " delete from ZPResumeInfo_4 where resumeid=" + iID.ToString();
                        SQL += " update ZPResumeInfo_4 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + id;
                        dataObject.ExecuteNonQuery(SQL);

                        // Logs the change in KeyCRXUpdateCV with flag 1 and the user. The next
                        // statement then removes the target's KeyAICandidate rows.
                        SQL = " insert into KeyCRXUpdateCV (A0188,ResumeID,flag,ModifyDate) values ("
                                + UserID.ToString() + ","
                                + iID.ToString() + ",1,getdate())";
                        dataObject.ExecuteNonQuery(SQL);

                        SQL = "delete from KeyAICandidate where ResumeID=" + iID.ToString();
                        dataObject.ExecuteNonQuery(SQL);

                    }
                }
                else
                {
                    // Without IsModify, any numeric id is moved whatever its length, and nothing
                    // is parsed. Attachments, ZPResumeInfo_3 and ZPResumeInfo_5 rows are added to
                    // the target's existing rows rather than replacing them, and no HtmlRead, log
                    // or KeyAICandidate statements run.
                    SQL = " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + id;
                    SQL += " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + id;
                    SQL += " update ZPResumeInfo_5 set resumeid=" + iID.ToString() + " where resumeid=" + id;
                    SQL += " update ZPResumeInfo_3 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + id;

                    dataObject.ExecuteNonQuery(SQL);

                    // Only the content rows replace the target's: its ZPResumeInfo_4 rows are
                    // deleted before the source's are reassigned, so with several ids the last
                    // id's content remains.
                    SQL = " delete from ZPResumeInfo_4 where resumeid=" + iID.ToString();
                    SQL += " update ZPResumeInfo_4 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + id;

                    dataObject.ExecuteNonQuery(SQL);
                }
            }

            // Called once after all ids, so the target's attachment count reflects every move. It
            // is skipped when the analyser's stop code returned early.
            GlobalCandidate.UpdateZPResumeInfoAnnexCount(iID);
        }
    }
}
