/*
 * Turns a parsed résumé into database rows. Each importer subclass runs one parse method of
 * FlagFoxmailResumeAnanly and calls the shared Save only when that parse returns true. Save can
 * first look for an active duplicate and stop there. Otherwise it inserts the ZPResumeInfo row,
 * reads back its identity, and uses that ID for the ZPResumeInfo_3 text row and for one row per
 * work and education entry. Each statement goes through a fresh TDataAccess with no
 * BeginTransaction, so every insert runs on its own connection and not inside one transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace PribeTor
{
    /// <summary>
    /// Importers the legacy dispatcher (AnalyMain) calls that no file of the tree holds. Each one parses
    /// with the FlagFoxmailResumeAnanly parser of its site and stores the résumé as the sibling importers
    /// do: ZPResumeInfo (ID also in A0125), ZPResumeInfo_3 (text$$$name$$$email$$$phone$$$),
    /// zpresumework and zpresumeedu. With blSameCV an active résumé of the same e-mail (else name, sex
    /// and birth, else subject and name) is not added again: SameResume/SameResumeID tell which.
    /// </summary>
    public abstract class FlagFoxmailImport
    {
        /// <summary>
        /// Set only when a duplicate is found and never cleared by Save, so an instance reused
        /// after a hit still shows the earlier result.
        /// </summary>
        public bool SameResume;
        public int SameResumeID;

        /// <summary>
        /// Takes the first year from 1900 to 2099 and an optional month that follows one or two
        /// non-digits, and always returns the first of that month. For example "1990年5月" gives
        /// 1990-05-01, "2020" gives 2020-01-01 and "1985-13" falls back to January. Null or text
        /// with no year gives DBNull.
        /// </summary>
        private static object ToDate(string s)
        {
            Match m = Regex.Match(s ?? "", "((?:19|20)[0-9]{2})(?:[^0-9]{1,2}([0-9]{1,2}))?");
            int month = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
            return m.Success ? new DateTime(int.Parse(m.Groups[1].Value), month >= 1 && month <= 12 ? month : 1, 1) : DBNull.Value;
        }

        /// <summary>
        /// Takes name/value pairs in order. A null value is sent as an empty string, so a null
        /// MessageID or ResumeName is stored as "", while DBNull passes through unchanged.
        /// </summary>
        private static SqlCommand Command(string sql, params object[] nameValue)
        {
            SqlCommand cmd = new SqlCommand(sql);
            for (int i = 0; i < nameValue.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)nameValue[i], nameValue[i + 1] ?? "");
            }
            return cmd;
        }

        protected bool Save(FlagFoxmailResumeAnanly p, string getTxt, string getUser, string getSubject, string getDate, string MessageID, string ResumeName, bool blSameCV)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            object birth = ToDate(p.PbirthDay);
            SqlParameter id;
            if (blSameCV)
            {
                // The duplicate key is chosen in order: a non-blank e-mail; otherwise name, sex
                // and birth date, but only if the sex is set and the birth date parsed; otherwise
                // subject and name.
                string where = p.Pemail.Trim() != "" ? "A0122=@A0122" : p.PjobuseSex != "" && birth != DBNull.Value ? "A0101=@A0101 and A0102=@A0102 and A0103=@A0103" : "cast(subject as nvarchar(4000))=@subject and A0101=@A0101";
                SqlCommand same = Command("set @ID = (select top 1 ID from ZPResumeInfo where isnull(active,1)=1 and " + where + ")",
                    "@A0122", p.Pemail.Trim(), "@A0101", p.Pusernamejob, "@A0102", p.PjobuseSex, "@A0103", birth, "@subject", getSubject);
                // When no row matches, the subquery yields NULL, the output value is not an int,
                // and Save goes on to insert.
                id = same.Parameters.Add("@ID", SqlDbType.Int);
                id.Direction = ParameterDirection.Output;
                if (da.ExecuteNonQuery(same) && id.Value is int)
                {
                    SameResume = true;
                    SameResumeID = (int)id.Value;
                    return true;
                }
            }
            int user;
            // @@IDENTITY is read in the same batch right after the insert, and the new ID is also
            // copied into A0125 of that row.
            SqlCommand insert = Command("insert into ZPResumeInfo(A0101,A0102,A0103,A0112,A0116,A0118,A0122,A0124,A0110,A0206,F4,CreUser,subject,RDate,MessageID,A0123)"
                + " values(@A0101,@A0102,@A0103,@A0112,@A0116,@A0118,@A0122,@A0124,@A0110,@A0206,@F4,@CreUser,@subject,@RDate,@MessageID,@A0123);"
                + " set @NewID = @@IDentity; update ZPResumeInfo set A0125=@NewID where ID=@NewID",
                "@A0101", p.Pusernamejob, "@A0102", p.PjobuseSex, "@A0103", birth, "@A0112", p.PjuzhuAdd, "@A0116", p.PhukouAdd,
                "@A0118", p.Pphone51job, "@A0122", p.Pemail, "@A0124", p.Pxueli, "@A0110", p.PA0110, "@A0206", p.PA0202, "@F4", p.PA0204,
                "@CreUser", int.TryParse(getUser, out user) ? user : DBNull.Value, "@subject", getSubject,
                "@RDate", getDate == "" ? DateTime.Now : Convert.ToDateTime(getDate), "@MessageID", MessageID, "@A0123", ResumeName);
            // An unparseable getDate makes Convert.ToDateTime throw before the command runs, and a
            // non-numeric getUser stores DBNull as the creator.
            id = insert.Parameters.Add("@NewID", SqlDbType.Int);
            id.Direction = ParameterDirection.Output;
            // A failed insert, or a missing identity, returns false before any of the child rows
            // are written.
            if (!da.ExecuteNonQuery(insert) || !(id.Value is int))
            {
                return false;
            }
            // The results of this insert and of the work and education inserts are not checked, so
            // Save returns true once the main row exists.
            da.ExecuteNonQuery(Command("insert into ZPResumeInfo_3 (ResumeID,Content) values (@ID,@Content)", "@ID", id.Value,
                "@Content", getTxt + "$$$" + p.Pusernamejob + "$$$" + p.Pemail + "$$$" + p.Pphone51job + "$$$"));
            foreach (TWork w in p.alWork)
            {
                // An end that is blank or contains 至 or 今 marks the job as current. Its YearE is
                // then stored as "" and IsCur as 1.
                bool cur = (w.strEnd ?? "").Trim() == "" || Regex.IsMatch(w.strEnd, "至|今");
                da.ExecuteNonQuery(Command("insert into zpresumework (ResumeID,YearB,YearE,Company,F1,F5,IsCur) values (@ID,@YearB,@YearE,@Company,@F1,@F5,@IsCur)",
                    "@ID", id.Value, "@YearB", ToDate(w.strBegin), "@YearE", cur ? "" : w.strEnd, "@Company", w.strCompany, "@F1", w.strTitle, "@F5", w.strDetail, "@IsCur", cur ? 1 : 0));
            }
            foreach (TWork e in p.alEducation)
            {
                // Unlike the begin date, the education end date is stored as the raw parsed text.
                da.ExecuteNonQuery(Command("insert into zpresumeedu (ResumeID,YearB,YearE,School,F1,F2,Detail) values (@ID,@YearB,@YearE,@School,@F1,@F2,@Detail)",
                    "@ID", id.Value, "@YearB", ToDate(e.strBegin), "@YearE", e.strEnd, "@School", e.strCompany, "@F1", e.strDept, "@F2", e.strTitle, "@Detail", e.strDetail));
            }
            return true;
        }
    }

    /// <summary>Zhilian (智联招聘) résumé pages and mails.</summary>
    public class zhilianResumeAnanly : FlagFoxmailImport
    {
        public bool GetBaseInfo(string sourceHtml, string getTxt, string getUser, string getSubject, string getDate, bool blSameCV)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            // Passes getSubject as the fourth parser argument and honours the caller's blSameCV.
            return p.FlagFoxmailInfoZhaoPin(sourceHtml, getTxt, getUser, getSubject, true) && Save(p, getTxt, getUser, getSubject, getDate, null, null, blSameCV);
        }

        public bool GetBaseInfo(string sourceHtml, string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            // Passes ResumeName as the fourth parser argument and always runs the duplicate check.
            return p.FlagFoxmailInfoZhaoPin(sourceHtml, getTxt, getUser, ResumeName, true) && Save(p, getTxt, getUser, subject, Date, MessageID, ResumeName, true);
        }
    }

    /// <summary>jobcn.com (卓博人才网) résumés.</summary>
    public class wwwjobcncom : FlagFoxmailImport
    {
        public bool Flag20Info(string sourceHtml, string getTxt, string getUser, string getSubject, string getDate)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            return p.FlagFoxmailInfoJobcnNew(sourceHtml, getTxt, getUser, ResumeFromWhere.Frojobcncom) && Save(p, getTxt, getUser, getSubject, getDate, null, null, true);
        }

        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            // The mail text serves both as the parsed source and as the stored text.
            return p.FlagFoxmailInfoJobcnNew(getTxt, getTxt, getUser, ResumeFromWhere.Frojobcncom) && Save(p, getTxt, getUser, subject, Date, MessageID, ResumeName, true);
        }
    }

    /// <summary>58.com (58同城) résumé mails.</summary>
    public class Flag20ResumeAnanly58 : FlagFoxmailImport
    {
        public bool Flag20Info(string getTxt, string getUser, string MessageID, string ResumeName, string subject, string Date)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            return p.FlagFoxmailInfoFor58Com(getTxt, getTxt, getUser, ResumeFromWhere.FromWuBa) && Save(p, getTxt, getUser, subject, Date, MessageID, ResumeName, true);
        }
    }

    /// <summary>Japanese résumés (履歴書; source FromJ): the generic parser.</summary>
    public class Flag20ResumeAnanlyForJ : FlagFoxmailImport
    {
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            return p.FlagFoxmailInfo(getTxt, getTxt, getUser, ResumeFromWhere.FromJ, "") && Save(p, getTxt, getUser, getSubject, getDate, null, null, true);
        }
    }

    /// <summary>Source FromJomao (www.tenseiholiday.com): the generic parser.</summary>
    public class wwwtenseiholidaycom : FlagFoxmailImport
    {
        public bool Flag20Info(string getTxt, string getUser, string getSubject, string getDate)
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            return p.FlagFoxmailInfo(getTxt, getTxt, getUser, ResumeFromWhere.FromJomao, "") && Save(p, getTxt, getUser, getSubject, getDate, null, null, true);
        }
    }
}
