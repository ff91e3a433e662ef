/*
 * Saves a mail or message template from a dynamic payload, updating the row whose id is given or
 * inserting a new row when no id is sent. A type of "candidate_msg" is stored in KeyMSGMode. Every
 * other type is stored in KeyMailMode, with a numeric Flag chosen from the type.
 */
using System;
using System.Runtime.Caching;
using LsDataAccess;
using System.Timers;
using log4net;
using SelsaRio.Core;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using Entity = SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class MailLogic : BaseLogic
    {
        /// <summary>
        /// 新增信件模版
        /// </summary>
        /// <returns></returns>
        public Entity.BaseEntity<bool, string> AddTemplate(dynamic data)
        {
            TDataAccess LDB = new TDataAccess();
            string Sql = "";
            // Any type not matched below, including a null type, keeps Flag 11; for example "abc"
            // is stored with Flag 11.
            int flag = 11;//一般信件模版
            if (data.type != null && data.type == "candidate_msg")
            {
                if (data.id != null)
                {
                    // Single quotes in each value are doubled so they stay inside the SQL string
                    // literals, e.g. O'Neil becomes O''Neil.
                    Sql = "update KeyMSGMode set title='" + data.name.Replace("'", "''") + "',content='" + data.content.Replace("'", "''") + "',share='" + data.share.ToString().Replace("'", "''") + "' where id='" + data.id.ToString().Replace("'", "''") + "'";
                    LDB.ExecuteNonQuery(Sql);
                }
                else
                {
                    // New rows record the current user's UserID in A0188; message templates have
                    // no Subject column, so data.title is not read here.
                    Sql = "insert into KeyMSGMode (A0188,Title,Content,Share) values (" + user.UserID.ToString() + ",'" + data.name.Replace("'", "''") + "','" + data.content.Replace("'", "''") + "','" + data.share.ToString().Replace("'", "''") + "')";
                    LDB.ExecuteNonQuery(Sql);
                }
            }
            else
            {
                if (data.type != null && data.type == "candidate_email")
                {//推荐人面试通知
                    flag = 11;
                }
                else if (data.type != null && data.type == "candidate_interview")
                {//面试通知
                    flag = 10;
                }
                else if (data.type != null && data.type == "client_interview")
                {//客户面试通知(通知客户)
                    flag = 9;
                }
                else if (data.type != null && data.type == "cv_sent")
                {
                    //CV_Send
                    flag = 8;
                }
                else if (data.type != null && data.type == "floating")
                {
                    //浮动通知
                    flag = 7;
                }
                // Flag is written only on insert, so an update keeps the template's stored Flag
                // and A0188 and matches rows by id alone.
                if (data.id != null)
                {
                    Sql = "update KeyMailMode set Title='" + data.name.Replace("'", "''") + "',Content='" + data.content.Replace("'", "''") + "',Subject='" + data.title.Replace("'", "''") + "',Share='" + data.share.ToString().Replace("'", "''") + "' where id='" + data.id.ToString().Replace("'", "''") + "'";
                    LDB.ExecuteNonQuery(Sql);
                }
                else
                {
                    // EOrder is always inserted as 0.
                    Sql = "insert into KeyMailMode (Flag,A0188,Title,Content,Subject,EOrder,Share) values (" + flag.ToString() + "," + user.UserID.ToString() + ",'" + data.name.Replace("'", "''") + "','" + data.content.Replace("'", "''") + "','" + data.title.Replace("'", "''") + "',0,'" + data.share.ToString().Replace("'", "''") + "')";
                    LDB.ExecuteNonQuery(Sql);
                }
            }
            // The result is true whenever no exception escapes; the number of affected rows is not
            // checked.
            return new Entity.BaseEntity<bool, string>() { status = true, data = true, message = string.Empty };
        }
    }
}
