/*
办公出差登记冠层类
*/
using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Linq;
using LsDataAccess;
using BelteRix;
using SelsaRio.UI.Model;
//出差记录表
namespace SelsaRio.Logic.OA
{
    public partial class TravelLogic : BaseLogic
    {
        /// <summary>
        /// Sets the end time and the SPResult note on every KeyTravel row whose ID is in data.ids
        /// in one UPDATE, then reports success.
        /// </summary>
        public BaseEntity<string, string> ReturnRecord(dynamic data)
        {
            TDataAccess t = new TDataAccess();
            string sql = "";
            string ids = "";
            //要返程的ID
            foreach (int id in data.ids)
            {
                // Builds a comma-separated list; for example, ids 3 and 7 give "3,7," before
                // trimming.
                ids = ids + id.ToString() + ",";
            }
            // Drops the trailing comma. data.ids needs at least one id, because an empty list
            // makes Substring get length -1 and throw.
            ids = ids.Substring(0, ids.Length - 1);

            // Doubling each single quote keeps the value inside the quoted SQL literal, so O'Neil
            // becomes O''Neil.
            string date = Convert.ToString((object)data.date).Replace("'", "''");
            string note = Convert.ToString((object)data.note).Replace("'", "''");
            sql = "update KeyTravel set EndTime='" + date + "',SPResult='" + note + "' where ID in (" + ids + ")";

            t.ExecuteNonQuery(sql);
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = ""
            };
        }

        public BaseEntity<string, string> GetPhoneNumber()
        {
           string PhoneNumber= GlobalView.GetPhoneNumberParam();

           // A blank or "0" setting counts as not enabled. Both branches return status true, so
           // callers must read message.
           if (PhoneNumber.Trim()=="" || PhoneNumber.Trim()=="0")
           {
               return new BaseEntity<string, string>
               {
                   status = true,
                   data = "",
                   message = "未开通，请联系供应商，获取支持"
               };
           }
           else
           {
               return new BaseEntity<string, string>
               {
                   status = true,
                   data = "",
                   message = "请把号码："+PhoneNumber.Replace("+86518","(0518)")+" 绑定到招聘网站。"
               };
           }
        }


        public BaseEntity<string, string> Delete(dynamic data)
        {
            // Without this right the method returns status false before any row is deleted.
            if (!TWebUser.HaveRight("26011404", user.UserID))
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权"
                };
            }

            TDataAccess t = new TDataAccess();
            string sql = "";
            string ids = "";
            //要删除的ID
            foreach (int id in data.ids)
            {
                ids = ids + id.ToString() + ",";
            }
            // Trims the trailing comma as in ReturnRecord, and an empty id list throws here too.
            ids = ids.Substring(0, ids.Length - 1);

            sql = "delete from KeyTravel where ID in (" + ids + ")";
    
            t.ExecuteNonQuery(sql);
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
      
    }
}
