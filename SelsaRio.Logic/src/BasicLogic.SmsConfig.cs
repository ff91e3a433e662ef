/*
 * Replaces the stored SMS login configuration. SetMsgInfo clears MSGLoginCenter and inserts one
 * new row built from whichever fields of the dynamic input are non-null, running both statements
 * in one transaction. SqlText doubles single quotes so each value can sit inside a quoted SQL
 * literal.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 基础业务逻辑
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {

        /// <summary>
        /// 设置短信配置
        /// </summary>
        public BaseEntity<object, string> SetMsgInfo(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql = "", fields = "";
            string vlaues = "";
            // Deleting all rows first leaves a single configuration row after each successful
            // save.
            sql = "delete from MSGLoginCenter";
            fields += "CreUser,LastDate,URL";
            vlaues += user.UserID + ",getdate()," + "'http://203.0.113.10:8868/sms.aspx'";
            // Each optional field appends its column name and quoted value together, keeping
            // fields and vlaues in matching order; a null field is left out of the insert.
            if (data.userid != null)
            {
                fields += ",userid";
                vlaues += ",'" + SqlText(data.userid) + "'";
            }
            if (data.username != null)
            {
                fields += ",account"; vlaues += ",'" + SqlText(data.username) + "'";
            }
            if (data.userpw != null)
            {
                fields += ",pw"; vlaues += ",'" + SqlText(data.userpw) + "'";
            }
            if (data.usertag != null)
            {
                fields += ",autograph"; vlaues += ",'" + SqlText(data.usertag) + "'";
            }

            // With only username "a" set, the insert becomes (CreUser,LastDate,URL,account) values
            // (...,'a').
            sql = sql + "; insert into MSGLoginCenter (" + fields + ") values (" + vlaues + ")";
            da.BeginTransaction();
            // Rolling back on a false result keeps the old row when the insert fails.
            if (da.ExecuteNonQuery(sql))
            {
                da.Commit();
                return new BaseEntity<object, string>
                {
                    status = true,
                    message = "保存成功",
                };
            }
            else
            {
                da.RollBack();
                return new BaseEntity<object, string>
                {
                    status = false,
                    message = "保存失败，用户ID只能输入数字",
                };
            }

        }

        private static string SqlText(object value)
        {
            string text = Convert.ToString(value);
            // For example, "O'Brien" becomes "O''Brien", so the quote does not end the literal.
            return text == null ? "" : text.Replace("'", "''");
        }

    }
}
