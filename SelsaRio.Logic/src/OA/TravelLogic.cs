/*
 * Builds paged lists of KeyTravel records for the current user, as anonymous objects with the
 * current page, the total row count, that page's models and the page count. GetList and
 * GetListMoreField run the same steps and differ only in the model they build from each row. Each
 * one assembles one SQL statement from a visibility scope, the clause from GetQuickFilter and an
 * ORDER BY picked from query.ordering. The result is passed back through the ref DataView, so
 * later page requests can reuse it without querying again. Paging then walks that view and
 * converts only the rows in the requested page through GlobalOA.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.OA;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Web;

using Newtonsoft.Json.Linq;
using log4net;
using System.Web.SessionState;
namespace SelsaRio.Logic.OA
{
    public partial class TravelLogic : BaseLogic
    {
        #region 出差

        /// <summary>
        /// 获取列表出差
        /// </summary>
        public object GetList(TravelQuery query, ref DataView dv)
        {

            // Holds only the models for the requested page, not every matching row.
            List<Travel> listmodel = new List<Travel>();
            TDataAccess da = new TDataAccess();
            string sql = "";
            // A page of 0 counts as the first page. The new value is written back into query, so
            // current_page in the result shows 1.
            if (query.page == 0)
            {
                query.page = 1;
            }

            // The query runs only when the caller has no view yet or asks for page 1. For later
            // pages the caller's cached view is reused, so a new filter or ordering takes effect
            // only on page 1 or when the caller passes null.
            if (dv == null || query.page == 1)
            {
                sql = "select * from KeyTravel where 1=1  ";
                // Unless the user id is -99, rows are limited to records created by this user or
                // by any A0188 in A01 that matches the filter from TWebUser.GetTableFilter.
                if (user.UserID != -99)
                    sql = sql + " and ( KeyTravel.CreUser=" + user.UserID.ToString() +
                    " or  (KeyTravel.CreUser in (select A0188 from A01 where " + Core.TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";

                string jslx = "";
                // The quick filter is wrapped in parentheses so its own ANDs stay grouped under
                // the scope condition above.
                jslx = GetQuickFilter(query);
                if (jslx.Trim() == "")
                {
                    jslx = "1=1";
                }
                sql = sql + " and (" + jslx + ") ";



                // The ordering key names a sort field, and a leading "-" means descending; for
                // example "-returntime" sorts by EndTime descending. The names here are matched
                // exactly as written.
                if (query.ordering != null && query.ordering == "-starttime")
                {
                    sql += " order by KeyTravel.BeginTime desc ";
                }
                else if (query.ordering != null && query.ordering == "starttime")
                {
                    sql += " order by KeyTravel.BeginTime ";
                }
                else if (query.ordering != null && query.ordering == "-traveltype")
                {
                    sql += " order by KeyTravel.Type desc   ";
                }
                else if (query.ordering != null && query.ordering == "traveltype")
                {
                    sql += " order by KeyTravel.Type ";
                }
                else if (query.ordering != null && query.ordering == "-users")
                {
                    sql += " order by KeyTravel.TRY desc ";
                }
                else if (query.ordering != null && query.ordering == "users")
                {
                    sql += " order by KeyTravel.TRY ";
                }
                else if (query.ordering != null && query.ordering == "-approver")
                {
                    sql += " order by KeyTravel.SPRY desc ";
                }
                else if (query.ordering != null && query.ordering == "approver")
                {
                    sql += " order by KeyTravel.SPRY ";
                }
                else if (query.ordering != null && query.ordering == "-team")
                {
                    sql += " order by KeyTravel.Dept_Content desc ";
                }
                else if (query.ordering != null && query.ordering == "team")
                {
                    sql += " order by KeyTravel.Dept_Content ";
                }
                else if (query.ordering != null && query.ordering == "-campany")
                {
                    sql += " order by KeyTravel.TargetCompany desc ";
                }
                else if (query.ordering != null && query.ordering == "campany")
                {
                    sql += " order by KeyTravel.TargetCompany ";
                }
                else if (query.ordering != null && query.ordering == "-address")
                {
                    sql += " order by KeyTravel.TargetAdd desc ";
                }
                else if (query.ordering != null && query.ordering == "address")
                {
                    sql += " order by KeyTravel.TargetAdd ";
                }
                else if (query.ordering != null && query.ordering == "-returntime")
                {
                    sql += " order by KeyTravel.EndTime desc ";
                }
                else if (query.ordering != null && query.ordering == "returntime")
                {
                    sql += " order by KeyTravel.EndTime ";
                }
                else if (query.ordering != null && query.ordering == "-reason")
                {
                    sql += " order by KeyTravel.Remark desc ";
                }
                else if (query.ordering != null && query.ordering == "reason")
                {
                    sql += " order by KeyTravel.Remark ";
                }
                else
                {
                    // A null or unrecognised ordering key falls back to the newest BeginTime
                    // first.
                    sql += " order by KeyTravel.BeginTime desc";
                }

                // Only the first table's default view is kept. Later pages read from this view, so
                // its row order is the order chosen above.
                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }
            int totalcount = dv.Count;

            // A page size of 0 becomes 10 and is written back into query. The pages calculation
            // below depends on this, because it divides by the page size.
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }

            int sbegin = 0;
            int send = 0;
            int j = 0;

            // Page bounds are 1-based and inclusive. With page 3 and a page size of 10, send is 30
            // and sbegin is 21, so rows 21 to 30 are returned.
            send = query.page * query.paginate_by;
            sbegin = send - query.paginate_by + 1;
            j = 0;

            bool isOwn = true;
            // isOwn stays true for user id -99; for any other user it takes the result of the
            // HaveRight check for this user. The same flag is passed to the conversion of every
            // row on the page.
            if (user.UserID != -99)
                isOwn = TWebUser.HaveRight("26011402", user.UserID);
            foreach (DataRowView dr in dv)
            {
                // j is the 1-based position of the row in the view. Rows before sbegin are
                // skipped, and the loop stops after send so rows beyond the page are never
                // visited.
                j = j + 1; if (j < sbegin)
                {
                    continue;
                }
                if (j > send)
                {
                    break;
                }


                // Each row on the page is turned into a Travel model by
                // GlobalOA.GetTravelByDataRowView.
                listmodel.Add(GlobalOA.GetTravelByDataRowView(dr, true, true, isOwn));

            }

            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            // count and pages come from the whole view, not just this page. For example, 25 rows
            // at 10 per page give Ceiling(2.5) = 3 pages, and an empty view gives 0 pages.
            object obj = new
            {
                current_page = @query.page,
                count = dv.Count,
                results = listmodel,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by)).ToString())
            };

            return obj;
        }

        /// <summary>
        /// 获取列表出差
        /// </summary>
        public object GetListMoreField(TravelQuery query, ref DataView dv)
        {

            // Runs the same steps as GetList, including the query, cache reuse, scope, ordering
            // and paging. The only difference is that it collects TravelMoreField models.
            List<TravelMoreField> listmodel = new List<TravelMoreField>();
            TDataAccess da = new TDataAccess();
            string sql = "";
            if (query.page == 0)
            {
                query.page = 1;
            }

            // Reuses the caller's cached view in the same way, so the view passed in must come
            // from this method's own earlier call to match these models.
            if (dv == null || query.page == 1)
            {
                sql = "select * from KeyTravel where 1=1  ";
                if (user.UserID != -99)
                    sql = sql + " and ( KeyTravel.CreUser=" + user.UserID.ToString() +
                    " or  (KeyTravel.CreUser in (select A0188 from A01 where " + Core.TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";

                string jslx = "";
                jslx = GetQuickFilter(query);
                if (jslx.Trim() == "")
                {
                    jslx = "1=1";
                }
                sql = sql + " and (" + jslx + ") ";



                if (query.ordering != null && query.ordering == "-starttime")
                {
                    sql += " order by KeyTravel.BeginTime desc ";
                }
                else if (query.ordering != null && query.ordering == "starttime")
                {
                    sql += " order by KeyTravel.BeginTime ";
                }
                else if (query.ordering != null && query.ordering == "-traveltype")
                {
                    sql += " order by KeyTravel.Type desc   ";
                }
                else if (query.ordering != null && query.ordering == "traveltype")
                {
                    sql += " order by KeyTravel.Type ";
                }
                else if (query.ordering != null && query.ordering == "-users")
                {
                    sql += " order by KeyTravel.TRY desc ";
                }
                else if (query.ordering != null && query.ordering == "users")
                {
                    sql += " order by KeyTravel.TRY ";
                }
                else if (query.ordering != null && query.ordering == "-approver")
                {
                    sql += " order by KeyTravel.SPRY desc ";
                }
                else if (query.ordering != null && query.ordering == "approver")
                {
                    sql += " order by KeyTravel.SPRY ";
                }
                else if (query.ordering != null && query.ordering == "-team")
                {
                    sql += " order by KeyTravel.Dept_Content desc ";
                }
                else if (query.ordering != null && query.ordering == "team")
                {
                    sql += " order by KeyTravel.Dept_Content ";
                }
                else if (query.ordering != null && query.ordering == "-campany")
                {
                    sql += " order by KeyTravel.TargetCompany desc ";
                }
                else if (query.ordering != null && query.ordering == "campany")
                {
                    sql += " order by KeyTravel.TargetCompany ";
                }
                else if (query.ordering != null && query.ordering == "-address")
                {
                    sql += " order by KeyTravel.TargetAdd desc ";
                }
                else if (query.ordering != null && query.ordering == "address")
                {
                    sql += " order by KeyTravel.TargetAdd ";
                }
                else if (query.ordering != null && query.ordering == "-returntime")
                {
                    sql += " order by KeyTravel.EndTime desc ";
                }
                else if (query.ordering != null && query.ordering == "returntime")
                {
                    sql += " order by KeyTravel.EndTime ";
                }
                else if (query.ordering != null && query.ordering == "-reason")
                {
                    sql += " order by KeyTravel.Remark desc ";
                }
                else if (query.ordering != null && query.ordering == "reason")
                {
                    sql += " order by KeyTravel.Remark ";
                }
                else
                {
                    sql += " order by KeyTravel.BeginTime desc";
                }

                dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            }
            int totalcount = dv.Count;

            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }

            int sbegin = 0;
            int send = 0;
            int j = 0;

            send = query.page * query.paginate_by;
            sbegin = send - query.paginate_by + 1;
            j = 0;

            bool isOwn = true;
            if (user.UserID != -99)
                isOwn = TWebUser.HaveRight("26011402", user.UserID);
            foreach (DataRowView dr in dv)
            {
                j = j + 1; if (j < sbegin)
                {
                    continue;
                }
                if (j > send)
                {
                    break;
                }


                // Uses GlobalOA.GetTravelByDataRowViewMoreField, with the same flags as GetList,
                // to build the extended model for each row.
                listmodel.Add(GlobalOA.GetTravelByDataRowViewMoreField(dr, true, true, isOwn));

            }

            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            object obj = new
            {
                current_page = @query.page,
                count = dv.Count,
                results = listmodel,
                pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by)).ToString())
            };

            return obj;
        }

        /// <summary>
        /// 获取查询范围语句
        /// </summary>
        private string GetQuickFilter(TravelQuery query)
        {

            // Each clause added below begins with " and ". The leading connector is removed at the
            // end so the callers can wrap the result in their own parentheses.
            string where = "";

            // A BeginTime window is always added, because the four branches cover every null
            // combination. With both bounds set, it runs from lastDate__gt to the end of the
            // lastDate__lt day. With only the lower bound, it runs to the end of today. With only
            // the upper bound, it starts one month before that day. With neither, it covers the
            // past month up to the end of today.
            if (query.lastDate__gt != null && query.lastDate__lt != null)
            {
                where += " and KeyTravel.BeginTime between '" + Convert.ToString(query.lastDate__gt).Replace("'", "''") + "' and '" + Convert.ToDateTime(query.lastDate__lt).ToString("yyyy-MM-dd 23:59:59") + "'";
            }
            else if (query.lastDate__gt != null)
            {
                where += " and KeyTravel.BeginTime between '" + Convert.ToString(query.lastDate__gt).Replace("'", "''") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'";
            }
            else if (query.lastDate__lt != null)
            {
                where += " and KeyTravel.BeginTime between '" + Convert.ToDateTime(query.lastDate__lt).AddMonths(-1).ToString("yyyy-MM-dd") + "' and '" + Convert.ToDateTime(query.lastDate__lt).ToString("yyyy-MM-dd 23:59:59") + "'";
            }
            else if (query.lastDate__gt == null && query.lastDate__lt == null)
            {
                where += " and KeyTravel.BeginTime between '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "'";
            }

            // Each known traveltype key maps to one fixed Type value stored in KeyTravel. An
            // unknown key adds no clause, so records of every type stay in the result.
            if (query.traveltype != null)
            {
                if (query.traveltype == "visit customer")
                {
                    where += " and KeyTravel.Type='拜访客户'";
                }
                else if (query.traveltype == "interview")
                {
                    where += " and KeyTravel.Type='面试人选'";
                }
                else if (query.traveltype == "charge")
                {
                    where += " and KeyTravel.Type='上门收款'";
                }
                else if (query.traveltype == "travel")
                {
                    where += " and KeyTravel.Type='异地出差'";
                }
                else if (query.traveltype == "training")
                {
                    where += " and KeyTravel.Type='外出培训'";
                }
                else if (query.traveltype == "meeting")
                {
                    where += " and KeyTravel.Type='外出参会'";
                }
                else if (query.traveltype == "corporate")
                {
                    where += " and KeyTravel.Type='工商税务'";
                }
                else if (query.traveltype == "purchase")
                {
                    where += " and KeyTravel.Type='办公采购'";
                }
                else if (query.traveltype == "other")
                {
                    where += " and KeyTravel.Type='其他'";
                }
            }
            // A team id of 0 means no team filter. Any other id is a prefix match on Dept_Code, so
            // records from all departments whose code starts with that id are included.
            if (query.team_id != 0)
            {

                where += " and KeyTravel.CreUser in (select A0188 from A01 where Dept_Code like '" + query.team_id + "%')";
            }
            // A user id of 0 means no user filter. Otherwise TA0188 must start with the id
            // followed by a comma; for example, 12 matches "12,..." but not "5,12,...".
            if (query.user_id != 0)
            {
                where += " and KeyTravel.TA0188 like '" + query.user_id + ",%'";
            }

            // The first four characters, a space plus "and", are removed, leaving the first
            // condition as the start of the clause.
            if (where.Trim() != "")
                where = where.Substring(4, where.Length - 4);

            return where;
        }
        #endregion

    }
}
