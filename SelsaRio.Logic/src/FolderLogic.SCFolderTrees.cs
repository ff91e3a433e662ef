/*
 * Builds nested Folder trees for display from flat, code-keyed tables, with seven public loaders
 * that each append root folders to the caller's list. Every loader reads rows ordered by code
 * length and walks them once. Each new Folder is attached under the Folder already registered for
 * its parent code in a local hashtable, or added at the root of the list when no such parent has
 * been read. Share entries come from comma-separated people and team columns and an everyone flag,
 * and the owner comes from the creating user id. Three loaders seed three default top-level
 * folders when their first query returns nothing, and the three loaders that put strTableName into
 * SQL check it with IsSafeTableName first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace SelsaRio.Logic
{
    public partial class FolderLogic : BaseLogic
    {

        /// <summary>
        /// Fills tv1 with the list folders from ZPListInfoSCFolder that the current user may see,
        /// and creates three default top-level folders when the user sees none. Rows are linked
        /// into a tree in one pass, so the result depends on the query's ordering by code length. A
        /// row whose parent code is not among the rows already read becomes a root in tv1. Each row
        /// has its own try, so a row that fails to convert is left out and the loop goes on.
        /// </summary>
        public void LoadListSCFolderTree(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Maps each folder ID, as read from the ID column with spaces removed, to its Folder,
            // so later rows can find their parent by code.
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            // Rows are ordered by code length first. Because a child code is longer than its
            // parent's code, each parent is placed in the hashtable before any of its children is
            // read. Rows with the same length are ordered by ColOrder, and a null ColOrder becomes
            // 999, so it sorts last. A user sees a row if they created it, if STeam is exactly
            // "1,", if SEveryone is 1, or if their id is one of the entries in SPeople.
            string strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(ListCnt,0) ListCnt,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from zplistinfoscfolder where CreUser=" + this.user.UserID.ToString() + " or isnull(STeam,'')='1,' or isnull(SEveryone,0)=1 or ','+isnull(SPeople,'') like '%," + this.user.UserID.ToString() + ",%' order by len(BM0000),isnull(ColOrder,999)";
            // No sort or filter is set on this DefaultView, so it yields rows in the SQL order,
            // and the parent-before-child linking below relies on that order.
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // Nothing is visible to this user, so three top-level folders are seeded and the
            // user's rows are read back. If any step throws, the catch leaves the view empty and
            // tv1 receives nothing.
            if (dataView1.Count == 0)
            {
                try
                {
                    // Takes the highest four-character code in the whole table, across every
                    // user's rows, so the new codes come after all existing top-level codes. When
                    // there is no such code, the check below treats DBNull and null alike and
                    // keeps 0001 to 0003.
                    strSQL = "select max(BM0000) from ZPListInfoSCFolder where BM0000 like '%' and len(BM0000)=len('')+4";
                    object obj = DA.ExecuteScalar(strSQL);
                    string str1 = "0001";
                    string str2 = "0002";
                    string str3 = "0003";
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string str4 = obj.ToString();
                        // Prefixing "1" keeps the leading zeros through int.Parse, and
                        // Substring(1, 4) removes the prefix again. For example, max "0007" gives
                        // 10007 + 1 = 10008, so str1 is "0008", and str2 and str3 become "0009"
                        // and "0010". With max "9999", 19999 + 1 = 20000 and Substring gives
                        // "0000".
                        str1 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 1).Substring(1, 4);
                        str2 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 2).Substring(1, 4);
                        str3 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 3).Substring(1, 4);
                    }
                    // Sends three inserts as one batch. Each row is a root folder (empty ParentBM)
                    // owned by the current user, with EndMark 1 and Share 0, and the folder names
                    // are fixed strings.
                    strSQL = " insert into ZPListInfoSCFolder (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str1 + "','高质量的List','',1," + this.user.UserID + ",0)" + " insert into ZPListInfoSCFolder (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str2 + "','常用到的List','',1," + this.user.UserID + ",0)" + " insert into ZPListInfoSCFolder (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str3 + "','潜在客户的List','',1," + this.user.UserID.ToString() + ",0)";
                    // When this returns false, the re-read is skipped and the view stays empty, so
                    // tv1 is left unchanged.
                    if (DA.ExecuteNonQuery(strSQL))
                    {
                        // The re-read filters on CreUser alone, so it returns the user's own rows,
                        // which now include the three just inserted.
                        strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(ListCnt,0) ListCnt,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from ZPListInfoSCFolder where CreUser=" + this.user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
                        dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    }
                }
                catch (Exception ex)
                {
                   
                }
            }
            // Holds the parent code of the previous row. It starts as two spaces, which a trimmed
            // parent code can never equal, so the first row always does a hashtable lookup.
            string a = "  ";
            // Parent Folder for the current run of rows; null means the row goes into tv1 as a
            // root.
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            foreach (DataRowView item in dataView1)
            {
                try
                {
                    // Column 2 is ParentCode. It is only trimmed, while IDs have every space
                    // removed by the query, so a parent is found only when its code has no inner
                    // spaces.
                    string text1 = item[2].ToString().Trim();
                    // The lookup is repeated only when the parent code changes. For example, rows
                    // 0001 and 0002 with a blank parent share one lookup that finds nothing, and
                    // 00010001 with parent 0001 then finds the Folder stored for 0001.
                    if (a != text1)
                    {
                        // Hashtable gives null for an absent key, so a parent code that matches no
                        // row read so far, such as a parent hidden from this user, makes the row a
                        // root.
                        if (hashtable1[text1] == null)
                        {
                            folder1 = null;
                        }
                        else
                        {
                            folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                        }
                        a = text1;
                    }
                    SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                    // The space-stripped ID is used as the Folder id and as the hashtable key for
                    // the children that follow.
                    string str5 = item[0].ToString();
                    folder2.id = str5;
                    folder2.name = item[1].ToString();
                    folder2.parent_id = text1;
                    // isnull in the query turns a missing ListCnt into 0 before parsing.
                    folder2.count = int.Parse(item["ListCnt"].ToString());
                    // order and colorder both take ColOrder, which the query makes 999 for rows
                    // without one.
                    folder2.order = int.Parse(item["ColOrder"].ToString());
                    folder2.colorder = int.Parse(item["ColOrder"].ToString());
                    folder2.label = item["Caption"].ToString();
                    // SPeople holds comma-terminated user ids. "3,15," splits into "3", "15" and a
                    // blank piece, and the blank is skipped, giving two people shares.
                    if (item["SPeople"].ToString().Trim() != "")
                    {
                        string str2 = item["SPeople"].ToString().Trim();
                        char[] chArray = new char[1] { ',' };
                        foreach (string text2 in str2.Split(chArray))
                        {
                            if (!(text2.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("people", text2));
                            }
                        }
                    }
                    // STeam is split the same way into team shares, so the value "1," gives one
                    // team entry, "1".
                    if (item["STeam"].ToString().Trim() != "")
                    {
                        string str2 = item["STeam"].ToString().Trim();
                        char[] chArray = new char[1] { ',' };
                        foreach (string text2 in str2.Split(chArray))
                        {
                            if (!(text2.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("team", text2));
                            }
                        }
                    }
                    // Only the exact text "1" adds the everyone share; the query has already
                    // turned null into 0.
                    if (item["SEveryone"].ToString() == "1")
                    {
                        folder2.share.Add(new iw<string>("everyone"));
                    }
                    // The owner carries only the creating user id, which is 0 when CreUser is
                    // null; both name fields are set blank.
                    SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                    owner.id = int.Parse(item["CreUser"].ToString());
                    owner.chineseName = "";
                    owner.englishName = "";
                    folder2.user = owner;
                    // Root rows, and rows whose parent was not found, go straight into the
                    // caller's list.
                    if (folder1 == null)
                    {
                        tv1.Add(folder2);
                    }
                    else
                    {
                        // children is created on the first child, so leaf folders are not given a
                        // list here.
                        if (folder1.children == null)
                        {
                            folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                        }
                        folder1.children.Add(folder2);
                    }
                    // The Folder is registered after it is attached. A repeated ID makes Add throw
                    // and the catch moves to the next row; the repeated Folder stays in the tree,
                    // but later children find the first one.
                    hashtable1.Add(str5, folder2);
                }
                catch (Exception ex)
                {
                 
                }
            }
        }

        /// <summary>
        /// Follows the same flow as LoadListSCFolderTree against ZPZSInfoSCFolder, with the same
        /// visibility rules and its own three default names. This loader never assigns colorder.
        /// </summary>
        public void LoadZSSCFolderTree(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            string strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(ListCnt,0) ListCnt,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from ZPZSInfoSCFolder where CreUser=" + this.user.UserID.ToString() + " or isnull(STeam,'')='1,' or isnull(SEveryone,0)=1 or ','+isnull(SPeople,'') like '%," + this.user.UserID.ToString() + ",%' order by len(BM0000),isnull(ColOrder,999)";
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // Seeding runs only when nothing at all is visible to the user, shared rows included.
            if (dataView1.Count == 0)
            {
                try
                {
                    // Codes for the seeded folders follow the highest four-character code in
                    // ZPZSInfoSCFolder, across all users.
                    strSQL = "select max(BM0000) from ZPZSInfoSCFolder where BM0000 like '%' and len(BM0000)=len('')+4";
                    object obj = DA.ExecuteScalar(strSQL);
                    string str1 = "0001";
                    string str2 = "0002";
                    string str3 = "0003";
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string str4 = obj.ToString();
                        // Uses the same zero-padding step: max "0120" gives 10120 + 1 = 10121, so
                        // str1 is "0121".
                        str1 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 1).Substring(1, 4);
                        str2 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 2).Substring(1, 4);
                        str3 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 3).Substring(1, 4);
                    }
                    // The seeded rows are root folders owned by the current user.
                    strSQL = " insert into ZPZSInfoSCFolder (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str1 + "','高质量的','',1," + this.user.UserID + ",0)" + " insert into ZPZSInfoSCFolder (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str2 + "','常用到的','',1," + this.user.UserID + ",0)" + " insert into ZPZSInfoSCFolder (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str3 + "','潜在客户的','',1," + this.user.UserID.ToString() + ",0)";
                    if (DA.ExecuteNonQuery(strSQL))
                    {
                        // Reads back only this user's rows after a successful insert.
                        strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(ListCnt,0) ListCnt,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from ZPZSInfoSCFolder where CreUser=" + this.user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
                        dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    }
                }
                catch (Exception ex)
                {
                   
                }
            }
            string a = "  ";
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            foreach (DataRowView item in dataView1)
            {
                try
                {
                    // Trimmed parent code; an unchanged code keeps the cached folder1.
                    string text1 = item[2].ToString().Trim();
                    if (a != text1)
                    {
                        if (hashtable1[text1] == null)
                        {
                            folder1 = null;
                        }
                        else
                        {
                            folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                        }
                        a = text1;
                    }
                    SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                    string str4 = item[0].ToString();
                    folder2.id = str4;
                    folder2.name = item[1].ToString();
                    folder2.parent_id = text1;
                    folder2.count = int.Parse(item["ListCnt"].ToString());
                    // Only order comes from ColOrder here; colorder is not assigned in this
                    // loader.
                    folder2.order = int.Parse(item["ColOrder"].ToString());
                    folder2.label = item["Caption"].ToString();
                    if (item["SPeople"].ToString().Trim() != "")
                    {
                        string str2 = item["SPeople"].ToString().Trim();
                        // Builds a one-element separator array, so Split cuts only at commas.
                        char[] chArray = new char[1];
                        chArray[0] = ',';
                        foreach (string str5 in str2.Split(chArray))
                        {
                            if (!(str5.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("people", str5));
                            }
                        }
                    }
                    if (item["STeam"].ToString().Trim() != "")
                    {
                        string str2 = item["STeam"].ToString().Trim();
                        char[] chArray = new char[1];
                        chArray[0] = ',';
                        foreach (string str5 in str2.Split(chArray))
                        {
                            if (!(str5.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("team", str5));
                            }
                        }
                    }
                    if (item["SEveryone"].ToString() == "1")
                    {
                        folder2.share.Add(new iw<string>("everyone"));
                    }
                    SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                    owner.id = int.Parse(item["CreUser"].ToString());
                    owner.chineseName = "";
                    owner.englishName = "";
                    folder2.user = owner;
                    // A row with no registered parent is added to tv1.
                    if (folder1 == null)
                    {
                        tv1.Add(folder2);
                    }
                    else
                    {
                        if (folder1.children == null)
                        {
                            folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                        }
                        folder1.children.Add(folder2);
                    }
                    // A repeated ID throws here, and the per-row catch absorbs it after the Folder
                    // has been attached.
                    hashtable1.Add(str4, folder2);
                }
                catch (Exception ex)
                {
                   
                }
            }
        }

        /// <summary>
        /// Builds the tag tree from BM_A9901 the same way for every user. The query has no user
        /// filter and no seeding, and it supplies constants for the count and sharing columns so
        /// the row mapping can read the same column names as the folder loaders.
        /// </summary>
        public void LoadTagsTree(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            // ListCnt, CreUser and SEveryone are the constant 0, and SPeople and STeam are empty.
            // As a result, every tag Folder gets count 0, owner id 0 and no share entries.
            string strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,0 ListCnt,isnull(ColOrder,999) ColOrder,0 CreUser,0 SEveryone,'' SPeople,'' STeam from BM_A9901 w order by len(BM0000),isnull(ColOrder,999)";
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            string a = "  ";
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            foreach (DataRowView item in dataView1)
            {
                try
                {
                    // Tags are linked by parent code exactly as in the folder loaders, so parent
                    // tags must have shorter codes.
                    string text1 = item[2].ToString().Trim();
                    if (a != text1)
                    {
                        if (hashtable1[text1] == null)
                        {
                            folder1 = null;
                        }
                        else
                        {
                            folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                        }
                        a = text1;
                    }
                    SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                    string str4 = item[0].ToString();
                    folder2.id = str4;
                    folder2.name = item[1].ToString();
                    folder2.parent_id = text1;
                    folder2.count = int.Parse(item["ListCnt"].ToString());
                    folder2.order = int.Parse(item["ColOrder"].ToString());
                    folder2.label = item["Caption"].ToString();
                    // This branch is never taken for this query, because SPeople is always the
                    // empty constant.
                    if (item["SPeople"].ToString().Trim() != "")
                    {
                        string str2 = item["SPeople"].ToString().Trim();
                        char[] chArray = new char[1];
                        chArray[0] = ',';
                        foreach (string str5 in str2.Split(chArray))
                        {
                            if (!(str5.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("people", str5));
                            }
                        }
                    }
                    if (item["STeam"].ToString().Trim() != "")
                    {
                        string str2 = item["STeam"].ToString().Trim();
                        char[] chArray = new char[1];
                        chArray[0] = ',';
                        foreach (string str5 in str2.Split(chArray))
                        {
                            if (!(str5.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("team", str5));
                            }
                        }
                    }
                    if (item["SEveryone"].ToString() == "1")
                    {
                        folder2.share.Add(new iw<string>("everyone"));
                    }
                    SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                    // Always 0 here, from the constant CreUser column.
                    owner.id = int.Parse(item["CreUser"].ToString());
                    owner.chineseName = "";
                    owner.englishName = "";
                    folder2.user = owner;
                    // Tags whose parent code matches no earlier row become roots.
                    if (folder1 == null)
                    {
                        tv1.Add(folder2);
                    }
                    else
                    {
                        if (folder1.children == null)
                        {
                            folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                        }
                        folder1.children.Add(folder2);
                    }
                    // A repeated tag code throws, and the catch skips the registration.
                    hashtable1.Add(str4, folder2);
                }
                catch (Exception ex)
                {
                   
                }
            }
        }

        /// <summary>
        /// Builds the department tree from BM_DEPT with the same constant columns as LoadTagsTree,
        /// so every department Folder has count 0, owner id 0 and no shares. It has no user filter
        /// and no seeding.
        /// </summary>
        public void LoadDeptTree(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            // Departments are ordered by code length, then by ColOrder with 999 for null, so a
            // parent department comes before its sub-departments.
            string strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,0 ListCnt,isnull(ColOrder,999) ColOrder,0 CreUser,0 SEveryone,'' SPeople,'' STeam from BM_DEPT w order by len(BM0000),isnull(ColOrder,999)";
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            string a = "  ";
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            foreach (DataRowView item in dataView1)
            {
                try
                {
                    // Parent department code, trimmed before the hashtable lookup.
                    string text1 = item[2].ToString().Trim();
                    if (a != text1)
                    {
                        if (hashtable1[text1] == null)
                        {
                            folder1 = null;
                        }
                        else
                        {
                            folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                        }
                        a = text1;
                    }
                    SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                    string str4 = item[0].ToString();
                    folder2.id = str4;
                    folder2.name = item[1].ToString();
                    folder2.parent_id = text1;
                    folder2.count = int.Parse(item["ListCnt"].ToString());
                    // The position among siblings comes from ColOrder; colorder is not assigned.
                    folder2.order = int.Parse(item["ColOrder"].ToString());
                    folder2.label = item["Caption"].ToString();
                    // Skipped for every row here, because SPeople is the empty constant.
                    if (item["SPeople"].ToString().Trim() != "")
                    {
                        string str2 = item["SPeople"].ToString().Trim();
                        char[] chArray = new char[1];
                        chArray[0] = ',';
                        foreach (string str5 in str2.Split(chArray))
                        {
                            if (!(str5.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("people", str5));
                            }
                        }
                    }
                    if (item["STeam"].ToString().Trim() != "")
                    {
                        string str2 = item["STeam"].ToString().Trim();
                        char[] chArray = new char[1];
                        chArray[0] = ',';
                        foreach (string str5 in str2.Split(chArray))
                        {
                            if (!(str5.Trim() == ""))
                            {
                                folder2.share.Add(new iv<string, string>("team", str5));
                            }
                        }
                    }
                    if (item["SEveryone"].ToString() == "1")
                    {
                        folder2.share.Add(new iw<string>("everyone"));
                    }
                    SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                    owner.id = int.Parse(item["CreUser"].ToString());
                    owner.chineseName = "";
                    owner.englishName = "";
                    folder2.user = owner;
                    // A department whose parent code was not read earlier becomes a root of tv1.
                    if (folder1 == null)
                    {
                        tv1.Add(folder2);
                    }
                    else
                    {
                        if (folder1.children == null)
                        {
                            folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                        }
                        folder1.children.Add(folder2);
                    }
                    // A repeated department code throws, and the per-row catch moves on.
                    hashtable1.Add(str4, folder2);
                }
                catch (Exception ex)
                {
                    
                }
            }
        }

        /// <summary>
        /// Loads a project folder tree from the table named by strTableName. The name is checked
        /// first because it is concatenated into every statement. Unlike the first two loaders, the
        /// filter has no STeam clause and counts come from ProCount. The row loop has no try, so a
        /// row that fails to parse, or a repeated ID, throws to the caller with tv1 partly filled.
        /// </summary>
        public void LoadTreeForProjectSCFolder(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // A name that fails the pattern returns at once and leaves tv1 untouched.
            if (!IsSafeTableName(strTableName))
            {
                return;
            }
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            // Visible rows are the user's own, those with SEveryone 1, and those listing the user
            // in SPeople. For user 15, SPeople "3,15," becomes ",3,15," and matches '%,15,%'.
            string strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(ProCount,0) ProCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from " + strTableName + " where CreUser=" + this.user.UserID.ToString() + " or isnull(SEveryone,0)=1 or ','+isnull(SPeople,'') like '%," + this.user.UserID.ToString() + ",%' order by len(BM0000),isnull(ColOrder,999)";
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            // Seeding runs inside a try, so its failures are absorbed, even though the loop below
            // lets errors through.
            if (dataView1.Count == 0)
            {
                try
                {
                    // Highest four-character code in the named table, across all users.
                    strSQL = "select max(BM0000) from " + strTableName + " where BM0000 like '%' and len(BM0000)=len('')+4";
                    object obj = DA.ExecuteScalar(strSQL);
                    string str1 = "0001";
                    string str2 = "0002";
                    string str3 = "0003";
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        string str4 = obj.ToString();
                        // For example, max "0042" gives 10042, so the seeded codes are "0043",
                        // "0044" and "0045".
                        str1 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 1).Substring(1, 4);
                        str2 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 2).Substring(1, 4);
                        str3 = Convert.ToString(int.Parse("1" + str4.Substring(str4.Length - 4, 4)) + 3).Substring(1, 4);
                    }
                    // The same three-row batch as the other seeding loaders, with project folder
                    // names, all roots owned by the current user.
                    strSQL = " insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str1 + "','目前重要项目','',1," + this.user.UserID + ",0)" + " insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str2 + "','开发中客户项目','',1," + this.user.UserID + ",0)" + " insert into " + strTableName + " (BM0000,MC0000,ParentBM,EndMark,CreUser,Share) values ('" + str3 + "','自己主做项目','',1," + this.user.UserID.ToString() + ",0)";
                    if (DA.ExecuteNonQuery(strSQL))
                    {
                        // Reads back the user's own rows, ProCount included.
                        strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(ProCount,0) ProCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from " + strTableName + " where CreUser=" + this.user.UserID.ToString() + " order by len(BM0000),isnull(ColOrder,999)";
                        dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    }
                }
                catch (Exception ex)
                {
                  
                }
            }
            string a = "  ";
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            // This loop has no per-row try, unlike the first four loaders, so any failure here
            // leaves the method.
            foreach (DataRowView item in dataView1)
            {
                string text1 = item[2].ToString().Trim();
                if (a != text1)
                {
                    if (hashtable1[text1] == null)
                    {
                        folder1 = null;
                    }
                    else
                    {
                        folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                    }
                    a = text1;
                }
                SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                string str4 = item[0].ToString();
                folder2.id = str4;
                folder2.name = item[1].ToString();
                folder2.parent_id = text1;
                // ProCount is 0 when null, because of isnull in the query.
                folder2.count = int.Parse(item["ProCount"].ToString());
                folder2.order = int.Parse(item["ColOrder"].ToString());
                // Both order and colorder are set, as in the list loader.
                folder2.colorder = int.Parse(item["ColOrder"].ToString());
                folder2.label = item["Caption"].ToString();
                if (item["SPeople"].ToString().Trim() != "")
                {
                    string str2 = item["SPeople"].ToString().Trim();
                    char[] chArray = new char[1];
                    chArray[0] = ',';
                    foreach (string str5 in str2.Split(chArray))
                    {
                        if (!(str5.Trim() == ""))
                        {
                            folder2.share.Add(new iv<string, string>("people", str5));
                        }
                    }
                }
                if (item["STeam"].ToString().Trim() != "")
                {
                    string str2 = item["STeam"].ToString().Trim();
                    char[] chArray = new char[1];
                    chArray[0] = ',';
                    foreach (string str5 in str2.Split(chArray))
                    {
                        if (!(str5.Trim() == ""))
                        {
                            folder2.share.Add(new iv<string, string>("team", str5));
                        }
                    }
                }
                if (item["SEveryone"].ToString() == "1")
                {
                    folder2.share.Add(new iw<string>("everyone"));
                }
                SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                owner.id = int.Parse(item["CreUser"].ToString());
                owner.chineseName = "";
                owner.englishName = "";
                folder2.user = owner;
                if (folder1 == null)
                {
                    tv1.Add(folder2);
                }
                else
                {
                    if (folder1.children == null)
                    {
                        folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                    }
                    folder1.children.Add(folder2);
                }
                // Add throws on a repeated ID, which ends the load with an exception.
                hashtable1.Add(str4, folder2);
            }
        }

        /// <summary>
        /// Loads a pipeline folder tree from the named table with the project loader's visibility
        /// filter, but never seeds defaults, so an empty result leaves tv1 unchanged. The caption
        /// keeps its inner spaces because MC0000 is not passed through replace.
        /// </summary>
        public void LoadTreeForPipelineSCFolder(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // Rejects a name that fails the pattern before any SQL is built.
            if (!IsSafeTableName(strTableName))
            {
                return;
            }
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            // Only the ID has its spaces removed; Caption is MC0000 as stored.
            string strSQL = "select replace(BM0000,' ','') as ID, MC0000 Caption ,ParentBM ParentCode,isnull(ProCount,0) ProCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from " + strTableName + " where CreUser=" + this.user.UserID.ToString() + " or isnull(SEveryone,0)=1 or ','+isnull(SPeople,'') like '%," + this.user.UserID.ToString() + ",%' order by len(BM0000),isnull(ColOrder,999)";
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            string a = "  ";
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            // Errors raised in this loop are not caught here, so a bad row stops the load.
            foreach (DataRowView item in dataView1)
            {
                string text1 = item[2].ToString().Trim();
                if (a != text1)
                {
                    if (hashtable1[text1] == null)
                    {
                        folder1 = null;
                    }
                    else
                    {
                        folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                    }
                    a = text1;
                }
                SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                string str4 = item[0].ToString();
                folder2.id = str4;
                // name and label both receive the stored MC0000 text, inner spaces included.
                folder2.name = item[1].ToString();
                folder2.parent_id = text1;
                // The folder count comes from ProCount, which is 0 when null.
                folder2.count = int.Parse(item["ProCount"].ToString());
                folder2.order = int.Parse(item["ColOrder"].ToString());
                folder2.label = item["Caption"].ToString();
                if (item["SPeople"].ToString().Trim() != "")
                {
                    string str2 = item["SPeople"].ToString().Trim();
                    char[] chArray = new char[1];
                    chArray[0] = ',';
                    foreach (string str5 in str2.Split(chArray))
                    {
                        if (!(str5.Trim() == ""))
                        {
                            folder2.share.Add(new iv<string, string>("people", str5));
                        }
                    }
                }
                if (item["STeam"].ToString().Trim() != "")
                {
                    string str2 = item["STeam"].ToString().Trim();
                    char[] chArray = new char[1];
                    chArray[0] = ',';
                    foreach (string str5 in str2.Split(chArray))
                    {
                        if (!(str5.Trim() == ""))
                        {
                            folder2.share.Add(new iv<string, string>("team", str5));
                        }
                    }
                }
                if (item["SEveryone"].ToString() == "1")
                {
                    folder2.share.Add(new iw<string>("everyone"));
                }
                SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                owner.id = int.Parse(item["CreUser"].ToString());
                owner.chineseName = "";
                owner.englishName = "";
                folder2.user = owner;
                // A pipeline folder whose parent code was not read earlier becomes a root.
                if (folder1 == null)
                {
                    tv1.Add(folder2);
                }
                else
                {
                    if (folder1.children == null)
                    {
                        folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                    }
                    folder1.children.Add(folder2);
                }
                // A repeated ID throws out of the method, because no try surrounds the loop.
                hashtable1.Add(str4, folder2);
            }
        }

        /// <summary>
        /// Loads a customer folder tree from the named table with the same filter and linking as
        /// the pipeline loader. Counts come from CVCount, spaces are removed from captions, and
        /// both order fields are set. No defaults are seeded.
        /// </summary>
        public void LoadTreeForCustomerSCFolder(string strTableName, List<SelsaRio.Entity.PageModels.Folder> tv1)
        {
            // A name that fails the pattern returns before any query runs.
            if (!IsSafeTableName(strTableName))
            {
                return;
            }
            Hashtable hashtable1 = new Hashtable();
            LsDataAccess.TDataAccess DA = new LsDataAccess.TDataAccess();
            // CVCount is read as the count column, and null becomes 0.
            string strSQL = "select replace(BM0000,' ','') as ID, replace(MC0000,' ','') as Caption ,ParentBM ParentCode,isnull(CVCount,0) CVCount,isnull(ColOrder,999) ColOrder,isnull(CreUser,0) CreUser,isnull(SEveryone,0) SEveryone,isnull(SPeople,'') SPeople,isnull(STeam,'') STeam from " + strTableName + " where CreUser=" + this.user.UserID.ToString() + " or isnull(SEveryone,0)=1 or ','+isnull(SPeople,'') like '%," + this.user.UserID.ToString() + ",%' order by len(BM0000),isnull(ColOrder,999)";
            DataView dataView1 = DA.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            string a = "  ";
            SelsaRio.Entity.PageModels.Folder folder1 = null;
            foreach (DataRowView item in dataView1)
            {
                // Parent linking relies on the code-length ordering, as in the other loaders.
                string text1 = item[2].ToString().Trim();
                if (a != text1)
                {
                    if (hashtable1[text1] == null)
                    {
                        folder1 = null;
                    }
                    else
                    {
                        folder1 = (SelsaRio.Entity.PageModels.Folder)hashtable1[text1];
                    }
                    a = text1;
                }
                SelsaRio.Entity.PageModels.Folder folder2 = new SelsaRio.Entity.PageModels.Folder();
                string str4 = item[0].ToString();
                folder2.id = str4;
                folder2.name = item[1].ToString();
                folder2.parent_id = text1;
                // The customer count per folder, taken from CVCount.
                folder2.count = int.Parse(item["CVCount"].ToString());
                folder2.order = int.Parse(item["ColOrder"].ToString());
                // colorder mirrors order, so both hold ColOrder or 999.
                folder2.colorder = int.Parse(item["ColOrder"].ToString());
                folder2.label = item["Caption"].ToString();
                if (item["SPeople"].ToString().Trim() != "")
                {
                    string str2 = item["SPeople"].ToString().Trim();
                    char[] chArray = new char[1];
                    chArray[0] = ',';
                    foreach (string str5 in str2.Split(chArray))
                    {
                        if (!(str5.Trim() == ""))
                        {
                            folder2.share.Add(new iv<string, string>("people", str5));
                        }
                    }
                }
                if (item["STeam"].ToString().Trim() != "")
                {
                    string str2 = item["STeam"].ToString().Trim();
                    char[] chArray = new char[1];
                    chArray[0] = ',';
                    foreach (string str5 in str2.Split(chArray))
                    {
                        if (!(str5.Trim() == ""))
                        {
                            folder2.share.Add(new iv<string, string>("team", str5));
                        }
                    }
                }
                if (item["SEveryone"].ToString() == "1")
                {
                    folder2.share.Add(new iw<string>("everyone"));
                }
                SelsaRio.Entity.PageModels.Owner owner = new SelsaRio.Entity.PageModels.Owner();
                owner.id = int.Parse(item["CreUser"].ToString());
                owner.chineseName = "";
                owner.englishName = "";
                folder2.user = owner;
                // A folder with no registered parent is added as a root of tv1.
                if (folder1 == null)
                {
                    tv1.Add(folder2);
                }
                else
                {
                    if (folder1.children == null)
                    {
                        folder1.children = new List<SelsaRio.Entity.PageModels.Folder>();
                    }
                    folder1.children.Add(folder2);
                }
                // A repeated ID throws to the caller, leaving tv1 partly built.
                hashtable1.Add(str4, folder2);
            }
        }

        /// <summary>
        /// Accepts a name only when it is non-null and matches the whole pattern: a letter or
        /// underscore first, then letters, digits, underscores or dots. "dbo.ZPProject_1" passes,
        /// while "1Table", "my table" and "[dbo].x" fail. Spaces, brackets, quotes and semicolons
        /// are all rejected.
        /// </summary>
        private static bool IsSafeTableName(string strTableName)
        {
            return strTableName != null && Regex.IsMatch(strTableName, @"^[A-Za-z_][A-Za-z0-9_\.]*$");
        }
    }
}
