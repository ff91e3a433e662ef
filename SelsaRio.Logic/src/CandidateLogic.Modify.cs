/*
 * Turns candidate form JSON into one parameterised insert or update of ZPResumeInfo, then replaces
 * the candidate's work, education and project rows. The public Modify* entry points differ only in
 * the arguments they pass to SaveCandidate: forced CV type, how many MoreF columns, a fixed
 * source, and how an existing mobile or e-mail is handled. SaveCandidate gathers columns through
 * Add, which also records the parameter values. It then runs the duplicate check, writes the row,
 * and only after that calls SaveCandidateRows. MatchEditCandidate reuses Add to write the same
 * values to many candidates at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Candidate add/edit (form JSON in the shape of basic_candidate / basic_candidatemorefield*) into ZPResumeInfo and
    /// its work, education and project rows.
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        // JSON field -> ZPResumeInfo column
        internal static readonly string[,] CandidateColumns = {
            {"chineseName","A0101"},{"gender","A0102"},{"dateOfBirth","A0103"},{"location","A0112"},{"education","A0124"},
            {"mobile","A0118"},{"mobile1","A0116"},{"email","A0122"},{"email1","email1"},{"title","A0206"},{"company","F4"},
            {"tags","A9901"},{"nationality","Nationality"},{"sourceFrom","CVSource"},{"qq","CVQQ"},{"weixin","WeiXin"},
            {"annualSalary","A0209"},{"school","School"},{"address","Address"},{"advantage","advantage"},{"PX1","PX1"},
            {"A0110","A0110"},{"linkedin","linkedinurl"},{"industrybm","A0203"},{"functionbm","A0204BM"},{"functionmc","A0204"},
            {"recommend","recommend"},{"f3","F3"},{"rctitle","RCTitle"},{"marrysituation","A0105"}};

        /// <summary>
        /// Inserts (no id) or updates (id) one candidate. moreFields is how many moref1.. fields go to MoreF1..;
        /// cvType null keeps the stored type (new rows: cd.type or 1). byMobile: a new row whose mobile is on file
        /// updates that candidate (public forms); otherwise a mobile or e-mail already on file is refused unless allowSame.
        /// </summary>
        private BaseEntity<string, string> SaveCandidate(dynamic data, int? cvType, int moreFields, string source, bool byMobile, bool allowSame)
        {
            JObject cd = data as JObject ?? JObject.FromObject(data);
            int id;
            // A missing or non-numeric id leaves id at 0, which sends the call down the insert
            // path.
            int.TryParse(ParamSql.Str(cd["id"]), out id);
            SqlCommand cmd = new SqlCommand();
            List<string> cols = new List<string>();
            // Each column name is also used as its parameter name, so cols and cmd.Parameters
            // always stay in step; only fields present in the JSON are written, and absent ones
            // keep their stored value on update.
            for (int i = 0; i < CandidateColumns.GetLength(0); i++)
                if (cd[CandidateColumns[i, 0]] != null) Add(cmd, cols, CandidateColumns[i, 1], ParamSql.Str(cd[CandidateColumns[i, 0]]));
            // For example, moreFields 16 reads moref1 to moref16 into MoreF1 to MoreF16;
            // moreFields 0 skips them all.
            for (int i = 1; i <= moreFields; i++)
                if (cd["moref" + i] != null) Add(cmd, cols, "MoreF" + i, ParamSql.Str(cd["moref" + i]));
            // Add keeps the first value per column, so a sourceFrom field in the form wins over
            // the source argument.
            if (source != null) Add(cmd, cols, "CVSource", source);
            string mobile = ParamSql.Str(cd["mobile"]).Trim(), email = ParamSql.Str(cd["email"]).Trim();
            // The duplicate check runs only for new rows that carry a mobile or an e-mail.
            if (id <= 0 && (mobile != "" || email != ""))
            {
                // Empty values never match because of the <>'' tests. With byMobile set, the
                // e-mail half is switched off, so public forms match on mobile only.
                object same = ParamSql.Scalar(ParamSql.Cmd("select top 1 ID from ZPResumeInfo where active=1 and ((A0118=@m and @m<>'') or (A0122=@e and @e<>'' and @byMobile=0))", "@m", mobile, "@e", email, "@byMobile", byMobile ? 1 : 0));
                if (same != null && !Convert.IsDBNull(same))
                {
                    // The matched candidate is updated instead of inserted. When allowSame is set
                    // the refusal is skipped and a second row is added; the refusal itself returns
                    // the existing ID in data.
                    if (byMobile) id = Convert.ToInt32(same);
                    else if (!allowSame) return new BaseEntity<string, string>() { status = false, data = same.ToString(), message = "人选已存在（手机或邮箱重复）" };
                }
            }
            cmd.Parameters.AddWithValue("@user", user.UserID);
            cmd.Parameters.AddWithValue("@now", DateTime.Now);
            if (id > 0)
            {
                string set = "ModifyUser=@user,A0117=@now";
                // cvType null leaves CVType untouched on update; ModifyColdCall passes 3 and so
                // forces it.
                if (cvType != null) { set += ",CVType=@cvtype"; cmd.Parameters.AddWithValue("@cvtype", cvType.Value); }
                foreach (string c in cols) set += "," + c + "=@" + c;
                cmd.CommandText = "update ZPResumeInfo set " + set + " where ID=@id";
                cmd.Parameters.AddWithValue("@id", id);
                new LsDataAccess.TDataAccess().ExecuteNonQuery(cmd);
            }
            else
            {
                int type;
                if (!int.TryParse(ParamSql.Str(cd["type"]), out type)) type = 1;
                cmd.Parameters.AddWithValue("@cvtype", cvType ?? type);
                // With no form columns the insert still writes the creator, the dates, CVType and
                // active=1.
                cmd.CommandText = "insert into ZPResumeInfo (CreUser,RDate,A0117,CVType,active" + (cols.Count > 0 ? "," + string.Join(",", cols) : "") +
                    ") values (@user,@now,@now,@cvtype,1" + (cols.Count > 0 ? ",@" + string.Join(",@", cols) : "") + ")";
                // ParamSql.Insert's result becomes the new id; a value of 0 or less is reported as
                // a failed save before any detail rows are written.
                id = ParamSql.Insert(cmd);
                if (id <= 0) return new BaseEntity<string, string>() { status = false, data = "", message = "保存失败" };
            }
            // Runs after both insert and update, using the final id, so a mobile match on a public
            // form also replaces that candidate's detail rows.
            SaveCandidateRows(id, cd);
            return new BaseEntity<string, string>() { status = true, data = id.ToString(), message = "保存成功" };
        }

        private static void Add(SqlCommand cmd, List<string> cols, string col, string value)
        {
            // A repeated column is ignored rather than added twice, which would otherwise give a
            // duplicate SET entry and a duplicate parameter name.
            if (cols.Contains(col)) return;
            cols.Add(col);
            cmd.Parameters.AddWithValue("@" + col, value);
        }

        /// <summary>Replaces the work rows of resume id in table (description into column remark) by the JSON
        /// experiences, and sets WorkCount on the resume's row in info.</summary>
        internal static void SaveWorkRows(LsDataAccess.TDataAccess da, int id, JArray work, string table, string remark, string info)
        {
            // Delete-then-insert, so the stored rows end up exactly matching the array; an empty
            // array clears them.
            da.ExecuteNonQuery(ParamSql.Cmd("delete from " + table + " where ResumeID=@id", "@id", id));
            foreach (JToken w in work)
                da.ExecuteNonQuery(ParamSql.Cmd("insert into " + table + " (ResumeID,YearB,YearE,IsCur,Company,CompanyID,F1,Dept," + remark + ") values (@id,@b,@e,@cur,@c,@co,@t,@d,@r)",
                    "@id", id, "@b", ParamSql.Str(w["start"]), "@e", ParamSql.Str(w["end"]), "@cur", ParamSql.Str(w["is_current"]).ToLower() == "true" ? 1 : 0,
                    "@c", ParamSql.Str(w["client"]), "@co", SelsaRio.Core.ObjectExtend.TryInt((w["client"] as JObject)?["id"]), "@t", ParamSql.Str(w["title"]), "@d", ParamSql.Str(w["dept"]), "@r", ParamSql.Str(w["description"])));
            // WorkCount is the array length, e.g. three experiences give 3, and an empty array
            // gives 0.
            da.ExecuteNonQuery(ParamSql.Cmd("update " + info + " set WorkCount=@n where ID=@id", "@n", work.Count, "@id", id));
        }

        /// <summary>Replaces the work/education/project rows given in the form (a list not sent is left alone).</summary>
        private static void SaveCandidateRows(int id, JObject cd)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // The "as JArray" casts give null when a key is missing or not an array; that list's
            // table is then left unchanged.
            JArray work = cd["experiences"] as JArray, edu = cd["educationexperiences"] as JArray, pro = cd["projectexperiences"] as JArray;
            if (work != null)
            {
                SaveWorkRows(da, id, work, "ZPResumeWork", "F5", "ZPResumeInfo");
            }
            if (edu != null)
            {
                da.ExecuteNonQuery(ParamSql.Cmd("delete from ZPResumeEdu where ResumeID=@id", "@id", id));
                foreach (JToken e in edu)
                    da.ExecuteNonQuery(ParamSql.Cmd("insert into ZPResumeEdu (ResumeID,YearB,YearE,IsCur,School,F1,F2,Detail) values (@id,@b,@e,@cur,@s,@m,@g,@r)",
                        "@id", id, "@b", ParamSql.Str(e["start"]), "@e", ParamSql.Str(e["end"]), "@cur", ParamSql.Str(e["is_current"]).ToLower() == "true" ? 1 : 0,
                        "@s", ParamSql.Str(e["company_name"] ?? e["client"]), "@m", ParamSql.Str(e["dept"]), "@g", ParamSql.Str(e["title"]), "@r", ParamSql.Str(e["description"])));
            }
            if (pro != null)
            {
                da.ExecuteNonQuery(ParamSql.Cmd("delete from ZPResumeProject where ResumeID=@id", "@id", id));
                foreach (JToken p in pro)
                    da.ExecuteNonQuery(ParamSql.Cmd("insert into ZPResumeProject (ResumeID,YearB,YearE,IsCur,Project,Title,detail) values (@id,@b,@e,@cur,@p,@t,@r)",
                        "@id", id, "@b", ParamSql.Str(p["start"]), "@e", ParamSql.Str(p["end"]), "@cur", ParamSql.Str(p["is_current"]).ToLower() == "true" ? 1 : 0,
                        "@p", ParamSql.Str(p["project_name"]), "@t", ParamSql.Str(p["title"]), "@r", ParamSql.Str(p["description"])));
            }
        }

        /// <summary>
        /// Modify saves no MoreF fields; ModifyMoreField and ModifyMoreFieldJiaxun save 16 and
        /// ModifyMoreFieldNew saves 15. None of them force a type, add a source, or allow
        /// duplicates.
        /// </summary>
        public object Modify(dynamic data) { return SaveCandidate(data, null, 0, null, false, false); }
        public object ModifyMoreField(dynamic data) { return SaveCandidate(data, null, 16, null, false, false); }
        public object ModifyMoreFieldNew(dynamic data) { return SaveCandidate(data, null, 15, null, false, false); }
        public object ModifyMoreFieldJiaxun(dynamic data) { return SaveCandidate(data, null, 16, null, false, false); }
        public object ModifyColdCall(dynamic data) { return SaveCandidate(data, 3, 0, null, false, false); }
        /// <summary>Adds even when the mobile or e-mail is on file, so the two can be merged afterwards.</summary>
        public object AddMergeNew(dynamic data) { data.id = 0; return SaveCandidate(data, null, 0, null, false, true); }

        /// <summary>The candidate's own record (the self-service login's user id is the résumé id).</summary>
        public object ModifyMoreFieldBySelf(dynamic data) { data.id = user.UserID; return SaveCandidate(data, null, 16, null, false, false); }

        /// <summary>Public forms: a known mobile updates that candidate, otherwise a new one is added.</summary>
        public object ModifyMoreFieldOpen(dynamic data) { data.id = 0; return SaveCandidate(data, null, 16, null, true, false); }
        /// <summary>
        /// A public form with no MoreF fields: a known mobile updates that candidate, otherwise a
        /// new one is added.
        /// </summary>
        public object ModifySelfOpen(dynamic data) { data.id = 0; return SaveCandidate(data, null, 0, null, true, false); }
        /// <summary>
        /// As ModifySelfOpen, but CVSource gets the fixed source value unless the form already
        /// sends sourceFrom; ModifyWX1 also saves 16 MoreF fields.
        /// </summary>
        public object ModifyWX(dynamic data) { data.id = 0; return SaveCandidate(data, null, 0, "微信", true, false); }
        public object ModifyWX1(dynamic data) { data.id = 0; return SaveCandidate(data, null, 16, "微信", true, false); }

        /// <summary>Browser plug-in: data.html is the captured page, parsed and saved as a candidate.</summary>
        public object AddByPlugCRX(dynamic data)
        {
            string html = ParamSql.Str(data.html);
            PribeTor.FlagFoxmailResumeAnanly fs = new PribeTor.FlagFoxmailResumeAnanly();
            int code = fs.AnanlyResumeForNewWWW(html, new PribeTor.ClearHtml().parsehtml1(html), user.UserID.ToString(), ParamSql.Str(data.url), true, true);
            // An empty Pusernamejob after parsing is taken to mean no candidate was found, and
            // nothing is saved.
            if (string.IsNullOrEmpty(fs.Pusernamejob)) return new BaseEntity<string, string>() { status = false, data = "", message = "未能解析出人选" };
            int id = new FileLogic() { user = user }.AddByPlugCRXForZPResumeInfo(fs, code);
            // The id comes from FileLogic, and success is judged only by it being positive.
            return new BaseEntity<string, string>() { status = id > 0, data = id.ToString(), message = id > 0 ? "保存成功" : "保存失败" };
        }

        /// <summary>Batch edit of the candidates in data.otherid: city codes, tags, status and source given are written to all.</summary>
        public object MatchEditCandidate(dynamic data)
        {
            JObject cd = data as JObject ?? JObject.FromObject(data);
            SqlCommand cmd = new SqlCommand();
            List<string> cols = new List<string>();
            // City is written only when it arrives as an array. The names go to A0112 and the raw
            // codes to A0112bm.
            if (cd["city"] is JArray)
            {
                string names = "";
                // Each code is turned into its name and the names are joined with commas, e.g. two
                // codes give "name1,name2".
                foreach (JToken c in cd["city"]) names += GlobalView.GetGlobalCityMC(c.ToString()) + ",";
                Add(cmd, cols, "A0112", names.TrimEnd(','));
                Add(cmd, cols, "A0112bm", ParamSql.Str(cd["city"]).Replace(";", ","));
            }
            if (cd["tags"] != null) Add(cmd, cols, "A9901", ParamSql.Str(cd["tags"]));
            if (cd["status"] != null) Add(cmd, cols, "CVStatus", ParamSql.Str(cd["status"]));
            if (cd["sourceFrom"] != null) Add(cmd, cols, "CVSource", ParamSql.Str(cd["sourceFrom"]));
            string ids = ParamSql.Ids(cd["otherid"]);
            // ParamSql.Ids returning "0" is treated as no candidates, so the update needs at least
            // one column and one id.
            if (cols.Count == 0 || ids == "0") return new BaseEntity<string, string>() { status = false, data = "", message = "没有要修改的内容" };
            // A batch edit sets ModifyUser but not A0117, unlike SaveCandidate.
            string set = "ModifyUser=" + user.UserID;
            foreach (string c in cols) set += "," + c + "=@" + c;
            cmd.CommandText = "update ZPResumeInfo set " + set + " where ID in (" + ids + ")";
            bool ok = new LsDataAccess.TDataAccess().ExecuteNonQuery(cmd);
            // data echoes the id list that was updated.
            return new BaseEntity<string, string>() { status = ok, data = ids, message = ok ? "操作成功" : "操作失败" };
        }
    }
}
