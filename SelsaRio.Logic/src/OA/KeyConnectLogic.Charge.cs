/*
 * Records a payment on a KeyCusHT_Pay row by building one update from the dynamic input's fee,
 * date, note and id plus the current user's ID, running it, then reporting success.
 */
using LsDataAccess;
using System;
using SelsaRio.Entity;

namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        public BaseEntity<string, string> Charge(dynamic data)
        {
            TDataAccess dataAccess = new TDataAccess();
            string sql = "";
            sql = "update KeyCusHT_Pay set MoneyRev='" + SqlText(data.fee) + "',PayStatus='10',MoneyTime='" + SqlText(data.date) + "',MoneyA0188=" + user.UserID.ToString() + ",LastRemark='" + SqlText(data.note) + "' where ID='" + SqlText(data.id) + "'";
            dataAccess.ExecuteNonQuery(sql);
            // Success is returned even when no row matched data.id.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "收款成功"
            };
        }
    }
}
