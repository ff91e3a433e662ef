/*
 * Builds folder trees for web pages as lists of Folder objects. GetFolderListByUserId picks a
 * loader by a type keyword, and GetSonFolderListByUserId returns one level of document-list
 * folders under a given parent. Most tree builders run a SQL query that adds a synthetic root row
 * with code '0' and ParentCode 'ROOT', and add a 'power' column. For users other than -99 they
 * keep only the rows the TSysUser rights filter allows, then walk up from each kept row and add
 * any missing ancestors with power '0', so the tree stays connected. The result goes as a DataView
 * to a loader that links rows to parents by code, and each InitpnlLeft* wrapper swallows
 * exceptions, leaving whatever was already added to the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LsDataAccess;
using System.Data;
using System.Collections;
using SelsaRio.Core;
using SelsaRio.Entity.PageModels;
using LsHrBusiness.LsPublic;



namespace SelsaRio.Logic
{
    public partial class FolderLogic : BaseLogic
    {

        /// <summary>
        /// Returns the direct children of one document-list folder through InitpnlLeftForSonList,
        /// as an object holding the list. The list is empty when parentbm matches no folder or the
        /// lookup fails, because the wrapper swallows the exception before it reaches the catch
        /// here.
        /// </summary>
        public object GetSonFolderListByUserId(int userID, string type, string parentbm)
        {
            List<SelsaRio.Entity.PageModels.Folder> tv = new List<SelsaRio.Entity.PageModels.Folder>();
            try
            {

                // The wrapper works for the current user through its own field, and fills tv in
                // place, so returning tv after it is all the result handling needed.
                InitpnlLeftForSonList(tv, parentbm);

                return tv;
            }
            catch (Exception)
            { }

            return tv;

        }      

        /// <summary>
        /// Dispatches on the exact, case-sensitive type keyword to a loader that fills tv in place.
        /// An unrecognised keyword falls to default and returns an empty list. If a loader throws,
        /// the catch below discards the exception and the list is returned with whatever the loader
        /// had already added.
        /// </summary>
        public object GetFolderListByUserId(int userID, string type)
        {
            List<SelsaRio.Entity.PageModels.Folder> tv = new List<SelsaRio.Entity.PageModels.Folder>();

            try
            {
                switch (type)
                {
                    case "candidate":
                        LoadTree("ZPResumeInfoSCFolder", tv);//候选人
                        break;
                    case "tasks":
                        LoadTree("KeyToDoSCFolder", tv);//任务
                        break;
                    case "tag":
                        LoadTagsTree("BM_A9901", tv);//标签
                        break;
                    case "dept":
                        LoadDeptTree("BM_DEPT", tv);//内部机构
                        break;
                    case "client":
                        // A flag value of '1' builds the customer tree from KeyCustomerFolder; any
                        // other value uses KeyCustomerSCFolder with a different loader.
                        if (GlobalView.GetNewWebCustomerFolderFlagParam() == "1")
                        {
                            LoadTreeForKeyCustomerFolder20180318("KeyCustomerFolder", tv);//客户文件夹
                        }
                        else
                        {
                            LoadTreeForCustomerSCFolder("KeyCustomerSCFolder", tv);//客户文件夹
                        }
                        break;
                    case "companymap":
                        // Same flag scheme for the company map: '1' selects KeyCompanyFolder,
                        // anything else KeyCompanySCFolder.
                        if (GlobalView.GetNewWebCompanyFolderFlagParam() == "1")
                        {
                            LoadTreeForKeyCompanyFolder("KeyCompanyFolder", tv);
                        }
                        else
                        {
                            LoadTreeForCompanySCFolder("KeyCompanySCFolder", tv);
                        }
                        //人才地图
                        break;
                    case "project":
                        LoadTreeForProjectSCFolder("KeyProjectSCFolder", tv);//项目
                        break;
                    case "pipeline":
                        LoadTreeForPipelineSCFolder("KeyPipelineSCFolder", tv);//管道
                        break;
                    case "email":
                        LoadTreeForEMailSCFolder("KeyMailNoteSCFolder", tv);//邮件
                        break;
                    case "document":
                        LoadListSCFolderTree("ZPListInfoSCFolder", tv);//文档
                        break;
                    case "knowledge":
                        LoadZSSCFolderTree("ZPZSInfoSCFolder", tv);//知识库
                        break;

                    //文件夹管理
                    case "custom_candidate_folder":
                        // The folder-management keywords go through InitpnlLeft* wrappers, which
                        // catch their own exceptions, so a failure there never reaches the catch
                        // of this method.
                        InitpnlLeft(tv);//候选人文件夹
                        break;
                    case "custom_list_folder":
                        InitpnlLeftForList(tv);//列表文件夹
                        break;
                    case "actor_list_folder":
                        // The role list is built only when user.UserID holds right 000102; the
                        // userID argument plays no part, and without the right the list comes back
                        // empty.
                        if (TWebUser.HaveRight("000102", user.UserID))//角色定义
                        {
                            InitpnlLeftForActor(tv);//角色列表文档
                        }
                        break;
                    case "custom_knowledge_folder":
                        InitpnlLeftForZS(tv);//知识库文件夹
                        break;
                    case "custom_client_folder":
                        InitpnlLeftClient(tv);
                        break;
                    default:
                        break;


                }

                return tv;
            }
            catch(Exception)
            { }

            return tv;
        }

        //客户文件夹
        private void InitpnlLeftClient(List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Builds the customer folder tree for the current user. Any exception from the query,
            // the rights filter, the ancestor walk or the loader is caught and ignored, so tv1
            // keeps only what was added before the failure.
            try
            {
                
                TreeInformationClient(user.UserID, false, "", tv1);                
            }
            catch (Exception ex)
            {
               
            }
        }
        //客户文件夹
        private void TreeInformationClient(int UserID, bool IsCheckBox, string SelectedDept, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {


            // Loads all customer folders plus a root row, and for users other than -99 narrows
            // them to permitted folders and their ancestors, then hands an ordered view to
            // LoadResumeFolderNewClient.
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // The union row makes the result non-empty and gives the ancestor walk a node with
            // code '0' to end on, since its ParentCode 'ROOT' stops the walk.
            strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,1 Grade from KeyCustomerFolder " +
                " union select '0','共享','ROOT',1,1  order by BM0000";


            string SelectedDept_CODE = "";
            DataRow drNew;
            DataSet MyDeptDs = new DataSet();

            MyDeptDs = da.ExecuteWithQuery(strSql);

            // Every loaded row starts with power '1'; only rows added later as ancestors of a
            // permitted folder get '0'.
            DataColumn dc = new DataColumn("power", Type.GetType("System.String"));
            MyDeptDs.Tables[0].Columns.Add(dc);
            for (int iDept = 0; iDept < MyDeptDs.Tables[0].Rows.Count; iDept++)
            {
                MyDeptDs.Tables[0].Rows[iDept]["power"] = "1";
            }

            // Rows[0] indexes the table itself, not the filtered view, so the check reads the
            // first row in BM0000 order. The union keeps the table non-empty, so an empty code
            // there is the only early exit before the tree is built.
            MyDeptDs.Tables[0].DefaultView.RowFilter = "ParentCode='ROOT'";
            SelectedDept_CODE = MyDeptDs.Tables[0].Rows[0]["Dept_Code"].ToString();
            if (SelectedDept_CODE == "")
            {
                return;
            }
            // The '1=1' filter clears the root filter so the super-user view and later filters see
            // every row.
            MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";



            DataSet TempDs = null;
            DataSet TempDs1 = new DataSet();
            DataView myDataView = null;
            // User id -99 skips the rights filter and uses the full table in the query's BM0000
            // order.
            if (UserID == -99)//超级用户
            {
                myDataView = MyDeptDs.Tables[0].DefaultView;
            }
            else
            {
                TSysUser myTSysUser = new TSysUser(UserID, da.GetConnectString());
                TempDs = new DataSet();
                // TempDs takes the schema of MyDeptDs, including the power column, and is emptied
                // so it can be refilled with permitted rows only.
                TempDs = MyDeptDs.Copy();
                DataColumn[] dcs = new DataColumn[1];
                // Column lookup falls back to a case-insensitive match, so DEPT_CODE finds the
                // Dept_Code column.
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs.Tables[0].Rows.Clear();//由于父主键已有重复，从第一个重复位置开始添加所需行
                // The string from TSysUser is applied as a DataView RowFilter expression, so it
                // has to be valid filter syntax over these column names.
                strSql = myTSysUser.GetCustomerFolderRight("");//得到用户的文件夹权限
                MyDeptDs.Tables[0].DefaultView.RowFilter = strSql;
                // Each row visible under the rights filter is copied into TempDs; since TempDs is
                // keyed on DEPT_CODE, a repeated code throws here and the wrapper abandons the
                // tree.
                foreach (DataRowView TempDataRowView in MyDeptDs.Tables[0].DefaultView)
                {
                    drNew = TempDs.Tables[0].NewRow();
                    drNew["DEPT_CODE"] = TempDataRowView["Dept_Code"].ToString();
                    drNew["CONTENT"] = TempDataRowView["Content"].ToString();
                    drNew["PARENTCODE"] = TempDataRowView["ParentCode"].ToString();
                    drNew["endmark"] = TempDataRowView["EndMark"].ToString();
                    drNew["grade"] = TempDataRowView["Grade"].ToString();
                    drNew["power"] = "1";
                    TempDs.Tables[0].Rows.Add(drNew);
                }
                MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";
                //重新设定主键
                dcs = new DataColumn[1];
                dcs[0] = MyDeptDs.Tables[0].Columns["DEPT_CODE"];
                // Keying MyDeptDs lets Rows.Find fetch any folder by code during the ancestor
                // walk; setting the key throws if codes repeat.
                MyDeptDs.Tables[0].PrimaryKey = dcs;
                dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                // TempDs1 receives the added ancestors while TempDs stays as it was, so the loop
                // below visits only the originally permitted rows.
                TempDs1 = TempDs.Copy();
                dcs = new DataColumn[1];
                dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                TempDs1.Tables[0].PrimaryKey = dcs;

                string parCode = "";
                for (int i = 0; i < TempDs.Tables[0].Rows.Count; i++)
                {
                    parCode = TempDs.Tables[0].Rows[i]["PARENTCODE"].ToString();
                    // A blank parent is treated as the root row '0'.
                    if (parCode.Trim() == "")
                    {
                        parCode = "0";
                    }
                    dcs = new DataColumn[1];
                    dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                    TempDs1.Tables[0].PrimaryKey = dcs;
                    // Climbs one ancestor at a time until it meets 'root' in any letter case or a
                    // code already in TempDs1. Example: permitted '00010002' with parent '0001',
                    // whose parent is '0', adds '0001' and '0' with power '0' and stops at 'ROOT'.
                    // A parent code absent from MyDeptDs makes Find return null and the next line
                    // throw.
                    while (parCode.ToLower() != "root" && TempDs1.Tables[0].Rows.Find(parCode) == null)
                    {
                        drNew = TempDs1.Tables[0].NewRow();
                        drNew["DEPT_CODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["DEPT_CODE"].ToString();
                        drNew["CONTENT"] = MyDeptDs.Tables[0].Rows.Find(parCode)["CONTENT"].ToString();
                        drNew["PARENTCODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["PARENTCODE"].ToString();
                        drNew["endmark"] = MyDeptDs.Tables[0].Rows.Find(parCode)["endmark"].ToString();
                        drNew["grade"] = MyDeptDs.Tables[0].Rows.Find(parCode)["grade"].ToString();
                        drNew["power"] = "0";
                        TempDs1.Tables[0].Rows.Add(drNew);
                        //下一行------
                        parCode = drNew["PARENTCODE"].ToString();
                        if (parCode.Trim() == "")
                        {
                            parCode = "0";
                        }
                    }
                }
                // This view holds permitted rows and added ancestors, sorted by code so that every
                // parent comes before its children in the loader.
                myDataView = TempDs1.Tables[0].DefaultView;
                myDataView.Sort = "Dept_Code";
            }
            // The loader relies on parents coming before children in this view's order.
            LoadResumeFolderNewClient(myDataView, tv1);
        }

        //客户文件夹
        private void LoadResumeFolderNewClient(DataView dv, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Turns the ordered view into a Folder forest: each row's node goes under the node
            // already made for its ParentCode (column 2), or at top level when none exists yet.
            // The hashtable maps each Dept_Code (column 0) to its node, so a parent placed later
            // in the view than its child leaves that child at top level.
            Hashtable hashTable = new Hashtable();
            // Two spaces never equal a trimmed key, so the first row always does the lookup; after
            // that, consecutive rows with the same parent reuse parentNode.
            string preKey = "  ";
            string key = "";
            SelsaRio.Entity.PageModels.Folder parentNode = null;

            foreach (DataRowView dr in dv)
            {
                key = dr[2].ToString().Trim();
                if (preKey != key)
                {
                    // Hashtable returns null for a missing key, such as 'ROOT' for the root row,
                    // which puts that row at top level.
                    if (hashTable[key] == null)
                    {
                        parentNode = null;

                    }
                    else
                    {
                        parentNode = (SelsaRio.Entity.PageModels.Folder)hashTable[key];

                    }
                    preKey = key;
                }

                SelsaRio.Entity.PageModels.Folder childFolder = new SelsaRio.Entity.PageModels.Folder();

                string tempDept_Code = dr[0].ToString();

                // Adding the char '1' to a string concatenates, so code '0001' gets id '10001';
                // parent_id keeps the parent code without the prefix.
                childFolder.id = '1' + tempDept_Code;
                childFolder.name = dr[1].ToString();
                childFolder.parent_id = key;
                childFolder.label = dr[1].ToString();
   

                if (parentNode == null)
                {
                    tv1.Add(childFolder);
                }
                else
                {

                    if (parentNode.children == null)
                    {
                        parentNode.children = new List<SelsaRio.Entity.PageModels.Folder>();
                    }
                    parentNode.children.Add(childFolder);
                }
               
               // The node is stored under the untrimmed code while lookups use the trimmed parent
               // code. Hashtable.Add throws on a repeated code, ending the load in the caller's
               // catch.
               hashTable.Add(tempDept_Code, childFolder);
            }
        }
        private void InitpnlLeft(List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Builds the candidate folder tree for the current user; exceptions are swallowed as
            // in the other wrappers.
            try
            {                
                TreeInformation(user.UserID, false, "", tv1);                
            }
            catch (Exception ex)
            {
               
            }
        }
        private void InitpnlLeftForZS(List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Builds the knowledge folder tree for the current user; exceptions are swallowed.
            try
            {
                TreeInformationForZS(user.UserID, false, "", tv1);

            }
            catch (Exception ex)
            {
                
            }
        }

        private void InitpnlLeftForActor(List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Builds the flat role list for the current user; exceptions, including an empty query
            // result, are swallowed.
            try
            {
                TreeInformationForActor(user.UserID, false, "", tv1);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// 左边检索文档文件夹树
        /// </summary>
        private void InitpnlLeftForList(List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Exceptions from the query, the rights filter or the loader are swallowed, leaving
            // tv1 with whatever was added before the failure.
            try
            {
                TreeInformationForList(user.UserID, false, "", tv1);
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// 左边检索文档文件夹树,获得子节点 getSonListDirectory
        /// </summary>
        private void InitpnlLeftForSonList(List<SelsaRio.Entity.PageModels.Folder> tv1, string parentbm)
        {
            // Passes parentbm through unchanged; a null value throws inside and is swallowed here,
            // leaving tv1 empty.
            try
            {
                TreeInformationForSonList(user.UserID, false, "", tv1, parentbm);
            }
            catch (Exception ex)
            {
                
            }
        }
        private void TreeInformation(int UserID, bool IsCheckBox, string SelectedDept, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {


            // Same pipeline as TreeInformationClient, over ZPResumeInfoFolder, with
            // GetResumeFolderRight as the rights filter and LoadResumeFolderNew as the loader.
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // A flag value of '1' loads folders of any code length; any other value keeps only
            // codes of at most 8 characters.
            if (GlobalView.GetCVFolderShowFlagParam() == "1")
            {
                strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,1 Grade from ZPResumeInfoFolder " +
                  " union select '0','共享','ROOT',1,1  order by BM0000";
            }
            else
            {
                strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,1 Grade from ZPResumeInfoFolder where len(BM0000)<=8" +
                "  union select '0','共享','ROOT',1,1  order by BM0000";
            }

            string SelectedDept_CODE = "";
            DataRow drNew;
            DataSet MyDeptDs = new DataSet();

            MyDeptDs = da.ExecuteWithQuery(strSql);

            DataColumn dc = new DataColumn("power", Type.GetType("System.String"));
            MyDeptDs.Tables[0].Columns.Add(dc);
            for (int iDept = 0; iDept < MyDeptDs.Tables[0].Rows.Count; iDept++)
            {
                MyDeptDs.Tables[0].Rows[iDept]["power"] = "1";
            }

            MyDeptDs.Tables[0].DefaultView.RowFilter = "ParentCode='ROOT'";
            // As in the customer tree, Rows[0] reads the table's first row rather than the
            // filtered view.
            SelectedDept_CODE = MyDeptDs.Tables[0].Rows[0]["Dept_Code"].ToString();
            if (SelectedDept_CODE == "")
            {
                return;
            }
            MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";



            DataSet TempDs = null;
            DataSet TempDs1 = new DataSet();
            DataView myDataView = null;
            if (UserID == -99)//超级用户
            {
                myDataView = MyDeptDs.Tables[0].DefaultView;
            }
            else
            {
                TSysUser myTSysUser = new TSysUser(UserID, da.GetConnectString());
                TempDs = new DataSet();
                TempDs = MyDeptDs.Copy();
                DataColumn[] dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs.Tables[0].Rows.Clear();//由于父主键已有重复，从第一个重复位置开始添加所需行
                // This right comes from GetResumeFolderRight and narrows the view to the candidate
                // folders the user may see.
                strSql = myTSysUser.GetResumeFolderRight("");//得到用户的文件夹权限
                MyDeptDs.Tables[0].DefaultView.RowFilter = strSql;
                foreach (DataRowView TempDataRowView in MyDeptDs.Tables[0].DefaultView)
                {
                    drNew = TempDs.Tables[0].NewRow();
                    drNew["DEPT_CODE"] = TempDataRowView["Dept_Code"].ToString();
                    drNew["CONTENT"] = TempDataRowView["Content"].ToString();
                    drNew["PARENTCODE"] = TempDataRowView["ParentCode"].ToString();
                    drNew["endmark"] = TempDataRowView["EndMark"].ToString();
                    drNew["grade"] = TempDataRowView["Grade"].ToString();
                    drNew["power"] = "1";
                    TempDs.Tables[0].Rows.Add(drNew);
                }
                MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";
                //重新设定主键
                dcs = new DataColumn[1];
                dcs[0] = MyDeptDs.Tables[0].Columns["DEPT_CODE"];
                MyDeptDs.Tables[0].PrimaryKey = dcs;
                dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs1 = TempDs.Copy();
                dcs = new DataColumn[1];
                dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                TempDs1.Tables[0].PrimaryKey = dcs;

                string parCode = "";
                for (int i = 0; i < TempDs.Tables[0].Rows.Count; i++)
                {
                    parCode = TempDs.Tables[0].Rows[i]["PARENTCODE"].ToString();
                    if (parCode.Trim() == "")
                    {
                        parCode = "0";
                    }
                    dcs = new DataColumn[1];
                    dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                    TempDs1.Tables[0].PrimaryKey = dcs;
                    // Same ancestor walk: missing parents are copied from MyDeptDs with power '0'
                    // until 'root' or a code already present is reached.
                    while (parCode.ToLower() != "root" && TempDs1.Tables[0].Rows.Find(parCode) == null)
                    {
                        drNew = TempDs1.Tables[0].NewRow();
                        drNew["DEPT_CODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["DEPT_CODE"].ToString();
                        drNew["CONTENT"] = MyDeptDs.Tables[0].Rows.Find(parCode)["CONTENT"].ToString();
                        drNew["PARENTCODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["PARENTCODE"].ToString();
                        drNew["endmark"] = MyDeptDs.Tables[0].Rows.Find(parCode)["endmark"].ToString();
                        drNew["grade"] = MyDeptDs.Tables[0].Rows.Find(parCode)["grade"].ToString();
                        drNew["power"] = "0";
                        TempDs1.Tables[0].Rows.Add(drNew);
                        //下一行------
                        parCode = drNew["PARENTCODE"].ToString();
                        if (parCode.Trim() == "")
                        {
                            parCode = "0";
                        }
                    }
                }
                myDataView = TempDs1.Tables[0].DefaultView;
                myDataView.Sort = "Dept_Code";
            }
            // The loader takes the view sorted by Dept_Code for normal users, or in query order
            // for user -99.
            LoadResumeFolderNew(myDataView, tv1);
        }

        /// <summary>
        /// 左边检索文档文件夹树
        /// </summary>
        private void TreeInformationForList(int UserID, bool IsCheckBox, string SelectedDept, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {


            // Builds the document-list folder tree; the root row's Grade carries the user's total
            // from KeyListCount.
            TDataAccess da = new TDataAccess();
            string strSql = "";


            // The A0188 value is the numeric user id, so the concatenation cannot introduce
            // quotes.
            strSql = "select isnull(F6,0) from KeyListCount where A0188=" + UserID.ToString();
            object obj = da.ExecuteScalar(strSql);
            // A null or DBNull result becomes '0', so a number is always spliced into the union
            // below.
            if (obj == null || Convert.IsDBNull(obj))
            {
                obj = "0";
            }


            // A flag value of '1' allows codes up to 20 characters, otherwise 8. Rows are ordered
            // by code length, then ColOrder (999 when null), so the 1-character root comes first
            // and shorter codes precede longer ones.
            if (GlobalView.GetListFolderShowFlagParam() == "1")
            {
                strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,isnull(EndMark,1) EndMark,isnull(CVCount,0) Grade,isnull(ColOrder,999) ColOrder,len(BM0000) " +
                " from ZPListInfoFolder where len(bm0000)<=20 " +
                " union select '0','所有文档','ROOT',1," + obj.ToString() + ",0,len('0') order by len(BM0000),isnull(ColOrder,999)";
            }
            else
            {
                strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,isnull(EndMark,1) EndMark,isnull(CVCount,0) Grade,isnull(ColOrder,999) ColOrder,len(BM0000) " +
                    " from ZPListInfoFolder where len(bm0000)<=8 " +
                    " union select '0','所有文档','ROOT',1," + obj.ToString() + ",0,len('0') order by len(BM0000),isnull(ColOrder,999)";
            }


            string SelectedDept_CODE = "";
            DataRow drNew;
            DataSet MyDeptDs = new DataSet();

            MyDeptDs = da.ExecuteWithQuery(strSql);

            DataColumn dc = new DataColumn("power", Type.GetType("System.String"));
            MyDeptDs.Tables[0].Columns.Add(dc);
            for (int iDept = 0; iDept < MyDeptDs.Tables[0].Rows.Count; iDept++)
            {
                MyDeptDs.Tables[0].Rows[iDept]["power"] = "1";
            }

            MyDeptDs.Tables[0].DefaultView.RowFilter = "ParentCode='ROOT'";
            // Rows[0] reads the table, where the length ordering puts the root row first.
            SelectedDept_CODE = MyDeptDs.Tables[0].Rows[0]["Dept_Code"].ToString();
            if (SelectedDept_CODE == "")
            {
                return;
            }
            MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";



            DataSet TempDs = null;
            DataSet TempDs1 = new DataSet();
            DataView myDataView = null;
            // User -99 keeps the length-then-ColOrder order from the query; other users get the
            // view re-sorted by Dept_Code below.
            if (UserID == -99)//超级用户
            {
                myDataView = MyDeptDs.Tables[0].DefaultView;
            }
            else
            {
                TSysUser myTSysUser = new TSysUser(UserID, da.GetConnectString());
                TempDs = new DataSet();
                TempDs = MyDeptDs.Copy();
                DataColumn[] dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs.Tables[0].Rows.Clear();//由于父主键已有重复，从第一个重复位置开始添加所需行
                // The document-list rights from GetListFolderRight narrow the rows before the
                // ancestor walk.
                strSql = myTSysUser.GetListFolderRight("");//得到用户的文件夹权限
                MyDeptDs.Tables[0].DefaultView.RowFilter = strSql;
                foreach (DataRowView TempDataRowView in MyDeptDs.Tables[0].DefaultView)
                {
                    drNew = TempDs.Tables[0].NewRow();
                    drNew["DEPT_CODE"] = TempDataRowView["Dept_Code"].ToString();
                    drNew["CONTENT"] = TempDataRowView["Content"].ToString();
                    drNew["PARENTCODE"] = TempDataRowView["ParentCode"].ToString();
                    drNew["endmark"] = TempDataRowView["EndMark"].ToString();
                    // Only the five tree columns and power are copied, so ColOrder and the unnamed
                    // length column stay null in these rows and in the ancestors added below.
                    drNew["grade"] = TempDataRowView["Grade"].ToString();
                    drNew["power"] = "1";
                    TempDs.Tables[0].Rows.Add(drNew);
                }
                MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";
                //重新设定主键
                dcs = new DataColumn[1];
                dcs[0] = MyDeptDs.Tables[0].Columns["DEPT_CODE"];
                MyDeptDs.Tables[0].PrimaryKey = dcs;
                dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs1 = TempDs.Copy();
                dcs = new DataColumn[1];
                dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                TempDs1.Tables[0].PrimaryKey = dcs;

                string parCode = "";
                for (int i = 0; i < TempDs.Tables[0].Rows.Count; i++)
                {
                    parCode = TempDs.Tables[0].Rows[i]["PARENTCODE"].ToString();
                    if (parCode.Trim() == "")
                    {
                        parCode = "0";
                    }
                    dcs = new DataColumn[1];
                    dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                    TempDs1.Tables[0].PrimaryKey = dcs;
                    // Same ancestor walk as the other trees; it depends on every ancestor code
                    // being within the length limit chosen above.
                    while (parCode.ToLower() != "root" && TempDs1.Tables[0].Rows.Find(parCode) == null)
                    {
                        drNew = TempDs1.Tables[0].NewRow();
                        drNew["DEPT_CODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["DEPT_CODE"].ToString();
                        drNew["CONTENT"] = MyDeptDs.Tables[0].Rows.Find(parCode)["CONTENT"].ToString();
                        drNew["PARENTCODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["PARENTCODE"].ToString();
                        drNew["endmark"] = MyDeptDs.Tables[0].Rows.Find(parCode)["endmark"].ToString();
                        drNew["grade"] = MyDeptDs.Tables[0].Rows.Find(parCode)["grade"].ToString();
                        drNew["power"] = "0";
                        TempDs1.Tables[0].Rows.Add(drNew);
                        //下一行------
                        parCode = drNew["PARENTCODE"].ToString();
                        if (parCode.Trim() == "")
                        {
                            parCode = "0";
                        }
                    }
                }
                myDataView = TempDs1.Tables[0].DefaultView;
                myDataView.Sort = "Dept_Code";
            }
            // The loader receives the view sorted by Dept_Code for normal users.
            LoadZPListFolderNew20230603(myDataView, tv1);
        }

        private void TreeInformationForActor(int UserID, bool IsCheckBox, string SelectedDept, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {


            // Lists role groups as a flat set: every row has an empty ParentCode and no rights
            // walk is done.
            TDataAccess da = new TDataAccess();
            string strSql = "";
            // Flag '0' or user -99 lists every group role; otherwise only roles assigned to the
            // user in ySysActorAssign or created by the user, both matched on user.UserID.
            if (GlobalView.GetActorManageFlagParam() == "0" || user.UserID == -99)
            {
                strSql = "select ActorID Dept_Code,ActorName Content,'' ParentCode,1 EndMark,0 Grade,isnull(AssignCount,0) AssignCount from ySysActor where GroupFlag=1 or GroupID is null" +
                    " order by isnull(ColOrder,999)";
            }
            else
            {
                strSql = "select ActorID Dept_Code,ActorName Content,'' ParentCode,1 EndMark,0 Grade,isnull(AssignCount,0) AssignCount from ySysActor where (GroupFlag=1 or GroupID is null) and " +
                    "(ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ") or CreUser=" + user.UserID.ToString() + ") order by isnull(ColOrder,999) ";
            }



            string SelectedDept_CODE = "";
            DataSet MyDeptDs = new DataSet();

            MyDeptDs = da.ExecuteWithQuery(strSql);

            DataColumn dc = new DataColumn("power", Type.GetType("System.String"));
            MyDeptDs.Tables[0].Columns.Add(dc);
            for (int iDept = 0; iDept < MyDeptDs.Tables[0].Rows.Count; iDept++)
            {
                MyDeptDs.Tables[0].Rows[iDept]["power"] = "1";
            }

            // No row has ParentCode 'ROOT', and Rows[0] reads the table, so the early exit happens
            // only when the first role's ActorID is empty. An empty result makes Rows[0] throw,
            // which the wrapper swallows, leaving the list empty.
            MyDeptDs.Tables[0].DefaultView.RowFilter = "ParentCode='ROOT'";
            SelectedDept_CODE = MyDeptDs.Tables[0].Rows[0]["Dept_Code"].ToString();
            if (SelectedDept_CODE == "")
            {
                return;
            }
            MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";

            DataView myDataView = null;
            // The view keeps the query's ColOrder order, with 999 used when ColOrder is null.
            myDataView = MyDeptDs.Tables[0].DefaultView;
            LoadActorFolderNew(myDataView, tv1);
        }

        /// <summary>
        ///  左边检索文档文件夹树,获得子节点 getSonListDirectory
        /// </summary>
        private void TreeInformationForSonList(int UserID, bool IsCheckBox, string SelectedDept, List<SelsaRio.Entity.PageModels.Folder> tv1, string strParentBM)
        {


            // Fetches only the direct children of one document-list folder, with no root row and
            // no rights filter.
            TDataAccess da = new TDataAccess();
            string strSql = "";

            // A null parentbm throws at Trim, which the wrapper swallows; trimming comes before
            // the length check below.
            strParentBM = strParentBM.Trim();
            // Lengths 9, 13, 17, 21, 25 and 29 are one more than codes of 8 to 28 characters in
            // steps of 4, so the first character is dropped: '100010002' becomes '00010002'. Any
            // other length, such as '0' or an 8-character code, is used as given.
            if (strParentBM.Length == 9)
            {
                strParentBM = strParentBM.Substring(1, 8);
            }
            else if (strParentBM.Length == 13)
            {
                strParentBM = strParentBM.Substring(1, 12);
            }
            else if (strParentBM.Length == 17)
            {
                strParentBM = strParentBM.Substring(1, 16);
            }
            else if (strParentBM.Length == 21)
            {
                strParentBM = strParentBM.Substring(1, 20);
            }
            else if (strParentBM.Length == 25)
            {
                strParentBM = strParentBM.Substring(1, 24);
            }
            else if (strParentBM.Length == 29)
            {
                strParentBM = strParentBM.Substring(1, 28);
            }


            // Single quotes are doubled before the value goes into the SQL; isnull lets an empty
            // value match folders whose ParentBM is null or empty.
            strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,isnull(EndMark,1) EndMark,isnull(CVCount,0) Grade from ZPListInfoFolder " +
                "where isnull(ParentBM,'')='" + strParentBM.Replace("'", "''") + "'";


            DataSet MyDeptDs = new DataSet();

            MyDeptDs = da.ExecuteWithQuery(strSql);

            DataColumn dc = new DataColumn("power", Type.GetType("System.String"));
            MyDeptDs.Tables[0].Columns.Add(dc);
            for (int iDept = 0; iDept < MyDeptDs.Tables[0].Rows.Count; iDept++)
            {
                MyDeptDs.Tables[0].Rows[iDept]["power"] = "1";
            }


            // The view holds only the matched children in query order, and an empty result gives
            // an empty list.
            MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";


            DataView myDataView = null;
            myDataView = MyDeptDs.Tables[0].DefaultView;
            // The whole child set is passed to LoadZPListFolderNew; none of these rows is marked
            // as an ancestor.
            LoadZPListFolderNew(myDataView, tv1);
        }
        /// <summary>
        /// 左边检索知识库文件夹树
        /// </summary>
        private void TreeInformationForZS(int UserID, bool IsCheckBox, string SelectedDept, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {


            // Builds the knowledge folder tree; the root row's Grade is the user's total from
            // KeyZSCount, and codes longer than 8 characters are always left out.
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "select isnull(F6,0) from KeyZSCount where A0188=" + UserID.ToString();
            object obj = da.ExecuteScalar(strSql);
            if (obj == null || Convert.IsDBNull(obj))
            {
                obj = "0";
            }

            // The SQL choice tests user.UserID while the walk below tests the UserID argument;
            // InitpnlLeftForZS passes the same value for both.
            if (user.UserID == -99)//超级用户
            {
                strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,isnull(CVCount,0) Grade from ZPZSInfoFolder where len(bm0000)<=8 " +
                    " union select '0','所有知识','ROOT',1," + obj.ToString() + " order by BM0000";
            }
            else
            {
                // A non-empty assignment string becomes a SQL condition with FolderID renamed to
                // BM0000; otherwise the user sees shared folders and folders they created.
                if (GlobalKnowledge.ZSFolderAssign(user.UserID) != "")
                {
                    strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,isnull(CVCount,0) Grade from ZPZSInfoFolder where len(bm0000)<=8" +
                   " and (" + GlobalKnowledge.ZSFolderAssign(user.UserID).Replace("FolderID", "BM0000") + ")" +
                   " union select '0','所有知识','ROOT',1," + obj.ToString() + " order by BM0000";
                }
                else
                {
                    strSql = "select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,isnull(CVCount,0) Grade from ZPZSInfoFolder where len(bm0000)<=8" +
                    " and (Share=1 or CreUser=" + user.UserID.ToString() + ")" +
                    " union select '0','所有知识','ROOT',1," + obj.ToString() + " order by BM0000";
                }
            }
            string SelectedDept_CODE = "";
            DataRow drNew;
            DataSet MyDeptDs = new DataSet();

            MyDeptDs = da.ExecuteWithQuery(strSql);

            DataColumn dc = new DataColumn("power", Type.GetType("System.String"));
            MyDeptDs.Tables[0].Columns.Add(dc);
            for (int iDept = 0; iDept < MyDeptDs.Tables[0].Rows.Count; iDept++)
            {
                MyDeptDs.Tables[0].Rows[iDept]["power"] = "1";
            }

            MyDeptDs.Tables[0].DefaultView.RowFilter = "ParentCode='ROOT'";
            // Rows[0] reads the table's first row in BM0000 order, which is the root row '0' when
            // no folder code sorts before it.
            SelectedDept_CODE = MyDeptDs.Tables[0].Rows[0]["Dept_Code"].ToString();
            if (SelectedDept_CODE == "")
            {
                return;
            }
            MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";



            DataSet TempDs = null;
            DataSet TempDs1 = new DataSet();
            DataView myDataView = null;
            if (UserID == -99)//超级用户
            {
                myDataView = MyDeptDs.Tables[0].DefaultView;
            }
            else
            {
                TSysUser myTSysUser = new TSysUser(UserID, da.GetConnectString());
                TempDs = new DataSet();
                TempDs = MyDeptDs.Copy();
                DataColumn[] dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs.Tables[0].Rows.Clear();//由于父主键已有重复，从第一个重复位置开始添加所需行
                // The filter string from GetListFolderRight is applied as a RowFilter on top of
                // the SQL restriction above.
                strSql = myTSysUser.GetListFolderRight("");//得到用户的文件夹权限
                MyDeptDs.Tables[0].DefaultView.RowFilter = strSql;
                foreach (DataRowView TempDataRowView in MyDeptDs.Tables[0].DefaultView)
                {
                    drNew = TempDs.Tables[0].NewRow();
                    drNew["DEPT_CODE"] = TempDataRowView["Dept_Code"].ToString();
                    drNew["CONTENT"] = TempDataRowView["Content"].ToString();
                    drNew["PARENTCODE"] = TempDataRowView["ParentCode"].ToString();
                    drNew["endmark"] = TempDataRowView["EndMark"].ToString();
                    drNew["grade"] = TempDataRowView["Grade"].ToString();
                    drNew["power"] = "1";
                    TempDs.Tables[0].Rows.Add(drNew);
                }
                MyDeptDs.Tables[0].DefaultView.RowFilter = "1=1";
                //重新设定主键
                dcs = new DataColumn[1];
                dcs[0] = MyDeptDs.Tables[0].Columns["DEPT_CODE"];
                MyDeptDs.Tables[0].PrimaryKey = dcs;
                dcs = new DataColumn[1];
                dcs[0] = TempDs.Tables[0].Columns["DEPT_CODE"];
                TempDs.Tables[0].PrimaryKey = dcs;
                TempDs1 = TempDs.Copy();
                dcs = new DataColumn[1];
                dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                TempDs1.Tables[0].PrimaryKey = dcs;

                string parCode = "";
                for (int i = 0; i < TempDs.Tables[0].Rows.Count; i++)
                {
                    parCode = TempDs.Tables[0].Rows[i]["PARENTCODE"].ToString();
                    if (parCode.Trim() == "")
                    {
                        parCode = "0";
                    }
                    dcs = new DataColumn[1];
                    dcs[0] = TempDs1.Tables[0].Columns["DEPT_CODE"];
                    TempDs1.Tables[0].PrimaryKey = dcs;
                    // Ancestors are looked up in MyDeptDs, which holds only what the SQL returned;
                    // if a permitted folder's parent was left out there, Find returns null and the
                    // walk throws.
                    while (parCode.ToLower() != "root" && TempDs1.Tables[0].Rows.Find(parCode) == null)
                    {
                        drNew = TempDs1.Tables[0].NewRow();
                        drNew["DEPT_CODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["DEPT_CODE"].ToString();
                        drNew["CONTENT"] = MyDeptDs.Tables[0].Rows.Find(parCode)["CONTENT"].ToString();
                        drNew["PARENTCODE"] = MyDeptDs.Tables[0].Rows.Find(parCode)["PARENTCODE"].ToString();
                        drNew["endmark"] = MyDeptDs.Tables[0].Rows.Find(parCode)["endmark"].ToString();
                        drNew["grade"] = MyDeptDs.Tables[0].Rows.Find(parCode)["grade"].ToString();
                        drNew["power"] = "0";
                        TempDs1.Tables[0].Rows.Add(drNew);
                        //下一行------
                        parCode = drNew["PARENTCODE"].ToString();
                        if (parCode.Trim() == "")
                        {
                            parCode = "0";
                        }
                    }
                }
                myDataView = TempDs1.Tables[0].DefaultView;
                myDataView.Sort = "Dept_Code";
            }
            // The view is sorted by Dept_Code for normal users, in query order for user -99.
            LoadZPZSFolderNew(myDataView, tv1);
        }

    }
}
