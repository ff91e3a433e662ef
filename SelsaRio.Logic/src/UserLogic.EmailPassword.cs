/*
 * Stores a user's mail server settings and checks them with a test send. ChangeEmailPassword
 * splits the POP3 and SMTP entries into host and port, replaces the user's KeySmtpList row in one
 * SQL batch built with SqlText, then sets status only if the write and the test mail both succeed.
 */
using System;
using System.Web.UI;
using SelsaRio.Entity;
using LsDataAccess;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Transactions;
using System.Data.SqlClient;
using System.Data.Common;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
        public BaseEntity<bool, string> ChangeEmailPassword(dynamic data) {
            TDataAccess ta = new TDataAccess();
            string sql = "";
            bool status = false;
            string pop = (string)data.pop3;
            string smtp = (string)data.smtp;
            string popport = "0";
            string smtpport = "0";
            // Full-width colons become ASCII ones first, so either form separates host from port.
            pop = pop.Replace("：", ":").Trim();
            smtp = smtp.Replace("：", ":").Trim();
            // Only a colon after the first character counts: "mail.x.com:110" gives host
            // "mail.x.com" and port "110", while no colon leaves the port "0".
            if (pop.IndexOf(":") > 0)
            {
                pop = pop.Trim();
                int index = pop.IndexOf(":");
                popport = pop.Substring(index + 1, pop.Length - index - 1);
                pop = pop.Substring(0, index);
            }
            if (smtp.IndexOf(":") > 0)
            {
                smtp = smtp.Trim();
                int index = smtp.IndexOf(":");
                smtpport = smtp.Substring(index + 1, smtp.Length - index - 1);
                smtp = smtp.Substring(0, index);
            }
            // Delete and insert run as one batch, leaving one row per user id.
            sql = (string)("delete from KeySmtpList where a0188='" + SqlText(data.id) + "'");
            sql += (string)(" insert into KeySmtpList (A0188,SmtpUserEmail,SmptServer,SmtpUserName,SmtpPassword,PopServer,PopPort,SmtpPort) values ('" + SqlText(data.id) + "','");
            sql += (string)(SqlText(data.username) + "','");
            sql += SqlText(smtp) + "','";
            sql += (string)(SqlText(data.useraccount) + "','");
            sql += (string)(SqlText(data.emailpassword) + "','");
            sql += SqlText(pop) + "','";
            sql += SqlText(popport) + "','";
            sql += SqlText(smtpport) + "')";
            if (ta.ExecuteNonQuery(sql))
            {
                // int.Parse throws if the SMTP port text is not a number.
                if (MailLogic.TestSendMail(data.username, "test", "test", int.Parse(smtpport), smtp, data.useraccount, data.emailpassword))
                    status = true;
            }
            // data is always true, so callers must read status.
            return new BaseEntity<bool, string>{status=status,data=true};
        }

        /// <summary>
        /// Doubles single quotes to keep a value inside its quoted literal; null becomes an empty
        /// string.
        /// </summary>
        private static string SqlText(object value)
        {
            if (value == null)
                return "";
            return value.ToString().Replace("'", "''");
        }
    }
}
