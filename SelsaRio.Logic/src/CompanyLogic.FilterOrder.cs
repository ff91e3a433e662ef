/*
 * Saves or clears one id list per filter type for the current user in KeyQueryFilterOrder.
 * SetOrder sends a delete and an insert together as one SQL batch, and RestOrder sends the delete
 * alone. Both splice the quote-escaped request values into the SQL text and return a bl built from
 * a success flag and a Chinese message.
 */
using System;
using LsDataAccess;
using System.Web;

using SelsaRio.Core.Security;

namespace SelsaRio.Logic
{
    public partial class CompanyLogic : BaseLogic
    {
        /// <summary>
        /// 保存企业记录为常用
        /// </summary>
        public object SetOrder(dynamic data)
        {
        
            TDataAccess tda = new TDataAccess();

            string sql = "delete from KeyQueryFilterOrder where type='" + SqlText(data.type) + "' and A0188=" + user.UserID.ToString();
            // Deleting the same type and user first means a repeated save replaces that user's
            // earlier row instead of adding another beside it.
            sql+=" insert into KeyQueryFilterOrder (Type,idlist,A0188,LastDate) values ('" + SqlText(data.type) + "','" + SqlText(data.idlist) + "'," + user.UserID.ToString() + ",getdate())";


            if (tda.ExecuteNonQuery(sql))
            {
                return new bl<bool,string>(true,"配置成功");
            }
            else
            {
                return new bl<bool,string>(false,"配置失败");
            }
        }
        /// <summary>
        /// 取消保存企业记录为常用
        /// </summary>
        public object RestOrder(dynamic data)
        {
        
            TDataAccess tda = new TDataAccess();

            string sql = "delete from KeyQueryFilterOrder where type='" + SqlText(data.type) + "' and A0188=" + user.UserID.ToString();


            if (tda.ExecuteNonQuery(sql))
            {
                return new bl<bool,string>(true,"配置成功");
            }
            else
            {
                return new bl<bool,string>(false,"配置失败");
            }
        }

        private static string SqlText(object value)
        {
            // Each single quote is doubled so the value stays inside its quoted literal, so O'Neil
            // becomes O''Neil.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
