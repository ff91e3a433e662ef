/*
 * Records an approval decision on travel records: after a permission check, it writes the
 * decision, approver, server time and remark to every row whose ID is in the request's id list
 * with one SQL update, then returns a status entity.
 */
using System;
using System.Web;
using LsDataAccess;
using Newtonsoft.Json;
using SelsaRio.Core;


namespace SelsaRio.Logic.OA
{
    public partial class TravelLogic : BaseLogic
    {

        /// <summary>
        /// 审批出差
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Entity.BaseEntity<string, string> ApproveTravel(dynamic data)
        {
            // Without the right, a failure entity returns before any database access.
            if (!TWebUser.HaveRight("26011402", user.UserID))
            {
                return new Entity.BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "没权限操作"
                };
            }
            TDataAccess tDataAccess = new TDataAccess();
            string sql = "";

            string ids = "";
            // Each id is converted to int and joined with commas, e.g. [3, 7] gives "3,7,".
            foreach (int item in data.ids)
            {
                ids += item + ",";
            }
            // Drops the trailing comma ("3,7"); an empty id list makes the length -1 and Substring
            // throws.
            ids = ids.Substring(0, ids.Length - 1);

            // Single quotes are doubled so the text stays inside the quoted SQL literals below.
            string agree = Convert.ToString((object)data.agree).Replace("'", "''");
            string note = Convert.ToString((object)data.note).Replace("'", "''");

            //更新审核结果
            sql = "update KeyTravel set SPResult='" + agree + "',SPRY=" + user.UserID + ",SPTime=getdate(),SPRemark='" + note + "' where ID in (" + ids + ")";
            // The affected row count is ignored, so success is reported even if no ID matched.
            tDataAccess.ExecuteNonQuery(sql);
            return new Entity.BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "审批成功"
            };
        }
    }

}
