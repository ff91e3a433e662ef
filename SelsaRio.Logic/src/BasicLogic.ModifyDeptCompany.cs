/*
 * Adds, renames or deletes nodes in one company's coded hierarchy, in the table named by the
 * request, and returns a status, data and message result. The dynamic request carries the table
 * name, an operation flag (1 insert, 2 rename, 3 delete), the company id and the node fields. SQL
 * is built as text: values have single quotes doubled, and the table name is bracket-quoted by
 * QuoteTableName. A child code is its parent code plus a fixed-width counter, so a node's whole
 * subtree is every row whose code starts with that node's code. For the all-company table, inserts
 * and deletes also store the company's row count on KeyCustomer, and each delete first copies the
 * company's whole tree into a history table.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using LsDataAccess;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class BasicLogic: BaseLogic
    {
        #region 组织架构
        /// <summary>
        /// CompanyID is set from data.companyid before any permission check runs, so the caller
        /// gets it back even when the result is a failure.
        /// </summary>
        public BaseEntity<string, string> ModifyDeptCompanyTable(dynamic data,ref int CompanyID)
        {
            // Holds the affected code: the generated code on insert, or the requested bm on rename
            // and delete. If it is still empty after the insert loop, no free code was left.
            string _data = "";
            try
            {
                TDataAccess TDA = new TDataAccess();
                string SQL = "";
                string tablename = data.tablename;
                // Requests for BM_DEPTCompany are sent to the all-company table, so every later
                // check against bm_deptcompanyall covers them too.
                if (tablename == "BM_DEPTCompany")
                    tablename = "BM_DEPTCompanyAll";
                string tableSql = QuoteTableName(tablename);
                string parentBM = "";
                string flag = data.flag.ToString();
                CompanyID = data.companyid;           
                // Both maintainer checks apply only to the all-company table, and user id -99
                // skips them.
                if (tablename.ToLower().Trim() == "bm_deptcompanyall" && user.UserID != (-99))
                {
                    if (GlobalView.GetEditFrameworkRightFlagParam() == "1")
                    {
                        // A comma is put in front of the stored list and the match looks for
                        // ",id,", so the id must be a whole entry with a comma after it. For
                        // example, "5,12," becomes ",5,12,", which matches "%,12,%" but not
                        // "%,2,%".
                        SQL = "select count(1) from keycustomer where id=" + CompanyID + " and ','+isnull(MaintenancePerson,'') like '%," + user.UserID + ",%'";
                        if (TDA.ExecuteScalar(SQL).ToString() == "0")
                        {
                            return new BaseEntity<string, string>() { status = false, data = _data, message = "公司组织架构图,只有维护者才能新增修改" };
                        }
                    }                             
                    if (GlobalView.GetMappingRightFlagParam() == "1" && user.UserID != (-99))
                    {
                        // Unlike the check above, an empty MapMaintenanceUser passes, so this only
                        // limits companies that have map maintainers set.
                        SQL = "select count(1) from keycustomer where id=" + CompanyID + " and (isnull(MapMaintenanceUser,'')='' or ','+isnull(MapMaintenanceUser,'') like '%," + user.UserID + ",%')";
                        if (TDA.ExecuteScalar(SQL).ToString() == "0")
                        {
                            return new BaseEntity<string, string>() { status = false, data = _data, message = "公司组织架构图设置了维护人，只有维护人才能增加。" };
                        }
                    }
                }

                if (flag=="1")
                {
                    parentBM = data.parentbm.ToString();
                    // A parent of "0" means a top-level node, which is stored with an empty
                    // ParentBM.
                    if (parentBM=="0")
                    {
                        parentBM = "";
                    }
                    string parentSql = parentBM.Replace("'", "''");

                    // All sibling codes under the parent are loaded once; the loop then tests each
                    // candidate with an in-memory filter instead of one query per candidate.
                    SQL = "select isnull(BM0000,'') BM0000 from " + tableSql + " where CompanyID=" + CompanyID + " and isnull(ParentBM,'')='" + parentSql + "'";
                    DataView dv_bm = TDA.ExecuteWithQuery(SQL).Tables[0].DefaultView ;
                    // The end value is excluded, so candidates run 10..98 by default or 100..998.
                    // For example, parent "1012" tries "101210", then "101211", and takes the
                    // first one not in use.
                    int start = 10;
                    int end = 99;
                    if (GlobalView.GetFrameworkRightFlagParam() == "1")
                    {
                        start = 100;
                        end = 999;
                    }
                    for (int i = start; i < end; i++)
                    {
                        dv_bm.RowFilter= "BM0000='" + parentSql + i + "'";
                        if (dv_bm.Count==0)
                        {
                            // Generic insert for other tables. For the all-company table it is
                            // replaced below by an insert that also stores the creator, remark,
                            // tags and the exclude list. Commas in the tags and exclude list
                            // become semicolons, and the exclude list goes into Titles.
                            SQL = "insert into " + tableSql + " (BM0000,MC0000,ParentBM,EndMark,CompanyID) values ('"
                                    + parentSql + i + "','" + Convert.ToString((object)data.mc).Replace("'", "''") + "','" + parentSql + "',1," + CompanyID + ")";
                            if (tablename.Trim().ToLower() == "bm_deptcompanyall")
                            {
                                string note = "";
                                if (data.note != null)
                                    note = data.note;
                                string tags = "";
                                if (data.tags != null)
                                {
                                    tags = data.tags.ToString();
                                    tags = tags.Replace(",", ";");
                                }
                                string exclude = "";
                                if (data.exclude != null)
                                {
                                    exclude = data.exclude.ToString();
                                    exclude = exclude.Replace(",", ";");
                                }
                                SQL = "insert into " + tableSql
                                    + " (BM0000,MC0000,ParentBM,EndMark,CompanyID,CreUser,Remark,Tags,Titles) values ('"
                                    + parentSql + i + "','" + Convert.ToString((object)data.mc).Replace("'", "''") + "','" + parentSql + "',1," + CompanyID + "," + user.UserID + ",'" + note.Replace("'", "''") + "','"
                                    + tags.Replace("'", "''") + "','" + exclude.Replace("'", "''") + "')";
                            }

                            
                            //执行SQL 插入新部门
                            TDA.ExecuteNonQuery(SQL);
                            // Built from the unescaped parentBM, so the caller receives the real
                            // stored code.
                            _data = parentBM + i;
                            if (tablename.Trim().ToLower() == "bm_deptcompanyall")
                            {
                                //更新分支机构数
                                SQL = "select count(1) from bm_deptcompanyall where CompanyID=" + CompanyID;
                                // The variable called note holds the company's row count here.
                                // MapFlag becomes 1 because the new row means at least one row
                                // exists.
                                object note = TDA.ExecuteScalar(SQL);
                                SQL = "update KeyCustomer Set MapFlag=1,MapCnt=" + note + " where ID=" + CompanyID;
                                TDA.ExecuteNonQuery(SQL);
                            }
                            // Stops at the first free code. If every candidate is taken, _data
                            // stays empty and the level-exhausted failure is returned.
                            break;
                        }
                    }
                    if (_data == "")
                    {
                        return new BaseEntity<string, string>() { status = false, data = _data, message = "该级编码已用完" };
                    }
                    if (tablename.Trim().ToLower() == "bm_deptcompanyall")
                    {
                        //判断是否为末级节点
                        if (data.childbm != null && data.childbm != "")
                        {
                            //将插入数据转换成末级节点
                            SQL = "select id from bm_deptcompanyall where Companyid=" + CompanyID + " and BM0000='" + Convert.ToString((object)data.childbm).Replace("'", "''") + "'";
                            object id = TDA.ExecuteScalar(SQL);
                            
                            this.ChangeBMAndParentBM(id.ToString(), data.childbm, _data, CompanyID.ToString());
                            
                        }
                    }
                }
                else if (flag=="2")
                {
                    //修改节点记录
                    if (!TWebUser.HaveRight("24010155", user.UserID))
                    {
                        return new BaseEntity<string, string>() { status = false, data = _data, message = "没有权限操作，请联系系统管理员授权" };
                    }
                    _data = data.bm;
                    string bmSql = Convert.ToString((object)data.bm).Replace("'", "''");
                    SQL = "update " + tableSql + " set mc0000='" + Convert.ToString((object)data.mc).Replace("'", "''") 
                        + "' where CompanyID=" + CompanyID + " and bm0000='" + bmSql + "'";
                    TDA.ExecuteNonQuery(SQL);
                    // The extra fields are written only when the name equals BM_DEPTCompanyAll
                    // exactly, case included, and note is present. Tags and exclude default to
                    // empty, so they are cleared when the request leaves them out.
                    if (tablename=="BM_DEPTCompanyAll" && data.note != null)
                    {
                        string tags = "";
                        if (data.tags!=null)
                        {
                            tags = data.tags.ToString();
                            tags = tags.Replace(",", ";");
                        }
                        string exclude = "";
                        if (data.exclude!=null)
                        {
                            exclude = data.exclude.ToString();
                            exclude = exclude.Replace(",", ";");
                        }
                        SQL = "update " + tableSql + " set Titles='" + exclude.Replace("'", "''") + "',Tags='" + tags.Replace("'", "''") 
                            + "',Remark='" + data.note.ToString().Replace("'", "''") + "' where CompanyID=" + CompanyID + " and bm0000='" + bmSql + "'";
                        TDA.ExecuteNonQuery(SQL);
                    }
                }
                else if (flag=="3")
                {
                    //删除节点记录
                    if(!TWebUser.HaveRight("24010156", user.UserID))
                    {
                        return new BaseEntity<string, string>() { status = false, data = _data, message = "没有权限操作，请联系系统管理员授权" };
                    }
                    _data = data.bm;
                    // A null bm becomes empty here. With an empty code, the LIKE pattern below
                    // matches every row of the company.
                    string bmSql = (_data ?? "").Replace("'", "''");
                    if (tablename.Trim().ToLower() == "bm_deptcompanyall")
                    {
                        //增加删除日志
                        SQL = "select MC0000 from bm_deptcompanyall where CompanyID=" + CompanyID + " and BM0000='" + bmSql + "'";
                        // The deleted node's name is read before deletion so the log entry can
                        // show it.
                        string bmname = TDA.ExecuteScalar(SQL).ToString();
                        SQL = "insert into DEPTCompanyAllLog (CompanyID,Content,ModifyUser,ModifyDate) values (" 
                            + CompanyID + ",'【删除】" + bmname.Replace("'", "''") + "(" + DateTime.Now.ToString("yyyy-MM-dd") + ")'," + user.UserID + ",getdate()); select @@IDENTITY";
                        object logid = TDA.ExecuteScalar(SQL);
                        // Copies every row of the company, not just the deleted branch, so the
                        // history holds the full tree as it was before the delete.
                        SQL = "insert into BM_DEPTCompanyAllHistory (LogID,CompanyID,ResumeCnt,BossName,BossID,BM0000,MC0000,ParentBM,Grade,PYDM,EndMark,enus,zhtw,ColOrder,CreUser,Remark,Tags,Titles) " +
                            "select " + logid + ",CompanyID,ResumeCnt,BossName,BossID,BM0000,MC0000,ParentBM,Grade,PYDM,EndMark,enus,zhtw,ColOrder,CreUser,Remark,Tags,Titles from bm_deptcompanyall where CompanyID=" + CompanyID;
                        TDA.ExecuteNonQuery(SQL);
                    }

                    // The prefix match removes the node and all its descendants, because every
                    // child code extends its parent's code.
                    SQL = "delete from " + tableSql + " where CompanyID=" + CompanyID + " and BM0000 like '" + bmSql + "%'";
                    TDA.ExecuteNonQuery(SQL);

                    if (tablename.Trim().ToLower() == "bm_deptcompanyall")
                    {
                        //更新分支机构数
                        SQL = "select count(1) from bm_deptcompanyall where CompanyID=" + CompanyID;
                        object note = TDA.ExecuteScalar(SQL);
                        int flag_new = 1;
                        // MapFlag drops to 0 once the company has no rows left.
                        if (note.ToString() == "0")
                        {
                            flag_new = 0;
                        }
                        SQL = "update KeyCustomer Set MapFlag=" + flag_new + ",MapCnt=" + note + " where ID=" + CompanyID;
                        TDA.ExecuteNonQuery(SQL);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the call with a failed result that carries the exception
                // message and whatever _data held at that point. Statements that already ran are
                // not undone here.
                return new BaseEntity<string, string>() { status = false, data = _data, message = ex.Message };
            }
            return new BaseEntity<string, string>() { status = true, data = _data,message="操作成功" };
        }

        /// <summary>
        /// Each dot-separated part is wrapped in brackets, with closing brackets inside it doubled.
        /// For example, "dbo.[BM_DEPTCompanyAll]" becomes "[dbo].[BM_DEPTCompanyAll]", and "a]b"
        /// becomes "[a]]b]".
        /// </summary>
        private static string QuoteTableName(string name)
        {
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // A part that already has brackets is unwrapped first so it is not wrapped twice.
                if (part.StartsWith("[") && part.EndsWith("]") && part.Length >= 2)
                    part = part.Substring(1, part.Length - 2);
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
        #endregion
    }
}
