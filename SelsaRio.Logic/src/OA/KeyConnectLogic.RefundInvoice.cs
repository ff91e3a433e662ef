/*
 * Marks one KeyCusHT_Pay record as refunded (status '07') by storing the return date, the current
 * user's ID and a remark from the dynamic input, then reports success.
 */
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using LsDataAccess;
namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic:BaseLogic
    {
        /// <summary>
        /// 退票
        /// </summary>
        public BaseEntity<string, string> RefundInvoice(dynamic data) {
            TDataAccess DA = new TDataAccess();
            string Sql = "";
            // The id is parsed as a long, so a non-numeric id throws before any SQL runs.
            Sql = "update KeyCusHT_Pay set PayStatus='07',ReturnIDate='" + SqlText(data.date) + "',ReturnIA0188=" + user.UserID.ToString() + ",ReturnIRemark='" + SqlText(data.note) + "' where ID=" + long.Parse(data.id.ToString()).ToString();
            DA.ExecuteNonQuery(Sql);
            // Success is returned whether or not a row matched the ID.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "退票成功"
            };
        }
    }
}
