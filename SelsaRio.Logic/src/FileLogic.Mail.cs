/*
 * Imports a mail into the talent library by collecting HTML or text from its chosen attachment
 * files, or from its body when none qualifies, and handing them to the JObject overload of
 * AddCandidate.
 */
using System.Data;
using System.IO;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>A mail's résumé into the talent library: its chosen HTML/text attachments (or, with none, its body) go through AddCandidate.</summary>
    public partial class FileLogic : BaseLogic
    {
        public BaseEntity<string, string> AddCandidate(int id, string ids)
        {
            JArray html = new JArray();
            // Only the chosen ids that belong to mail id are read.
            foreach (DataRow r in ParamSql.Table(ParamSql.Cmd("select FileName,FilePath from KeyMailNote_File where FID=@id and ID in (" + ParamSql.Ids(ids) + ")", "@id", id)).Rows)
            {
                string ext = Path.GetExtension(r["FileName"].ToString()).ToLower();
                string file = System.AppDomain.CurrentDomain.BaseDirectory + "file\\Email\\" + r["FilePath"];
                // Only .htm, .html and .txt files that exist on disk count.
                if ((ext == ".htm" || ext == ".html" || ext == ".txt") && File.Exists(file)) html.Add(GetbufferToHtml(File.ReadAllBytes(file)));
            }
            // The mail body is used only when no attachment qualified, and an empty or blank body
            // is skipped.
            if (html.Count == 0)
            {
                object body = ParamSql.Scalar(ParamSql.Cmd("select Body from KeyMailNote where ID=@id", "@id", id));
                if (body != null && !System.Convert.IsDBNull(body) && body.ToString().Trim() != "") html.Add(body.ToString());
            }
            if (html.Count == 0) return new BaseEntity<string, string>() { status = false, data = "", message = "没有可导入的简历" };
            string uuidnames = "";
            // The ids written into uuidnames by the overload are not used here.
            return AddCandidate(new JObject(new JProperty("html", html)), ref uuidnames, 0);
        }
    }
}
