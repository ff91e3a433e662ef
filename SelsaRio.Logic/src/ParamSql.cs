// Parameterised SQL for the members written in this project: TDataAccess takes SqlParameters only for non-queries, so
// scalar and table reads open their own connection on the same connection string.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>SQL whose values go as SqlParameter: @p0, @p1 … in argument order, or name/value pairs on a command.</summary>
    internal static class ParamSql
    {
        private static SqlCommand Positional(string sql, object[] v)
        {
            SqlCommand c = new SqlCommand(sql);
            for (int i = 0; i < v.Length; i++)
                c.Parameters.AddWithValue("@p" + i, v[i] ?? DBNull.Value);
            return c;
        }

        public static bool Exec(string sql, params object[] v)
        {
            return Run(Positional(sql, v));
        }

        public static object Scalar(string sql, params object[] v)
        {
            return Scalar(Positional(sql, v));
        }

        /// <summary>As Scalar, but a NULL value reads as null, like no row.</summary>
        public static object ScalarOrNull(string sql, params object[] v)
        {
            object o = Scalar(sql, v);
            return Convert.IsDBNull(o) ? null : o;
        }

        public static DataView Query(string sql, params object[] v)
        {
            return Table(Positional(sql, v)).DefaultView;
        }

        /// <summary>Recounts KeyKPIMoney.Month1R..Month12R (revenue per month) of the offer's year for the users
        /// in a0188List ("12,15") from KeyLYMoneyCash, as GlobalInvoice.ExeKeyKPIMoney does for this year.</summary>
        public static void ExeKeyKPIMoney(string a0188List, string lyid)
        {
            object d = Scalar("select LYDate from KeyProject_LY where ID=@p0", lyid);
            int year = (d == null || Convert.IsDBNull(d)) ? DateTime.Now.Year : Convert.ToDateTime(d).Year;
            GlobalInvoice.Refresh("KeyKPIMoney", "R", "OfferDate", year, a0188List);
        }

        /// <summary>Command with parameters given as name, value pairs (null becomes DBNull).</summary>
        internal static SqlCommand Cmd(string sql, params object[] pairs)
        {
            SqlCommand cmd = new SqlCommand(sql);
            for (int i = 0; i + 1 < pairs.Length; i += 2)
                cmd.Parameters.AddWithValue((string)pairs[i], pairs[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs the command on its own open connection (errors are thrown).</summary>
        internal static T On<T>(SqlCommand cmd, Func<SqlCommand, T> run)
        {
            using (SqlConnection cn = new SqlConnection(new TDataAccess().GetConnectString()))
            {
                cmd.Connection = cn;
                cn.Open();
                return run(cmd);
            }
        }

        internal static object Scalar(SqlCommand cmd)
        {
            return On(cmd, c => c.ExecuteScalar());
        }

        internal static DataTable Table(SqlCommand cmd)
        {
            return On(cmd, c =>
            {
                DataTable dt = new DataTable();
                new SqlDataAdapter(c).Fill(dt);
                return dt;
            });
        }

        /// <summary>Non-query through TDataAccess: false (and its LastException) on an error.</summary>
        internal static bool Run(SqlCommand cmd)
        {
            return new TDataAccess().ExecuteNonQuery(cmd);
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

        /// <summary>" and column=@pN" for each property of search (a JObject or its JSON text) that is a column of table,
        /// its value (Str) added to cmd as @pN.</summary>
        internal static string SearchWhere(SqlCommand cmd, object search, string table)
        {
            DataTable schema = Table(new SqlCommand("select top 0 * from " + table));
            string where = "";
            Newtonsoft.Json.Linq.JObject s = search as Newtonsoft.Json.Linq.JObject ?? (search is string && ((string)search).Trim().StartsWith("{") ? Newtonsoft.Json.Linq.JObject.Parse((string)search) : null);
            if (s != null)
                foreach (Newtonsoft.Json.Linq.JProperty p in s.Properties())
                    if (schema.Columns.Contains(p.Name))
                    {
                        where += " and " + schema.Columns[p.Name].ColumnName + "=@p" + cmd.Parameters.Count;
                        cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, Str(p.Value));
                    }
            return where;
        }

        /// <summary>The rows of dt from skip on (take of them, all when take is negative) as column → value.</summary>
        internal static List<Dictionary<string, object>> Rows(DataTable dt, int skip, int take)
        {
            var list = new List<Dictionary<string, object>>();
            for (int i = Math.Max(skip, 0); i < dt.Rows.Count && (take < 0 || list.Count < take); i++)
            {
                var row = new Dictionary<string, object>();
                foreach (DataColumn c in dt.Columns) row[c.ColumnName] = dt.Rows[i][c];
                list.Add(row);
            }
            return list;
        }

        /// <summary>Page window (1-based page, paginate_by rows, 10 when 0) of a view, as the list members return it.</summary>
        public static SelsaRio.Entity.BaseList<T> Page<T>(DataView dv, int page, int paginate_by, Func<DataRowView, T> map)
        {
            if (paginate_by <= 0) paginate_by = 10;
            if (page <= 0) page = 1;
            var list = new List<T>();
            for (int i = (page - 1) * paginate_by; i < dv.Count && i < page * paginate_by; i++)
                list.Add(map(dv[i]));
            return new SelsaRio.Entity.BaseList<T> { list = list, current = page, count = dv.Count, pages = (dv.Count + paginate_by - 1) / paginate_by };
        }
    }
}
