/*
 * Replaces the stored content of a candidate resume with content parsed from one or more temporary
 * resume records, then moves those records' attachments and related rows onto the target resume.
 * The main method reads raw content for each temporary id, runs it through the PribeTor HTML
 * cleaner and resume analyser, and uses the analyser's lists and properties to rewrite work,
 * education and project rows and several profile columns. After that it repoints or deletes rows
 * in the annex, _3, _4 and _5 tables, logs the change, and finally refreshes the annex count once
 * for all ids. Two small lookups map a status label, in Chinese or English, to a display colour or
 * to a status code.
 */
using System;
using SelsaRio.Entity;
using System.Data;
using LsDataAccess;
using SelsaRio.Core;
using Newtonsoft.Json;
using System.Web;
using System.Security.Cryptography;
using System.Data.SqlClient;
using SelsaRio.UI.Model;
using MailBee;
using System.Net.Mail;


namespace SelsaRio.Logic
{
    partial class GlobalCandidate
    {
        /// <summary>
        /// attachments is a comma-separated list of temporary resume ids whose data is merged into
        /// resume iID; IsModify chooses between a full content replacement and a plain re-parenting
        /// of rows, and strUrl decides how attachment flags are set. The single TDataAccess
        /// instance is reused for every statement.
        /// </summary>
        public static void ReplaceResumeContentForBoss(int iID, string attachments, bool IsModify, int UserID,string strUrl)
        {
            TDataAccess data = new TDataAccess();
            string strSql = "";

            string rid = attachments;

            // Each token is handled on its own, so "123456789, ,abc,987654321" processes two ids:
            // the blank token and the non-numeric token are skipped before any database work.
            foreach (string x in rid.Split(','))
            {
                if (x.Trim() != "")
                {
                    long lResumeID;
                    if (!long.TryParse(x.Trim(), out lResumeID)) continue;

                    if (IsModify)
                    {
                        // With IsModify set, only tokens of at least eight characters are
                        // processed; a shorter numeric token such as "1234" leaves every table
                        // untouched for that token.
                        if (x.Trim().Length >= 8)
                        {
                            try
                            {
                                string strA0118 = "";
                                string strA0122 = "";
                                // Reads the phone (A0118) and email (A0122) already stored on the
                                // target resume; if several rows come back the last one wins, and
                                // if none do both stay empty so the parsed values will be written
                                // later.
                                strSql = "select isnull(A0101,'') A0101,isnull(A0118,'') A0118,isnull(A0122,'') A0122 from zpresumeinfo where id=" + iID.ToString();
                                SqlDataReader rs = data.ExecuteReader(strSql);
                                while (rs.Read())
                                {
                                    string strA0101 = rs["A0101"].ToString();
                                    strA0118 = rs["A0118"].ToString();
                                    strA0122 = rs["A0122"].ToString();
                                }
                                rs.Close();
                                data.Close();

                                // The raw resume body of the temporary record lives in
                                // ZPResumeInfo_4 keyed by the token; when it is null or DBNull the
                                // whole rewrite of work, education and projects is skipped, but
                                // the row moves after the try block still run.
                                strSql = "select content from ZPResumeInfo_4 where resumeid=" + x;
                                object content = data.ExecuteScalar(strSql);
                                if (!(Convert.IsDBNull(content)) && content != null)
                                {
                                    PribeTor.ClearHtml clear = new PribeTor.ClearHtml();
                                    // The analyser gets both the raw content and the cleaned text
                                    // from parsehtml1, plus the user id; its results are read
                                    // afterwards from k's lists (alWork, alEducation, alProject)
                                    // and its P-prefixed properties.
                                    string strContent2 = clear.parsehtml1(content.ToString());

                                    PribeTor.FlagFoxmailResumeAnanly k = new PribeTor.FlagFoxmailResumeAnanly();

                                    int iRet = k.AnanlyResumeForNewWWW( content.ToString(), strContent2,UserID.ToString(),"",true,true);
                                    // A return value of 11111 ends the whole method at once: later
                                    // tokens are not processed, the row moves below are not done,
                                    // and UpdateZPResumeInfoAnnexCount is not called.
                                    if (iRet == 11111)
                                    {
                                        return;
                                    }

                                    //替换工作经历
                                    if (k.alWork != null && k.alWork.Count > 0)
                                    {
                                        // Existing work rows are deleted only when the analyser
                                        // produced at least one work entry, so an empty parse
                                        // keeps the old rows. The profile update, change notes and
                                        // location mapping that follow are also inside this branch
                                        // and run only when work entries exist.
                                        strSql = "delete from ZPResumeWork where ResumeID=" + iID.ToString();
                                        data.ExecuteNonQuery(strSql);

                                        string F4 = "";
                                        string A0206 = "";

                                        // An exception on one entry is caught inside the loop, so
                                        // that entry is dropped while the remaining entries are
                                        // still inserted.
                                        foreach (PribeTor.TWork work in k.alWork)
                                        {
                                            try
                                            {
                                                // An entry is skipped when its title is empty and
                                                // either its company or its detail is blank; an
                                                // entry with only a title is kept.
                                                if (work.strCompany.Trim() == "" && work.strTitle == "") continue;
                                                if (work.strDetail.Trim()=="" && work.strTitle == "") continue;

                                                //F4 赋值一次
                                                string strF4 = work.strCompany;
                                                // F4 takes the company of each entry until a
                                                // non-blank one is stored, so it ends up holding the
                                                // first non-blank company name among the kept
                                                // entries.
                                                if (F4.Trim() == "")
                                                {
                                                    F4 = strF4;
                                                }

                                                string strTitle = work.strTitle;
                                                // A0206 works the same way for the title, giving the
                                                // first non-blank job title among the kept entries.
                                                if (A0206.Trim() == "")
                                                {
                                                    A0206 = strTitle;
                                                }

                                                string strBegin = work.strBegin;
                                                string strEnd = work.strEnd;
                                                int iCur = 0;
                                                // An end value containing 至 or 今 marks a current
                                                // job: YearE is stored empty and IsCur is 1. For
                                                // example an end of "至今" gives strEnd "" and iCur 1,
                                                // while "2019.06" keeps the text and iCur 0.
                                                if (work.strEnd.IndexOf("至") >= 0 || work.strEnd.IndexOf("今") >= 0)
                                                {
                                                    strEnd = "";
                                                    iCur = 1;
                                                }
                                                string strDetail = work.strDetail;

                                                // Every text value has single quotes doubled before
                                                // it is concatenated into the statement, and
                                                // strBegin is treated as empty when null.
                                                strSql = "insert into ZPResumeWork (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values ("
                                                        + iID.ToString() + ",'" + (strBegin ?? "").Replace("'", "''") + "','" + strEnd.Replace("'", "''") + "','" + strF4.Replace("'", "''")
                                                        + "','" + strTitle.Replace("'", "''") + "','" + strDetail.Replace("'", "''") + "'," + iCur.ToString() + ")";

                                                data.ExecuteNonQuery(strSql);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }

                                        strSql = "";

                                        // The analyser's residence value may be a two-character
                                        // prefix; the chain below replaces each listed prefix with
                                        // the full place name, e.g. "哈尔" becomes "哈尔滨" and "乌鲁"
                                        // becomes "乌鲁木齐". Any other value, including an already
                                        // complete one, passes through unchanged.
                                        string A0112 = k.PjuzhuAdd;

                                        if (A0112 == "黑龙")
                                        {
                                            A0112 = "黑龙江";
                                        }
                                        else if (A0112 == "马鞍")
                                        {
                                            A0112 = "马鞍山";
                                        }
                                        else if (A0112 == "秦皇")
                                        {
                                            A0112 = "秦皇岛";
                                        }
                                        else if (A0112 == "石家")
                                        {
                                            A0112 = "石家庄";
                                        }
                                        else if (A0112 == "驻马")
                                        {
                                            A0112 = "驻马店";
                                        }

                                        else if (A0112 == "哈尔")
                                        {
                                            A0112 = "哈尔滨";
                                        }
                                        else if (A0112 == "牡丹")
                                        {
                                            A0112 = "牡丹江";
                                        }
                                        else if (A0112 == "佳木")
                                        {
                                            A0112 = "佳木斯";
                                        }
                                        else if (A0112 == "连云")
                                        {
                                            A0112 = "连云港";
                                        }
                                        else if (A0112 == "张家")
                                        {
                                            A0112 = "张家港";
                                        }
                                        else if (A0112 == "井冈")
                                        {
                                            A0112 = "井冈山";
                                        }

                                        else if (A0112 == "景德")
                                        {
                                            A0112 = "景德镇";
                                        }
                                        else if (A0112 == "攀枝")
                                        {
                                            A0112 = "攀枝花";
                                        }
                                        else if (A0112 == "呼和")
                                        {
                                            A0112 = "呼和浩特";
                                        }
                                        else if (A0112 == "乌鲁")
                                        {
                                            A0112 = "乌鲁木齐";
                                        }
                                        else if (A0112 == "香格")
                                        {
                                            A0112 = "香格里拉";
                                        }
                                        else if (A0112 == "齐齐")
                                        {
                                            A0112 = "齐齐哈尔";
                                        }

                                        string A0102 = k.PjobuseSex;
                                        string A0124 = k.Pxueli;
                                        string A0118 = k.Pphone51job;
                                        string A0122 = k.Pemail;

                                        // This note copies the current F4 and A0206 from
                                        // ZPResumeInfo as the old values next to the new ones, so
                                        // it has to run before the update below; run afterwards,
                                        // both old and new columns would hold the new values.
                                        strSql = "insert into ZPResume_M_Note (LastUser,LastDate,ResumeID,NewF4,OldF4,NewA0206,OldA0206)  select " + UserID.ToString() + ",getdate()"
                                            + ",ID,'" + F4.Replace("'", "''") + "',F4,'" + A0206.Replace("'", "''") + "',A0206 from ZPResumeInfo where ID=" + iID.ToString();

                                        data.ExecuteNonQuery(strSql);

                                        // A second note row records the content replacement
                                        // itself, with the fixed remark text and the current user
                                        // and time.
                                        strSql = "insert into ZPResume_M_Note (ResumeID,LastUser,LastDate,Remark) values (" + iID.ToString() + "," + UserID.ToString() + ",getdate(),'替换简历正文')";
                                        data.ExecuteNonQuery(strSql);

                                        // The base update always overwrites company, title,
                                        // location, sex and education level and resets F4ID to 0;
                                        // the optional columns are appended below only when the
                                        // parser found a value.
                                        strSql = "update ZPResumeInfo set F4ID=0,F4='" + F4.Replace("'", "''") + "',A0206='" + A0206.Replace("'", "''") + "',A0112='"
                                            + (A0112 ?? "").Replace("'", "''") + "',A0102='" + (A0102 ?? "").Replace("'", "''") + "',A0124='" + (A0124 ?? "").Replace("'", "''") + "'";


                                        // The school text has h3 tags and newlines removed; if
                                        // education entries are parsed later, the School column is
                                        // overwritten again by the combined school and degree
                                        // value.
                                        if (k.PSchool.Trim() != "")
                                        {
                                            strSql = strSql + ",school='" + k.PSchool.Trim().Replace("<h3>", "").Replace("</h3>", "").Replace("\n", "").Replace("'", "''") + "'";
                                        }

                                        // Birthday, department and the two cleaned text fields are
                                        // only written when non-blank, so a blank parse leaves the
                                        // stored values in place.
                                        if (k.PbirthDay.Trim() != "")
                                        {
                                            strSql = strSql + ",A0103='" + k.PbirthDay.Trim().Replace("'", "''") + "'";
                                        }

                                        if (k.PDept.Trim() != "")
                                        {
                                                strSql = strSql + ",A0209='" + k.PDept.Trim().Replace("'", "''") + "'";
                                        }

                                        if (k.PA0110.Trim() != "")
                                        {
                                            // Character references are stripped in order. &#160;
                                            // is removed, &#x20; becomes a space, then any
                                            // remaining "&#" marker is dropped before quotes are
                                            // doubled.
                                            strSql = strSql + ",A0110='" + k.PA0110.Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("'", "''").Replace("</div>", "") + "'";
                                        }
                                        // PX1 is cleaned with the same replacement chain as A0110
                                        // above.
                                        if (k.PPX1.Trim() != "")
                                        {
                                            strSql = strSql + ",PX1='" + k.PPX1.Trim().Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "").Replace("'", "''").Replace("</div>", "") + "'";
                                        }

                                        // Phone and email are filled only when the target resume
                                        // had none at the start, so existing contact details are
                                        // never replaced by parsed ones.
                                        if (k.Pphone51job.Trim() != "" && strA0118.Trim()=="")
                                        {
                                            strSql = strSql + ",A0118='" + k.Pphone51job.Trim().Replace("'", "''") + "'";
                                        }

                                        if (k.Pemail.Trim() != "" && strA0122.Trim() == "")
                                        {
                                            strSql = strSql + ",A0122='" + k.Pemail.Trim().Replace("'", "''") + "'";
                                        }

                                        // The update is limited to the target resume; the where
                                        // clause is added last because the optional column
                                        // fragments are appended before it.
                                        strSql = strSql + " where ID=" + iID.ToString();
                                        data.ExecuteNonQuery(strSql);
                                    }

                                    //替换教育经历
                                    string strSchoolAndEdu = "";
                                    // Education rows are replaced only when at least one education
                                    // entry was parsed, and strSchoolAndEdu gathers the School
                                    // value written after the loop.
                                    if (k.alEducation != null && k.alEducation.Count > 0)
                                    {
                                        strSql = "delete from ZPResumeEdu where ResumeID=" + iID.ToString();
                                        data.ExecuteNonQuery(strSql);

                                        foreach (PribeTor.TWork edu in k.alEducation)
                                        {
                                            try
                                            {
                                                // Each field of the entry is copied with a null
                                                // check, so a missing value becomes an empty string
                                                // instead of stopping the insert.
                                                string strBegin = "";
                                                if (edu.strBegin != null)
                                                {
                                                    strBegin = edu.strBegin;
                                                }
                                                string strEnd = "";
                                                if (edu.strEnd != null)
                                                {
                                                    strEnd = edu.strEnd;
                                                }

                                                string strF1 = "";
                                                string strF2 = "";
                                                if (edu.strTitle != null)
                                                {
                                                    strF1 = edu.strTitle;

                                                    if (strF1.Trim() != "")
                                                    {
                                                        // strF2 is the English form of the degree from
                                                        // GlobalView.GetEducationEnglish, and it is looked
                                                        // up only for a non-blank degree.
                                                        strF2 = GlobalView.GetEducationEnglish(strF1.Trim());
                                                    }
                                                }

                                                string strSchool = "";
                                                if (edu.strCompany != null)
                                                {
                                                    strSchool = edu.strCompany;
                                                    // A school name longer than 50 characters is cut to
                                                    // its first 48.
                                                    if (strSchool.Length > 50)
                                                    {
                                                        strSchool = strSchool.Substring(0, 48);
                                                    }

                                                    if (strSchool.Trim() != "")
                                                    {
                                                        // The first entry with a school sets the combined
                                                        // "school·degree" value; later entries replace it
                                                        // only when their degree is 大专 or 本科. For entries [A
                                                        // 硕士, B 本科] the result is "B·本科", and for [A 本科, B
                                                        // 硕士] it stays "A·本科".
                                                        if (strSchoolAndEdu.Trim() == "")
                                                        {
                                                            strSchoolAndEdu = strSchool + "·" + strF1;
                                                        }
                                                        else
                                                        {
                                                            if (strF1=="大专")
                                                            {
                                                                strSchoolAndEdu = strSchool + "·" + strF1;
                                                            }
                                                            else if (strF1 == "本科")
                                                            {
                                                                strSchoolAndEdu = strSchool + "·" + strF1;
                                                            }
                                                        }
                                                    }
                                                }
                                                string strF2BM = "";
                                                if (edu.strDept != null)
                                                {
                                                    strF2BM = edu.strDept;
                                                    // The length test uses the trimmed text but the cut
                                                    // is taken from the untrimmed value: more than 100
                                                    // characters are cut to 90.
                                                    if (strF2BM.Trim().Length > 100)
                                                    {
                                                        strF2BM = strF2BM.Substring(0, 90);
                                                    }
                                                }
                                                string strDetail = "";
                                                if (edu.strDetail != null)
                                                {
                                                    strDetail = edu.strDetail;
                                                    // Detail over 498 trimmed characters is cut to 496.
                                                    if (strDetail.Trim().Length > 498)
                                                    {
                                                        strDetail = strDetail.Substring(0, 496);
                                                    }
                                                }
                                                string strGeneralFlag = "";
                                                if (edu.strIndustry != null)
                                                {
                                                    strGeneralFlag = edu.strIndustry;
                                                }
                                                string F10 = "";
                                                if (strSchool.Trim() != "")
                                                {
                                                    // F10 and F11 hold the integer results of School985
                                                    // and School211 as text, and both stay empty when
                                                    // the school is blank.
                                                    int iF10 = k.School985(strSchool);
                                                    F10 = iF10.ToString();
                                                }
                                                string F11 = "";
                                                if (strSchool.Trim() != "")
                                                {
                                                    int iF11 = k.School211(strSchool);
                                                    F11 = iF11.ToString();
                                                }

                                                // An education row is inserted only when it has a
                                                // school or a detail, and IsCur is always 1 for
                                                // these rows.
                                                if (strSchool.Trim() != "" || strDetail.Trim() != "")
                                                {
                                                    strSql = " insert into ZPResumeEdu (IsCur,ResumeID,YearB,YearE,School,F1,F2,F2BM,detail,GeneralFlag,F10,F11) values (1," + iID.ToString()
                                                        + ",'" + strBegin.Replace("'", "''") + "','" + strEnd.Replace("'", "''") + "','" + strSchool.Replace("'", "''") + "','" + strF2BM.Replace("'", "''")
                                                        + "','" + strF1.Replace("'", "''") + "','" + (strF2 ?? "").Replace("'", "''") + "','" + strDetail.Replace("'", "''") + "','" + strGeneralFlag.ToString().Replace("'", "''")
                                                        + "','" + F10 + "','" + F11 + "')";

                                                    data.ExecuteNonQuery(strSql);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                        // School is overwritten only when some entry had a school
                                        // name, so entries without schools leave the value set by
                                        // the profile update.
                                        if (strSchoolAndEdu.Trim() != "")
                                        {
                                            strSql = "update zpresumeinfo set School='" + strSchoolAndEdu.Replace("'", "''") + "' where ID=" + iID.ToString();
                                            data.ExecuteNonQuery(strSql);
                                        }
                                    }

                                    //替换项目经历

                                    if (k.alProject != null && k.alProject.Count > 0)
                                    {
                                        // Project rows are replaced only when at least one project
                                        // was parsed, in the same delete-then-insert way as work
                                        // and education.
                                        strSql = "delete from ZPResumeProject where ResumeID=" + iID.ToString();
                                        data.ExecuteNonQuery(strSql);

                                        foreach (PribeTor.TWork edu in k.alProject)
                                        {
                                            try
                                            {
                                                string strBegin = "";
                                                if (edu.strBegin != null)
                                                {
                                                    strBegin = edu.strBegin;
                                                }
                                                string strEnd = "";
                                                if (edu.strEnd != null)
                                                {
                                                    strEnd = edu.strEnd;
                                                }

                                                // A project counts as current when its end is blank
                                                // or contains 今, and then only if it has a start;
                                                // "2020.01" to "" gives 1, while "" to "" gives 0.
                                                int IsCur = 0;
                                                if (strEnd.Trim() == "" || strEnd.IndexOf("今") >= 0)
                                                {
                                                    if (strBegin.Trim() != "")
                                                    {
                                                        IsCur = 1;
                                                    }
                                                    else
                                                    {
                                                        IsCur = 0;
                                                    }
                                                }

                                                string strProject = "";
                                                if (edu.strCompany != null)
                                                {
                                                    strProject = edu.strCompany;
                                                    // Project names over 100 characters and titles over
                                                    // 100 trimmed characters are cut to 90, and details
                                                    // over 3900 trimmed characters are cut to 3800.
                                                    if (strProject.Length > 100)
                                                    {
                                                        strProject = strProject.Substring(0, 90);
                                                    }
                                                }

                                                string strF1 = "";
                                                if (edu.strTitle != null)
                                                {
                                                    strF1 = edu.strTitle;
                                                    if (strF1.Trim().Length > 100)
                                                    {
                                                        strF1 = strF1.Substring(0, 90);
                                                    }
                                                }

                                                string strDetail = "";
                                                if (edu.strDetail != null)
                                                {
                                                    strDetail = edu.strDetail;
                                                    if (strDetail.Trim().Length > 3900)
                                                    {
                                                        strDetail = strDetail.Substring(0, 3800);
                                                    }
                                                }

                                                // A project row is written only when it has a detail
                                                // or a name.
                                                if (strDetail.Trim() != "" || strProject.Trim() != "")
                                                {
                                                    strSql = " insert into ZPResumeProject (IsCur,ResumeID,YearB,YearE,Project,Title,detail) values (" + IsCur.ToString() + "," + iID.ToString()
                                                        + ",'" + strBegin.Replace("'", "''") + "','" + strEnd.Replace("'", "''") + "','" + strProject.Replace("'", "''") + "','" + strF1.Replace("'", "''")
                                                        + "','" + strDetail.Replace("'", "''") + "')";
                                                    data.ExecuteNonQuery(strSql);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }

                            //把附件里更新志聘的标识清0
                            strSql = " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0 where zpresumeinfo_id=" + iID.ToString();
                            // The statements from here to the ExecuteNonQuery call are sent as one
                            // batch. The target's attachment flags are cleared first, so after the
                            // move only rows brought over from the temporary record can hold
                            // ResumeContentFlag 1. The test uses > 0, so 在线简历 must appear after
                            // the first character of strUrl.
                            if (strUrl.IndexOf("在线简历") > 0)
                            {
                                strSql = strSql + " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + x;
                            }
                            else
                            {
                                // Outside the 在线简历 case, the moved Annex_Other rows are marked
                                // with ResumeContentFlag 1 while being reassigned to the target.
                                strSql = strSql + " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID.ToString() + ",ResumeContentFlag=1 where zpresumeinfo_id=" + x;
                            }

                            // The target's ZPResumeInfo_Annex rows are always deleted, but the
                            // temporary record's rows are moved over only in the 在线简历 case.
                            strSql = strSql + " delete from ZPResumeInfo_Annex where zpresumeinfo_id=" + iID.ToString();
                            if (strUrl.IndexOf("在线简历") > 0)
                            {
                                strSql = strSql + " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + x;
                            }

                            //修改3 和 附件标识
                            strSql = strSql + " delete from ZPResumeInfo_3 where resumeid=" + iID.ToString()
                                + " update ZPResumeInfo_3 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + x;

                            // ZPResumeInfo_3 is emptied for the target before the temporary rows
                            // are reassigned with TempFlag 0, so only the new set remains;
                            // ZPResumeInfo_5 rows are reassigned without deleting the target's
                            // existing rows.
                            strSql = strSql + " update ZPResumeInfo_5 set resumeid=" + iID.ToString() + " where resumeid=" + x;

                            //删除html标识
                            strSql = strSql + " delete from ZPResumeInfo_Annex_Other_HtmlRead where annexotherid in (select id from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + iID.ToString() + ")";
                            // The HtmlRead delete runs last in the batch, so it also covers
                            // Annex_Other rows that were just moved onto the target.
                            data.ExecuteNonQuery(strSql);

                            //修改4
                            strSql = " delete from ZPResumeInfo_4 where resumeid=" + iID.ToString()
                              + " update ZPResumeInfo_4 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + x;

                            // ZPResumeInfo_4 follows the same delete-then-move order, so the
                            // target ends up with the temporary record's content rows, with
                            // TempFlag cleared.
                            data.ExecuteNonQuery(strSql);

                            // One log row with flag 1 is written per processed token, tied to the
                            // user and the target resume.
                            strSql = " insert into KeyCRXUpdateCV (A0188,ResumeID,flag,ModifyDate) values (" + UserID.ToString() + "," + iID.ToString() + ",1,getdate())";
                            data.ExecuteNonQuery(strSql);

                            //删除AI需求
                            strSql = "delete from KeyAICandidate where ResumeID=" + iID.ToString();
                            // Stored AI candidate rows for the target are deleted, since they were
                            // based on the replaced content.
                            data.ExecuteNonQuery(strSql);

                            //boss直聘的在线简历：删除附件并清除htm附件的正文标识
                            if (strUrl.IndexOf("在线简历") > 0 && strUrl.IndexOf("www.zhipin.com") >= 0)
                            {
                                strSql = "delete from ZPResumeInfo_Annex where zpresumeinfo_id=" + iID +
                                    " update ZPResumeInfo_Annex_Other set ResumeContentFlag=0 where  zpresumeinfo_id=" + iID + " and filetype='htm'";
                                data.ExecuteNonQuery(strSql);
                            }

                        }
                    }
                    else
                    {
                        // Without IsModify, the rows are only reassigned to the target: annex
                        // flags are left as they are and no target rows are deleted, except in
                        // ZPResumeInfo_4 below.
                        strSql = " update ZPResumeInfo_Annex_Other set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" +x;

                        strSql = strSql + " update ZPResumeInfo_Annex set zpresumeinfo_id=" + iID.ToString() + " where zpresumeinfo_id=" + x;

                        strSql = strSql + " update ZPResumeInfo_5 set resumeid=" + iID.ToString() + " where resumeid=" + x;

                        strSql = strSql + " update ZPResumeInfo_3 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + x;
                        // These four updates run as one batch, and ZPResumeInfo_3 rows get
                        // TempFlag 0 while being moved.
                        data.ExecuteNonQuery(strSql);

                        //修改4
                        strSql = " delete from ZPResumeInfo_4 where resumeid=" + iID.ToString()
                                          + " update ZPResumeInfo_4 set TempFlag=0,resumeid=" + iID.ToString() + " where resumeid=" + x;

                        // ZPResumeInfo_4 is the only table where the target's rows are deleted
                        // before the move in this branch.
                        data.ExecuteNonQuery(strSql);
                    }


                }
            }

            // Runs once after all tokens, so the stored attachment count reflects every move; it
            // is skipped when the analyser return code ends the method early.
            UpdateZPResumeInfoAnnexCount(iID);
        }

        /// <summary>
        /// 返回简历当前状态的颜色
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetStatusColor(string strStatus)
        {
            // Any status not matched below keeps this default colour, and the Active, Need Contact
            // and Follow branches set the same value.
            string strColor = "#86a7ff";
            if (strStatus == "想看机会" || strStatus == "Active")
            {
                strColor = "#86a7ff";
            }
            else if (strStatus == "现状稳定" || strStatus == "Inactive")
            {
                strColor = "#a9a9a9";
            }
            else if (strStatus == "需要联系" || strStatus == "Need Contact")
            {
                strColor = "#86a7ff";
            }
            else if (strStatus == "黑名单" || strStatus == "Block" || strStatus.IndexOf("淘汰") > 0)
            {
                // The 淘汰 test needs the text after index 0: "项目淘汰" matches because it is found at
                // index 2, while text starting with 淘汰 falls through to the later branches. A null
                // status reaches this IndexOf call and throws.
                strColor = "#058dc7";
            }
            else if (strStatus == "成功Offer" || strStatus == "Successful")
            {
                strColor = "#ff9300";
            }
            else if (strStatus == "跟进" || strStatus == "Follow")
            {
                strColor = "#86a7ff";
            }

            return strColor;
        }
        /// <summary>
        /// 返回简历当前状态
        /// </summary>
        /// <param name="strStatus"></param>
        /// <returns></returns>
        public static string GetStatusCode(string strStatus)
        {
            // An empty status returns an empty code at once, before the default of Active is
            // applied.
            if (strStatus == "")
            {
                return "";
            }
            // Each pair of labels in the branches below gives the same English code, e.g. "现状稳定"
            // and "Inactive" both give "Inactive", and "需要联系" gives "NeedContact" without the
            // space.
            string strCode = "Active";
            if (strStatus == "想看机会" || strStatus == "Active")
            {
                strCode = "Active";
            }
            else if (strStatus == "现状稳定" || strStatus == "Inactive")
            {
                strCode = "Inactive";
            }
            else if (strStatus == "需要联系" || strStatus == "Need Contact")
            {
                strCode = "NeedContact";
            }
            else if (strStatus == "黑名单" || strStatus == "Block")
            {
                strCode = "Block";
            }
            else if (strStatus == "成功Offer" || strStatus == "Successful")
            {
                strCode = "Successful";
            }
            else if (strStatus == "推荐客户" || strStatus == "Recommend")
            {
                strCode = "Recommend";
            }
            else if (strStatus == "客户面试" || strStatus == "Interview")
            {
                strCode = "Interview";
            }
            else if (strStatus == "保证期中" || strStatus == "Onboard")
            {
                strCode = "Onboard";
            }
            else if (strStatus == "过保证期" || strStatus == "Formal")
            {
                strCode = "Formal";
            }
            else if (strStatus == "人选不考虑" || strStatus == "Not consider")
            {
                strCode = "Not consider";
            }
            else if (strStatus == "项目淘汰" || strStatus == "Eliminate")
            {
                strCode = "Eliminate";
            }
            else if (strStatus == "加入项目" || strStatus == "Shortlist")
            {
                strCode = "Shortlist";
            }
            else if (strStatus == "未接通" || strStatus == "Unconnected")
            {
                strCode = "Unconnected";
            }
            else if (strStatus == "空号" || strStatus == "Empty")
            {
                strCode = "Empty";
            }
            else if (strStatus == "跟进" || strStatus == "Follow")
            {
                strCode = "Follow";
            }
            else if (strStatus == "关机")
            {
                // The last four labels have no English form and map to themselves.
                strCode = "关机";
            }
            else if (strStatus == "拒接")
            {
                strCode = "拒接";
            }
            else if (strStatus == "推荐对接人")
            {
                strCode = "推荐对接人";
            }
            else if (strStatus == "放弃Offer")
            {
                strCode = "放弃Offer";
            }
            else
            {
                // Any unmatched status, such as a custom label, is returned unchanged, so the
                // Active default is reached only through the first branch.
                return strStatus;
            }
            // The code set by the matching branch is returned here.
            return strCode;
        }
    }
}
