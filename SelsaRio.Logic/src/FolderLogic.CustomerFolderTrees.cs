/*
 * Builds in-memory folder trees from SQL Server folder tables and appends their top-level nodes to
 * the caller's list, one loader method per folder kind. Each loader fetches rows, pairs a
 * parent-code column with an ID, and stitches the rows into Folder objects through a per-call
 * Hashtable from ID to Folder. Some loaders filter rows by the current user or by a filter string
 * from GlobalView. Others create default top-level folders when the user has none. The variant
 * named LoadTreeForKeyCustomerFolder20180318 also adds any missing ancestor rows, so every
 * permitted folder stays reachable from its root.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    public partial class FolderLogic : BaseLogic
    {
        //获取公司SC文件夹
        public void LoadTreeForCompanySCFolder(string strTableName, List<Folder> tv1)
        {
            // Maps each folder ID already built to its Folder. A parent found here gets the row as
            // a child; otherwise the row becomes a top-level entry in tv1.
            Hashtable tvhash = new Hashtable();

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // The query keeps folders the user created, folders with SEveryone = 1, and folders
            // whose SPeople list contains the user ID. The LIKE test puts a comma in front of
            // SPeople, so "3,7," becomes ",3,7," and matches '%,7,%'; an entry with no trailing
            // comma after the last ID does not match it. Ordering by len(BM0000) returns shorter
            // codes first, so a parent is in tvhash before its children are read.
            string strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from " + strTableName
                + " where CreUser=" + user.UserID.ToString() + " or isnull(SEveryone,0)=1 or (','+isnull(SPeople,'')) like '%," + user.UserID.ToString() + ",%' order by len(BM0000),isnull(ColOrder,999)";
            DataView dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;

            // Holds the previous row's parent code so that consecutive siblings skip the Hashtable
            // lookup. The parent code is trimmed and can never equal two spaces, so the first row
            // always does a lookup.
            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                // Column 2 is ParentCode. A blank or unknown parent code finds nothing in tvhash,
                // and the row goes to the top level.
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                // The query wraps these columns in isnull, so they are never NULL. A non-numeric
                // value would still make int.Parse throw.
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                tv.label = dv["Caption"].ToString();

                // Each non-empty token of the comma list becomes a ("people", id) share entry. The
                // token is stored without trimming, and the empty piece that Split returns after a
                // trailing comma is skipped.
                if (dv["SPeople"].ToString().Trim() != "")
                {
                    foreach (string ss in dv["SPeople"].ToString().Trim().Split(','))
                    {
                        if (ss.Trim() == "") continue;
                        tv.share.Add(new Pair<string, string>("people", ss));
                    }
                }
                if (dv["STeam"].ToString().Trim() != "")
                {
                    foreach (string ss in dv["STeam"].ToString().Trim().Split(','))
                    {
                        if (ss.Trim() == "") continue;
                        tv.share.Add(new Pair<string, string>("team", ss));
                    }
                }
                // An everyone-share is a single On entry rather than a Pair, and it is added only
                // when SEveryone reads exactly "1".
                if (dv["SEveryone"].ToString() == "1")
                {
                    tv.share.Add(new On<string>("everyone"));
                }
                // Only the creator's ID comes from the row. The name fields are left empty.
                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                // When tvc is null the row's parent was not loaded earlier, either because it is
                // missing or because the filter excluded it, so the folder becomes a root.
                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                // Hashtable.Add throws on a repeated key, so two rows whose ID is the same after
                // space removal end the load with an exception.
                tvhash.Add(id, tv);

            }
        }
        //获取客户SC文件夹
        public void LoadTreeForKeyCustomerFolder(string strTableName, List<Folder> tv1)
        {
            // Builds the customer folder tree from KeyCustomerFolder. It differs from the company
            // SC loader only in how rows are filtered, and it records no share entries.
            Hashtable tvhash = new Hashtable();

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            // User ID -99 gets every row. Otherwise, a non-empty string from
            // GlobalView.CustomerFolderAssign is used as the WHERE clause, and failing that, only
            // shared folders or the user's own folders are returned.
            if (user.UserID == -99)
            {
                strsql = @" select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from KeyCustomerFolder order by len(BM0000),isnull(ColOrder,999),id ";
            }
            else if (GlobalView.CustomerFolderAssign(user.UserID) != "")
            {
                // The assignment string is spliced into the WHERE clause with "FolderID" rewritten
                // to BM0000. It therefore has to be a valid SQL predicate over this table's
                // columns.
                strsql = @"select  replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from KeyCustomerFolder where " + GlobalView.CustomerFolderAssign(user.UserID).Replace("FolderID", "BM0000") + " order by len(BM0000),isnull(ColOrder,999),id ";
            }
            else
            {
                strsql = @"select  replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from KeyCustomerFolder where Share=1 or CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999),id ";
            }

            // Whichever query was chosen, the rows come back ordered by code length and then
            // ColOrder, which the parent lookup below depends on.
            DataView dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;

            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                tv.label = dv["Caption"].ToString();

                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                tvhash.Add(id, tv);

            }
        }
        
       //获取客户SC文件夹
        
        public void LoadTreeForKeyCustomerFolder20180318(string strTableName, List<Folder> tv1)
        {
            // Builds the customer folder tree through row filtering in DataTables rather than SQL
            // predicates. Folders the user may not open are still added, with power "0", when they
            // are ancestors of a folder the user may open.
            Hashtable tvhash = new Hashtable();
            
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            
            // The union adds a synthetic row with code '0', parent 'ROOT' and CreUser -99, so the
            // result always has at least one row. Ordering by BM0000 is a string sort, so a code
            // such as "0001" comes before "00010001".
            strsql = @"select BM0000 Dept_Code,MC0000 Content,ParentBM ParentCode,1 EndMark,1 Grade,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from keycustomerfolder  union select '0','所有客户','ROOT',1,1,0,999,-99  order by BM0000";

            string strDept = "";

            DataRow dr;


            DataSet dstemp = new DataSet();
            dstemp = da.ExecuteWithQuery(strsql);
            // Every fetched row starts with power "1". Later, ancestor rows copied in only to
            // complete the chain get power "0".
            DataColumn dc2 = new DataColumn("power", System.Type.GetType("System.String"));
            dstemp.Tables[0].Columns.Add(dc2);
            for (int i = 0; i < dstemp.Tables[0].Rows.Count; i++)
            {
                dstemp.Tables[0].Rows[i]["power"] = "1";

            }
            dstemp.Tables[0].DefaultView.RowFilter = "ParentCode='ROOT'";
            // Reads Dept_Code from the table's first row. The method returns without adding
            // anything when that code is empty.
            strDept = dstemp.Tables[0].Rows[0]["Dept_Code"].ToString();

            if (strDept == "")
            {
                return;
            }

            dstemp.Tables[0].DefaultView.RowFilter = "1=1";
            DataSet dsPrivlidge2 = null;
            DataSet dsDept = new DataSet();
            DataView dv1;
            // User ID -99 uses the whole fetched table as it is. Any other user gets only the rows
            // that pass the filter from GetCustomerFolderRight, plus their ancestors.
            if (user.UserID == -99)
            {
                dv1 = dstemp.Tables[0].DefaultView;
            }
            else
            {
                LsHrBusiness.LsPublic.TSysUser sysUser1 = new LsHrBusiness.LsPublic.TSysUser(user.UserID, da.GetConnectString());

                // Copy and then Rows.Clear leave an empty table with the same columns, including
                // power, to collect the permitted rows.
                dsPrivlidge2 = new DataSet();
                dsPrivlidge2 = dstemp.Copy();
                DataColumn[] dcp = new DataColumn[1];
                // DataColumnCollection lookups ignore case when there is no exact match, so
                // "DEPT_CODE" resolves to the Dept_Code column.
                dcp[0] = dsPrivlidge2.Tables[0].Columns["DEPT_CODE"];
                dsPrivlidge2.Tables[0].PrimaryKey = dcp;
                dsPrivlidge2.Tables[0].Rows.Clear();

                // The string returned for the user is applied as a DataView RowFilter expression,
                // so it must use DataView expression syntax and this table's column names.
                dstemp.Tables[0].DefaultView.RowFilter = sysUser1.GetCustomerFolderRight("");

                foreach (DataRowView drv in (dstemp.Tables[0].DefaultView))
                {
                    dr = dsPrivlidge2.Tables[0].NewRow();
                    dr["DEPT_CODE"] = drv["Dept_Code"].ToString();
                    dr["CONTENT"] = drv["Content"].ToString();
                    dr["PARENTCODE"] = drv["ParentCode"].ToString();
                    dr["endmark"] = drv["EndMark"].ToString();
                    dr["grade"] = drv["Grade"].ToString();
                    dr["power"] = "1";
                    dr["CVCount"] = drv["CVCount"].ToString();
                    dr["ColOrder"] = drv["ColOrder"].ToString();
                    dr["CreUser"] = drv["CreUser"].ToString();

                    dsPrivlidge2.Tables[0].Rows.Add(dr);

                }

                // Clearing the filter lets Rows.Find below reach every fetched row, which the
                // ancestor walk needs.
                dstemp.Tables[0].DefaultView.RowFilter = "1=1";

                // Giving dstemp a primary key on the code column enables Rows.Find, which the
                // ancestor walk uses to copy parent rows.
                dcp = new DataColumn[1];
                dcp[0] = dstemp.Tables[0].Columns["DEPT_CODE"];
                dstemp.Tables[0].PrimaryKey = dcp;

                dcp = new DataColumn[1];
                dcp[0] = dsPrivlidge2.Tables[0].Columns["DEPT_CODE"];
                dsPrivlidge2.Tables[0].PrimaryKey = dcp;

                //检查是否有上级,没有则自动插入
                dsDept = dsPrivlidge2.Copy();
                dcp = new DataColumn[1];
                dcp[0] = dsDept.Tables[0].Columns["DEPT_CODE"];
                dsDept.Tables[0].PrimaryKey = dcp;


                string strPR = "";
                // Only rows the filter kept are iterated. For each one the while loop climbs the
                // whole parent chain, so the ancestors it inserts do not need their own pass.
                for (int i = 0; i < dsPrivlidge2.Tables[0].Rows.Count; i++)
                {
                    strPR = dsPrivlidge2.Tables[0].Rows[i]["PARENTCODE"].ToString();
                    // An empty parent code is treated as the synthetic root '0'. The walk then
                    // copies that row in when it is absent.
                    if (strPR.Trim() == "")
                    {
                        strPR = "0";
                    }
                    dcp = new DataColumn[1];
                    dcp[0] = dsDept.Tables[0].Columns["DEPT_CODE"];
                    dsDept.Tables[0].PrimaryKey = dcp;

                    // The walk stops at the ROOT marker, compared without regard to case, or at
                    // the first ancestor already in dsDept. For example, with permitted row
                    // 00010002, parent 0001 and root 0, the walk inserts 0001 and then 0 (reached
                    // through 0001's empty or '0' parent) and stops at ROOT.
                    while (strPR.ToLower() != "root" && dsDept.Tables[0].Rows.Find(strPR) == null)
                    {
                        dr = dsDept.Tables[0].NewRow();
                        // Rows.Find returns null for a parent code missing from dstemp, and
                        // indexing that null result throws.
                        dr["DEPT_CODE"] = dstemp.Tables[0].Rows.Find(strPR)["DEPT_CODE"].ToString();
                        dr["CONTENT"] = dstemp.Tables[0].Rows.Find(strPR)["CONTENT"].ToString();
                        dr["PARENTCODE"] = dstemp.Tables[0].Rows.Find(strPR)["PARENTCODE"].ToString();
                        dr["endmark"] = dstemp.Tables[0].Rows.Find(strPR)["endmark"].ToString();
                        dr["grade"] = dstemp.Tables[0].Rows.Find(strPR)["grade"].ToString();
                        // A power of "0" marks the row as an ancestor added only for navigation.
                        dr["power"] = "0";
                        dr["CVCount"] = dstemp.Tables[0].Rows.Find(strPR)["CVCount"].ToString();
                        dr["ColOrder"] = dstemp.Tables[0].Rows.Find(strPR)["ColOrder"].ToString();
                        dr["CreUser"] = dstemp.Tables[0].Rows.Find(strPR)["CreUser"].ToString();
                        dsDept.Tables[0].Rows.Add(dr);
                        // Moves up one level. A blank parent again maps to '0' so the loop can end
                        // at the synthetic root.
                        strPR = dr["PARENTCODE"].ToString();
                        if (strPR.Trim() == "")
                        {
                            strPR = "0";
                        }


                    }
                    

                   
                }
                
                // Sorting by code puts each parent ahead of its descendants, because a parent's
                // code is a prefix of theirs.
                dv1 = dsDept.Tables[0].DefaultView;
                dv1.Sort = "Dept_Code";
            }


            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                // The raw ParentCode is used here, so rows with an empty parent become top-level
                // siblings of the '0' row rather than its children. Codes in this method are not
                // stripped of spaces.
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                // This query names its caption column Content, not Caption.
                tv.label = dv["Content"].ToString();

                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                tvhash.Add(id, tv);

            }
        }
        

        //获取公司主档文件夹
        public void LoadTreeForKeyCompanyFolder(string strTableName, List<Folder> tv1)
        {
            // Builds the company folder tree from KeyCompanyFolder, choosing rows the same three
            // ways as the key-customer loader.
            Hashtable tvhash = new Hashtable();

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            // User ID -99 gets all rows. A non-empty GlobalView.CompanyFolderAssign string becomes
            // the WHERE clause with FolderID renamed to BM0000. Otherwise only shared folders or
            // the user's own folders are returned.
            if (user.UserID == -99)
            {
                strsql = @" select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from KeyCompanyFolder order by len(BM0000),isnull(ColOrder,999),id ";
            }
            else if (GlobalView.CompanyFolderAssign(user.UserID) != "")
            {
                strsql = @"select  replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from KeyCompanyFolder where " + GlobalView.CompanyFolderAssign(user.UserID).Replace("FolderID", "BM0000") + " order by len(BM0000),isnull(ColOrder,999),id ";
            }
            else
            {
                strsql = @"select  replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from KeyCompanyFolder where Share=1 or CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999),id ";
            }

            DataView dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;

            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                tv.label = dv["Caption"].ToString();

                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                tvhash.Add(id, tv);

            }
        }
        //获取客户联系文件夹
        public void LoadTreeForCustomerFolder(string strTableName, List<Folder> tv1)
        {
            // Loads only the folders the current user created. When there are none, it seeds three
            // default top-level folders for the user and reads the table again.
            Hashtable tvhash = new Hashtable();

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from " + strTableName
                + " where CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
            DataView dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
            // The seeding runs only when the user owns no rows at all in this table.
            if (dv1.Count == 0)
            {
                try
                {
                    // "len('')+4" is 4, so this is the highest four-character code, meaning a
                    // top-level code, held by any user in the table, not just the current one.
                    strsql = @"select max(BM0000) from " + strTableName + " where BM0000 like '%' and len(BM0000)=len('')+4";
                    object obj = da.ExecuteScalar(strsql);

                    // These defaults apply when the table has no four-character code yet, in which
                    // case MAX returns DBNull.
                    string sBM = "0001";
                    string sBM1 = "0002";
                    string sBM2 = "0003";

                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string s1 = obj.ToString();
                        // Putting "1" in front keeps the leading zeros. For example, "0007"
                        // becomes 10007, plus 1 gives 10008, and Substring(1,4) gives "0008". A
                        // last code of "9999" gives 20000 and wraps to "0000".
                        sBM = Convert.ToString(int.Parse("1" + s1.Substring((s1.Length - 4), 4)) + 1).Substring(1, 4);
                        sBM1 = Convert.ToString(int.Parse("1" + s1.Substring((s1.Length - 4), 4)) + 2).Substring(1, 4);
                        sBM2 = Convert.ToString(int.Parse("1" + s1.Substring((s1.Length - 4), 4)) + 3).Substring(1, 4);
                    }

                    // The three INSERT statements are sent as one batch. Each creates a top-level
                    // folder (empty ParentBM) owned by the user, with Share 0.
                    strsql = @" insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + sBM + "','潜在客户','',1," + user.UserID.ToString() + ",0)"
                        + @" insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + sBM1 + "','目标公司','',1," + user.UserID.ToString() + ",0)"
                        + @" insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + sBM2 + "','近期联系客户','',1," + user.UserID.ToString() + ",0)";
                    // The table is read again only when ExecuteNonQuery reports success. Otherwise
                    // dv1 stays empty and tv1 gets nothing.
                    if (da.ExecuteNonQuery(strsql))
                    {
                        strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from " + strTableName
                                + " where CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
                        dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                    }
                }
                catch (Exception)
                {
                }
            }
            // An exception during seeding is discarded, and the loop below then runs over whatever
            // dv1 holds, possibly no rows.
            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                tv.label = dv["Caption"].ToString();

                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                tvhash.Add(id, tv);


            }
        }
        //获取邮件SC文件夹
        public void LoadTreeForEMailSCFolder(string strTableName, List<Folder> tv1)
        {
            // Works like the customer contact loader, but seeds a single default top-level folder
            // when the user has none.
            Hashtable tvhash = new Hashtable();


            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from " + strTableName
                + " where CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
            DataView dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
            // A user with no rows in this table gets one new top-level folder, with its code taken
            // from the table-wide maximum four-character code.
            if (dv1.Count == 0)
            {
                try
                {
                    strsql = @"select max(BM0000) from " + strTableName + " where BM0000 like '%' and len(BM0000)=len('')+4";
                    object obj = da.ExecuteScalar(strsql);
                    string sBM = "0001";

                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string s1 = obj.ToString();
                        // For example, a last code of "0012" gives 10012 + 1 = 10013, so the new
                        // code is "0013".
                        sBM = Convert.ToString(int.Parse("1" + s1.Substring((s1.Length - 4), 4)) + 1).Substring(1, 4);
                    }

                    strsql = @" insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + sBM + "','重要邮件','',1," + user.UserID.ToString() + ",0)";
                    if (da.ExecuteNonQuery(strsql))
                    {
                        strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from " + strTableName
                                + " where CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
                        dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                    }
                }
                catch (Exception)
                {
                }
            }

            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                tv.label = dv["Caption"].ToString();
                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                tvhash.Add(id, tv);


            }
        }

        /// <summary>
        /// Builds the list folder tree. The first query always reads ZPListInfoFolder, while the
        /// seeding and the re-read use strTableName and keep only rows the user created.
        /// </summary>
        public void LoadTreeForListFolder(string strTableName, List<Folder> tv1)
        {
            Hashtable tvhash = new Hashtable();

            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strsql = "";
            // User ID -99 sees every row. A non-empty GlobalView.ListFolderAssign string is used
            // as the WHERE clause. Otherwise shared or user-created folders are returned.
            if (user.UserID == -99)
            {
                strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from ZPListInfoFolder order by len(BM0000),isnull(ColOrder,999)";
            }
            else if (GlobalView.ListFolderAssign(user.UserID) != "")
            {
                strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from ZPListInfoFolder where " + GlobalView.ListFolderAssign(user.UserID).Replace("FolderID", "BM0000") + " order by len(BM0000),isnull(ColOrder,999)";
            }
            else
            {
                strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from ZPListInfoFolder where Share=1 or CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
            }

            DataView dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
            // Seeding happens only when the first query returns no rows, even when rows exist for
            // other users.
            if (dv1.Count == 0)
            {
                try
                {
                    strsql = @"select max(BM0000) from " + strTableName + " where BM0000 like '%' and len(BM0000)=len('')+4";
                    object obj = da.ExecuteScalar(strsql);

                    string sBM = "0001";

                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string s1 = obj.ToString();
                        // Same increment rule as the other seeders: "0003" becomes 10003 + 1,
                        // giving "0004".
                        sBM = Convert.ToString(int.Parse("1" + s1.Substring((s1.Length - 4), 4)) + 1).Substring(1, 4);
                    }

                    strsql = @" insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + sBM + "','List资料','',1," + user.UserID.ToString() + ",0)";
                    // When ExecuteNonQuery does not report success, dv1 keeps the empty result and
                    // no folder is added to tv1.
                    if (da.ExecuteNonQuery(strsql))
                    {
                        strsql = @"select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser from " + strTableName
                                + " where CreUser=" + user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
                        dv1 = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
                    }
                }
                catch (Exception)
                {
                }
            }

            // The tree is assembled the same way as in the other loaders: parents come first by
            // code length, and a row with an unresolved parent becomes a root in tv1.
            string es = "  ";
            Folder tvc = null;
            foreach (DataRowView dv in dv1)
            {
                string sPBMBM = dv[2].ToString().Trim();
                if (es != sPBMBM)
                {
                    if (tvhash[sPBMBM] == null)
                    {
                        tvc = null;
                    }
                    else
                    {
                        tvc = (Folder)tvhash[sPBMBM];
                    }
                    es = sPBMBM;
                }

                Folder tv = new Folder();
                string id = dv[0].ToString();
                tv.id = id;
                tv.name = dv[1].ToString();
                tv.parent_id = sPBMBM;
                tv.count = int.Parse(dv["CVCount"].ToString());
                tv.order = int.Parse(dv["ColOrder"].ToString());
                tv.label = dv["Caption"].ToString();

                Owner cus = new Owner();
                cus.id = int.Parse(dv["CreUser"].ToString());
                cus.chineseName = "";
                cus.englishName = "";

                tv.user = cus;

                if (tvc == null)
                {
                    tv1.Add(tv);
                }
                else
                {
                    if (tvc.children == null)
                    {
                        tvc.children = new List<Folder>();
                    }
                    tvc.children.Add(tv);
                }
                tvhash.Add(id, tv);


            }
        }

    }
}
