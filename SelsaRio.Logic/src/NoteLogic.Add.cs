/*
 * Each public method picks the note table, the key column, how many F columns to fill and the
 * status column for one kind of record, then hands the payload to SaveNote. NoteType turns the
 * category into a type code. SaveNote builds a parameterised insert when data.id is missing and an
 * update otherwise. New candidate and pipeline notes also refresh the candidate's last remark and
 * note count through TouchCandidate. Job order and client notes refresh their remark counts after
 * every save, edits included.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>Adding/editing notes on candidates, job orders (and pipeline rows), clients, invoices, staff and cold calls:
    /// the payload (Note_Add) carries external_id, category (code or type number), content[] (F1..Fn), status, id (edit).</summary>
    public partial class NoteLogic : BaseLogic
    {
        /// <summary>
        /// Candidate notes hold up to 8 content lines, with the status in CVStatus. The candidate
        /// is touched only for a new note (no id).
        /// </summary>
        public object AddNoteForCandidate(dynamic data)
        {
            // Going through ToString accepts external_id as a JSON number or a string; text that
            // is not numeric throws FormatException.
            long rid = long.Parse(((object)data.external_id).ToString());
            object r = SaveNote(data, "ZPResumeInfo_R_N", "ResumeID", rid, NoteType(data.category, 1), 8, "CVStatus", 0);
            if (data.id == null) TouchCandidate(rid, data);
            return r;
        }

        /// <summary>Job order note; a candidate note with a jobsubmission_id goes on the pipeline row (résumé note with PID, type 98 by default).</summary>
        public object AddJobOrderNote(dynamic data)
        {
            if (data.external_type == "candidate")
            {
                DataTable dt = ParamSql.Table(ParamSql.Cmd("select RID,PID from KeyProjectResume where ID=@id", "@id", long.Parse(((object)data.jobsubmission_id).ToString())));
                // A missing pipeline row ends the call here with nothing saved.
                if (dt.Rows.Count == 0) return new c<bool, string, string>(false, "", "推荐记录不存在");
                long rid = Convert.ToInt64(dt.Rows[0]["RID"]), pid = Convert.ToInt64(dt.Rows[0]["PID"]);
                int type = NoteType(data.category, 1);
                // The note lands on the candidate's résumé note table, keyed by the row's RID and
                // carrying its PID. An unknown category (type 0) becomes 98.
                object r = SaveNote(data, "ZPResumeInfo_R_N", "ResumeID", rid, type == 0 ? 98 : type, 8, "CVStatus", pid);
                if (data.id == null)
                {
                    TouchCandidate(rid, data);
                    // The pipeline row's lastupdatedate moves only for new notes.
                    new TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update KeyProjectResume set lastupdatedate=getdate() where ID=@id", "@id", long.Parse(((object)data.jobsubmission_id).ToString())));
                }
                return r;
            }
            long id = long.Parse(((object)data.external_id).ToString());
            // Job order notes take up to 12 lines and no status; the remark count is refreshed
            // after the save whatever its outcome.
            object ret = SaveNote(data, "KeyProject_R_N", "PID", id, NoteType(data.category, 3), 12, null, 0);
            GlobalProject.UpdateKeyProjectRemarkCnt((int)id);
            return ret;
        }

        public object AddClientNote(dynamic data)
        {
            long id = long.Parse(((object)data.external_id).ToString());
            // Client notes take up to 8 lines, with the status in CVStatus, and then refresh the
            // company's remark count.
            object ret = SaveNote(data, "KeyCustomer_R_N", "CustomerID", id, NoteType(data.category, 2), 8, "CVStatus", 0);
            GlobalCompany.UpdateKeyCustomerRemarkCount((int)id);
            return ret;
        }

        public object AddInvoiceNote(dynamic data)
        {
            // Module 0 means only numbers or fixed codes resolve; any other category is stored as
            // 0.
            return SaveNote(data, "KeyPay_R_N", "PayID", long.Parse(((object)data.external_id).ToString()), NoteType(data.category, 0), 12, null, 0);
        }

        public object AddUserNote(dynamic data)
        {
            return SaveNote(data, "KeyA01_R_N", "A0188", long.Parse(((object)data.external_id).ToString()), NoteType(data.category, 0), 12, null, 0);
        }

        /// <summary>Any other external_type: cold-call notes on their own table, everything else on the candidate.</summary>
        public object AddNote(dynamic data)
        {
            // Cold-call notes keep their status in CCStatus; every other external_type falls
            // through to the candidate.
            if (data.external_type == "coldcall")
                return SaveNote(data, "KeyProject_CC_R_N", "CCID", long.Parse(((object)data.external_id).ToString()), NoteType(data.category, 1), 8, "CCStatus", 0);
            return AddNoteForCandidate(data);
        }

        /// <summary>Type code of a note category: a number as is, the fixed codes the note lists show, else a module's
        /// own category (KeyNoteCategory id + 100, module 1 candidate, 2 client, 3 job order); 0 when unknown.</summary>
        private static int NoteType(object category, int module)
        {
            // Str flattens JSON, so a category object yields its name (or bm).
            string code = ParamSql.Str(category).Trim();
            int n;
            // A numeric category is used as is, e.g. "5" gives 5.
            if (int.TryParse(code, out n)) return n;
            // The pipes make a lookup match a whole code only: "|remark=" never hits "|remark1=".
            // Module 0 and module 3 share the last list.
            string fixedCodes = module == 1 ? "|remark=1|candidate call=1|候选人电话=1|candidate interview=5|顾问面试=5|candidate interview 2=6|顾问面试 详细=6|contact call=10|客户电话=10|contact meeting=15|客户拜访=15|other=98|其他=98|"
                : module == 2 ? "|brief=1|brief1=2|product=5|salary=10|satisfaction=15|remark=20|"
                : "|remark=1|notes=1|job brief=1|job search=2|job search1=3|";
            // The code is lower-cased, so "Contact Call" in module 1 finds "|contact call=" and
            // gives 10.
            int at = fixedCodes.IndexOf("|" + code.ToLower() + "=");
            if (at >= 0)
            {
                // The +2 skips the leading pipe and the "=". E.g. module 2 "salary": rest starts
                // "10|…", so 10 is returned.
                string rest = fixedCodes.Substring(at + code.Length + 2);
                return int.Parse(rest.Substring(0, rest.IndexOf('|')));
            }
            // Module 0 has no categories of its own, and an empty code cannot match one.
            if (module == 0 || code == "") return 0;
            object o = ParamSql.Scalar(ParamSql.Cmd("select id from KeyNoteCategory where code=@c and isnull(ModuleType,1)=@m", "@c", code, "@m", module));
            // A category row with id 7 gives type 107; no row or NULL gives 0.
            return o == null || Convert.IsDBNull(o) ? 0 : Convert.ToInt32(o) + 100;
        }

        /// <summary>Inserts (no id) or edits (id) one note row: content[i] → F(i+1), status → statusCol, pid → PID.</summary>
        private object SaveNote(dynamic data, string table, string keyCol, long keyId, int type, int fields, string statusCol, long pid)
        {
            // When the note-modify parameter is "1", edits are refused except for user -99;
            // inserts are unaffected.
            if (GlobalView.GetNoteModifyFlagParam() == "1" && user.UserID != -99 && data.id != null)
                return new c<bool, string, string>(false, "", "不允许编辑备注");
            string text = "";
            SqlCommand cmd = new SqlCommand();
            string cols = "", vals = "", sets = "";
            int i = 0;
            if (data.content != null)
                foreach (object line in data.content)
                {
                    // Lines beyond the table's F columns are dropped; the columns are numbered
                    // from F1.
                    if (i == fields) break;
                    string v = ParamSql.Str(line);
                    text += (text == "" ? "" : "\r\n") + v;
                    i++;
                    cols += ",F" + i; vals += ",@f" + i; sets += ",F" + i + "=@f" + i;
                    cmd.Parameters.AddWithValue("@f" + i, v);
                }
            // On an edit, NewContent is rewritten only when at least one line was sent. @n is
            // always added because the insert always uses it.
            if (i > 0) sets += ",NewContent=@n";
            // NewContent is the time (yyyy-MM-dd HH:mm), the user name, ":" and the lines joined
            // by CRLF.
            cmd.Parameters.AddWithValue("@n", DateTime.Now.ToString("yyyy-MM-dd HH:mm") + user.UserName + ":" + text);
            // Status is written only for tables passed a status column.
            if (statusCol != null && data.status != null)
            {
                cols += "," + statusCol; vals += ",@s"; sets += "," + statusCol + "=@s";
                cmd.Parameters.AddWithValue("@s", ParamSql.Str(data.status));
            }
            if (data.id != null)
            {
                // An edit with nothing to set reports success without touching the database.
                if (sets == "") return new { success = true, data = new { id = data.id } };
                long id = long.Parse(((object)data.id).ToString());
                // Substring(1) drops the leading comma every set fragment carries.
                cmd.CommandText = "update " + table + " set " + sets.Substring(1) + " where ID=@id";
                cmd.Parameters.AddWithValue("@id", id);
                bool ok = new TDataAccess().ExecuteNonQuery(cmd);
                return new { success = ok, data = new { id = id } };
            }
            // PID is stored only when non-zero, i.e. for pipeline notes.
            if (pid != 0) { cols += ",PID"; vals += ",@pid"; cmd.Parameters.AddWithValue("@pid", pid); }
            // The columns and values line up: key, NewContent, LastUser, LastDate, Type, then the
            // F columns, status and PID in the order they were appended.
            cmd.CommandText = "insert into " + table + " (" + keyCol + ",NewContent,LastUser,LastDate,Type" + cols + ") values (@k,@n,@u,getdate(),@t" + vals + ")";
            cmd.Parameters.AddWithValue("@k", keyId);
            cmd.Parameters.AddWithValue("@u", user.UserID);
            cmd.Parameters.AddWithValue("@t", type);
            // Insert appends select @@IDENTITY; a result of 0 reports success false.
            int newId = ParamSql.Insert(cmd);
            return new { success = newId > 0, data = new { id = newId } };
        }

        /// <summary>Candidate's last remark, contact time and note count after a new note.</summary>
        private void TouchCandidate(long rid, dynamic data)
        {
            string first = "";
            // Only the first content line feeds LastRemark.
            if (data.content != null) foreach (object line in data.content) { first = ParamSql.Str(line); break; }
            // LastRemark reads "<first line>--<user name><yyyy-MM-dd HH:mm>"; a0117 takes the
            // current time with seconds.
            new TDataAccess().ExecuteNonQuery(ParamSql.Cmd("update ZPResumeInfo set a0117=@d,LastRemark=@r where ID=@id",
                "@d", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "@r", first + "--" + user.UserName + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "@id", rid));
            GlobalCandidate.UpdateZPResumeInfoRemarkCount((int)rid);
        }
    }
}
