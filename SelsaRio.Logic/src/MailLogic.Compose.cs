/*
 * Builds outgoing mail from the public string fields (recipients, subject, body, reply-to and
 * attachment tokens), which a caller fills in before calling the compose methods. NewAttachments
 * turns each attachment token into a file on disk, writing database blobs under the application's
 * file\Email folder, attaches the files to a MailBee SMTP message and collects insert statements
 * for the new files in strInsertFile. NewGetMessagesToBeSend builds a LongshineMail message from
 * the same fields, parsing "Name<address>" recipient entries, and returns it in a hashtable under
 * key "0". The remaining methods delete mail in two stages, read the current user's signature and
 * load a template's subject and content.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Dynamic;
using SelsaRio.Entity;
using LsDataAccess;
using System.Web.Configuration;
using SelsaRio.Entity.PageModels;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 邮箱业务层
    /// </summary>
    public partial class MailLogic : BaseLogic
    {
        #region 群发和个人发送邮件发送方法

        private Hashtable MessagesToBeSend = new Hashtable();
        public string strResumeIDList = "";
        /// <summary>
        /// Recipient fields hold semicolon-separated entries, each either a bare address or
        /// Name&lt;address&gt;; blank entries are skipped when they are split.
        /// </summary>
        public string strTo = "";
        public string strCc = "";
        public string strBCc = "";
        public string strSubject = "";
        public string strBody = "";
        public string strReplyTo = "";
        public string strReplyToName = "";
        /// <summary>
        /// Comma-separated tokens whose two-letter prefix or length decides where each attachment
        /// is loaded from; see NewAttachments and NewGetMessagesToBeSend.
        /// </summary>
        public string strAttachment = "";
        public string strFID = "";
        public string strFIDType = "";
        Hashtable SMTPUsers = new Hashtable();
        string strInsertFile = "";

        /// <summary>
        /// 从格式串中获取E-Mail姓名
        /// </summary>
        /// <param name="str1"></param>
        /// <returns></returns>
        private string FormatGetName(string str1)
        {
            var num = str1.IndexOf("<");
            if (num > 0)
            {
                return str1.Substring(0, num);
            }
            else
            {
                // No "<", or "<" as the first character, means there is no name.
                return "";
            }
        }

        /// <summary>
        /// 从格式串中获取E-Mail地址
        /// </summary>
        /// <param name="str1"></param>
        /// <returns></returns>
        private string FormatGetEMail(string str1)
        {
            var num = str1.IndexOf("<");
            if (num > 0)
            {
                return str1.Substring(num + 1, str1.Length - num - 2);
            }
            // A bare address is returned unchanged; "<a@b>" also comes back with its brackets,
            // because num is 0.
            return str1;
        }

        /// <summary>
        /// 将值转为SQL字符串常量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteSql(string value)
        {
            // Doubles embedded quotes and wraps the value, so O'Brien becomes 'O''Brien' and null
            // becomes ''.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// 添加附件
        /// </summary>
        /// <param name="mailer"></param>
        /// <param name="data"></param>
        /// <param name="AnnCnt"></param>
        private void NewAttachments(MailBee.SmtpMail.Smtp mailer, object data, ref int AnnCnt)
        {
            // Reset on each call so that the count and the insert list describe only the current
            // message.
            strInsertFile = "";
            AnnCnt = 0;
            TDataAccess DataAccess = new TDataAccess();
            string sql = "";
            string strFiles = "";
            Hashtable httFile = new Hashtable();
            try
            {
                if (strAttachment != "")
                {
                    var strTemp = strAttachment.Split(',');
                    foreach (string oneTemp in strTemp)
                    {
                        if (oneTemp.Trim() != "")
                        {
                            // Counts every non-blank token; the count is only taken back for blob
                            // tokens whose row has no file name, so other tokens count even when
                            // their query finds nothing.
                            AnnCnt = AnnCnt + 1;
                            if (oneTemp.Length > 2)
                            {
                                // The prefix picks the annex table (PJ, CU or CV) and the rest of
                                // the token is the row id. Tokens of two characters or fewer fall
                                // through to the keymailnote_file id lookup below.
                                if (oneTemp.Substring(0, 2) == "PJ" || oneTemp.Substring(0, 2) == "CU" || oneTemp.Substring(0, 2) == "CV")
                                {
                                    byte[] byteAnnex = null;
                                    string sFilename = "";
                                    string sNewFilename = "";
                                    string sFileType = "";
                                    if (oneTemp.Substring(0, 2) == "PJ")
                                    {
                                        sql = "select filename,filetype,annex from KeyProject_Annex where id=" + QuoteSql(oneTemp.Substring(2, oneTemp.Length - 2));

                                    }
                                    else if (oneTemp.Substring(0, 2) == "CU")
                                    {
                                        sql = "select filename,filetype,annex from KeyCustomer_Annex where id=" + QuoteSql(oneTemp.Substring(2, oneTemp.Length - 2));

                                    }
                                    else if (oneTemp.Substring(0, 2) == "CV")
                                    {
                                        sql = "select filename,filetype,annex from zpresumeinfo_annex_other where id=" + QuoteSql(oneTemp.Substring(2, oneTemp.Length - 2));

                                    }
                                    var dr = DataAccess.ExecuteReader(sql);
                                    // If several rows match, the last one wins; if none match,
                                    // sFilename stays empty and the token is dropped below.
                                    while (dr.Read())
                                    {
                                        byteAnnex = (byte[])dr["Annex"];
                                        sFilename = dr["FileName"].ToString();
                                        sFileType = dr["FileType"].ToString();


                                    }
                                    dr.Close();
                                    DataAccess.Close();
                                    if (sFilename.Trim() == "")
                                    {
                                        AnnCnt = AnnCnt - 1;
                                        continue;
                                    }



                                    var guid = Guid.NewGuid();
                                    // The disk name is a new GUID plus the stored file type, so
                                    // attachments with the same original name never overwrite each
                                    // other; the original name is kept for display.
                                    sNewFilename = guid.ToString() + "." + sFileType;
                                    string strFilepath = AppDomain.CurrentDomain.BaseDirectory + @"file\Email\" + sNewFilename;
                                    FileStream fs = File.Create(strFilepath);
                                    fs.Write(byteAnnex, 0, byteAnnex.Length);
                                    fs.Close();


                                    // Entries are "fullpath||displayname;" and are split apart
                                    // again after the loop.
                                    strFiles = strFiles + strFilepath + "||" + sFilename + ";";
                                    // Records the blob's display name and GUID name, relative to
                                    // file\Email, under the sending user, so the file can be found
                                    // again later through the NE or id lookups.
                                    strInsertFile = strInsertFile + " insert into keymailnote_file (FID,FileName,FilePath,CreUser,CreDate) values(@FID," + QuoteSql(sFilename) + "," + QuoteSql(sNewFilename) + "," + user.UserID + ",getdate())";
                                    continue;
                                }
                            }
                            // "NE" plus an FID pulls every file already recorded under that FID;
                            // any other token is taken as a keymailnote_file row id. The stored
                            // FilePath is relative and gets the file\Email prefix.
                            if (oneTemp.Length > 2 && oneTemp.Substring(0, 2) == "NE")
                            {
                                sql = "select FileName,FilePath from keymailnote_file where FID=" + QuoteSql(oneTemp.Substring(2, oneTemp.Length - 2)) + "";

                            }
                            else
                            {
                                sql = "select FileName,FilePath from keymailnote_file where id=" + QuoteSql(oneTemp) + "";

                            }
                            var dr1 = DataAccess.ExecuteReader(sql);
                            while (dr1.Read())
                            {
                                strFiles = strFiles + AppDomain.CurrentDomain.BaseDirectory + @"file\Email\" + dr1["FilePath"].ToString() + "||" + dr1["FileName"] + ";";


                            }
                            dr1.Close();
                            DataAccess.Close();
                        }
                    }
                }
                if (strFiles != "")
                {
                    var formatfiles = strFiles.Split(';');
                    foreach (var fileObj in formatfiles)
                    {
                        if (fileObj.Trim() != "")
                        {
                            var FilePath = "";
                            var FileName = "";
                            // Only the first "||" splits path from name; an entry without it is
                            // attached under the path alone, and the mailer chooses the name.
                            var fIndex = fileObj.IndexOf("||");
                            FilePath = fIndex > -1 ? fileObj.Substring(0, fIndex) : fileObj;
                            FileName = fIndex > -1 ? fileObj.Substring(fIndex + 2) : "";
                            if (FileName != "")
                            {
                                mailer.Message.Attachments.Add(FilePath, FileName);
                            }
                            else
                            {
                                mailer.Message.Attachments.Add(FilePath);
                            }
                        }
                    }
                }
            }
            catch (Exception exa)
            {
                throw;
            }
        }
        /// <summary>
        /// 获取要发送消息Hashtable
        /// </summary>
        /// <param name="standBy"></param>
        /// <param name="smtpEmail"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private Hashtable NewGetMessagesToBeSend(bool standBy, string smtpEmail, object data)
        {

            TDataAccess DataAccess = new TDataAccess();
            string sql = "";
            string strFiles = "";
            Hashtable ret = new Hashtable();
            try
            {
                // Sender is the given SMTP address with an empty display name; reply-to comes from
                // the public fields.
                var emailFrom = new LongshineMail.NEWSMTP.EmailAddress(smtpEmail, "");
                // To starts as an empty address and is replaced only when at least one To entry
                // parses.
                var emailTo = new LongshineMail.NEWSMTP.EmailAddress("", "");
                var emailReplyTo = new LongshineMail.NEWSMTP.EmailAddress(strReplyTo, strReplyToName);
                var msgSend = new LongshineMail.NEWSMTP.MailMessage(emailFrom, emailTo);

                var emailToColl = new System.Collections.ArrayList();
                // To, Cc and Bcc are parsed the same way through FormatGetEMail and FormatGetName;
                // each list is assigned only when it is not empty.
                var strEmailTos = strTo.Split(new char[] { ';' });
                foreach (var strEmail in strEmailTos)
                {
                    if (strEmail.Trim() != "")
                    {
                        var emailToObj = new LongshineMail.NEWSMTP.EmailAddress(this.FormatGetEMail(strEmail), FormatGetName(strEmail));
                        emailToColl.Add(emailToObj);
                    }
                }

                if (emailToColl.Count > 0)
                {
                    msgSend.To = emailToColl;
                }

                var emailCcColl = new System.Collections.ArrayList();
                var strEmailCcs = strCc.Split(new char[] { ';' });
                foreach (var strEmail in strEmailCcs)
                {
                    if (strEmail.Trim() != "")
                    {
                        var emailToObj = new LongshineMail.NEWSMTP.EmailAddress(this.FormatGetEMail(strEmail), FormatGetName(strEmail));
                        emailCcColl.Add(emailToObj);
                    }
                }
                if (emailCcColl.Count > 0)
                {
                    msgSend.CC = emailCcColl;
                }

                var emailBccColl = new System.Collections.ArrayList();
                var strEmailBccs = strBCc.Split(new char[] { ';' });
                foreach (var strEmail in strEmailBccs)
                {
                    if (strEmail.Trim() != "")
                    {
                        var emailToObj = new LongshineMail.NEWSMTP.EmailAddress(this.FormatGetEMail(strEmail), FormatGetName(strEmail));
                        emailBccColl.Add(emailToObj);
                    }
                }
                if (emailBccColl.Count > 0)
                {
                    msgSend.BCC = emailBccColl;
                }


                msgSend.ReplyTo = emailReplyTo;
                msgSend.Subject = strSubject;
                msgSend.HtmlBody = strBody;
                #region 获取附件

                if (strAttachment != "")
                {
                    var strTemp = strAttachment.Split(',');
                    foreach (string oneTemp in strTemp)
                    {
                        // Token length picks the source. Shorter than 8 characters means an id in
                        // zpresumeinfo_annex_other, used only when the category is "CV Sent", so
                        // short tokens are ignored for other categories. A token of 8 or more has
                        // its first two characters dropped and the rest used as an FID, e.g.
                        // "NE123456" gives FID "123456".
                        if (oneTemp.Length < 8)
                        {
                            // Late-bound access; data must expose a category member, or the
                            // runtime binder throws.
                            if (((dynamic)data).category == "CV Sent")
                            {
                                byte[] byteAnnex = null;
                                string sFilename = "";
                                string sFileType = "";

                                sql = "select filename,filetype,annex from zpresumeinfo_annex_other where id=" + QuoteSql(oneTemp);
                                var dr = DataAccess.ExecuteReader(sql);
                                while (dr.Read())
                                {
                                    byteAnnex = (byte[])dr["Annex"];
                                    sFilename = dr["FileName"].ToString();
                                    sFileType = dr["FileType"].ToString();
                                }
                                dr.Close();
                                DataAccess.Close();

                                // Written under file\ rather than file\Email\, and no
                                // keymailnote_file row is recorded for it, unlike the blobs in
                                // NewAttachments.
                                var strFilepath = AppDomain.CurrentDomain.BaseDirectory + @"file\" + Guid.NewGuid().ToString() + "." + sFileType;
                                FileStream fs = File.Create(strFilepath);
                                fs.Write(byteAnnex, 0, byteAnnex.Length);
                                fs.Close();
                                strFiles = strFiles + strFilepath + "||" + sFilename + ";";
                            }
                        }
                        else
                        {
                            sql = "select FileName,ServerFilePath from KeyMailNote_Annex where FID=" + QuoteSql(oneTemp.Substring(2, oneTemp.Length - 2)) + "";
                            var dr1 = DataAccess.ExecuteReader(sql);
                            while (dr1.Read())
                            {
                                // ServerFilePath is used as stored, with no base-directory prefix.
                                strFiles = strFiles + dr1["ServerFilePath"].ToString() + "||" + dr1["FileName"] + ";";
                            }
                            dr1.Close();
                            DataAccess.Close();
                        }
                    }
                }
                if (strFiles != "")
                {
                    var formatfiles = strFiles.Split(';');
                    foreach (var fileObj in formatfiles)
                    {
                        if (fileObj.Trim() != "")
                        {
                            var FilePath = "";
                            var FileName = "";
                            var fIndex = fileObj.IndexOf("||");
                            FilePath = fIndex > -1 ? fileObj.Substring(0, fIndex) : fileObj;
                            FileName = fIndex > -1 ? fileObj.Substring(fIndex + 2) : "";
                            // Attachment is created from the path, and the display name overrides
                            // the file name only when one was given.
                            var attchObj = new LongshineMail.NEWSMTP.Attachment(FilePath);
                            if (FileName != "")
                            {
                                attchObj.Name = FileName;
                            }
                            msgSend.AddAttachment(attchObj);
                        }
                    }
                }
                #endregion
                // Charset is set after the body and attachments, so the same encoding applies to
                // the whole message.
                msgSend.Charset = "gb2312";

                // The table holds exactly one message, under key "0".
                ret.Add("0", msgSend);

            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }



        /// <summary>
        /// 删除邮件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<bool, string> DeleteMails(dynamic data)
        {
            TDataAccess DataAccess = new TDataAccess();

            string sql = "";
            string ids = "";
            // Each id is cast to int, so only integers reach the IN list; a non-integer value
            // throws before any SQL runs.
            foreach (dynamic oneTemp in data.ids)
            {
                var id = (int)oneTemp;
                ids = ids + id + ",";
            }
            if (ids.Length > 0)
            {
                // Removes the trailing comma, e.g. "3,7," becomes "3,7".
                ids = ids.Substring(0, ids.Length - 1);
            }


            // Order matters: rows already in box 4 are removed for good first, then the rest are
            // moved into box 4. Swapping the two statements would delete every selected mail in a
            // single call.
            sql = "delete from KeyMailNote where isnull(BoxType,0)=4 and ID in (" + ids + ")";
            DataAccess.ExecuteNonQuery(sql);

            sql = "update KeyMailNote set BoxType=4 where ID in (" + ids + ")";
            DataAccess.ExecuteNonQuery(sql);

            // Reports success once both statements have run; a failure shows up only as an
            // exception.
            return new BaseEntity<bool, string>() { status = true, data = true };
        }
        #endregion



        #region 邮件签名
        /// <summary>
        /// 得到个人的邮件签名
        /// </summary>
        /// <returns></returns>
        public object GetEmailSignature()
        {

            TDataAccess DataAccess = new TDataAccess();

            string sql = "";


            // Signature is keyed on A0188 set to the current user's id.
            sql = "select Content from KeyEmailSignature where A0188=" + user.UserID + "";

            object strTemp = DataAccess.ExecuteScalar(sql);
            // A missing row (null) and a NULL column both become an empty string, so content is
            // never null.
            if (Convert.IsDBNull(strTemp) || strTemp == null)
            {
                strTemp = "";
            }
            // Status is the number 1 here, not the bool used by the BaseEntity results.
            return new
            {
                status = 1,
                createUser = user.UserID,
                content = strTemp.ToString()
            };

        }

        /// <summary>
        /// 修改邮件
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        public object ModifyMSG(dynamic cd)
        {
            return new
            {
                status = true,
                message = "",
                data = ""
            };
        }

        /// <summary>
        /// 删除邮件
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        public object DelMSG(dynamic cd)
        {
            return new
            {
                status = true,
                message = "",
                data = ""
            };
        }
        #endregion
        #region 邮件模板
        /// <summary>
        /// 获取邮件模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BaseEntity<PageEmailTemplate, string> GetEmailTemplate(int id, int candiate_id)
        {

            TDataAccess DataAccess = new TDataAccess();

            string sql = "";
            BaseEntity<PageEmailTemplate, string> res = new BaseEntity<PageEmailTemplate, string>();
            res.status = true;
            res.message = "";
            // id is an int, so it is concatenated as a plain number.
            sql = "select subject,Content from KeyMailMode where ID=" + id + "";


            var dr = DataAccess.ExecuteReader(sql);
            // If several rows match, the last one wins; if none match, data stays null while
            // status is still true, so callers must check data.
            while (dr.Read())
            {
                res.data = new PageEmailTemplate()
                {
                    title = dr["subject"].ToString(),
                    content = dr["Content"].ToString()
                };
            }
            dr.Close();
            DataAccess.Close();

            return res;



        }

        /// <summary>
        /// 保存邮件到存稿箱
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<bool, string> SaveDraft(object data)
        {
            

            return new BaseEntity<bool, string>() { status = true, data = true };
        }

        #endregion
    }
}
