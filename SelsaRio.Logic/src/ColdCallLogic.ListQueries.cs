/*
 * Builds paged list results for several views of cold-call and resume data by composing SQL text,
 * running it through TDataAccess and wrapping one page of mapped rows in an anonymous object with
 * page, records, result and totalpages. GetQueryListOpen takes its rows from an external search
 * component, and only when global flags allow it. GetQueryListForDesktop picks one keyproject_ly
 * query by guarantee, intendWork and whether the user is -99, then pages in memory.
 * GetQueryListForContact pages inside SQL Server on 2005 and in memory otherwise; on page one it
 * writes the total into count tables and cached GlobalView fields. GetSA0188 and GetAllChildCity
 * turn reader rows into filter strings.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SelsaRio.Core;


namespace SelsaRio.Logic { 
public partial class ColdCallLogic : BaseLogic
    {
        //网聘
        public object GetQueryListOpen(QueryParams queryParams, ref DataView dv,ref string strSqlOld)
        {
            // When the open flag is "0" the caller gets this bare empty list, not the paged object
            // the other paths return, so callers must handle both shapes.
            List<basic_candidate> retval = new List<basic_candidate>();
            if (GlobalView.GetAllNetOpenAPIFlagParam()=="0")
            {
                return retval;//不显示网聘数据
            }
            TDataAccess ta = new TDataAccess();
            int intRecords = 0;//总记录数

            // The external search runs only when both flags are "1" and byfilter is 0. Otherwise
            // retval stays empty and intRecords stays 0, which gives records 0 and totalpages 0.
            if (GlobalView.GetAllNetSearchFlagParam() == "1" && GlobalView.GetDemoSystemFlagParam() == "1" && queryParams.byfilter == 0)
            {
                List<basic_candidate> candidates = new List<basic_candidate>();
                SelsaRio.Entity.AllNetSearch.Form1 All = new SelsaRio.Entity.AllNetSearch.Form1();
                // button1Click returns the page of candidates and sets intRecords by ref to the
                // total hit count used below.
                candidates = All.button1Click(queryParams, ref intRecords,-99);
                foreach (var candidate in candidates)
                {
                    retval.Add(candidate);
                }
            }
         
            // The default is applied before the division below, so a zero page size cannot reach
            // Math.Ceiling here.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            
            // With the cap and 10 per page, totalpages is at most ceil(9999/10) = 1000.
            if (intRecords > 9999)
            {
                intRecords = 9999;//最多只能显示这么多
            }
            // totalpages rounds up, then goes through ToString and Int32.Parse. For example, 25
            // records at 10 per page gives ceil(2.5) = 3.
            return new
            {
                page = queryParams.page,
                records = intRecords,
                result = retval,
                totalpages = Int32.Parse((Math.Ceiling(Convert.ToDouble(intRecords) / Convert.ToDouble(queryParams.paginate_by)).ToString()))
            };
        }

        /// <summary>
        /// 得到桌面的列表，目前只有担保和意向两种
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public object GetQueryListForDesktop(QueryParams queryParams)
        {
            DataView dv = null;
            List<basic_coldcall> retval = new List<basic_coldcall>();
            TDataAccess ta = new TDataAccess();

            string sql = "";

            // guarantee 1 selects rows with WorkDate1 set and WorkDate2 still null. Otherwise,
            // with intendWork 1, it selects rows whose WorkDate2 lies within 200 days of today and
            // aliases WorkDate2 as WorkDate1, so the same desktop row mapper reads either query.
            switch(queryParams.guarantee)
            {
                case 1:
                    // User -99 sees every matching row. Any other user sees only rows whose
                    // lastuser is themselves or an A01 id passing TWebUser.GetTableFilter for that
                    // user.
                    if (user.UserID==-99)
                    {
                        sql = @"select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName 
                        from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID  inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID
                        where keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1";
                    }
                    else
                    {
                        sql = @"select keyproject_ly.ResumeID,keyproject_ly.A0101,keyproject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate1,KeyCustomer.CName 
                        from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID  inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID
                        where (keyproject_ly.lastuser=" + user.UserID.ToString() + @" or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + @" ) ) and keyproject_ly.LYStatus in ('68','7') and keyproject_ly.WorkDate1 is not null and keyproject_ly.WorkDate2 is null order by keyproject_ly.WorkDate1";
                    }


                    break;
                default:
                    if (queryParams.intendWork == 1)
                    {
                        if (user.UserID==-99)
                        {
                            sql = @"select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName  
                        from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID  inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID
                        where keyproject_ly.LYStatus in ('68','7','77') and  keyproject_ly.WorkDate2 is not null and  datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1";
                        }
                        else
                        {
                            sql = @"select keyproject_ly.ResumeID,keyproject_ly.A0101,KeyProject.PName,keyproject_ly.LastUser,keyproject_ly.ProjectMoney,keyproject_ly.WorkDate2 WorkDate1,KeyCustomer.CName  
                        from keyproject_ly inner join KeyProject on keyproject_ly.PID=KeyProject.ID  inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID
                        where (keyproject_ly.lastuser=" + user.UserID.ToString() + @" or keyproject_ly.lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + @" ) ) and keyproject_ly.LYStatus in ('68','7','77') and  keyproject_ly.WorkDate2 is not null and  datediff(day,keyproject_ly.WorkDate2,getdate())<=200 order by keyproject_ly.WorkDate1";
                        }

                    }
                    break;
            }

            // The whole result set is loaded, and only the requested page is mapped below.
            dv = ta.ExecuteWithQuery(sql).Tables[0].DefaultView;
            int begin = 0;
            int end = 0;
            int num = 0;
            // Rows are numbered from 1. For example, page 3 at 10 per page gives end 30 and begin
            // 21.
            end = queryParams.page * queryParams.paginate_by;
            begin = end - queryParams.paginate_by + 1;
            num = 0;

            // Rows before begin are skipped and the loop stops at the first row past end, so later
            // rows are never mapped.
            foreach (DataRowView dtv in dv)
            {
                // A row whose mapping throws is dropped from the page but still counted in num and
                // in dv.Count, so the page can hold fewer items than paginate_by.
                try
                {
                    num++;
                    if (num < begin)
                        continue;
                    if (num > end)
                        break;
                    retval.Add(GlobalColdCall.GetBasicColdCallByDataRowViewForDesktop(dtv));
                }
                catch (Exception ex) { }
            }



            // Only the totalpages division below sees this default; begin and end were already
            // computed from the value passed in.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            // records is the full row count of the query, not the number of items on this page.
            return new
            {
                page = queryParams.page,
                records = dv.Count,
                result = retval,
                totalpages = Int32.Parse((Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()))
            };


        }

        /// <summary>
        /// 获取所有冷充简历
        /// </summary>
        /// <param name="queryParams"></param>
        /// <param name="dv"></param>
        /// <returns></returns>
        public object GetQueryListForContact(QueryParams queryParams, ref DataView dv)
        {
            // Only a reported version of 2005 takes the server-side paging branch; any other value
            // uses the in-memory branch further down.
            if(GlobalView.GlobalSqlServerVer()==2005)//sql2005
            {
                List<basic_coldcall> retval = new List<basic_coldcall>();
                TDataAccess ta = new TDataAccess();
                string sql = "";
                int begin = 0;
                int end = 0;
                end = queryParams.page * queryParams.paginate_by;
                begin = end - queryParams.paginate_by + 1;

                // Contact lists are always ordered by A0117 descending; no parameter changes the
                // sort.
                string sortOrder = "A0117 desc "; //默认排序为最近上传
                // The returned A0101 column is the concatenation A0101 + ' at ' + F4, and rowNum
                // numbers the rows in sort order.
                sql = @"select ID,A0101 +' at ' +F4 A0101,row_number() over(order by " + sortOrder + ") as rowNum from ZPResumeInfo where active =1 ";

                string strFilter = "";
                strFilter = GetQuickFilter(queryParams);
                // An empty quick filter becomes 1=1, so the "and (...)" clause below stays valid
                // SQL.
                if (strFilter.Trim() == "") strFilter = "1=1";

                // Keeps only rows whose f4 equals a cname of a keycustomer row with customertype
                // 1.
                sql += " and (" + strFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";

                // The CTE lets one query return just the page rows while each row also carries
                // rowcnt, the total match count. For example, page 2 at 20 per page keeps rowNum
                // between 21 and 40.
                sql = "with tmp as(" + sql + ")select *,(select count(1) from tmp) rowcnt from tmp where rowNum Between " + begin.ToString() + " and " + end.ToString();
                dv = ta.ExecuteWithQuery(sql).Tables[0].DefaultView;

                int intRecords = 0;//总记录数

                // The total can only be read from a returned row, so a page past the last one
                // yields intRecords 0 even when earlier pages had rows.
                if (dv.Count > 0)
                    intRecords = int.Parse(dv[0]["rowcnt"].ToString());

                foreach (DataRowView dtv in dv)
                {
                    try
                    {
                        retval.Add(GlobalColdCall.GetBasicColdCallByDataRowViewForContact(dtv));
                    }
                    catch (Exception ex) { }
                }

                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }


                // Counts are stored only when loading page 1. dv was just assigned by the query
                // above, so the page number decides.
                if (dv == null || queryParams.page==1)
                {
                    // For a saved quick filter, the total is stored in
                    // QuickResumeFilterMaster.CVCount for that ID, and only when page 1 returned
                    // rows.
                    if (queryParams.QuickResumeFilterMasterID != 0)//如果是自贴条件
                    {
                        if (dv.Count > 0)
                        {
                            sql = "update QuickResumeFilterMaster set CVCount=" + intRecords.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                            ta.ExecuteNonQuery(sql);
                        }

                    }
                    else//否则，更新原来搜索条件对应的简历数，如果简历数增加，就提示
                    {
                        //所有所有通用条件
                        if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                        {
                            if (dv.Count > 0)
                            {
                                if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != intRecords)
                                {
                                    sql = "update KeyCVCount8889 set CVCount=" + intRecords.ToString() + " where A0188=" + user.UserID.ToString();
                                    ta.ExecuteNonQuery(sql);
                                    GlobalView.Flag8889CVCount = intRecords;
                                }
                                if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != intRecords)
                                {
                                    sql = "update KeyCVCount8889 set ContactCount=" + intRecords.ToString() + " where A0188=" + user.UserID.ToString();
                                    ta.ExecuteNonQuery(sql);
                                    GlobalView.GlobalContactCount = intRecords;
                                }
                                if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != intRecords)
                                {
                                    sql = "update KeyCVCount8889 set ColdCallCount=" + intRecords.ToString() + " where A0188=" + user.UserID.ToString();
                                    ta.ExecuteNonQuery(sql);
                                    GlobalView.GlobalColdCallCount = intRecords;
                                }
                            }
                        }

                    }
                }

                if (dv == null || queryParams.page == 1)
                {
                    // -8888 has no database column here; its total is only cached in
                    // GlobalView.Flag8888CVCount.
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        if (dv.Count > 0)
                        {
                            GlobalView.Flag8888CVCount = intRecords;
                        }
                    }
                }

                // totalpages uses the SQL-reported total, so it covers all matches, not just this
                // page.
                return new
                {
                    page = queryParams.page,
                    records = intRecords,
                    result = retval,
                    totalpages = Int32.Parse((Math.Ceiling(Convert.ToDouble(intRecords) / Convert.ToDouble(queryParams.paginate_by)).ToString()))
                };
            }
            else//sql2000
            {
                List<basic_coldcall> retval = new List<basic_coldcall>();
                TDataAccess ta = new TDataAccess();
                string sql = "";

                // The filter query runs only on page 1. Later pages reuse the DataView the caller
                // passes back by ref, so the caller must keep the view from the page-1 call.
                if (dv == null || queryParams.page == 1)
                {
                    sql = @"select ID,A0101 +' at ' +F4 A0101 from ZPResumeInfo where active =1 ";

                    string strFilter = "";
                    strFilter = GetQuickFilter(queryParams);
                    if (strFilter.Trim() == "") strFilter = "1=1";
                    sql = sql + " and (" + strFilter + " and f4 in ( select cname from keycustomer where customertype in (1)) ) ";
                    sql += " order by ZPResumeInfo.A0117 desc";

                    dv = ta.ExecuteWithQuery(sql).Tables[0].DefaultView;
                }

                // In this branch the total is the row count of the full in-memory view.
                int intRecords = dv.Count;
                int begin = 0;
                int end = 0;
                int num = 0;
                end = queryParams.page * queryParams.paginate_by;
                begin = end - queryParams.paginate_by + 1;
                num = 0;
                // Same 1-based windowing as the desktop list: rows before begin are skipped and
                // the loop stops after end.
                foreach (DataRowView dtv in dv)
                {
                    try
                    {
                        num++;
                        if (num < begin)
                            continue;
                        if (num > end)
                            break;
                        retval.Add(GlobalColdCall.GetBasicColdCallByDataRowViewForContact(dtv));
                    }
                    catch (Exception ex) { }
                }

                // As in the other branches, this default only reaches the totalpages division, not
                // begin and end.
                if (queryParams.paginate_by == 0)
                {
                    queryParams.paginate_by = 10;
                }


                if (dv == null || queryParams.page == 1)
                {
                    // Unlike the 2005 branch, these writes do not require rows, so a zero total is
                    // stored as well.
                    if (queryParams.QuickResumeFilterMasterID != 0)//如果是自贴条件
                    {
                        sql = "update QuickResumeFilterMaster set CVCount=" + dv.Count.ToString() + " where ID=" + queryParams.QuickResumeFilterMasterID.ToString();
                        ta.ExecuteNonQuery(sql);

                    }
                    else//否则，更新原来搜索条件对应的简历数，如果简历数增加，就提示
                    {
                        //所有所有通用条件
                        if (queryParams.byfilter == -8889 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886)
                        {
                            // Same per-byfilter column mapping as the 2005 branch, using dv.Count
                            // as the total and writing only when the cached GlobalView value
                            // differs.
                            if (queryParams.byfilter == -8889 && GlobalView.Flag8889CVCount != dv.Count)
                            {
                                sql = "update KeyCVCount8889 set CVCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ta.ExecuteNonQuery(sql);
                                GlobalView.Flag8889CVCount = dv.Count;
                            }
                            if (queryParams.byfilter == -8887 && GlobalView.GlobalContactCount != dv.Count)
                            {
                                sql = "update KeyCVCount8889 set ContactCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ta.ExecuteNonQuery(sql);
                                GlobalView.GlobalContactCount = dv.Count;
                            }
                            if (queryParams.byfilter == -8886 && GlobalView.GlobalColdCallCount != dv.Count)
                            {
                                sql = "update KeyCVCount8889 set ColdCallCount=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                                ta.ExecuteNonQuery(sql);
                                GlobalView.GlobalColdCallCount = dv.Count;
                            }
                        }

                    }
                }

                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        // -8888 again only updates the cached GlobalView field.
                        GlobalView.Flag8888CVCount = dv.Count;
                    }
                }

                // records and totalpages come from the full view's count, which on later pages is
                // the reused page-1 result.
                return new
                {
                    page = queryParams.page,
                    records = dv.Count,
                    result = retval,
                    totalpages = Int32.Parse((Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString()))
                };
            }
        }

    


        /// <summary>
        /// Joins every SA0188 value shared with the current user in ZPSCShare into a
        /// comma-separated string. For example, rows 5 and 9 give "5,9"; with no rows the result is
        /// empty.
        /// </summary>
        private string GetSA0188()
        {
            TDataAccess ta = new TDataAccess();
            string sql = "";
            string filter = "";

            sql = "select SA0188 from ZPSCShare where A0188=" + user.UserID.ToString();
            SqlDataReader sr = ta.ExecuteReader(sql);
            while (sr.Read())
            {
                filter = filter + sr["SA0188"].ToString() + ",";
            }
            sr.Close();
            ta.Close();

            // Removes the trailing comma added after the last value; an empty string is returned
            // unchanged.
            if (filter.Trim() != "")
                filter = filter.Substring(0, filter.Length - 1);
            return filter;

        }

        /// <summary>
        /// 根据工作地点，取得所有简历库中实际存储的工作地点的记录，用于过滤，返回的内容为工作地点值，非工作地点文本
        /// PS:这是考虑到BM_AB里的B0111，工作地点的BM0000，和简历库A0112地点工作地点是不一致的，所以需要调用这个
        /// </summary>
        /// <param name="strLocation"></param>
        /// <param name="strLocationText"></param>
        /// <returns></returns>
        private string GetAllChildCity(string strLocation, string strLocationText)
        {
            // The resulting OR chain matches the resume location text or any child name under the
            // given code. It has no outer parentheses, so it must be bracketed when combined with
            // other conditions using and.
            TDataAccess ta = new TDataAccess();
            string sql = "";
            string filter = "";
            // Null inputs become empty strings, and single quotes are doubled so the value stays
            // inside the SQL literal.
            filter = "ZPResumeInfo.A0112 like '%" + (strLocationText ?? "").Replace("'", "''") + "%' ";
            // Reads the names of the direct children of strLocation in BM_AB; isnull turns a null
            // name into an empty string.
            sql = "select isnull(MC0000,'') MC0000 from BM_AB where parentbm='" + (strLocation ?? "").Replace("'", "''") + "'";
            SqlDataReader sr = ta.ExecuteReader(sql);
            while (sr.Read())
            {
                // Blank child names are skipped, since like '%%' would match every resume. For
                // example, text X with children A and B gives A0112 like '%X%' or like '%A%' or
                // like '%B%'.
                if (sr["MC0000"].ToString().Trim() != "")
                {
                    filter = filter + " or ZPResumeInfo.A0112 like '%" + sr["MC0000"].ToString().Replace("'", "''") + "%' ";
                }
            }
            sr.Close();
            ta.Close();
            return filter;

        }
    }
}
