/*
 * Binds one IP address to a set of A01 records and logs each binding in LoginWebRY. SetLockIP runs
 * three statements per ID in data.userid through a single TDataAccess and returns a status entity.
 * Nothing runs unless the user and demo-flag check passes.
 */
using System;
using LsDataAccess;
using SelsaRio.Entity;


namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        #region 锁定IP

        public BaseEntity<string, string> SetLockIP(dynamic data)
        {
            TDataAccess db = new TDataAccess();
            string strSql = "";

            // Both conditions must hold; otherwise no statement runs and status is false.
            if (user.UserID == -99 && GlobalView.GetDemoSystemFlagParam() == "0")
            {
                foreach (int a0188 in data.userid)
                {
                    // Doubling single quotes keeps the IP inside the quoted SQL literal.
                    string ip = Convert.ToString((object)data.ip).Replace("'", "''");

                    strSql = "update A01 set ip='" + ip + "' where  A0188=" + a0188.ToString();
                    db.ExecuteNonQuery(strSql);

                    // Deleting before inserting leaves one LoginWebRY row per A0188 when the IP is
                    // set again. For example, userid [5,7] gives two updates, two deletes and two
                    // inserts.
                    strSql = "delete from LoginWebRY where A0188=" + a0188.ToString();
                    db.ExecuteNonQuery(strSql);

                    // getdate() takes the time from the database server, and LastUser records the
                    // acting user's ID.
                    strSql = " insert into LoginWebRY (A0188,LastUser,LastDate,IP) values (" + a0188.ToString() + "," + user.UserID.ToString() + ",getdate(),'" + ip + "')";
                    db.ExecuteNonQuery(strSql);
                }

                return new BaseEntity<string, string>()
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };

            }
            else
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "只有帐号Administrator才能做这个操作。"
                };

            }
        }
        #endregion
    }
}
