/*
 * Builds one page of a candidate pipeline for the current user. One SQL query over
 * KeyProjectResume, joined to ZPResumeInfo and KeyProject, is assembled from the query parameters
 * and several GlobalView flags, run once, and handed back through a ref DataView so later pages
 * reuse it without querying again. On a fresh query the row total is written to per-user counter
 * tables or to a QuickFilterMaster row. Each row in the requested page window then loads its
 * KeyProjectPRNote history in ID order, turns each note into a typed detail object, and lets later
 * notes overwrite the candidate's status text. When a job id is given, per-status tallies for that
 * job are grouped into seven buckets and returned with the page.
 */
using SelsaRio.Core;
using System;
using System.Data;
using System.Security.Cryptography;
using System.Collections.Generic;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Base;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {


        /// <summary>
        /// 最新进度 对应 pipeline 专用
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public Object GetAllShortListByHr(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount)
        {
            // The result is built in three phases that share strSql and this data access object.
            // First, the query and the counter writes run only for a first page or a missing view.
            // Second, the page window of the view is expanded into shortlist entries. Third, the
            // job-level status buckets are tallied. dv carries the whole sorted result between
            // calls, so page 2 onward only slices it. strNowRowCount carries the last count
            // written to a counter table, so an unchanged count is not written again.
            TDataAccess da = new TDataAccess();
            // candidateStatusCode is set per row from the Status column, and a Reject note may
            // replace it before GetCurrentStatus maps it. strSql is reused for every statement the
            // method runs: the main query, each update and each detail lookup.
            string strSql = "", candidateStatusCode = "";
            string strCheckSql = "";
            // Holds entries for the requested page only, in the order of the sorted view.
            List<joborder_shortlist> j = new List<joborder_shortlist>();


            // Page 1 always re-runs the query, so a refresh or a changed filter takes effect
            // there. Any other page reuses the caller's dv and skips all the SQL building below,
            // so filter or sort changes sent with a later page have no effect until page 1 is
            // requested again.
            if (dv == null || queryParams.page == 1)
            {
                // The where 1=1 lets every later condition start with ' and', whichever branches
                // are taken. Nullable columns are wrapped in isnull so that later int.Parse calls
                // on PID, LastA0188 and similar columns see a number rather than a null.
                strSql = "select isnull(ZPResumeInfo.A0124,'') A0124,isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=1 ";

                // Limits rows to projects whose PCustomer appears as an FID in keyconnect rows
                // whose id equals the current user id. This condition is present in every path;
                // the dashboard path re-adds it after rebuilding the query.
                strSql += " and KeyProjectResume.pid in (select id from keyproject where pcustomer in (select FID from keyconnect where id=" + user.UserID + ")) ";
                // pid wins over job_ID when both are set. Either way, rows are further limited to
                // resumes that have a KeyPR_Recommend row for the same project id.
                if (queryParams.pid != 0)
                {
                    strSql += " and KeyProjectResume.pid=" + queryParams.pid.ToString() + " and KeyProjectResume.rid in (select rid from KeyPR_Recommend where pid=" + queryParams.pid.ToString() + ") ";
                }
                else if (queryParams.job_ID != 0)
                {
                    strSql += " and KeyProjectResume.pid=" + queryParams.job_ID.ToString() + " and KeyProjectResume.rid in (select rid from KeyPR_Recommend where pid=" + queryParams.job_ID.ToString() + ") ";
                }

                // With the main-consultant flag at "1", a user other than -99 who views one
                // project and is not recorded in keyprojectgroup as 'Main Consultant' or '主要顾问' on
                // it sees only rows where they are LastA0188. The check needs pid, so a project
                // chosen through job_ID alone does not trigger it here. The tally at the end of
                // the method applies the same rule by job_ID.
                if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99)
                {
                    if (queryParams.pid != 0)
                    {
                        strCheckSql = "select count(1) from keyprojectgroup where pid=" + queryParams.pid.ToString() + " and A0188=" + user.UserID.ToString() + " and isnull(type,'') in ('Main Consultant','主要顾问')";
                        // ExecuteScalar returns the membership count. Comparing its text with "0"
                        // means that any number of matching rows lifts the restriction.
                        if (da.ExecuteScalar(strCheckSql).ToString() == "0")
                        {
                            strSql += " and KeyProjectResume.LastA0188=" + user.UserID + " ";
                        }
                    }
                }

                // This applies only to the cross-project view (pid 0) and only for the two listed
                // byfilter codes. -888899 is not in the quick-filter list below, so it reaches the
                // else path with this LastA0188 restriction already appended.
                if (GlobalView.GetPipelineRightFlagParam() == "1" && user.UserID != -99 && queryParams.pid == 0)
                {
                    if (queryParams.byfilter == -8888 || queryParams.byfilter == -888899)
                    {
                        strSql += " and KeyProjectResume.LastA0188=" + user.UserID + " ";
                    }
                }


                // These byfilter codes take the quick-filter path. The codes ending in 99, and 0,
                // fall to the else branch. Every code handled here also has its row total written
                // to KeyPipelineCount after the query runs on page 1.
                if (queryParams.byfilter != 0 && (queryParams.byfilter == -8883 || queryParams.byfilter == -8884 || queryParams.byfilter == -8885 || queryParams.byfilter == -8886 || queryParams.byfilter == -88867 || queryParams.byfilter == -8887 || queryParams.byfilter == -8888 || queryParams.byfilter == -8889 || queryParams.byfilter == -88891 || queryParams.byfilter == -88892))
                {


                    //检查公共人选初级筛选

                    string sPQF = "";

                    // GetPipelineQuickFilter returns a SQL boolean fragment built from
                    // queryParams. A blank result becomes 1=1 because an empty ' and ()' would not
                    // parse.
                    sPQF = GetPipelineQuickFilter(queryParams);
                    if (sPQF.Trim() == "")
                    {
                        sPQF = "1=1";
                    }
                    strSql += " and (" + sPQF + ") ";

                    if (user.UserID != -99)
                    {
                        // This visibility rule is repeated in several branches. A project is kept
                        // if the user is in its KeyProjectGroup, if any group member is an A01 row
                        // that passes TWebUser.GetTableFilter for this user, if its creator is the
                        // user or such an A01 row, or if Share is 1. User -99 skips the rule and
                        // sees every project left by the earlier conditions.
                        strSql += " and KeyProjectResume.PID in ( select id from keyproject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                    }
                }
                else
                {


                    //需要筛选则进行条件筛选
                    if (queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                    {

                        // The select list matches the one used in the non-dashboard path, so the
                        // row parsing below reads the same column names from either query.
                        strSql = "select top 10 isnull(ZPResumeInfo.A0124,'') A0124,isnull(ZPResumeInfo.A0209,'') A0209,isnull(KeyProject.PCustomerName,'') PCustomerName,isnull(KeyProject.PCustomer,'') PCustomer,isnull(KeyProject.PName,'') PName,isnull(KeyProjectResume.background,'') background,isnull(keyprojectresume.MatchFlag,0) MatchFlag,keyprojectresume.ID,isnull(keyprojectresume.PID,0) PID,keyprojectresume.RID,keyprojectresume.Status,keyprojectresume.LastDate,isnull(keyprojectresume.LastA0188,-99) LastA0188,keyprojectresume.lastUpdateDate,isnull(ZPResumeInfo.ProCnt,0) ProCnt,ZPResumeInfo.ID ZPResumeInfoID,isnull(ZPResumeInfo.A9901,'') A9901,isnull(ZPResumeInfo.RemarkCount,0) RemarkCount,ZPResumeInfo.CreUser,ZPResumeInfo.A0101,isnull(ZPResumeInfo.AnnexCount,0) AnnexCount,ZPResumeInfo.A0204,ZPResumeInfo.A0206,isnull(ZPResumeInfo.F4ID,0) F4ID,ZPResumeInfo.A0203,isnull(ZPResumeInfo.A0112,'') A0112,ZPResumeInfo.F4,isnull(ZPResumeInfo.CVType,1) CVType,ZPResumeInfo.A0118,ZPResumeInfo.A0117,isnull(ZPResumeInfo.A0103,'') A0103,isnull(ZPResumeInfo.A01099,0) A01099,ZPResumeInfo.A0122,isnull(ZPResumeInfo.LastRemark,'') LastRemark  from KeyProjectResume inner join ZPResumeInfo on KeyProjectResume.RID=ZPResumeInfo.ID inner join KeyProject on KeyProject.ID=KeyProjectResume.PID where 1=1 ";
                        strSql += " and KeyProjectResume.pid in (select id from keyproject where pcustomer in (select FID from keyconnect where id=" + user.UserID + ")) ";
                        if (queryParams.pid != 0)
                        {
                            strSql += " and KeyProjectResume.pid=" + queryParams.pid.ToString() + " and KeyProjectResume.rid in (select rid from KeyPR_Recommend where pid=" + queryParams.pid.ToString() + ") ";
                        }
                        else if (queryParams.job_ID != 0)
                        {
                            strSql += " and KeyProjectResume.pid=" + queryParams.job_ID.ToString() + " and KeyProjectResume.rid in (select rid from KeyPR_Recommend where pid=" + queryParams.job_ID.ToString() + ") ";
                        }


                        //检查公共人选初级筛选

                        string sPQF = "";

                        sPQF = GetPipelineQuickFilter(queryParams);
                        if (sPQF.Trim() == "")
                        {
                            sPQF = "1=1";
                        }
                        strSql += " and (" + sPQF + ") ";

                        if (user.UserID != -99)
                        {
                            // With the offer-list flag at "1", a request that carries an
                            // OfferSignStart value, or a cStatus of Onboard, is limited by who
                            // last touched the KeyProject_LY record: the user, or an A01 row
                            // passing the table filter. Every other dashboard request by a user
                            // other than -99 uses the project visibility rule instead.
                            if (GlobalView.GetOfferListLookFlagParam() == "1")
                            {
                                if ((queryParams.OfferSignStart != null && queryParams.OfferSignStart != "") || (queryParams.cStatus != null && queryParams.cStatus == "Onboard"))
                                {
                                    strSql += " and KeyProjectResume.RID in (select resumeid from keyproject_ly where lastuser=" + user.UserID + " or lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                                }
                                else
                                {
                                    strSql += " and KeyProjectResume.PID in ( select id from keyproject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                                }
                            }
                            else
                            {
                                strSql += " and KeyProjectResume.PID in ( select id from keyproject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                            }
                        }
                    }
                    else
                    {
                        // In the default path the quick filter is appended as a row condition. The
                        // restricted subqueries below apply it a second time, as a condition on
                        // KeyProject rows.
                        string sPQF = "";

                        sPQF = GetPipelineQuickFilter(queryParams);
                        if (sPQF.Trim() == "")
                        {
                            sPQF = "1=1";
                        }
                        strSql += " and (" + sPQF + ") ";

                        // Customer view: only the exact text "yes" selects it. Before the row
                        // condition is added, KeyCustomer.OutCVCnt for that customer is
                        // overwritten with the number of KeyPR_Recommend rows on the customer's
                        // projects, each time this branch builds the query.
                        if (queryParams.customertype != null && queryParams.customertype == "yes")
                        {
                            // Round-tripping through long.Parse yields a plain integer text for
                            // the SQL. A non-numeric customerid throws out of the method.
                            string customerIdText = long.Parse(queryParams.customerid.ToString()).ToString();
                            string strCountSql = "select count(1) from KeyPR_Recommend where PID in (select ID from KeyProject where PCustomer=" + customerIdText + ")";
                            // The count query's result is spliced into the update text, and
                            // strCountSql is reused to hold that update.
                            strCountSql = "update KeyCustomer set OutCVCnt=" + da.ExecuteScalar(strCountSql).ToString() + " where ID=" + customerIdText;
                            da.ExecuteNonQuery(strCountSql);

                            if (user.UserID != -99)
                            {
                                // Keeps rows whose project and resume both appear in
                                // KeyPR_Recommend for the customer's projects, matched as a
                                // pid/rid pair by the inner join. The row's project must also pass
                                // the quick filter and the visibility rule.
                                strSql += " and keyprojectresume.id in (select keyprojectresume.id  from KeyPR_Recommend inner join keyprojectresume on KeyPR_Recommend.pid=keyprojectresume.pid and KeyPR_Recommend.rid=keyprojectresume.rid where KeyProjectResume.rid in (select rid from KeyPR_Recommend where pid in (select id from keyproject where pcustomer=" + customerIdText + ")) and KeyProjectResume.pid in (select pid from KeyPR_Recommend where pid in (select id from keyproject where pcustomer=" + customerIdText + ") )) and (KeyProjectResume.PID in ( select id from keyproject where (" + sPQF + ") and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1))) ";
                            }
                            else
                            {
                                // User -99 gets the same recommendation match, with only the quick
                                // filter applied to projects.
                                strSql += " and keyprojectresume.id in (select keyprojectresume.id  from KeyPR_Recommend inner join keyprojectresume on KeyPR_Recommend.pid=keyprojectresume.pid and KeyPR_Recommend.rid=keyprojectresume.rid where KeyProjectResume.rid in (select rid from KeyPR_Recommend where pid in (select id from keyproject where pcustomer=" + customerIdText + ")) and KeyProjectResume.pid in (select pid from KeyPR_Recommend where pid in (select id from keyproject where pcustomer=" + customerIdText + ") )) and (KeyProjectResume.PID in (select id from keyproject where (" + sPQF + "))) ";
                            }
                        }
                        else
                        {
                            // Visibility is enforced here only when cStatus is null and byfilter
                            // is 0. When either is present outside the customer view, this path
                            // adds no project restriction beyond the earlier conditions and the
                            // quick filter.
                            if (user.UserID != -99 && queryParams.cStatus == null && queryParams.byfilter == 0)
                            {
                                strSql += " and KeyProjectResume.PID in ( select id from keyproject where (" + sPQF + ") and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)) ";
                            }
                        }
                    }

                }

                //需要排序则执行排序
                if (queryParams.ordering != null && queryParams.ordering != "")
                {
                    // Each ordering key maps to one ORDER BY clause, with a leading minus choosing
                    // the descending form for most keys. Any unlisted key, like a missing one,
                    // falls back to newest lastUpdateDate first.
                    if (queryParams.ordering == "-lastUpdateDate")
                    {
                        strSql += " order by KeyProjectResume.lastUpdateDate desc";
                    }
                    else if (queryParams.ordering == "lastUpdateDate")
                    {
                        strSql += " order by KeyProjectResume.lastUpdateDate ";
                    }
                    else if (queryParams.ordering == "-currentStatus")
                    {
                        strSql += " order by keyprojectresume.Status desc ";
                    }
                    else if (queryParams.ordering == "currentStatus")
                    {
                        strSql += " order by keyprojectresume.Status ";
                    }
                    else if (queryParams.ordering == "-candidate.annualSalary")
                    {
                        // Annual salary sorts on the A01099 alias from the select list, which is 0
                        // wherever the column is null.
                        strSql += " order by A01099 desc ";
                    }
                    else if (queryParams.ordering == "candidate.annualSalary")
                    {
                        strSql += " order by A01099 ";
                    }
                    else if (queryParams.ordering == "-candidate.company.name")
                    {
                        strSql += " order by ZPResumeInfo.F4 desc ";
                    }
                    else if (queryParams.ordering == "candidate.company.name")
                    {
                        strSql += " order by ZPResumeInfo.F4 ";
                    }
                    else if (queryParams.ordering == "-lastUpdate")
                    {
                        // lastUpdate sorts by the LastA0188 user id, so the order follows id
                        // values rather than the displayed names.
                        strSql += " order by LastA0188 desc ";
                    }
                    else if (queryParams.ordering == "lastUpdate")
                    {
                        strSql += " order by LastA0188 ";
                    }
                    else if (queryParams.ordering == "-candidate.chineseName")
                    {
                        strSql += " order by ZPResumeInfo.A0101 desc ";
                    }
                    else if (queryParams.ordering == "candidate.chineseName")
                    {
                        strSql += " order by ZPResumeInfo.A0101 ";
                    }
                    else if (queryParams.ordering == "-candidate.current.title")
                    {
                        strSql += " order by ZPResumeInfo.A0206 desc ";
                    }
                    else if (queryParams.ordering == "candidate.current.title")
                    {
                        strSql += " order by ZPResumeInfo.A0206 ";
                    }
                    else if (queryParams.ordering == "-candidate.dateOfBirth")
                    {
                        strSql += " order by A0103 desc ";
                    }
                    else if (queryParams.ordering == "candidate.dateOfBirth")
                    {
                        strSql += " order by A0103 ";
                    }
                    else if (queryParams.ordering == "-candidate.tags")
                    {
                        strSql += " order by A9901 desc ";
                    }
                    else if (queryParams.ordering == "candidate.tags")
                    {
                        strSql += " order by A9901 ";
                    }
                    else if (queryParams.ordering == "-condidate.mobile")
                    {
                        strSql += " order by ZPResumeInfo.A0118 desc ";
                    }
                    else if (queryParams.ordering == "condidate.mobile")
                    {
                        strSql += " order by ZPResumeInfo.A0118 ";
                    }
                    else if (queryParams.ordering == "-candidate.email")
                    {
                        strSql += " order by ZPResumeInfo.A0122 desc ";
                    }
                    else if (queryParams.ordering == "candidate.email")
                    {
                        strSql += " order by ZPResumeInfo.A0122 ";
                    }
                    else if (queryParams.ordering == "-shortlist_count")
                    {
                        // shortlist_count sorts by the LastRemark text of the resume.
                        strSql += " order by LastRemark desc ";
                    }
                    else if (queryParams.ordering == "shortlist_count")
                    {
                        strSql += " order by LastRemark ";
                    }
                    else if (queryParams.ordering == "pname")
                    {
                        // pname sorts by project id, so the order follows PID values rather than
                        // project names.
                        strSql += " order by KeyProjectResume.PID ";
                    }
                    else if (queryParams.ordering == "-pname")
                    {
                        strSql += " order by KeyProjectResume.PID desc ";
                    }
                    else if (queryParams.ordering == "-background")
                    {
                        strSql += " order by KeyProjectResume.background ";
                    }
                    else if (queryParams.ordering == "background")
                    {
                        strSql += " order by KeyProjectResume.background desc ";
                    }
                    else
                    {
                        // The fallback keeps an unknown ordering key from producing invalid SQL;
                        // it sorts exactly like an empty key.
                        strSql += " order by KeyProjectResume.lastUpdateDate desc";
                    }
                }
                else
                {
                    strSql += " order by KeyProjectResume.lastUpdateDate desc";
                }

                //列表新增加递交天数项，要在order by后附带


                if (GlobalView.GetCVSentDisplayFlagParam() == "1")
                {
                    // Two columns are spliced in right after the select keyword, or after 'select
                    // top 10' on the dashboard path. Example: for the dashboard text, Substring(0,
                    // 13) is 'select top 10', then ' datediff(...) cvsentdate,isnull(...)
                    // LastCVSentUser,' follows, then the original list resumes at '
                    // isnull(ZPResumeInfo.A0124...'. For the plain query the cut falls after the 6
                    // letters of 'select'.
                    int selectLen = strSql.StartsWith("select top 10 ") ? 13 : 6;
                    strSql = strSql.Substring(0, selectLen) + " datediff(day,ZPResumeInfo.LastCVSentTime,getdate()) cvsentdate,isnull(ZPResumeInfo.LastCVSentUser,0) LastCVSentUser," + strSql.Substring(selectLen, strSql.Length - selectLen);
                }
                // Tables[0].DefaultView keeps the ORDER BY sequence, which the page window below
                // relies on. This view is the one the caller holds and passes back for later
                // pages.
                dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }

            // Counters and CVCount are refreshed only when page is 1. A view built for a later
            // page because dv came in null does not reach here, since dv is no longer null at this
            // point.
            if (dv == null || queryParams.page == 1)
            {
                // The counter tables are written only for plain filter views. A saved quick filter
                // (QuickFilterMasterID set) writes its own CVCount instead.
                if (queryParams.QuickFilterMasterID == 0)
                {
                    // Each listed byfilter code owns one column. Codes without the 99 suffix write
                    // KeyPipelineCount, and their 99-suffixed twins write the same column of
                    // KeyPipelineTeamCount; both are keyed by the user's A0188. For example, -8889
                    // writes F7 of KeyPipelineCount and -888999 writes F7 of KeyPipelineTeamCount,
                    // while -88867 and -8886799 both use F47.
                    if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -88867 || queryParams.byfilter == -8885 || queryParams.byfilter == -8884 || queryParams.byfilter == -8883 || queryParams.byfilter == -888999 || queryParams.byfilter == -888899 || queryParams.byfilter == -888799 || queryParams.byfilter == -888699 || queryParams.byfilter == -8886799 || queryParams.byfilter == -888599 || queryParams.byfilter == -888499 || queryParams.byfilter == -888399 || queryParams.byfilter == -88891 || queryParams.byfilter == -8889199 || queryParams.byfilter == -88892 || queryParams.byfilter == -8889299)
                    {
                        if (queryParams.byfilter == -8889)
                        {
                            // strNowRowCount is the caller's last written count. An update runs
                            // only when the count differs, and then the new count is stored so the
                            // next page-1 call with the same total writes nothing. Example: a
                            // caller passing "12" with 12 rows skips the update; with 13 rows F7
                            // becomes 13 and strNowRowCount returns "13". The comparison ignores
                            // which column was last written, so switching to another code with an
                            // equal total also skips that write.
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888999)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                // This is the team twin of -8889 and uses the same change check
                                // against the one shared strNowRowCount.
                                strSql = "update KeyPipelineTeamCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -88891)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F71=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8889199)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F71=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -88892)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F72=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8889299)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F72=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8888)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888899)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8887)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888799)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888699)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -88867)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F47=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8886799)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F47=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8885)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888599)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8884)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888499)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -8883)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                        if (queryParams.byfilter == -888399)
                        {
                            if (strNowRowCount != dv.Count.ToString())
                            {
                                strSql = "update KeyPipelineTeamCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID;
                                da.ExecuteNonQuery(strSql);
                                strNowRowCount = dv.Count.ToString();
                            }
                        }
                    }


                }


                // A saved quick filter stores the total only on the QuickFilterMaster row with
                // this id whose QType is 33. This happens whenever the page-1 query runs, even if
                // the count is unchanged.
                if (queryParams.QuickFilterMasterID != 0)
                {
                    strSql = "update QuickFilterMaster set CVCount=" + dv.Count.ToString() + " where id=" + queryParams.QuickFilterMasterID + " and QType=33";
                    da.ExecuteNonQuery(strSql);
                }

            }

            // dv.Count is the full result size, taken before the page window and before rows are
            // dropped by the offer-hide rule or by a parse failure.
            int totalRecordQty = dv.Count, maxSP = 0, minSP = 0, candidateIndex = 0;

            #region "解析明细"

            //解析明细
            if (queryParams.paginate_by == 0)
            {
                // A page size of 0 would make maxSP 0 and minSP 1, giving an empty window, so 10
                // is used instead.
                queryParams.paginate_by = 10;
            }
            // The window is 1-based and inclusive. Page 3 with 10 per page gives maxSP 30 and
            // minSP 21, so rows 21 to 30 of the view are expanded. A page past the end yields an
            // empty candidates list.
            maxSP = queryParams.page * queryParams.paginate_by;
            minSP = maxSP - queryParams.paginate_by + 1;
            candidateIndex = 0;

            //解析明细
            foreach (DataRowView dr in dv)
            {
                try
                {
                    // The index counts every row reached, including rows later skipped by the
                    // offer-hide rule or by a failure. Such rows still take a slot in the window,
                    // so that page comes back shorter than paginate_by.
                    candidateIndex++;

                    if (candidateIndex < minSP)
                    {
                        continue;
                    }
                    if (candidateIndex > maxSP)
                    {
                        // break ends the scan once the window is passed, so rows after the page
                        // are never parsed or looked up.
                        break;
                    }
                    // The status code is kept apart from the status text because a Reject note can
                    // replace it before it is mapped to currentStatus.
                    candidateStatusCode = dr["Status"].ToString();
                    joborder_shortlist jtmp = new joborder_shortlist();

                    // PCustomer is isnull-ed to an empty string in the query. int.Parse on that
                    // empty text throws, and the outer catch then drops the whole row from the
                    // page.
                    jtmp.pid = int.Parse(dr["PID"].ToString());
                    jtmp.pname = dr["PName"].ToString();
                    jtmp.customerid = int.Parse(dr["PCustomer"].ToString());
                    jtmp.customername = dr["PCustomerName"].ToString();
                    // lastUpdate holds the display name of LastA0188. Most detail objects below
                    // reuse it as their user's englishName.
                    jtmp.lastUpdate = GlobalView.GetChineseA0101byA0188(dr["LastA0188"].ToString());
                    jtmp.dateAdded = dr["LastDate"].ToString();
                    // Candidate fields are read from this same view row by GlobalCandidate,
                    // together with the current user id.
                    jtmp.candidate = GlobalCandidate.GetBasicCandidateByDataRowViewForShortListHaveA0124(dr, user.UserID);
                    // A null, DBNull or empty lastUpdateDate yields empty strings for both fields
                    // rather than a formatted value.
                    if (!Convert.IsDBNull(dr["lastUpdateDate"]) && dr["lastUpdateDate"] != null && dr["lastUpdateDate"].ToString() != "")
                    {
                        jtmp.lastUpdateDate = dr["lastUpdateDate"].ToString();
                        jtmp.lastUpdateDateFormatText = GlobalCandidate.FormatA0117(dr["lastUpdateDate"].ToString());
                    }
                    else
                    {
                        jtmp.lastUpdateDate = "";
                        jtmp.lastUpdateDateFormatText = "";
                    }
                    List<i_joborder_shortlist_detail> jd = new List<i_joborder_shortlist_detail>();

                    DataView dd;
                    // Notes for this project and candidate pair come ordered by ID, so each later
                    // note overwrites the candidateStatus and candidateType set by an earlier one,
                    // and the last recognised note decides the shown stage. This query runs once
                    // per row in the window, so a page of 10 costs 10 note queries plus any
                    // per-note lookups.
                    strSql = "select InterviewRemark,isnull(InterviewStatus,'') InterviewStatus,isnull(customInterviewer,'') customInterviewer,isnull(active,1) active,isnull(FID,0) FID,isnull(NoteDate,'') NoteDate,isnull(NoteStatus,'') NoteStatus,isnull(NoteContent,'') NoteContent,isnull(NoteType,'') NoteType,id,fid,Flag,PID,RID,Type,isnull(ModifyUser,0) ModifyUser,isnull(ModifyDate,getdate()) ModifyDate,isnull(Remark,'') Remark,isnull(interviewer,0) interviewer,isnull(interviewer1,0) interviewer1,isnull(interviewer2,0) interviewer2,isnull(interviewround,1) interviewround,isnull(interviewdate,'') interviewdate,isnull(interviewdelta,0) interviewdelta from KeyProjectPRNote where PID=" + dr["PID"].ToString() + " and RID=" + dr["RID"].ToString() + " order by KeyProjectPRNote.ID ";
                    dd = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                    // With the offer-hide flag at "1", a user other than -99 loses any candidate
                    // whose first OfferSign note with NoteStatus 7 or 68 was modified by someone
                    // else. The continue skips the whole candidate, not just the note, because it
                    // belongs to the outer row loop.
                    if (GlobalView.GetProjectOfferHideFlagParam() == "1" && user.UserID != -99)
                    {
                        dd.RowFilter = "Type='OfferSign' and NoteStatus in ('7','68')";
                        if (dd.Count > 0)
                        {
                            if (dd[0]["ModifyUser"].ToString() != user.UserID.ToString())
                            {
                                continue;
                            }
                        }
                    }
                    // Resetting RowFilter to 1=1 brings back every note for the main loop. Without
                    // it, only the matching OfferSign notes would be walked.
                    dd.RowFilter = "1=1";
                    foreach (DataRowView cDr in dd)
                    {

                        #region "操作分类"
                        // A failure inside one note is swallowed, so that note's detail may be
                        // missing while the rest of the history and the candidate are still
                        // returned. A detail already added to jd before the failure stays in the
                        // list.
                        try
                        {
                            // LYRevenueAllocation notes neither add a detail nor change the
                            // status.
                            if (cDr["Type"].ToString() == "LYRevenueAllocation")
                            {
                                continue;
                            }

                            //kq为真则是未作废的，为假则是已作废的
                            bool kq = true;
                            if (cDr["active"].ToString() == "0")
                            {
                                kq = false;
                            }

                            // The interview status text is built in this order: the round label,
                            // wrapped in the void form when the note is inactive; then ' 终试' when
                            // NoteStatus is Final; then the formatted InterviewStatus. Example: an
                            // active round-2 final note with InterviewStatus X gives '客户面试:第2轮 终试
                            // ' followed by the formatted X.
                            if (cDr["Type"].ToString() == "ClientInterview")
                            {
                                if (kq == false)
                                {
                                    jtmp.candidateStatus = "作废(客户面试:第" + cDr["interviewround"].ToString() + "轮)";
                                }
                                else
                                {
                                    jtmp.candidateStatus = "客户面试:第" + cDr["interviewround"].ToString() + "轮";
                                }
                                // finalflag mirrors the ' 终试' marker as 1 or 0 in the detail's
                                // final field.
                                int finalflag = 0;
                                if (!Convert.IsDBNull(cDr["NoteStatus"]) && cDr["NoteStatus"] != null && cDr["NoteStatus"].ToString() == "Final")
                                { //如果这次是终试
                                    finalflag = 1;
                                    jtmp.candidateStatus = jtmp.candidateStatus + " 终试";
                                }

                                if (!Convert.IsDBNull(cDr["InterviewStatus"]) && cDr["InterviewStatus"] != null && cDr["InterviewStatus"].ToString().Trim() != "")
                                {
                                    jtmp.candidateStatus = jtmp.candidateStatus + " " + GlobalProject.InterviewStatusFormat(cDr["InterviewStatus"].ToString());
                                }
                                // These three fields default to empty strings when the column is
                                // DBNull, so the detail never holds a DBNull text.
                                string interviewRemark_tmp = "";
                                if (!Convert.IsDBNull(cDr["InterviewRemark"]) && cDr["InterviewRemark"] != null)
                                {
                                    interviewRemark_tmp = cDr["InterviewRemark"].ToString();
                                }

                                string NoteDate_tmp = "";
                                if (!Convert.IsDBNull(cDr["NoteDate"]) && cDr["NoteDate"] != null)
                                {
                                    NoteDate_tmp = cDr["NoteDate"].ToString();
                                }

                                string NoteContent_tmp = "";
                                if (!Convert.IsDBNull(cDr["NoteContent"]) && cDr["NoteContent"] != null)
                                {
                                    NoteContent_tmp = cDr["NoteContent"].ToString();
                                }

                                // The int.Parse calls on interviewer, interviewround,
                                // interviewdelta and ModifyUser rely on the isnull defaults in the
                                // note query. A non-numeric ID would throw, and the inner catch
                                // skips this note.
                                joborder_shortlist_detail_ClientInterview jd_ClientInterview = new joborder_shortlist_detail_ClientInterview
                                {
                                    jobsubmission = int.Parse(cDr["ID"].ToString()),
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    type = cDr["Type"].ToString(),
                                    customInterviewer = cDr["customInterviewer"].ToString(),
                                    active = kq,
                                    interviewer = int.Parse(cDr["interviewer"].ToString()),
                                    round = int.Parse(cDr["interviewround"].ToString()),
                                    date = cDr["interviewdate"].ToString(),
                                    delta = int.Parse(cDr["interviewdelta"].ToString()),
                                    id = int.Parse(cDr["ID"].ToString()),
                                    note = cDr["Remark"].ToString(),
                                    InterviewStatus = cDr["InterviewStatus"].ToString(),
                                    final = finalflag,
                                    kpiuser = int.Parse(cDr["ModifyUser"].ToString()),
                                    feedback = interviewRemark_tmp,
                                    contact = NoteDate_tmp,
                                    address = NoteContent_tmp,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };

                                jd.Add(jd_ClientInterview);
                                jtmp.candidateType = "ClientInterview";
                            }
                            else if (cDr["Type"].ToString() == "Note")
                            {

                                // A Note carries its content as a one-item list of values.
                                List<joborder_shortlist_detail_Note_item> igit = new List<joborder_shortlist_detail_Note_item>();
                                joborder_shortlist_detail_Note_item gon = new joborder_shortlist_detail_Note_item();

                                gon.value = cDr["NoteContent"].ToString();
                                igit.Add(gon);

                                joborder_shortlist_detail_Note jd_Note = new joborder_shortlist_detail_Note
                                {
                                    jobsubmission = cDr["ID"].ToString(),
                                    category = new Option
                                    {
                                        code = cDr["NoteType"].ToString(),
                                        value = GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), ""),
                                        type = cDr["NoteType"].ToString()
                                    },
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    date = cDr["NoteDate"].ToString(),
                                    type = cDr["Type"].ToString(),
                                    status = new Option
                                    {
                                        code = cDr["NoteStatus"].ToString(),
                                        value = GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString()),
                                        type = "jobsubmission_status"
                                    },
                                    items = igit,
                                    id = cDr["ID"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };

                                jd.Add(jd_Note);

                                // pp keeps a ' 终试' marker from an earlier final interview, so a
                                // following note on that round does not lose it. IndexOf > 0 means
                                // the marker must appear after some leading text; a status
                                // beginning with it would not count.
                                string pp = "";

                                if (jtmp.candidateStatus.IndexOf(" 终试") > 0)
                                {
                                    pp = " 终试";
                                }

                                // A Note does not set a stage of its own. It reads the stage text
                                // left by earlier notes and rewrites only what follows it, using
                                // the status value when NoteStatus is set and the category value
                                // otherwise. Example: after '推荐给客户', a Note with NoteStatus S
                                // yields '推荐给客户 ' plus the status value of S, with type CVSent. A
                                // stage matching none of these prefixes, such as an interview
                                // round above 6 or a voided interview, keeps its text.
                                if (jtmp.candidateStatus == "Shortlist" || jtmp.candidateStatus == "New Shortlist" || jtmp.candidateStatus.IndexOf("加入项目") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "加入项目 " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "加入项目");
                                    }


                                    jtmp.candidateType = "Shortlist";
                                }
                                else if (jtmp.candidateStatus == "推荐给客户" || jtmp.candidateStatus.IndexOf("推荐给客户") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "推荐给客户 " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "推荐给客户");
                                    }
                                    jtmp.candidateType = "CVSent";
                                }
                                else if (jtmp.candidateStatus == "客户面试:第1轮" || jtmp.candidateStatus.IndexOf("客户面试:第1轮") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "客户面试:第1轮" + pp + " " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "客户面试:第1轮" + pp + " " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "客户面试");
                                    }
                                    jtmp.candidateType = "ClientInterview";
                                }
                                else if (jtmp.candidateStatus == "客户面试:第2轮" || jtmp.candidateStatus.IndexOf("客户面试:第2轮") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "客户面试:第2轮" + pp + " " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "客户面试:第2轮" + pp + " " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "客户面试");
                                    }
                                    jtmp.candidateType = "ClientInterview";
                                }
                                else if (jtmp.candidateStatus == "客户面试:第3轮" || jtmp.candidateStatus.IndexOf("客户面试:第3轮") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "客户面试:第3轮" + pp + " " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "客户面试:第3轮" + pp + " " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "客户面试");
                                    }
                                    jtmp.candidateType = "ClientInterview";
                                }
                                else if (jtmp.candidateStatus == "客户面试:第4轮" || jtmp.candidateStatus.IndexOf("客户面试:第4轮") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "客户面试:第4轮" + pp + " " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "客户面试:第4轮" + pp + " " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "客户面试");
                                    }
                                    jtmp.candidateType = "ClientInterview";
                                }
                                else if (jtmp.candidateStatus == "客户面试:第5轮" || jtmp.candidateStatus.IndexOf("客户面试:第5轮") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "客户面试:第5轮" + pp + " " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "客户面试:第5轮" + pp + " " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "客户面试");
                                    }
                                    jtmp.candidateType = "ClientInterview";
                                }
                                else if (jtmp.candidateStatus == "客户面试:第6轮" || jtmp.candidateStatus.IndexOf("客户面试:第6轮") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "客户面试:第6轮" + pp + " " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "客户面试:第6轮" + pp + " " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "客户面试");
                                    }
                                    jtmp.candidateType = "ClientInterview";
                                }
                                else if (jtmp.candidateStatus == "签订Offer" || jtmp.candidateStatus.IndexOf("签订Offer") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "签订Offer " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "签订Offer");
                                    }
                                    jtmp.candidateType = "OfferSign";
                                }
                                else if (jtmp.candidateStatus == "入职" || jtmp.candidateStatus.IndexOf("入职") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "入职 " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "入职 " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "入职");
                                    }
                                    jtmp.candidateType = "Onboard";
                                }
                                else if (jtmp.candidateStatus == "分配业绩" || jtmp.candidateStatus.IndexOf("分配业绩") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "分配业绩 " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "分配业绩");
                                    }
                                    jtmp.candidateType = "RevenueAllocation";
                                }
                                else if (jtmp.candidateStatus == "申请发票" || jtmp.candidateStatus.IndexOf("申请发票") == 0)
                                {
                                    if (cDr["NoteStatus"].ToString() != "")
                                    {
                                        jtmp.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_statusValue(cDr["NoteStatus"].ToString());
                                    }
                                    else
                                    {
                                        jtmp.candidateStatus = "申请发票 " + GlobalView.Getjobsubmission_note_categoryValue(cDr["NoteType"].ToString(), "申请发票");
                                    }
                                    jtmp.candidateType = "Invoice";
                                }
                            }
                            else if (cDr["Type"].ToString() == "OfferSign")
                            {
                                // OfferSign details come from the KeyProject_LY row named by FID,
                                // with its line items from KeyProjectLYItem. When that row is
                                // missing, the note adds nothing and leaves the status as it was.
                                strSql = "select id,Remark,isnull(YearMoney,0) YearMoney,LYDate,WorkDate1,isnull(LastUser,0) LastUser,isnull(PayFlag,'') PayFlag,isnull(ProjectMoney,0) ProjectMoney from KeyProject_LY where ID=" + cDr["FID"].ToString();
                                DataView dd4lj = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                                strSql = "select ID,LYID,Item,amount,num,total,note from KeyProjectLYItem where lyid=" + cDr["FID"].ToString();
                                DataView dd4ljd = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                                if (dd4lj.Count > 0)
                                {
                                    List<lyitem> k4l = new List<lyitem>();
                                    foreach (DataRowView cDr4lj in dd4ljd)
                                    {
                                        lyitem kty = new lyitem();
                                        kty.item = cDr4lj["item"].ToString();
                                        // amount and num are parsed with int.Parse, so a decimal
                                        // or empty text throws and the inner catch skips the whole
                                        // note. total goes through Convert.ToInt32, which accepts
                                        // a numeric value and rounds it.
                                        kty.amount = int.Parse(cDr4lj["amount"].ToString());
                                        kty.num = int.Parse(cDr4lj["num"].ToString());
                                        kty.total = Convert.ToInt32(cDr4lj["total"]);
                                        kty.note = cDr4lj["note"].ToString();
                                        k4l.Add(kty);
                                    }
                                    // Dates drop a trailing ' 0:00:00' or ' 00:00:00', so a
                                    // midnight value shows only its date part. YearMoney and
                                    // ProjectMoney become ints through Convert.ToInt32. The
                                    // detail's user is KeyProject_LY.LastUser, not the note's
                                    // modifier.
                                    joborder_shortlist_detail_OfferSign jds_OfferSign = new joborder_shortlist_detail_OfferSign
                                    {
                                        dateAdded = cDr["ModifyDate"].ToString(),
                                        salaryStructure = dd4lj[0]["Remark"].ToString(),
                                        jobsubmission = int.Parse(cDr["ID"].ToString()),
                                        annualSalary = Convert.ToInt32(dd4lj[0]["YearMoney"]),
                                        signDate = dd4lj[0]["LYDate"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        onboardDate = dd4lj[0]["WorkDate1"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                        type = cDr["Type"].ToString(),
                                        id = int.Parse(dd4lj[0]["id"].ToString()),
                                        active = kq,
                                        statusly = cDr["NoteStatus"].ToString(),
                                        details = k4l,
                                        fee = Convert.ToInt32(dd4lj[0]["ProjectMoney"]),
                                        notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(cDr["NoteStatus"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            chineseName = GlobalView.GetChineseA0101byA0188(dd4lj[0]["LastUser"].ToString()),
                                            id = int.Parse(dd4lj[0]["LastUser"].ToString())
                                        }
                                    };

                                    jd.Add(jds_OfferSign);
                                    // The status becomes '签订Offer ' plus the mapped NoteStatus,
                                    // with ' 业绩分配' appended whenever PayFlag holds any text.
                                    jtmp.candidateStatus = "签订Offer " + GlobalView.BMKeyProjectResumeStatusBMToMC(cDr["NoteStatus"].ToString());
                                    if (dd4lj[0]["PayFlag"].ToString() != "")
                                    {
                                        jtmp.candidateStatus += " 业绩分配";
                                    }
                                    jtmp.candidateType = "OfferSign";
                                }
                            }
                            else if (cDr["Type"].ToString() == "OfferAssign")
                            {
                                // OfferAssign reads the KeyLY_Pay1 row named by FID. Here
                                // jobsubmission is set to FID rather than to the note id used by
                                // the other detail types.
                                strSql = "select ID,isnull(AssignMoney,0) AssignMoney,isnull(PayStep,0) PayStep from KeyLY_Pay1 where ID=" + cDr["FID"].ToString();
                                DataView dd4la = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                                if (dd4la.Count > 0)
                                {
                                    joborder_shortlist_detail_OfferAssign jds_OfferAssign = new joborder_shortlist_detail_OfferAssign
                                    {
                                        AssignID = int.Parse(dd4la[0]["ID"].ToString()),
                                        jobsubmission = int.Parse(cDr["FID"].ToString()),
                                        dateAdded = cDr["ModifyDate"].ToString(),
                                        type = cDr["Type"].ToString(),
                                        id = int.Parse(cDr["ID"].ToString()),
                                        AssignMoney = float.Parse(dd4la[0]["AssignMoney"].ToString()),
                                        PayStep = int.Parse(dd4la[0]["PayStep"].ToString()),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            englishName = jtmp.lastUpdate,
                                            chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                            id = int.Parse(cDr["ModifyUser"].ToString())
                                        }
                                    };

                                    jd.Add(jds_OfferAssign);

                                    // PayStep values 0 to 8 each pick a status text; any other
                                    // value leaves the plain '业绩分配'. AssignMoney goes through
                                    // float.Parse, so its text must parse under the current
                                    // culture or the note is skipped.
                                    jtmp.candidateStatus = "业绩分配";
                                    if (dd4la[0]["PayStep"].ToString() == "0")
                                    {
                                        jtmp.candidateStatus = "业绩分配 未通知开票";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "1")
                                    {
                                        jtmp.candidateStatus = "业绩分配 申请发票";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "2")
                                    {
                                        jtmp.candidateStatus = "业绩分配 已开发票";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "3")
                                    {
                                        jtmp.candidateStatus = "业绩分配 已到款";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "4")
                                    {
                                        jtmp.candidateStatus = "业绩分配 提成分配";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "5")
                                    {
                                        jtmp.candidateStatus = "业绩分配 已发放";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "6")
                                    {
                                        jtmp.candidateStatus = "业绩分配 退回发票";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "7")
                                    {
                                        jtmp.candidateStatus = "业绩分配 退款发票";
                                    }
                                    if (dd4la[0]["PayStep"].ToString() == "8")
                                    {
                                        jtmp.candidateStatus = "业绩分配 审批驳回";
                                    }
                                    jtmp.candidateType = "OfferAssign";
                                }
                            }
                            else if (cDr["Type"].ToString() == "RecommendC")
                            {
                                // RecommendC adds a CV-sent style detail carrying the note's
                                // Remark and sets a fixed status and type.
                                joborder_shortlist_detail_CVSent jdc_CVSent = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(cDr["ID"].ToString()),
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    type = cDr["Type"].ToString(),
                                    id = int.Parse(cDr["ID"].ToString()),
                                    note = cDr["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };

                                jd.Add(jdc_CVSent);

                                jtmp.candidateStatus = "推荐给顾问";
                                jtmp.candidateType = "RecommendC";
                            }
                            else if (cDr["Type"].ToString() == "CVSent")
                            {

                                // Unlike the Note branch, this appends the raw NoteStatus text
                                // rather than a mapped value.
                                string ggg = "";

                                jtmp.candidateStatus = "推荐给客户";
                                if (!Convert.IsDBNull(cDr["NoteStatus"]) && cDr["NoteStatus"] != null && cDr["NoteStatus"].ToString() != "")
                                {
                                    ggg = cDr["NoteStatus"].ToString();
                                    jtmp.candidateStatus = "推荐给客户 " + cDr["NoteStatus"].ToString();
                                }
                                jtmp.candidateType = "CVSent";
                                // The detail note reads the status, a full-width colon, then
                                // NoteContent. Example: NoteStatus A with empty content gives
                                // 'A：'. With both empty, the text trims to '：' and is blanked.
                                string hgf = ggg + "：" + cDr["NoteContent"].ToString();
                                if (hgf.Trim() == "：")
                                {
                                    hgf = "";
                                }

                                joborder_shortlist_detail_CVSent jdc_CVSent = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(cDr["ID"].ToString()),
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    type = cDr["Type"].ToString(),
                                    id = int.Parse(cDr["ID"].ToString()),
                                    note = hgf,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };
                                jd.Add(jdc_CVSent);
                            }
                            else if (cDr["Type"].ToString() == "PMCheck")
                            {
                                // PMCheck sets both display names on the detail user to
                                // lastUpdate, the row's last updater, while the id comes from the
                                // note's ModifyUser. The status and type are fixed values.
                                joborder_shortlist_detail_CVSent jdc_CVSent = new joborder_shortlist_detail_CVSent
                                {
                                    jobsubmission = int.Parse(cDr["ID"].ToString()),
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    type = cDr["Type"].ToString(),
                                    id = int.Parse(cDr["ID"].ToString()),
                                    note = cDr["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = jtmp.lastUpdate,
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };

                                jd.Add(jdc_CVSent);
                                jtmp.candidateStatus = "PM审核通过";
                                jtmp.candidateType = "PMCheck";
                            }
                            else if (cDr["Type"].ToString() == "Onboard")
                            {
                                // Onboard reads KeyProject_LY by FID without checking the count.
                                // With no row, dd4t[0] throws, the inner catch skips the note, and
                                // the status stays as before. WorkDate2 and TSDate2 take the
                                // current time when null.
                                strSql = "select id,isnull(WorkDate2,getdate()) WorkDate2,isnull(TSDate2,getdate()) TSDate2,isnull(ProjectMoney,0) ProjectMoney,isnull(tax,0) tax,isnull(invoice,0) invoice,lystatus from KeyProject_LY where ID=" + cDr["FID"].ToString();
                                DataView dd4t = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                                string fdq = "";
                                if (!Convert.IsDBNull(cDr["Remark"]) && cDr["Remark"] != null)
                                {
                                    fdq = cDr["Remark"].ToString();
                                }
                                // statusobd maps the LY record's own status and notestatus maps
                                // the note's status, each through a GlobalView mapping helper.
                                // Both dates drop their midnight suffix.
                                joborder_shortlist_detail_Onboard jdo_Onboard = new joborder_shortlist_detail_Onboard
                                {
                                    probationDate = dd4t[0]["TSDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    onboardDate = dd4t[0]["WorkDate2"].ToString().Replace(" 0:00:00", "").Replace(" 00:00:00", ""),
                                    type = "Onboard",
                                    id = int.Parse(cDr["ID"].ToString()),
                                    charge = dd4t[0]["ProjectMoney"].ToString(),
                                    tax = dd4t[0]["tax"].ToString(),
                                    invoice = dd4t[0]["invoice"].ToString(),
                                    statusobd = GlobalView.Getjobsubmission_statusValueBMToMC(dd4t[0]["LYStatus"].ToString()),
                                    notestatus = GlobalView.BMKeyProjectResumeStatusBMToMC(cDr["NoteStatus"].ToString()),
                                    note = fdq,
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };

                                jd.Add(jdo_Onboard);
                                // The status is '入职 ' plus the mapped note status, and a later
                                // Note can extend it because it starts with '入职'.
                                jtmp.candidateStatus = "入职 " + GlobalView.BMKeyProjectResumeStatusBMToMC(cDr["NoteStatus"].ToString());
                                jtmp.candidateType = "Onboard";
                            }
                            else if (cDr["Type"].ToString() == "RevenueAllocation")
                            {
                                // RevenueAllocation reaches KeyProject_LY through the keyly_pay
                                // row named by FID. When that lookup returns nothing, the note
                                // adds no detail and leaves the status unchanged.
                                strSql = "select PID,isnull(ProjectMoney,0) ProjectMoney,ResumeID from keyproject_ly where id in (select lyid from keyly_pay where id=" + cDr["FID"].ToString() + ")";
                                DataView dd4r = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                                if (dd4r.Count > 0)
                                {
                                    // invoiceAmount and feeCharge both take ProjectMoney. The
                                    // other payment fields are fixed empty strings, zero or null,
                                    // and both user names come from the note's ModifyUser.
                                    joborder_shortlist_detail_Invoice jdi_Invoice = new joborder_shortlist_detail_Invoice
                                    {
                                        joborder = int.Parse(dd4r[0]["PID"].ToString()),
                                        invoiceAmount = Convert.ToSingle(dd4r[0]["ProjectMoney"]),
                                        invalidReason = string.Empty,
                                        clientContract = string.Empty,
                                        jobsubmission = int.Parse(cDr["ID"].ToString()),
                                        candidate = int.Parse(dd4r[0]["ResumeID"].ToString()),
                                        id = int.Parse(cDr["ID"].ToString()),
                                        note = "",
                                        paymentReceivedDate = string.Empty,
                                        type = "RevenueAllocation",
                                        dateAdded = cDr["ModifyDate"].ToString(),
                                        finance = null,
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(cDr["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString())
                                        },
                                        sentDate = string.Empty,
                                        active = true,
                                        paymentReceived = 0,
                                        lastUpdateDate = cDr["ModifyDate"].ToString(),
                                        receiver = string.Empty,
                                        estimatepaymentReceivedDate = string.Empty,
                                        feeCharge = Convert.ToSingle(dd4r[0]["ProjectMoney"])
                                    };

                                    jd.Add(jdi_Invoice);
                                    jtmp.candidateStatus = "分配业绩";
                                    jtmp.candidateType = "RevenueAllocation";
                                }
                            }
                            else if (cDr["Type"].ToString() == "Invoice")
                            {
                                //发票申请调用
                                strSql = "select * from KeyCusHT_Pay where ID=" + cDr["FID"].ToString();
                                // Invoice reads the whole KeyCusHT_Pay row by FID and hands it to
                                // GlobalInvoice to build the nested invoice. PID and ResumeID must
                                // parse as int, or the note is skipped.
                                DataView dd4r = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                                if (dd4r.Count > 0)
                                {
                                    joborder_shortlist_detail_Invoice_new jdi_Invoice = new joborder_shortlist_detail_Invoice_new
                                    {
                                        id = int.Parse(dd4r[0]["ID"].ToString()),
                                        joborder = int.Parse(dd4r[0]["PID"].ToString()),
                                        jobsubmission = int.Parse(cDr["ID"].ToString()),
                                        candidate = int.Parse(dd4r[0]["ResumeID"].ToString()),
                                        type = "Invoice",
                                        dateAdded = cDr["ModifyDate"].ToString(),
                                        invoice = GlobalInvoice.GetInvoiceByDataRowView(dd4r[0], true, true, true),
                                        PlanMoney = dd4r[0]["PlanMoney"].ToString(),
                                        user = new joborder_shortlist_detail_user
                                        {
                                            id = int.Parse(cDr["ModifyUser"].ToString()),
                                            chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                            englishName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString())
                                        }
                                    };

                                    jd.Add(jdi_Invoice);
                                    jtmp.candidateStatus = "申请发票";
                                    jtmp.candidateType = "Invoice";
                                }
                            }
                            else if (cDr["Type"].ToString() == "Reject")
                            {
                                // Reject takes its joborder and candidate ids from the outer row
                                // rather than from a lookup.
                                joborder_shortlist_detail_Reject jdr_Reject = new joborder_shortlist_detail_Reject
                                {
                                    id = int.Parse(cDr["ID"].ToString()),
                                    joborder = int.Parse(dr["PID"].ToString()),
                                    jobsubmission = int.Parse(cDr["ID"].ToString()),
                                    candidate = int.Parse(dr["RID"].ToString()),
                                    type = "Reject",
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    rejectText = cDr["NoteContent"].ToString(),
                                    rejectValue = cDr["NoteType"].ToString(),
                                    note = cDr["Remark"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        id = int.Parse(cDr["ModifyUser"].ToString()),
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        englishName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString())
                                    }
                                };

                                jd.Add(jdr_Reject);
                                // The status text is the note content itself, so a Reject with
                                // empty content leaves an empty status.
                                jtmp.candidateStatus = cDr["NoteContent"].ToString();
                                jtmp.candidateType = "Reject";
                                // A Reject on a matched candidate (MatchFlag "1") whose row status
                                // code is "90" changes the code to "999" before GetCurrentStatus
                                // maps it. The code is per row, so this affects only this
                                // candidate.
                                if (dr["MatchFlag"].ToString() == "1" && candidateStatusCode == "90")
                                {
                                    candidateStatusCode = "999";
                                }

                            }
                            else
                            {

                                #region "无处理"
                                // Any other note type becomes a plain shortlist detail, and its
                                // type name becomes the status text. A 'Shortlist' or 'New
                                // Shortlist' note can therefore be extended by a following Note,
                                // or relabelled after the loop.
                                joborder_shortlist_detail_Shortlist jd_Shortlist = new joborder_shortlist_detail_Shortlist
                                {
                                    jobsubmission = int.Parse(cDr["ID"].ToString()),
                                    dateAdded = cDr["ModifyDate"].ToString(),
                                    type = cDr["Type"].ToString(),
                                    user = new joborder_shortlist_detail_user
                                    {
                                        englishName = jtmp.lastUpdate,
                                        chineseName = GlobalView.GetChineseA0101byA0188(cDr["ModifyUser"].ToString()),
                                        id = int.Parse(cDr["ModifyUser"].ToString())
                                    }
                                };
                                jd.Add(jd_Shortlist);
                                jtmp.candidateStatus = cDr["Type"].ToString();
                                jtmp.candidateType = "Shortlist";
                                #endregion
                            }
                        }
                        catch (Exception er403)
                        {

                        }

                        #endregion

                    }

                    // These fields are set after all notes have been read, so they hold row values
                    // whatever the notes did. LastA0188 parses because the query defaults it to
                    // -99.
                    jtmp.detail = jd;
                    jtmp.active = "true";
                    jtmp.user = int.Parse(dr["LastA0188"].ToString());
                    // GetCurrentStatus maps the raw status code, or the code a Reject note
                    // adjusted.
                    jtmp.currentStatus = GlobalProject.GetCurrentStatus(candidateStatusCode);
                    jtmp.id = int.Parse(dr["ID"].ToString());
                    jtmp.background = dr["background"].ToString();



                    // Only an exact 'Shortlist' or 'New Shortlist' left by the last note is
                    // relabelled. A status already rewritten by a Note keeps its longer text.
                    if (jtmp.candidateStatus == "Shortlist" || jtmp.candidateStatus == "New Shortlist")
                    {
                        jtmp.candidateStatus = "加入项目";
                    }
                    // Entries are appended in view order, so the page follows the ORDER BY chosen
                    // above.
                    j.Add(jtmp);




                }
                catch (Exception er4152)
                {

                }

            }
            #endregion
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            // These seven buckets of status counts for one job are returned, f1 to f7 in order, as
            // shortlist, onboard, client interview, offer sign, active, CV sent and rejected
            // counts.
            int f1 = 0, f2 = 0, f3 = 0, f4 = 0, f5 = 0, f6 = 0, f7 = 0;

            // A failure during the tally is swallowed, leaving each bucket with whatever had been
            // added before it.
            try
            {
                // Tallies run only when job_ID is set; with pid alone, or neither, every bucket is
                // returned as 0. They count all KeyProjectResume rows of the job grouped by
                // Status, independent of the filters and the page applied above.
                if (queryParams.job_ID != 0)
                {
                    strSql = "select status,count(1) f1 from keyprojectresume where pid=" + queryParams.job_ID + " group by status";

                    // This is the same main-consultant rule as in the list query, but keyed by
                    // job_ID. A user other than -99 without a main role on the job counts only
                    // rows where they are LastA0188.
                    if (GlobalView.GetProjectOnlyMainCLAFlagParam() == "1" && user.UserID != -99)
                    {
                        strCheckSql = "select count(1) from keyprojectgroup where pid=" + queryParams.job_ID.ToString() + " and A0188=" + user.UserID.ToString() + " and isnull(type,'') in ('Main Consultant','主要顾问')";
                        if (da.ExecuteScalar(strCheckSql).ToString() == "0")
                        {
                            strSql = "select status,count(1) f1 from keyprojectresume where pid=" + queryParams.job_ID + " and LastA0188=" + user.UserID + " group by status";
                        }
                    }

                    DataView dd = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

                    foreach (DataRowView cDr in dd)
                    {
                        // Each status code falls into at most one bucket, and codes not listed are
                        // counted in none. Example: groups (4, 3) and (45, 2) add 5 to f2, which
                        // is returned as onboard_count.
                        if (cDr["Status"].ToString() == "0" || cDr["Status"].ToString() == "1" || cDr["Status"].ToString() == "10" || cDr["Status"].ToString() == "12" || cDr["Status"].ToString() == "13" || cDr["Status"].ToString() == "14" || cDr["Status"].ToString() == "15" || cDr["Status"].ToString() == "18")
                        {
                            f1 += int.Parse(cDr["f1"].ToString());
                        }
                        else if (cDr["Status"].ToString() == "4" || cDr["Status"].ToString() == "45")
                        {
                            f2 += int.Parse(cDr["f1"].ToString());
                        }
                        else if (cDr["Status"].ToString() == "5" || cDr["Status"].ToString() == "51" || cDr["Status"].ToString() == "52" || cDr["Status"].ToString() == "53" || cDr["Status"].ToString() == "56" || cDr["Status"].ToString() == "58" || cDr["Status"].ToString() == "60" || cDr["Status"].ToString() == "63" || cDr["Status"].ToString() == "65" || cDr["Status"].ToString() == "66" || cDr["Status"].ToString() == "94" || cDr["Status"].ToString() == "96")
                        {
                            f3 += int.Parse(cDr["f1"].ToString());
                        }
                        else if (cDr["Status"].ToString() == "68" || cDr["Status"].ToString() == "7" || cDr["Status"].ToString() == "75" || cDr["Status"].ToString() == "87" || cDr["Status"].ToString() == "76")
                        {
                            f4 += int.Parse(cDr["f1"].ToString());
                        }
                        else if (cDr["Status"].ToString() == "77" || cDr["Status"].ToString() == "78" || cDr["Status"].ToString() == "99")
                        {
                            f5 += int.Parse(cDr["f1"].ToString());
                        }
                        else if (cDr["Status"].ToString() == "74" || cDr["Status"].ToString() == "79")
                        {
                            f6 += int.Parse(cDr["f1"].ToString());
                        }
                        else if (cDr["Status"].ToString() == "8" || cDr["Status"].ToString() == "88" || cDr["Status"].ToString() == "90" || cDr["Status"].ToString() == "92" || cDr["Status"].ToString() == "62" || cDr["Status"].ToString() == "84")
                        {
                            f7 += int.Parse(cDr["f1"].ToString());
                        }
                    }


                }


            }
            catch (Exception er)
            {


            }




            // count is the total number of rows in the view, not the size of candidates.
            // no_of_pages rounds up: 25 rows at 10 per page gives 2.5, so 3, and an empty view
            // gives 0.
            return new
            {
                page = queryParams.page,
                count = dv.Count,
                candidates = j,
                shortlist_count = f1,
                onboard_count = f2,
                client_interview_count = f3,
                offer_sign_count = f4,
                active_count = f5,
                cv_sent_count = f6,
                rejected_count = f7,
                no_of_pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
        }


    }
}
