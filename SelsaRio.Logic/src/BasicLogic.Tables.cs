/*
 * Works on hierarchical code tables where a child's BM0000 is its parent's code plus a numeric
 * suffix and ParentBM holds the parent code. NextBM picks the suffix, ModifyBMTable and
 * MoveBMTable rely on prefix LIKE matches to reach a whole subtree, and table names from the
 * caller go through BMTable before being concatenated into SQL. The remaining methods each run a
 * few parameterized statements. They return status objects, and the check methods turn any
 * exception into a failed result carrying its message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Editing of the BM code tables (add/modify/delete, move, reorder), resume relations, document-map marks,
    /// notice settings and the full-text / disk checks of the system page.
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {
        private static string BMTable(object name)
        {
            // A null name becomes empty and fails the check. Only letters, digits and underscores
            // pass, so "BM_Title" is accepted while "BM_Title x" throws ArgumentException.
            string table = Convert.ToString(name ?? "").Trim();
            if (!Regex.IsMatch(table, @"^\w+$")) throw new ArgumentException("Invalid table name.");
            return table;
        }

        /// <summary>The first free child code of parentBM: two digits (10–98), or three (100–998) under FrameworkRightFlag=1.</summary>
        private static string NextBM(string table, string parentBM)
        {
            // A null ParentBM is read as "", so top-level codes are found with an empty parent.
            DataView dv = ParamSql.Query("select BM0000 from " + table + " where isnull(ParentBM,'')=@p0", parentBM);
            HashSet<string> used = new HashSet<string>();
            foreach (DataRowView row in dv) used.Add(row[0].ToString().Trim());
            bool wide = GlobalView.GetFrameworkRightFlagParam() == "1";
            // Suffixes run from 10 to 98 normally, or 100 to 998 in wide mode. For example, parent
            // "12" with "1210" and "1211" taken yields "1212", and null comes back once every
            // suffix is in use.
            for (int i = wide ? 100 : 10; i < (wide ? 999 : 99); i++)
                if (!used.Contains(parentBM + i)) return parentBM + i;
            return null;
        }

        /// <summary>data.tablename; data.flag 1 adds data.mc under data.parentbm ("0" = top), 2 renames data.bm to data.mc, 3 deletes data.bm with its children.</summary>
        public object ModifyBMTable(dynamic data)
        {
            string table = BMTable(data.tablename);
            string flag = Convert.ToString((object)data.flag);
            string mc = Convert.ToString((object)data.mc);
            if (flag == "1")
            {
                string parent = Convert.ToString((object)data.parentbm) ?? "";
                // "0" stands for the top level, which is stored as an empty ParentBM.
                if (parent == "0") parent = "";
                string bm = NextBM(table, parent);
                if (bm == null) return new BaseEntity<string, string> { status = false, data = "", message = "该级编码已用完" };
                ParamSql.Exec("insert into " + table + " (BM0000,MC0000,ParentBM) values (@p0,@p1,@p2)", bm, mc, parent);
                // The new code is returned in data so the caller can place the new node.
                return new BaseEntity<string, string> { status = true, data = bm, message = "操作成功" };
            }
            string code = Convert.ToString((object)data.bm);
            if (flag == "2")
                ParamSql.Exec("update " + table + " set MC0000=@p0 where BM0000=@p1", mc, code);
            else if (flag == "3" && !string.IsNullOrEmpty(code))
                ParamSql.Exec("delete from " + table + " where BM0000 like @p0", code + "%");
            // Any other flag changes nothing but still reports success.
            return new BaseEntity<string, string> { status = true, data = code, message = "操作成功" };
        }

        /// <summary>Moves code data.id (with its children) under data.parent_id ("0" = top); the codes are renumbered under the new parent.</summary>
        public object MoveBMTable(dynamic data)
        {
            string table = BMTable(data.tablename);
            string old = Convert.ToString((object)data.id);
            string parent = Convert.ToString((object)data.parent_id) ?? "";
            if (parent == "0") parent = "";
            // Moving a code under itself or one of its descendants is refused, since the new
            // parent would start with the old code.
            if (string.IsNullOrEmpty(old) || parent.StartsWith(old))
                return new BaseEntity<string, string> { status = false, data = "", message = "不能移到自身或下级" };
            // The subtree's new root code is chosen once. Every descendant keeps its own suffix
            // after the old prefix and gets this code in front.
            string bm = NextBM(table, parent);
            if (bm == null) return new BaseEntity<string, string> { status = false, data = "", message = "该级编码已用完" };
            // All subtree rows are read before any update, so the renames do not affect which rows
            // are visited.
            foreach (DataRowView row in ParamSql.Query("select BM0000,isnull(ParentBM,'') ParentBM from " + table + " where BM0000 like @p0", old + "%"))
            {
                string code = row[0].ToString().Trim();
                // Example: moving "12" under "30" with bm "3010". Row "12" gets parent "30", and
                // child "1215" (parent "12") becomes "301015" with parent "3010".
                string newParent = code == old ? parent : bm + row[1].ToString().Trim().Substring(old.Length);
                ParamSql.Exec("update " + table + " set BM0000=@p0,ParentBM=@p1 where BM0000=@p2", bm + code.Substring(old.Length), newParent, code);
            }
            return new BaseEntity<string, string> { status = true, data = bm, message = "操作成功" };
        }

        /// <summary>data.tablename and data.list of {id (code), order}: stores each order as ColOrder.</summary>
        public object reorder(dynamic data)
        {
            string table = BMTable(data.tablename);
            int order = 0;
            // Positions are 1-based. An explicit order on an item wins, otherwise its position in
            // the list is used.
            foreach (var item in data.list)
            {
                order++;
                object o = item.order;
                ParamSql.Exec("update " + table + " set ColOrder=@p0 where BM0000=@p1", o == null ? order : Convert.ToInt32(o), Convert.ToString((object)item.id));
            }
            return new bl<bool, string>(true, "操作成功");
        }

        /// <summary>
        /// Resume relations (BM_ResumeAll) of data.resumeid, which ResumeID returns: flag 1 links data.otherresumeid as
        /// data.title, 2 changes the remark/tags of data.bm, 3 removes data.bm.
        /// </summary>
        public object ModifyDeptResumeTable(dynamic data, ref int ResumeID)
        {
            // The resume id is passed back through ResumeID so the caller has it after the call.
            ResumeID = Convert.ToInt32(data.resumeid);
            string flag = Convert.ToString((object)data.flag);
            // For flag 2, commas in the tags become semicolons before saving.
            string bm = Convert.ToString((object)data.bm);
            if (flag == "1")
                CreResumeRelationship(ResumeID.ToString(), Convert.ToString((object)data.otherresumeid), Convert.ToString((object)data.title), user.UserID);
            else if (flag == "2")
                ParamSql.Exec("update BM_ResumeAll set Remark=@p0,Tags=@p1 where ResumeID=@p2 and BM0000=@p3", Convert.ToString((object)data.note) ?? "", (Convert.ToString((object)data.tags) ?? "").Replace(",", ";"), ResumeID, bm);
            else if (flag == "3" && !string.IsNullOrEmpty(bm))
            {
                // The relation code and every code starting with it are removed, and
                // ComputeResumeFCnt then runs for the resume.
                ParamSql.Exec("delete from BM_ResumeAll where ResumeID=@p0 and BM0000 like @p1", ResumeID, bm + "%");
                ComputeResumeFCnt(ResumeID);
            }
            return new BaseEntity<string, string> { status = true, data = bm, message = "操作成功" };
        }

        /// <summary>Toggles the highlight of document-map entry data.bm of list data.projectid and returns the entry.</summary>
        public object HighDocumentMapTable(dynamic data, ref int ListID)
        {
            ListID = Convert.ToInt32(data.projectid);
            string bm = Convert.ToString((object)data.bm);
            // A missing row or a flag of 0 leads to setting 1, and any other value leads to
            // setting 0.
            object o = ParamSql.ScalarOrNull("select isnull(HighFlag,0) from BM_DocumentMapAll where ListID=@p0 and BM0000=@p1", ListID, bm);
            ParamSql.Exec("update BM_DocumentMapAll set HighFlag=@p0 where ListID=@p1 and BM0000=@p2", o != null && o.ToString() != "0" ? 0 : 1, ListID, bm);
            object id = ParamSql.ScalarOrNull("select id from BM_DocumentMapAll where ListID=@p0 and BM0000=@p1", ListID, bm);
            // When the entry does not exist, the update above touched no row and an error is
            // returned here.
            if (id == null) return new c<bool, object, string>(false, null, "条目不存在");
            return new c<bool, object, string>(true, GetOneNodeForDocumentMap(id.ToString(), ListID), "操作成功");
        }

        /// <summary>Sets the display style of document-map entry id.</summary>
        public object StyleDocumentMapTable(int id, int style)
        {
            // No existence check is made, so success is reported even if no row has that id.
            ParamSql.Exec("update BM_DocumentMapAll set Style=@p0 where id=@p1", style, id);
            return new bl<bool, string>(true, "操作成功");
        }

        /// <summary>The notice chain of data.userid: data.level1..level4 → TSA0188Params A0188_2..A0188_5.</summary>
        public object SaveManagementLevel(dynamic data)
        {
            int userId = Convert.ToInt32(data.userid);
            // Parameters p0 to p3 are the four levels and p4 is the user.
            object[] v = { Convert.ToString((object)data.level1) ?? "0", Convert.ToString((object)data.level2) ?? "0", Convert.ToString((object)data.level3) ?? "0", Convert.ToString((object)data.level4) ?? "0", userId };
            // The delete and the insert go in one batch, so the user ends with a single settings
            // row.
            ParamSql.Exec("delete from TSA0188Params where A0188=@p4 insert into TSA0188Params (A0188_2,A0188_3,A0188_4,A0188_5,A0188) values (@p0,@p1,@p2,@p3,@p4)", v);
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        /// <summary>The reminder times per step: data.list of projecttsitem → TSTiemParams (Flag, TSTime1..TSTime5).</summary>
        public object SaveProjectTS(dynamic data)
        {
            foreach (var item in data.list)
            {
                // itemflag keys the row, and level through level4 fill TSTime1 to TSTime5.
                // Convert.ToInt32 throws on a non-numeric value.
                object[] v = { Convert.ToInt32(item.itemflag), Convert.ToInt32(item.level), Convert.ToInt32(item.level1), Convert.ToInt32(item.level2), Convert.ToInt32(item.level3), Convert.ToInt32(item.level4) };
                ParamSql.Exec("delete from TSTiemParams where Flag=@p0 insert into TSTiemParams (Flag,TSTime1,TSTime2,TSTime3,TSTime4,TSTime5) values (@p0,@p1,@p2,@p3,@p4,@p5)", v);
            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        private static bool HasFullTextIndex(string table)
        {
            // object_id resolves the table by name, and any row in sys.fulltext_indexes counts as
            // indexed.
            object o = ParamSql.Scalar("select count(1) from sys.fulltext_indexes where object_id=object_id(@p0)", table);
            return o != null && Convert.ToInt32(o) > 0;
        }

        /// <summary>Whether SQL Server full-text search is installed and the resume text (ZPResumeInfo_3) is indexed.</summary>
        public BaseEntity<object, string> CheckFullText()
        {
            try
            {
                bool installed = Convert.ToString(ParamSql.Scalar("select FULLTEXTSERVICEPROPERTY('IsFullTextInstalled')")) == "1";
                // The index is looked up only when the service reports itself installed. The
                // result status follows the index alone.
                bool indexed = installed && HasFullTextIndex("ZPResumeInfo_3");
                return new BaseEntity<object, string> { status = indexed, data = new { installed, indexed }, message = indexed ? "全文检索正常" : "全文检索未安装或未建立索引" };
            }
            catch (Exception ex)
            {
                return new BaseEntity<object, string> { status = false, data = null, message = ex.Message };
            }
        }

        /// <summary>Whether the work experience table (ZPResumeWork), used for the duplicate check on save, has its full-text index.</summary>
        public object CheckZPResumeWorkFullText()
        {
            try
            {
                bool indexed = HasFullTextIndex("ZPResumeWork");
                return new { success = indexed, data = indexed, message = indexed ? "全文检索正常" : "工作经历未建立全文索引" };
            }
            catch (Exception ex)
            {
                return new { success = false, data = false, message = ex.Message };
            }
        }

        /// <summary>Space of the disk holding the attachment folder ("file" under the site) and the size of that folder, in MB.</summary>
        public object GetHardSpace()
        {
            try
            {
                // The folder is named "file" and sits directly under the application base
                // directory.
                string path = AppDomain.CurrentDomain.BaseDirectory + "file";
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
                long used = 0;
                // File sizes are summed recursively, and a missing folder counts as 0 bytes.
                if (Directory.Exists(path))
                    foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories)) used += new FileInfo(f).Length;
                const long MB = 1024 * 1024;
                // Integer division truncates, so a 1.5 MB folder reports 1.
                return new { success = true, data = new { total = drive.TotalSize / MB, free = drive.AvailableFreeSpace / MB, file = used / MB }, message = "" };
            }
            catch (Exception ex)
            {
                return new { success = false, data = "", message = ex.Message };
            }
        }

        /// <summary>The field layout of a table for the panel editor (ysyscolumns, hidden fields included).</summary>
        public object DataPanel(string tablename)
        {
            string table = BMTable(tablename);
            List<TDBField> list = new List<TDBField>();
            // ColVisible is read but not filtered on, so hidden columns are returned too, in
            // colorder.
            foreach (DataRowView item in ParamSql.Query("select ColName,ColType,ColNull,DisplayLabel,EditFormat,ColVisible from ysyscolumns where tablename=@p0 order by colorder", table))
                list.Add(new TDBField { ColName = item["ColName"].ToString(), ColType = item["ColType"].ToString(), ColNull = item["ColNull"].ToString(), DisplayLabel = item["DisplayLabel"].ToString(), EditFormat = item["EditFormat"].ToString(), ColVisible = item["ColVisible"].ToString() });
            return new { Model = list, ID = 0, StrTable = table };
        }
    }
}
