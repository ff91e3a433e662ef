/*
 * Adds, edits or deletes department nodes in a project's department tree, with the mode chosen by
 * the request's flag value. A dynamic request object supplies the table name, project id, codes
 * and text fields, and the project id is mapped through GlobalProject before any query runs.
 * Adding finds the first free child code under a parent by appending a numeric suffix, inserts the
 * row, and can relink an existing node to the new one. Editing updates text fields or boss data on
 * BM_DEPTProjectAll, and deleting removes a code together with every code that starts with it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// 人力信息表，部门的修改
        /// </summary>
        public object ModifyDeptProjectTable(dynamic data, ref int ProjectID)
        {
            #region 权限验证===========================
            // Returns before any database work when the AI right flag is "0", so the ref ProjectID
            // is left exactly as the caller passed it.
            if (GlobalView.GetAIRightFlagParam() == "0")
            {
                return new { status = false, data = "", message = "高端版功能，请联系供应商。" };
            }
            #endregion

            // retid holds the code that was created, edited or deleted, and it is returned in data
            // on the failure path and on the final success path.
            string retid = "";
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string StrSql = "";
                string TableName = data.tablename;
                // Only letters, digits, underscores and dots are kept, because the table name is
                // concatenated into the SQL text rather than passed as a quoted value.
                if (TableName != null)
                    TableName = new string(TableName.Where(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '.').ToArray());
                string InsertType = data.flag.ToString();
                ProjectID = data.projectid;
                // The ref parameter is overwritten with the mapped id, so the caller gets back the
                // id that the queries actually used.
                ProjectID = GlobalProject.GetProjectMannpginCopyPID(ProjectID);
                if (InsertType == "1")
                {
                    string strParentBM = data.parentbm.ToString();
                    if (strParentBM == "0")
                        strParentBM = "";
                    // Loads every code already used under the parent (the empty string stands for
                    // a top-level parent, which arrives as "0"), so that the search for a free
                    // code runs in memory on the DataView.
                    StrSql = "select isnull(BM0000,'') BM0000 from " + TableName + " where ProjectID=" + ProjectID + " and isnull(ParentBM,'')='" + strParentBM.Replace("'", "''") + "'";
                    System.Data.DataView dv = da.ExecuteWithQuery(StrSql).Tables[0].DefaultView;
                    int intMin = 10;
                    int intMax = 99;
                    // Suffixes run from 10 to 98 by default, or from 100 to 998 when the framework
                    // flag is "1". The loop bound is exclusive, so 99 and 999 are never produced.
                    if (GlobalView.GetFrameworkRightFlagParam() == "1")
                    {
                        intMin = 100;
                        intMax = 999;
                    }
                    // For example, if parent "1012" already has "101210" and "101211", the filter
                    // matches for i=10 and i=11, and at i=12 the count is 0, so the new code is
                    // "101212". If every suffix is taken, the loop ends and returns the failure
                    // message for exhausted codes.
                    for (int i = intMin; i < intMax; i++)
                    {
                        dv.RowFilter = "BM0000='" + strParentBM + i + "'";
                        if (dv.Count == 0)
                        {
                            string strTags = "";
                            // The fields are stored as follows: note goes to Remark, tags goes to
                            // Tags and exclude goes to Titles, with commas in the list fields
                            // turned into semicolons.
                            if (data.note != null)
                            {
                                strTags = data.note;
                            }
                            string strExclude = "";

                            if (data.tags != null)
                            {
                                strExclude = data.tags;
                                strExclude = strExclude.Replace(",", ";");
                            }
                            string strTitles = "";

                            if (data.exclude != null)
                            {
                                strTitles = data.exclude;
                                strTitles = strTitles.Replace(",", ";");
                            }
                            // The trailing SELECT @@IDENTITY makes ExecuteScalar return the new
                            // row's id, which is used later by GetOneNode or the relink calls.
                            StrSql = "insert into " + TableName + " (BM0000,MC0000,ParentBM,EndMark,ProjectID,CreUser,Remark,Tags,Titles) values ('" + strParentBM.Replace("'", "''") + i + "','" + SqlText(data.mc) + "','" + strParentBM.Replace("'", "''") + "',1," + ProjectID + "," + user.UserID + ",'" + strTags.Replace("'", "''") + "','" + strExclude.Replace("'", "''") + "','" + strTitles.Replace("'", "''") + "'); SELECT @@IDENTITY";
                            object id = da.ExecuteScalar(StrSql);
                            retid = strParentBM + i;
                            // When childbm is non-empty, ChangeBMAndParentBMForProject is called
                            // twice: first on the existing row for childbm with the new code, then
                            // on the new row with its code, its parent code and childbm. This path
                            // returns without calling UpdateMapCnt and without node data.
                            if (data.childbm != null)
                            {
                                if (data.childbm != "")
                                {
                                    string ChildBM = data.childbm.ToString();
                                    StrSql = "select id from BM_DEPTProjectAll where bm0000='" + ChildBM.Replace("'", "''") + "' and projectid=" + ProjectID;
                                    object linkid = da.ExecuteScalar(StrSql);
                                    // If no row matches childbm, linkid is null and the call
                                    // throws, which the catch turns into the failure result.
                                    ChangeBMAndParentBMForProject(linkid.ToString(), data.childbm, strParentBM + i, ProjectID.ToString(), "");
                                    ChangeBMAndParentBMForProject(id.ToString(), strParentBM + i, strParentBM, ProjectID.ToString(), data.childbm);
                                    return new { status = true, data = "", message = "操作成功" };
                                }
                            }
                            GlobalProject.UpdateMapCnt(ProjectID);

                            return new { status = true, data = GetOneNode(id.ToString(), ProjectID), message = "操作成功" };
                        }
                    }
                    return new BaseEntity<string, string>() { status = false, data = retid, message = "该级编码已用完" };
                }
                else if (InsertType == "2")
                {
                    // Exactly one update branch runs, and it is chosen by which fields are
                    // present: note first, then mc, then ids, and otherwise tags and exclude only.
                    retid = data.bm;
                    string Remark = "";
                    if (data.tags != null)
                    {
                        Remark = data.tags;
                        Remark = Remark.Replace(",", ";");
                    }
                    string Tags = "";
                    if (data.exclude != null)
                    {
                        Tags = data.exclude;
                        Tags = Tags.Replace(",", ";");
                    }
                    string UpdateQuery;
                    if (data.note != null)
                    {
                        // This branch writes Titles, Tags and Remark together, and any mc value
                        // sent with it is ignored.
                        UpdateQuery = "update BM_DEPTProjectAll set Titles='" + Tags.Replace("'", "''") + "',Tags='" + Remark.Replace("'", "''") + "',Remark='" + data.note.ToString().Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + SqlText(data.bm) + "'";
                        StrSql = UpdateQuery;
                        da.ExecuteNonQuery(StrSql);
                    }
                    else if (data.mc != null)
                    {
                        UpdateQuery = "update BM_DEPTProjectAll set MC0000='" + data.mc.Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + SqlText(data.bm) + "'";
                        StrSql = UpdateQuery;
                        da.ExecuteNonQuery(StrSql);
                    }
                    else
                    {
                        string bossid;
                        if (data.ids != null)
                        {
                            SqlDataReader dr;
                            // Each id reads one resume row, and the while loop keeps the last row
                            // read, so a missing row leaves the values blank. Every id updates the
                            // same node, so the last id in the list determines the final values.
                            foreach (int rid in data.ids)
                            {
                                bossid = rid.ToString();
                                string bossname = "";
                                string remarks = "";
                                string titles = "";
                                StrSql = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + @bossid;
                                dr = da.ExecuteReader(StrSql);
                                while (dr.Read())
                                {
                                    bossname = dr["A0101"].ToString() + " " + dr["A0206"].ToString();
                                    remarks = dr["F4"].ToString();
                                    titles = dr["A0102"].ToString();
                                }
                                dr.Close();
                                // The reader and the access object are closed before the update is
                                // run on the same da.
                                da.Close();
                                UpdateQuery = "update BM_DEPTProjectAll set BossID=" + @bossid + ",MC0000='" + bossname.Replace("'", "''") + "',Remark='" + remarks.Replace("'", "''") + "',BossName='" + titles.Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + SqlText(data.bm) + "'";
                                StrSql = UpdateQuery;
                                da.ExecuteNonQuery(StrSql);
                            }
                        }
                        else
                        {
                            UpdateQuery = "update BM_DEPTProjectAll set Titles='" + Tags.Replace("'", "''") + "',Tags='" + Remark.Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + SqlText(data.bm) + "'";
                            StrSql = UpdateQuery;
                            da.ExecuteNonQuery(StrSql);
                        }
                    }
                    // Reads the row id back by its code, so that GetOneNode returns the node as it
                    // stands after the update.
                    StrSql = "select id from BM_DEPTProjectAll where ProjectID=" + ProjectID + " and bm0000='" + SqlText(data.bm) + "'";
                    object id = da.ExecuteScalar(StrSql);
                    return new { status = true, data = GetOneNode(id.ToString(), ProjectID), message = "操作成功" };
                }

                else if (InsertType == "3")
                {
                    // Deleting requires the user to hold this right; without it, a failure is
                    // returned and nothing is deleted.
                    if (TWebUser.HaveRight("24010251", user.UserID) == false)
                        return new BaseEntity<string, string>() { status = false, data = retid, message = "没有权限操作，请联系系统管理员授权" };
                    retid = data.bm;
                    // The LIKE prefix match removes the node and all of its descendants, because
                    // child codes begin with the parent's code. For example, "1012" also deletes
                    // "101210" and "10121011".
                    StrSql = "delete from BM_DEPTProjectAll where ProjectID=" + ProjectID + " and BM0000 like '" + SqlText(data.bm) + "%'";
                    da.ExecuteNonQuery(StrSql);

                    GlobalProject.UpdateMapCnt(ProjectID);

                }
            }

            catch (System.Exception)
            {
                // Any exception, in any mode, produces a failure result carrying whatever retid
                // had been set by then.
                return new BaseEntity<string, string>() { status = false, data = retid, message = "操作失败" };
            }

            // Only delete mode, or a flag other than 1, 2 or 3, reaches this line. In the second
            // case, retid is still empty.
            return new BaseEntity<string, string>() { status = true, data = retid, message = "操作成功" };
        }

    }
}
