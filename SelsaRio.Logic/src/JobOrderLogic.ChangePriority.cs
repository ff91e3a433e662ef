/*
 * Changes the POrder value of one keyproject row and then posts a calendar reminder about the
 * change. ChangePOrder first checks a right code and, when the project-modify setting is "1",
 * checks whether the user is the creator, the main consultant or has department reach over either
 * of them. After a successful update it collects the project group's A0188 values plus the current
 * user, inserts one OACalendar_Task row and fans it out into OACalendar_TS rows. SqlNumber formats
 * every id and status placed into the SQL text.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Core.Cache;
using LsDataAccess;
using SelsaRio.Core;
using System.Web;
using Newtonsoft.Json;
using System.Net.Mail;
using SelsaRio.UI.Model;
using PribeTor;
using Tesseract;


namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 修改项目级别
        /// 1、修改项目
        /// 2、添加修改提醒
        /// </summary>
        /// <param name="data">基础数据</param>
        /// <returns>修改结果</returns>
        public BaseEntity<string, string> ChangePOrder(dynamic data)
        {
            TDataAccess ds = new TDataAccess();
            string sql = "";


            // A refusal still returns status true; only the message tells the caller that nothing
            // was changed.
            if (!TWebUser.HaveRight("24010202", user.UserID))
            {
                return new BaseEntity<string, string>() { status = true, data = data.id.ToString(), message = "无权限编辑项目，请联系系统管理员授权。" };
            }

            // User -99 and any setting other than "1" skip the creator and consultant check
            // entirely.
            if (user.UserID != -99 && GlobalView.GetProjectModifyParam() == "1")
            {
                sql = "select PCreater from KeyProject where ID=" + SqlNumber(data.id);
                var PCreater = ds.ExecuteScalar(sql);
                // A missing value becomes "-1", so the IN list and the comparisons below still
                // have a value to work with.
                if (System.Convert.IsDBNull(PCreater) || PCreater == null)
                {
                    PCreater = "-1";
                }

                sql = "select A0188 from keyprojectgroup where PID=" + SqlNumber(data.id) + " and Type='Main Consultant'";
                var ConMainer = ds.ExecuteScalar(sql);
                if (System.Convert.IsDBNull(ConMainer) || ConMainer == null)
                {
                    ConMainer = "-1";
                }

                // Counts how many of the two A01 rows pass the user's A01 table filter.
                sql = "select count(1) from a01 where A0188 in ('" + PCreater.ToString().Replace("'", "''") + "','" + ConMainer.ToString().Replace("'", "''") + "') and (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
                // The creator or main consultant seen under the user's department filter counts as
                // department permission.
                int depID = int.Parse(ds.ExecuteScalar(sql).ToString());

                // The empty branch means the user may proceed to the update.
                if (PCreater.ToString() == user.UserID.ToString() || ConMainer.ToString() == user.UserID.ToString() || depID > 0)
                {

                }
                else
                {
                    return new BaseEntity<string, string>() { status = true, data = data.id.ToString(), message = "只有创建者或主项目顾问或有部门权限的人,才能修改项目基本信息。" };
                }

            }



            // A non-numeric status becomes NULL through SqlNumber, so POrder is set to NULL.
            sql = "update keyproject set POrder=" + SqlNumber(data.status) + ",LastUpdateDate=getdate(),PEditTime=getdate()  where ID=" + SqlNumber(data.id);


            if (ds.ExecuteNonQuery(sql))
            {
                try
                {
                    sql = "select A0188 from KeyProjectGroup where PID=" + SqlNumber(data.id) + "";
                    SqlDataReader reader = ds.ExecuteReader(sql);
                    string A0188s = "";
                    while (reader.Read())
                    {
                        A0188s += reader["A0188"].ToString() + ",";
                    }
                    reader.Close();
                    ds.Close();
                    if (A0188s != "")
                    {
                        A0188s = A0188s.Substring(0, A0188s.Length - 1);
                        // Wrapping both sides in commas matches whole ids only. For example, user
                        // 5 against "12,15" checks ",12,15," for ",5," and finds nothing, so the
                        // list becomes "12,15,5".
                        if (("," + A0188s + ",").IndexOf("," + user.UserID.ToString() + ",") < 0)
                        {
                            A0188s += "," + user.UserID.ToString();
                        }
                    }
                    else
                    {
                        // A project with no group rows notifies only the current user.
                        A0188s = user.UserID.ToString();
                    }

                    //添加修改提醒
                    sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,Title,category,Remark,delta,ToUsers,CreUser,CreTime)" +
                        "  values (" + SqlNumber(data.id) + ",25,getdate(),0,'项目级别修改提醒','项目级别修改提醒','',0,'" + A0188s + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                    // SELECT @@IDENTITY returns the new task's id, which is then used as TaskID
                    // for the notification rows.
                    object taskID = ds.ExecuteScalar(sql);
                    // One row is inserted per A01 employee whose A0188 is in the list, so ids that
                    // are not in A01 get no notification.
                    sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + taskID.ToString() + ",'项目级别修改提醒'," +
                        SqlNumber(data.id) + ",A0188,'项目级别修改提醒',getdate(),25,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + A0188s + ")";
                    ds.ExecuteNonQuery(sql);
                }
                catch (Exception ex) { }

                // Any exception in the reminder step is caught, so success is reported whenever
                // the update itself ran.
                return new BaseEntity<string, string>() { status = true, data = data.id.ToString(), message = "操作成功" };
            }
            else
            {
                return new BaseEntity<string, string>() { status = false, data = data.id.ToString(), message = "操作失败" };
            }
        }

        /// <summary>
        /// 将数值转换为SQL中可安全使用的数字文本，非数字时返回NULL
        /// </summary>
        private static string SqlNumber(object value)
        {
            decimal number;
            // Parsing uses the invariant culture with NumberStyles.Number, which accepts a sign, a
            // decimal point and thousands separators. For example, "1,234.5" is returned as
            // "1234.5".
            if (value != null && decimal.TryParse(value.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Null or unparsable input yields the literal NULL, not a quoted string.
            return "NULL";
        }
    }
}
