/*
 * Builds the candidate shortlist for a project from its stored matches, and removes entries from a
 * project's list while keeping its stored list count in step. GetShortListForMatch reads up to 50
 * unadded KeyMatching rows joined to their resume rows and maps each to a shortlist entry with one
 * "Match" detail. DeleteProjectList deletes the given list IDs for one project, then writes the
 * recounted total back to KeyProject. Each method opens its own TDataAccess, so neither depends on
 * the other or on call order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Collections.Generic;
using SelsaRio.Entity;
using System.Data;
using LsDataAccess;
using BelteRix;
using System.Security.Cryptography;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic: BaseLogic
    {
        public List<joborder_shortlist> GetShortListForMatch(int id)
        {
            TDataAccess m_DataAccess = new TDataAccess();
            string strSQL = "";

            List<joborder_shortlist> result = new List<joborder_shortlist>();


            strSQL = "select PCustomer from keyproject where id=" + id.ToString();
            Object oResult = m_DataAccess.ExecuteScalar(strSQL);
            if (Convert.IsDBNull(oResult) || oResult == null)
            {
                oResult = "1";
            }

            // Takes only matches with IsIn=0 for this project, highest Val first, capped at 50
            // rows; the isnull wrappers give blank text or 0 instead of null for the listed
            // columns.
            strSQL = "select top 50 isnull(ZPResumeInfo.A0209,'') A0209,KeyMatching.ID,KeyMatching.Val,KeyMatching.RID,KeyMatching.PID,KeyMatching.MatchDate,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.ProCnt,0) ProCnt,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.CreUser,0) CreUser,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark from KeyMatching inner join ZPResumeInfo on KeyMatching.RID=ZPResumeInfo.ID where KeyMatching.IsIn=0 and KeyMatching.PID=" + id.ToString() + "  order by KeyMatching.Val desc ";
            // When the display flag is "1", the same query also returns days since the last CV was
            // sent. For example, a LastCVSentTime three days ago gives cvsentdate 3, and a null
            // time gives null.
            if (GlobalView.GetCVSentDisplayFlagParam() == "1")
            {
                strSQL = "select top 50 datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate,isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser,isnull(ZPResumeInfo.A0209,'') A0209,KeyMatching.ID,KeyMatching.Val,KeyMatching.RID,KeyMatching.PID,KeyMatching.MatchDate,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.ProCnt,0) ProCnt,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,ZPResumeInfo.A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.CreUser,0) CreUser,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark from KeyMatching inner join ZPResumeInfo on KeyMatching.RID=ZPResumeInfo.ID where KeyMatching.IsIn=0 and KeyMatching.PID=" + id.ToString() + "  order by KeyMatching.Val desc ";
            }

            DataSet dataset = m_DataAccess.ExecuteWithQuery(strSQL);//获得数据

            // Rows are read through the default view, so the Val ordering from the query is kept
            // in the result.
            DataView dv_pipelines = dataset.Tables[0].DefaultView;

            joborder_shortlist shortlist;
            List<i_joborder_shortlist_detail> detaillist;
            joborder_shortlist_detail_Shortlist detail;

            // Any row that fails to convert, such as an ID that is not an int, is dropped by the
            // empty catch, so the result can be shorter than the query output. The isnull copy of
            // CreUser comes back renamed, so "CreUser" is the raw column: a null one reads as 0.
            foreach (DataRowView oDataRowView in dv_pipelines)
            {
                try
                {
                    shortlist = new joborder_shortlist();

                    shortlist.dateAdded = oDataRowView["MatchDate"].ToString();
                    // The candidate part is built from the same row, together with the current
                    // user's ID.
                    shortlist.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortList(oDataRowView, user.UserID);
                    shortlist.lastUpdateDate = oDataRowView["MatchDate"].ToString();
                    detaillist = new List<i_joborder_shortlist_detail>();
                    // Each entry gets exactly one detail, whose jobsubmission is the KeyMatching
                    // ID, the same value later stored as the entry's id.
                    detail = new joborder_shortlist_detail_Shortlist
                    {
                        jobsubmission = int.Parse(oDataRowView["ID"].ToString()),
                        dateAdded = oDataRowView["MatchDate"].ToString(),
                        type = "Match",
                        user = new joborder_shortlist_detail_user
                        {
                            englishName = GlobalView.GetChineseA0101byA0188(oDataRowView["CreUser"].ToString()),
                            chineseName = "",
                            id = oDataRowView["CreUser"].TryInt()
                        }
                    };
                    detaillist.Add(detail);
                    shortlist.detail = detaillist;
                    // Status, type and current status are fixed labels for every row, since
                    // everything here comes from the match table.
                    shortlist.candidateStatus = "匹配到";
                    shortlist.candidateType = "Match";
                    shortlist.active = "true";
                    shortlist.user = oDataRowView["CreUser"].TryInt();
                    shortlist.currentStatus = "Match";
                    shortlist.id = int.Parse(oDataRowView["ID"].ToString());

                    result.Add(shortlist);
                }
                catch (Exception)
                {

                }
            }

            return result;
        }

        public BaseEntity<string, string> DeleteProjectList(dynamic data)
        {
            TDataAccess m_DataAccess = new TDataAccess();
            string strSQL = "";
            string ids = "";
            // Gathers the non-zero IDs into a comma list with a trailing comma. For example, ids
            // [5, 0, 7] give "5,7,".
            foreach (dynamic id in data.ids)
            {
                int a = (int)id;
                if (a != 0)
                {
                    ids += a.ToString() + ",";
                }
            }
            // Drops the trailing comma, so "5,7," becomes "5,7". An all-zero or empty input leaves
            // ids as an empty string.
            if (ids.Trim() != "")
            {
                ids = ids.Substring(0, ids.Length - 1);
            }

            string projectid = data.projectid.ToString();
            int projectNo;

            // The delete and recount run only when projectid parses as an int. Otherwise nothing
            // is changed.
            if (projectid.Trim() != "" && int.TryParse(projectid, out projectNo))
            {
                strSQL = "delete from KeyProjectList where ProjectID=" + projectid + " and ListID in (" + ids + ") ";
                // ListCnt is refreshed only when the delete call reports success.
                if (m_DataAccess.ExecuteNonQuery(strSQL))
                {
                    strSQL = "select count(1) from KeyProjectList where ProjectID=" + projectid;
                    // The count query is run inline while the update text is built. If three rows
                    // remain, this sets ListCnt=3 on that project.
                    strSQL = "update KeyProject set ListCnt=" + (m_DataAccess.ExecuteScalar(strSQL)).ToString() + " where ID=" + projectid;
                    m_DataAccess.ExecuteNonQuery(strSQL);
                }
            }
            // The same success entity is returned whether or not any row was deleted or the
            // project ID was valid.
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}
