/*
 * Returns a candidate's open detail fields for the current user, or an empty string when the
 * HR-and-self login flag is "0".
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 候选人业务类
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        /// <summary>
        /// 获取候选人详情开放的字段(自由职聘进来的不能查看某些字段)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public object GetDetailMoreFieldOpen(int id)
        {
            if (GlobalView.GetHRAndSelfLoginFlagParam() == "0")
            {
                return "";
            }
            // The id -88 is resolved to the highest ZPResumeInfo ID whose CreUser is -99 before
            // the lookup.
            if (id == -88)
            {
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                sql = "select max(ID) from ZPResumeInfo where CreUser=-99";
                id = int.Parse(da.ExecuteScalar(sql).ToString());
            }
            // The current user's ID is passed along with the resolved id.
            return GlobalCandidate.GetBasicCandidateByIDMoreFieldOpen(id, user.UserID);
        }
    }
}
