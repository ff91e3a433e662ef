using System;
using Newtonsoft.Json;

namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {
        /// <summary>
        /// 删除附件表单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public SelsaRio.Entity.BaseEntity<string, string> DelFIDForTodo(dynamic data)
        {
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string sql = "";
            string type = data.type.ToString();
            string todoid = data.todoid.ToString();
            long typeValue;
            long todoValue;
            if (!long.TryParse(type, out typeValue) || !long.TryParse(todoid, out todoValue))
                return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };
            sql = "delete from KeyTodoDetails where Type=" + typeValue.ToString() + " and TodoID=" + todoValue.ToString() + " and FID in (";
            // Each id is cast to int and appended with a trailing comma, so ids [3,7] give "FID in
            // (3,7,".
            foreach (int ids in data.ids)
            {
                sql = sql + ids.ToString() + ",";
            }
            // Dropping the last character removes the final comma, turning "(3,7," into "(3,7)".
            sql = sql.Substring(0, sql.Length - 1) + ")";

            if (db.ExecuteNonQuery(sql))
                return new SelsaRio.Entity.BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
            else
                return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = "", message = "操作失败" };

        }

    }
}
