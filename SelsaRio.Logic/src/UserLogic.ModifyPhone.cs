/*
 * Changes the signed-in user's phone and password only after the SMS code checks out. A
 * KeyRegisterSMS lookup gates the zpresumeinfo update.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using LsDataAccess;
using System.Data.SqlClient;
using System.Web;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using SelsaRio.KeyWinControl;
using DataBase = LsDataAccess.TDataAccess;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Logic {
    public partial class UserLogic : BaseLogic {

       

        public BaseEntity<string, string> ModifyPhoneBySelf(dynamic data) {
            DataBase Data = new DataBase();
            string sql = "";

            // Counts rows matching the phone and code that were sent under 30 minutes ago. Single
            // quotes are doubled so each value stays inside its SQL literal.
            sql = "select count(1) from KeyRegisterSMS where phone='" + Convert.ToString(data.phone).Replace("'", "''") + "' and Code='" + Convert.ToString(data.smscode).Replace("'", "''") + "' and datediff(minute,SMSTime,getdate())<30";

            // A count of zero means a wrong or expired code, so nothing is written.
            if (Data.ExecuteScalar(sql).ToString() == "0") {
                return new BaseEntity<string, string>() { status = false, data = "", message = "验证码出错，或过期。请重新获得验证码" };
            }

            // Stores the phone in a0118 and the password as given, on the row whose id is
            // user.UserID.
            sql = "update zpresumeinfo set a0118='" + Convert.ToString(data.phone).Replace("'", "''") + "',password='" + Convert.ToString(data.password).Replace("'", "''") + "' where id=" + user.UserID.ToString();
            Data.ExecuteNonQuery(sql);

            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }



    }
}
