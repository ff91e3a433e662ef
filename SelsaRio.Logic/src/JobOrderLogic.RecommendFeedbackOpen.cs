/*
 * For each resume id in data.ids, writes the reason and note into the CVSent row of
 * KeyProjectPRNote for project data.pid, then, if a WeChat openid is supplied, sends a feedback
 * notice through WXLogic. Ids are handled one at a time with a shared TDataAccess, so rows updated
 * before a failure stay updated. The result is null when the login flag is "0", a failed entity
 * carrying the exception message on the first error, or a success entity.
 */
namespace SelsaRio.Logic
{
    using SelsaRio.Entity;
    using LsDataAccess;
    using System;
    using System.Collections;
    using System.Data.SqlClient;

    public partial class JobOrderLogic : BaseLogic
    {
        public BaseEntity<string, string> RecommendfeedbackOpen(dynamic data)
        {
            string openid;
            // A flag of "0" yields null rather than an entity, so callers must check for null.
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return null;
            }
            TDataAccess access = new TDataAccess();
            string empty = "";

            IEnumerator enumerator = ((IEnumerable) data.ids).GetEnumerator();
            try
            {

                while (enumerator.MoveNext())
                {
                    // This cast sits outside the inner try, so a non-integer id throws out of the
                    // method instead of producing a failed entity.
                    int resumeid = (int) (dynamic) enumerator.Current;
                    try
                    {
                        string userid = "0";
                        string rid = "0";
                        // Reset on each pass so one id's openid cannot leak into the next.
                        openid = "";
                        if (data.pid != null)
                        {
                            userid = data.pid.ToString();
                        }
                        rid = resumeid.ToString();
                        if (data.openid != null)
                        {
                            openid = data.openid;
                        }
                        long projectNumber;
                        // A pid such as "abc" ends the loop at once, and the method still reports
                        // success with this and all later ids untouched.
                        if (!long.TryParse(userid, out projectNumber))
                        {
                            break;
                        }
                        empty = "select PID,RID,Status from KeyProjectResume where PID=" + userid + " and RID=" + rid;
                        SqlDataReader dataReader = access.ExecuteReader(empty);
                        while (dataReader.Read())
                        {
                            dataReader["Status"].ToString();
                        }
                        dataReader.Close();
                        access.Close();
                        GlobalCompany.GetCNameByProjectID(userid);
                        string content = "";
                        if (data.note != null)
                        {
                            content = data.note.ToString();
                        }
                        string reasonText = Convert.ToString((object) data.reason);
                        // Quotes are doubled so the text fits inside SQL literals, e.g. O'Neil
                        // becomes O''Neil; a null reason converts to an empty string.
                        empty = string.Concat(new object[]
                        { 
                        "update KeyProjectPRNote set NoteStatus='", reasonText.Replace("'", "''"), "',NoteContent='", content.Replace("'", "''"), "' where PID=", userid, " and RID=", rid, " and Type='CVSent'"
                         });
                        access.ExecuteNonQuery(empty);
                        if (openid.Trim() != "")
                        {
                            WXLogic.SendRecommendFeedbackWX(openid, "WX_TEMPLATE_ID_PLACEHOLDER", "", "您好！你推荐的<<" + GlobalCandidate.GetResumeA0101ByID(rid) + ">>有新的反馈", GlobalCompany.GetCNameByProjectID(userid) + "--" + GlobalProject.GetPNameByID(userid), DateTime.Now.ToString("yyyy-MM-dd HH:mm"), data.reason, data.note);
                        }
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // The first exception stops the loop, leaving later ids unprocessed.
                        return new BaseEntity<string, string>
                        {
                            status = false,
                            data = "",
                            message = ex.Message
                        };
                    }
                }
            }
            finally
            {
                // Disposes the enumerator as a foreach would.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }
    }
}
