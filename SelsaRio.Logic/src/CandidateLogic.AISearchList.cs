/*
 * Builds one page of AI-ranked candidate résumés for the current user. It first checks that AI
 * search is enabled and handles the global lock codes, which can change résumé active flags and
 * return null instead of a list. Otherwise it builds a query for ID and AIScore from share, right,
 * quick-filter and AI-filter clauses. It then applies the scores from the rids list that
 * GetQuickFilterByAISearch fills, sorts by score and takes the requested page. Favourites, full
 * résumé fields and, for the detail view, work and education rows are then loaded for just those
 * IDs, rows blocked by the visibility flags are dropped, and the list is returned with paging
 * figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity;
using System.Data;
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;

using System.Collections;
using BelteRix;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web.SessionState;
using System.Web;
using Newtonsoft.Json.Linq;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    public partial class CandidateLogic : BaseLogic
    {
        //获取简历的查询条件
        public dynamic GetQueryListByAISearch(dynamic cd)
        {
            // Holds every matching ID with its score; after sorting it is indexed by position to
            // cut out the requested page.
            DataView dataView = null;//定义当前查询视图，根据当前部门，当前人员，当前操作权限防止用户角色，获取人才列表
            // When the AI flag is "0", a three-value result with false and a user message is
            // returned and nothing is queried.
            if (GlobalView.GetAIQdrantRightFlagParam() == "0")
            {
                return new c<bool, string, string>(false, "", "未开通AI增强检索或是到期，请联系销售对接人。");
            }
            //根据全局系统锁定标志位处理
            if (GlobalView.GetGlobalSystemLock() == "110")
            {
                // Lock code "110" sets every active résumé inactive and marks it with flag110=1,
                // so that code "999" can bring back exactly those rows; no list is returned.
                TDataAccess tdata = new TDataAccess();
                string sql = "";
                //更改简历为非活动状态，添加锁定标志
                sql = "update zpresumeinfo set active=0,flag110=1 where active=1";
                tdata.ExecuteNonQuery(sql);
                return null;
            }
            else if (GlobalView.GetGlobalSystemLock() == "999")
            {
                TDataAccess tdata = new TDataAccess();
                string sql = "";
                // Only rows that are inactive and carry flag110=1 are reactivated, so résumés made
                // inactive by other means stay inactive.
                sql = "update zpresumeinfo set active=1,flag110=0 where active=0 and isnull(flag110,0)=1";
                tdata.ExecuteNonQuery(sql);
                return null;
            }
            else if (GlobalView.GetGlobalSystemLock() == "119")
            {
                // Code "119" returns null without changing any data.
                return null;
            }
            //解锁状态下，进行正常操作
            List<basic_candidate> result = new List<basic_candidate>();
            TDataAccess td = new TDataAccess();
            string strSQLPub = "";
            // Caps the page size at 200; the capped value is written back to cd, so the page slice
            // and the page count below both use it.
            if (cd.paginate_by > 200)
            {
                cd.paginate_by = 200;
            }

            // Only ID and AIScore are read here, for all matches; full fields are fetched later
            // for the page's IDs only.
            strSQLPub = "select ID,AIScore from ZPResumeInfo where active =1 ";
            if (GlobalView.GetCVShareFlagParam() == "1" && user.UserID != -99)
            {
                strSQLPub = strSQLPub + " and (isnull(share,1)=1 or creuser=" + user.UserID + " or creuser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
            }

            if (GlobalView.GetCVSPFlagParam() == "1" && user.UserID != -99)
            {
                // When the SP flag is on, this replaces the whole base query, so any share clause
                // added just above is dropped.
                strSQLPub = "select ID,AIScore from ZPResumeInfo where active =1 and (isnull(SPFlag,1)=1 or CreUser=" + user.UserID + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
            }

            string strwhere = "";
            int limit = 0;
            string strAIScore = "";
            int idScore = 0;
            // Both branches set strAIScore and limit; idScore becomes 500 with a keyword, 300
            // without one, and stays 0 when the filter string is empty, and it is then passed on
            // to GetQuickFilterByAISearch.
            if (GlobalView.GetAIOtherFilterFlagParam() == "1")
            {
                strAIScore = GetAIOtherFilter(cd, ref limit);
                if (strAIScore.Trim() != "")
                {
                    if (cd.keyword != null && cd.keyword != "")
                    {
                        idScore = 500;
                    }
                    else
                    {
                        idScore = 300;
                    }
                }
            }
            else
            {
                strAIScore = GetAIOtherQuickFilter(cd, ref limit);
                if (strAIScore.Trim() != "")
                {
                    if (cd.keyword != null && cd.keyword != "")
                    {
                        idScore = 500;
                    }
                    else
                    {
                        idScore = 300;
                    }
                }
            }

            // Filled by GetQuickFilterByAISearch with ListItemClass items whose Text is a résumé
            // ID and whose Value is its AI score.
            ArrayList rids = new ArrayList();

            strwhere = GetQuickFilterByAISearch(cd, ref rids, idScore);

            // Each comparison is an exact string match, leading space included, against an
            // exclusion clause for this chooseFor ID; on a match the search narrows to résumés
            // this user clicked in ZPSS1_0 in the last seven days while keeping the exclusion.
            if (cd.chooseFor != null && cd.chooseFor != 0)
            {
                long chooseForId = Convert.ToInt64(cd.chooseFor);
                string chooseForText = chooseForId.ToString();
                if (strwhere == " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + chooseForText + ")")
                {
                    // Example: on the 10th the window runs from the 3rd at 00:00:00 to the 10th at
                    // 23:01:01.
                    strwhere = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and ZPResumeInfo.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + chooseForText + ")";
                }
                else if (strwhere == " ZPResumeInfo.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + chooseForText + ")")
                {
                    strwhere = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and ZPResumeInfo.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + chooseForText + ")";
                }
                else if (strwhere == " (ZPResumeInfo.ID not in (select OtherResumeID from BM_ResumeAll where ResumeID=" + chooseForText + ") and ZPResumeInfo.ID<>" + chooseForText + ")")
                {
                    strwhere = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and (" + strwhere + ")";
                }
                else if (strwhere == " ZPResumeInfo.ID not in (select isnull(BossID,0) from BM_DEPTProjectAll where ProjectID=" + chooseForText + ")")
                {
                    strwhere = " (ZPResumeInfo.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) and (" + strwhere + ")";
                }
                else if (strwhere.Trim() == "")
                {
                    // With no matching clause, résumés already linked to project chooseFor in
                    // KeyProjectResume are excluded, joined with "and" only when strwhere already
                    // has content.
                    strwhere += " ZPResumeInfo.ID not in (select RID from KeyProjectResume where PID=" + chooseForText + ")";
                }
                else
                {
                    strwhere += " and ZPResumeInfo.ID not in (select RID from KeyProjectResume where PID=" + chooseForText + ")";
                }
            }

            if (strwhere.Trim() == "")
            {
                // "1=1" keeps the " and (...)" below valid when no filter was built.
                strwhere = "1=1";
            }
            strSQLPub = strSQLPub + " and (" + strwhere + ") ";
            if (GlobalView.GetAIOtherFilterFlagParam() == "1")
            {
                // The AI filter string is appended only in this mode; the quick-filter string from
                // the other branch only decides idScore.
                strSQLPub += strAIScore;
            }

            if (GlobalView.GetUserQuickFilterFlagParam() == "1")
            {
                // The user's saved quick filter applies only when no master filter is chosen and
                // byfilter is -8889 or 0.
                if (cd.QuickResumeFilterMasterID == 0 && (cd.byfilter == -8889 || cd.byfilter == 0))
                {
                    string fil = GetCandidateQueryFilterUserGetQuickFilter(user.UserID);
                    if (fil.Trim() != "")
                    {
                        strSQLPub = strSQLPub + " and (" + fil + ") ";
                    }
                }
            }

            //根据用户数据权限进行后端过滤
            if (user.UserID != -99)
            {
                // User ID -99 skips these right checks, as it skips the share and visibility
                // checks.
                if (GlobalView.GetCVRightFlagParam() == "1")
                {
                    strSQLPub = strSQLPub + " and (CreUser=" + user.UserID + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                }
                else
                {
                    string str1 = GlobalView.ResumeFolderAssign1(user.UserID, td.GetConnectString());
                    // These two folder strings are treated as no restriction; otherwise résumés
                    // with no folder are also allowed through.
                    if (str1 == "(((FolderID like '%')))" || str1 == "((1=1))")
                    {
                        str1 = "(1=1)";
                    }
                    else
                    {
                        str1 = "(" + str1 + " or FolderID is null or FolderID='' )";
                    }


                    strSQLPub = strSQLPub + " and (" + str1 + ") ";
                }
            }

            int limitCount = 0;
            // limitCount is the total number of matches; it bounds the page loop and is returned
            // as total_count.
            dataView = td.ExecuteWithQuery(strSQLPub).Tables[0].DefaultView;
            if (dataView.Count > 0)
            {
                limitCount = dataView.Count;
            }
            // RowFilter narrows the view to one ID so its AIScore can be overwritten in the
            // underlying row; IDs not in the result are skipped.
            foreach (ListItemClass li in rids)
            {
                dataView.RowFilter = "ID=" + li.Text;
                if (dataView.Count > 0)
                {
                    dataView[0]["AIScore"] = li.Value;
                }
            }
            // The filter must be reset before sorting, or the view would still show only the last
            // ID.
            dataView.RowFilter = "1=1";
            dataView.Sort = "AIScore desc";


            string re_ids = "";//原始查询出的简历 ResumeList ID 列表，字符串
            DataView dvSC = null;
            DataView dvWork = null;
            DataView dvEdu = null;

            bool isDetail = false;
            if (Convert.IsDBNull(cd.tableType) == false && cd.tableType != null && cd.tableType == "detail")
            {
                isDetail = true;
            }

            strSQLPub = "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (";
            string qtable = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where ResumeID in (";
            string qtableedu = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEdu where ResumeID in (";
            int rowStart = 0;
            int rowEnd = 0;
            // Example: page 3 with 20 per page gives rowStart 40 and rowEnd 60, so sorted rows 40
            // to 59; indexes at or past limitCount are skipped.
            rowEnd = cd.page * cd.paginate_by;
            rowStart = rowEnd - cd.paginate_by;

            if (limitCount > 0)
            {
                for (int i = rowStart; i < rowEnd; i++)
                {
                    if (i < limitCount)
                    {
                        // Each ID is appended with a trailing comma to the favourites list, re_ids
                        // and, in detail mode, the work and education lists.
                        strSQLPub = strSQLPub + dataView[i]["ID"].ToString() + ",";

                        if (isDetail)
                        {
                            //详细列表时，动态查询工作经历，教育经历
                            qtable = qtable + dataView[i]["ID"].ToString() + ",";
                            qtableedu = qtableedu + dataView[i]["ID"].ToString() + ",";
                        }
                        re_ids = re_ids + dataView[i]["ID"].ToString() + ",";

                    }
                }
            }
            // The favourites query is unchanged only when no ID was added, meaning no results or a
            // page past the end.
            if (strSQLPub != "select Resumeid,folderid from ZPResumeInfo_SC where SCUser=" + user.UserID + " and resumeid in (")
            {
                // Drops the trailing comma and closes the IN list.
                strSQLPub = strSQLPub.Substring(0, strSQLPub.Length - 1) + ")";

                if (isDetail)
                {
                    qtable = qtable.Substring(0, qtable.Length - 1) + ") order by isnull(IsCur,0) desc,isnull(YearB,'') desc";
                    qtableedu = qtableedu.Substring(0, qtableedu.Length - 1) + ") order by isnull(YearB,'') desc";
                }
                re_ids = re_ids.Substring(0, re_ids.Length - 1);
            }
            else
            {
                // The "1=2" queries return empty tables with the expected columns, so later code
                // gets empty views instead of null; outside detail mode dvWork and dvEdu stay
                // null.
                strSQLPub = "select Resumeid,folderid from ZPResumeInfo_SC where 1=2";
                if (isDetail)
                {
                    qtable = "select ID,isnull(IsCur,0) IsCur,ResumeID,isnull(YearB,'') YearB,YearE,Company,isnull(CompanyID,0) CompanyID,isnull(F1,'') F1  from ZPResumeWork where 1=2";
                    qtableedu = "select ResumeID,isnull(YearB,'') YearB,isnull(YearE,'') YearE,isnull(School,'') School,isnull(F1,'') F1,isnull(F2,'') F2,isnull(F2BM,'') F2BM,isnull(GeneralFlag,'0') GeneralFlag from ZPResumeEduAutoSave where 1=2";
                }
                // "0" keeps the "in (...)" clause below valid when the page is empty.
                re_ids = "0";
            }

            dvSC = td.ExecuteWithQuery(strSQLPub).Tables[0].DefaultView;
            if (Convert.IsDBNull(cd.tableType) == false && cd.tableType != null && cd.tableType == "detail")
            {
                dvWork = td.ExecuteWithQuery(qtable).Tables[0].DefaultView;
                dvEdu = td.ExecuteWithQuery(qtableedu).Tables[0].DefaultView;
            }

            // This is a fresh table from ZPResumeInfo, so the AI scores are applied again here,
            // and the score is also written into LastRemark as display text.
            strSQLPub = "select " + ShowFieldsForAI + " from zpresumeinfo where id in (" + re_ids + ") ";
            DataView listResume = td.ExecuteWithQuery(strSQLPub).Tables[0].DefaultView;
            //从AI平台返回的数据中，取AIScore拼装到DataView
            foreach (ListItemClass li in rids)
            {
                listResume.RowFilter = "ID=" + li.Text;
                if (listResume.Count > 0)
                {
                    listResume[0]["AIScore"] = li.Value;
                    listResume[0]["LastRemark"] = "得分：" + li.Value;
                }
            }
            listResume.RowFilter = "1=1";
            // Re-sorted because the IN query does not keep the score order.
            listResume.Sort = "AIScore desc";


            string crecompanytel = GlobalView.GetListPhoneMailShowFlagParam();

            foreach (DataRowView dv in listResume)
            {
                try
                {
                    // With the hide-date flag on, a row passes only if the user created it,
                    // hidedate is null, or hidedate is above _HideDateCnt; the new-CV check below
                    // runs only when this flag is off.
                    if (GlobalView.GetHideDateFlagParam() == "1" && user.UserID != -99)
                    {
                        if (dv["CreUser"].ToString() == user.UserID.ToString() || Convert.IsDBNull(dv["hidedate"]) || dv["hidedate"] == null || int.Parse(dv["hidedate"].ToString()) > GlobalView._HideDateCnt)
                        {


                        }
                        else
                        {
                            continue;
                        }

                    }
                    else if (GlobalView.GetNewCVHideFlagParam() == "1" && user.UserID != -99)
                    {

                        // For MPC "1" rows created by another user, a hidedate of 15 or less hides
                        // the row.
                        if (dv["MPC"].ToString() == "1")
                        {
                            if (dv["CreUser"].ToString() != user.UserID.ToString() && Convert.IsDBNull(dv["hidedate"]) == false && dv["hidedate"] != null && int.Parse(dv["hidedate"].ToString()) <= 15)
                            {
                                continue;
                            }
                        }
                    }
                    if (GlobalView.GetCVAttentionedFlagParam() == "1" && user.UserID != -99)
                    {
                        if (dv["AttentionedList"].ToString().Trim() != "")
                        {
                            // AttentionedList is a semicolon-separated user list; adding a leading
                            // ";" lets the first entry match, e.g. user 12 finds ";12;" in
                            // ";5;12;".
                            if ((";" + dv["AttentionedList"].ToString()).IndexOf(";" + user.UserID.ToString() + ";") < 0)
                            {
                                continue;
                            }
                        }
                    }
                    // Any exception while checking or converting a row, such as a non-numeric
                    // hidedate, silently skips that row.
                    result.Add(GlobalCandidate.GetBasicCandidateByDataRowView(dv, dvSC, user.UserID, dvWork, dvEdu, crecompanytel));
                }
                catch (Exception)
                { }
            }

            // A page size of 0 becomes 10 just before it is used as the divisor in the page count.
            if (cd.paginate_by == 0)
            {
                cd.paginate_by = 10;
            }

            {
                bool isgetcountbyquery = true;
                // count carries the current page number, not a row count.
                object count = cd.page;
                int total_count = limitCount;
                var datas = result;

                // Page count is ceiling(total_count / paginate_by), e.g. 45 matches at 20 per page
                // gives 3; total_count is counted before the visibility skips, so a page can hold
                // fewer rows than paginate_by.
                return new c<bool, object, int, List<basic_candidate>, object>(isgetcountbyquery, count, total_count, datas, int.Parse(Math.Ceiling(Convert.ToDouble(total_count) / Convert.ToDouble(cd.paginate_by)).ToString()));
            }
        }



    }
}
