/*
 * Marks a customer payment row as invoiced by running one SQL UPDATE on KeyCusHT_Pay, with the
 * date, note and ID text quote-escaped before concatenation.
 */
using System;
using SelsaRio.Logic.OA;
using SelsaRio.Entity;
using LsDataAccess;
using log4net;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json;
using System.Web;

namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        #region 开票信息录入
        public BaseEntity<string,string> MakeInvoice(dynamic data)
        {
            TDataAccess k = new TDataAccess();
            // Sets PayStatus '04' and records the date, current user and note on the row whose ID
            // matches; UserID goes in unquoted.
            string msg = "update KeyCusHT_Pay set PayStatus='04',LastDate='" + EscapeInvoiceSqlText(data.date) + "',LastA0188="+user.UserID.ToString()+",LastRemark='"+EscapeInvoiceSqlText(data.note) + "' where ID='" + EscapeInvoiceSqlText(data.id) + "'";
            k.ExecuteNonQuery(msg);
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "开票成功",
            };
        }

        private static string EscapeInvoiceSqlText(object value)
        {
            // Doubling single quotes keeps a value inside its SQL literal, e.g. O'Neil becomes
            // O''Neil; a null becomes empty text.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
    }
}
