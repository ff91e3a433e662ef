/*
 * Marks a customer contract payment as refunded, records who refunded it and when, and sends a
 * calendar reminder about the refund. The status update always runs first. If the payment has an
 * assignment ID, the linked assignment payment, cash and note rows are then deactivated. After
 * that, a task is created and one notification row per recipient. Any exception while building the
 * reminder is caught, so it never changes the result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using LsDataAccess;
using SelsaRio.Entity;
using System.Security.AccessControl;
using Newtonsoft.Json;
using log4net;
using log4net.Config;
using SelsaRio.Core;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic: BaseLogic
    {
        #region 退票
        public BaseEntity<string, string> RefundInvoice(dynamic data)
        {
            // Returns a failure entity before any database write when the current user lacks this
            // right code.
            if (!TWebUser.HaveRight("23100104", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            TDataAccess da = new TDataAccess();
            {
                string sql;
                // Doubling single quotes lets the date and note text sit inside SQL string
                // literals; the ID goes through Int64 conversion so only a number is embedded.
                sql = "update KeyCusHT_Pay set PayStatus='07',ReturnIDate='" + Convert.ToString((object)data.date).Replace("'", "''") + "',ReturnIA0188=" + user.UserID.ToString() + ",ReturnIRemark='" + Convert.ToString((object)data.note).Replace("'", "''") + "' where ID=" + Convert.ToInt64((object)data.id).ToString();
                da.ExecuteNonQuery(sql);
                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where ID=" + Convert.ToInt64((object)data.id).ToString();
                object ic = da.ExecuteScalar(sql);
                // isnull turns a missing AssignID into 0, so both null and 0 mean there is no
                // linked assignment to deactivate.
                if (!Convert.IsDBNull(ic) && ic != null && ic.ToString() != "0")
                {
                    // The three statements are joined with spaces and sent as one batch, so all
                    // linked rows share PayStep 6 and active 0.
                    sql ="update KeyLY_Pay1 set PayStep=6,active=0 where ID="+ic.ToString();
                    sql = sql + " update KeyLYMoneyCash1 set PayStep=6,active=0 where PayID=" + ic.ToString();
                    sql = sql + " update KeyProjectPRNote set active=0 where  Type='OfferAssign' and FID=" + ic.ToString();
                    da.ExecuteNonQuery(sql);
                }
                try
                {
                    int id = data.id;
                    sql = "select UpA0188 from KeyCusHT_Pay where id=" + id.ToString();
                    object obj = da.ExecuteScalar(sql);
                    sql = "select PID from KeyCusHT_Pay where id=" + id.ToString();
                    string pid = da.ExecuteScalar(sql).ToString();
                    sql = "select ResumeID from KeyCusHT_Pay where id=" + id.ToString();
                    string rid = da.ExecuteScalar(sql).ToString();
                    // Recipients are the UpA0188 user plus -99; for example, UpA0188 15 gives
                    // "15,-99". When the current user is -99, that ID is left out.
                    string uids = obj.ToString() + ",-99";
                    if (user.UserID == -99)
                    {
                        uids = obj.ToString();
                    }
                    if (uids != "")
                    {
                        // SELECT @@IDENTITY returns the new task's ID, which links the
                        // notification rows inserted next.
                        sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (" + id.ToString() + ",23,getdate(),0,'退票提醒','" + (GlobalCompany.GetCNameByProjectID(pid) + "-" + GlobalProject.GetPNameByID(pid) + "-" + GlobalCandidate.GetResumeA0101ByID(rid)).Replace("'", "''") + "',0,'" + uids + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                        object task = da.ExecuteScalar(sql);
                        // Inserts one notification row for each a01 row whose A0188 is in the
                        // recipient list.
                        sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + task.ToString() + ",'退票提醒'," + id.ToString() + ",A0188,'" + (GlobalCompany.GetCNameByProjectID(pid) + "-" + GlobalProject.GetPNameByID(pid) + "-" + GlobalCandidate.GetResumeA0101ByID(rid)).Replace("'", "''") + "',getdate(),23,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + uids + ")";
                        da.ExecuteNonQuery(sql);
                    }
                }
                catch (Exception)
                {

                }

                // Success is reported even when the reminder block failed.
                return new BaseEntity<string, string>() { status = true, data = "", message = "退票成功" };

            }
        }
        #endregion
    }
}
