using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Folder loaders for the permission-filtered folder trees, the per-user folder tree (LoadTree) and folder
    /// add / file-into / delete. Folder codes grow by 4 digits a level; the custom_* trees show a code as "1" + code.
    /// </summary>
    public partial class FolderLogic : BaseLogic
    {
        // external_type → folder table, whether it records CreUser, the item table with its item and folder columns.
        private static readonly Dictionary<string, string[]> FolderTables = new Dictionary<string, string[]>
        {
            { "candidate", new[] { "ZPResumeInfoSCFolder", "1", "zpresumeinfo_sc", "Resumeid", "folderid" } },
            { "tasks", new[] { "KeyToDoSCFolder", "1", "", "", "" } },
            { "tag", new[] { "BM_A9901", "0", "", "", "" } },
            { "dept", new[] { "BM_DEPT", "0", "", "", "" } },
            { "client", new[] { "KeyCustomerSCFolder", "1", "KeyCustomer_SC", "Customerid", "folderid" } },
            { "companymap", new[] { "KeyCompanyFolder", "1", "", "", "" } },
            { "project", new[] { "KeyProjectSCFolder", "1", "KeyProject_SC", "ProjectID", "folderid" } },
            { "pipeline", new[] { "KeyPipelineSCFolder", "1", "KeyPipeline_SC", "ProjectResumeID", "FolderID" } },
            { "email", new[] { "KeyMailNoteSCFolder", "1", "KeyMailNote_SC", "EMailID", "FolderBM" } },
            { "document", new[] { "ZPListInfoSCFolder", "1", "zplistinfo_sc", "Listid", "FolderID" } },
            { "knowledge", new[] { "ZPZSInfoSCFolder", "1", "ZPZSInfo_SC", "ZSID", "FolderID" } },
            { "custom_candidate_folder", new[] { "ZPResumeInfoFolder", "0", "", "", "" } },
            { "custom_list_folder", new[] { "ZPListInfoFolder", "1", "", "", "" } },
            { "custom_knowledge_folder", new[] { "ZPZSInfoFolder", "1", "", "", "" } },
            { "custom_client_folder", new[] { "KeyCustomerFolder", "1", "", "", "" } },
        };

        private static string[] TableOf(dynamic f)
        {
            string type = Convert.ToString((object)f.external_type);
            if (type == null || !FolderTables.ContainsKey(type)) throw new ArgumentException("未知的文件夹类型");
            return FolderTables[type];
        }

        // The custom_* trees send back "1" + code; codes themselves are 4n digits long.
        private static string Code(object id)
        {
            string code = Convert.ToString(id ?? "").Trim();
            if (code == "0") return "";
            return code.Length % 4 == 1 ? code.Substring(1) : code;
        }

        /// <summary>The user's own folders of a table (ZPResumeInfoSCFolder, KeyToDoSCFolder ...), parents before children.</summary>
        public void LoadTree(string strTableName, List<Folder> tv1)
        {
            DataView dv = ParamSql.Query("select replace(BM0000,' ','') Dept_Code,MC0000 Content,isnull(ParentBM,'') ParentCode,1 EndMark,isnull(CVCount,0) Grade from [" + strTableName.Replace("]", "]]") + "] where CreUser=@p0 order by len(BM0000),isnull(ColOrder,999)", user.UserID);
            Load(dv, tv1, "", "Grade");
        }

        public void LoadResumeFolderNew(DataView dv, List<Folder> tv1) { Load(dv, tv1, "1", "Grade"); }
        public void LoadZPListFolderNew20230603(DataView dv, List<Folder> tv1) { Load(dv, tv1, "1", "Grade"); }
        public void LoadZPListFolderNew(DataView dv, List<Folder> tv1) { Load(dv, tv1, "1", "Grade"); }
        public void LoadZPZSFolderNew(DataView dv, List<Folder> tv1) { Load(dv, tv1, "1", "Grade"); }
        public void LoadActorFolderNew(DataView dv, List<Folder> tv1) { Load(dv, tv1, "", "AssignCount"); }

        /// <summary>
        /// Rows (Dept_Code, Content, ParentCode, EndMark, count column, optional power) become folders; a row whose
        /// parent was not read before it becomes a top-level folder. power "0" marks an ancestor shown only to keep
        /// the tree connected.
        /// </summary>
        private static void Load(DataView dv, List<Folder> tv1, string prefix, string countColumn)
        {
            Hashtable folders = new Hashtable();
            foreach (DataRowView dr in dv)
            {
                string code = dr[0].ToString().Trim();
                string parent = dr[2].ToString().Trim();
                Folder folder = new Folder();
                folder.id = prefix + code;
                folder.name = dr[1].ToString();
                folder.label = folder.name;
                folder.parent_id = parent;
                folder.endmark = ObjectExtend.TryInt(dr["EndMark"].ToString());
                if (dv.Table.Columns.Contains(countColumn)) folder.count = ObjectExtend.TryInt(dr[countColumn].ToString());
                folder.permission = dv.Table.Columns.Contains("power") ? dr["power"].ToString() : "1";
                Folder parentFolder = folders[parent] as Folder;
                if (parentFolder == null) tv1.Add(folder); else parentFolder.children.Add(folder);
                if (!folders.ContainsKey(code)) folders.Add(code, folder);
            }
        }

        /// <summary>Creates folder f.name under f.parent_id with the next free 4-digit code of that level.</summary>
        public object add(dynamic f)
        {
            string[] t = TableOf(f);
            string parent = Code(f.parent_id);
            string name = Convert.ToString((object)f.name);
            if (string.IsNullOrWhiteSpace(name)) return new { result = false, message = "名称不能为空" };
            object max = ParamSql.ScalarOrNull("select max(BM0000) from [" + t[0] + "] where isnull(ParentBM,'')=@p0 and len(BM0000)=@p1", parent, parent.Length + 4);
            int next = max == null ? 1 : ObjectExtend.TryInt(max.ToString().Substring(parent.Length)) + 1;
            if (next > 9999) return new { result = false, message = "该级文件夹已满" };
            string code = parent + next.ToString("0000");
            bool ok = t[1] == "1"
                ? ParamSql.Exec("insert into [" + t[0] + "] (BM0000,MC0000,ParentBM,CreUser) values (@p0,@p1,@p2,@p3)", code, name, parent, user.UserID)
                : ParamSql.Exec("insert into [" + t[0] + "] (BM0000,MC0000,ParentBM) values (@p0,@p1,@p2)", code, name, parent);
            return new { result = ok, message = ok ? "成功" : "失败", id = code, name = name, parent_id = parent };
        }

        /// <summary>Files the items f.ids into folder f.id for the current user; items already there are skipped.</summary>
        public object addto(dynamic f)
        {
            string[] t = TableOf(f);
            if (t[2] == "") return new { result = false, message = "该类文件夹不能存放记录" };
            string folder = Code(f.id);
            int count = 0;
            foreach (var item in f.ids)
            {
                int id = Convert.ToInt32(item);
                string where = " where " + t[3] + "=@p0 and " + t[4] + "=@p1";
                if (Convert.ToInt32(ParamSql.Scalar("select count(1) from " + t[2] + where, id, folder)) > 0) continue;
                string sql = t[2] == "KeyPipeline_SC" ? "insert into KeyPipeline_SC (ProjectResumeID,FolderID) values (@p0,@p1)"
                    : "insert into " + t[2] + " (" + t[3] + "," + t[4] + ",SCUser) values (@p0,@p1,@p2)";
                if (ParamSql.Exec(sql, id, folder, user.UserID.ToString())) count++;
            }
            return new { result = true, message = "成功", count = count };
        }

        /// <summary>Deletes folder f.id with its sub-folders and what was filed in them.</summary>
        public object delete(dynamic f)
        {
            string[] t = TableOf(f);
            string code = Code(f.id);
            if (code == "") return new { result = false, message = "不能删除根文件夹" };
            if (t[2] != "") ParamSql.Exec("delete from " + t[2] + " where " + t[4] + " like @p0", code + "%");
            bool ok = ParamSql.Exec("delete from [" + t[0] + "] where BM0000 like @p0", code + "%");
            return new { result = ok, message = ok ? "成功" : "失败" };
        }
    }
}
