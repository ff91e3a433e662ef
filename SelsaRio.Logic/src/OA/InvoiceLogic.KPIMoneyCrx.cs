/*
 * Holds two operations of the invoice logic. One asks GlobalInvoice to recalculate and reports
 * success. The other signs a request as a lowercase hex MD5 digest of the URL, today's date, a
 * fixed key and a security id.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using System;
using System.Data;
using System.IO;
using System.Text;

namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        public BaseEntity<string, string> ExeKeyKPIMoney1()
        {
            GlobalInvoice.ExeKeyKPIMoney1();
            // Status is true whenever the call returns without throwing.
            return new BaseEntity<string, string> { status = true, data = "", message = "重新计算成功" };



        }
        public BaseEntity<string, string> CrxEncrypt(dynamic data)
        {
            var securityKey = "YOUR_SECURITY_KEY";
            // Uses the local clock, so the digest changes at local midnight.
            var time = DateTime.Now.ToString("yyyyMMdd");
            var str2 = data.url + time + securityKey;
            // The order is url, date, key, then securityId, and any checker must join the parts
            // the same way.
            string str = str2 + data.securityId;
           
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var bytes = Encoding.UTF8.GetBytes(str);
                var newBytes = md5.ComputeHash(bytes);
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < newBytes.Length; i++)
                {
                    // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 hash
                    // becomes a 32-character string.
                    sb.Append(newBytes[i].ToString("x2"));
                }
                return new BaseEntity<string, string> { status = true, data = sb.ToString(), message= "" };
            }
        }





    }
}
