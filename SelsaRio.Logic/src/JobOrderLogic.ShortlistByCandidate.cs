/*
 * Looks up the keyprojectresume row for a project id and resume id, and returns null when none is
 * found; otherwise it loads that shortlist entry through GlobalProject for the current user's id.
 */
using System.Linq;
using LsDataAccess;
using SelsaRio.Entity;
namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        public object GetShortListDetailByPIDAndRID(int PID, int RID)
        {
            TDataAccess da = new TDataAccess();
            string strSql = "";
            strSql = "select id from keyprojectresume where pid=" + PID.ToString() + " and RID=" + RID.ToString();
            object id = da.ExecuteScalar(strSql);
            // Both null and DBNull are treated as no matching entry, so the caller gets null
            // instead of a lookup with an empty id.
            if (id == null || id is System.DBNull)
                return null;
            return GlobalProject.GetOneShortListByPRID(id.ToString(), user.UserID);
        }
    }
}
