using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Panel data API (dataController.PanelData): a panel is a table of the data dictionary (ySysTables), its fields the
    /// ySysColumns rows of that table; the tag combotree reads the tag table BM_A9901.
    /// </summary>
    public partial class DataPanel : BaseLogic
    {
        private static string PanelTable(string panel)
        {
            object name = ParamSql.ScalarOrNull("select tablename from ySysTables where tablename=@p0", panel ?? "");
            if (name == null || !TableNamePattern.IsMatch(name.ToString())) throw new ArgumentException("未知的面板：" + panel);
            return name.ToString();
        }

        /// <summary>
        /// Rows of panel matching search (JSON of column = value, the panel table's columns only; ct "count" gives the
        /// count only), newest first, with the panel's visible fields (all columns when none is defined); rowCount in:
        /// rows wanted (-1 all), out: total; when paged, recordCount rows are skipped.
        /// </summary>
        public object GetData(object search, ref int rowCount, string ct, string sort, string ip, string panel, bool paged, int recordCount)
        {
            string table = PanelTable(panel);
            DataTable schema = ParamSql.Query("select top 0 * from " + table).Table;
            List<object> values = new List<object>();
            string where = "1=1";
            Newtonsoft.Json.Linq.JObject s = search as Newtonsoft.Json.Linq.JObject ?? (search is string && ((string)search).Trim().StartsWith("{") ? Newtonsoft.Json.Linq.JObject.Parse((string)search) : null);
            if (s != null)
                foreach (Newtonsoft.Json.Linq.JProperty p in s.Properties())
                    if (schema.Columns.Contains(p.Name))
                    {
                        where += " and [" + schema.Columns[p.Name].ColumnName + "]=@p" + values.Count;
                        values.Add(ParamSql.Str(p.Value));
                    }
            int total = Convert.ToInt32(ParamSql.ScalarOrNull("select count(1) from " + table + " where " + where, values.ToArray()));
            int take = rowCount;
            rowCount = total;
            if (ct == "count") return total;
            List<string> fields = ParamSql.Query("select colname from ySysColumns where tablename=@p0 and ColVisible=1 order by colorder", table).Cast<DataRowView>()
                .Select(r => r["colname"].ToString()).Where(c => schema.Columns.Contains(c)).ToList();
            string order = schema.Columns.Contains("ID") ? " order by ID desc" : "";
            DataView dv = ParamSql.Query("select " + (fields.Count == 0 ? "*" : "[" + string.Join("],[", fields) + "]") + " from " + table + " where " + where + order, values.ToArray());
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            for (int i = paged ? Math.Max(recordCount, 0) : 0; i < dv.Count && (take < 0 || list.Count < take); i++)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                foreach (DataColumn c in dv.Table.Columns) row[c.ColumnName] = dv[i][c.ColumnName];
                list.Add(row);
            }
            return list;
        }

        /// <summary>
        /// The fields of panel panelName in order: kind "advance" (advanced search) gives every field, the other kinds
        /// (common, page, popup, browse, select) the visible ones.
        /// </summary>
        public object GetPanelConfig(string panelName, string kind)
        {
            string table = PanelTable(panelName);
            return ParamSql.Query("select colname,DisplayLabel,ColType,EditFormat,ColNull,ColDefault,ColGroup,ColVisible from ySysColumns where tablename=@p0"
                + (kind == "advance" ? "" : " and ColVisible=1") + " order by colorder", table).Cast<DataRowView>()
                .Select(r => new { name = r["colname"].ToString(), label = r["DisplayLabel"].ToString(), type = r["ColType"].ToString(), format = r["EditFormat"].ToString(),
                    required = r["ColNull"].ToString() == "0", value = r["ColDefault"].ToString(), group = r["ColGroup"].ToString(), visible = r["ColVisible"].ToString() == "1" })
                .ToList();
        }

        private static readonly Dictionary<string, string> TagColumns = new Dictionary<string, string> { { "id", "BM0000" }, { "value", "MC0000" } };
        private static readonly string[] FilterOps = { "=", "<>", ">", "<", ">=", "<=", "like" };

        /// <summary>
        /// Tags of the combotree under key.id (the top tags for 0), whose name is key.value (containing it when fuzzy), passing
        /// filters (field id/value, op = &lt;&gt; &gt; &lt; &gt;= &lt;= like); orderBy "id"/"value" [desc] (else the tag order);
        /// at most recordCount (all for 0 or less).
        /// </summary>
        public static List<T> GetManyByKey<T>(T key, string orderBy, int recordCount, bool fuzzy, FilterList[] filters) where T : Tag, new()
        {
            List<object> values = new List<object> { key == null || key.id == 0 ? "" : key.id.ToString() };
            string where = "isnull(ParentBM,'')=@p0";
            if (key != null && !string.IsNullOrEmpty(key.value))
            {
                where += " and MC0000 " + (fuzzy ? "like '%'+@p1+'%'" : "=@p1");
                values.Add(key.value);
            }
            foreach (FilterList f in filters ?? new FilterList[0])
            {
                string op = (f.op ?? "=").Trim().ToLower();
                if (f.field == null || !TagColumns.ContainsKey(f.field) || !FilterOps.Contains(op)) throw new ArgumentException("无效的条件：" + f.field + " " + f.op);
                where += " and " + TagColumns[f.field] + " " + op + " @p" + values.Count;
                values.Add(op == "like" ? "%" + f.value + "%" : f.value);
            }
            string[] o = (orderBy ?? "").Trim().Split(' ');
            string order = TagColumns.ContainsKey(o[0]) ? TagColumns[o[0]] + (o.Length > 1 && o[1].ToLower() == "desc" ? " desc" : "") : "isnull(ColOrder,999),BM0000";
            return ParamSql.Query("select " + (recordCount > 0 ? "top " + recordCount + " " : "") + "BM0000,MC0000 from BM_A9901 where " + where + " order by " + order, values.ToArray())
                .Cast<DataRowView>().Select(r => new T { id = ObjectExtend.TryInt(r["BM0000"].ToString()), value = r["MC0000"].ToString() }).ToList();
        }
    }
}
