/*
 * Reassigns a logistics record in keyconnect from its current customer to another client, after a
 * permission check and id parsing. It reads the current owner, refuses a move to that same owner,
 * then updates the record and its keycustomer_ls rows. On success it recounts LSRCnt for the old
 * and new customers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using System.Security.Cryptography;
using System.Drawing.Imaging;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        #region 客户物流商关联操作 /CompanyLogic/MoveLSR/

        /// <summary>
        /// 客户物流商关联操作
        /// </summary>
        /// <param name="data">json数据</param>
        public BaseEntity<string, string> MoveLSR(dynamic data)
        {
            // The right check runs before any parsing or database access.
            if (!TWebUser.HaveRight("2401010608", user.UserID)) { return new BaseEntity<string, string>() { status = false, data = "", message = "功能权限没有授权,请联系管理员" }; }
            TDataAccess dbHelper = new TDataAccess();
            string cmdText = "";
            long lsrId, clientId;
            string lsrText = Convert.ToString(data.lsrid);
            string clientText = Convert.ToString(data.clientid);
            // Both ids must parse as long, so empty or non-numeric input fails before any SQL is
            // built.
            if (!long.TryParse(lsrText, out lsrId) || !long.TryParse(clientText, out clientId))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
            }
            // The owner read here stays in result and later identifies the previous customer whose
            // count is refreshed.
            cmdText = "select FID from keyconnect where id=" + lsrId.ToString();
            object result = dbHelper.ExecuteScalar(cmdText);
            if (result != null && !Convert.IsDBNull(result) && (result != null && result.ToString() == data.clientid.ToString()))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "不能选择当前客户" };
            }
            else
            {
                cmdText = "update keyconnect set FID=" + clientId.ToString() + " where ID=" + lsrId.ToString();
                // Runs in the same batch, so the record's keycustomer_ls rows move along with it.
                cmdText += " update keycustomer_ls set CustomerID=" + clientId.ToString() + " where CustomerCID=" + lsrId.ToString();
                if (dbHelper.ExecuteNonQuery(cmdText))
                {
                    // Recount happens after the move, e.g. a customer with 3 links that lost one
                    // gets LSRCnt 2.
                    cmdText = "update keycustomer set LSRCnt=" + dbHelper.ExecuteScalar("select count(1) from KeyConnect where FID=" + result.ToString()).ToString() + " where ID=" + result.ToString();
                    dbHelper.ExecuteNonQuery(cmdText);
                    // Same recount for the receiving client, which gains the moved link.
                    cmdText = "update keycustomer set LSRCnt=" + (dbHelper.ExecuteScalar("select count(1) from KeyConnect where FID=" + clientId.ToString())).ToString() + " where ID=" + clientId.ToString();
                    dbHelper.ExecuteNonQuery(cmdText);
                    return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
                }
                else
                {
                    return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
                }
            }
        }
        #endregion
    }
}
