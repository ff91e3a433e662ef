using System;
using System.Collections;
using System.Data.SqlClient;
using PribeTor;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    /// <summary>Saving a résumé parsed by the browser plug-in (FlagFoxmailResumeAnanly fields) as a candidate or an auto-saved record.</summary>
    public partial class FileLogic : BaseLogic
    {
        /// <summary>New ZPResumeInfo candidate from the parse; 0 when the mobile or e-mail is already on file.</summary>
        public int AddByPlugCRXForZPResumeInfo(FlagFoxmailResumeAnanly fs, int iFromWhere)
        {
            if (FindParsed("ZPResumeInfo", fs) > 0) return 0;
            return InsertParsed("ZPResumeInfo", "ZPResumeWork", "ZPResumeEdu", fs, iFromWhere, "");
        }

        /// <summary>
        /// New auto-saved (cold call) record from the parse, with the page address; when the person is already
        /// auto-saved, 0 is returned and iExistID holds that record.
        /// </summary>
        public int AddByPlugCRXAutoSave(FlagFoxmailResumeAnanly fs, int iFromWhere, ref int iExistID, string strUrl = "")
        {
            iExistID = FindParsed("ZPResumeInfoAutoSave", fs);
            if (iExistID > 0) return 0;
            return InsertParsed("ZPResumeInfoAutoSave", "ZPResumeWorkAutoSave", "ZPResumeEduAutoSave", fs, iFromWhere, strUrl);
        }

        // same mobile or e-mail, else same name and current company
        private static int FindParsed(string table, FlagFoxmailResumeAnanly fs)
        {
            object o = ParamSql.Scalar(ParamSql.Cmd("select top 1 ID from " + table + " where active=1 and ((A0118=@m and @m<>'') or (A0122=@e and @e<>'') or (A0101=@n and F4=@c and @n<>'' and @c<>''))",
                "@m", (fs.Pphone51job ?? "").Trim(), "@e", (fs.Pemail ?? "").Trim(), "@n", (fs.Pusernamejob ?? "").Trim(), "@c", Current(fs, true)));
            return o == null || Convert.IsDBNull(o) ? 0 : Convert.ToInt32(o);
        }

        // company (or title) of the latest work entry, else the parser's current fields
        private static string Current(FlagFoxmailResumeAnanly fs, bool company)
        {
            if (fs.alWork != null && fs.alWork.Count > 0)
            {
                TWork w = (TWork)fs.alWork[0];
                return (company ? w.strCompany : w.strTitle) ?? "";
            }
            return (company ? fs.PA0204 : fs.PA0202) ?? "";
        }

        private int InsertParsed(string table, string workTable, string eduTable, FlagFoxmailResumeAnanly fs, int iFromWhere, string strUrl)
        {
            SqlCommand cmd = ParamSql.Cmd("insert into " + table + " (A0101,A0102,A0103,A0118,A0122,A0124,School,A0112,A0203,F4,A0206,advantage,CVSource,WorkCount,CreUser,RDate,A0117,CVType,active" + (strUrl != "" ? ",url" : "") +
                ") values (@n,@sex,@b,@m,@e,@edu,@s,@city,@ind,@c,@t,@adv,@src,@wc,@u,getdate(),getdate()," + (table == "ZPResumeInfo" ? "1" : "3") + ",1" + (strUrl != "" ? ",@url" : "") + ")",
                "@n", fs.Pusernamejob, "@sex", fs.PjobuseSex, "@b", fs.PbirthDay, "@m", fs.Pphone51job, "@e", fs.Pemail, "@edu", fs.Pxueli, "@s", fs.PSchool,
                "@city", fs.PjuzhuAdd, "@ind", fs.PA0203, "@c", Current(fs, true), "@t", Current(fs, false), "@adv", fs.PAdvantage, "@src", iFromWhere.ToString(),
                "@wc", fs.alWork == null ? 0 : fs.alWork.Count, "@u", user.UserID, "@url", strUrl);
            int id = ParamSql.Insert(cmd);
            if (id <= 0) return 0;
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            foreach (TWork w in fs.alWork ?? new ArrayList())
                da.ExecuteNonQuery(ParamSql.Cmd("insert into " + workTable + " (ResumeID,YearB,YearE,Company,F1,Industry,Dept,F5) values (@id,@b,@e,@c,@t,@i,@d,@r)",
                    "@id", id, "@b", w.strBegin, "@e", w.strEnd, "@c", w.strCompany, "@t", w.strTitle, "@i", w.strIndustry, "@d", w.strDept, "@r", w.strDetail));
            foreach (TWork w in fs.alEducation ?? new ArrayList())
                da.ExecuteNonQuery(ParamSql.Cmd("insert into " + eduTable + " (ResumeID,YearB,YearE,School,F2,F1) values (@id,@b,@e,@s,@g,@m)",
                    "@id", id, "@b", w.strBegin, "@e", w.strEnd, "@s", w.strCompany, "@g", w.strTitle, "@m", w.strDept));
            return id;
        }
    }
}
