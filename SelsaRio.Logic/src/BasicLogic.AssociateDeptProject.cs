/*
 * Links resume records to department nodes of a project's organisation table, picked by
 * `data.flag`. With 1 it adds new child nodes with generated codes, with 2 it edits one existing
 * node, and with 3 it deletes a node and its subtree. The single `TDataAccess` instance is reused
 * for every lookup and write in a call. Flags 1 and 2 return anonymous objects, while flag 3,
 * unknown flags and any exception return a `BaseEntity`. `QuoteSqlObjectName` brackets the
 * caller-supplied table name before it is put into SQL.
 */
using System;
using System.Linq;
using SelsaRio.Core;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using System.Web;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using SelsaRio.Logic;
using SelsaRio.Entity.Base;
using log4net;
namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// 关联组织部门和项目部门
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object AssociationDeptProjectTable(dynamic data, ref int ProjectID)
        {
            // Set before the try so the catch block can still return whatever code was read.
            string bm = "";
            try
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();


                string str = "";

                string tablename = QuoteSqlObjectName((string)data.tablename);

                string flag = data.flag.ToString();

                // `ProjectID` is a ref parameter, so the caller sees the mapped id even when a
                // later step fails.
                ProjectID = data.projectid;
                ProjectID = GlobalProject.GetProjectMannpginCopyPID(ProjectID);

                if (flag == "1") //自动规则
                {
                    //tags标签 titles头衔
                    foreach (var ids in data.ids)
                    {

                        int id = (int)ids;

                        string pbm = data.parentbm.ToString();
                        // A parent code of "0" means the root, matched below as a null or empty
                        // `ParentBM`.
                        if (pbm == "0")
                        {
                            pbm = "";
                        }

                        // Loads the codes of the parent's existing children so that a free suffix
                        // can be searched in memory.
                        str = "select isnull(BM0000,'') BM0000 from " + tablename + " where ProjectID=" + ProjectID + " and isnull(ParentBM,'')='" + pbm.Replace("'", "''") + "'";

                        DataView dv = da.ExecuteWithQuery(str).Tables[0].DefaultView;
                        int fromindex = 10;
                        int toindex = 99;
                        // With the flag at "1", three-digit suffixes (100–998) are used instead of
                        // two-digit ones (10–98); the upper bound is exclusive.
                        if (GlobalView.GetFrameworkRightFlagParam() == "1")
                        {
                            fromindex = 100;
                            toindex = 999;
                        }
                        for (int i = fromindex; i < toindex; i++)
                        {
                            // For example, with parent "01" and children "0110" and "0111" already
                            // present, the first empty filter is at i=12, giving code "0112"; if
                            // every suffix is taken, nothing is inserted for this id.
                            dv.RowFilter = "BM0000='" + pbm.Replace("'", "''") + i + "'";

                            if (dv.Count == 0)
                            {
                                //tags
                                string titles = "";
                                if (data.tags != null)
                                {
                                    titles = data.tags;
                                    titles = titles.Replace(",", ";");
                                }

                                //头衔
                                string exclude = "";
                                if (data.exclude != null)
                                {
                                    exclude = data.exclude;
                                    exclude = exclude.Replace(",", ";");
                                }

                                //数据信息
                                string mc = "";
                                string remark = "";
                                string name = "";
                                str = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + id;
                                SqlDataReader dr = da.ExecuteReader(str);
                                // If no resume row matches, the values stay empty; if several
                                // match, the last one read wins.
                                while (dr.Read())
                                {
                                    mc = dr["A0101"].ToString();
                                    remark = dr["A0206"].ToString() + "·" + dr["F4"].ToString();
                                    name = dr["A0102"].ToString();
                                }
                                dr.Close();
                                da.Close();

                                // The new node is marked `EndMark` 1. `data.tags` is written to
                                // the `Tags` column and `data.exclude` to `Titles`, with commas
                                // turned into semicolons.
                                str = "insert into " + tablename + " (BossID,BossName,BM0000,MC0000,ParentBM,EndMark,ProjectID,CreUser,Remark,Tags,Titles) values (" + id + ",'" + name.Replace("'", "''") + "','" + pbm.Replace("'", "''") + i + "','" + mc.Replace("'", "''") + "','" + pbm.Replace("'", "''") + "',1," + ProjectID + "," + user.UserID + ",'" + remark.Replace("'", "''") + "','" + titles.Replace("'", "''") + "','" + exclude.Replace("'", "''") + "'); SELECT @@IDENTITY"; //认领部门

                                da.ExecuteScalar(str);

                                // Only the first free suffix is used per id, so each id gets
                                // exactly one new node.
                                break;
                            }
                        }
                    }

                    // Runs once, after every id has been handled.
                    GlobalProject.UpdateMapCnt(ProjectID);
                    return new { status = true, message = "操作成功" };
                }
                else if (flag == "2")//手动规则
                {
                    //tags标签 titles头衔
                    bm = data.bm;

                    string Titles = "";
                    if (data.tags != null)
                    {
                        Titles = data.tags;
                        Titles = Titles.Replace(",", ";");
                    }



                    string Remark = "";
                    if (data.exclude != null)
                    {
                        Remark = data.exclude;
                        Remark = Remark.Replace(",", ";");
                    }

                    // If a note is given, the tags, titles and remark are updated together and any
                    // `ids` are ignored.
                    if (data.note != null)
                    {
                        str = "update BM_DEPTProjectAll set Titles='" + Remark.Replace("'", "''") + "',Tags='" + Titles.Replace("'", "''") + "',Remark='" + data.note.ToString().Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + bm.Replace("'", "''") + "'";
                        da.ExecuteNonQuery(str);
                    }
                    //project
                    else if (data.ids != null)
                    {
                        // Every id overwrites the same row, so only the last id's boss data
                        // remains.
                        foreach (var item in data.ids)
                        {
                            int id = (int)item;
                            string mc = "";
                            string remark = "";
                            string name = "";
                            str = "select A0101,A0102,F4,A0206 from zpresumeinfo where id=" + id;
                            SqlDataReader dr = da.ExecuteReader(str);
                            while (dr.Read())
                            {
                                mc = dr["A0101"].ToString();
                                remark = dr["A0206"].ToString() + "·" + dr["F4"].ToString();
                                name = dr["A0102"].ToString();
                            }
                            dr.Close();
                            da.Close();
                            str = "update BM_DEPTProjectAll set BossID=" + id + ",MC0000='" + mc.Replace("'", "''") + "',Remark='" + remark.Replace("'", "''") + "',BossName='" + name.Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + bm.Replace("'", "''") + "'";
                            da.ExecuteNonQuery(str);
                        }
                    }
                    else
                    {
                        str = "update BM_DEPTProjectAll set Titles='" + Remark.Replace("'", "''") + "',Tags='" + Titles.Replace("'", "''") + "' where ProjectID=" + ProjectID + " and bm0000='" + bm.Replace("'", "''") + "'";
                        da.ExecuteNonQuery(str);
                    }


                    // Re-reads the row id to return the refreshed node; if no row has this code,
                    // `oid` is null and `ToString` throws, which ends in the failure result.
                    str = "select id from BM_DEPTProjectAll where ProjectID=" + ProjectID + " and bm0000='" + bm.Replace("'", "''") + "'";
                    object oid = da.ExecuteScalar(str);

                    return new { status = true, data = GetOneNode(oid.ToString(), ProjectID), message = "操作成功" };
                }
                else if (flag == "3")//取消单位组织配置
                {
                    bm = data.bm;
                    // The `LIKE` prefix also removes descendants, for example bm "0110" deletes
                    // "0110" and "011010".
                    str = "delete from BM_DEPTProjectAll where ProjectID=" + ProjectID + " and BM0000 like '" + bm.Replace("'", "''") + "%'";
                    da.ExecuteNonQuery(str);

                    GlobalProject.UpdateMapCnt(ProjectID);
                }
            }
            catch (Exception)
            {
                // Every exception becomes the same failure object carrying the code read so far.
                return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = bm, message = "操作失败" };
            }

            // Reached after flag 3 and after any unrecognised flag, which reports success without
            // touching data.
            return new SelsaRio.Entity.BaseEntity<string, string>() { status = true, data = bm, message = "操作成功" };

        }

        private static string QuoteSqlObjectName(string name)
        {
            if (name == null)
            {
                return null;
            }
            // Each dot-separated part is bracketed and any closing bracket doubled, so
            // "dbo.My]Tab" becomes "[dbo].[My]]Tab]".
            return string.Join(".", name.Split('.').Select(p => "[" + p.Replace("]", "]]") + "]"));
        }
    }
}
