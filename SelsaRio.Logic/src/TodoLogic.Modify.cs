using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Calendar reminders on a candidate/client/job order/contact (OACalendar_Task + one OACalendar_TS row per user),
    /// and the task list's add/edit (KeyTodo).</summary>
    public partial class TodoLogic : BaseLogic
    {
        /// <summary>Same payload as AddCandidateTodoForShortList (users, content, category, date, allday, delta, external_id, id to replace),
        /// but external_id is the target itself; TSType 5 candidate, 26 client, 25 job order, 2 contact, 0 none.</summary>
        public object AddCandidateTodo(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            if ((object)data.id != null)
                da.ExecuteNonQuery(ParamSql.Cmd("delete from OACalendar_Task where id=@id; delete from OACalendar_TS where TaskID=@id", "@id", long.Parse(((object)data.id).ToString())));
            string users = ParamSql.Ids(data.users);
            string type = ParamSql.Str(data.external_type);
            // An unknown external_type gives 0, which stores the reminder without a target
            // counter.
            int tsType = type == "candidate" ? 5 : type == "client" ? 26 : type == "joborder" ? 25 : type == "keyconnect" ? 2 : 0;
            long fid = (object)data.external_id == null || ParamSql.Str(data.external_id) == "" ? 0 : long.Parse(((object)data.external_id).ToString());
            string category = ParamSql.Str(data.category), content = ParamSql.Str(data.content), delta = ParamSql.Str(data.delta);
            object date = ParamSql.Str(data.date);
            int taskId = ParamSql.Insert(ParamSql.Cmd("insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (@f,@t,@d,@a,@c,@r,@delta,@users,@u,getdate())",
                "@f", fid, "@t", tsType, "@d", date, "@a", data.allday == true ? 1 : 0, "@c", category, "@r", content, "@delta", delta == "" ? "0" : delta, "@users", users, "@u", user.UserID));
            // Users without an A01 row get no reminder row, e.g. users "3,7" yields two rows only
            // if both exist. The title is the category's Chinese name, ":" and the content.
            da.ExecuteNonQuery(ParamSql.Cmd("insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) select @id,@c,@f,A0188,@title,@d,@t,0,@u,0 from a01 where A0188 in (" + users + ")",
                "@id", taskId, "@c", category, "@f", fid, "@title", GlobalTodo.GetCategoryZHCN(category) + ":" + content, "@d", date, "@t", tsType, "@u", user.UserID));
            // Contacts (2) and untargeted reminders (0) have no counter column to raise.
            string counted = tsType == 5 ? "zpresumeinfo" : tsType == 25 ? "KeyProject" : tsType == 26 ? "KeyCustomer" : null;
            if (counted != null && (object)data.id == null)
                da.ExecuteNonQuery(ParamSql.Cmd("update " + counted + " set todocnt=isnull(todocnt,0)+1 where id=@f", "@f", fid));
            return new { success = true, data = GlobalTodo.GetToDoByTaskID(taskId.ToString()) };
        }

        /// <summary>Adds (no id) or edits a task of the task list; the payload uses basic_todo's field names, fields left out keep their value.</summary>
        public object ModifyTodo(dynamic data)
        {
            JObject o = (JObject)data;
            SqlCommand cmd = new SqlCommand();
            string cols = "", vals = "", sets = "";
            // Column names only ever come from this list, so other JSON keys are ignored.
            foreach (string f in new[] { "Title", "Progress", "MainUser", "starttime", "ExpireTime", "UrgencyLevel", "OtherUser", "ShareUser", "FollowUser", "Remark" })
            {
                JToken v = o[f];
                if (v == null) continue;
                cols += "," + f; vals += ",@" + f; sets += "," + f + "=@" + f;
                // An explicit JSON null clears the column, while a field left out is not touched.
                cmd.Parameters.AddWithValue("@" + f, v.Type == JTokenType.Null ? System.DBNull.Value : ParamSql.Str(v));
            }
            cmd.Parameters.AddWithValue("@u", user.UserID);
            long id;
            // A missing, unparsable or non-positive id falls through to an insert.
            if (o["id"] != null && long.TryParse(ParamSql.Str(o["id"]), out id) && id > 0)
            {
                cmd.CommandText = "update KeyTodo set ModifyTime=getdate()" + sets + " where id=@id";
                cmd.Parameters.AddWithValue("@id", id);
                bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(cmd);
                return new BaseEntity<string, string> { status = ok, data = id.ToString(), message = ok ? "操作成功" : "操作失败" };
            }
            // A new task without MainUser gets the current user as its main user.
            if (o["MainUser"] == null) { cols += ",MainUser"; vals += ",@u"; }
            cmd.CommandText = "insert into KeyTodo (CreUser,CreTime,ModifyTime,OverFlag" + cols + ") values (@u,getdate(),getdate(),0" + vals + ")";
            int newId = ParamSql.Insert(cmd);
            return new BaseEntity<string, string> { status = newId > 0, data = newId.ToString(), message = newId > 0 ? "操作成功" : "操作失败" };
        }
    }
}
