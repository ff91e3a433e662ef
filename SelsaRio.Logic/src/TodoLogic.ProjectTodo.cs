using System;
using System.Globalization;
using System.Linq;
using SelsaRio.Entity;
using SelsaRio.Core;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using SelsaRio.Entity.Basic;
using MailBee.Pop3Mail;
using System.Net.Sockets;
using MailBee.Mime;
using LsDataAccess;


namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {
        /// <summary>
        /// 添加日程
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object AddProjectTodo(dynamic data) 
        {
                TDataAccess da = new TDataAccess();
                string sql = "";
                string users = "";
                string content = "";
                // Each ID passes through ToSqlNumber, so a non-integer ID throws before any SQL
                // runs; for example, users ["7","012"] builds "7,12,".
                foreach (var it in data.users)
                {
                    string userid = (string)it;
                    users = users + ToSqlNumber(userid) + ",";
                }
                // Drops the trailing comma; with an empty users list the string is empty and
                // Substring(0, -1) throws ArgumentOutOfRangeException.
                users = users.Substring(0, users.Length - 1);
                content = "";
                content = data.content.ToString();
                string category=data.category;
                if (data.external_type == "joborder")
                {
                    // Unlisted categories leave content unprefixed; the prefixed text goes only
                    // into OACalendar_TS.Title, while the task's Remark stores the raw content.
                    switch (category)
                    {
                        case "Candidate Call":
                            content = "候选人电话:" + content;
                            break;
                        case "Candidate Interview":
                            content = "顾问面试:" + content;
                            break;
                        case "Candidate Review":
                            content = "Candidate Review:" + content;
                            break;
                        case "Contact Call":
                            content = "客户电话:" + content;
                            break;
                        case "Contact Meeting":
                            content = "客户拜访:" + content;
                            break;
                        case "Other":
                            content = "其他:" + content;
                            break;
                    }
                    int allday = 0;
                    string delta = "0";
                    if (data.allday)
                    {
                        allday = 1;
                    }
                    // An empty delta keeps the default "0".
                    if (data.delta != "")
                    {
                        delta = data.delta;
                    }
                    string externalId = ToSqlNumber((string)data.external_id.ToString());
                    // The trailing SELECT @@IDENTITY makes ExecuteScalar return the new task ID,
                    // which the following batch needs, so this insert must run first.
                    sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (" + externalId + ",25,'" + data.date.ToString().Replace("'", "''") + "'," + allday.ToString()+ ",'" + (category ?? "").Replace("'", "''") + "','" + data.content.ToString().Replace("'", "''") + "','" + (delta ?? "").Replace("'", "''") + "','" + users.Replace("'", "''") + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                    var taskid = da.ExecuteScalar(sql);
                    sql = "";
                    // Inserts one row per a01 record whose A0188 is in the user list, so an ID
                    // with no a01 row gets no entry.
                    sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) "+
                        " select " + taskid.ToString() + ",'"+ (category ?? "").Replace("'", "''")+ "',"+
                        externalId+",A0188,'"+content.Replace("'", "''")+ "','"+data.date.ToString().Replace("'", "''")+"',25,0,"+user.UserID.ToString()+",0 from a01 where A0188 in ("+users+")";
                    sql = sql + " update KeyProject set todocnt=isnull(todocnt,0)+1 where id=" + externalId;
                    da.ExecuteNonQuery(sql);
                    return new an<bool, todo_todo>(true, GlobalTodo.GetToDoByTaskID(taskid.ToString()));
                }
            an<bool, todo_todo> rtn = new an<bool, todo_todo>(false, new todo_todo());
            return rtn;
        }

        private static string ToSqlNumber(string value)
        {
            // Round-trips through long with the invariant culture, so only plain integers with
            // optional sign and surrounding whitespace pass, and others throw FormatException or
            // OverflowException.
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
