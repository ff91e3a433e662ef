/*
 * Downloads the current user's mail from a POP3 server into KeyMailNote rows, with attachment
 * files saved on disk and listed in KeyMailNote_File, and reads and deletes the user's mail and
 * message templates. check marks the user's KeySetEmailCheck row as busy and reads the POP
 * settings from KeySmtpList. It then walks the inbox from the highest message number down until it
 * reaches the MessageID stored by the last finished run. Afterwards it clears the busy flag and,
 * only when the run finished, stores the first MessageID it downloaded as the next stopping point.
 * The template readers return rows that are shared or owned by user.UserID, and the delete methods
 * remove only rows that user owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;


using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    public partial class MailLogic : BaseLogic
    {
        #region  ==================================================    获取Email
        /// <summary>
        /// Any exception inside the try is swallowed, so callers get no sign of failure; the
        /// finally block still resets CheckFlag in every case.
        /// </summary>
        public void check()
        {
            TDataAccess o = new TDataAccess();

            string sql = "";
            string strPID = "";
            string MessageIDOLD = "";
            bool completed = false;
            MailBee.Pop3Mail.Pop3 pop3 = null;

            try
            {

                // An existing row is flagged and its saved MessageID read; a first-time user gets
                // a new row with no MessageID, so MessageIDOLD stays empty.
                sql = "select ID from KeySetEmailCheck where A0188=" + user.UserID.ToString();
                object obj = o.ExecuteScalar(sql);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    sql = " update KeySetEmailCheck set CheckFlag=1,CehckDate=getdate() where A0188=" + user.UserID.ToString();
                    o.ExecuteNonQuery(sql);

                    // isnull turns a missing MessageID into an empty string, which switches the
                    // download loop from stop-at-marker mode to the per-message duplicate lookup.
                    sql = "select isnull(MessageID,'') from KeySetEmailCheck where A0188=" + user.UserID.ToString();
                    obj = o.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        MessageIDOLD = obj.ToString();
                    }

                }
                else
                {
                    sql = " insert into KeySetEmailCheck (A0188,CheckFlag,CehckDate) values (" + user.UserID.ToString() + ",1,getdate())";
                    o.ExecuteNonQuery(sql);
                }

                string PopServer = "";
                string SmtpUserName = "";
                string SmtpPassword = "";
                int PopPort = 0;
                int SmtpPort = 0;


                // If the user has several KeySmtpList rows, the loop keeps the values of the last
                // row read. isnull makes a null port come back as 0, which int.Parse accepts.
                sql = " select SmtpUserEmail,SmtpUserName,SmtpPassword,isnull(PopServer,'') PopServer,isnull(PopPort,0) PopPort,isnull(SmtpPort,0) SmtpPort  from KeySmtpList where A0188=" + user.UserID.ToString();
                SqlDataReader dr = o.ExecuteReader(sql);
                while (dr.Read())
                {
                    string SmtpUserEmail = dr["SmtpUserEmail"].ToString().Trim();
                    PopServer = dr["PopServer"].ToString().Trim();
                    SmtpUserName = dr["SmtpUserName"].ToString().Trim();
                    SmtpPassword = dr["SmtpPassword"].ToString().Trim();
                    PopPort = int.Parse(dr["PopPort"].ToString());
                    SmtpPort = int.Parse(dr["SmtpPort"].ToString());
                }
                dr.Close();
                o.Close();

                // Returning here still runs the finally block; because completed is false, only
                // CheckFlag is reset and the stored MessageID is kept.
                if (PopServer == "" || SmtpUserName == "" || SmtpPassword == "")
                {
                    return;
                }

                // The POP server host is used as the connection target, and SmtpUserName is the
                // login name.
                string UserName = PopServer;
                string Email = SmtpUserName;
                string Pwd = SmtpPassword;



                string strPath0;
                strPath0 = AppDomain.CurrentDomain.BaseDirectory + @"file\Email\";

                MailBee.Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
                pop3 = new MailBee.Pop3Mail.Pop3();


                // The test is IndexOf > 0, so the host must contain "qq.com" after its first
                // character; "pop.qq.com" matches at 4, while a host that starts with "qq.com"
                // does not. A match overrides any stored port.
                if (UserName.ToLower().IndexOf("qq.com") > 0)
                {
                    PopPort = 995;
                }



                // A port of 0 means no port was configured, so the overload without a port is
                // used.
                if (PopPort != 0)
                {
                    pop3.Connect(UserName, PopPort);
                }
                else
                {
                    pop3.Connect(UserName);
                }

                pop3.Login(Email.ToLower(), Pwd, MailBee.AuthenticationMethods.Auto);


                if (pop3.InboxMessageCount > 0)
                {
                    // POP3 message numbers start at 1; counting down means the loop can stop as
                    // soon as it meets the previously stored message.
                    for (int i = pop3.InboxMessageCount; i >= 1; i--)
                    {
                        MailBee.Mime.MailMessage mail = pop3.DownloadEntireMessage(i);


                        string MessageID = mail.MessageID;
                        MessageID = MessageID.Replace("'", "''");
                        // strPID keeps the unescaped ID of the first message downloaded, even if
                        // that message is the stop marker; it is escaped only when written back in
                        // the finally block.
                        if (strPID == "")
                        {
                            strPID = mail.MessageID;
                        }
                        // With a stored marker, reaching it ends the run. Without one, messages
                        // already in KeyMailNote are skipped by MessageID. A message with an empty
                        // MessageID is always inserted.
                        if ((MessageID.Trim() != "") && (MessageIDOLD.Trim() != ""))
                        {
                            if (mail.MessageID == MessageIDOLD)
                            {
                                break;
                            }
                        }
                        else if ((MessageID.Trim() != "") && (MessageIDOLD.Trim() == ""))
                        {
                            sql = "select count(1) from KeyMailNote where MessageID='" + MessageID + "'";
                            if (int.Parse(o.ExecuteScalar(sql).ToString()) > 0)
                            {
                                continue;
                            }
                        }


                        // These parser settings make BodyHtmlText return HTML even for plain-text
                        // mail, with URIs turned into links.
                        mail.Parser.HeadersAsHtml = true;
                        mail.Parser.PlainToHtmlMode = MailBee.Mime.PlainToHtmlAutoConvert.IfNoHtml;
                        mail.Parser.PlainToHtmlOptions = MailBee.Mime.PlainToHtmlConvertOptions.UriToLink;

                        string FromEmail = mail.From.Email;
                        string Subject = mail.Subject;
                        string ToEmail = mail.To.AsString;
                        string CcEMail = mail.Cc.AsString;
                        string Body = mail.BodyHtmlText;
                        string Date = mail.DateReceived.ToString();
                        string Priority = mail.Priority.ToString();
                        string BccEMail = mail.Bcc.AsString;



                        // SELECT @@IDENTITY returns the new KeyMailNote ID, which becomes FID for
                        // the attachment rows. BoxType is always written as 1 here.
                        sql = "insert into KeyMailNote (ToEmail,CcEMail,Subject,Body,Date,A0188,FromEmail,BccEMail,BoxType,MessageID) values (" +
                                      " '" + ToEmail.Replace("'", "''") + "','" + CcEMail.Replace("'", "''") + "','" + Subject.Replace("'", "''") + "','" + Body.Replace("'", "''") + "','" + Date + "'," + user.UserID.ToString() + ",'" + FromEmail.Replace("'", "''") + "','" + BccEMail.Replace("'", "''") + "',1,'" + MessageID + "'); SELECT @@IDENTITY ";

                        object objNID = o.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(objNID) && objNID != null)
                        {
                            if (mail.Attachments.Count > 0)
                            {

                                // All attachment inserts and the AnnexCnt update are joined into
                                // one batch and sent in a single call.
                                sql = "";
                                for (int K = 0; K < mail.Attachments.Count; K++)
                                {
                                    MailBee.Mime.Attachment att = mail.Attachments[K];

                                    string strFileOrignName = att.Filename;
                                    Guid guid = System.Guid.NewGuid();
                                    // The GUID prefix keeps saved names distinct when attachments
                                    // share a filename, and GetFileName drops any directory part;
                                    // "a.pdf" becomes "<guid>a.pdf". The database keeps both the
                                    // original and the stored name.
                                    string strFileName = guid.ToString() + System.IO.Path.GetFileName(att.Filename);
                                    string strFilePath = strPath0 + strFileName;
                                    // The second argument allows an existing file at that path to
                                    // be overwritten.
                                    att.Save(strFilePath, true);
                                    sql = sql + " insert into KeyMailNote_File (FID,FileName,FilePath,CreUser,CreDate) "
                                                             + " values ("
                                                             + objNID.ToString() + ",'"
                                                             + strFileOrignName.Replace("'", "''") + "','"
                                                             + strFileName.Replace("'", "''") + "',"
                                                             + user.UserID.ToString() + ",getdate())";

                                }
                                sql = sql + " update KeyMailNote set AnnexCnt=" + mail.Attachments.Count.ToString() + " where ID=" + objNID.ToString();
                                o.ExecuteNonQuery(sql);
                            }
                        }

                    }


                }

                sql = "";
                // Reached only when every message was processed without an exception; that is the
                // only case in which the new marker is saved.
                completed = true;

            }
            catch (Exception)
            {
            }
            finally
            {
                // Disconnect errors are ignored so that the CheckFlag reset below still runs.
                if (pop3 != null && pop3.IsConnected)
                {
                    try
                    {
                        pop3.Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                }
                if (completed)
                {
                    sql = "update KeySetEmailCheck set MessageID='" + strPID.Replace("'", "''") + "',CheckFlag=0 where A0188=" + user.UserID.ToString();
                }
                else
                {
                    sql = "update KeySetEmailCheck set CheckFlag=0 where A0188=" + user.UserID.ToString();
                }
                o.ExecuteNonQuery(sql);
            }


        }
        #endregion


        #region  ===========================    获取模板

        /// <summary>
        /// strType : candidate_email(候选)
        ///          :candidate_interview(候选面试通知)
        ///          :client_interview(客户面试通知)
        ///          :cv_sent(发送简历)
        /// </summary>
        public PageEmailTemplete  GetTemplate(string strType)
        {
            TDataAccess o = new TDataAccess();
            string sql = "";
            PageEmailTemplete model = new PageEmailTemplete();
            List<email_templete> list = new List<email_templete>();
            // Each known type maps to one Flag value, and candidate_email applies no Flag filter.
            // An unknown type uses the always-false 1=2 condition, so the result holds an empty
            // list.
            if (strType == "candidate_email")
            {
                sql = "select Title,Subject,isnull(EOrder,0) EOrder,Content,ID,isnull(share,0) share from KeyMailMode where  (isnull(Share,0)=1 or A0188=" + user.UserID.ToString() + ")";
            }
            else if (strType == "candidate_interview")
            {
                sql = "select Title,Subject,isnull(EOrder,0) EOrder,Content,ID,isnull(share,0) share from KeyMailMode where Flag=10 and (isnull(Share,0)=1 or A0188=" + user.UserID.ToString() + ")";
            }
            else if (strType == "client_interview")
            {
                sql = "select Title,Subject,isnull(EOrder,0) EOrder,Content,ID,isnull(share,0) share from KeyMailMode where Flag=9 and (isnull(Share,0)=1 or A0188=" + user.UserID.ToString() + ")";
            }
            else if (strType == "cv_sent")
            {
                sql = "select Title,Subject,isnull(EOrder,0) EOrder,Content,ID,isnull(share,0) share from KeyMailMode where Flag=8 and (isnull(Share,0)=1 or A0188=" + user.UserID.ToString() + ")";
            }
            else if (strType == "floating")
            {
                sql = "select Title,Subject,isnull(EOrder,0) EOrder,Content,ID,isnull(share,0) share from KeyMailMode where Flag=7 and (isnull(Share,0)=1 or A0188=" + user.UserID.ToString() + ")";
            }
            else
            {
                sql = "select Title,Subject,isnull(EOrder,0) EOrder,Content,ID,isnull(share,0) share from KeyMailMode where 1=2";
            }
            SqlDataReader dr = o.ExecuteReader(sql);
            while (dr.Read())
            {
                // A row whose ID or share value fails to parse is dropped, and the remaining rows
                // are still returned.
                try
                {
                    email_templete et = new email_templete();
                    et.type = strType;
                    // The template's title comes from the Subject column and its name from the
                    // Title column. user is always set to the caller, not to the row's owner.
                    et.title = dr["Subject"].ToString();
                    et.content = dr["Content"].ToString();
                    et.order = dr["EOrder"].ToString();
                    et.id = int.Parse(dr["ID"].ToString());
                    et.name = dr["Title"].ToString();
                    et.user = user.UserID.ToString();
                    et.share = int.Parse(dr["share"].ToString());
                    list.Add(et);
                }
                catch (Exception)
                {
                }

            }
            dr.Close();
            o.Close();
            model.system = list;
            return model;
        }


        /// <summary>
        /// Returns every message template that is shared or owned by the current user. Unlike
        /// GetTemplate, there is no per-row catch, so a parse failure throws, and type and title
        /// are left unset.
        /// </summary>
        public PageEmailTemplete GetMsgTemplate()
        {
            
            TDataAccess o = new TDataAccess();
            string sql = "";
            PageEmailTemplete model = new PageEmailTemplete();
            List<email_templete> list = new List<email_templete>();

            sql = "select ID,Title,Content,isnull(EOrder,0) EOrder,A0188,isnull(share,0) share from KeyMsgMode where  (isnull(Share,0)=1 or A0188=" + user.UserID.ToString() + ")";

            SqlDataReader dr =  o.ExecuteReader(sql);
            if (dr != null)
            {
                while (dr.Read())
                {
                    email_templete et = new email_templete();
                    et.content = dr["Content"].ToString();
                    et.order = dr["EOrder"].ToString();
                    et.id = int.Parse(dr["ID"].ToString());
                    et.name = dr["Title"].ToString();
                    // user is set to the row's owner, so callers can tell shared templates of
                    // other users from the caller's own.
                    et.user = dr["A0188"].ToString();
                    et.share = int.Parse(dr["share"].ToString());
                    list.Add(et);
                }
                dr.Close();
            }
            o.Close();
            model.system = list;
            return model;
        }
        #endregion


        /// <summary>
        /// The A0188 filter means that only the caller's own mail templates can be deleted, so a
        /// shared template owned by someone else is left untouched.
        /// </summary>
        public BaseEntity<bool, string> DelTemplate(dynamic data)
        {
            TDataAccess o = new TDataAccess();
            string sql = "";
            string idText = data.id.ToString();
            int id;
            // A non-numeric id skips the delete, yet the method still reports success. The result
            // is also true when no row matched.
            if (int.TryParse(idText, out id))
            {
                sql = "delete from KeyMailMode where ID=" + id.ToString() + " and A0188=" + user.UserID.ToString();
                o.ExecuteNonQuery(sql);
            }
            return new BaseEntity<bool, string>()
            {
                status = true,
                data = true,
                message = string.Empty
            };
            
        }

        /// <summary>
        /// Same rules as DelTemplate, applied to KeyMsgMode: only the caller's own rows are
        /// deleted, and success is reported whether or not a row was removed.
        /// </summary>
        public BaseEntity<bool, string> DelMSGTemplate(dynamic data)
        {
            TDataAccess o = new TDataAccess();
            string sql = "";
            string idText = data.id.ToString();
            int id;
            if (int.TryParse(idText, out id))
            {
                sql = "delete from KeyMsgMode where ID=" + id.ToString() + " and A0188=" + user.UserID.ToString();
                o.ExecuteNonQuery(sql);
            }
            return new BaseEntity<bool, string>()
            {
                status = true,
                data = true,
                message = string.Empty
            };

        }

    }
}
