using System;
using System.Linq;
using System.Text;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using System.Data.SqlClient;
using MailBee.Mime;
using Newtonsoft.Json.Linq;
using Key.JL.Connect;
namespace SelsaRio.Logic
{
    public partial class PhoneLogic:BaseLogic
    {
        /// <summary>
        /// Returns a carrier label for the current user's stored phone value, at most once per
        /// hour, and an empty string in every other case.
        /// </summary>
        private string GetPhoneClass()
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";
            // The query yields a value only when the user's last lookup is over 60 minutes old or
            // was never recorded, so a repeat call within the hour gets nothing and exits with "".
            sql = "select isnull(A01108,'') from A01 where (A0188=" + user.UserID.ToString() + " and datediff(minute,LastGetPhoneClassTime,getdate())>60) or (A0188=" + user.UserID.ToString() + " and LastGetPhoneClassTime is null)";
            object m = da.ExecuteScalar(sql);
            if (m == System.DBNull.Value || m == null || m.ToString().Trim() == "")
                return "";
            // The timestamp is written before the remote call, so a failed or unmatched lookup
            // still blocks retries for the next hour.
            sql = "update A01 set LastGetPhoneClassTime=getdate() where A0188=" + user.UserID.ToString();
            da.ExecuteNonQuery(sql);
            string phoneHead = m.ToString();
            string url = "";
            url = "http://203.0.113.10:5625/ParserResume/getwhitePhone?phone=" + phoneHead;
            string jsonResult = HttpsConnect.CreatePostHttpResponse(url, null, Encoding.UTF8, "GET", null);
            if (jsonResult != null)
            {
                try
                {
                    JObject json = JObject.Parse(jsonResult);
                    // Status is compared case-insensitively, and a missing field throws into the
                    // catch below, which also returns "".
                    if ("true".Equals(json["status"].ToString().ToLower()))
                    {
                        string data= json["data"].ToString();
                        // A true status whose data holds neither marker text falls through to the
                        // final empty return.
                        if (data.Contains("移动成功"))
                            return "移动号码";
                        else if (data.Contains("电信成功"))
                            return "电信号码";
                    }
                    else
                    {
                        return "";
                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
            return "";
        }
    }
}
