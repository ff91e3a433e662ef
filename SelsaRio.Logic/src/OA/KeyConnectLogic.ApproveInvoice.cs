/*
 * Records an approval decision on a batch of KeyCusHT_Pay rows in one SQL update, and on rejection
 * runs a second update setting PayStatus to 14 on the same rows.
 */
using MailBee.Mime;
using MailBee.Pop3Mail;
using System;

namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {

        /// <summary>
        /// 发票审批
        /// </summary>
        public Entity.BaseEntity<string, string> ApproveInvoice(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string sql = "";
            // SPFlag is 1006 unless agree equals "no", which gives 1010; a missing agree counts as
            // approval.
            string sparr = "1006";
            if (data.agree != null && data.agree == "no")
            {
                sparr = "1010";
            }
            // Single quotes are doubled so the note stays inside its quoted SQL literal.
            string note = Convert.ToString((object)data.note).Replace("'", "''");
            sql = "update KeyCusHT_Pay set SPFlag='" + sparr + "',SPRemark='" + note + "',SPA0188=" + user.UserID + ",SPDate=getdate() where id in (";
            foreach (int id in data.ids)
            {
                sql += id + ",";
            }
            // Drops the trailing comma, so ids 3 and 7 give "in (3,7)".
            sql = sql.Substring(0, sql.Length - 1) + ")";
            da.ExecuteNonQuery(sql);
            if ((data.agree != null && data.agree == "no"))
            {
                sql = "update KeyCusHT_Pay set PayStatus='14' where id in (";
                foreach (int id in data.ids)
                {
                    sql += id + ",";
                }
                sql = sql.Substring(0, sql.Length - 1) + ")";
                da.ExecuteNonQuery(sql);
            }
            return new Entity.BaseEntity<string, string> { status = true, data = "", message = "审批成功" };
        }

    }



}
