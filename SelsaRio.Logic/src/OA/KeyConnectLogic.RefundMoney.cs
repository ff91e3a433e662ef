/*
 * Records a refund on one KeyCusHT_Pay row by writing the input's fee, date and note, plus the
 * current user's ID, in one UPDATE.
 */
using System;
using LsDataAccess;
using System.Web.UI;
using BelteRix;
using SelsaRio.Entity;
using System.Data.SqlClient;
using System.Globalization;
using Newtonsoft.Json;
using SelsaRio.Entity.Common;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Logic.OA

{
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> Refundmoney(dynamic data)
        {
            TDataAccess t = new TDataAccess();
            // Fee and id are parsed first, so non-numeric input throws before any SQL runs; the
            // invariant culture keeps 12.5 as "12.5" rather than "12,5". Quotes in date and note
            // are doubled.
            string sql = "update KeyCusHT_Pay set ReturnMoney=" + decimal.Parse(data.fee.ToString()).ToString(CultureInfo.InvariantCulture) + ",PayStatus='12',ReturnMDate='" + Convert.ToString((object)data.date).Replace("'", "''") + "',ReturnMA0188=" + user.UserID.ToString() + ",ReturnMRemark='" + Convert.ToString((object)data.note).Replace("'", "''") + "' where ID=" + long.Parse(data.id.ToString()).ToString();
            t.ExecuteNonQuery(sql);
            // Reached only when parsing and the update did not throw.
            return new BaseEntity<string, string>() { status = true, data = "", message = "退款成功" };
        }
    }
}
