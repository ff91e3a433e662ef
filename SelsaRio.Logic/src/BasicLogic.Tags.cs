using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Tags: the tag table is BM_A9901 (BM0000 code = tag id, MC0000 name); a record keeps the names of its tags
    /// separated by ";" (KeyCustomer.Tags for clients, ZPResumeInfo.A9901 for candidates).
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {
        private static string[] TagColumn(string ct)
        {
            switch ((ct ?? "").ToLower())
            {
                case "company": case "customer": case "client": return new[] { "KeyCustomer", "Tags", "LastDate" };
                case "candidate": case "resume": return new[] { "ZPResumeInfo", "A9901", "A0117" };
            }
            throw new ArgumentException("未知的类型：" + ct);
        }

        private static List<string> RecordTags(string[] t, int id)
        {
            object o = ParamSql.ScalarOrNull("select " + t[1] + " from " + t[0] + " where ID=@p0", id);
            return o == null ? new List<string>() : GlobalCandidate.GetTagsList(o.ToString().Replace(",", ";"));
        }

        private static void SetRecordTags(string[] t, int id, IEnumerable<string> names)
        {
            // The candidate's change time (A0117) is kept as text, the client's (LastDate) as a date.
            object now = t[2] == "A0117" ? DateTime.Now.ToString("yyyy-MM-dd HH:mm") : DateTime.Now;
            ParamSql.Exec("update " + t[0] + " set " + t[1] + "=@p0," + t[2] + "=@p2 where ID=@p1", string.Join(";", names.Distinct()), id, now);
        }

        private static string TagName(int tagId)
        {
            object o = ParamSql.ScalarOrNull("select MC0000 from BM_A9901 where BM0000=@p0", tagId.ToString());
            return o == null ? null : o.ToString().Trim();
        }

        /// <summary>The tags of record id of kind ct, with their ids (0 for a name not in the tag table).</summary>
        public List<Tag> GetTagList(string ct, int id)
        {
            List<Tag> list = new List<Tag>();
            foreach (string name in RecordTags(TagColumn(ct), id))
            {
                object code = ParamSql.ScalarOrNull("select BM0000 from BM_A9901 where MC0000=@p0", name);
                list.Add(new Tag { id = code == null ? 0 : ObjectExtend.TryInt(code.ToString()), value = name });
            }
            return list;
        }

        /// <summary>Adds tag tagId to client companyId.</summary>
        public bool AddTagCompany(int tagId, int companyId)
        {
            string name = TagName(tagId);
            if (name == null) throw new ArgumentException("标签不存在");
            string[] t = TagColumn("company");
            List<string> tags = RecordTags(t, companyId);
            if (!tags.Contains(name)) { tags.Add(name); SetRecordTags(t, companyId, tags); }
            return true;
        }

        /// <summary>Gives record id of kind ct the tags idList plus tag name, which is added to the tag table when new.</summary>
        public void CreateTag(int id, int[] idList, string name, string ct)
        {
            string[] t = TagColumn(ct);
            List<string> names = new List<string>();
            foreach (int tagId in idList ?? new int[0])
            {
                string n = TagName(tagId);
                if (n != null) names.Add(n);
            }
            if (!string.IsNullOrWhiteSpace(name))
            {
                name = name.Trim();
                if (ParamSql.ScalarOrNull("select BM0000 from BM_A9901 where MC0000=@p0", name) == null)
                {
                    object max = ParamSql.ScalarOrNull("select max(cast(BM0000 as int)) from BM_A9901 where isnull(ParentBM,'')=''");
                    ParamSql.Exec("insert into BM_A9901 (BM0000,MC0000,ParentBM) values (@p0,@p1,'')", ((max == null ? 0 : Convert.ToInt32(max)) + 1).ToString(), name);
                }
                names.Add(name);
            }
            SetRecordTags(t, id, names);
        }

        private static string TagTable(object tableName)
        {
            string t = (Convert.ToString(tableName) ?? "").Trim().Trim('"');
            if (t == "") return "BM_A9901";
            if (!System.Text.RegularExpressions.Regex.IsMatch(t, @"^BM_\w+$")) throw new ArgumentException("无效的表名：" + t);
            return t;
        }

        /// <summary>
        /// Adds tag name to code table tableName (BM_A9901 when empty) under parent (the top for id 0): a top tag takes
        /// the next number, a child its parent's code followed by the next four digits. Returns the new tag.
        /// </summary>
        public T CreateTag<T>(string name, T parent, string tableName) where T : Tag, new()
        {
            string t = TagTable(tableName);
            string p = parent == null || parent.id == 0 ? "" : parent.id.ToString();
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("名称不能为空");
            object max = ParamSql.ScalarOrNull("select max(cast(BM0000 as bigint)) from " + t + " where isnull(ParentBM,'')=@p0", p);
            string code = p == "" ? ((max == null ? 0 : Convert.ToInt64(max)) + 1).ToString()
                : p + ((max == null ? 0 : Convert.ToInt64(max.ToString().Substring(p.Length))) + 1).ToString("0000");
            ParamSql.Exec("insert into " + t + " (BM0000,MC0000,ParentBM) values (@p0,@p1,@p2)", code, name.Trim(), p);
            return new T { id = ObjectExtend.TryInt(code), value = name.Trim() };
        }

        /// <summary>
        /// Renames tag tagId of code table tableName to label and sets the columns named in arguments ("properties[col]" = value,
        /// columns of that table only).
        /// </summary>
        public bool UpdateTag<T>(int tagId, string label, Dictionary<string, object>[] arguments, object tableName) where T : Tag
        {
            string t = TagTable(tableName);
            DataTable schema = ParamSql.Query("select top 0 * from " + t).Table;
            List<object> values = new List<object> { tagId.ToString(), label };
            string set = "MC0000=@p1";
            foreach (Dictionary<string, object> a in arguments ?? new Dictionary<string, object>[0])
            {
                string col = System.Text.RegularExpressions.Regex.Match(Convert.ToString(a["name"]), @"properties\[(\w+)\]").Groups[1].Value;
                if (!schema.Columns.Contains(col) || col == "BM0000") continue;
                set += "," + schema.Columns[col].ColumnName + "=@p" + values.Count;
                values.Add(a["value"]);
            }
            return ParamSql.Exec("update " + t + " set " + set + " where BM0000=@p0", values.ToArray());
        }

        /// <summary>Removes tag tagId (and the tags below it) from the tag table.</summary>
        public bool DeleteTag(int tagId)
        {
            return ParamSql.Exec("delete from BM_A9901 where BM0000 like @p0", tagId + "%");
        }

        /// <summary>Gives every record of idList (kind "company" or "candidate") the tags in extend (tag ids or names).</summary>
        public void MoveCompanyTag(List<int> idList, string kind, object extend)
        {
            string[] t = TagColumn(kind);
            List<string> names = new List<string>();
            foreach (var token in Newtonsoft.Json.Linq.JToken.Parse(Convert.ToString(extend) ?? "[]"))
            {
                int tagId;
                string name = int.TryParse(token.ToString(), out tagId) ? TagName(tagId) : token.ToString();
                if (!string.IsNullOrWhiteSpace(name)) names.Add(name);
            }
            foreach (int id in idList) SetRecordTags(t, id, names);
        }
    }
}
