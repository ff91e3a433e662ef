using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Cold-call records (ZPResumeInfoAutoSave, the list GetQueryList reads): add/edit from the candidate form, delete.</summary>
    public partial class ColdCallLogic : BaseLogic
    {
        /// <summary>Inserts (no id) or updates (id) a cold-call record; same form fields as CandidateLogic's candidate form
        /// (those the auto-save table has), work rows from experiences. A new record whose mobile or e-mail is on file is refused.</summary>
        public object Modify(dynamic data)
        {
            JObject cd = (JObject)data;
            int id;
            int.TryParse(ParamSql.Str(cd["id"]), out id);
            SqlCommand cmd = new SqlCommand();
            List<string> cols = new List<string>();
            string[,] map = CandidateLogic.CandidateColumns;
            for (int i = 0; i < map.GetLength(0); i++)
                if (cd[map[i, 0]] != null && Array.IndexOf(new[] { "linkedinurl", "F3", "RCTitle" }, map[i, 1]) < 0 && !cols.Contains(map[i, 1]))
                {
                    cols.Add(map[i, 1]);
                    cmd.Parameters.AddWithValue("@" + map[i, 1], ParamSql.Str(cd[map[i, 0]]));
                }
            string mobile = ParamSql.Str(cd["mobile"]).Trim(), email = ParamSql.Str(cd["email"]).Trim();
            if (id <= 0 && (mobile != "" || email != ""))
            {
                object same = ParamSql.Scalar(ParamSql.Cmd("select top 1 ID from ZPResumeInfoAutoSave where active=1 and ((A0118=@m and @m<>'') or (A0122=@e and @e<>''))", "@m", mobile, "@e", email));
                if (same != null && !Convert.IsDBNull(same))
                    return new BaseEntity<string, string>() { status = false, data = same.ToString(), message = "人选已存在（手机或邮箱重复）" };
            }
            cmd.Parameters.AddWithValue("@user", user.UserID);
            cmd.Parameters.AddWithValue("@now", DateTime.Now);
            if (id > 0)
            {
                string set = "a0117=@now";
                foreach (string c in cols) set += "," + c + "=@" + c;
                cmd.CommandText = "update ZPResumeInfoAutoSave set " + set + " where ID=@id";
                cmd.Parameters.AddWithValue("@id", id);
                new LsDataAccess.TDataAccess().ExecuteNonQuery(cmd);
            }
            else
            {
                cmd.CommandText = "insert into ZPResumeInfoAutoSave (CreUser,RDate,a0117,CVType,active" + (cols.Count > 0 ? "," + string.Join(",", cols) : "") +
                    ") values (@user,@now,@now,3,1" + (cols.Count > 0 ? ",@" + string.Join(",@", cols) : "") + ")";
                id = ParamSql.Insert(cmd);
                if (id <= 0) return new BaseEntity<string, string>() { status = false, data = "", message = "保存失败" };
            }
            JArray work = cd["experiences"] as JArray;
            if (work != null)
            {
                CandidateLogic.SaveWorkRows(new LsDataAccess.TDataAccess(), id, work, "ZPResumeWorkAutoSave", "F5", "ZPResumeInfoAutoSave");
            }
            return new BaseEntity<string, string>() { status = true, data = id.ToString(), message = "保存成功" };
        }

        /// <summary>Takes the records in ids off the list (active=0); also called by InputCV once they are copied to the library.</summary>
        public object Delete(dynamic data)
        {
            string ids = ParamSql.Ids(data.ids);
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery("update ZPResumeInfoAutoSave set active=0 where ID in (" + ids + ")");
            return new c<bool, string, string>(ok, ids, ok ? "操作成功" : "操作失败");
        }
    }
}
