/*
 * Stores a resume file path in column A0123 of the ZPResumeInfo row with the highest ID, using a
 * scalar query for that ID and then an update.
 */
using System;
using System.Linq;

namespace PribeTor
{
    #region 保存简历的地址
    public class insertResumeUrl
    {
            /// <summary>
            /// 保存简历的地址
            /// </summary>
            /// <param name="newfileUrl"></param>
            /// <param name="sourceUrl"></param>
        public void insertA01ResumeUrl(string newfileUrl,string sourceUrl)
        {
            AnalyMain anly = new AnalyMain();
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string tablename = "ZPResumeInfo";
            string sql = "select Max(ID) from "+tablename;

            string theMAXID = Convert.ToString(da.ExecuteScalar(sql));
            string updatesql = "";
            // Single quotes are doubled so the path stays inside its SQL string literal; a null
            // path is written as an empty string.
            updatesql = "update " + tablename + " set A0123='" + (newfileUrl ?? "").Replace("'", "''") +  "' where ID='" + theMAXID.Replace("'", "''") + "'";
            da.ExecuteNonQuery(updatesql);//把路径写到数据库里。
        }
    }
    #endregion
}
