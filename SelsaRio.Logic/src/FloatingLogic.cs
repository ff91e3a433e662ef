/*
 * Reads, adds and edits KeyFloating rows for the current user through parameterised ParamSql
 * commands. The list query joins the candidate, client, contact and user names onto each row, then
 * pages the result. The add checks for a candidate and a client, inserts the row with creation
 * stamps and returns its identity. The edit overwrites only the fields that were supplied.
 */
using System;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Floating (浮动): a candidate offered to a client (contact) before any job order, with the client's feedback
    /// (floating_feedback: 未知/感兴趣/不感兴趣) and a note. Rows in KeyFloating.
    /// </summary>
    public class FloatingLogic : BaseLogic
    {
        /// <summary>The candidate's floatings (all the user's when candidate_id is 0), newest first, one page.</summary>
        public object GetFloatingList(FloatingQuery query)
        {
            // The where clause selects a candidate's rows by ResumeID, or the rows the current
            // user added when @rid is 0. The left joins with isnull keep a floating whose
            // candidate, client or contact row no longer exists: such a row gets an empty name or
            // a 0 id, and a null Feedback reads as 未知.
            DataView dv = ParamSql.Table(ParamSql.Cmd("select F.ID,F.ResumeID,isnull(R.A0101,'') ResumeName,isnull(F.CustomerID,0) CustomerID,isnull(C.CName,'') CustomerName,"
                + "isnull(F.ConnectID,0) ConnectID,isnull(K.CName,'') ConnectName,isnull(F.Feedback,'未知') Feedback,isnull(F.Remark,'') Remark,F.A0188,isnull(A01.A0101,'') UserName,F.CreDate,F.LastDate"
                + " from KeyFloating F left join zpresumeinfo R on R.ID=F.ResumeID left join KeyCustomer C on C.ID=F.CustomerID"
                + " left join keyconnect K on K.ID=F.ConnectID left join A01 on A01.A0188=F.A0188"
                + " where (F.ResumeID=@rid or (@rid=0 and F.A0188=@user)) order by F.CreDate desc", "@rid", query.candidate_id, "@user", user.UserID)).DefaultView;
            // ParamSql.Page receives the page number, the page size and a projection, and each row
            // of the page is projected into the nested JSON shape below.
            return ParamSql.Page(dv, query.page, query.paginate_by, r => new
            {
                id = Convert.ToInt32(r["ID"]),
                candidate = new { id = r["ResumeID"], name = r["ResumeName"] },
                client = new { id = r["CustomerID"], name = r["CustomerName"] },
                clientcontact = new { id = r["ConnectID"], name = r["ConnectName"] },
                feedback = r["Feedback"].ToString(),
                note = r["Remark"].ToString(),
                addedBy = new { id = r["A0188"], name = r["UserName"] },
                dateAdded = r["CreDate"].ToString(),
                lastUpdateDate = r["LastDate"].ToString()
            });
        }

        /// <summary>Floats data.candidate_id to data.client_id (and data.clientcontact_id); returns the new id.</summary>
        public BaseEntity<int, string> AddFloating(dynamic data)
        {
            // An absent id becomes 0 through ?? 0, so a missing candidate or client is caught by
            // the check below.
            int rid = Convert.ToInt32(data.candidate_id ?? 0), cid = Convert.ToInt32(data.client_id ?? 0);
            if (rid == 0 || cid == 0)
            {
                return new BaseEntity<int, string> { status = false, data = 0, message = "请选择候选人和客户" };
            }
            // Both timestamps get the same getdate(), and select @@IDENTITY returns the new row's
            // id. A missing contact is stored as 0, a missing feedback as 未知 and a missing note as
            // an empty string.
            object id = ParamSql.Scalar(ParamSql.Cmd("insert into KeyFloating (ResumeID,CustomerID,ConnectID,Feedback,Remark,A0188,CreDate,LastDate) values (@rid,@cid,@kid,@fb,@note,@user,getdate(),getdate()); select @@IDENTITY",
                "@rid", rid, "@cid", cid, "@kid", Convert.ToInt32(data.clientcontact_id ?? 0), "@fb", Convert.ToString(data.feedback ?? "未知"),
                "@note", Convert.ToString(data.note ?? ""), "@user", user.UserID));
            return new BaseEntity<int, string> { status = true, data = Convert.ToInt32(id), message = "添加成功" };
        }

        /// <summary>Sets the client's feedback and the note of floating data.id (a missing one keeps its value).</summary>
        public BaseEntity<int, string> EditFloating(dynamic data)
        {
            int id = Convert.ToInt32(data.id ?? 0);
            // A null parameter makes isnull keep the current column value, so sending only
            // feedback leaves the note unchanged. LastDate is updated in either case, and an id of
            // 0 matches no row.
            bool ok = ParamSql.Run(ParamSql.Cmd("update KeyFloating set Feedback=isnull(@fb,Feedback),Remark=isnull(@note,Remark),LastDate=getdate() where ID=@id",
                "@fb", (string)data.feedback, "@note", (string)data.note, "@id", id));
            return new BaseEntity<int, string> { status = ok, data = id, message = ok ? "修改成功" : "修改失败" };
        }
    }
}
