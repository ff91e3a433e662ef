/*
 * Sends one HTML test message with MailBee through an SMTP server and login supplied by the
 * caller, and reports success as a bool. Each call builds its own Smtp object, registers the
 * server, sets the port and sends, so no state is kept between calls.
 */
using System;
using MailBee.SmtpMail;
using SelsaRio.Core; 


namespace SelsaRio.Logic
{
    ///<summary>
    ///邮箱后台逻辑处理类
    ///</summary>
    public partial class MailLogic : BaseLogic
    {
        /// <summary>
        /// 邮件发送
        /// </summary>
        /// <param name="dTo">接收人邮箱</param>
        /// <param name="dSubject">邮箱主题</param>
        /// <param name="dBody">内容</param>
        /// <param name="iPort">端口</param>
        /// <param name="SMTPServer">服务器</param>
        /// <param name="SMTPUserName">登陆ID</param>
        /// <param name="SMTPPassword">登陆密码</param>
        /// <returns></returns>
        public static bool TestSendMail(string dTo, string dSubject, string dBody, int iPort, string SMTPServer, string SMTPUserName, string SMTPPassword)
        {
            try
            {
                // The global license is set before the Smtp object is created.
                MailBee.Global.LicenseKey = "YOUR_MAILBEE_LICENSE_KEY";
                MailBee.SmtpMail.Smtp mailer = new MailBee.SmtpMail.Smtp();
                // The recipient is also used as the sender, so the message goes to and from the
                // same mailbox.
                mailer.From.AsString = dTo;
                mailer.To.AsString = dTo;
                mailer.Subject = dSubject;
                mailer.BodyHtmlText = dBody;
                mailer.SmtpServers.Add(SMTPServer, SMTPUserName, SMTPPassword);
                // Turns off chunked (BDAT) transfer for this server.
                mailer.SmtpServers[0].SmtpOptions = ExtendedSmtpOptions.NoChunking;

                // A port of 0 counts as unset and falls back to 25.
                if (iPort == 0)
                {
                    iPort = 25;
                }

                mailer.SmtpServers[0].Port = iPort;
                if (mailer.Send())
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Any exception, such as a failed connection, rejected login or bad address, comes
                // back as false, so the caller sees only success or failure.
                return false;
            }
        }   
    }
}
