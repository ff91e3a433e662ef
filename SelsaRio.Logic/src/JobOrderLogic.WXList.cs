/*
 * Reads job orders (KeyProject rows) for the list view, and reads the projects one candidate is
 * linked to. GetJobOrderListWX may build one SQL query from a client lookup, a quick filter or the
 * user's visibility rule, plus a sort key. It runs that query, cuts the requested page from the
 * result, maps each row through GlobalProject, and returns the page with total and page counts.
 * Its state lives with the caller: the DataView, the last SQL text, a change flag and a row-count
 * string are passed by ref, so the loaded result set can be reused across calls.
 * CandidateHaveProject runs one join and maps each row to a Project.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.UI.Model;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Base;
using SelsaRio.Entity;
using SelsaRio.Core;
using static log4net.Appender.ColoredConsoleAppender;
using log4net.Core;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        #region  获取职位列表
        /// <summary>
        /// Returns page queryParams.page of the job list as a BaseList. When the query is rebuilt,
        /// dv receives the new result set, strOldSql the new SQL text, and blSqlChange is set true.
        /// Nothing here sets blSqlChange back to false. strNowRowCount is only written on the first
        /// page, under the tests near the end.
        /// </summary>
        public BaseList<joborder_joborder> GetJobOrderListWX(JoborderQuery queryParams, ref DataView dv, ref string strNowRowCount, ref string strOldSql, ref bool blSqlChange)
        {
            // Holds only the rows of the requested page, in sorted order.
            List<joborder_joborder> backlist = new List<joborder_joborder>();

            LsDataAccess.TDataAccess dbo = new LsDataAccess.TDataAccess();
             
            string sql = "";
            object objSql = "";

            // The query is rebuilt when no view is cached, when the first page is asked for, or
            // when strOldSql differs from objSql's text. When none of these holds, the page is cut
            // from the cached dv with no database call.
            if (null == dv || queryParams.page == 1 || strOldSql != objSql.ToString())
            {
                // The select list turns NULL counters and numbers into 0 and NULL text into an
                // empty string, so row readers get values instead of DBNull. newflag is the hours
                // since creation and howdays the days since PBegin, both counted by DATEDIFF
                // against the database server's clock.
                sql = "select datediff(hour,pcreatetime,getdate()) newflag,isnull(PMoney,'') PMoney,isnull(PCManagerID,0) PCManagerID,ID,PCustomer,PName,isnull(PNumber,0) PNumber,PBegin,datediff(day,pbegin,getdate()) howdays,PStatus,PCreater,PCreateTime,PEditTime,isnull(POrder,0) POrder,A0204,Status1,isnull(CCCnt,0) CCCnt,isnull(CVCnt,0) CVCnt,isnull(IV1Cnt,0) IV1Cnt,isnull(ReCnt,0) ReCnt,isnull(IV3Cnt,0) IV3Cnt,isnull(SalaryCnt,0) SalaryCnt,isnull(LYCnt,0) LYCnt,isnull(AnnexCount,0) AnnexCount,Tags,LastUpdateDate,isnull(PCManager,'') PCManager,F2,isnull(RemarkCnt,0) RemarkCnt,isnull(todocnt,0) todocnt,isnull(MatchCnt,0) MatchCnt,isnull(AttentionedList,'') AttentionedList,isnull(IsTop,0) IsTop,isnull(basicsalaryFrom,0) basicsalaryFrom,isnull(basicsalaryEnd,0) basicsalaryEnd,isnull(annualSalaryFrom,0) annualSalaryFrom,isnull(annualSalaryEnd,0) annualSalaryEnd,isnull(education,'') education from KeyProject where 1=1  ";

                //自定义项获取方式
                //变化源自客户端增加querystring others和others_text属性
                long lngOthersID = 0;
                // Rows can only come back when others is "ID" and others_text parses as a long.
                // Every other request gets 1=2, which makes the query return no rows. Example:
                // others="ID" and others_text="42" look up project 42, then list every project
                // with the same ClientGUID.
                if (queryParams.others != null && queryParams.others_text != null && queryParams.others == "ID" && long.TryParse(queryParams.others_text, out lngOthersID))
                {
                    string strSql = "select ClientGUID from KeyProject where ID=" + lngOthersID.ToString();
                    // When this lookup gives null or DBNull, the else branch adds 1=2 and the list
                    // is empty.
                    object objClientGUID = dbo.ExecuteScalar(strSql);
                    if (!Convert.IsDBNull(objClientGUID) && objClientGUID != null)
                    {
                        // Single quotes are doubled so the GUID text stays inside its SQL string
                        // literal.
                        sql = sql + " and ClientGUID='" + objClientGUID.ToString().Replace("'", "''") + "' ";
                    }
                    else
                    {
                        sql += " and 1=2 ";
                    }
                }
                else
                {
                    sql += " and 1=2 ";
                }

                //需求过滤
                string strFilter = "";
                // The quick filter returns a WHERE fragment. When it is blank and the user ID is
                // not -99, the visibility rule below takes its place.
                strFilter = GetQuickFilterWX(queryParams);

                // The rule admits a project in any of these cases: the user is in its
                // KeyProjectGroup; a group member is an A01 person that TWebUser.GetTableFilter
                // admits for this user; the user or such a person created it; or its Share flag is
                // 1. A01 person -99 is excluded from both subqueries.
                if (strFilter.Trim() == "" && user.UserID != -99)
                {
                    strFilter += " (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup "
                        + " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") )"
                        + " or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                // The filter is wrapped in parentheses so its OR terms stay grouped under the
                // earlier AND conditions.
                sql += " and (" + strFilter + ") ";

                // The length before sorting is recorded so the default-sort step can tell whether
                // any ORDER BY was added. A null or unknown ordering key adds none and gets the
                // default sort.
                int intSqlLengthBeforeOrder = sql.Length;

                // Each block below tests one ordering key, and the keys differ, so at most one
                // ORDER BY is appended. For most keys the plain name sorts descending and the '-'
                // form ascending: "jobTitle" gives PName desc, "-jobTitle" gives PName ascending.
                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "lastUpdateDate" || queryParams.ordering == "-lastUpdateDate")
                    {
                        // With project order flag "1", "lastUpdateDate" sorts by lastUpdateDate
                        // desc, while "-lastUpdateDate" switches to PEditTime desc instead.
                        if (GlobalView.GetProjectOrderFlagParam() == "1")
                        {
                            if (queryParams.ordering == "lastUpdateDate")
                            {
                                sql += " order by lastUpdateDate desc ";
                            }
                            else
                                if (queryParams.ordering == "-lastUpdateDate")
                            {
                                sql += " order by PEditTime desc ";
                            }
                        }
                        else
                        {
                            if (queryParams.ordering == "lastUpdateDate")
                            {
                                // Only POrder is descending here; lastUpdateDate itself sorts
                                // ascending.
                                sql += " order by lastUpdateDate,POrder desc ";
                            }
                            else
                                if (queryParams.ordering == "-lastUpdateDate")
                            {
                                // newfilter "-creationDate" replaces the update-date sort with the
                                // highest ID first.
                                if (queryParams.newfilter != null && queryParams.newfilter == "-creationDate")
                                {
                                    sql += " order by ID desc";
                                }
                                else
                                {
                                    sql += " order by lastUpdateDate desc,POrder desc ";
                                }
                            }
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "dateAdded" || queryParams.ordering == "-dateAdded")
                    {
                        // "dateAdded" lists the newest created first, "-dateAdded" the oldest
                        // first.
                        if (queryParams.ordering == "dateAdded")
                        {
                            sql += " order by PCreateTime desc";
                        }
                        else
                            if (queryParams.ordering == "-dateAdded")
                        {
                            sql += " order by PCreateTime  ";
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "addedBy.chineseName" || queryParams.ordering == "-addedBy.chineseName")
                    {
                        if (queryParams.ordering == "addedBy.chineseName")
                        {
                            // PCreater is compared with the numeric user ID in the visibility
                            // rule, so this sorts by creator ID, not by name.
                            sql += " order by PCreater desc ";
                        }
                        else
                            if (queryParams.ordering == "-addedBy.chineseName")
                        {
                            sql += " order by PCreater  ";
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "client_id" || queryParams.ordering == "-client_id")
                    {
                        if (queryParams.ordering == "client_id")
                        {
                            // PCustomer is the main key, and POrder breaks ties in the same
                            // direction.
                            sql += " order by PCustomer desc,POrder desc ";
                        }
                        else
                            if (queryParams.ordering == "-client_id")
                        {
                            sql += " order by PCustomer,POrder ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "jobStatus" || queryParams.ordering == "-jobStatus")
                    {
                        if (queryParams.ordering == "jobStatus")
                        {
                            sql += " order by PStatus desc,POrder desc ";
                        }
                        else
                            if (queryParams.ordering == "-jobStatus")
                        {
                            sql += " order by PStatus,POrder ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "city.name" || queryParams.ordering == "-city.name")
                    {
                        if (queryParams.ordering == "city.name")
                        {
                            // isnull turns a NULL F2 into an empty string, so rows with no city
                            // group together at one end.
                            sql += " order by isnull(F2,'') desc,POrder desc ";
                        }
                        else
                            if (queryParams.ordering == "-city.name")
                        {
                            sql += " order by isnull(F2,''),POrder ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "function" || queryParams.ordering == "-function")
                    {
                        if (queryParams.ordering == "function")
                        {
                            sql += " order by A0204 desc,POrder desc ";
                        }
                        else
                            if (queryParams.ordering == "-function")
                        {
                            sql += " order by A0204,POrder ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    // "function.name" gives exactly the same sort as "function" above.
                    if (queryParams.ordering == "function.name" || queryParams.ordering == "-function.name")
                    {
                        if (queryParams.ordering == "function.name")
                        {
                            sql += " order by A0204 desc,POrder desc ";
                        }
                        else
                            if (queryParams.ordering == "-function.name")
                        {
                            sql += " order by A0204,POrder ";
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "jobTitle" || queryParams.ordering == "-jobTitle")
                    {
                        if (queryParams.ordering == "jobTitle")
                        {
                            sql += " order by PName desc ";
                        }
                        else
                            if (queryParams.ordering == "-jobTitle")
                        {
                            sql += " order by PName ";
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "cvsent_count" || queryParams.ordering == "-cvsent_count")
                    {
                        if (queryParams.ordering == "cvsent_count")
                        {
                            // The CV-sent count is read from ReCnt.
                            sql += " order by ReCnt desc ";
                        }
                        else
                            if (queryParams.ordering == "-cvsent_count")
                        {
                            sql += " order by ReCnt ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "totalCount" || queryParams.ordering == "-totalCount")
                    {
                        if (queryParams.ordering == "totalCount")
                        {
                            // totalCount sorts by PNumber. currentCount, below, sorts by CVCnt.
                            sql += " order by PNumber desc ";
                        }
                        else
                            if (queryParams.ordering == "-totalCount")
                        {
                            sql += " order by PNumber ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "currentCount" || queryParams.ordering == "-currentCount")
                    {
                        if (queryParams.ordering == "currentCount")
                        {
                            sql += " order by CVCnt desc ";
                        }
                        else
                            if (queryParams.ordering == "-currentCount")
                        {
                            sql += " order by CVCnt ";
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "clientinterview_count" || queryParams.ordering == "-clientinterview_count")
                    {
                        if (queryParams.ordering == "clientinterview_count")
                        {
                            // Client interview counts come from IV3Cnt, and offer-sign counts,
                            // below, from LYCnt.
                            sql += " order by IV3Cnt desc ";
                        }
                        else
                            if (queryParams.ordering == "-clientinterview_count")
                        {
                            sql += " order by IV3Cnt ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "offersign_count" || queryParams.ordering == "-offersign_count")
                    {
                        if (queryParams.ordering == "offersign_count")
                        {
                            sql += " order by LYCnt desc ";
                        }
                        else
                            if (queryParams.ordering == "-offersign_count")
                        {
                            sql += " order by LYCnt ";
                        }
                    }
                }

                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "porder" || queryParams.ordering == "-porder")
                    {
                        if (queryParams.ordering == "porder")
                        {
                            sql += " order by POrder desc ";
                        }
                        else
                            if (queryParams.ordering == "-porder")
                        {
                            sql += " order by POrder ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "main_consultant" || queryParams.ordering == "-main_consultant")
                    {
                        if (queryParams.ordering == "main_consultant")
                        {
                            // MainConsultant and BDUser are not in the select list. They are read
                            // from KeyProject only for this sort.
                            sql += " order by MainConsultant desc ";
                        }
                        else
                            if (queryParams.ordering == "-main_consultant")
                        {
                            sql += " order by MainConsultant ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "BD" || queryParams.ordering == "-BD")
                    {
                        if (queryParams.ordering == "BD")
                        {
                            sql += " order by BDUser desc ";
                        }
                        else
                            if (queryParams.ordering == "-BD")
                        {
                            sql += " order by BDUser ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "howdays" || queryParams.ordering == "-howdays")
                    {
                        if (queryParams.ordering == "howdays")
                        {
                            // howdays is the alias from the select list, which SQL Server accepts
                            // in ORDER BY.
                            sql += " order by howdays desc ";
                        }
                        else
                            if (queryParams.ordering == "-howdays")
                        {
                            sql += " order by howdays ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "ID" || queryParams.ordering == "-ID")
                    {
                        if (queryParams.ordering == "ID")
                        {
                            sql += " order by ID desc ";
                        }
                        else
                            if (queryParams.ordering == "-ID")
                        {
                            sql += " order by ID ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "dateedit" || queryParams.ordering == "-dateedit")
                    {
                        if (queryParams.ordering == "dateedit")
                        {
                            sql += " order by PEditTime desc ";
                        }
                        else
                            if (queryParams.ordering == "-dateedit")
                        {
                            sql += " order by PEditTime ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "contact.chineseName" || queryParams.ordering == "-contact.chineseName")
                    {
                        if (queryParams.ordering == "contact.chineseName")
                        {
                            sql += " order by PCManager desc ";
                        }
                        else
                            if (queryParams.ordering == "-contact.chineseName")
                        {
                            sql += " order by PCManager ";
                        }
                    }
                }


                if (queryParams.ordering != null)
                {
                    if (queryParams.ordering == "salary_count" || queryParams.ordering == "-salary_count")
                    {
                        if (queryParams.ordering == "salary_count")
                        {
                            sql += " order by SalaryCnt desc ";
                        }
                        else
                            if (queryParams.ordering == "-salary_count")
                        {
                            sql += " order by SalaryCnt ";
                        }
                    }
                }


                // An unchanged length means no sort block matched.
                if (sql.Length == intSqlLengthBeforeOrder)
                {
                    // Dashboard requests get the newest-created first. Other requests follow the
                    // project order flag: PEditTime when it is "1", lastUpdateDate otherwise.
                    if (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true")
                    {
                        sql += " order by PCreateTime desc ";
                    }
                    else
                    {
                        if (GlobalView.GetProjectOrderFlagParam() == "1")
                        {
                            sql += " order by PEditTime desc ";
                        }
                        else
                        {
                            sql += " order by lastUpdateDate desc ";
                        }
                    }
                }

                // The whole filtered, sorted result is loaded at once, and paging is done in
                // memory below. Storing it and its SQL in the ref parameters lets later pages
                // reuse it.
                dv = dbo.ExecuteWithQuery(sql).Tables[0].DefaultView;
                strOldSql = sql;
                blSqlChange = true;
            }

            int datacount = dv.Count;
            // A page size of 0 becomes 10. Without this, from and to would both depend on a zero
            // size and no row would ever be taken.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            int from = 0;
            int to = 0;
            int num = 0;
            DataView dvSubProjectID = null;
            String strMProjectIDs = "";

            // Rows are numbered from 1. Page 3 at 10 per page gives from=21 and to=30. Page 0
            // gives to=0, so the first row already passes to, the loop stops, and the page is
            // empty.
            to = queryParams.page * queryParams.paginate_by;
            from = to - queryParams.paginate_by + 1;

            foreach (DataRowView dr in dv)
            {
                num = num + 1;
                if (num >= from)
                {
                    if (num > to)
                    {
                        break;
                    }

                    strMProjectIDs += dr["ID"].ToString() + ",";
                }
            }

            // 1=2 returns no rows but keeps the ProjectID and folderid columns. The row converter
            // below therefore gets an empty view with those columns.
            sql = "select ProjectID,folderid from KeyProject_SC where 1=2";
            dvSubProjectID = dbo.ExecuteWithQuery(sql).Tables[0].DefaultView;

            from = 0;
            to = 0;
            num = 0;

            to = queryParams.page * queryParams.paginate_by;
            from = to - queryParams.paginate_by + 1;

            // The counters are reset, and the same window of rows is walked again to build the
            // returned items.
            foreach (DataRowView dr in dv)
            {
                num = num + 1;
                if (num >= from)
                {
                    if (num > to)
                    {
                        break;
                    }

                    // Each row on the page is mapped with the current user's ID and the empty
                    // sub-project view.
                    backlist.Add(GlobalProject.GetProjectInfoByDataRowViewWX(dr, user.UserID, dvSubProjectID));
                }
            }

            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }

            //新增热更新 only when :  init ? turnpage ? pagecount added by 1
            if ((dv != null && queryParams.page != 1) || queryParams.QuickFilterMasterID == 0)
            {
                if (null == dv || queryParams.page == 1)
                {
                    if (queryParams.QuickFilterMasterID == 0)
                    {
                        // strNowRowCount is set to the full row count as text when byfilter is
                        // -8889, -8888, -8887 or -8886.
                        if (queryParams.byfilter == -8888
                            || queryParams.byfilter == -8889
                            || queryParams.byfilter == -8887
                            || queryParams.byfilter == -8886
                            || queryParams.byfilter == -8885
                            || queryParams.byfilter == -7881
                            || queryParams.byfilter == -7882
                            || queryParams.byfilter == -7883
                            || queryParams.byfilter == -8884)
                        {
                            if (queryParams.byfilter == -8889)
                            {
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else
                                if (queryParams.byfilter == -8888)
                            {
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else
                                    if (queryParams.byfilter == -8887)
                            {
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else
                                        if (queryParams.byfilter == -8886)
                            {
                                if (strNowRowCount != dv.Count.ToString())
                                {
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                        }

                    }
                }

                if (null == dv || queryParams.page == 1)
                {
                    if (queryParams.QuickFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        strNowRowCount = dv.Count.ToString();
                    }
                }
            }

            // count is the whole filtered row count, not the page length. pages rounds up: 25 rows
            // at 10 per page gives 2.5, so 3 pages; no rows gives 0 pages.
            BaseList<joborder_joborder> result = new BaseList<joborder_joborder>
            {
                current = queryParams.page,
                count = dv.Count,
                list = backlist,
                pages = Int32.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };
            return result;
        }
        #endregion

        #region 职位 / 获取合作过的职位 by candidateID
        /// <summary>
        /// Lists the projects a candidate is linked to through KeyProjectResume, most recently
        /// updated link first. The join gives one Project per link row.
        /// </summary>
        public List<Project> CandidateHaveProject(int candidateID)
        {
            LsDataAccess.TDataAccess dbo = new LsDataAccess.TDataAccess();
            String sql = "";
            List<Project> backProjects = new List<Project>();
            // candidateID is an int, so only digits and a sign are placed in the SQL text.
            sql = "select KeyProject.ID,KeyProject.PName,KeyProject.PCustomer,KeyProject.PCustomerName from KeyProject inner join KeyProjectResume"
                    + " on KeyProject.ID=KeyProjectResume.PID where KeyProjectResume.RID=" + candidateID.ToString() + " order by KeyProjectResume.LastUpdateDate desc ";

            DataView dv = dbo.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView dr in dv)
            {
                Project project = new Project();
                project.jobTitle = dr["PName"].ToString();
                project.id = dr["ID"].TryInt();
                // client carries only the customer ID and name; its Chinese and English names are
                // left empty. int.Parse needs PCustomer to hold integer text.
                project.client = new { chineseName = "", englishName = "", id = int.Parse(dr["PCustomer"].ToString()), name = dr["PCustomerName"].ToString() };
                backProjects.Add(project);
            }
            return backProjects;
        }
        #endregion
    }
}
