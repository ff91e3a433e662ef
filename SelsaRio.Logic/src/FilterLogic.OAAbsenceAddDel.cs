/*
 * Saves and deletes quick-filter rows in the database for the current user. Each delete method
 * parses the incoming id as a long and deletes only a row whose QCreUser matches the current
 * user's ID. AddOAAbsenceQueryFilter turns a query string into column and value lists and inserts
 * one QuickFilterMaster row, then returns its new identity. DelNewsQueryFilter touches no table
 * and always reports failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// FilterLogic 的摘要说明
    /// </summary>
    public partial class FilterLogic :BaseLogic
    {
        /// <summary>
        /// 删除修改筛选器出勤
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object DelOAAbsenceQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess sb = new TDataAccess();
            string ssql = "";
            // The id goes through ToString and long.Parse, so a non-numeric id throws before any
            // SQL runs. The QCreUser condition means another user's filter id deletes nothing.
            ssql = "delete from QuickFilterMaster where ID=" + long.Parse((string)(data.id).ToString()).ToString() + " and QCreUser=" + user.UserID.ToString();
            sb.ExecuteNonQuery(ssql);
            // Success is reported whether or not a row matched, because the affected-row count
            // from ExecuteNonQuery is not read.
            return new { sucess = true, id = data.id, msg = "" };
        }

        /// <summary>
        /// 删除修改筛选器发票
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object DelOAInvoiceQueryFilter(dynamic data)
        {
            LsDataAccess.TDataAccess sb = new LsDataAccess.TDataAccess();
            string ssql = "";
            // Same pattern as the attendance delete, but against QuickInvoiceFilterMaster.
            ssql = "delete from QuickInvoiceFilterMaster where ID=" + long.Parse((string)(data.id).ToString()).ToString() + " and QCreUser=" + user.UserID.ToString();
            sb.ExecuteNonQuery(ssql);
            return new { sucess = true, id = data.id, msg = "" };
        }

        /// <summary>
        /// 删除修改筛选器新建对象
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object DelNewsQueryFilter(dynamic data)
        {

            // No database call is made; the caller's id is echoed with a failure message.
            return new { sucess = false, id = data.id, msg = "删除失败" };
        }

        /// <summary>
        /// 添加出勤搜索器
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object AddOAAbsenceQueryFilter(dynamic data)
        {

            TDataAccess sb = new TDataAccess();

            string ssql = "";
            string ssqlF = "";//拼接搜索器字段
            string ssqlV = "";//拼接值
            String Para;
            Para = data.query.ToString();

            // For example, "status=1&user_id=5&foo=x" gives ssqlF "F1,F1C,F3,F3C," and ssqlV
            // "'1',1,'5',1,". The unknown key foo matches no case and is dropped.
            foreach (string list in Para.Split('&'))
            {

                int n = list.IndexOf("=");

                // n > 0 skips pairs with no '=' and pairs that start with '=', which have an empty
                // key.
                if (n > 0)
                {
                    String value, field;
                    // The value is everything after the first '=', so later '=' signs stay in it.
                    // Single quotes are doubled so the value fits inside a SQL string literal.
                    value = list.Substring(n + 1, list.Length - 1 - n).Replace("'", "''");
                    field = list.Substring(0, n);
                    // Each recognised key adds its column Fk and a flag column FkC set to 1. A
                    // repeated key adds the same columns again.
                    switch (field)
                    {
                        case "status":
                            ssqlF = ssqlF + "F1,F1C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "team_id":
                            ssqlF = ssqlF + "F2,F2C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "user_id":
                            ssqlF = ssqlF + "F3,F3C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "lastDate__gt":
                            ssqlF = ssqlF + "F4,F4C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "lastDate__lt":
                            ssqlF = ssqlF + "F5,F5C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "costDate":
                            ssqlF = ssqlF + "F6,F6C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "absencetype":
                            ssqlF = ssqlF + "F7,F7C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                        case "team_text":
                            ssqlF = ssqlF + "F8,F8C,";
                            ssqlV = ssqlV + "'" + value + "',1,";
                            break;
                       
                    }
                }
            }

            // If no key was recognised, nothing is inserted.
            if (ssqlF.Trim() == "")
            {
                return new { sucess = false, id = 0 };
            }
            // Drops the trailing comma left by the last appended pair.
            ssqlF = ssqlF.Substring(0, ssqlF.Length - 1);
            ssqlV = ssqlV.Substring(0, ssqlV.Length - 1);

            // Concatenating with "" turns a null name into an empty string.
            string name = ("" + data.name).Replace("'", "''");

            int List = 1;
            // The row is stored with QVisible 1, QType 8 and ParentBM 'ROOT'. The trailing select
            // @@IDENTITY makes ExecuteScalar return the new row's ID.
            ssql = "insert into QuickFilterMaster " +
                       "(QName,QVisible,QCreUser,QCreDate,QType,ParentBM," + ssqlF + ") " +
                       "values " +
                       "('" + name + "'," +
                       "" + List.ToString() + "" +
                       "," + user.UserID.ToString() + "," +
                       "getdate(),8,'ROOT'," + ssqlV + "); select @@IDENTITY";

            object obj = sb.ExecuteScalar(ssql);

            if (obj != null)
            {
                // The identity's text, such as "42", is parsed into the returned int id.
                return new { sucess = true, id = int.Parse(obj.ToString()), msg = "搜索器保存成功" };
            }
            else
            {
                return new { sucess = false, id = 0, msg = "搜索器保存失败" };
            }
        }



    }
}
