// Parameterised reads for the new members: TDataAccess takes SqlParameters only for non-queries, so scalar and table
// reads open their own connection on the same connection string.
using System;
using System.Data;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    internal static class ParamSql
    {
        /// <summary>Command with parameters given as name, value pairs (null becomes DBNull).</summary>
        internal static SqlCommand Cmd(string sql, params object[] pairs)
        {
            SqlCommand cmd = new SqlCommand(sql);
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                cmd.Parameters.AddWithValue((string)pairs[i], pairs[i + 1] ?? DBNull.Value);
            return cmd;
        }

        internal static object Scalar(SqlCommand cmd)
        {
            using (SqlConnection cn = new SqlConnection(new LsDataAccess.TDataAccess().GetConnectString()))
            {
                cmd.Connection = cn;
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        internal static DataTable Table(SqlCommand cmd)
        {
            using (SqlConnection cn = new SqlConnection(new LsDataAccess.TDataAccess().GetConnectString()))
            {
                cmd.Connection = cn;
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>Runs an insert followed by "; select @@IDENTITY" and returns the new id (0 when none).</summary>
        internal static int Insert(SqlCommand cmd)
        {
            cmd.CommandText += "; select @@IDENTITY";
            object o = Scalar(cmd);
            return o == null || Convert.IsDBNull(o) ? 0 : Convert.ToInt32(o);
        }

        /// <summary>Text of a JSON value ("" for a missing one); objects give their "name" (or "bm"), arrays are joined with ";".</summary>
        internal static string Str(object o)
        {
            Newtonsoft.Json.Linq.JToken t = o as Newtonsoft.Json.Linq.JToken;
            if (t == null) return o == null ? "" : o.ToString();
            if (t.Type == Newtonsoft.Json.Linq.JTokenType.Object) return Str(t["name"] ?? t["bm"] ?? t["mc"]);
            if (t.Type == Newtonsoft.Json.Linq.JTokenType.Array)
            {
                string s = "";
                foreach (Newtonsoft.Json.Linq.JToken i in t) s += Str(i) + ";";
                return s.TrimEnd(';');
            }
            return t.ToString();
        }

        /// <summary>Comma list of the integers in a JSON array or comma text, "0" when none.</summary>
        internal static string Ids(object o)
        {
            string s = "";
            foreach (string p in Str(o).Split(';', ','))
            {
                long n;
                if (long.TryParse(p.Trim(), out n)) s += n + ",";
            }
            return s == "" ? "0" : s.TrimEnd(',');
        }
    }
}
