/*
 * Sets the background value on selected KeyProjectResume rows. A dynamic payload supplies the
 * background text and sids, a list of row IDs. After an optional permission check, all updates are
 * joined into one SQL batch and run in a single call. The outcome is returned as a success flag
 * and a message.
 */
using System;
using System.Data.SqlClient;
using LsDataAccess;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
          public object ChangeBackGround(int id, dynamic data)
          {
            try
            {
                // The right is checked only when this parameter is "1"; otherwise any user may
                // change highlights.
                if (GlobalView.GetChangeBackRightFlagParam()=="1" &&  !(TWebUser.HaveRight("24010285", user.UserID)))
                {
                    bl<bool, string> ret2 = new bl<bool, string>(false, "没有权限操作高亮，请联系管理员授权。");
                    return ret2;
                }
                TDataAccess LsdbAccess = new TDataAccess();
                string sql = "";
                string ret = "";
                // A null or empty background leaves ret as "", so the rows are set to an empty
                // string.
                if ((data.background != null) && (data.background.ToString() != ""))
                {

                    ret = data.background.ToString();
                }

                foreach (var item in data.sids)
                {
                    string JobOrderResumeID = (string)item;
                    long resumeId;
                    // Non-numeric IDs are skipped silently; for example, sids ["12","x"] yields
                    // one update, for ID 12.
                    if (!long.TryParse(JobOrderResumeID, out resumeId))
                    {
                        continue;
                    }
                    // Single quotes in the value are doubled so it stays inside the SQL literal.
                    sql = sql + " update KeyProjectResume set background='" + ret.ToString().Replace("'", "''") + "' where ID=" + resumeId.ToString();
                }
                // If no ID parsed, nothing runs and success is still returned.
                if (sql.Trim() != "")
                {
                    LsdbAccess.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed update, becomes false with the exception
                // message.
                return new bl<bool, string>(false, ex.Message);
            }


            return new bl<bool, string>(true, "");
        }

    }
}
