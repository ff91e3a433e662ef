/*
 * Creates, edits and deletes nodes of a per-project document map stored in BM_DocumentMapAll, with
 * the action chosen by a flag in a dynamic request object. Each node's code in BM0000 extends its
 * parent's code with a two- or three-digit suffix, so a subtree is every code that starts with the
 * node's code. Node names and remarks are copied from zpresumeinfo rows picked by id, and each
 * such pick raises that row's MapCnt by one. Text placed into SQL has its single quotes doubled,
 * mostly through EscapeSqlText.
 */
using System;
using System.Linq;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Core;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        #region 地图目录
        /// <summary>
        /// Reads flag and projectid from data, plus ids, parentbm, bm, tags, exclude and note
        /// depending on the flag. ListID is overwritten with projectid, so the caller gets the
        /// project back. Flag 1 returns an anonymous success object, and flag 2 one that also
        /// carries the refreshed node. Flag 3 or any other flag falls through to a BaseEntity
        /// carrying bm. Any exception yields status false with whatever bm held at that point.
        /// </summary>
        public object AssociationDocumentMapTable(object data, ref int ListID)
        {
            string bm = "";
            LsDataAccess.TDataAccess dataAccess;
            string sql, tableName, parentBm;
            string flag;
            int bossId;
            DataView existView;
            int startNo, endNo, no;
            string tags, titles, nodeName, nodeRemark, bossName;
            System.Data.SqlClient.SqlDataReader reader;
            object nodeId;
            try
            {
                dataAccess = new LsDataAccess.TDataAccess();
                sql = "";
                tableName = "BM_DocumentMapAll";
                parentBm = "";
                flag = (data as dynamic).flag.ToString();
                ListID = (data as dynamic).projectid;
                // Flag 1 adds one leaf under parentbm for every id, each in the first free code
                // slot.
                if (flag == "1")
                {
                    foreach (dynamic item in (data as dynamic).ids)
                    {
                        bossId = (int)item;
                        if ((data as dynamic).parentbm != null)
                        {
                            parentBm = (data as dynamic).parentbm.ToString();
                        }
                        else
                        {
                            parentBm = "";
                        }
                        // A parent code of "0" means the root, stored as an empty or null
                        // ParentBM.
                        if (parentBm == "0")
                        {
                            parentBm = "";
                        }
                        // Existing child codes under the parent are reloaded for each id, so a
                        // code inserted for an earlier id is seen when placing the next one.
                        sql = "select isnull(BM0000,'') BM0000 from " + tableName + " where ListID=" + ListID + " and isnull(ParentBM,'')='" + EscapeSqlText(parentBm) + "'";
                        existView = dataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        startNo = 10;
                        endNo = 99;
                        // The suffix range depends on a framework setting: 10 to 98 normally, and
                        // 100 to 998 when it returns "1", since the loop's upper bound is
                        // exclusive.
                        if (GlobalView.GetFrameworkRightFlagParam() == "1")
                        {
                            startNo = 100;
                            endNo = 999;
                        }
                        // Picks the lowest unused suffix: with parent "12" and children "1210" and
                        // "1211", no reaches 12 and yields code "1212". If every slot is taken,
                        // nothing is inserted for that id.
                        for (no = startNo; no < endNo; no++)
                        {
                            existView.RowFilter = "BM0000='" + EscapeSqlText(parentBm) + no + "'";
                            if (existView.Count == 0)
                            {
                                tags = "";
                                if ((data as dynamic).tags != null)
                                {
                                    tags = (data as dynamic).tags;
                                    // Comma-separated lists are stored with semicolons.
                                    tags = tags.Replace(",", ";");
                                }
                                titles = "";
                                if ((data as dynamic).exclude != null)
                                {
                                    titles = (data as dynamic).exclude;
                                    titles = titles.Replace(",", ";");
                                }
                                nodeName = "";
                                nodeRemark = "";
                                bossName = "";
                                sql = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + bossId;
                                reader = dataAccess.ExecuteReader(sql);
                                // If no row matches the id, the name, remark and boss name stay
                                // empty; with several rows the last one read wins.
                                while (reader.Read())
                                {
                                    nodeName = reader["A0101"].ToString();
                                    // The remark joins A0206 and F4 with a middle dot.
                                    nodeRemark = reader["A0206"].ToString() + "·" + reader["F4"].ToString();
                                    bossName = reader["A0102"].ToString();
                                }
                                reader.Close();
                                dataAccess.Close();
                                sql = "update zpresumeinfo set MapCnt=isnull(MapCnt,0)+1 where id=" + bossId;
                                dataAccess.ExecuteNonQuery(sql);
                                // New rows are leaves (EndMark 1) owned by the current user. The
                                // identity value returned by the batch is not used.
                                sql = "insert into " + tableName + " (BossID,BossName,BM0000,MC0000,ParentBM,EndMark,ListID,CreUser,Remark,Tags,Titles) values (" + bossId +
                                ",'" + bossName.Replace("'", "''") + "','" + EscapeSqlText(parentBm) + no + "','" + nodeName.Replace("'", "''") + "','" + EscapeSqlText(parentBm) + "',1," + ListID + "," + user.UserID + ",'" + nodeRemark.Replace("'", "''") + "','" + tags.Replace("'", "''") + "','" + titles.Replace("'", "''") + "'); SELECT @@IDENTITY";
                                dataAccess.ExecuteScalar(sql);
                                break;
                            }
                        }
                    }
                    return new { status = true, message = "操作成功" };
                }
                else if (flag == "2")
                {
                    bm = (data as dynamic).bm;
                    tags = "";
                    if ((data as dynamic).tags != null)
                    {
                        tags = (data as dynamic).tags;
                        tags = tags.Replace(",", ";");
                    }
                    titles = "";
                    if ((data as dynamic).exclude != null)
                    {
                        titles = (data as dynamic).exclude;
                        titles = titles.Replace(",", ";");
                    }
                    // Flag 2 edits the node with code bm. A note rewrites Titles, Tags and Remark;
                    // without a note, ids rebind the node; with neither, only Titles and Tags
                    // change.
                    if ((data as dynamic).note != null)
                    {
                        sql = "update BM_DocumentMapAll set Titles='" + titles.Replace("'", "''") + "',Tags='" + tags.Replace("'", "''") + "',Remark='" + (data as dynamic).note.ToString().Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + EscapeSqlText(bm) + "'";
                        dataAccess.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        if ((data as dynamic).ids != null)
                        {
                            // Each id overwrites the same node's boss fields, so the last id
                            // decides the result, while MapCnt rises for every id.
                            foreach (dynamic item in (data as dynamic).ids)
                            {
                                bossId = (int)item;
                                nodeName = "";
                                nodeRemark = "";
                                bossName = "";
                                sql = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + bossId;
                                reader = dataAccess.ExecuteReader(sql);
                                while (reader.Read())
                                {
                                    nodeName = reader["A0101"].ToString();
                                    nodeRemark = reader["A0206"].ToString() + "·" + reader["F4"].ToString();
                                    bossName = reader["A0102"].ToString();
                                }
                                reader.Close();
                                dataAccess.Close();
                                sql = "update zpresumeinfo set MapCnt=isnull(MapCnt,0)+1 where id=" + bossId;
                                dataAccess.ExecuteNonQuery(sql);
                                sql = "update BM_DocumentMapAll set BossID=" + bossId + ",MC0000='" + nodeName.Replace("'", "''") + "',Remark='" + nodeRemark.Replace("'", "''") + "',BossName='" + bossName.Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + EscapeSqlText(bm) + "'";
                                dataAccess.ExecuteNonQuery(sql);
                            }
                        }
                        else
                        {
                            sql = "update BM_DocumentMapAll set Titles='" + titles.Replace("'", "''") + "',Tags='" + tags.Replace("'", "''") + "' where ListID=" + ListID + " and bm0000='" + EscapeSqlText(bm) + "'";
                            dataAccess.ExecuteNonQuery(sql);
                        }
                    }
                    // The node's id is read back to return its fresh view; any failure in this
                    // lookup or in building that view is caught below and reported as status
                    // false.
                    sql = "select id from BM_DocumentMapAll where ListID=" + ListID + " and bm0000='" + EscapeSqlText(bm) + "'";
                    nodeId = dataAccess.ExecuteScalar(sql);
                    return new { status = true, data = GetOneNodeForDocumentMap(nodeId.ToString(), ListID), message = "操作成功" };
                }
                else if (flag == "3")
                {
                    bm = (data as dynamic).bm;
                    // The prefix match removes the node together with all its descendants, since
                    // child codes begin with the parent code.
                    sql = "delete from BM_DocumentMapAll where ListID=" + ListID + " and BM0000 like '" + EscapeSqlText(bm) + "%'";
                    dataAccess.ExecuteNonQuery(sql);
                }
            }
            catch (Exception)
            {
                return new BaseEntity<string, string>{status = false, data = bm, message = "操作失败"};
            }
            return new BaseEntity<string, string>{status = true, data = bm, message = "操作成功"};
        }

        /// <summary>
        /// Doubles single quotes so text fits inside a quoted SQL literal; null becomes an empty
        /// string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
