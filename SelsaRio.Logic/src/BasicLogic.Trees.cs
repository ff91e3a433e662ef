using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Code-table trees (BM_* tables through LoadTree/LoadTreeForSystem), org maps, staff (team) trees and folder trees
    /// the data controller serves.
    /// </summary>
    public partial class BasicLogic : BaseLogic
    {
        // Filled by LoadFuncFrameTree: the role's function rows and the codes the role holds.
        private DataView dvFun;
        private string funcList;

        private List<Tree> CodeTree(string table, bool forSystem)
        {
            List<Tree> trees = new List<Tree>();
            if (forSystem) LoadTreeForSystem(table, trees); else LoadTree(table, trees);
            return trees;
        }

        public object GetTagTree() { return CodeTree("BM_A9901", false); }
        public object GetDeptTree() { return CodeTree("BM_DEPT", false); }
        public List<Tree> GetIndustryTree() { return CodeTree("BM_A0203", false); }
        public List<Tree> GetIndustryTreeForSystem() { return CodeTree("BM_A0203", true); }
        public object GetFunctionTree() { return CodeTree("BM_WorkType", false); }
        public object GetFunctionTreeForSystem() { return CodeTree("BM_WorkType", true); }
        public object GetTitleTree() { return CodeTree("BM_Title", false); }
        public List<Tree> GetTitleTreeForSystem() { return CodeTree("BM_Title", true); }
        public List<Tree> GetLanguageTreeForSystem() { return CodeTree("BM_Language", true); }
        public List<Tree> GetNationTreeForSystem() { return CodeTree("BM_Nation", true); }
        public object GetCVStatusItem() { return CodeTree("BM_CVStatus", true); }
        public object GetCUStatusItem() { return CodeTree("BM_CUStatus", true); }

        /// <summary>Meeting rooms (KeyHYS) as a flat list.</summary>
        public object GetMeetTreeForSystem() { return FlatTree("select ID,HName from KeyHYS order by ID"); }

        /// <summary>Resume file-name patterns (KeyRFileName) as a flat list.</summary>
        public object GetFileNameModel() { return FlatTree("select ID,FName from KeyRFileName order by ID"); }

        private List<Tree> FlatTree(string sql)
        {
            List<Tree> trees = new List<Tree>();
            foreach (DataRowView row in ParamSql.Query(sql))
                trees.Add(new Tree { id = row[0].ToString(), label = row[1].ToString() });
            return trees;
        }

        public object GetDeptCompanyTree(int id)
        {
            List<TreeMore> tree = new List<TreeMore>();
            LoadDeptCompanyTree(id, tree);
            return tree;
        }

        public object GetDeptProjectTree(int id)
        {
            List<TreeMore> tree = new List<TreeMore>();
            LoadDeptProjectTree(GlobalProject.GetProjectMannpginCopyPID(id), tree);
            return tree;
        }

        public object GetDocumentMapTree(int id)
        {
            return MapTree("select BM0000,MC0000,ParentBM,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,id id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,isnull(HighFlag,0) HighFlag,isnull(expanded,1) expanded from BM_DocumentMapAll where ListID=@p0 order by len(BM0000),isnull(ColOrder,999),BM0000", id);
        }

        /// <summary>The document map as saved before the change logged as logid (BM_DocumentMapAllHistory).</summary>
        public object GetDocumentMapTreeHistory(int logid)
        {
            return MapTree("select BM0000,MC0000,ParentBM,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,0 id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,isnull(HighFlag,0) HighFlag,isnull(Expanded,1) expanded,ListID from BM_DocumentMapAllHistory where LogID=@p0 order by len(BM0000),isnull(ColOrder,999),BM0000", logid);
        }

        /// <summary>A company's org map as saved before the change logged as logid (BM_DEPTCompanyAllHistory).</summary>
        public object GetDeptCompanyMapTreeHistory(int logid)
        {
            return MapTree("select BM0000,MC0000,ParentBM,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,0 id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,0 HighFlag,1 expanded,CompanyID from BM_DEPTCompanyAllHistory where LogID=@p0 order by len(BM0000),isnull(ColOrder,999),BM0000", logid);
        }

        /// <summary>
        /// Builds TreeMore nodes from rows ordered parents first (columns as in LoadDeptProjectTree); a row whose parent
        /// was not read becomes a root. companyid is the map's owner id (the query's last column when there is one).
        /// </summary>
        private List<TreeMore> MapTree(string sql, params object[] values)
        {
            int ownerId = (int)values[0];
            List<TreeMore> tv1 = new List<TreeMore>();
            Dictionary<string, TreeMore> nodes = new Dictionary<string, TreeMore>();
            DataView view = ParamSql.Query(sql, values);
            foreach (DataRowView row in view)
            {
                string bm = row["BM0000"].ToString().Trim();
                string parent = row["ParentBM"].ToString().Trim();
                TreeMore node = new TreeMore();
                node.IDENTITY = Convert.ToInt32(row["id1"]);
                node.id = bm;
                node.label = row["MC0000"].ToString().Trim();
                node.parent_id = ObjectExtend.TryInt(parent);
                node.companyid = view.Table.Columns.Count > 13 ? Convert.ToInt32(row[13]) : ownerId;
                node.resumecnt = Convert.ToInt32(row["ResumeCnt"]);
                node.bossname = row["BossName"].ToString();
                node.bossid = Convert.ToInt32(row["BossID"]);
                node.note = row["Remark"].ToString();
                node.highflag = Convert.ToInt32(row["HighFlag"]);
                node.expanded = ObjectExtend.TryInt(row["expanded"].ToString());
                if (row["Tags"].ToString() != "") node.tags = GlobalCandidate.GetTagsList(row["Tags"].ToString().Replace(",", ";"));
                if (row["Titles"].ToString() != "") node.exclude = GlobalCandidate.GetTagsList(row["Titles"].ToString().Replace(",", ";"));
                TreeMore parentNode;
                if (nodes.TryGetValue(parent, out parentNode))
                {
                    if (parentNode.children == null) parentNode.children = new List<TreeMore>();
                    parentNode.children.Add(node);
                }
                else
                {
                    tv1.Add(node);
                }
                nodes[bm] = node;
            }
            return tv1;
        }

        /// <summary>The relations of a resume (BM_ResumeAll): id is the code, bossid the linked resume, exclude the relation.</summary>
        public void LoadDeptResumeTree(int ResumeID, List<TreeMore> tv1)
        {
            LoadDeptResumeTreeMore(ResumeID, 0, tv1);
        }

        /// <summary>As LoadDeptResumeTree, leaving out the link back to PResumeID (the resume the user came from).</summary>
        public void LoadDeptResumeTreeMore(int ResumeID, int PResumeID, List<TreeMore> tv1)
        {
            tv1.AddRange(MapTree("select BM0000,MC0000,ParentBM,0 ResumeCnt,isnull(BossName,'') BossName,isnull(OtherResumeID,0) BossID,0 id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,0 HighFlag,1 expanded from BM_ResumeAll where ResumeID=@p0 and isnull(OtherResumeID,0)<>@p1 order by len(BM0000),BM0000", ResumeID, PResumeID));
        }

        /// <summary>The part of a code tree below strCode (codes starting with it); nodes whose parent is strCode are the roots.</summary>
        public void LoadTreeFilter(string strTableName, List<SelsaRio.Entity.Tree> tv1, string strCode)
        {
            List<Tree> all = new List<Tree>();
            LoadTree(strTableName, all);
            Stack<Tree> todo = new Stack<Tree>(all);
            while (todo.Count > 0)
            {
                Tree node = todo.Pop();
                if (node.id == strCode)
                {
                    if (node.children != null) tv1.AddRange(node.children);
                    return;
                }
                if (node.children != null) foreach (Tree child in node.children) todo.Push(child);
            }
        }

        /// <summary>Departments (B01) with their staff (A01, not deleted) as leaves; staff ids are prefixed "u".</summary>
        public object GetTeamTree() { return TeamTree(" (1=1)", 0); }

        /// <summary>The team tree limited to the staff the user may see (TWebUser.GetTableFilter on A01).</summary>
        public object GetTeamTreeHaveRight() { return TeamTree(TWebUser.GetTableFilter("", "A01", user.UserID), 0); }

        /// <summary>The team tree for role roleid: count 3 marks staff holding the role (ySysActorAssign), 5 the others.</summary>
        public object GetTeamTreeForAssign(int roleid) { return TeamTree(" (1=1)", roleid); }

        private List<Tree> TeamTree(string staffFilter, int roleid)
        {
            List<Tree> tv1 = new List<Tree>();
            Dictionary<string, Tree> depts = new Dictionary<string, Tree>();
            foreach (DataRowView row in ParamSql.Query("select rtrim(ltrim(dept_code)) Code,Content,rtrim(ltrim(isnull(parentcode,''))) ParentCode from B01 order by len(dept_code),dept_code"))
            {
                Tree node = new Tree { id = row["Code"].ToString(), label = row["Content"].ToString(), parent_id = ObjectExtend.TryInt(row["ParentCode"].ToString()), count = 5 };
                Tree parent;
                if (depts.TryGetValue(row["ParentCode"].ToString(), out parent)) AddChild(parent, node); else tv1.Add(node);
                depts[node.id] = node;
            }
            string sql = "select A0188,A0101,rtrim(ltrim(isnull(Dept_Code,''))) Dept_Code,(select count(1) from ySysActorAssign s where s.A0188=A01.A0188 and s.ActorID=@p0) Assigned from A01 where A0188<>-99 and isnull(Deleted,0)=0 and " + staffFilter + " order by A0188";
            foreach (DataRowView row in ParamSql.Query(sql, roleid))
            {
                Tree node = new Tree { id = "u" + row["A0188"], label = row["A0101"].ToString(), bossname = "user", count = Convert.ToInt32(row["Assigned"]) > 0 ? 3 : 5 };
                Tree dept;
                if (depts.TryGetValue(row["Dept_Code"].ToString(), out dept))
                {
                    node.parent_id = ObjectExtend.TryInt(dept.id);
                    AddChild(dept, node);
                }
                else tv1.Add(node);
            }
            return tv1;
        }

        private static void AddChild(Tree parent, Tree child)
        {
            if (parent.children == null) parent.children = new List<Tree>();
            parent.children.Add(child);
        }

        private object FolderTree(string type)
        {
            return new FolderLogic { user = user }.GetFolderListByUserId(user.UserID, type);
        }

        public object GetCandidateFolderTree() { return FolderTree("custom_candidate_folder"); }
        public object GetListFolderTree() { return FolderTree("custom_list_folder"); }
        public object GetZSFolderTree() { return FolderTree("custom_knowledge_folder"); }
        public object GetActorFolderTree() { return FolderTree("actor_list_folder"); }
        public object GetCustomerFolderTree() { return FolderTree("custom_client_folder"); }

        /// <summary>All resume folders; permission "1" marks those given to role roleid (ySysResumeFolderAssign1).</summary>
        public object GetResumeFolderAssign(int roleid) { return AssignTree("custom_candidate_folder", "select BM0000 from ySysResumeFolderAssign1 where ActorID=@p0", roleid); }

        /// <summary>All list folders; permission "1" marks those given to role roleid (ySysListFolderAssign).</summary>
        public object GetListFolderAssign(int roleid) { return AssignTree("custom_list_folder", "select BM0000 from ySysListFolderAssign where ActorID=@p0", roleid); }

        /// <summary>All customer folders; permission "1" marks those given to staff id (ySysCustomerFolderAssign is kept per user).</summary>
        public object GetCustomerFolderAssign(int id) { return AssignTree("custom_client_folder", "select BM0000 from ySysCustomerFolderAssign where A0188=@p0", id); }

        private object AssignTree(string type, string sql, int id)
        {
            // Every folder is shown, as to the superuser; the folder trees prefix each code with "1".
            List<SelsaRio.Entity.PageModels.Folder> tree = (List<SelsaRio.Entity.PageModels.Folder>)new FolderLogic { user = new User { UserID = -99, UserName = user.UserName } }.GetFolderListByUserId(-99, type);
            HashSet<string> assigned = new HashSet<string>();
            foreach (DataRowView row in ParamSql.Query(sql, id)) assigned.Add("1" + row[0].ToString().Trim());
            Stack<SelsaRio.Entity.PageModels.Folder> todo = new Stack<SelsaRio.Entity.PageModels.Folder>(tree);
            while (todo.Count > 0)
            {
                SelsaRio.Entity.PageModels.Folder f = todo.Pop();
                f.permission = assigned.Contains(f.id) ? "1" : "0";
                if (f.children != null) foreach (SelsaRio.Entity.PageModels.Folder c in f.children) todo.Push(c);
            }
            return tree;
        }
    }
}
