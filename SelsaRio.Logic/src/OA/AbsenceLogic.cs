/*
 * Builds one page of leave records from the KeyLeave table for the current user. GetList assembles
 * a SQL query from a row-visibility clause, the filter text that GetQuickFilter returns and a sort
 * chosen from query.ordering. It runs the query and keeps the result in the caller's DataView, so
 * later pages reuse those rows without querying again. It then walks the view, converts only the
 * requested page's rows through GlobalOA.GetLeaveByDataRowView, and returns the page number, total
 * count, rows and page count. SqlText doubles single quotes in string values placed inside SQL
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using SelsaRio.Entity.OA;
using LsDataAccess;
using Newtonsoft.Json;
using SelsaRio.Core;
namespace SelsaRio.Logic.OA
{
    public partial class AbsenceLogic : BaseLogic
    {
        /// <summary>
        /// dv is both input and output. A null view or page 1 forces a fresh query, while any other
        /// page reads the rows cached by an earlier call, so filters or ordering changed on a later
        /// page take effect only once page 1 is requested again. Zero page and paginate_by values
        /// are written back to the query as 1 and 10.
        /// </summary>
        public object GetList(AbsenceQuery query, ref DataView dv)
        {

            List<Absence> resLst = new List<Absence>();
            TDataAccess da = new TDataAccess();
            string strSql = "";


            //查询列表的功能定义
            if (query.page == 0)
            {
                query.page = 1;
            }
            if (dv == null || query.page == 1)
            {
                // The 1=1 condition lets every following clause start with " and " whichever
                // clauses are added.
                strSql = "select * from KeyLeave where 1=1  ";

                //将用户数据权限加入到查询条件中
                if (user.UserID != -99)
                {
                         // When the user ID is not -99, rows are limited to the user's own records
                         // or to A0188 values matched by the A01 filter from
                         // TWebUser.GetTableFilter. With -99, no row restriction is added.
                         strSql = strSql + " and ( KeyLeave.A0188=" + user.UserID.ToString() + " or  (KeyLeave.A0188 in (select A0188  from A01  where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                }

                //将界面的查询条件加入到查询语句中
                String quickfilter = "";
                quickfilter = GetQuickFilter(query);
                if (quickfilter.Trim() == "")
                {
                    // An empty filter becomes 1=1 so the " and (...)" clause appended next stays
                    // valid SQL.
                    quickfilter = "1=1";
                }
                strSql = strSql + " and (" + quickfilter + ") ";
                //查询列表的功能
                if (query.ordering != null && query.ordering == "startDate")
                {
                    // Each ordering value maps to one column, and a leading "-" means descending.
                    // costDate sorts by the whole-hour datediff between begin and end. A null or
                    // unknown value falls through to BeginTime ascending.
                    strSql = strSql + " order by KeyLeave.BeginTime ";
                }
                else if (query.ordering != null && query.ordering == "-startDate")
                {
                    strSql = strSql + " order by KeyLeave.BeginTime desc";
                }
                else if (query.ordering != null && query.ordering == "-users")
                {
                    strSql = strSql + " order by KeyLeave.A0188 desc  ";
                }
                else if (query.ordering != null && query.ordering == "users")
                {
                    strSql = strSql + " order by KeyLeave.A0188 ";
                }
                else if (query.ordering != null && query.ordering == "-type")
                {
                    strSql = strSql + " order by KeyLeave.Type desc ";
                }
                else if (query.ordering != null && query.ordering == "type")
                {
                    strSql = strSql + " order by KeyLeave.Type ";
                }
                else if (query.ordering != null && query.ordering == "-team")
                {
                    strSql = strSql + " order by KeyLeave.Dept_Content desc ";
                }
                else if (query.ordering != null && query.ordering == "team")
                {
                    strSql = strSql + " order by KeyLeave.Dept_Content ";
                }
                else if (query.ordering != null && query.ordering == "-costDate")
                {
                    strSql = strSql + " order by datediff(hour,KeyLeave.begintime,KeyLeave.endtime) desc ";
                }
                else if (query.ordering != null && query.ordering == "costDate")
                {
                    strSql = strSql + " order by datediff(hour,KeyLeave.begintime,KeyLeave.endtime)";
                }
                else if (query.ordering != null && query.ordering == "-status")
                {
                    strSql = strSql + " order by KeyLeave.SPStatus desc ";
                }
                else if (query.ordering != null && query.ordering == "status")
                {
                    strSql = strSql + " order by KeyLeave.SPStatus ";
                }
                else if (query.ordering != null && query.ordering == "-approver")
                {
                    strSql = strSql + " order by KeyLeave.SPRY desc ";
                }
                else if (query.ordering != null && query.ordering == "approver")
                {
                    strSql = strSql + " order by KeyLeave.SPRY ";
                }
                else if (query.ordering != null && query.ordering == "-reason")
                {
                    strSql = strSql + " order by KeyLeave.Remark desc ";
                }
                else if (query.ordering != null && query.ordering == "reason")
                {
                    strSql = strSql + " order by KeyLeave.Remark ";
                }
                else
                {
                    strSql = strSql + " order by KeyLeave.BeginTime";
                }

                // The view assigned back to dv is what calls for later pages iterate.
                dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            int iRowCount = dv.Count;
            int iStartRow = 0;
            //分页功能
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            iStartRow = 0;
            int iEndRow = 0;
            int iCurRow = 0;
            // Rows are numbered from 1. With page 3 and paginate_by 10, iEndRow is 30 and
            // iStartRow is 21, so rows 21 through 30 are kept. A page past the end yields an empty
            // list.
            iEndRow = query.page * query.paginate_by;
            iStartRow = iEndRow - query.paginate_by + 1;
            //权限细化，细化到此页面的打开权限
            bool bflag = true;


            if (user.UserID != -99)
            {
                // The result of the right check for code 26011602 is passed as the last argument
                // of GetLeaveByDataRowView for every row on the page. For user ID -99 it stays
                // true.
                bflag = TWebUser.HaveRight("26011602", user.UserID);
                
            }
            SelsaRio.Entity.OA.Absence tmpabsence;
            iCurRow = 0;
            // The loop counts rows from the top, skips those before iStartRow and stops at the
            // first row past iEndRow.
            foreach (DataRowView tmprow in dv)
            {
                iCurRow++;
                if (iCurRow < iStartRow)
                {
                    continue;
                }
                if (iCurRow > iEndRow)
                {
                    break;
                }

                tmpabsence = GlobalOA.GetLeaveByDataRowView(tmprow, true,true,bflag );
                

                resLst.Add(tmpabsence);
            }

            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }

            // count is the size of the whole view, not of the page. max_page_num rounds up: 25
            // rows at 10 per page give ceiling(2.5) = 3, and zero rows give 0.
            var jsonData = new
            {
                already_read = query.page,
                count = dv.Count,
                employees = resLst,
                max_page_num = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by)).ToString())


            };
            return jsonData;
        }

        /// <summary>
        /// Each condition is appended with a leading " and ", which is cut off at the end so
        /// GetList can wrap the result in parentheses. The four date branches cover every
        /// combination of the two bounds, so the result is never empty.
        /// </summary>
        private string GetQuickFilter(SelsaRio.Entity.OA.AbsenceQuery query)
        {
            string strSql = "";
            //fitler_begintime
            if (query.lastDate__gt != null && query.lastDate__lt != null)
            {
                // With both bounds set, BeginTime runs from the start of the lastDate__gt day to
                // the last second of the lastDate__lt day.
                strSql = strSql + " and KeyLeave.BeginTime between '" + SqlText(query.lastDate__gt) + " 00:00:00' and '" + SqlText(query.lastDate__lt) + " 23:59:59'";
            }
            else if (query.lastDate__gt != null)
            {
                // With only a lower bound, the range ends at the last second of today on the
                // server clock.
                strSql = strSql + " and KeyLeave.BeginTime between '" + SqlText(query.lastDate__gt) + " 00:00:00' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'";
            }
            else if (query.lastDate__lt != null)
            {
                // With only an upper bound, the range starts at the end of the day one month
                // before lastDate__lt and stops at the start of lastDate__lt. Convert.ToDateTime
                // throws if that text does not parse as a date.
                strSql = strSql + " and KeyLeave.BeginTime between '" + Convert.ToDateTime(query.lastDate__lt).AddMonths(-1).ToString("yyyy-MM-dd 23:59:59") + "' and '" + SqlText(query.lastDate__lt) + " 00:00:00'";
            }
            else if (query.lastDate__gt == null && query.lastDate__lt == null)
            {
                // With no bounds, the range defaults to the month ending today, starting at the
                // end of the same day one month ago.
                strSql = strSql + " and KeyLeave.BeginTime between '" + System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'";
            }


            //fitler_type
            if (query.absencetype != null)
            {
                // Type and status values go through GlobalOA.FormatLeaveTypeVToT and
                // FormatLeaveSPStatusVToT before being compared with the stored column.
                strSql = strSql + " and KeyLeave.Type='" + SqlText(GlobalOA.FormatLeaveTypeVToT(query.absencetype)) + "'";
            }
            //filter_status
            if (query.status != null)
            {
                strSql = strSql + " and KeyLeave.SPStatus='" + SqlText(GlobalOA.FormatLeaveSPStatusVToT(query.status)) + "'";
            }
            //fitler_team
            if (query.team_id != 0)
            {
                // team_id is matched as a prefix of Dept_Code, so it also selects every department
                // code that begins with those digits. Zero adds no team filter.
                strSql = strSql + " and KeyLeave.A0188 in (select A0188 from A01 where Dept_Code like '" + query.team_id + "%')";
            }
            //fitler_costdate
            if (query.costDate != null)
            {
                // costDate caps the datediff between begintime and endtime, counted in hours, days
                // or months depending on the value. An unrecognised value adds no condition.
                if (query.costDate == "3hours")
                {
                    strSql += " and datediff(hour,begintime,endtime)<=3";
                }
                else if (query.costDate == "5hours")
                {
                    strSql += " and datediff(hour,begintime,endtime)<=5";
                }
                else if (query.costDate == "1day")
                {
                    strSql += " and datediff(hour,begintime,endtime)<=21";
                }
                else if (query.costDate == "2day")
                {
                    strSql += " and datediff(hour,begintime,endtime)<=48";
                }
                else if (query.costDate == "3day")
                {
                    strSql += " and datediff(hour,begintime,endtime)<=72";
                }
                else if (query.costDate == "1week")
                {
                    strSql += " and datediff(day,begintime,endtime)<=5";
                }
                else if (query.costDate == "2week")
                {
                    strSql += " and datediff(day,begintime,endtime)<=14";
                }
                else if (query.costDate == "1month")
                {
                    strSql += " and datediff(month,begintime,endtime)<=1";
                }
                else if (query.costDate == "3month")
                {
                    strSql += " and datediff(month,begintime,endtime)<=3";
                }
                else if (query.costDate == "5month")
                {
                    strSql += " and datediff(month,begintime,endtime)<=5";
                }

            }
            //filter_userid
            if (query.user_id != 0 )
            {
                // A user_id of zero adds no single-user filter.
                strSql = strSql + " and KeyLeave.A0188=" + query.user_id.ToString();
            }
            


            if (strSql.Trim() != "")
            {
                // Removing four characters strips " and" from the first condition, so " and
                // KeyLeave.Type=..." becomes " KeyLeave.Type=...".
                strSql = strSql.Substring(4, strSql.Length - 4);
            }
            return strSql;
        }

        private static string SqlText(string value)
        {
            // Doubling each single quote keeps a value as one SQL string literal: it's becomes
            // it''s. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
