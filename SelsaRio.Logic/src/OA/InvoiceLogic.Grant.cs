/*
 * Marks a pay record as issued. After a right check, it reads the record, then sets status '32'
 * and the issue date on KeyCusHT_Pay and KeyLYMoneyCash, and copies the date to KeyLYMoneyCash1
 * rows reached through AssignID.
 */
using SelsaRio.Entity;
using LsDataAccess;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using SelsaRio.Core;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic: BaseLogic
    {
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> Grant(dynamic data)
        {
            // If the current user lacks this right code, a failed entity is returned before any
            // database work.
            if (!TWebUser.HaveRight("23100110", this.user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            TDataAccess t = new TDataAccess();
            string sql = "";
            // data.id is turned into a string first, so a numeric id also works; all three values
            // pass through SqlText before entering the SQL.
            string id = SqlText(data.id.ToString());
            string date = SqlText(data.date);
            string note = SqlText(data.note);

            sql = "select isnull(ResumeID,0) ResumeID,isnull(PID,0) PID from KeyCusHT_Pay where ID='" + id + "'";

            SqlDataReader dr = t.ExecuteReader(sql);
            while (dr.Read())
            {

                dr["PID"].ToString();
                dr["ResumeID"].ToString();
            }
            dr.Close();
            t.Close();


            sql = "update KeyCusHT_Pay set PayStatus='32',IssueDate='" + date + "',IssueA0188=" + user.UserID.ToString() + ",IssueRemark='" + note + "' where ID='" + id + "'";

            // Appended to the same text, so one call updates both tables.
            sql += " update KeyLYMoneyCash set Status='32',IssueDate='" + date + "' where PayID='" + id + "'";
            t.ExecuteNonQuery(sql);


            // Matched through the pay record's AssignID, not its ID.
            sql = "update  KeyLYMoneyCash1 set IssueDate='" + date + "' where PayID in ( select AssignID from KeyCusHT_Pay where ID='" + id + "')";
            t.ExecuteNonQuery(sql);


            // Success is reported without checking how many rows changed.
            return new BaseEntity<string, string> { status = true, data = "", message = "发放成功" };
        }
    }
}
