/*
 * Deletes one note row from a per-entity link table chosen by the request's external_type, then
 * refreshes the remark count on the parent record. Each branch checks a right for the current
 * user, reads the parent id, deletes the row and only then calls the matching Global* counter
 * update. ToSqlId turns the request id into a numeric SQL literal for all of these statements.
 */
using System;
using System.Linq;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    public partial class NoteLogic : BaseLogic
    {
        /// <summary>
        /// Returns c&lt;bool, bool, string&gt; with false first when the right check fails. In
        /// every other case it returns an&lt;bool, bool&gt;(true, true), including coldcall, an
        /// unrecognised type, or a delete that removed nothing.
        /// </summary>
        public object Delete(dynamic data)
        {
            TDataAccess db = new TDataAccess();
            string sql1 = "";
            if (data.external_type == "candidate")
            {
                if (TWebUser.HaveRight("11050290", user.UserID))
                {
                    // The parent id is read before the delete because the row holding it is gone
                    // afterwards. ExecuteScalar yields null when no row matches, for example for
                    // an unknown id.
                    string id = "select ResumeID from zpresumeinfo_r_n where id=" + ToSqlId(data.id);
                    object cnt = db.ExecuteScalar(id);
                    sql1 = "delete from zpresumeinfo_r_n where id=" + ToSqlId(data.id);

                    // The count update needs both a successful delete and a non-null parent id.
                    // The id is parsed with int.Parse, so a parent value outside int range would
                    // throw here.
                    if (db.ExecuteNonQuery(sql1) && cnt != null)
                    {
                        //执行删除操作后 人才对应的信息也应被修改
                        GlobalCandidate.UpdateZPResumeInfoRemarkCount(int.Parse(cnt.ToString()));
                    };


                }
                else
                {
                    return new c<bool, bool, string>(false, true, "没有权限操作，请联系系统管理员授权");
                }
            }
            else if (data.external_type == "joborder")
            {
                if (TWebUser.HaveRight("24010260", user.UserID))
                {

                    string id = "select PID from keyproject_r_n where id=" + ToSqlId(data.id);
                    object cnt = db.ExecuteScalar(id);
                    sql1 = "delete from keyproject_r_n where id=" + ToSqlId(data.id);
                    if (db.ExecuteNonQuery(sql1) && cnt != null)
                    {
                        GlobalProject.UpdateKeyProjectRemarkCnt(int.Parse(cnt.ToString()));
                    };


                }
                else
                {
                    return new c<bool, bool, string>(false, true, "没有权限操作，请联系系统管理员授权");
                }
            }
            else if (data.external_type == "client")
            {
                if (TWebUser.HaveRight("24010150", user.UserID))
                {

                    string id = "select CustomerID from keycustomer_r_n where id=" + ToSqlId(data.id);
                    object cnt = db.ExecuteScalar(id);
                    sql1 = "delete from keycustomer_r_n where id=" + ToSqlId(data.id);
                    if (db.ExecuteNonQuery(sql1) && cnt != null)
                    {
                        GlobalCompany.UpdateKeyCustomerRemarkCount(int.Parse(cnt.ToString())); ;
                    };

                }
                else
                {
                    return new c<bool, bool, string>(false, true, "没有权限操作，请联系系统管理员授权");
                }
            }
            else if (data.external_type == "document")
            {
                // Document notes are checked against the same right code as candidate and
                // knowledge notes, unlike joborder and client notes.
                if (TWebUser.HaveRight("11050290", user.UserID))
                {
                    string id = "select ListID from zplistinfo_r_n where id=" + ToSqlId(data.id);
                    object cnt = db.ExecuteScalar(id);
                    sql1 = "delete from zplistinfo_r_n where id=" + ToSqlId(data.id);

                    if (db.ExecuteNonQuery(sql1) && cnt != null)
                    {
                        GlobalDocument.UpdateZPListInfoRemarkCount(int.Parse(cnt.ToString()));
                    };


                }
                else
                {
                    return new c<bool, bool, string>(false, true, "没有权限操作，请联系系统管理员授权");
                }
            }
            else if (data.external_type == "knowledge")
            {
                if (TWebUser.HaveRight("11050290", user.UserID))
                {
                    string id = "select ZSID from zpzsinfo_r_n where id=" + ToSqlId(data.id);
                    object cnt = db.ExecuteScalar(id);
                    sql1 = "delete from zpzsinfo_r_n where id=" + ToSqlId(data.id);
                    if (db.ExecuteNonQuery(sql1) && cnt != null)
                    {
                       
                        GlobalKnowledge.UpdateZPZSInfoRemarkCount(int.Parse(cnt.ToString()));
                    };


                }
                else
                {
                    return new c<bool, bool, string>(false, true, "没有权限操作，请联系系统管理员授权");
                }
            }
            else if (data.external_type == "coldcall")
            {
            }
            return new an<bool, bool>(true, true);
        }

        /// <summary>
        /// Parses with long.TryParse, so "42" becomes "42", " 7" becomes "7", and null, "" or "abc"
        /// become the literal NULL. A "where id=NULL" clause then matches no rows, so the select
        /// returns null and the delete removes nothing.
        /// </summary>
        private static string ToSqlId(object id)
        {
            long value;
            return long.TryParse(Convert.ToString(id), out value) ? value.ToString() : "NULL";
        }
 



    }
}
