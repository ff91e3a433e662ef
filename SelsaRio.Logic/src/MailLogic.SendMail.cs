/*
 * Sends an HTML email through the SMTP account configured for the current user and, for a single
 * send, records it in KeyMailNote. The request fields are copied into class fields first.
 * Attachments are added by NewAttachments. When the individually flag is set and the recipient
 * list has commas, each address gets its own message through ExeSend. Otherwise one message is
 * sent, then the note row is inserted and attachment rows and mail counters are linked to the new
 * note id. A %=姓名% placeholder in subject or body is replaced with the name looked up from
 * ZPResumeInfo by address.
 */
using System;
using System.Linq;
using LsDataAccess;
using MailBee;
using MailBee.SmtpMail;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SelsaRio.Logic
{
    public partial class MailLogic : BaseLogic
    {
        /// <summary>
        /// 发送邮件
        /// </summary>
        public object SendMail(dynamic data)
        {
            // Only non-null request fields overwrite the class fields, so a field that is absent
            // keeps whatever value the instance already held.
            if (data.to != null)
            {
                strTo = data.to;
            }
            if (data.cc != null)
            {
                strCc = data.cc;
            }
            if (data.bcc != null)
            {
                strBCc = data.bcc;
            }
            if (data.subject != null)
            {
                strSubject = data.subject;
            }
            if (data.content != null)
            {
                strBody = data.content;
            }
            if (data.attachment != null)
            {
                strAttachment = data.attachment;
            }
            if (data.candidate_id != null)
            {
                // A supplied candidate id also sets the id type to "1".
                strFID = data.candidate_id.ToString();
                strFIDType = "1";
            }

            // The SMTP settings are reloaded on every call, and the first entry, keyed "0", is
            // used as the sender account.
            SMTPUsers.Clear();
            SMTPUsers = GetUserInfo(true);
            if (SMTPUsers.Count < 1)
            {
                return new an<bool, string>(false, "还未设置SMTP服务器，请先设置SMTP服务器。");
            }
            UserInfo uinfo = (UserInfo)SMTPUsers["0"];
            if (uinfo.SMTPServer.Trim() == "" || uinfo.SMTPUserEmail == "" || uinfo.SMTPUserName == "")
            {
                return new an<bool, string>(false, "还未设置SMTP服务器，请先设置SMTP服务器。");
            }
            // A port of 0 means none was configured, so the standard SMTP port 25 is used.
            if (uinfo.SMTPPort == 0)
            {
                uinfo.SMTPPort = 25;
            }

            TDataAccess ldata = new TDataAccess();
            string strSQL = "";

            MailBee.Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
            Smtp mailer = new Smtp();

            mailer.From.AsString = uinfo.SMTPUserEmail;
            mailer.To.AsString = strTo;

            mailer.Cc.AsString = strCc;
            mailer.Bcc.AsString = strBCc;
            mailer.Subject = strSubject;
            mailer.BodyHtmlText = strBody;

            mailer.SmtpServers.Add(uinfo.SMTPServer, uinfo.SMTPUserName, uinfo.SMTPPassword);
            // Turns off the SMTP CHUNKING extension for this server, so the message goes out with
            // the plain DATA command.
            mailer.SmtpServers[0].SmtpOptions = ExtendedSmtpOptions.NoChunking;
            mailer.SmtpServers[0].Port = uinfo.SMTPPort;

            int anncnt = 0;
            // anncnt is passed by reference so the number of attachments added is available later,
            // both for ExeSend and for the AnnexCnt column.
            NewAttachments(mailer, data, ref anncnt);

            // strTo.IndexOf(",") > 0 needs a comma after at least one character. A list with a
            // single address therefore falls through to the single-send path, even when
            // individually is set.
            if (data.individually && strTo.IndexOf(",") > 0)
            {
                string[] Emailarr = strTo.Split(new char[] { ',' });
                foreach (string Email in Emailarr)
                {
                    try
                    {
                        if (Email.Trim() != "")
                        {
                            // Subject and body are reset from the templates for each recipient, so
                            // a name substituted for the previous address does not carry over.
                            mailer.Subject = strSubject;
                            mailer.BodyHtmlText = strBody;
                            if (strBody.IndexOf("%=姓名%") >= 0 || strSubject.IndexOf("%=姓名%") >= 0)
                            {
                                int i1 = Email.IndexOf("<");
                                int i2 = Email.IndexOf(">");
                                string zpid = "";
                                if (i1 >= 0 && i2 > i1)
                                {
                                    zpid = Email.Substring(i1 + 1, i2 - i1 - 1);
                                }
                                else
                                {
                                    zpid = Email;
                                }
                                strSQL = "select A0101 from ZPResumeInfo where A0122='" + zpid.Replace("'", "''") + "'";
                                object o = ldata.ExecuteScalar(strSQL);
                                // If no resume matches, the placeholder is left in the text
                                // unchanged.
                                if (!Convert.IsDBNull(o) && o != null)
                                {
                                    mailer.Subject = strSubject.Replace("%=姓名%", o.ToString());
                                    mailer.BodyHtmlText = strBody.Replace("%=姓名%", o.ToString());
                                }
                            }

                            mailer.To.AsString = Email;
                            ExeSend(mailer, data, uinfo, anncnt);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The first failing recipient ends the loop, so later addresses in the
                        // list are not sent.
                        return new an<bool, bool>(false, false);
                    }
                }
            }
            else
            {
                try
                {
                    if (strBody.IndexOf("%=姓名%") >= 0 || strSubject.IndexOf("%=姓名%") >= 0)
                    {
                        // The name lookup here uses the raw request "to" value rather than strTo,
                        // extracted with the same bracket rule.
                        string to = data.to;
                        int i1 = to.IndexOf("<");
                        int i2 = to.IndexOf(">");
                        string zpid = "";
                        if (i1 >= 0 && i2 > i1)
                        {
                            zpid = to.Substring(i1 + 1, i2 - i1 - 1);
                        }
                        else
                        {
                            zpid = to;
                        }
                        strSQL = "select A0101 from ZPResumeInfo where A0122='" + zpid.Replace("'", "''") + "'";
                        object o = ldata.ExecuteScalar(strSQL);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            mailer.Subject = strSubject.Replace("%=姓名%", o.ToString());
                            mailer.BodyHtmlText = strBody.Replace("%=姓名%", o.ToString());
                        }
                    }
                    // Only a successful Send leads to the note being recorded. A false result
                    // skips all database writes but still reaches the success return at the end.
                    if (mailer.Send() == true)
                    {
                        string insertsql = "";
                        string fsql = "";
                        insertsql = "insert into KeyMailNote (Floating,AnnexCnt,ReadFlag,BoxType,FromEMail,ToEmail,CcEMail,BccEMail,Subject,Body,Date,A0188 ";
                        int Floatg = 0;
                        // Floating is set to 1 when the body contains a table header with 姓名
                        // followed by 公司. ReadFlag 1 and BoxType 2 are fixed for sent mail.
                        if (strBody.IndexOf("姓名</th><th style=\"padding: 0 10px;\">公司") > 0) { Floatg = 1; }

                        fsql = " values (" + Floatg + "," + anncnt + ",1,2,'" + uinfo.SMTPUserEmail + "','" + strTo.Replace("'", "''") + "','" + (strCc ?? "").Replace("'", "''") + "','" + (strBCc ?? "").Replace("'", "''") + "','" + strSubject.Replace("'", "''") + "','" + strBody.Replace("'", "''") + "',getdate()," + user.UserID;

                        // Each optional column is appended to the column list and its value to the
                        // values list in the same step, so the two lists stay aligned.
                        if (data.category != null && data.category != "")
                        {
                            insertsql += ",Type";
                            fsql += ",'" + data.category.ToString().Replace("'", "''") + "'";
                        }
                        if (data.jobsubmission_id != null && data.jobsubmission_id != 0)
                        {
                            insertsql += ",PRID";
                            fsql += "," + ToSqlId(data.jobsubmission_id);
                        }
                        if (data.candidate_id != null && data.candidate_id != 0)
                        {
                            insertsql += ",ResumeID";
                            fsql += "," + ToSqlId(data.candidate_id);
                        }
                        if (data.clientcontact_id != null && data.clientcontact_id != 0)
                        {
                            insertsql += ",ConnectID";
                            fsql += "," + ToSqlId(data.clientcontact_id);
                        }
                        if (data.job_id != null && data.job_id.ToString() != "" && data.job_id.ToString() != "0")
                        {
                            insertsql += ",PID";
                            fsql += "," + ToSqlId(data.job_id);
                        }

                        // Both lists are closed, and SELECT @@IDENTITY in the same batch returns
                        // the id of the new note. That id is held in a local that hides the strFID
                        // field.
                        strSQL = insertsql + ")" + fsql + ") ; SELECT @@IDENTITY";
                        string strFID = ldata.ExecuteScalar(strSQL).ToString();

                        if (strAttachment != "")
                        {
                            foreach (string i in strAttachment.Split(new char[] { ',' }))
                            {
                                // Entries starting with "NE" are file rows that already exist
                                // under a temporary FID. For example, "NE42" moves the rows with
                                // FID 42 onto the new note.
                                if (i.IndexOf("NE") == 0)
                                {
                                    strSQL = " update keymailnote_file Set FID=" + ToSqlId(strFID) + " where FID=" + ToSqlId(i.Substring(2));
                                    ldata.ExecuteNonQuery(strSQL);
                                }
                            }
                        }
                        // strInsertFile is a SQL batch whose @FID placeholder is replaced with the
                        // new note id before it runs.
                        if (strInsertFile != "")
                        {
                            strInsertFile = strInsertFile.Replace("@FID", strFID);
                            ldata.ExecuteNonQuery(strInsertFile);
                        }

                        // The sent-mail counters on the candidate and the job are incremented,
                        // with isnull treating a missing count as 0.
                        if (data.candidate_id != null && data.candidate_id != 0)
                        {
                            strSQL = " update zpresumeinfo set EmailCnt=isnull(EmailCnt,0)+1 where ID=" + ToSqlId(data.candidate_id);
                            ldata.ExecuteNonQuery(strSQL);
                        }

                        if (data.job_id != null && data.job_id.ToString() != "" && data.job_id.ToString() != "0")
                        {
                            strSQL = " update keyproject set EmailCnt=isnull(EmailCnt,0)+1 where ID=" + ToSqlId(data.job_id);
                            ldata.ExecuteNonQuery(strSQL);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a bad id in ToSqlId, returns (false, false) without
                    // a message. Writes that ran before the exception are not undone here.
                    return new an<bool, bool>(false, false);
                }
            }

            return new an<bool, bool>(true, true);
        }

        /// <summary>
        /// Parses the value as a 64-bit integer and formats it back, so only a plain number is
        /// placed into the SQL text. For example, " 17 " becomes "17", while "abc" throws a
        /// FormatException.
        /// </summary>
        private static string ToSqlId(object value)
        {
            return Convert.ToInt64(value.ToString().Trim()).ToString();
        }
    }
}
