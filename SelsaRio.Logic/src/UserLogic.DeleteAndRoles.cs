/*
 * Handles user-related data operations on UserLogic: removing imported KPI target rows,
 * deactivating or deleting people, a scheduling entry point and listing roles for a user. Each
 * method builds SQL text by concatenating numeric IDs and runs it through its own TDataAccess
 * instance. Results are wrapped in BaseEntity or BaseList with a status flag and message. Delete
 * also recomputes assignment counts on ySysActor and resets cached GlobalView tables. GetRoleList
 * picks one of several queries depending on the current user's ID, a ySysParams value and a
 * GlobalView flag.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.UserModel;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {

        #region 绩效目标导入删除
        /// <summary>
        /// 绩效目标导入删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> DeleteMoneyKPI(dynamic data)
        {
            // The permission check runs before any database access; without the right, the method
            // returns status false and touches nothing.
            if (TWebUser.HaveRight("25020205", user.UserID) == false)
            {
                return new BaseEntity<string, string>()
                {
                    status = false,
                    data = "",
                    message = "没有权限操作，请联系系统管理员授权。"
                };
            }
            var dataquery = new TDataAccess();
            string cmdText = "";
            foreach (var kpiwrid in data.ids)
            {
                string A0188 = "";
                string YearID = "";
                try
                {
                    A0188 = "";
                    YearID = "";
                    // A non-integer element makes this cast throw; the catch below skips that item
                    // and the loop moves on to the next ID.
                    int yiquanid = (int)kpiwrid;
                    cmdText = "select A0188,YearID from KeyKPIMoney1 where ID=" + yiquanid.ToString() + "";
                    SqlDataReader reader = dataquery.ExecuteReader(cmdText);
                    // If several rows match, the last row's values win; if none match, both
                    // strings stay empty and the delete below is skipped.
                    while (reader.Read())
                    {
                        A0188 = reader["A0188"].ToString();
                        YearID = reader["YearID"].ToString();
                    }
                    reader.Close();
                    dataquery.Close();
                    long a0188Value;
                    long yearIdValue;
                    // The delete runs only when both looked-up values are non-blank and parse as
                    // long, and the parsed numbers, not the raw strings, go into the SQL.
                    if (A0188.Trim() != "" && YearID.Trim() != ""
                        && long.TryParse(A0188.Trim(), out a0188Value)
                        && long.TryParse(YearID.Trim(), out yearIdValue))
                    {
                        cmdText = "delete from KeyKPIMoney1 where ID=" + yiquanid.ToString() + "";
                        // The batch removes the KeyKPIMoney1 row by its ID and every KeyKPIMoney
                        // row sharing its A0188 and YearID. For example, ID 7 with A0188 12 and
                        // YearID 2 clears all KeyKPIMoney rows where A0188=12 and YearID=2.
                        cmdText = cmdText + " delete from KeyKPIMoney where A0188=" + a0188Value.ToString() + " and YearID=" + yearIdValue.ToString() + "";
                        dataquery.ExecuteNonQuery(cmdText);
                    }
                }
                catch (Exception ex)
                {

                }

            }


            // Success is reported even when some IDs were skipped or threw inside the loop.
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
        #endregion

        #region 普通删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> Delete(dynamic data)
        {
            var dataquery = new TDataAccess();
            string cmdText = "";
            foreach (int id in data.ids)
            {
                cmdText = "select a0191 from a01 where a0188=" + id.ToString() + "";
                var a0191 = dataquery.ExecuteScalar(cmdText);
                // An ID with no A01 row or a null A0191 is left untouched.
                if (Convert.IsDBNull(a0191) == false && a0191 != null)
                {
                    // A status of "1" is not deleted: A0191 becomes 4, role assignments are
                    // removed, and A0134 is set to the current time only if it was still null.
                    if (a0191.ToString().Trim() == "1")
                    {
                        //打开状态的删除-只是设置为离职状态
                        cmdText = "update A01 set A0191=4 where A0188=" + id.ToString() + "";
                        cmdText = cmdText + " delete from ysysactorassign where A0188=" + id.ToString();
                        cmdText = cmdText + " update A01 set A0134=getdate() where A0188=" + id.ToString() + " and A0134 is null";
                        dataquery.ExecuteNonQuery(cmdText);
                    }
                    else
                    {
                        // Any other status is hard-deleted only when the demo flag parameter is
                        // "0"; otherwise the record stays as it is.
                        if (GlobalView.GetDemoSystemFlagParam() == "0")//DemoSystem为0删除
                        {
                            //非打开状态删除
                            cmdText = "delete from A01 where A0188=" + id.ToString() + "";
                            cmdText = cmdText + " delete from ysysactorassign where A0188=" + id.ToString();
                            dataquery.ExecuteNonQuery(cmdText);
                        }
                    }
                }
            }
            //更新角色管理人数，AssignCount字段
            cmdText = "update ySysActor set AssignCount=t2.cnt from (select count(*) cnt,actorid from ySysActorAssign group by actorid) t2 where t2.actorid=ySysActor.actorid";
            // The update joins on per-actor counts from ySysActorAssign, so actors that have no
            // assignments left are not matched and keep their previous AssignCount.
            dataquery.ExecuteNonQuery(cmdText);

            // These cached views are set to null after the changes so they no longer hold the rows
            // read before this deletion.
            GlobalView.GlobaldvA01 = null;
            GlobalView.GlobaldvA01Open = null;
            GlobalView.GlobaldvA01OnWork = null;

            GlobalView.GlobaldvInA01 = null;
            GlobalView.GlobaldvInA01Tags = null;
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
        #endregion

        #region 考勤排班
        /// <summary>
        /// 考勤排班
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> KQSchedulingSet(dynamic data)
        {
            // Both the try and the catch return status false with the same message, so this method
            // never reports success.
            try
            {

                return new BaseEntity<string, string>() { status = false, data = "", message = "请选择要排班的用户." };
            }
            catch (Exception e)
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "请选择要排班的用户." };
            }
        }
        #endregion

        #region 人员角色管理-根据人员ID查询角色
        public BaseList<Role> GetRoleList(int user_id)
        {
            var dataquery = new TDataAccess();
            string cmdText = "";
            string s1 = user_id.ToString();
            string s2 = user.UserID.ToString();
            // For user ID -99, the query lists actors with GroupFlag 0, excluding the named role,
            // where the join finds no assignment for user_id or only one whose Origin is null.
            if (s2 == (-99).ToString())
            {
                cmdText = @"select C.ActorId,B.Origin,C.ActorName,B.A0188,B.ValidLife from ySysActor C";
                cmdText += " left outer join ySysActorAssign B ";
                cmdText += " on ( B.A0188= " + s1 + " and C.ActorId=B.ActorID ";
                cmdText += ")";
                cmdText += " where B.Origin is null ";
                cmdText += " and C.GroupFlag=0";
                cmdText += " and C.ActorName <> '普通员工' order by B.A0188  desc,ActorName";
            }
            else
            {
                //查询角色管理控制是否管理下级 1是 0否
                cmdText = "select ParamValue from ySysParams where ParamName='XTActorAssignFlag'";
                var XTActorAssignFlag = dataquery.ExecuteScalar(cmdText);
                // A missing, null or "0" XTActorAssignFlag selects the restricted branch; any
                // other value selects the union query.
                if (Convert.IsDBNull(XTActorAssignFlag) || XTActorAssignFlag == null || XTActorAssignFlag.ToString() == "0")//只能管理自己创建的角色
                {
                    // With manage flag "1", the result is actors created by the current user or
                    // assigned to them; CreUser is aliased as A0188 so the enable check below sees
                    // a value whenever a creator is set.
                    if (GlobalView.GetActorManageFlagParam() == "1" && user.UserID != -99)
                    {
                        cmdText = @"select ActorId,ActorName,CreUser A0188  from ySysActor where CreUser=" + user.UserID.ToString() + " or ActorID in (select ActorID from ySysActorAssign where A0188=" + user.UserID.ToString() + ")";
                    }
                    else
                    {
                        cmdText = @"select C.ActorId,B.Origin,C.ActorName,B.A0188,B.ValidLife from ySysActor C";
                        cmdText += " left outer join ySysActorAssign B ";
                        cmdText += " on ( B.A0188= " + s1 + " and C.ActorId=B.ActorID ";
                        cmdText += ")";
                        cmdText += " where B.Origin is null ";
                        cmdText += " and C.GroupFlag=0";
                        cmdText += " and C.ActorName <> '普通员工' order by B.A0188  desc,ActorName";
                    }
                }
                else
                {
                    // The union combines actors assigned to the current user with actors the
                    // current user created or that have no creator, each limited to rows where
                    // user_id has no assignment with a non-null Origin.
                    cmdText = @"select C.ActorId,B.Origin,C.ActorName,B.A0188,B.ValidLife from ySysActor C,";
                    cmdText += " ySysActorAssign A left outer join ySysActorAssign B ";
                    cmdText += " on ( B.A0188= " + s1 + " and A.ActorId=B.ActorID )";
                    cmdText += " where B.Origin is null and A.A0188 = " + s2 + "";
                    cmdText += " and A.ActorId=C.ActorID ";
                    cmdText += " union ";
                    cmdText += " select C.ActorId,B.Origin,C.ActorName,B.A0188,B.ValidLife from ySysActor C";
                    cmdText += " left outer join ySysActorAssign B ";
                    cmdText += " on ( B.A0188= " + s1 + " and C.ActorId=B.ActorID )";
                    cmdText += " where B.Origin is null and ( C.CreUser = " + s2 + " or C.CreUser is null )";
                    cmdText += " order by B.A0188 desc,ActorName ";
                }
            }
            var list = new List<Role>();
            SqlDataReader reader = dataquery.ExecuteReader(cmdText);
            // A null reader yields an empty list rather than an error.
            if (reader != null)
            {
                while (reader.Read())
                {
                    Role r = new Role();
                    r.text = reader["ActorName"].ToString();
                    r.id = int.Parse(reader["ActorID"].ToString());
                    // enable is set to true only when the A0188 column is non-null; otherwise the
                    // Role keeps whatever default it was created with.
                    if (!Convert.IsDBNull(reader["A0188"]) && reader["A0188"] != null)
                    {
                        r.enable = true;
                    }
                    list.Add(r);
                }
                reader.Close();
                dataquery.Close();
            }
            // All matching roles come back as one page, with count equal to the list size.
            return new SelsaRio.Entity.BaseList<SelsaRio.Entity.UserModel.Role>() { count = list.Count, current = 1, list = list, pages = 1 };
        }
        #endregion


    }
}
