/*
 * Binds an extension port and phone account to the seat row in table A01. The port is first
 * cleared from every row that holds it, then registered through VoiceMain, and saved only if
 * registration succeeds. All SQL is built by string concatenation, with each caller value passed
 * through EscapeSql.
 */
using SelsaRio.Entity;
using System;
using LsDataAccess;


using System.Data.OleDb;
using Newtonsoft.Json;
using BelteRix;
using MailBee;
using SelsaRio.Core;
using SelsaRio.Entity.Phone;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 座席绑定分机号码
        /// </summary>
        /// <param name="data"></param>
        public BaseEntity<string, string> BindPhonePort(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string interphone = "";
            //座席是拥有绑定座席权限
            if (user.UserID == -99 && GlobalView.GetDemoSystemFlagParam() == "0")
            {
                if (data.phoneport != null && data.phoneport != "")
                {
                    // Clearing the port from every row first means it ends up bound to at most one
                    // row.
                    sql = "update A01 set phoneport='',PhoneClassNew=0 where  phoneport='" + EscapeSql((string)data.phoneport) + "'";
                    da.ExecuteNonQuery(sql);

                    interphone = data.phoneport;
                    interphone = interphone.Trim();
                    // Only ports that start with "PP" after trimming, in any case, are registered;
                    // others fall through to the failure result.
                    if (interphone.ToUpper().IndexOf("PP") == 0)
                    {
                        try
                        {
                            string userAccont = "";
                            if (data.phone != "")
                            {
                                userAccont = data.phone;
                            }
                            VoiceMain VoiceMainModel = new VoiceMain();
                            // If registration fails, the current user's port and phone are cleared
                            // before the failure is returned.
                            if (!VoiceMainModel.userRegisterPhone(GlobalView.GetSystemGuid(), interphone, userAccont))
                            {
                                sql = "update A01 set phoneport='',a01108='',PhoneClassNew=0  where a0188=" + user.UserID.ToString();
                                da.ExecuteNonQuery(sql);
                                return new BaseEntity<string, string> { status = false, data = "", message = "座席不存在" };
                            }

                            sql = "update a01 set a01108='" + EscapeSql((string)data.phone) +
                                    "',PhonePort='" +
                                    EscapeSql((string)data.phoneport) + "',PhoneClassNew=0  where A0188=-99";
                            if (da.ExecuteNonQuery(sql))
                            {
                                return new BaseEntity<string, string> { status = true, data = "", message = "配置成功" };
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // Reached for a non-admin or demo system, an empty or non-"PP" port, a failed final
            // update, or an exception.
            return new BaseEntity<string, string> { status = false, data = "", message = "只有帐号Administrator才能做这个操作。" };
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value stays inside its SQL literal, for example O'Neil
            // becomes O''Neil; null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
