/*
 * Builds prompt text for a single résumé from ZPResumeInfo and its stored content in
 * zpresumeinfo_3. It also writes an AI report into ZPResumeInfoReport, then adds work, education
 * and project rows keyed by the new report id. Only JSON fields listed in ReportColumns are copied
 * into the report row, and each of the three arrays may be absent. The detail rows are written
 * only after the report insert has produced an id.
 */
using System;
using System.Data;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Logic
{
    /// <summary>Résumé text for the AI prompts, and storing an AI-parsed recommendation report (ZPResumeInfoReport and its rows, read by the report export).</summary>
    public partial class GlobalAI : BaseLogic
    {
        /// <summary>One résumé for a matching prompt: id, name, company, title and the original text (HTML cleared, long plain text cut
        /// to its end as in the report prompt); profile gets the name, which labels the batch.</summary>
        private string GetResumeFormatContent(string strResumeID, ref string profile)
        {
            // long.Parse throws on a non-numeric id before any query runs.
            long rid = long.Parse(strResumeID);
            DataTable dt = ParamSql.Table(ParamSql.Cmd("select isnull(A0101,'') A0101,isnull(F4,'') F4,isnull(A0206,'') A0206,isnull(A0112,'') A0112 from ZPResumeInfo where ID=@id", "@id", rid));
            // An unknown résumé returns an empty string and leaves profile unchanged.
            if (dt.Rows.Count == 0) return "";
            DataRow r = dt.Rows[0];
            object o = ParamSql.Scalar(ParamSql.Cmd("select content from zpresumeinfo_3 where resumeid=@id", "@id", rid));
            string text = o == null || Convert.IsDBNull(o) ? "" : o.ToString();
            // Text containing a closing span or div tag is treated as HTML and stripped with its
            // spacing kept, and it is not length-cut. Plain text over 8000 characters keeps 7449
            // characters starting 7500 from the end. For example, 10000 characters keep indexes
            // 2500 to 9948, which drops the last 51.
            if (text.IndexOf("</span>") > 0 || text.IndexOf("</div>") > 0) text = PribeTor.ClearHtml.parsehtmlHaveSpace(text);
            else if (text.Length > 8000) text = text.Substring(text.Length - 7500, 7449);
            // profile is assigned only after a row was found.
            profile = r["A0101"].ToString();
            return "  简历ID：" + rid + "  姓名：" + r["A0101"] + "  公司：" + r["F4"] + "  职位：" + r["A0206"] + "  城市：" + r["A0112"] + "  简历：" + text;
        }

        // report JSON field -> ZPResumeInfoReport column (fields of the report prompt in AIServiceKIMIForReport)
        private static readonly string[,] ReportColumns = {
            {"chineseName","A0101"},{"gender","A0102"},{"dateOfBirth","A0103"},{"city","A0112"},{"mobile","A0118"},{"email","A0122"},
            {"lastxl","A0124"},{"yearsofservice","A0110"},{"account","A0111"},{"height","height"},{"marrysituation","marrySituation"},
            {"managerialstyle","managerialstyle"},{"character","character"},{"annualSalary","salary"},{"expectedsalary","expectSalary"},
            {"rctitle","RCTitle"},{"evaluate","evaluate"}};

        /// <summary>Stores a parsed report (JSON text or object) for a résumé/annex with its work, education and project rows; iReportID gets the new id.</summary>
        private void InsertReport(object report, int iResumeID, int iAnnexID, ref int iReportID)
        {
            // An already parsed JObject is used as it is. Anything else is turned into text and
            // parsed, which throws if the text is not a JSON object.
            JObject j = report as JObject ?? JObject.Parse(report.ToString());
            // The command starts with empty text so parameters can be added while the column list
            // is built, and the text is set afterwards.
            System.Data.SqlClient.SqlCommand cmd = ParamSql.Cmd("", "@rid", iResumeID, "@aid", iAnnexID);
            string cols = "", vals = "";
            for (int i = 0; i < ReportColumns.GetLength(0); i++)
            {
                // A field absent from the JSON is left out of both the column and value lists, so
                // that column is not written at all.
                if (j[ReportColumns[i, 0]] == null) continue;
                cols += "," + ReportColumns[i, 1]; vals += ",@" + ReportColumns[i, 1];
                cmd.Parameters.AddWithValue("@" + ReportColumns[i, 1], ParamSql.Str(j[ReportColumns[i, 0]]));
            }
            cmd.CommandText = "insert into ZPResumeInfoReport (ResumeID,ResumeAnnexOtherID" + cols + ") values (@rid,@aid" + vals + ")";
            // A result of 0 or below ends the method, so no detail rows are written without a
            // report id.
            iReportID = ParamSql.Insert(cmd);
            if (iReportID <= 0) return;
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // A missing experiences field, or one that is not an array, gives an empty loop; the
            // same holds for the two loops below.
            foreach (JToken w in j["experiences"] as JArray ?? new JArray())
                da.ExecuteNonQuery(ParamSql.Cmd("insert into zpresumeworkReport (ReportID,YearB,YearE,Company,F1,Dept,F5,CompanyNote,F2,F3,F6) values (@id,@b,@e,@c,@t,@d,@r,@cn,@rep,@sub,@why)",
                    "@id", iReportID, "@b", ParamSql.Str(w["start"]), "@e", ParamSql.Str(w["end"]), "@c", ParamSql.Str(w["name"]), "@t", ParamSql.Str(w["title"]), "@d", ParamSql.Str(w["dept"]),
                    "@r", ParamSql.Str(w["description"]), "@cn", ParamSql.Str(w["CompanyProfile"]), "@rep", ParamSql.Str(w["report"]), "@sub", ParamSql.Str(w["subordinate"]), "@why", ParamSql.Str(w["leaveReason"])));
            // GeneralFlag is 1 only when f7 reads exactly "1", and 0 for any other value or when
            // f7 is absent.
            foreach (JToken e in j["educationexperiences"] as JArray ?? new JArray())
                da.ExecuteNonQuery(ParamSql.Cmd("insert into zpresumeeduReport (ReportID,yearb,yeare,School,F1,F2,GeneralFlag,F10,F11,detail) values (@id,@b,@e,@s,@m,@g,@gen,@f985,@f211,@r)",
                    "@id", iReportID, "@b", ParamSql.Str(e["start"]), "@e", ParamSql.Str(e["end"]), "@s", ParamSql.Str(e["school"]), "@m", ParamSql.Str(e["major"]), "@g", ParamSql.Str(e["f6"]),
                    "@gen", ParamSql.Str(e["f7"]) == "1" ? 1 : 0, "@f985", ParamSql.Str(e["f985"]), "@f211", ParamSql.Str(e["f211"]), "@r", ParamSql.Str(e["description"])));
            foreach (JToken p in j["projectexperiences"] as JArray ?? new JArray())
                da.ExecuteNonQuery(ParamSql.Cmd("insert into zpresumeprojectReport (ReportID,yearb,yeare,Project,Title,Detail) values (@id,@b,@e,@p,@t,@r)",
                    "@id", iReportID, "@b", ParamSql.Str(p["start"]), "@e", ParamSql.Str(p["end"]), "@p", ParamSql.Str(p["projectname"]), "@t", ParamSql.Str(p["title"]), "@r", ParamSql.Str(p["description"])));
        }
    }
}
