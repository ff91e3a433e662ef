/*
 * Builds lists and trees for the UI by running SQL text through LsDataAccess.TDataAccess and
 * copying each row into ListItemClass, Tree or TreeMore objects. The flat-list methods read a log
 * or history table, filtered by an ID or by the current user's UserID, newest ID first;
 * ClearAISearchList deletes the same per-user history. The tree loaders share one pattern: rows
 * come back sorted so that a parent normally precedes its children, a Hashtable maps each code to
 * the node already built, and each row is hung under its parent's node or, when no such node
 * exists yet, added to the caller's top-level list. LoadFuncFrameTree fills the shared dvFun view
 * and funcList before its recursive AddFunc helper reads both.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Text;
using SelsaRio.Entity;
using System.Text.RegularExpressions;
using SelsaRio.Core;
using System.Web.SessionState;
using LsHrBusiness.LsPermission;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// Returns the DocumentMapAllLog rows for ListID, highest ID first, as ListItemClass items
        /// with Text taken from Content and Value from ID. When no row matches, the result is an
        /// empty list. The declared return type is object, so callers receive the
        /// List&lt;ListItemClass&gt; as object.
        /// </summary>
        public object GetDocumentMapLogItem(int ListID)
        {
            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";
            List<ListItemClass> result = new List<ListItemClass>();

            sqlTable = "select ID,Content from DocumentMapAllLog where ListID=" + ListID.ToString() + " order by id desc";
            SqlDataReader dr1 = dbRead.ExecuteReader(sqlTable);
            while (dr1.Read())
            {
                ListItemClass lstItemClass = new ListItemClass();
                lstItemClass.Text = dr1["Content"].ToString();
                lstItemClass.Value = dr1["ID"].ToString();
                result.Add(lstItemClass);
            }
            // The reader is closed before dbRead, and only after every row has been copied into
            // result.
            dr1.Close();

            dbRead.Close();

            return result;
        }
        /// <summary>
        /// Same shape as GetDocumentMapLogItem, but reads DEPTCompanyAllLog filtered by CompanyID:
        /// Text is Content, Value is ID, and the highest ID comes first.
        /// </summary>
        public object GetDeptCompanyMapLogItem(int CompanyID)
        {
            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";
            List<ListItemClass> result = new List<ListItemClass>();

            sqlTable = "select ID,Content from DEPTCompanyAllLog where CompanyID=" + CompanyID.ToString() + " order by id desc";
            SqlDataReader dr1 = dbRead.ExecuteReader(sqlTable);
            while (dr1.Read())
            {
                ListItemClass lstItemClass = new ListItemClass();
                lstItemClass.Text = dr1["Content"].ToString();
                lstItemClass.Value = dr1["ID"].ToString();
                result.Add(lstItemClass);
            }
            dr1.Close();

            dbRead.Close();

            return result;
        }
        /// <summary>
        /// Returns the current user's recent search history for one of six sources chosen by iType.
        /// Type 1 reads KeyAISearch; types 2 to 6 read KeyJK_1 to KeyJK_5 and drop repeated
        /// keyword/flag pairs. Any other iType returns an empty list without running a query.
        /// </summary>
        public object AISearchList(int iType)
        {
            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";
            List<ListItemClass> result = new List<ListItemClass>();

            // Type 1 keeps at most the 20 newest KeyAISearch rows created by this user, with no
            // de-duplication.
            if (iType == 1)
            {
                sqlTable = "select top 20 ID,Content from KeyAISearch where CreUser=" + user.UserID.ToString() + " order by id desc";
                SqlDataReader dr1 = dbRead.ExecuteReader(sqlTable);
                while (dr1.Read())
                {
                    ListItemClass lstItemClass = new ListItemClass();
                    lstItemClass.Text = dr1["Content"].ToString();
                    lstItemClass.Value = dr1["ID"].ToString();
                    result.Add(lstItemClass);
                }
                dr1.Close();

                dbRead.Close();
            }
            else if (iType == 2)
            {
                // strBuild collects a "||Flag KeyWord||" marker for each item already returned, so
                // later rows with the same pair are skipped.
                StringBuilder strBuild = new StringBuilder("");
                // A null Flag is read as 1. The top 20 limit applies before de-duplication, so
                // fewer than 20 items can come back.
                sqlTable = "select top 20 ID,KeyWord,isnull(Flag,1) Flag from KeyJK_1 where A0188=" + user.UserID.ToString() + " order by id desc";
                SqlDataReader dr2 = dbRead.ExecuteReader(sqlTable);
                while (dr2.Read())
                {
                    // Worked example: rows (ID 5, "java", flag 1), (ID 4, "java", flag 1), (ID 3,
                    // "java", flag 2). Row 5 adds "||1java||" and is kept. Row 4 finds that marker
                    // and is skipped. Row 3 builds "||2java||" and is kept. Only the newest ID of
                    // each pair survives, because rows arrive in descending ID order.
                    if (strBuild.ToString().IndexOf("||" + dr2["Flag"].ToString() + dr2["KeyWord"].ToString() + "||") < 0)
                    {
                        strBuild.Append("||" + dr2["Flag"].ToString() + dr2["KeyWord"].ToString() + "||");
                        ListItemClass lstItemClass = new ListItemClass();
                        lstItemClass.Text = dr2["KeyWord"].ToString();
                        lstItemClass.Value = dr2["ID"].ToString();
                        // style carries the flag as an int; int.Parse throws if Flag holds a
                        // non-integer value.
                        lstItemClass.style = int.Parse(dr2["Flag"].ToString());
                        result.Add(lstItemClass);
                    }
                }
                dr2.Close();

                dbRead.Close();
            }
            else if (iType == 3)
            {
                // Same de-duplicating read as type 2, but against KeyJK_2.
                StringBuilder strBuild = new StringBuilder("");
                sqlTable = "select top 20 ID,KeyWord,isnull(Flag,1) Flag from KeyJK_2 where A0188=" + user.UserID.ToString() + " order by id desc";
                SqlDataReader dr3 = dbRead.ExecuteReader(sqlTable);
                while (dr3.Read())
                {
                    if (strBuild.ToString().IndexOf("||" + dr3["Flag"].ToString() + dr3["KeyWord"].ToString() + "||") < 0)
                    {
                        strBuild.Append("||" + dr3["Flag"].ToString() + dr3["KeyWord"].ToString() + "||");
                        ListItemClass lstItemClass = new ListItemClass();
                        lstItemClass.Text = dr3["KeyWord"].ToString();
                        lstItemClass.Value = dr3["ID"].ToString();
                        lstItemClass.style = int.Parse(dr3["Flag"].ToString());
                        result.Add(lstItemClass);
                    }
                }
                dr3.Close();

                dbRead.Close();
            }
            else if (iType == 4)
            {
                // Same de-duplicating read as type 2, but against KeyJK_3.
                StringBuilder strBuild = new StringBuilder("");
                sqlTable = "select top 20 ID,KeyWord,isnull(Flag,1) Flag from KeyJK_3 where A0188=" + user.UserID.ToString() + " order by id desc";
                SqlDataReader dr4 = dbRead.ExecuteReader(sqlTable);
                while (dr4.Read())
                {
                    if (strBuild.ToString().IndexOf("||" + dr4["Flag"].ToString() + dr4["KeyWord"].ToString() + "||") < 0)
                    {
                        strBuild.Append("||" + dr4["Flag"].ToString() + dr4["KeyWord"].ToString() + "||");
                        ListItemClass lstItemClass = new ListItemClass();
                        lstItemClass.Text = dr4["KeyWord"].ToString();
                        lstItemClass.Value = dr4["ID"].ToString();
                        lstItemClass.style = int.Parse(dr4["Flag"].ToString());
                        result.Add(lstItemClass);
                    }
                }
                dr4.Close();

                dbRead.Close();
            }
            else if (iType == 5)
            {
                // Same de-duplicating read as type 2, but against KeyJK_4.
                StringBuilder strBuild = new StringBuilder("");
                sqlTable = "select top 20 ID,KeyWord,isnull(Flag,1) Flag from KeyJK_4 where A0188=" + user.UserID.ToString() + " order by id desc";
                SqlDataReader dr5 = dbRead.ExecuteReader(sqlTable);
                while (dr5.Read())
                {
                    if (strBuild.ToString().IndexOf("||" + dr5["Flag"].ToString() + dr5["KeyWord"].ToString() + "||") < 0)
                    {
                        strBuild.Append("||" + dr5["Flag"].ToString() + dr5["KeyWord"].ToString() + "||");
                        ListItemClass lstItemClass = new ListItemClass();
                        lstItemClass.Text = dr5["KeyWord"].ToString();
                        lstItemClass.Value = dr5["ID"].ToString();
                        lstItemClass.style = int.Parse(dr5["Flag"].ToString());
                        result.Add(lstItemClass);
                    }
                }
                dr5.Close();

                dbRead.Close();
            }
            else if (iType == 6)
            {
                // Same de-duplicating read as type 2, but against KeyJK_5.
                StringBuilder strBuild = new StringBuilder("");
                sqlTable = "select top 20 ID,KeyWord,isnull(Flag,1) Flag from KeyJK_5 where A0188=" + user.UserID.ToString() + " order by id desc";
                SqlDataReader dr6 = dbRead.ExecuteReader(sqlTable);
                while (dr6.Read())
                {
                    if (strBuild.ToString().IndexOf("||" + dr6["Flag"].ToString() + dr6["KeyWord"].ToString() + "||") < 0)
                    {
                        strBuild.Append("||" + dr6["Flag"].ToString() + dr6["KeyWord"].ToString() + "||");
                        ListItemClass lstItemClass = new ListItemClass();
                        lstItemClass.Text = dr6["KeyWord"].ToString();
                        lstItemClass.Value = dr6["ID"].ToString();
                        lstItemClass.style = int.Parse(dr6["Flag"].ToString());
                        result.Add(lstItemClass);
                    }
                }
                dr6.Close();

                dbRead.Close();
            }

            // Reached with an empty list when iType is outside 1 to 6.
            return result;
        }
        /// <summary>
        /// Returns the question-and-answer history for one record, newest ID first. Text is the ask
        /// column, Value is content and Tag is credate as text. iType picks the table and the key
        /// column that iID is matched against: 1 uses KeyAICandidate by ResumeID, 2 uses
        /// KeyAICustomer by CustomerID, and 3 uses KeyAIProject by ProjectID. Any other iType
        /// returns an empty list.
        /// </summary>
        public object AIServiceList(int iType, int iID)
        {
            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";
            List<ListItemClass> result = new List<ListItemClass>();

            if (iType == 1)
            {
                // Candidate history: rows whose ResumeID equals iID.
                sqlTable = "select credate,ask,content from KeyAICandidate where ResumeID=" + iID.ToString() + " order by id desc";
                SqlDataReader dr1 = dbRead.ExecuteReader(sqlTable);
                while (dr1.Read())
                {
                    ListItemClass lstItemClass = new ListItemClass();
                    lstItemClass.Text = dr1["ask"].ToString();
                    lstItemClass.Value = dr1["content"].ToString();
                    lstItemClass.Tag = dr1["credate"].ToString();
                    result.Add(lstItemClass);
                }
                dr1.Close();

                dbRead.Close();
            }
            else if (iType == 2)
            {
                // Customer history: rows whose CustomerID equals iID.
                sqlTable = "select credate,ask,content from KeyAICustomer where CustomerID=" + iID.ToString() + " order by id desc";
                SqlDataReader dr1 = dbRead.ExecuteReader(sqlTable);
                while (dr1.Read())
                {
                    ListItemClass lstItemClass = new ListItemClass();
                    lstItemClass.Text = dr1["ask"].ToString();
                    lstItemClass.Value = dr1["content"].ToString();
                    lstItemClass.Tag = dr1["credate"].ToString();
                    result.Add(lstItemClass);
                }
                dr1.Close();

                dbRead.Close();
            }
            else if (iType == 3)
            {
                // Project history: rows whose ProjectID equals iID.
                sqlTable = "select credate,ask,content from KeyAIProject where ProjectID=" + iID.ToString() + " order by id desc";
                SqlDataReader dr1 = dbRead.ExecuteReader(sqlTable);
                while (dr1.Read())
                {
                    ListItemClass lstItemClass = new ListItemClass();
                    lstItemClass.Text = dr1["ask"].ToString();
                    lstItemClass.Value = dr1["content"].ToString();
                    lstItemClass.Tag = dr1["credate"].ToString();
                    result.Add(lstItemClass);
                }
                dr1.Close();

                dbRead.Close();
            }

            return result;
        }
        /// <summary>
        /// Deletes the current user's search history for one source. Type 1 clears both KeyAISearch
        /// and KeyJK_1; types 2 to 5 clear KeyJK_1 to KeyJK_4 in turn. Other values, including 6,
        /// delete nothing.
        /// </summary>
        public object ClearAISearchList(int iType)
        {
            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";

            if (iType == 1)
            {
                // Both deletes for type 1 run one after the other on the same dbRead, with no
                // transaction around them.
                sqlTable = "delete from KeyAISearch where CreUser=" + user.UserID.ToString();
                dbRead.ExecuteNonQuery(sqlTable);

                sqlTable = "delete from KeyJK_1 where A0188=" + user.UserID.ToString();
                dbRead.ExecuteNonQuery(sqlTable);
            }
            else if (iType == 2)
            {
                sqlTable = "delete from KeyJK_1 where A0188=" + user.UserID.ToString();
                dbRead.ExecuteNonQuery(sqlTable);
            }
            else if (iType == 3)
            {
                sqlTable = "delete from KeyJK_2 where A0188=" + user.UserID.ToString();
                dbRead.ExecuteNonQuery(sqlTable);
            }
            else if (iType == 4)
            {
                sqlTable = "delete from KeyJK_3 where A0188=" + user.UserID.ToString();
                dbRead.ExecuteNonQuery(sqlTable);
            }
            else if (iType == 5)
            {
                sqlTable = "delete from KeyJK_4 where A0188=" + user.UserID.ToString();
                dbRead.ExecuteNonQuery(sqlTable);
            }

            // The same success object is returned whatever iType was and however many rows were
            // deleted.
            return new { result = true, error = "", message = "成功" };
        }
        /// <summary>
        /// Wraps LoadDeptResumeTree: it creates a fresh list, lets that method fill it for
        /// ResumeID, and returns it.
        /// </summary>
        public List<TreeMore> GetDeptResumeTree(int ResumeID)
        {
            List<TreeMore> result = new List<TreeMore>();
            LoadDeptResumeTree(ResumeID, result);
            return result;
        }
        /// <summary>
        /// Wraps LoadTreeFilter for the BM_WorkType code table with the "0006" argument and returns
        /// the filled list.
        /// </summary>
        public List<Tree> GetFunctionTreeFilter()
        {
            List<SelsaRio.Entity.Tree> result = new List<SelsaRio.Entity.Tree>();
            LoadTreeFilter("BM_WorkType", result, "0006");
            return result;
        }
        /// <summary>
        /// Appends the code table strTableName to tv1 as a tree of Tree nodes built from its BM0000
        /// code, MC0000 name and ParentBM parent code. Rows whose parent node has not been built
        /// yet are added at the top level of tv1. For four specific table names it also adds an
        /// extra top-level node with id "9999".
        /// </summary>
        public void LoadTree(string strTableName, List<SelsaRio.Entity.Tree> tv1)
        {
            Hashtable dataHash = new Hashtable();

            // The table name is concatenated into the SQL, so only letters, digits, underscores
            // and dots are accepted; any other name returns with tv1 untouched. Because whitespace
            // fails this test, the Trim calls below never change an accepted name.
            if (!Regex.IsMatch(strTableName, @"^[\w.]+$"))
            {
                return;
            }

            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";
            // These five tables are matched case-insensitively and sorted within each parent by
            // ColOrder, with null ColOrder treated as 999 so those rows sort last.
            if (strTableName.Trim().ToUpper() == "BM_AB" || strTableName.Trim().ToUpper() == "BM_A0203" || strTableName.Trim().ToUpper() == "BM_WORKTYPE" || strTableName.Trim().ToUpper() == "BM_A9901" || strTableName.Trim().ToUpper() == "BM_TITLE")
            {
                // Rows are sorted by parent code, with null treated as '', so root rows normally
                // come first; a child only finds its parent if that parent's row was read earlier.
                sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode from " + strTableName + " where BM0000 is not null order by isnull(parentbm,''),isnull(ColOrder,999)";
            }
            else
            {
                sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode from " + strTableName + " where BM0000 is not null order by isnull(parentbm,'')";
            }
            // The columns are read by position below: 0 is ID, 1 is Caption and 2 is ParentCode.
            DataView view1 = dbRead.ExecuteWithQuery(sqlTable).Tables[0].DefaultView;

            // The starting value of two spaces can never equal a trimmed parent code, so the first
            // row always does a hash lookup.
            string curParentCode = "  ";
            SelsaRio.Entity.Tree ParentNode = null;



            string strTemp;
            SelsaRio.Entity.Tree CurNode;
            string strTmp;
            foreach (DataRowView dataRow in view1)
            {
                strTemp = dataRow[2].ToString().Trim();

                // Rows are grouped by parent code, so the lookup runs only when the parent code
                // changes, and ParentNode is reused for the rest of the group. Example: rows
                // (01,"",A), (02,"",B), (0101,"01",C). Row 01 looks up "", finds nothing and
                // becomes a root. Row 02 reuses the null parent and is also a root. Row 0101
                // changes the parent code to "01", finds node A and becomes A's child.
                if (curParentCode != strTemp)
                {
                    if (dataHash[strTemp] == null)
                    {
                        ParentNode = null;
                    }
                    else
                    {
                        ParentNode = (SelsaRio.Entity.Tree)dataHash[strTemp];
                    }

                    curParentCode = strTemp;
                }
                CurNode = new SelsaRio.Entity.Tree();
                strTmp = dataRow[0].ToString();
                CurNode.id = strTmp;
                CurNode.label = dataRow[1].ToString();
                // parent_id comes from ObjectExtend.TryInt of the parent code string, not from the
                // parent node.
                CurNode.parent_id = ObjectExtend.TryInt(strTemp);

                if (ParentNode == null)
                {
                    // Reached for root rows and for orphans whose parent code has no node yet;
                    // both end up at the top level.
                    tv1.Add(CurNode);
                }
                else
                {
                    if (ParentNode.children == null)
                    {
                        // children stays null on nodes that never receive a child.
                        ParentNode.children = new List<SelsaRio.Entity.Tree>();
                    }
                    ParentNode.children.Add(CurNode);
                }

                // Every node is registered by its untrimmed ID so later rows can attach to it.
                // Hashtable.Add throws on a repeated ID, and nothing in this method catches it.
                dataHash.Add(strTmp, CurNode);
            }

            // The "unfilled industry" node is always added at the top level, as a root.
            if (strTableName == "BM_A0203")
            {
                // ParentNode is set to null here, so the branch below always adds the node at the
                // top level.
                ParentNode = null;
                SelsaRio.Entity.Tree CurNode1 = new SelsaRio.Entity.Tree();
                string strTemp1 = "9999";
                CurNode1.id = strTemp1;
                CurNode1.label = "未填写行业";
                CurNode1.parent_id = 0;

                if (ParentNode == null)
                {
                    tv1.Add(CurNode1);
                }
                else
                {
                    if (ParentNode.children == null)
                    {
                        ParentNode.children = new List<SelsaRio.Entity.Tree>();
                    }
                    ParentNode.children.Add(CurNode1);
                }

                // Registering "9999" throws if the table already produced a node with that ID.
                dataHash.Add(strTemp1, CurNode1);
            }
            // These name checks are exact and case-sensitive, unlike the ToUpper test that chose
            // the query. For example, "bm_worktype" gets the ColOrder sort but not this extra
            // node.
            if (strTableName == "BM_WorkType")
            {
                SelsaRio.Entity.Tree node = new SelsaRio.Entity.Tree();
                string tmp = "9999";
                node.id = tmp;
                node.label = "未填写职能";
                node.parent_id = 0;

                tv1.Add(node);

                dataHash.Add(tmp, node);
            }
            if (strTableName == "BM_A9901")
            {
                SelsaRio.Entity.Tree node = new SelsaRio.Entity.Tree();
                string tmp = "9999";
                node.id = tmp;
                node.label = "未填写标签";
                node.parent_id = 0;

                tv1.Add(node);

                dataHash.Add(tmp, node);
            }
            // BM_DEPT gets the extra "9999" node even though it is not one of the ColOrder-sorted
            // tables.
            if (strTableName == "BM_DEPT")
            {
                SelsaRio.Entity.Tree node = new SelsaRio.Entity.Tree();
                string tmp = "9999";
                node.id = tmp;
                node.label = "未填写部门";
                node.parent_id = 0;

                tv1.Add(node);

                dataHash.Add(tmp, node);
            }
        }
        /// <summary>
        /// Variant of LoadTree that also fills colorder for the five ColOrder tables, keeps only
        /// their codes of at most ten characters, and skips rows that throw instead of aborting the
        /// whole load.
        /// </summary>
        public void LoadTreeForSystem(string strTableName, List<SelsaRio.Entity.Tree> tv1)
        {
            Hashtable dataHash = new Hashtable();

            if (!Regex.IsMatch(strTableName, @"^[\w.]+$"))
            {
                return;
            }

            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";
            if (strTableName.Trim().ToUpper() == "BM_AB" || strTableName.Trim().ToUpper() == "BM_A0203" || strTableName.Trim().ToUpper() == "BM_WORKTYPE" || strTableName.Trim().ToUpper() == "BM_A9901" || strTableName.Trim().ToUpper() == "BM_TITLE")
            {
                // ColOrder is returned as its own column, with null replaced by 999, so the
                // int.Parse below receives a number for null values.
                sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode,isnull(ColOrder,999) ColOrder from " + strTableName + " where BM0000 is not null and LEN(bm0000)<=10 order by isnull(parentbm,''),isnull(ColOrder,999)";
            }
            else
            {
                sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode from " + strTableName + " where BM0000 is not null order by isnull(parentbm,'')";
            }
            DataView view1 = dbRead.ExecuteWithQuery(sqlTable).Tables[0].DefaultView;

            string curParentCode = "  ";
            SelsaRio.Entity.Tree ParentNode = null;



            string strTemp;
            SelsaRio.Entity.Tree CurNode;
            string strTmp;
            foreach (DataRowView dataRow in view1)
            {
                // Any exception in a row is swallowed, and the loop moves on to the next row.
                try
                {
                    strTemp = dataRow[2].ToString().Trim();

                    if (curParentCode != strTemp)
                    {
                        if (dataHash[strTemp] == null)
                        {
                            ParentNode = null;
                        }
                        else
                        {
                            ParentNode = (SelsaRio.Entity.Tree)dataHash[strTemp];
                        }

                        curParentCode = strTemp;
                    }
                    CurNode = new SelsaRio.Entity.Tree();
                    strTmp = dataRow[0].ToString();
                    CurNode.id = strTmp;
                    CurNode.label = dataRow[1].ToString();

                    CurNode.parent_id = ObjectExtend.TryInt(strTemp);
                    // colorder is parsed before the node is attached. A ColOrder value that fails
                    // int.Parse therefore drops the row entirely, and its children later become
                    // top-level nodes.
                    if (strTableName.Trim().ToUpper() == "BM_AB" || strTableName.Trim().ToUpper() == "BM_A0203" || strTableName.Trim().ToUpper() == "BM_WORKTYPE" || strTableName.Trim().ToUpper() == "BM_A9901" || strTableName.Trim().ToUpper() == "BM_TITLE")
                    {
                        CurNode.colorder = int.Parse(dataRow["ColOrder"].ToString());
                    }

                    if (ParentNode == null)
                    {
                        tv1.Add(CurNode);
                    }
                    else
                    {
                        if (ParentNode.children == null)
                        {
                            ParentNode.children = new List<SelsaRio.Entity.Tree>();
                        }
                        ParentNode.children.Add(CurNode);
                    }

                    // A repeated ID throws here after the node has already been attached. The
                    // catch swallows it, so the node stays in the tree while the hash keeps the
                    // earlier node with that ID.
                    dataHash.Add(strTmp, CurNode);
                }
                catch (Exception e)
                {

                }
            }

            // The extra "9999" nodes follow the same exact-name rules as in LoadTree. They sit
            // outside the try, so a clash with an existing "9999" ID still throws.
            if (strTableName == "BM_A0203")
            {
                ParentNode = null;
                SelsaRio.Entity.Tree CurNode1 = new SelsaRio.Entity.Tree();
                string strTemp1 = "9999";
                CurNode1.id = strTemp1;
                CurNode1.label = "未填写行业";
                CurNode1.parent_id = 0;

                if (ParentNode == null)
                {
                    tv1.Add(CurNode1);
                }
                else
                {
                    if (ParentNode.children == null)
                    {
                        ParentNode.children = new List<SelsaRio.Entity.Tree>();
                    }
                    ParentNode.children.Add(CurNode1);
                }

                dataHash.Add(strTemp1, CurNode1);
            }
            if (strTableName == "BM_WorkType")
            {
                SelsaRio.Entity.Tree node = new SelsaRio.Entity.Tree();
                string tmp = "9999";
                node.id = tmp;
                node.label = "未填写职能";
                node.parent_id = 0;

                tv1.Add(node);

                dataHash.Add(tmp, node);
            }
            if (strTableName == "BM_A9901")
            {
                SelsaRio.Entity.Tree node = new SelsaRio.Entity.Tree();
                string tmp = "9999";
                node.id = tmp;
                node.label = "未填写标签";
                node.parent_id = 0;

                tv1.Add(node);

                dataHash.Add(tmp, node);
            }
            if (strTableName == "BM_DEPT")
            {
                SelsaRio.Entity.Tree node = new SelsaRio.Entity.Tree();
                string tmp = "9999";
                node.id = tmp;
                node.label = "未填写部门";
                node.parent_id = 0;

                tv1.Add(node);

                dataHash.Add(tmp, node);
            }
        }
        /// <summary>
        /// Convenience overload: builds a new list, fills it through the two-argument
        /// LoadFuncFrameTree and returns it.
        /// </summary>
        public List<Tree> LoadFuncFrameTree(int CurrentRole)
        {
            List<SelsaRio.Entity.Tree> result = new List<SelsaRio.Entity.Tree>();
            LoadFuncFrameTree(CurrentRole, result);
            return result;
        }
        /// <summary>
        /// Builds a permission tree for CurrentRole. It adds one head node to tv1, one child per
        /// listed module, and below each module the function rows whose func_parent links them to
        /// it, recursively. count is set to 3 on functions the role holds, and on nodes with such a
        /// direct child; otherwise it is 5.
        /// </summary>
        public void LoadFuncFrameTree(int CurrentRole, List<SelsaRio.Entity.Tree> tv1)
        {
            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            string sqlTable = "";

            // Only the listed codes and their prefixed descendants are loaded; functions outside
            // this set never appear, even when their parent does.
            sqlTable = "select func_code,moduleid,func_name ,func_parent from ySysFuncframe where Func_Code in ('0301','0001','0002','0004','1901','1105','1120','2401','2501','2502','2601','2310','0401','1220','1222','1224','1226','1228','1230','1232','1250','1280') or Func_Code like '1220%' or Func_Code like '1222%' or Func_Code like '1224%' or Func_Code like '1226%' or Func_Code like '1228%' or Func_Code like '1230%' or Func_Code like '1232%' or Func_Code like '1280%' or Func_Code like '000102%' or Func_Code like '000103%' or Func_Code like '000202%' or Func_Code like '000206%' or Func_Code like '000401%' or Func_Code like '190102%' or Func_Code like '030101%' or Func_Code like '110502%' or Func_Code like '110503%' or Func_Code like '110505%' or Func_Code like '112002%' or Func_Code like '112003%' or Func_Code like '112006%' or Func_Code like '2401%' or Func_Code like '25%' or Func_Code like '26%' or Func_Code like '2310%' or Func_Code like '040101%'";
            // dvFun is a shared view that AddFunc filters repeatedly, so it must be filled before
            // any AddFunc call.
            dvFun = dbRead.ExecuteWithQuery(sqlTable).Tables[0].DefaultView;

            // The head node has an empty id, count 2, companyid 1 and the bossname marker used on
            // every node this method builds.
            SelsaRio.Entity.Tree head = new SelsaRio.Entity.Tree();
            string tmpTag = "";
            head.id = tmpTag;
            head.label = "功能权限";
            head.parent_id = 0;
            head.count = 2;
            head.companyid = 1;
            head.bossname = "loadfuncframe";
            head.children = new List<SelsaRio.Entity.Tree>();
            tv1.Add(head);

            // Module rows become the second level, and their moduleId is matched against
            // func_parent in dvFun.
            sqlTable = "select moduleId,moduleName from ySysmoduleinfo where ModuleID in ('00','03','11','19','24','25','26','23','04','12')";
            SqlDataReader Dr = dbRead.ExecuteReader(sqlTable);

            LsHrBusiness.LsPermission.Role role = new LsHrBusiness.LsPermission.Role();
            role.RoleID = Convert.ToInt32(CurrentRole);
            // funcList holds the role's granted functions. AddFunc reads it, so it has to be
            // loaded before the module loop starts.
            funcList = role.GetFunctionPermission(role.RoleID);

            if (Dr != null)
            {
                while (Dr.Read())
                {
                    SelsaRio.Entity.Tree tv = new SelsaRio.Entity.Tree();
                    tv.label = Dr["moduleName"].ToString();
                    tv.id = Dr["moduleId"].ToString();
                    tv.count = 5;
                    tv.count = 5;
                    tv.companyid = 1;
                    tv.bossname = "loadfuncframe";

                    head.children.Add(tv);
                    // AddFunc hangs the functions under each module node immediately after that
                    // node is added.
                    AddFunc(tv.id.ToString(), tv);
                }
                Dr.Close();
            }

            dbRead.Close();
        }

        /// <summary>
        /// Adds to ANode every dvFun row whose func_parent equals FuncCode, then recurses into each
        /// added node. The recursion stops at codes with no children; function data that forms a
        /// parent cycle would make it recurse without end.
        /// </summary>
        private void AddFunc(string FuncCode, SelsaRio.Entity.Tree ANode)
        {
            // RowFilter changes the shared dvFun, and every recursive call changes it again.
            dvFun.RowFilter = "func_parent = '" + FuncCode + "'";
            if (dvFun.Count > 0)
            {
                if (ANode.children == null) { ANode.children = new List<SelsaRio.Entity.Tree>(); }

                var nodes = ANode.children;

                // All children are copied into nodes before any recursion, because recursing
                // inside this foreach would reset the filter on the view being enumerated.
                foreach (DataRowView row in dvFun)
                {
                    string id1 = row["func_code"].ToString().Trim();
                    string label1 = row["func_name"].ToString().Trim();

                    SelsaRio.Entity.Tree node1 = new SelsaRio.Entity.Tree();

                    // A granted function gets count 3 and also raises its direct parent to 3.
                    // Ungranted ones get 5, and grandparents are not updated by this step.
                    if (funcList.IndexOf(id1) >= 0)
                    {
                        node1.count = 3;
                        node1.count = 3;
                        ANode.count = 3;
                        ANode.count = 3;
                    }
                    else
                    {
                        node1.count = 5;
                        node1.count = 5;
                    }

                    node1.id = id1;
                    node1.label = label1;
                    node1.companyid = 1;
                    node1.bossname = "loadfuncframe";


                    nodes.Add(node1);
                }

                // Recursion runs over ANode.children by index, after the filtered rows have been
                // consumed.
                for (int i = 0; i < nodes.Count; i++)
                {
                    SelsaRio.Entity.Tree node = nodes[i];
                    AddFunc(node.id.ToString(), node);
                }
            }
        }



        /// <summary>
        /// Appends to tv1 the department tree of one company from BM_DEPTCompanyAll as TreeMore
        /// nodes carrying the row id, resume count, boss, remark, tags and titles. The same
        /// parent-grouping logic as LoadTree is used, and rows that throw are skipped.
        /// </summary>
        public void LoadDeptCompanyTree(int CompanyID, List<SelsaRio.Entity.TreeMore> tv1)
        {
            Hashtable dataHash = new Hashtable();

            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            // Sorting by code length, then ColOrder with null as 999, puts a parent first whenever
            // its code is shorter than its children's codes.
            string sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,id id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles from BM_DEPTCompanyAll where CompanyID=" + CompanyID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
            // When GetFrameworkRightFlagParam returns "1" and UserID is not -99, only rows with no
            // CreUser, rows created by the user, or rows created by A01 people matching
            // TWebUser.GetTableFilter are loaded.
            if (GlobalView.GetFrameworkRightFlagParam() == "1" && user.UserID != -99) { sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,id id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles from BM_DEPTCompanyAll where CompanyID=" + CompanyID.ToString() + " and (CreUser is null or CreUser=" + user.UserID.ToString() + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) order by len(BM0000),isnull(ColOrder,999)"; }
            DataView view1 = dbRead.ExecuteWithQuery(sqlTable).Tables[0].DefaultView;

            string curParentCode = "  ";
            SelsaRio.Entity.TreeMore ParentNode = null;



            string strTemp;
            SelsaRio.Entity.TreeMore CurNode;
            string strTmp;
            foreach (DataRowView dataRow in view1)
            {
                try
                {
                    // As in LoadTree, the parent node is looked up only when the parent code
                    // changes between rows.
                    strTemp = dataRow[2].ToString().Trim();

                    if (curParentCode != strTemp)
                    {
                        if (dataHash[strTemp] == null)
                        {
                            ParentNode = null;
                        }
                        else
                        {
                            ParentNode = (SelsaRio.Entity.TreeMore)dataHash[strTemp];
                        }

                        curParentCode = strTemp;
                    }
                    CurNode = new SelsaRio.Entity.TreeMore();
                    // IDENTITY, resumecnt and bossid are parsed before the node is attached, so a
                    // value that fails int.Parse drops the row.
                    CurNode.IDENTITY = int.Parse(dataRow["id1"].ToString());
                    strTmp = dataRow[0].ToString();
                    CurNode.id = strTmp;
                    CurNode.label = dataRow[1].ToString();
                    CurNode.parent_id = ObjectExtend.TryInt(strTemp);
                    CurNode.companyid = CompanyID;
                    CurNode.resumecnt = int.Parse(dataRow["ResumeCnt"].ToString());
                    CurNode.bossname = dataRow["BossName"].ToString();
                    CurNode.bossid = int.Parse(dataRow["BossID"].ToString());
                    CurNode.note = dataRow["Remark"].ToString();
                    // Comma-separated Tags and Titles are switched to semicolons before
                    // GlobalCandidate.GetTagsList; Titles goes into exclude. Empty strings leave
                    // both fields untouched.
                    if (dataRow["Tags"].ToString() != "") { CurNode.tags = GlobalCandidate.GetTagsList(dataRow["Tags"].ToString().Replace(",", ";")); }
                    if (dataRow["Titles"].ToString() != "") { CurNode.exclude = GlobalCandidate.GetTagsList(dataRow["Titles"].ToString().Replace(",", ";")); }

                    if (ParentNode == null)
                    {
                        tv1.Add(CurNode);
                    }
                    else
                    {
                        if (ParentNode.children == null)
                        {
                            ParentNode.children = new List<SelsaRio.Entity.TreeMore>();
                        }
                        ParentNode.children.Add(CurNode);
                    }

                    // A repeated code throws here after attachment; the catch leaves the node in
                    // the tree while the hash keeps the first node.
                    dataHash.Add(strTmp, CurNode);
                }
                catch (Exception e)
                {

                }
            }
        }
        /// <summary>
        /// Project counterpart of LoadDeptCompanyTree: it reads BM_DEPTProjectAll for ProjectID,
        /// also fills highflag and expanded, and does not apply the CreUser filter.
        /// </summary>
        public void LoadDeptProjectTree(int ProjectID, List<SelsaRio.Entity.TreeMore> tv1)
        {
            Hashtable dataHash = new Hashtable();

            LsDataAccess.TDataAccess dbRead = new LsDataAccess.TDataAccess();
            // Sorting is by code length and then by code; null HighFlag becomes 0 and null
            // expanded becomes 1 before parsing.
            string sqlTable = "select rtrim(ltrim(BM0000)) ID,rtrim(ltrim(MC0000)) Caption ,rtrim(ltrim(ParentBM)) ParentCode,isnull(ResumeCnt,0) ResumeCnt,isnull(BossName,'') BossName,isnull(BossID,0) BossID,id id1,isnull(Remark,'') Remark,isnull(Tags,'') Tags,isnull(Titles,'') Titles,isnull(HighFlag,0) HighFlag,isnull(expanded,1) expanded from BM_DEPTProjectAll where ProjectID=" + ProjectID.ToString() + " order by len(BM0000),BM0000";
            DataView view1 = dbRead.ExecuteWithQuery(sqlTable).Tables[0].DefaultView;

            string curParentCode = "  ";
            SelsaRio.Entity.TreeMore ParentNode = null;



            string strTemp;
            SelsaRio.Entity.TreeMore CurNode;
            string strTmp;
            foreach (DataRowView dataRow in view1)
            {
                try
                {
                    strTemp = dataRow[2].ToString().Trim();

                    if (curParentCode != strTemp)
                    {
                        if (dataHash[strTemp] == null)
                        {
                            ParentNode = null;
                        }
                        else
                        {
                            ParentNode = (SelsaRio.Entity.TreeMore)dataHash[strTemp];
                        }

                        curParentCode = strTemp;
                    }
                    CurNode = new SelsaRio.Entity.TreeMore();
                    CurNode.IDENTITY = int.Parse(dataRow["id1"].ToString());
                    strTmp = dataRow[0].ToString();
                    CurNode.id = strTmp;
                    CurNode.label = dataRow[1].ToString();
                    CurNode.parent_id = ObjectExtend.TryInt(strTemp);
                    // companyid carries the ProjectID in this tree.
                    CurNode.companyid = ProjectID;
                    CurNode.resumecnt = int.Parse(dataRow["ResumeCnt"].ToString());
                    CurNode.bossname = dataRow["BossName"].ToString();
                    CurNode.bossid = int.Parse(dataRow["BossID"].ToString());
                    // genderText receives the same BossName value as bossname.
                    CurNode.genderText = dataRow["BossName"].ToString();
                    CurNode.highflag = int.Parse(dataRow["HighFlag"].ToString());
                    CurNode.note = dataRow["Remark"].ToString();
                    // expanded is parsed before the node is attached, like the other int fields,
                    // so a parse failure drops the whole row.
                    CurNode.expanded = int.Parse(dataRow["expanded"].ToString());
                    if (dataRow["Tags"].ToString() != "") { CurNode.tags = GlobalCandidate.GetTagsList(dataRow["Tags"].ToString().Replace(",", ";")); }
                    if (dataRow["Titles"].ToString() != "") { CurNode.exclude = GlobalCandidate.GetTagsList(dataRow["Titles"].ToString().Replace(",", ";")); }

                    if (ParentNode == null)
                    {
                        tv1.Add(CurNode);
                    }
                    else
                    {
                        if (ParentNode.children == null)
                        {
                            ParentNode.children = new List<SelsaRio.Entity.TreeMore>();
                        }
                        ParentNode.children.Add(CurNode);
                    }

                    dataHash.Add(strTmp, CurNode);
                }
                catch (Exception e)
                {

                }
            }
        }


    }
}
