using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Core
{
    /// <summary>Data range of the signed-in staff user.</summary>
    public static partial class TWebUser
    {
        /// <summary>
        /// Predicate over TableName (A01) keeping the staff the user may see: his department and every
        /// department below it (" (A01.Dept_Code like '0102%')"); all for the Administrator (-99), none for an
        /// unknown user. Starts with a space, as callers append it right after "where".
        /// </summary>
        public static string GetTableFilter(string Prefix, string TableName, int UserID)
        {
            if (UserID == -99) return " (1=1)";
            SqlCommand cmd = new SqlCommand("select Dept_Code from A01 where A0188=@UserID");
            cmd.Parameters.AddWithValue("@UserID", UserID);
            using (cmd.Connection = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                cmd.Connection.Open();
                object dept = cmd.ExecuteScalar();
                if (dept == null || dept is System.DBNull) return " (1=2)";
                return " (" + Prefix + TableName + ".Dept_Code like '" + dept.ToString().Trim().Replace("'", "''") + "%')";
            }
        }
    }
}
