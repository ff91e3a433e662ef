/*
 * Sets a project's close reason and status in keyproject, then sends a status-change reminder to
 * the project's group members. The caller first needs right "24010202". When the user is not -99
 * and GetProjectModifyParam returns "1", the caller must also be the creator, the main consultant,
 * or someone whose A01 table filter covers one of them. The old status is read before the update
 * so the reminder can show both values. Once the update succeeds, the reminder writes one
 * OACalendar_Task row and then OACalendar_TS rows linked to it by the new task id.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using System.Data.SqlClient;
using SelsaRio;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Every path returns a BaseEntityReason&lt;string, string&gt; whose data is the pid text.
        /// The message is what tells the outcomes apart.
        /// </summary>
        public object SetCloseReason(dynamic data)
        {
            LsDataAccess.TDataAccess kd = new LsDataAccess.TDataAccess();
            string sql = "";
            string rconMains = "";
            if (!TWebUser.HaveRight("24010202", user.UserID))
            {
                BaseEntityReason<string, string> r = new BaseEntityReason<string, string>();
                r.status = true;
                r.data = data.pid.ToString();
                r.message = "无权限编辑项目，请联系系统管理员授权。";
                return r;
            }
            string pidText = data.pid.ToString();
            long pid;
            // The pid is parsed as a long before it is put into any SQL text. A value such as
            // "12a" returns "操作失败" with the raw text as data.
            if (!long.TryParse(pidText, out pid))
            {
                BaseEntityReason<string, string> r = new BaseEntityReason<string, string>();
                r.status = false;
                r.data = pidText;
                r.message = "操作失败";
                return r;
            }
            if (user.UserID != -99 && GlobalView.GetProjectModifyParam() == "1")
            {
                sql = "select PCreater from KeyProject where ID=" + pid.ToString();
                object obj = kd.ExecuteScalar(sql);
                // A missing creator becomes "-1". It then cannot equal a real user id, and it is
                // still a usable value in the a01 IN list below.
                if (Convert.IsDBNull(obj) || obj == null)
                {
                    obj = "-1";
                }
                sql = "select A0188 from keyprojectgroup where PID=" + pid.ToString() + " and Type='Main Consultant'";
                object obj2 = kd.ExecuteScalar(sql);
                if (Convert.IsDBNull(obj2) || obj2 == null)
                {
                    obj2 = "-1";
                }
                //部门权限
                sql = "select count(1) from a01 where A0188 in ('" + obj.ToString().Replace("'", "''") + "','" + obj2.ToString().Replace("'", "''") + "') and (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
                // Counts how many of the two people (creator, main consultant) appear in a01 under
                // the caller's table filter. Any count above zero grants access.
                int userCu = int.Parse(kd.ExecuteScalar(sql).ToString());
                // The caller passes if they are the creator, or the main consultant, or their
                // department filter covers the project's creator or main consultant in a01.
                if (obj.ToString() != user.UserID.ToString())
                {
                    if (obj2.ToString() != user.UserID.ToString() && userCu <= 0)
                    {
                        BaseEntityReason<string, string> r = new BaseEntityReason<string, string>();
                        r.status = true;
                        r.data = data.pid.ToString();
                        r.message = "只有创建者或主项目顾问或有部门权限的人,才能修改项目基本信息。";
                        return r;
                    }
                }
            }
            sql = "select pstatus from keyproject where id=" + pid.ToString();
            object oldSP = kd.ExecuteScalar(sql);
            string oldStatus = "";
            string newStatus = "";
            // Both status texts stay empty when the project row or its pstatus is missing, so the
            // reminder would read "<>" to "<>".
            if (!Convert.IsDBNull(oldSP) && oldSP != null)
            {
                // The stored value is converted by GetFormstPStatusToEnglish before
                // GetPStatusChinese, while the incoming data.status goes straight to
                // GetPStatusChinese.
                oldStatus = GetPStatusChinese(GetFormstPStatusToEnglish(oldSP.ToString()));
                newStatus = GetPStatusChinese(data.status);
            }
            string reasonsEn = "";
            // A null reason is stored as an empty string, so an earlier close reason is cleared.
            if (data.reason != null)
            {
                reasonsEn = data.reason;
            }
            // GetFormstPStatus maps the incoming status to its stored form. Both edit timestamps
            // come from the server's getdate().
            sql = "update keyproject set closereason='" + reasonsEn.Replace("'", "''") + "',PStatus='" + GetFormstPStatus(data.status) + "',LastUpdateDate=getdate(),PEditTime=getdate()  where ID=" + pid.ToString();
            if (kd.ExecuteNonQuery(sql))
            {
                //消息提醒
                #region 方案跟客户ID可能会为空
                try
                {
                    // Any exception in this reminder block is caught and discarded, so the method
                    // still returns success after a good update.
                    sql = "select cname from keycustomer where id in (select pcustomer from keyproject where id=" + pid.ToString() + ")";
                    object pcustomerCh = kd.ExecuteScalar(sql);
                    if (Convert.IsDBNull(pcustomerCh) || pcustomerCh == null)
                    {
                        pcustomerCh = "";
                    }
                    sql = "select pname from keyproject where id=" + pid.ToString();
                    object pnameCh = kd.ExecuteScalar(sql);
                    if (Convert.IsDBNull(pnameCh) || pnameCh == null)
                    {
                        pnameCh = "";
                    }
                    //设置相关人
                    sql = "select A0188 from KeyProjectGroup where PID=" + pid.ToString();
                    // The reader is closed before the next statements are run on the same
                    // TDataAccess.
                    SqlDataReader ssdr = kd.ExecuteReader(sql);
                    while (ssdr.Read())
                    {
                        rconMains = rconMains + ssdr["A0188"].ToString() + ",";
                    }
                    ssdr.Close();
                    kd.Close();
                    // Example: members 5 and 7 with caller 9 give "5,7,9", while caller 7 leaves
                    // "5,7". Wrapping both sides in commas keeps 7 from matching inside 17. With
                    // no members the list is just "9".
                    if (rconMains != "")
                    {
                        rconMains = rconMains.Substring(0, rconMains.Length - 1);//去最后一个逗号
                        if (("," + rconMains + ",").IndexOf("," + user.UserID.ToString() + ",") < 0)
                        {
                            rconMains = rconMains + "," + user.UserID.ToString();
                        }
                    }
                    else
                    {
                        rconMains = user.UserID.ToString();
                    }
                    //消息提醒
                    //加消息评论提醒
                    string tipContext = "[" + pcustomerCh.ToString() + "][" + pnameCh.ToString() + "]项目状态从<" + oldStatus + ">改成<" + newStatus + ">";
                    // Inserts the task with TSType 25, not all-day, and delta 0. The trailing
                    // SELECT @@IDENTITY returns the new task id.
                    sql = "insert into OACalendar_Task (FID," +
                         "TSType," +
                         "TaskDate," +
                         "IsAllDay," +
                         "category," +
                         "Remark," +
                         "delta," +
                         "ToUsers," +
                         "CreUser," +
                         "CreTime)  values (";
                    sql = sql + pid.ToString() + ",25,getdate(),0,'项目状态修改提醒','" + tipContext.Replace("'", "''") + "',0,";
                    sql = sql + "'" + rconMains + "'," + user.UserID.ToString();
                    sql = sql + ",getdate()); SELECT @@IDENTITY ";
                    object tTaksId = kd.ExecuteScalar(sql);//事件Id

                    // Adds one OACalendar_TS row for each id in rconMains that exists in a01, each
                    // tied to the task id just returned. Ids not in a01 get no row.
                    sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + tTaksId.ToString() + ",'项目状态修改提醒'," + pid.ToString() + ",A0188,'" + tipContext.Replace("'", "''") + "',getdate(),25,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + rconMains + ")";
                    kd.ExecuteNonQuery(sql);
                }
                catch (Exception)
                {
                }
                #endregion
                BaseEntityReason<string, string> r = new BaseEntityReason<string, string>();
                r.status = true;
                r.data = data.pid.ToString();
                r.message = "操作成功";
                return r;
            }
            else
            {
                // Reached only when ExecuteNonQuery reports the update as failed. No reminder is
                // sent.
                BaseEntityReason<string, string> r = new BaseEntityReason<string, string>();
                r.status = false;
                r.data = data.pid.ToString();
                r.message = "操作失败";
                return r;
            }
        }
    }
}
