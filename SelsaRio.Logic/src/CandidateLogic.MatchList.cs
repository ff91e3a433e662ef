/*
 * Loads up to 50 resumes matched through KeyMatching for a given pid and itemid, highest score
 * first, and returns them as an anonymous result object. GetQueryListForMatch builds the SQL from
 * the query, turns each row into a basic_candidate with GlobalAI.GetBasicCandidateByDataRowView,
 * and reports the fetched row count as total.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using LsDataAccess;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.SessionState;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
{
    public Object GetQueryListForMatch(AIMatchQuery query)
    {
        string id = "0";
        int itemid = 0;
        // Parsing through long turns the pid into plain digits, so "007" becomes "7". A pid that
        // is not numeric throws here, before any query runs.
        id = long.Parse(query.pid.ToString()).ToString();

        itemid = query.itemid;


        List<basic_candidate> resumelist = new List<basic_candidate>();
        LsDataAccess.TDataAccess tDataAccess = new LsDataAccess.TDataAccess();
        string str1 = "";

        DataView dataViewResumeFolder = null;
        // The 1=2 condition returns no rows, only the Resumeid and folderid columns. Each
        // candidate is therefore built against an empty folder view.
        str1 = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
        dataViewResumeFolder = tDataAccess.ExecuteWithQuery(str1).Tables[0].DefaultView;

        str1 = "select top 50 isnull(KeyMatching.score,0) score,KeyMatching.Note,isnull(zpresumeinfo.RCTitle,'') RCTitle,isnull(F4Type,0) F4Type,zpresumeinfo.ID,zpresumeinfo.A0101,zpresumeinfo.A0103,zpresumeinfo.A0112,zpresumeinfo.A0124,isnull(zpresumeinfo.A01099,0) A01099,zpresumeinfo.CVStatus,zpresumeinfo.A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(zpresumeinfo.CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(zpresumeinfo.RDate,'') RDate,isnull(AttentionedList,'') AttentionedList from zpresumeinfo inner join KeyMatching on zpresumeinfo.id=KeyMatching.rid  where  KeyMatching.PID=" + id + " and isnull(KeyMatching.IsIn,0)=0 and isnull(KeyMatching.ItemID,0)=" + itemid + " order by KeyMatching.score desc";

        DataView dataView = tDataAccess.ExecuteWithQuery(str1).Tables[0].DefaultView;
        // This counts every fetched row (at most 50), including rows that later fail to convert,
        // so total can exceed the length of data.
        int allCount = dataView.Count;
        foreach (DataRowView dv in dataView)
        {
            try
            {
                // Any exception from this conversion is swallowed, and that row is left out of the
                // result.
                basic_candidate resume = GlobalAI.GetBasicCandidateByDataRowView(dv, dataViewResumeFolder, user.UserID, null, null, "0");
                resumelist.Add(resume);
            } catch (Exception) { }
        }
        return new
        {
            success = 1,
            total = allCount,
            data = resumelist,
            message = 1
        };


    }
}
}
