/*
 * Imports a resume from an uploaded file, but only when two GlobalView flags are both "1". The
 * file bytes are posted as base64 JSON to an external endpoint, and a successful parse result is
 * checked against active ZPResumeInfo rows by email, or by phone when the email is blank. If
 * nothing matches, it inserts a new ZPResumeInfo row and its work, education and project rows. It
 * then runs an update that fills summary columns, writes an audit row holding all generated SQL,
 * and runs optional folder, shortlist and classification statements. The file is finally attached
 * to the new record; one TDataAccess instance and the new row's identity tie every later statement
 * to it.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;

using LsDataAccess;


using log4net;

using MailBee;
using MailBee.Mime;
using System.Web.Caching;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json;
using BelteRix;

using System.Data;
using System.Security.Principal;

using Microsoft.VisualBasic.FileIO;
using System.Dynamic;
using System.Linq;

namespace SelsaRio.Logic {
    public partial class FileLogic : BaseLogic {
        #region BatchInputBy

        /// <summary>
        /// Returns true both when an existing resume matches and when a new resume was stored. In
        /// the first case the matching ID is written to SameResumeID, which is the only way to tell
        /// the two apart. Returns false when the flags are off, when there is no response or a
        /// non-zero errorcode, or when an exception is caught. A strCreUser of "0" keeps the
        /// creator set by the insert.
        /// </summary>
        private bool BatchInputBy(dynamic data, HttpPostedFileBase file, byte[] buffer, string strFile, string strFolderID, string strIndustry, string strFunction, string strCustomerFolder, string strTags, string strLocationText,string ext,string EncodingType,string text,string strIndustryBM,string strFunctionBM,ref Int32 SameResumeID,string strCreUser)
        {
             try
            {
                // One data access object serves every query below, including the duplicate lookups
                // and the final batch.
                LsDataAccess.TDataAccess mydata = new LsDataAccess.TDataAccess();
                string strSQL = "";
                int rid = 0;
                // Collects folder, shortlist and classification statements so they run as a single
                // batch after the resume and its detail rows are written.
                StringBuilder sbShortlist = new StringBuilder("");

                // When either flag is not "1", nothing is parsed or written and control falls
                // through to the final return false.
                if (GlobalView.GetXiaoxiznFlagParam() == "1" && GlobalView.GetHighAssignFlag1Param() == "1")
                {
                     try
                    {
                        // The endpoint receives the whole file as base64 under resume_base,
                        // together with the original file name, serialized as one JSON object.
                        string base64file = Convert.ToBase64String(buffer);

                        Dictionary<string, string> postdata = new Dictionary<string, string>();
                        postdata.Add("resume_base", base64file);
                        postdata.Add("file_name", file.FileName);

                        string postdatastr = Newtonsoft.Json.JsonConvert.SerializeObject(postdata);
                        // The arguments to XiaoxiURL.ResumeParseBase are fixed here; the body is
                        // sent as UTF-8, and a null result means no response.
                        string ret = XiaoXiHttpsConnect.CreatePostHttpResponse(XiaoxiURL.ResumeParseBase(0, 1, 0,"general","general"), postdatastr, System.Text.Encoding.UTF8, "POST", null);

                        if (ret != null)
                        {
                            ResumeResult task = JsonConvert.DeserializeAnonymousType(ret, new ResumeResult());
                            // Only errorcode "0" is accepted; any other value returns false
                            // without writing anything.
                            if (task.errorcode == "0")
                            {
                                // ResumeClass.ModifyResume maps the raw result into the object
                                // whose name, email, phone, work, education and project fields
                                // feed every statement below.
                                PribeTor.FlagFoxmailResumeAnanly task1 = ResumeClass.ModifyResume(task);

                                // The email is compared with A0122 of active rows (active 1 or
                                // null). Phone (A0118) is only consulted when the email is blank,
                                // so a non-empty email with no match goes straight to insertion.
                                // Single quotes are doubled before the value is placed inside the
                                // literal.
                                if (task1.Pemail.Trim() != "")
                                {
                                    string strSQL2 = "";
                                    strSQL2 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + task1.Pemail.Trim().Replace("'", "''") + "'";

                                    object objs = mydata.ExecuteScalar(strSQL2);
                                    if (objs != null)
                                    {
                                        // The matching ID from ExecuteScalar is handed back and
                                        // nothing new is written.
                                        SameResumeID = int.Parse(objs.ToString());
                                        return true;
                                    }
                                }
                                else
                                    if (task1.Pphone51job.Trim() != "")
                                {
                                    string strSQL3 = "";
                                    strSQL3 = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0118='" + task1.Pphone51job.Trim().Replace("'", "''") + "'";

                                    object objs3 = mydata.ExecuteScalar(strSQL3);
                                    if (objs3 != null)
                                    {
                                        SameResumeID = int.Parse(objs3.ToString());
                                        return true;
                                    }
                                }
                                StringBuilder sb0 = new StringBuilder("");
                                // The new row starts mostly with empty strings and zeros and holds
                                // only phone and name; email, school and other summary fields come
                                // from the update further down. RDate and A0117 both get the
                                // current time in yyyy-MM-dd HH:mm:ss form, share and Active are 1
                                // and Status is 0. SELECT @@IDENTITY in the same batch returns the
                                // new ID.
                                strSQL = @"insert into zpresumeinfo (CVType,A0122,A0118,A0101,MPC,A02031,A0203,A0204BM,A0204,WorkCount,CVQQ,A0105,rctitle,A0111,WeiXin,share,A0112,A01099,CVSource,Nationality,A0110,A0116,email1,A0124,LastRemark,F2,A0103,Address,A9901,CreUser,RDate,A0117,Active,Status) " +
                                         " values (1,'','" + task1.Pphone51job.Trim().Replace("'", "''") + "','" + task1.Pusernamejob.Replace("'", "''") + "',0,'','','','',0,'','','','','',1,'',0,'','','','','','','','','','','',"+user.UserID+",'"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"','"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1,0) ; SELECT @@IDENTITY ";
                                // sb0 records every statement written for this resume so the full
                                // set can be stored with the record later.
                                sb0.Append(strSQL);
                                string idstr = mydata.ExecuteScalar(strSQL).ToString();
                                // rid and idstr hold the same identity value, and later statements
                                // use either one.
                                rid = int.Parse(idstr);

                                // The first non-blank company and title among the work entries
                                // become the summary fields F4 and A0206.
                                string job_comp = "";
                                string jobTopic = "";

                                if (task1.alWork != null && task1.alWork.Count > 0)
                                {
                                    string tempSQL = "";
                                    foreach (PribeTor.TWork work in task1.alWork)
                                    {
                                        // Each work entry is guarded on its own, so an entry that
                                        // throws (for example because one of its strings is null)
                                        // is skipped while the others are kept.
                                        try
                                        {
                                            int zcur = 0;
                                            // Dates are normalised to hyphens: slashes, dots, 年
                                            // and 月 become "-", and 至 is removed. For example,
                                            // "2018年05月" becomes "2018-05-".
                                            string ywb = work.strBegin.Replace("/", "-").Replace(".", "-").
                                                Replace("至", "").Replace("年", "-").Replace("月", "-");
                                            string ywe = work.strEnd;
                                            // An end date that starts with "-" and is longer than
                                            // three characters loses that hyphen, so "-2020.01"
                                            // becomes "2020.01" before the same normalisation.
                                            if (ywe.IndexOf("-") == 0 && ywe.Length > 3)
                                                ywe = ywe.Substring(1, ywe.Length - 1);
                                            ywe = ywe.Replace("/", "-").Replace(".", "-").
                                                Replace("至", "").Replace("年", "-").Replace("月", "-");
                                            // An end date containing 至 or 今 is treated as ongoing:
                                            // YearE is stored empty and IsCur is 1.
                                            if (work.strEnd.IndexOf("至") >= 0 ||
                                                work.strEnd.IndexOf("今") >= 0)
                                            {
                                                ywe = "";
                                                zcur = 1;
                                            }

                                            // "&#160;" is removed, "&#x20;" becomes a real space,
                                            // and any remaining "&#" is stripped.
                                            string yZhiwei = work.strTitle.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            // Values over 50 characters are cut to 40, so a
                                            // 55-character title keeps 40; values of 41 to 50
                                            // characters are stored unchanged.
                                            if (yZhiwei.Length > 50)
                                                yZhiwei = yZhiwei.Substring(0, 40);
                                            string yZhize = work.strDetail.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            string yCompany = work.strCompany.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                            if (yCompany.Length > 50)
                                                yCompany = yCompany.Substring(0, 40);
                                            if (job_comp.Trim() == "")
                                                job_comp = yCompany;
                                            if (jobTopic.Trim() == "")
                                                jobTopic = yZhiwei;

                                            tempSQL = tempSQL + " insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (" + idstr + ",'" + ywb.Replace("'", "''") + "','" + ywe.Replace("'", "''") + "','" + yCompany.Replace("'", "''") + "','" + yZhiwei.Replace("'", "''") + "','" + yZhize.Replace("'", "''") + "'," + zcur.ToString() + ") ";
                                        }
                                        catch (Exception) { }
                                    }
                                    // All work inserts were concatenated into one batch, which
                                    // runs once and only when at least one entry produced SQL.
                                    if (tempSQL.Trim() != "")
                                    {
                                        mydata.ExecuteNonQuery(tempSQL);
                                        sb0.Append(tempSQL);
                                    }
                                }

                                // The first education entry sets school and major. Any later entry
                                // whose strTitle is one of the two listed values replaces them, so
                                // the last such entry wins.
                                string shcool1 = "";
                                string major1 = "";
                                try {
                                    string tempSQL = "";
                                    if (task1.alEducation != null && task1.alEducation.Count > 0) {
                                        foreach (PribeTor.TWork work in task1.alEducation) {
                                            if (shcool1 == "") {
                                                shcool1 = work.strCompany;
                                                major1 = work.strDept;
                                            }
                                            else if (work.strTitle == "大专" || work.strTitle == "本科") {
                                                shcool1 = work.strCompany;
                                                major1 = work.strDept;
                                            }

                                            // F10 and F11 hold the values returned by
                                            // task1.School985 and School211 for a non-blank school
                                            // name, otherwise 0.
                                            var b985 = 0;
                                            var b211 = 0;
                                            if (work.strCompany.Trim() != "") {
                                                b985 = task1.School985(work.strCompany);
                                                b211 = task1.School211(work.strCompany);
                                            }

                                            var tindustry = "";
                                            if (work.strIndustry != null)
                                                tindustry = work.strIndustry;
                                            // The whole education block shares one try, so an
                                            // exception in any entry discards all education rows.
                                            // Null begin and end dates and a null strIndustry are
                                            // stored as empty strings.
                                            tempSQL = tempSQL + $" insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail,F10,F11,GeneralFlag) values ({rid},'{(work.strBegin ?? "").Replace("'", "''")}','{(work.strEnd ?? "").Replace("'", "''")}','{work.strCompany.Replace("'", "''")}','{work.strDept.Replace("'", "''")}','{work.strTitle.Replace("'", "''")}','{work.strDetail.Replace("'", "''")}',{b985},{b211},'{tindustry.Replace("'", "''")}')";
                                        }
                                        if (tempSQL != "") {
                                            mydata.ExecuteNonQuery(tempSQL);
                                            sb0.Append(tempSQL);
                                        }
                                    }
                                } catch (Exception) { }

                                try
                                {
                                    string tempSQL = "";
                                    if (task1.alProject != null && task1.alProject.Count > 0)
                                    {
                                        foreach (PribeTor.TWork work in task1.alProject)
                                        {
                                            string rb = "";
                                            if (work.strBegin != null)
                                                rb = work.strBegin;
                                            string re = "";
                                            if (work.strEnd != null)
                                                re = work.strEnd;
                                            // A project with no end date is marked current (IsCur
                                            // 1).
                                            int rcur = 0;
                                            if (re.Trim() == "")
                                                rcur = 1;
                                            else
                                                rcur = 0;
                                            string rproject = "";
                                            if (work.strCompany != null)
                                            {
                                                rproject = work.strCompany;
                                                // Each limit differs from the length kept. A project
                                                // name over 98 characters keeps 90, a title whose
                                                // trimmed length exceeds 100 keeps 90, and a detail
                                                // whose trimmed length exceeds 3900 keeps 3800.
                                                if (rproject.Length > 98)
                                                    rproject = rproject.Substring(0, 90);
                                            }
                                            string rtitle = "";
                                            if (work.strTitle != null)
                                            {
                                                rtitle = work.strTitle;
                                                if (rtitle.Trim().Length > 100)
                                                    rtitle = rtitle.Substring(0, 90);
                                            }
                                            string rdetail = "";
                                            if (work.strDetail != null)
                                            {
                                                rdetail = work.strDetail;
                                                if (rdetail.Trim().Length > 3900)
                                                    rdetail = rdetail.Substring(0, 3800);
                                            }
                                            // A project row is written only when its detail or
                                            // project name is non-blank; a title alone is not
                                            // enough.
                                            if (rdetail.Trim() != "" || rproject.Trim() != "")
                                                tempSQL = tempSQL + " insert into ZPResumeProject (IsCur,ResumeID,YearB,YearE,Project,Title,detail) values (" + rcur + "," + idstr + ",'" + rb.Replace("'", "''") + "','" + re.Replace("'", "''") + "','" + rproject.Replace("'", "''") + "','" + rtitle.Replace("'", "''") + "','" + rdetail.Replace("'", "''") + "')";
                                        }
                                        if (tempSQL != "")
                                        {
                                            mydata.ExecuteNonQuery(tempSQL);
                                            sb0.Append(tempSQL);
                                        }
                                    }
                                }
                                catch (Exception) { }
                                // The summary update always sets A0110 and PX1. Other columns are
                                // appended only when their source is non-blank, so they are not
                                // overwritten with empty text.
                                string tempSQL2 = "";
                                string py = task1.PA0110.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                string px = task1.PPX1.Replace("&#160;", "").Replace("&#x20;", " ").Replace("&#", "");
                                tempSQL2 = "update zpresumeinfo set A0110='" + py.Replace("'", "''") + "',PX1='" + px.Replace("'", "''") + "'";
                                // The company goes into F4 only when its trimmed length is under
                                // 50; "?" characters are removed from F4 and A0206.
                                if (job_comp.Trim() != "" && job_comp.Trim().Length < 50)
                                    tempSQL2 = tempSQL2 + ",F4='" + job_comp.Replace("'", "''").Replace("?", "") + "'";
                                if (jobTopic.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",A0206='" + jobTopic.Replace("'", "''").Replace("?", "") + "'";
                                if (task1.Pusernamejob.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",A0101='" + task1.Pusernamejob.Replace("'", "''") + "'";
                                if (task1.PbirthDay.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",A0103='" + task1.PbirthDay.Replace("'", "''") + "'";
                                // A null Pxueli passes this check and is written as an empty
                                // string.
                                if (task1.Pxueli != "")
                                    tempSQL2 = tempSQL2 + ",A0124='" + (task1.Pxueli ?? "").Replace("'", "''") + "'";
                                // The residence address goes through GlobalView.FormatCity before
                                // being stored in A0112; a non-blank strLocationText later
                                // overwrites it.
                                if (task1.PjuzhuAdd.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",A0112='" + GlobalView.FormatCity(task1.PjuzhuAdd).Replace("'", "''") + "'";
                                if (task1.Pemail.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",A0122='" + task1.Pemail.Replace("'", "''") + "'";
                                if (shcool1.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",School='" + shcool1.Replace("'", "''") + "'";
                                if (major1.Trim() != "")
                                    tempSQL2 = tempSQL2 + ",Major='" + major1.Replace("'", "''") + "'";
                                tempSQL2 = tempSQL2 + " where id=" + rid.ToString();
                                mydata.ExecuteNonQuery(tempSQL2);
                                sb0.Append(tempSQL2);

                                try
                                {
                                    // The audit content is passed as a text parameter rather than
                                    // spliced into the SQL. A failure here is ignored and does not
                                    // stop the import.
                                    strSQL = " insert into ZPResumeInfo_3 (ResumeID,Content) values (" + rid.ToString() + ",@Content)";

                                    SqlCommand cmd = new SqlCommand(strSQL);
                                    SqlParameter myParameter = cmd.Parameters.Add("@" + "Content", System.Data.SqlDbType.Text);
                                    // The content is all SQL written so far, followed by name,
                                    // email and phone, each ended by "$$$", with straight single
                                    // quotes changed to ’.
                                    myParameter.Value = sb0.ToString().Replace("'", "’") + "$$$" + task1.Pusernamejob.Replace("'", "’") + "$$$" + task1.Pemail.Replace("'", "’") + "$$$" + task1.Pphone51job.Replace("'", "’") + "$$$";
                                    mydata.ExecuteNonQuery(cmd);
                                }
                                catch (Exception) { }

                                // A non-empty strFolderID adds the resume to that folder for the
                                // current user.
                                if (strFolderID != "")
                                {
                                    sbShortlist.Append("insert into zpresumeinfo_sc (ResumeID,SCUser,SCDate,FolderID) values (" + idstr + "," + user.UserID + ",getdate(),'" + strFolderID + "')");
                                }
                                // Shortlisting needs data.type "shortlist" and a non-zero
                                // data.job_id. It adds a project-resume link and a Shortlist note,
                                // and sets Procnt to 1 on the resume.
                                if (data.type != null && data.type == "shortlist" && data.job_id != null && data.job_id != 0)
                                {
                                    sbShortlist.Append(" insert into KeyProjectResume (PID,RID,Status,LastDate,LastA0188,HighLightString,lastUpdateDate) select " + data.job_id.ToString() + "," + idstr + ",1,getdate()," + user.UserID + ",'',getdate()");
                                    sbShortlist.Append(" insert into KeyProjectPRNote (Flag,PID,RID,Type,ModifyUser,ModifyDate) select 1," + data.job_id.ToString() + "," + idstr + ",'Shortlist'," + user.UserID + ",getdate()");
                                    sbShortlist.Append(" update zpresumeinfo set Procnt=1 where id=" + idstr);
                                }
                                // Each chosen column is appended with a trailing comma, and the
                                // last comma is cut before the WHERE clause. For example, with
                                // only strTags "a,b" the statement is "update ZPResumeinfo set
                                // A9901='a;b' where ID=" plus the new ID. Commas in tags, location
                                // and creator become semicolons.
                                if (strIndustry != "" || strFunction != "" || strCustomerFolder != "" || strTags.Trim() != "" || strLocationText.Trim() != ""|| strCreUser!="0")
                                {
                                    tempSQL2 = "update ZPResumeinfo set ";
                                    if (strIndustry != "")
                                        tempSQL2 = tempSQL2 + " A0203='" + strIndustry + "',A02031='" + strIndustryBM + "',";
                                    if (strFunction != "")
                                        tempSQL2 = tempSQL2 + " A0204='" + strFunction + "',A0204BM='" + strFunctionBM + "',";
                                    if (strCustomerFolder != "")
                                        tempSQL2 = tempSQL2 + " folderid='" + strCustomerFolder + "',";
                                    if (strTags.Trim() != "")
                                        tempSQL2 = tempSQL2 + " A9901='" + strTags.Replace(",", ";") + "',";
                                    if (strLocationText.Trim() != "")
                                        tempSQL2 = tempSQL2 + " A0112='" + strLocationText.Replace(",",";") + "',";
                                    // strCreUser is placed in the SQL without quotes and replaces
                                    // the CreUser set by the insert.
                                    if (strCreUser.Trim() != "0")
                                        tempSQL2 = tempSQL2 + " CreUser=" + strCreUser.Replace(",", ";") + ",";
                                    tempSQL2 = tempSQL2.Substring(0, tempSQL2.Length - 1) + " where ID=" + idstr;
                                    sbShortlist.Append(tempSQL2);
                                }
                                // The batch runs only if something was appended. It runs after the
                                // summary update, so its A0112 and other values take precedence.
                                if (sbShortlist.Length > 0)
                                    mydata.ExecuteNonQuery(sbShortlist.ToString());
                                byte[] tempFileBuffer = null;
                                // A stored file is attached only when strFile is non-blank and
                                // KeyShareData.GetFileBuffer reports success.
                                if (strFile.Trim() != "")
                                    if (SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(strFile, ref tempFileBuffer))
                                        SaveZPResumeInfoAnnex(idstr, tempFileBuffer);
                                // The uploaded file is always attached under "candidate", with the
                                // same buffer passed for both byte arguments.
                                SaveUploadFileToZPResumeInfoAnnexOther(file.FileName, idstr, "candidate",ext, buffer, buffer, EncodingType, text);
                            
                                return true;
                            }
                            return false;
                        }
                        // A null response ends the import with false.
                        return false;
                    }
                    catch (Exception e)
                    {
                        // Any exception while parsing or writing returns false.
                        return false;
                    }
                }

            }
            catch (Exception e)
            {
                return false;
            }
            // Reached when the flags disable parsing.
            return false;
        }
        #endregion//BatchInputBy
    }
}
