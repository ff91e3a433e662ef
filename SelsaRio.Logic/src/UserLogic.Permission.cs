/*
 * Sets which roles each listed user holds by rewriting rows in ySysActorAssign, but only for a
 * caller with the needed right. For every id in data.ids it deletes each listed role, then
 * re-inserts only those whose enable reads "True". Afterwards it recounts assignments per actor
 * and clears the shared GlobalView values.
 */
using SelsaRio.Entity;
using LsDataAccess;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class UserLogic : BaseLogic
    {
        //权限管理
        public BaseEntity<string, string> Permission(dynamic data)
        {
            // Without the right, the method returns status false and changes nothing.
            if (!TWebUser.HaveRight("000103", user.UserID))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };
            }
            TDataAccess da = new TDataAccess();
            string sql = "";
            if (data.ids != null)
            {
                int actorid;
                foreach (dynamic id in data.ids)
                {
                    actorid = (int)id;
                    try
                    {
                        foreach (dynamic role in data.roles)
                        {
                            // Example: with role 5 (enable True) and role 7 (enable False), the
                            // user loses both here and gets only 5 back below.
                            sql = "delete from ySysActorAssign where A0188=" + actorid + " and ActorID=" + int.Parse((string)role.id.ToString()).ToString();
                            da.ExecuteNonQuery(sql);
                        }
                        foreach (dynamic role in data.roles)
                        {
                            // Only the exact text "True" counts as enabled; any other value leaves
                            // the role removed.
                            if (role.enable != null && role.enable.ToString() == "True")
                            {
                                sql = "insert into ySysActorAssign(A0188,ActorID,Origin,ValidLife) values(" + actorid.ToString() + "," + int.Parse((string)role.id.ToString()).ToString() + ",null,null)";
                                da.ExecuteNonQuery(sql);
                            }
                        }
                    }
                    catch
                    {
                    }

                }
            }

            // Runs once after all ids, even when data.ids is null.
            sql = "update ySysActor set AssignCount=t2.cnt from (select count(*) cnt,actorid from ySysActorAssign group by actorid) t2 where t2.actorid=ySysActor.actorid";
            da.ExecuteNonQuery(sql);
            GlobalView.GlobaldvA01 = null;
            GlobalView.GlobaldvA01Open = null;
            GlobalView.GlobaldvA01OnWork = null;
            GlobalView.GlobaldvInA01 = null;
            GlobalView.GlobaldvInA01Tags = null;
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }

    }
}
