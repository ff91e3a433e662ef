/*
 * Builds and runs a single SQL insert or update from a dynamic request holding a table name, a row
 * id and a list of column entries, each with colname, text and coltype. Table and column names go
 * through QuoteName, "int" values through NumberLiteral, and other values are written as quoted
 * strings. Inserts read back the new identity, and updates return the id they were given.
 */
using SelsaRio.Core;
using LsDataAccess;
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class DataPanel : BaseLogic
    {
        #region 数据绑定

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="cd"></param>
        public dynamic SaveDataPanel(dynamic cd)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            StringBuilder V_INSERT = new StringBuilder();
            int ret = 0;
            if((cd.tablename)  != null)
            {
                string tablename = cd.tablename;
            }
            // An id of 0 selects the insert path; any other value is used as the ID key of the row
            // to update.
            if (cd.id == 0)
            {
                string cols = "";
                string vals = "";

                cols = "insert into " + QuoteName(cd.tablename) + " (";
                vals = " values (";

                // Entries whose text is null are left out of both lists, so those columns take
                // their database defaults.
                foreach (var item in cd.list)
                {
                    if (item.text != null)
                    {
                        cols = cols + QuoteName(item.colname) + ",";

                        if (item.coltype == "int"){
                            vals += "" + NumberLiteral(item.text) + ","; 
                        }
                        else{
                            vals += "'" + (item.text).Replace("'", "''") + "',";
                        }
                    }
                }


                // For this table the trailing comma left by the loop is kept and four fixed
                // columns close the list: RDate and A0117 get the current time, Active gets 1 and
                // Status gets 0.
                if (cd.tablename == "zpresumeinfo")
                {
                    cols += "RDate,A0117,Active,Status)";
                    vals += "'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1,0) ";
                }
                else
                {
                    // Drops the trailing comma the loop appended after the last column and value.
                    cols = cols.Substring(0, cols.Length - 1);
                    vals = vals.Substring(0, vals.Length - 1);

                    cols = cols + ")";
                    vals = vals + ") ";
                }
            
                V_INSERT.Append(cols);
                V_INSERT.Append(vals);
                // ExecuteScalar returns this SELECT's value, the identity generated for the
                // inserted row.
                V_INSERT.Append("; SELECT @@IDENTITY ");

                Object o = da.ExecuteScalar(V_INSERT.ToString()); //返回新增非数据固定表的ID

                // A null or DBNull result leaves ret at 0.
                if (!Convert.IsDBNull(o) && o != null)
                {
                    ret = int.Parse(o.ToString());
                }
            }

            else //update表数据
            {
                string sql = "";
                ret = cd.id;
                sql += "update ";

                //判断得到表名
                sql += QuoteName(cd.tablename) + " set ";

                foreach (var item in cd.list)
                {
                    if (item.text != null)
                    {
                        if (item.coltype == "int")
                        {
                            sql += "" + QuoteName(item.colname) + "=" + NumberLiteral(item.text) + ",";
                        }
                        else
                        {
                            sql += "" + QuoteName(item.colname) + "='" + item.text.ToString().Replace("'", "''") + "',";
                        }
                    }
                }

                // Removes the comma after the last assignment before the WHERE clause is appended.
                sql = sql.Substring(0, sql.Length - 1);

                // 条件
                sql += " where ID=" + NumberLiteral(cd.id);

                da.ExecuteNonQuery(sql);
            }

            // The result is the new identity for inserts, or the caller's id for updates.
            return new { success = true, result = ret, msg = "" };
        }

        /// <summary>
        /// Splits on dots, brackets each part and doubles any "]", so "dbo.a]b" becomes
        /// "[dbo].[a]]b]".
        /// </summary>
        private static string QuoteName(object name)
        {
            string s = Convert.ToString(name, CultureInfo.InvariantCulture);
            return string.Join(".", s.Split('.').Select(p => "[" + p.Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// Parses with invariant culture and prints it back, so "12.50" stays "12.50"; non-numeric
        /// text throws instead of reaching the SQL.
        /// </summary>
        private static string NumberLiteral(object value)
        {
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        #endregion // 数据绑定
    }
}
