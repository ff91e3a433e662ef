using System;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Parameterised SQL for the members written for BasicLogic, DataPanel and FolderLogic: values go in as @p0, @p1 ...
    /// in the order given.
    /// </summary>
    internal static class BasicSql
    {
        private static SqlCommand Command(string sql, object[] values)
        {
            SqlCommand cmd = new SqlCommand(sql);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        public static DataView Query(string sql, params object[] values)
        {
            using (SqlConnection cn = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                SqlCommand cmd = Command(sql, values);
                cmd.Connection = cn;
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                return ds.Tables[0].DefaultView;
            }
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (SqlConnection cn = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                SqlCommand cmd = Command(sql, values);
                cmd.Connection = cn;
                cn.Open();
                object o = cmd.ExecuteScalar();
                return Convert.IsDBNull(o) ? null : o;
            }
        }

        public static bool Execute(string sql, params object[] values)
        {
            return new TDataAccess().ExecuteNonQuery(Command(sql, values));
        }
    }
}
