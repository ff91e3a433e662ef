/*
 * Moves attachment, ZPResumeInfo_5 and ZPResumeInfo_3 rows from the record in uuidname onto the
 * record in sameid, running one batch of SQL through TDataAccess.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using SelsaRio.UI.Model;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class FileLogic : BaseLogic
    {
        /// <summary>
        /// 文件替换处理
        /// </summary>
        public BaseEntity<string, string> replace(dynamic data)
        {
            TDataAccess ao = new TDataAccess();
            string sameid = "";
            string id = data.sameid.ToString();
            // With "NV" removed, "NV123" yields 123.
            string uuid = data.uuidname.ToString().Replace("NV", "");
            long number;
            // If either id fails to parse as long, status false returns before any SQL is built.
            if (!long.TryParse(id, out number) || !long.TryParse(uuid, out number))
            {
                return new BaseEntity<string, string>() { status = false, data = "", message = "" };
            }
            // Clearing the target's flag first leaves flag 1 only on the attachments moved in
            // next.
            sameid = "update ZPResumeInfo_Annex_Other set ResumeContentFlag=null where zpresumeinfo_id=" + id;
            sameid += " update ZPResumeInfo_Annex_Other set ZPResumeInfo_ID=" + id + ",ResumeContentFlag=1 where ZPResumeInfo_ID=" + uuid;
            sameid += " delete from ZPResumeInfo_Annex_Other_HtmlRead where AnnexOtherID=" + id;
            sameid += " update ZPResumeInfo_5 set resumeid=" + id + " where resumeid=" + uuid;
            // The delete must precede the move so the target keeps only the source's rows.
            sameid += " delete from ZPResumeInfo_3 where resumeid=" + id;
            sameid += " update ZPResumeInfo_3 set resumeid=" + id + " where resumeid=" + uuid;
            // All six statements go in a single call.
            ao.ExecuteNonQuery(sameid);
            return new BaseEntity<string, string>() { status = true, data = "", message = "" };
        }
    }
}
