/*
 * Sets LastUpdateDate to the database server's current time on keyprojectresume rows matching the
 * given pid and RID.
 */
using SelsaRio.Logic;
using System;

namespace SelsaRio.Logic
{
    partial class GlobalProject
    {
        public static void UpdateKeyProjectResumeLastUpdateDate(string strPID,string strRID)
        {

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // Null IDs become empty strings, and doubling single quotes keeps each value inside
            // its SQL literal.
            strSQL = "update keyprojectresume set LastUpdateDate=getdate() where pid='" + (strPID ?? "").Replace("'", "''") + "' and RID='" + (strRID ?? "").Replace("'", "''") + "'";
            da.ExecuteNonQuery(strSQL);
        }

    }
}
