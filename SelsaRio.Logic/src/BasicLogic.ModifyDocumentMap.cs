/*
 * Creates, edits and deletes nodes of a per-list tree of document-map nodes stored in
 * BM_DocumentMapAll. Each node's code BM0000 is its parent's code followed by a fixed-width
 * numeric suffix. ModifyDocumentMapTable branches on data.flag: 1 finds the next free child code
 * and inserts a node, 2 updates fields of an existing node, and 3 archives the list and deletes a
 * subtree. Every branch builds SQL text and runs it through one TDataAccess instance. Branches 1
 * and 2 return the refreshed node from GetOneNodeForDocumentMap, while deletion and unrecognised
 * flags fall through to a generic success entity.
 */
using LsDataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// ListID is passed by ref so the caller receives the parsed project id. The dynamic data
        /// may carry flag, projectid, parentbm, mc, note, tags, exclude, childbm, bm and ids.
        /// </summary>
        public object ModifyDocumentMapTable(dynamic data, ref int ListID)
        {
            // When the AI right flag is "0", the method returns a failure result before touching
            // the database.
            if (GlobalView.GetAIRightFlagParam() == "0")
            {
                return new c<bool, string, string>(false, "", "高端版功能，请联系供应商。");
            }

            string dataval = "";
            try
            {
                LsDataAccess.TDataAccess tdata = new LsDataAccess.TDataAccess();
                string sql = "";
                string table = "BM_DocumentMapAll";
                string parentBM = "";
                string flag = (data.flag.ToString());
                // ListID is reset before parsing, so a missing or empty projectid leaves it at 0.
                // A non-numeric projectid makes int.Parse throw, and the catch turns that into a
                // failure.
                ListID = 0;
                if (data.projectid != null && data.projectid != "")
                {
                    ListID = int.Parse(data.projectid);
                }

                if (flag == "1")
                {
                    parentBM = data.parentbm.ToString();
                    // A parentbm of "0" stands for the root, whose children have an empty
                    // ParentBM; isnull(ParentBM,'') below matches that case.
                    if (parentBM == "0")
                    {
                        parentBM = "";
                    }
                    // All sibling codes are loaded once, and the loop then filters this view in
                    // memory instead of querying for every candidate.
                    sql = "select isnull(BM0000,'') BM0000 from " + table + " where ListID=" + ListID + " and isnull(ParentBM,'')='" + parentBM.Replace("'", "''") + "'";
                    System.Data.DataView dw = tdata.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // The suffix is two digits by default and three when the framework flag is
                    // "1". The bound is exclusive, so 99 or 999 is never tried. Example: with
                    // parent "10", the loop tests "1010", "1011" and so on, and takes the first
                    // code absent from the view.
                    var start = 10;
                    var end = 99;
                    if (GlobalView.GetFrameworkRightFlagParam() == "1")
                    {
                        start = 100;
                        end = 999;
                    }
                    for (var i = start; i < end; i++)
                    {
                        dw.RowFilter = "BM0000='" + parentBM + i + "'";
                        if (dw.Count == 0)
                        {
                            string note = "";
                            if (data.note != null)
                            {
                                note = data.note;
                            }
                            // Commas in tags and exclude become semicolons before storage, and
                            // exclude is written into the Titles column.
                            string tags = "";
                            if (data.tags != null)
                            {
                                tags = data.tags;
                                tags = tags.Replace(",", ";");
                            }
                            string exclude = "";
                            if (data.exclude != null)
                            {
                                exclude = data.exclude;
                                exclude = exclude.Replace(",", ";");
                            }

                            // The new node gets EndMark 1, and SELECT @@IDENTITY returns its row
                            // id.
                            sql = "insert into " + table + " (BM0000,MC0000,ParentBM,EndMark,ListID,CreUser,Remark,Tags,Titles) values ('" + (parentBM + i).Replace("'", "''") + "','" + ((data.mc ?? "").ToString()).Replace("'", "''") + "','" + parentBM.Replace("'", "''") + "',1," + ListID + "," + user.UserID + ",'" + note.Replace("'", "''") + "','" + tags.Replace("'", "''") + "','" + exclude.Replace("'", "''") + "'); SELECT @@IDENTITY";
                            object id = tdata.ExecuteScalar(sql);
                            dataval = parentBM + i;

                            // With childbm set, the new node is placed between parentBM and an
                            // existing child. The child's id and code are passed with the new code
                            // as its target parent, and then the new node's id is passed with its
                            // code, its parent and the child code. This path returns without
                            // writing the creation log or returning node data.
                            if (data.childbm != null)
                            {
                                sql = "select id from BM_DocumentMapAll where bm0000='" + (data.childbm.ToString()).Replace("'", "''") + "' and ListID=" + ListID.ToString();
                                object parentnodeid = tdata.ExecuteScalar(sql);

                                ChangeBMAndParentBMForDocumentMap(parentnodeid.ToString(), data.childbm, parentBM + i, ListID.ToString(), "");
                                ChangeBMAndParentBMForDocumentMap(id.ToString(), parentBM + i, parentBM, ListID.ToString(), data.childbm);

                                return new c<bool, string, string>(true, "", "操作成功");
                            }
                            // The creation log row is written only when an identity value came
                            // back.
                            if (!System.Convert.IsDBNull(id) && id != null)
                            {
                                sql = "insert into BM_DocumentMapAllLog (NodeID,NodeName,OPerateName,OperateUser,OperateDate)  values (" + id + ",'" + ((data.mc ?? "").ToString()).Replace("'", "''") + "','创建'," + user.UserID + ",getdate())";
                                tdata.ExecuteNonQuery(sql);
                            }
                            return new c<bool, object, string>(true, GetOneNodeForDocumentMap(id.ToString(), ListID), "操作成功");
                        }
                    }
                    // Reached only when every candidate suffix at this level is taken.
                    return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = dataval, message = "该级编码已用完" };
                }
                else if (flag == "2")
                {
                    // Flag 2 edits the node whose code is data.bm within ListID, using one of
                    // three modes. If mc is present, the node is renamed and optionally given a
                    // remark. If ids is present, fields are copied from resume rows. Otherwise
                    // Titles and Tags are set. The tags and exclude values are used only in the
                    // last mode.
                    dataval = data.bm;
                    string bm = (dataval ?? "").Replace("'", "''");
                    string tags = "";
                    if (data.tags != null)
                    {
                        tags = data.tags;
                        tags = tags.Replace(",", ";");
                    }
                    string exclude = "";
                    if (data.exclude != null)
                    {
                        exclude = data.exclude;
                        exclude = exclude.Replace(",", ";");
                    }
                    if (data.mc != null)
                    {
                        sql = "update BM_DocumentMapAll set MC0000='" + (data.mc).Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + bm + "'";
                        tdata.ExecuteNonQuery(sql);

                        if (data.note != null)
                        {
                            sql = "update BM_DocumentMapAll set Remark='" + ((data.note ?? "").ToString()).Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + bm + "'";
                            tdata.ExecuteNonQuery(sql);
                        }
                    }
                    else
                    {
                        if (data.ids != null)
                        {
                            // Every id updates the same node, so with several ids the values of
                            // the last one remain. If no resume row exists, the name fields stay
                            // empty but BossID is still written.
                            foreach (var item in data.ids)
                            {
                                var id = (int)item;
                                string fullname = "";
                                string note = "";
                                string bossname = "";
                                sql = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + id;
                                System.Data.SqlClient.SqlDataReader reader = tdata.ExecuteReader(sql);
                                while (reader.Read())
                                {
                                    // The displayed name is A0101 and A0206 joined by a space. F4
                                    // becomes the remark and A0102 becomes BossName.
                                    fullname = (reader["A0101"] ?? "") + " " + (reader["A0206"] ?? "");
                                    note = (reader["F4"] ?? "").ToString();
                                    bossname = (reader["A0102"] ?? "").ToString();
                                }
                                // The reader and the connection are closed before the update runs
                                // on the same TDataAccess.
                                reader.Close();
                                tdata.Close();

                                sql = "update BM_DocumentMapAll set BossID=" + id + ",MC0000='" + fullname.Replace("'", "''") + "',Remark='" + note.Replace("'", "''") + "',BossName='" + bossname.Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + bm + "'";
                                tdata.ExecuteNonQuery(sql);
                            }
                        }
                        else
                        {
                            sql = "update BM_DocumentMapAll set Titles='" + exclude.Replace("'", "''") + "',Tags='" + tags.Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + bm + "'";
                            tdata.ExecuteNonQuery(sql);
                        }
                    }
                    // The node id is read again so the edited node can be returned to the caller.
                    sql = "select id from BM_DocumentMapAll where ListID=" + ListID + " and bm0000='" + bm + "'";
                    object nodeid = tdata.ExecuteScalar(sql);
                    return new c<bool, object, string>(true, GetOneNodeForDocumentMap(nodeid.ToString(), ListID), "操作成功");
                }
                else if (flag == "3")
                {
                    // Deletion requires the right code 24010251 for the current user.
                    if (!TWebUser.HaveRight("24010251", user.UserID))
                    {
                        return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = dataval, message = "没有权限操作，请联系系统管理员授权" };
                    }
                    dataval = data.bm;
                    string bm = (dataval ?? "").Replace("'", "''");
                    sql = "select MC0000 from BM_DocumentMapAll where ListID=" + ListID + " and BM0000='" + bm + "'";
                    string logfile = (tdata.ExecuteScalar(sql)).ToString();
                    // A log entry records the deleted node's name and today's date. Its identity
                    // ties the history snapshot to this deletion.
                    sql = "insert into DocumentMapAllLog (ListID,Content,ModifyUser,ModifyDate) values (" + ListID + ",'【删除】" + logfile.Replace("'", "''") + "(" + System.DateTime.Now.ToString("yyyy-MM-dd") + ")'," + user.UserID + ",getdate()); select @@IDENTITY";
                    var logid = tdata.ExecuteScalar(sql);
                    // The snapshot copies every row of the list, not only the subtree, so the
                    // whole tree as it stood before the deletion can be found by LogID.
                    sql = "insert into BM_DocumentMapAllHistory (LogID,ListID,ResumeCnt,BossName,BossID,BM0000,MC0000,ParentBM,Grade,PYDM,EndMark,enus,zhtw,ColOrder,CreUser,Remark,Tags,Titles,HighFlag,Expanded ) select " + logid + ",ListID,ResumeCnt,BossName,BossID,BM0000,MC0000,ParentBM,Grade,PYDM,EndMark,enus,zhtw,ColOrder,CreUser,Remark,Tags,Titles,HighFlag,Expanded from BM_DocumentMapAll where ListID=" + ListID;
                    tdata.ExecuteNonQuery(sql);
                    // Child codes begin with their parent's code, so the prefix match removes the
                    // node and all of its descendants. For example, bm "10" removes "10", "1010"
                    // and "101012".
                    sql = "delete from BM_DocumentMapAll where ListID=" + ListID + " and BM0000 like '" + bm + "%'";
                    tdata.ExecuteNonQuery(sql);
                }
            }
            catch (Exception)
            {
                // On failure, dataval may still hold the code chosen or read before the exception.
                return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = dataval, message = "操作失败" };
            }
            // Reached after a deletion and for any flag other than 1, 2 or 3.
            return new SelsaRio.Entity.BaseEntity<string, string>() { status = true, data = dataval, message = "操作成功" };
        }
    }
}
