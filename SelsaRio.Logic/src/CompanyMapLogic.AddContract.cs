/*
 * Saves a customer contract and, when asked, schedules a reminder that it is about to expire. A
 * null data.id inserts a new KeyCustomer_HT row and then refreshes the customer's contract count;
 * any other id updates that row in place. Free-text values have single quotes doubled before they
 * go into the SQL, and numeric ids pass through ToIdText. The reminder step runs after either
 * path: it writes one OACalendar_Task row and then one OACalendar_TS row for each listed user
 * found in a01, both keyed by the customer id. The result carries true and the contract id, which
 * stays "0" if the insert yields no identity or the update reports failure.
 */
using System;
using System.Globalization;
using System.Linq;
using LsDataAccess;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class CompanyMapLogic:BaseLogic
    {

        public object AddContract(dynamic data)
        {
           

            LsDataAccess.TDataAccess ldaDataAccess = new LsDataAccess.TDataAccess();
            string strSQL = "";
            string strTitle = "";
            if (data.HTRemark != null)
            {
                strTitle = data.HTRemark;
            }
            // Both stay "0" unless a path below sets them; the reminder step uses client whatever
            // happened to the contract write.
            string client = "0";
            string id = "0";
            if (data.id == null)
            {
                // ToIdText throws FormatException on a non-numeric client id, so nothing is
                // written in that case.
                client = ToIdText((object)data.client.id);
                strSQL = "";
                strSQL = "insert into KeyCustomer_HT (HTBegin,HTEnd,invoiceTitle,F1,HTPay,HTName,CustomerID,Status,CreTime,CreUser,HTRemark) ";
                strSQL = strSQL + "values ('" + Convert.ToString((object)data.startDate).Replace("'", "''") + "','" + Convert.ToString((object)data.expireDate).Replace("'", "''") + "','" + Convert.ToString((object)data.invoiceTitle).Replace("'", "''") + "','" + Convert.ToString((object)data.probation).Replace("'", "''") + "','" + Convert.ToString((object)data.feeStructure).Replace("'", "''") + "','" + Convert.ToString((object)data.contractName).Replace("'", "''") + "'," + client + ",0,getdate()," + user.UserID + ",'" + strTitle.Replace("'", "''") + "') ";
                // Batching SELECT @@IDENTITY with the insert lets ExecuteScalar return the new
                // row's identity.
                strSQL = strSQL + "; SELECT @@IDENTITY ";
                object obj1 = ldaDataAccess.ExecuteScalar(strSQL);
                if (!(Convert.IsDBNull(obj1)) && obj1 != null)
                {
                    id = obj1.ToString();
                    strSQL = "update KeyCustomer set HTCnt=";
                    // The count is read back from KeyCustomer_HT rather than incremented, so HTCnt
                    // includes the new row and every earlier contract for this customer.
                    strSQL = strSQL + ldaDataAccess.ExecuteScalar("select count(ID) from KeyCustomer_HT where CustomerID=" + client).ToString() + " where ID=";
                    strSQL = strSQL + client;
                    ldaDataAccess.ExecuteNonQuery(strSQL);


                }
            }
            else
            {
                client = ToIdText((object)data.client.id);
                // Only the contract fields and remark change; CustomerID, Status and the creation
                // columns keep their inserted values.
                strSQL = "update KeyCustomer_HT set HTBegin='" + Convert.ToString((object)data.startDate).Replace("'", "''") + "',HTEnd='" + Convert.ToString((object)data.expireDate).Replace("'", "''") + "',invoiceTitle='" + Convert.ToString((object)data.invoiceTitle).Replace("'", "''") + "',F1='" + Convert.ToString((object)data.probation).Replace("'", "''") + "',HTPay='" + Convert.ToString((object)data.feeStructure).Replace("'", "''") + "',HTName='" + Convert.ToString((object)data.contractName).Replace("'", "''") + "',HTRemark='" + strTitle.Replace("'", "''") + "' where ID=" + ToIdText((object)data.id);
                if (ldaDataAccess.ExecuteNonQuery(strSQL))
                {
                    // The id is reported only when the update call returns true.
                    id = data.id.ToString();
                }
            }
            if (data.expire != null && data.expire != "")
            {
                DateTime dtmTaskDate;
                string strAdUsers = "";
                if (data.users != null)
                {
                    foreach (string strUser in data.users)
                    {
                        // Each user id is validated and followed by a comma, e.g. ["12"," 7"]
                        // becomes "12,7,".
                        strAdUsers = strAdUsers + ToIdText(strUser) + ",";
                    }
                    // An empty users list leaves the text empty, so no reminder is written.
                    if (strAdUsers.Trim() != "")
                    {
                       // Any advance-notice text other than the four known options leaves the
                       // reminder dated now. Each option counts back from the contract end date;
                       // if it cannot be read, from now.
                       DateTime dtmEnd;
                       if (!DateTime.TryParse(Convert.ToString((object)data.expireDate), out dtmEnd))
                       {
                           dtmEnd = DateTime.Now;
                       }
                       // Now is the fallback for any unrecognised option; the four matches below
                       // use 3 months, 1 month, 15 days and 7 days.
                       dtmTaskDate = DateTime.Now;
                       if (data.expire == "提前三个月")
                        {
                           // AddMonths clamps to the month's last day, so from the 31st of a month
                           // the reminder lands on the 30th or earlier.
                           dtmTaskDate = dtmEnd.AddMonths(-3);
                        }
                        else
                        {
                            if (data.expire == "提前一个月")
                            {
                                dtmTaskDate = dtmEnd.AddMonths(-1);
                            }
                            else
                            {
                                if (data.expire == "提前半个月")
                                {
                                    dtmTaskDate = dtmEnd.AddDays(-15);
                                }
                                else
                                {
                                    if (data.expire == "提前一周")
                                    {
                                        dtmTaskDate = dtmEnd.AddDays(-7);
                                    }
                                }
                            }
                        }



                        // Drops the trailing comma, e.g. "12,7," becomes "12,7", so the list fits
                        // the IN clause.
                        strAdUsers = strAdUsers.Substring(0, strAdUsers.Length - 1);
                        strSQL = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + client + ",26,'" + dtmTaskDate.ToString("yyyy-MM-dd HH:mm:ss") + "',0,'合同到期提醒','合同到期提醒',0,'" + strAdUsers + "'," + user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                        // objRes is the new task's identity, which links the per-user rows below
                        // to this task.
                        object objRes = ldaDataAccess.ExecuteScalar(strSQL);
                        // Rows come from a01, so ids with no a01 row get no reminder, and an id
                        // listed twice still yields one row.
                        strSQL = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + objRes.ToString() + ",'合同到期提醒'," + client + @",A0188,'合同到期提醒','" + dtmTaskDate.ToString("yyyy-MM-dd HH:mm:ss") + "',26,0," + user.UserID.ToString() + ",0 from a01 where A0188 in (" + strAdUsers + ")";
                        ldaDataAccess.ExecuteNonQuery(strSQL);


                    }
                }

            }
            return new an<bool, string>(true, id);
        }

        /// <summary>
        /// Normalises an id to plain invariant integer text, e.g. " 0042 " gives "42"; empty,
        /// non-integer or out-of-range input throws instead.
        /// </summary>
        private static string ToIdText(object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            long number;
            if (text == null || !long.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("Invalid identifier.");
            }
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
