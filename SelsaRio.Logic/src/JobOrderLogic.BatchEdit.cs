/*
 * Applies one batch edit to a set of KeyProject rows whose IDs come in data.otherid, after a
 * permission check. It builds a single UPDATE from whichever optional payload fields are non-null,
 * then runs insert batches that add team members to keyprojectgroup and keyprojectgroupLT. Last,
 * it copies a new job status onto the KeyProjectResume rows of those projects. All statements go
 * through one TDataAccess instance. Any exception reports failure, and this method does not roll
 * back statements already executed.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using BelteRix;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 合同业务操作
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        public SelsaRio.Entity.BaseEntity<string, string> MatchEditProject(dynamic data)
        {
            // The request is refused when the user lacks right "24010240" or the demo flag
            // parameter is "1". This returns before any database work.
            if (SelsaRio.Core.TWebUser.HaveRight("24010240", user.UserID) == false || GlobalView.GetDemoSystemFlagParam() == "1")
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权。" };
            }
            LsDataAccess.TDataAccess das = new LsDataAccess.TDataAccess();
            string rest = "";
            try
            {
                string ids = "";
                // Each id is read as an int, so the list holds only integers. For example, [4, 9]
                // becomes "4,9,", and the code below trims it to "4,9".
                foreach (int id in data.otherid)
                {
                    ids = ids + id.ToString() + ",";
                }
                // With an empty otherid list, nothing is executed and the method still returns
                // success.
                if (ids != "")
                {
                    ids = ids.Substring(0, ids.Length - 1);

                    string str = "";

                    // Each section below appends "column=value,". The check below compares the
                    // statement with this exact prefix to tell whether any column was added, and
                    // the last trailing comma is cut before the WHERE clause.
                    str = "update KeyProject set ";

                    #region 更改城市
                    /**
                     * 这里要记住是 cityid 
                     **/
                    if (data.city != null)
                    {
                        string txtName = "";
                        string txtIDList = "";

                        // For codes ["01","02"], F2BMList becomes '01,02' and F2 becomes the names
                        // looked up for each code by GetGlobalCityMC, in the same order, joined
                        // with commas.
                        foreach (string codeid in data.city)
                        {
                            txtIDList = txtIDList + codeid + ",";
                            txtName = txtName + GlobalView.GetGlobalCityMC(codeid) + ",";
                        }

                        // An empty city list leaves both strings blank, so F2 and F2BMList are
                        // left unchanged.
                        if (txtIDList.Trim() != "" && txtName.Trim() != "")
                        {
                            txtIDList = txtIDList.Substring(0, txtIDList.Length - 1);

                            txtName = txtName.Substring(0, txtName.Length - 1);
                            // Single quotes are doubled so the values fit inside SQL string
                            // literals.
                            str = str + "F2='" + txtName.Replace("'", "''") + "',F2BMList='" + txtIDList.Replace("'", "''") + "',";
                        }

                    }
                    #endregion
                    #region  标签（更改）
                    if (data.tags != null)
                    {
                        string labelnames = "";
                        foreach (string item in data.tags)
                        {
                            // Tags are joined with semicolons and keep a trailing one, e.g.
                            // ["a","b"] is stored as "a;b;".
                            labelnames = labelnames + item + ";";
                        }
                        if (labelnames.Trim() != "")
                        {
                            str = str + "Tags='" + labelnames.Replace("'", "''") + "',";
                        }
                    }
                    #endregion
                    #region 操作类型

                    if (data.function != null)
                    {
                        try
                        {
                            // A value whose text is the default type name of List<object> means
                            // function came as a list, not a scalar, so it is skipped. Errors
                            // while reading it are swallowed so the other fields still update.
                            if (data.function.ToString().Trim() != "" && data.function.ToString().Trim() != "System.Collections.Generic.List`1[System.Object]")
                            {
                                str += "A0204='" + data.function.ToString().Trim().Replace("'", "''") + "',";
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }

                    #endregion
                    #region 推荐职位 (项目状态) 

                    if (data.jobStatus != null)
                    {
                        // The status is mapped through GetFormstPStatus. The same mapping is used
                        // again for the resume rows further down, so project and resume statuses
                        // match.
                        str += "PStatus='" + Convert.ToString(GetFormstPStatus(data.jobStatus)).Replace("'", "''") + "',";

                        str += "LastUpdateDate=getdate(),";   //如果更改了项目状态，将项目的最后修改时间 更改为当前时间（2018-08-09 ）
                    }
                    #endregion
                    #region  优先级（up或low）

                    // Only the three exact labels map to POrder 5, 3 and 1. Any other non-empty
                    // label adds nothing.
                    if (data.priority != null && data.priority != "")
                    {
                        if (data.priority == "High priority")
                        {
                            str += "POrder=5,";
                        }
                        else
                        {
                            if (data.priority == "Medium priority")
                            {
                                str += "POrder=3,";
                            }
                            else
                            {
                                if (data.priority == "Low priority")
                                {
                                    str += "POrder=1,";
                                }
                            }
                        }
                    }


                    #endregion
                    #region 分享更改

                    if (data.share != null)
                    {
                        // Share "1" stores 1 and "2" stores 0. Other values leave the column
                        // unchanged.
                        if (data.share.ToString() == "1")
                        {
                            str += "share=1,";
                        }
                        else
                        {
                            if (data.share.ToString() == "2")
                            {
                                str += "share=0,";  //不允许分享
                            }
                        }
                    }
                    #endregion
                    #region 创建人

                    if (data.creater != null)
                    {
                        // A non-numeric creater makes Convert.ToInt32 throw. The outer catch then
                        // reports failure before the UPDATE runs.
                        str += "PCreater=" + Convert.ToInt32(data.creater).ToString() + ",";
                    }

                    #endregion


                    #region   更新项目

                    if (str != "update KeyProject set ")
                    {
                        // For example, "update KeyProject set POrder=5," becomes "update
                        // KeyProject set POrder=5 where ID in (4,9)".
                        str = str.Substring(0, str.Length - 1) + " where ID in (" + ids + ")";
                        das.ExecuteNonQuery(str);
                    }

                    #endregion
                    #region 客户团队
                    if (data.otherUsers != null)
                    {
                        string dy = "";

                        // One INSERT…SELECT per member is collected and sent as a single command.
                        // The not-exists clause skips a user already in a project's group, so
                        // repeats add no duplicate rows and an existing member's Type stays as it
                        // was.
                        foreach (var item in data.otherUsers)
                        {
                            /**
                             * type :1 主要（负责人）2 次要1（猎头顾问） 3 次要2
                             * * */
                            dy += " insert into keyprojectgroup (PID,A0188,Type) select ID," + Convert.ToInt32(item.user.id).ToString() + ",'" + Convert.ToString(item.type).Replace("'", "''") + "' from KeyProject where ID in (" + ids + ") and not exists (select * from keyprojectgroup where pid=keyproject.id and a0188=" + Convert.ToInt32(item.user.id).ToString() + ")";
                        }
                        if (dy.Trim() != "")
                        {
                            das.ExecuteNonQuery(dy);
                        }
                    }
                    #endregion
                    #region 协同人员-猎头

                    if (data.ltusers != null)
                    {
                        string dy = "";

                        // This uses the same insert pattern as the customer team, but for
                        // keyprojectgroupLT, which has no Type column.
                        foreach (var item in data.ltusers)
                        {
                            dy += " insert into keyprojectgroupLT (PID,A0188) select ID," + Convert.ToInt32(item.user.id).ToString() + " from KeyProject where ID in (" + ids + ") and not exists (select * from keyprojectgrouplt where pid=keyproject.id and a0188=" + Convert.ToInt32(item.user.id).ToString() + ")";
                        }
                        if (dy.Trim() != "")
                        {
                            das.ExecuteNonQuery(dy);
                        }
                    }

                    #endregion
                    #region 项目简历状态

                    // This runs only after the project UPDATE and the team inserts. If one of
                    // those fails, the resume statuses are not changed.
                    if (data.jobStatus != null)
                    {
                        rest = "update KeyProjectResume set ProjectStatus='" + Convert.ToString(GetFormstPStatus(data.jobStatus)).Replace("'", "''") + "' where PID in (" + ids + ")";
                        das.ExecuteNonQuery(rest);
                    }

                    #endregion
                }
                // Success is also returned when no IDs were given or no field produced a
                // statement.
                return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
            }
            catch (Exception)
            {
                // The exception is discarded, so callers see only the generic failure message.
                return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
            }

        }
    }
}
