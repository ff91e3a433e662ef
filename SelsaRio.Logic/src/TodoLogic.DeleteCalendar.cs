/*
 * Deletes calendar entries by integer ID. It joins the request's ids into a comma-separated list,
 * uses the type field to pick which tables to delete from, runs the SQL, and reports the result in
 * a BaseEntity.
 */
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web.Configuration;
using System.Net.Sockets;
using log4net;
using SelsaRio.Entity;
using System.Data.SqlTypes;

namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {
        #region 日程管理
        /// <summary>
        /// 删除OA日程
        /// </summary>
        public BaseEntity<string, string> DeleteOACalendar(dynamic data)
        {
            TDataAccess ldb = new TDataAccess();
            string rs = "";
            string ids = "";
            // Each element is converted to int at runtime, so a non-numeric ID throws; for
            // example, ids [3,7] builds "3,7," before trimming.
            foreach (var el in data.ids)
            {
                int id = el;
                ids += id.ToString() + ",";
            }
            // Drops the trailing comma; an empty ids list leaves an empty string, and Substring
            // then throws.
            ids = ids.Substring(0, ids.Length - 1);
            // Only the exact string "timeout" selects the ProjectTS deletion; any other value
            // targets the two OA calendar tables.
            bool type = data.type == "timeout" ? true : false;
            if (type)//删除
                rs = " delete from ProjectTS where ID in (" + ids + ")";
            else
            {
                // OACalendar_TS rows linked through TaskID are deleted before the tasks
                // themselves, with both statements sent in one command text.
                rs = "delete from OACalendar_TS where TaskID in (" + ids + ")";
                rs += " delete from OACalendar_Task where ID in (" + ids + ")";
            }
            // The returned flag alone decides status, and data is always empty.
            if (ldb.ExecuteNonQuery(rs))
            {
                return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
            }
            else
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "操作失败" };
            }
        }
        #endregion
    }
}
