/*
 * Locks, unlocks or deletes rows of KeyDesktopPlan by id for the current user. Each method first
 * checks its own right code, then joins data.ids into one IN list, runs a single statement, and
 * returns a bl pair of success flag and message. The delete method also refuses batches of more
 * than ten ids.
 */
using System.Linq;


using SelsaRio.UI.Model;

using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI;
using SelsaRio.Logic;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 报表操作逻辑
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {

        /// <summary>
        /// 锁定
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object LockPlanForDesktopOne(dynamic data)
        {
            // If the user lacks the right, the method returns false with a permission message
            // before any database work.
            if (!TWebUser.HaveRight("2401021204", user.UserID))
            {
                return new bl<bool, string>(false, "功能权限没有授权,请联系管理员");
            }

            LsDataAccess.TDataAccess dataaccess = new TDataAccess();
            string sql = "";

            sql = "update KeyDesktopPlan set lockflag=1 where id in (";

            // The foreach casts each element of data.ids to int, so every id is written into the
            // SQL as a number.
            foreach (int i in data.ids)
            {
                sql = sql + i.ToString() + ",";
            }
            // Removes the trailing comma and closes the list. For example, ids [3,7] build "...id
            // in (3,7," which becomes "...id in (3,7)".
            sql = sql.Substring(0, sql.Length - 1) + ")";

            // The bool from ExecuteNonQuery becomes the flag in the returned pair, and the message
            // is empty either way.
            if (dataaccess.ExecuteNonQuery(sql))
            {
                return new bl<bool, string>(true, "");
            }
            return new bl<bool, string>(false, "");

        }

        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object CancelLockPlanForDesktopOne(dynamic data)
        {
            if (!TWebUser.HaveRight("2401021206", user.UserID))
            {
                return new bl<bool, string>(false, "功能权限没有授权,请联系管理员");
            }

            LsDataAccess.TDataAccess dataaccess = new TDataAccess();
            string sql = "";

            // Same flow as locking, but sets lockflag back to 0.
            sql = "update KeyDesktopPlan set lockflag=0 where id in (";

            foreach (int i in data.ids)
            {
                sql = sql + i.ToString() + ",";
            }
            sql = sql.Substring(0, sql.Length - 1) + ")";

            if (dataaccess.ExecuteNonQuery(sql))
            {
                return new bl<bool, string>(true, "");
            }
            return new bl<bool, string>(false, "");

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object DeletePlanForDesktopOne(dynamic data)
        {
            if (!TWebUser.HaveRight("2401021208", user.UserID))
            {
                return new bl<bool, string>(false, "功能权限没有授权,请联系管理员");
            }

            LsDataAccess.TDataAccess dataaccess = new TDataAccess();
            string sql = "";
            int count = 0;

            sql = "delete from  KeyDesktopPlan  where id in (" ;

            foreach (int i in data.ids)
            {
                count++;
                sql = sql + i.ToString() + ",";
            }

            // The limit is checked after the list is built but before it runs. For example, 11 ids
            // return false and no row is deleted.
            if (count > 10)
            {
                return new bl<bool, string>(false, "一次不能删除超过十行");
            }

            sql = sql.Substring(0, sql.Length - 1) + ")";

            if (dataaccess.ExecuteNonQuery(sql))
            {
                return new bl<bool, string>(true, "");
            }
            return new bl<bool, string>(false, "");


        }


    }
}
