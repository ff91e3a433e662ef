/*
 * Looks up a resume row's A0112 by numeric ID and, when it is non-empty, stores
 * GlobalView.GetGlobalCityBM's code for it in A0112BM.
 */
using System;
using System.Data;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 根据A0112更新市州原籍
        /// </summary>
        private void UpdateA0112BM(string strID)
        {
            try
            {
                long id;
                // Non-numeric IDs return silently, and the parsed long puts only digits into the
                // SQL.
                if (!long.TryParse(strID, out id))
                {
                    return;
                }
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                sql = "select isnull(A0112,'') from ZPResumeInfo where ID=" + id;
                object obj = da.ExecuteScalar(sql);
                // Because of isnull, a NULL value, an empty value or a missing row skips the
                // update.
                if (!Convert.IsDBNull(obj) && obj != null && obj.ToString() != "")
                {
                    // Single quotes are doubled so the code stays inside the SQL string literal.
                    string cityBM = Convert.ToString(GlobalView.GetGlobalCityBM(obj.ToString())).Replace("'", "''");
                    sql = "update ZPResumeInfo set A0112BM='" + cityBM + "' where ID=" + id;
                    da.ExecuteNonQuery(sql);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
