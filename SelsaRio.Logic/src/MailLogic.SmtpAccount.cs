/*
 * Reads the current user's SMTP settings from the KeySmtpList table, keyed by the user's ID, and
 * returns them as one UserInfo stored under key "0" in a Hashtable.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using System;
using System.Collections;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    public partial class MailLogic : BaseLogic
    {
        private Hashtable GetUserInfo(bool smtp)
        {
            Hashtable result = new Hashtable();
            LsDataAccess.TDataAccess tdataAccess = new LsDataAccess.TDataAccess();
            string text = "";
            // The isnull defaults turn missing values into empty strings and port 0, so the
            // ToString and int.Parse calls below always get a usable value.
            text = "select A0188,isnull(SmtpUserEmail,'') SmtpUserEmail,isnull(SmptServer,'') SmptServer,isnull(SmtpUserName,'') SmtpUserName,isnull(SmtpPassword,'') SmtpPassword,isnull(SmtpPort,0) SmtpPort from KeySmtpList where A0188=" + base.user.UserID.ToString();
            try
            {
                UserInfo userInfo = new UserInfo();
                SqlDataReader sqlDataReader = tdataAccess.ExecuteReader(text);
                while (sqlDataReader.Read())
                {
                    userInfo.SMTPUserEmail = sqlDataReader["SmtpUserEmail"].ToString();
                    userInfo.SMTPServer = sqlDataReader["SmptServer"].ToString();
                    userInfo.SMTPUserName = sqlDataReader["SmtpUserName"].ToString();
                    userInfo.SMTPPassword = sqlDataReader["SmtpPassword"].ToString();
                    userInfo.SMTPPort = int.Parse(sqlDataReader["SmtpPort"].ToString());
                    // The break after this Add keeps only the first matching row, so the table
                    // holds at most one entry; with no matching row it stays empty.
                    result.Add("0", userInfo);
                    break;
                }
                sqlDataReader.Close();
                tdataAccess.Close();
                return result;
            }
            catch (Exception)
            {
                // Any exception returns the table as it stands, usually empty, so callers cannot
                // tell a failure from a user with no settings row.
                return result;
            }
        }
    }
}
