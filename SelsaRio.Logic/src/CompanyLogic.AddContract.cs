/*
 * Saves a contract from a dynamic payload. It first builds the comma-terminated list of
 * responsible users, then either inserts a KeyCustomer_HT row (and recounts the customer's
 * contracts) or updates the row whose id was supplied. When an expiry reminder is requested, it
 * replaces that contract's reminder task in OACalendar_Task and its per-user rows in
 * OACalendar_TS. The reply value holds the saved contract ID and becomes part of the reminder's
 * text key. ToSqlNumber turns each numeric input into plain digits or "0".
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using System;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// 新增合同
        /// </summary>
        public dynamic AddContract(dynamic data)
        {
            // One data access object runs every statement in this method.
            TDataAccess da = new TDataAccess();
            string sql = "";
            string mark = "";
            //合同备注
            if (data.HTRemark != null)
            {
                mark = data.HTRemark;
            }

            //发票抬头
            string invoiceTitle = "";
            if (data.invoiceNumber != null)
            {
                invoiceTitle = data.invoiceNumber;
            }
            // share stays "0" when ishare is null, empty or "0".
            string share = "0";
            if (data.ishare != null && data.ishare.ToString() != "" && data.ishare.ToString() != "0")
            {
                share = data.ishare.ToString();
            }
            string client = "0", reply = "0";
            //负责人
            string users = user.UserID.ToString() + ",";
            if (data.CreUser != null && data.CreUser.ToString() != "" && data.CreUser.ToString() != "0")
            {
                // If CreUser cannot be enumerated as strings, the exception is swallowed and users
                // keeps only the IDs added so far.
                try
                {
                    foreach (string item in data.CreUser)
                    {
                        // Both strings are wrapped in commas so only whole IDs match: with users
                        // "5,7,", the search for ",7," in ",5,7," finds 7 and skips it, while "77"
                        // would not match.
                        if (item.Trim() != "" && ("," + users).IndexOf("," + item.Trim() + ",") < 0)
                        {
                            users = users + item + ",";
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
            // A missing id means a new contract; otherwise the row with that id is updated.
            if (data.id == null)//新增合同
            {
                client = data.client.id.ToString();
                // HTCode receives invoiceTitle, which was read from invoiceNumber, while the
                // invoiceTitle column receives data.invoiceTitle; Status starts at 0.
                sql = "insert into KeyCustomer_HT (share,MaintenanceUser,HTCode,HTBegin,HTEnd,invoiceTitle,F1,HTPay,HTName,CustomerID,Status,CreTime,CreUser,HTRemark) ";
                sql = sql + "values (" + ToSqlNumber(share) + ",'" + ToSqlText(users) + "','" + ToSqlText(invoiceTitle) + "','" + ToSqlText(data.startDate) + "','" + ToSqlText(data.expireDate) + "'";
                sql = sql + ",'" + ToSqlText(data.invoiceTitle) + "','" + ToSqlText(data.probation) + "','" + ToSqlText(data.feeStructure) + "','" + data.contractName.ToString().Replace("'", "''") + "',";
                sql = sql + ToSqlNumber(data.client.id) + ",0,getdate()," + user.UserID.ToString() + ",'" + mark.Replace("'", "''") + "') ";
                // SELECT @@IDENTITY runs in the same batch, so ExecuteScalar returns the new row's
                // ID.
                string strout = sql + "; SELECT @@IDENTITY ";
                object p = da.ExecuteScalar(strout);

                //新增成功后更新客户的合同数
                if (!Convert.IsDBNull(p) && p != null)
                {
                    // HTCnt is recounted from all of the customer's contracts rather than
                    // incremented, so it matches the table even if it was stale.
                    sql = "update KeyCustomer set HTCnt=" + da.ExecuteScalar("select count(ID) from KeyCustomer_HT where CustomerID=" + ToSqlNumber(data.client.id)).ToString() + " where ID=" + ToSqlNumber(data.client.id);
                    da.ExecuteNonQuery(sql);
                    reply = p.ToString();
                }
            }
            else//编辑合同
            {
                client = data.client.id.ToString();
                sql = "update KeyCustomer_HT set share=" + ToSqlNumber(share) + ",MaintenanceUser='" + ToSqlText(users) + "',HTCode='" + ToSqlText(invoiceTitle) + "',HTBegin='" + ToSqlText(data.startDate) + "'";
                sql = sql + ",HTEnd='" + ToSqlText(data.expireDate) + "',invoiceTitle='" + ToSqlText(data.invoiceTitle) + "',F1='" + ToSqlText(data.probation) + "',HTPay='" + ToSqlText(data.feeStructure) + "',HTName='" + data.contractName.ToString().Replace("'", "''") + "',HTRemark='" + mark.Replace("'", "''") + "' where ID=" + ToSqlNumber(data.id);
                // reply stays "0" unless the update reports success.
                if (da.ExecuteNonQuery(sql) == true)
                {
                    reply = data.id.ToString();
                }
            }
            //判断是否设置了到期提醒
            if (data.expire != null && data.expire != "")
            {
                //判断是否有提醒人员
                if (data.users != null)
                {
                    // Each entry is reduced to digits and followed by a comma, and non-numeric
                    // entries become 0, e.g. ["3","x"] gives "3,0,".
                    string toUsers = "";
                    foreach (string item in data.users)
                    {
                        toUsers = toUsers + ToSqlNumber(item) + ",";
                    }
                    if (toUsers.Trim() != "")
                    {
                        // Any expire text not listed below leaves the reminder at the current
                        // time.
                        DateTime date = DateTime.Now;
                        if (data.expire == "提前三个月")
                        {
                            date = Convert.ToDateTime(data.expireDate).AddMonths(-3);
                        }
                        else if (data.expire == "提前一个月")
                        {
                            date = Convert.ToDateTime(data.expireDate).AddMonths(-1);
                        }
                        else if (data.expire == "提前半个月")
                        {
                            date = Convert.ToDateTime(data.expireDate).AddDays(-15);
                        }
                        else if (data.expire == "提前一周")
                        {
                            date = Convert.ToDateTime(data.expireDate).AddDays(-7);
                        }

                        //删除该合同原有的到期提醒
                        sql = "delete from OACalendar_Task where TStype=26 and FID=" + ToSqlNumber(client) + " and Remark='合同到期提醒ID:" + ToSqlText(reply) + "' ";
                        // Both deletes run as one batch. They match TSType 26, the customer and
                        // the text key containing reply, so saving again replaces the reminder
                        // instead of duplicating it.
                        sql = sql + " delete from OACalendar_TS where TSType=26 and FID=" + ToSqlNumber(client) + " and Title='合同到期提醒ID:" + ToSqlText(reply) + "' ";
                        da.ExecuteNonQuery(sql);
                        // This drops the trailing comma: "3,0," becomes "3,0".
                        toUsers = toUsers.Substring(0, toUsers.Length - 1);
                        //执行插入操作，描述任务消息
                        sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) ";
                        sql = sql + " values (" + ToSqlNumber(client) + ",26,'" + date.ToString("yyyy-MM-dd HH:mm:ss") + "',0,'合同到期提醒','合同到期提醒ID:" + ToSqlText(reply) + "',0,'" + toUsers + "',";
                        sql = sql + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                        // pid is the new task's ID, and each reminder row below points to it
                        // through TaskID.
                        object pid = da.ExecuteScalar(sql);
                        //执行插入操作，描述提醒消息
                        sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) ";
                        // One reminder row is inserted for each a01 row whose A0188 is in toUsers;
                        // IDs with no matching a01 row produce no row.
                        sql = sql + " select " + pid.ToString() + ",'合同到期提醒'," + ToSqlNumber(client) + ",A0188,'合同到期提醒ID:" + ToSqlText(reply) + "','" + date.ToString("yyyy-MM-dd HH:mm:ss") + "',26,0,";
                        sql = sql + user.UserID.ToString() + ",0 from a01 where A0188 in (" + toUsers + ")";
                        da.ExecuteNonQuery(sql);
                    }
                }
            }
            // The result always reports true; reply is "0" when the insert or update did not
            // succeed.
            return new an<bool, string>(true, reply.ToString());
        }

        /// <summary>
        /// Trims the value and parses it as a long: " 42 " gives "42". Null, non-integer or
        /// out-of-range input such as "4.5" gives "0".
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            long number;
            if (value != null && long.TryParse(value.ToString().Trim(), out number))
            {
                return number.ToString();
            }
            return "0";
        }
    }
}
