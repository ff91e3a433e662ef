// Parameterised SQL for KnowledgeLogic, FloatingLogic, MessageLogic, UpdateLogLogic and DataCenterLogic: values are
// given as "@name", value pairs; reads open their own connection on TDataAccess's connection string.
using System;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Logic
{
    internal static class SqlArgs
    {
        private static SqlCommand Command(string sql, object[] pairs)
        {
            SqlCommand cmd = new SqlCommand(sql);
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                cmd.Parameters.AddWithValue((string)pairs[i], pairs[i + 1] ?? DBNull.Value);
            return cmd;
        }

        public static DataView Query(string sql, params object[] pairs)
        {
            using (SqlConnection cn = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                SqlCommand cmd = Command(sql, pairs);
                cmd.Connection = cn;
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt.DefaultView;
            }
        }

        public static object Scalar(string sql, params object[] pairs)
        {
            using (SqlConnection cn = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                SqlCommand cmd = Command(sql, pairs);
                cmd.Connection = cn;
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        public static bool Run(string sql, params object[] pairs)
        {
            return new TDataAccess().ExecuteNonQuery(Command(sql, pairs));
        }

        /// <summary>Page window (1-based page, paginate_by rows, 10 when 0) of a view, as the list members return it.</summary>
        public static SelsaRio.Entity.BaseList<T> Page<T>(DataView dv, int page, int paginate_by, Func<DataRowView, T> map)
        {
            if (paginate_by <= 0) paginate_by = 10;
            if (page <= 0) page = 1;
            var list = new System.Collections.Generic.List<T>();
            for (int i = (page - 1) * paginate_by; i < dv.Count && i < page * paginate_by; i++)
                list.Add(map(dv[i]));
            return new SelsaRio.Entity.BaseList<T> { list = list, current = page, count = dv.Count, pages = (dv.Count + paginate_by - 1) / paginate_by };
        }
    }
}
