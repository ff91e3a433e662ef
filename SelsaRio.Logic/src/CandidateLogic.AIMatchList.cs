/*
 * Runs an AI-assisted candidate search and returns one page of results. GetQuickFilterByAISearch
 * supplies a SQL condition and fills arrFilter with resume IDs and scores, and GetAIOtherFilter or
 * GetAIOtherQuickFilter adds the non-AI conditions. The query excludes resumes already linked to
 * project pid. The rows are then scored from arrFilter and sorted by score. The requested page is
 * converted through GlobalAI.GetBasicCandidateByDataRowView, and cd.paginate_by is adjusted in
 * place along the way.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using SelsaRio.Logic;
using SelsaRio.Core;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Linq;
using SelsaRio.UI.Model;
using ThoughtWorks.QRCode.Codec;
using System.Web.UI;
using SelsaRio.KeyWinControl;
using Aspose.Cells;
using System.Web.UI.WebControls;
using BelteRix;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        //查询AI数据分页数据
        public object GetQueryListForMatchByAI(dynamic cd)
        {
            // A right-flag value of "0" ends the call before any query runs. An empty aijson also
            // returns early.
            if (GlobalView.GetAIQdrantRightFlagParam() == "0")
            {
                return new c<bool, string, string>(false, "", "未开通AI增强检索或是到期，请联系销售对接人。");
            }

            if (!(cd.aijson != null && cd.aijson != ""))
            {
                return new c<bool, string, string>(false, "", "");
            }

            // pid is concatenated into the SQL as a number. A missing value or a non-integer such
            // as "abc" is replaced by "0".
            string pid = "0";
            if (cd.pid != null)
            {
                pid = cd.pid.ToString();
            }
            int iPid;
            if (!int.TryParse(pid, out iPid))
            {
                pid = "0";
            }

            if (cd.itemid != null)
            {
                int t = cd.itemid;
            }


            //获取查询类表
            List<basic_candidate> list = new List<basic_candidate>();

            //构造查询语句
            TDataAccess tda = new TDataAccess();
            string sql = "";
            DataView dvResumeID = null;
            // The condition 1=2 returns no rows, only the Resumeid and folderid columns. Each
            // converted candidate is therefore given an empty view.
            sql = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
            dvResumeID = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;

            //除去AI外的其它条件过滤
            int RIDCnt = 0;
            string sResumeIDFilter = "";
            int iAICnt = 0;
            // A flag of "1" selects the full filter, and any other value selects the quick filter.
            // In both cases, iAICnt becomes 500 with a keyword or 300 without one, but only when
            // the filter text is non-empty. Otherwise it stays 0 when passed to
            // GetQuickFilterByAISearch.
            if (GlobalView.GetAIOtherFilterFlagParam() == "1") 
            {
                sResumeIDFilter = GetAIOtherFilter(cd, ref RIDCnt);

                if (sResumeIDFilter.Trim() != "")
                {
                    if (cd.keyword != null && cd.keyword != "")
                    {
                        iAICnt = 500;
                    }
                    else
                    {
                        iAICnt = 300;
                    }
                }
            }
            else
            {
                sResumeIDFilter = GetAIOtherQuickFilter(cd, ref RIDCnt);
                if (sResumeIDFilter.Trim() != "")
                {
                    if (cd.keyword != null && cd.keyword != "")
                    {
                        iAICnt = 500;
                    }
                    else
                    {
                        iAICnt = 300;
                    }
                }
            }

            //AI过滤
            ArrayList arrFilter = new ArrayList();

            //获得AI过滤查询语句
            string sAISQL = GetQuickFilterByAISearch(cd,ref arrFilter, iAICnt);

            //构建语句
            sql = "select AIScore score,'' Note,isnull(zpresumeinfo.RCTitle,'') RCTitle,isnull(F4Type,0) F4Type,zpresumeinfo.ID,zpresumeinfo.A0101,zpresumeinfo.A0103,zpresumeinfo.A0112,zpresumeinfo.A0124,isnull(zpresumeinfo.A01099,0) A01099,zpresumeinfo.CVStatus,zpresumeinfo.A0203,A0204,A0206,F4,isnull(WorkCount,0) WorkCount,A0118,A0122,isnull(zpresumeinfo.CreUser,-99) CreUser,A9901,A0117,isnull(AnnexCount,0) AnnexCount,isnull(F4ID,0) F4ID,isnull(RemarkCount,0) RemarkCount,F2,A0202,isnull(CVType,1) CVType,A0102,isnull(school,'') school,isnull(ToDoCnt,0) ToDoCnt,isnull(ProCnt,0) ProCnt,isnull(EMailCnt,0) EMailCnt,isnull(SCCount,0) SCCount,isnull(LastRemark,'') LastRemark,isnull(MPC,0) MPC,isnull(A0209,'') A0209,isnull(zpresumeinfo.RDate,'') RDate,isnull(AttentionedList,'') AttentionedList from zpresumeinfo where active=1 and ID not in (select RID from KeyProjectResume where PID=" + pid + ")";
            // An empty AI condition becomes 1=1. This keeps the appended "and (...)" clause valid
            // without restricting the rows.
            if (sAISQL.Trim() == "")
            {
                sAISQL = "1=1";
            }
            sql = sql + " and (" + sAISQL + ") ";
            if (sResumeIDFilter.Trim() != "")
            {
                // The filter text is appended verbatim after the closing parenthesis, so it must
                // carry its own leading operator.
                sql += sResumeIDFilter;
            }            

            //获得AI查询表
            DataView dvAllResume = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;

            //按AI分数赋值
            foreach (ListItemClass item in arrFilter)
            {
                // Each arrFilter entry selects its row by ID. The first matching row's score takes
                // the entry's Value, and IDs that are absent from the result are skipped.
                dvAllResume.RowFilter = "ID=" + item.Text;
                if (dvAllResume.Count > 0)
                {
                    dvAllResume[0]["score"] = item.Value;
                }
            }

            //过滤之前的字段
            dvAllResume.RowFilter = "1=1";

            //按 AI 分数倒排 
            dvAllResume.Sort = "score desc";

            //设置显示分页数量
            int iResumeIDCount = dvAllResume.Count;
            // A page size of 0 becomes 50, and a size above 200 is capped at 200. The change is
            // written back into cd.
            if (cd.paginate_by == 0)
            {
                cd.paginate_by = 50;
            }
            if (cd.paginate_by > 200)
            {
                cd.paginate_by = 200;
            }

            int it1 = 0;
            int it2 = 0;
            int ipCnt = 0;
            // For page 2 at 50 per page, it2 = 100 and it1 = 51, so rows at positions 51 through
            // 100 of the sorted view are kept.
            it2 = cd.page * cd.paginate_by;
            it1 = it2 - cd.paginate_by + 1;

            foreach (DataRowView drv in dvAllResume)
            {
                try
                {
                    // The position counter is increased before conversion, so a row whose
                    // conversion throws is dropped without shifting the positions of later rows.
                    ipCnt = ipCnt + 1;
                    if (ipCnt < it1)
                    {
                        continue;
                    }
                    if (ipCnt > it2)
                    {
                        break;
                    }
                    list.Add(GlobalAI.GetBasicCandidateByDataRowView(drv, dvResumeID, user.UserID, null, null , "0"));
                }
                catch (Exception)
                {
                }

            }

            if (cd.paginate_by == 0)
            {
                cd.paginate_by = 50;
            }

            // The page count is the rounded-up quotient of total rows over page size. For example,
            // 101 rows at 50 per page give 3 pages.
            return new c<bool, object, int, List<SelsaRio.Entity.Basic.basic_candidate>, object>(true, cd.page, iResumeIDCount, list, int.Parse(Math.Ceiling(Convert.ToDouble(iResumeIDCount) / Convert.ToDouble(cd.paginate_by)).ToString()));
        }

    }
}
