using System;
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Linq;
using Newtonsoft.Json;
using SelsaRio.Entity.Basic;
using System.Dynamic;
using Newtonsoft.Json.Linq;


namespace SelsaRio.Logic
{
  public partial class TodoLogic : BaseLogic
    {
        /// <summary>
        /// Returns success plus the stored task re-read by its new id.
        /// </summary>
        public object AddCandidateTodoForShortList(dynamic data)
        {
            var dataAccess = new LsDataAccess.TDataAccess();
            var sql = "";
            //删除代办事项
            if ((object)data.id != null)
            {
                // Both deletes go in one batch; a non-integer id throws before anything runs.
                sql = "delete from OACalendar_Task where id=" + ToSqlNumber((object)data.id);
                sql += " delete from OACalendar_TS where TaskID=" + ToSqlNumber((object)data.id);
                //执行删除代办事项语句
                dataAccess.ExecuteNonQuery(sql);
            }
            var info = "";
            // Builds the id list for the IN clause: users ["12","7"] gives "12,7" after the
            // trailing comma is trimmed.
            foreach (var item in data.users)
            {
                string openid = (string)item;
                info += ToSqlNumber(openid) + ",";
            }
            if (info.Length > 0)
            {
                info = info.Substring(0, info.Length - 1);
            }
            //代办事项内容
            string content = data.content.ToString();
            //来源
            string category = data.category;
            //备注
            var remark = "5";
            if (data.external_type == "client")
            {
                remark = "26";
            }
            else if (data.external_type == "joborder")
            {
                remark = "25";
            }
            content = GlobalTodo.GetCategoryZHCN(category)+":"+content;

            //是否全天
            var isAllDay = 0;
            if (data.allday)
            {
                isAllDay = 1;
            }
            //类型
            var type = "0";
            if (data.delta != "")
            {
                type = data.delta;
            }
            int externalid = 0;
            if (data.external_id != null)
            {
                // FID stays 0 when external_id is null or its row has no RID.
                sql = "select RID from keyprojectresume where id="+ToSqlNumber((object)data.external_id);
                object rid = dataAccess.ExecuteScalar(sql);
                if (rid != null && rid != DBNull.Value)
                {
                    externalid = int.Parse(rid.ToString());
                }
            }
            // The remark value fills TSType, while raw content fills the Remark column; SELECT
            // @@IDENTITY yields the new task id used below.
            sql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (" + externalid + "," + remark + ",'" + ToSqlText((object)data.date) + "'," + isAllDay + ",'" + ToSqlText((object)data.category) + "','" + ToSqlText((object)data.content) + "','" + ToSqlText(type) + "','" + info + "'," + user.UserID + ",getdate()); SELECT @@IDENTITY ";
            var result = dataAccess.ExecuteScalar(sql);

            //开始插入关联信息
            sql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + result.ToString() + ",'" + ToSqlText((object)data.category) + "'," + externalid + ",A0188,'" + ToSqlText(content) + "','" + ToSqlText((object)data.date) + "'," + remark + ",0," + user.UserID + ",0 from a01 where A0188 in (";
            sql += info;
            sql += ")";
            // With no users, "in ()" would be invalid SQL, so no per-user rows are written, though
            // the task row remains.
            if (info.Length > 0)
            {
                dataAccess.ExecuteNonQuery(sql);
            }

            //更新短名单代办状态
            if (data.external_type == "candidateshortlist" && data.id == null)
            {
                // Keyed by the resolved RID, not by external_id.
                sql = " update zpresumeinfo set todocnt=isnull(todocnt,0)+1 where id=" + externalid;
                dataAccess.ExecuteNonQuery(sql);
            }
            var objData = new {success = true, data = GlobalTodo.GetToDoByTaskID(result.ToString()) };
            return objData;
        }

        private static string ToSqlNumber(object value)
        {
            // Parsing to long means only an integer reaches the SQL text; null or non-numeric
            // input throws.
            return long.Parse(value.ToString()).ToString();
        }

        private static string ToSqlText(object value)
        {
            // Doubles single quotes for quoted literals; null becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
