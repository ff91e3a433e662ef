/*
 * Approves or rejects a batch of invoice payment records in KeyCusHT_Pay, chosen by the caller's
 * id list, and then raises calendar notifications about the decision. ApproveInvoice first checks
 * the user's rights, then stamps the approval fields on every row. On rejection it also sets the
 * pay status and deactivates the linked assignment rows. Finally it writes one task and per-user
 * notice rows for each record. ToSqlText escapes the free text that is placed inside the SQL
 * literals.
 */
using System;
using SelsaRio.Entity;
using System.Data;
using SelsaRio.Core;
using LsDataAccess;
using Newtonsoft.Json;
using SelsaRio.UI.Model;
using log4net;
using SelsaRio.Logic.OA;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        /// <summary>
        /// 发票审批
        /// </summary>
        /// <returns></returns>
        public BaseEntity<string, string> ApproveInvoice(dynamic data)
        {
            // One data-access instance carries every query in this method.
            TDataAccess ta = new TDataAccess();
            string sql = "";
            // This starts as the approval code and is switched to the other code on rejection;
            // later it is reused to hold the Chinese result label.
            string status = "1006";
            // Passing this check is not enough on its own: the caller must also pass the check
            // below.
            if (data.ids.Count > 0 && !TWebUser.HaveRight("23100197", user.UserID))
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }
            else
            {
                int consultant = 0;
                // consultant ends as 1 only if every id belongs to a project whose MainConsultant
                // is the current user. The first id that fails resets it to 0 and stops the loop,
                // and an empty list leaves it at 0.
                foreach (int pid in data.ids)
                {
                    sql = "select count(1) from keyproject where isnull(MainConsultant,0)=" + user.UserID.ToString() + " and ID in (select PID from KeyCusHT_Pay where ID=" + pid.ToString() + ")";
                    if (ta.ExecuteScalar(sql).ToString() == "1")
                    {
                        consultant = 1;
                    }
                    else
                    {
                        consultant = 0;
                        break;
                    }
                }
                // The caller is rejected unless they hold this right or are main consultant on all
                // the listed records.
                if (!TWebUser.HaveRight("23100101", user.UserID) && consultant == 0)
                {
                    return new BaseEntity<string, string>()
                    {
                        status = false,
                        data = "",
                        message = "没有权限操作，请联系系统管理员授权"
                    };
                }
                else 
                {
                    if (data.agree != null && data.agree == "no")
                    {
                        status = "1010";
                    }
                    // The note is escaped with ToSqlText. For example, with ids [5,7] the loop
                    // builds "in (5,7," and the Substring then cuts the trailing comma, giving "in
                    // (5,7)".
                    sql = "update KeyCusHT_Pay set SPFlag='" + status + "',SPRemark='" + ToSqlText((object)data.note) + "',SPA0188=" + user.UserID.ToString() + ",SPDate=getdate() where id in (";
                    foreach (int id in data.ids)
                    {
                        sql = sql + id.ToString() + ",";
                    }
                    sql = sql.Substring(0, sql.Length - 1) + ")";
                    ta.ExecuteNonQuery(sql);
                    if (data.agree != null && data.agree == "no")
                    {
                        sql = "update KeyCusHT_Pay set PayStatus='14' where id in (";
                        foreach (int id in data.ids)
                        {
                            sql = sql + id.ToString() + ",";
                        }
                        sql = sql.Substring(0, sql.Length - 1) + ")";
                        ta.ExecuteNonQuery(sql);
                        // Each record is handled in its own try, so a failure on one id does not
                        // stop the others. The null and DBNull test skips ids whose row was not
                        // found. The three updates are sent as one batch.
                        foreach (int id in data.ids)
                        {
                            try
                            {
                                sql = "select isnull(AssignID,0) from KeyCusHT_Pay where id=" + id.ToString();
                                object AssignID = ta.ExecuteScalar(sql);
                                if (!Convert.IsDBNull(AssignID) && AssignID != null)
                                {
                                    sql = "update KeyLYMoneyCash1 set active=0,PayStep=8 where payid=" + AssignID.ToString();
                                    sql = sql + " update keyly_pay1 set active=0,PayStep=8 where ID=" + AssignID.ToString();
                                    sql = sql + " update KeyProjectPRNote set active=0 where  Type='OfferAssign' and FID=" + AssignID.ToString();
                                    ta.ExecuteNonQuery(sql);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // One try wraps the whole loop, so the first exception, such as a missing row,
                    // ends all remaining notifications but still returns success.
                    try
                    {
                        foreach (int id in data.ids)
                        {
                            sql = "select UpA0188 from KeyCusHT_Pay where id=" + id.ToString();
                            object vaa = ta.ExecuteScalar(sql);
                            sql = "select PID from KeyCusHT_Pay where id=" + id.ToString();
                            string pid = ta.ExecuteScalar(sql).ToString();
                            sql = "select ResumeID from KeyCusHT_Pay where id=" + id.ToString();
                            string cid = ta.ExecuteScalar(sql).ToString();

                            // The uploader is always notified, and so is user -99 unless that user
                            // is the approver. For example, UpA0188 42 gives "42,-99".
                            string vas = vaa.ToString() + ",-99";
                            if (user.UserID == -99)
                            {
                                vas = vaa.ToString();
                            }
                            // This is false only when the current user is -99 and UpA0188 converts
                            // to an empty string.
                            if (vas != "")
                            {
                                status = "通过";
                                if (data.agree != null && data.agree == "no")
                                {
                                    status = "驳回";
                                }  
                                // The insert and SELECT @@IDENTITY run in one batch, so the scalar
                                // result is the new task's id. The title is the company, project
                                // and candidate names joined by "-".
                                sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values ("
                            + id.ToString() + ",23,getdate(),0,'发票审批【" + status + "】','"
                           + ToSqlText(GlobalCompany.GetCNameByProjectID(pid)) + "-"
                               + ToSqlText(GlobalProject.GetPNameByID(pid)) + "-"
                                              + ToSqlText(GlobalCandidate.GetResumeA0101ByID(cid)) + "',0,'" + vas + "',"
                            + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                                object TaskID = ta.ExecuteScalar(sql);
                                // One notice row is inserted for each a01 row whose A0188 is in
                                // the recipient list.
                                sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select "
                           + TaskID.ToString() + ",'发票审批【" + status + "】'," + id.ToString() + ",A0188,'"
                           + ToSqlText(GlobalCompany.GetCNameByProjectID(pid)) + "-"
                               + ToSqlText(GlobalProject.GetPNameByID(pid)) + "-"
                                              + ToSqlText(GlobalCandidate.GetResumeA0101ByID(cid)) + "',"
                            + "getdate(),23,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + vas + ")";
                                ta.ExecuteNonQuery(sql);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Success is reported whether or not the notification step threw.
                    return new BaseEntity<string, string>()
                    {
                        status = true,
                        data = "",
                        message = "审批成功"
                    };
                }
            }
        }

        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string. Each single quote is then
        /// doubled so the value stays inside a SQL string literal; for example, O'Neil becomes
        /// O''Neil.
        /// </summary>
        private static string ToSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
