/*
 * Builds a chart from a report query by picking one SQL statement by the query's table type,
 * running it, and turning each result row into its own series holding a single point. Every point
 * shares one x value, the millisecond timestamp of the start date, which is also the only entry in
 * the tick list. The label for each series comes from a lookup chosen by the same table type, so
 * both if/else chains must agree on which column holds the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using SelsaRio.Entity.Query;
using System.Data;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// 通过报表查询参数获取动态图表
        /// </summary>
        /// <param name="query">报表查询参数</param>
        /// <returns>返回图表</returns>
        public Chart GetChart(ReportQuery query)
        {
            Chart chart = new Chart();
            TDataAccess da = new TDataAccess();
            string sqlstr = "";
            

            // Convert.ToDateTime throws a FormatException when the text cannot be parsed as a
            // date.
            DateTime start = Convert.ToDateTime(query.start);
            DateTime end = Convert.ToDateTime(query.end);
            List<long> ticks = new List<long>();
            // This one value is used as x for every point, so all series line up on a single tick.
            long tick1 =  GlobalView.MilliTimeStamp(start);
            ticks.Add(tick1);


            if (query.table_type == "Completeindex")
            {
                // Restricts rows to the start date's year and to A0188 values found in A01 rows
                // that pass the current user's table filter.
                sqlstr = "select " + GetFileList(query) + " from KeyKPIMoney where YearID="+start.Year+" and A0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")";
            }
            else if (query.table_type == "resumecitytj")
            {
                // Adding a time, parsing and reformatting widens the range to whole days, from
                // 00:00:00 on the start day to 23:59:59 on the end day, so Between includes both
                // ends.
                string str1 =Convert.ToDateTime(query.start+ " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                string str2 =Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                // Keeps only non-empty values of at most three characters and counts rows per
                // value as f1, largest first.
                sqlstr = "select isnull(A0112,'') A0112,count(1) f1 from zpresumeinfo where RDate Between '" + str1 + "' and '" + str2 + "' and A0112 is not null and A0112<>'' and len(A0112)<=3   group by A0112 order by f1 desc";
            }
            else if (query.table_type == "resumeeducationtj")
            {
                string str1 = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                string str2 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                sqlstr = "select isnull(A0124,'') A0124,count(1) f1 from zpresumeinfo where RDate Between '" + str1 + "' and '" + str2 + "' and A0124 is not null and A0124<>'' and len(A0124)<=3 ";
                sqlstr += " group by A0124 order by f1 desc";
            }
            else if (query.table_type == "resumeindustrytj")
            {
                string str1 = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                string str2 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                // Unlike the city and education branches, there is no length limit on the grouped
                // value here.
                sqlstr = "select isnull(a02031,'') a02031,count(1) f1 from zpresumeinfo where RDate Between '" + str1 + "' and '" + str2 + "' and a02031 is not null and a02031<>'' ";
                sqlstr += " group by a02031 order by f1 desc";
            }
            else if (query.table_type == "resumefunctiontj")
            {
                string str1 = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
                string str2 = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");
                sqlstr = "select isnull(a0204bm,'') a0204bm,count(1) f1 from zpresumeinfo where RDate Between '" + str1 + "' and '" + str2 + "' and a0204bm is not null and a0204bm<>'' ";
                sqlstr += " group by a0204bm order by f1 desc";
            }
            else
            {
                // Any other table type reads the table GetTableName returns for it, limited to
                // rows created by the current user.
                sqlstr = "select "+ GetFileList(query) + " from " + GetTableName(query.table_type) + " where CreUser="+ user.UserID + " order by f1 desc";
            }

            DataView dv = da.ExecuteWithQuery(sqlstr).Tables[0].DefaultView;
            foreach (DataRowView drv in dv)
            {
                // A new list per row gives each series exactly one point, with y taken from that
                // row's F1 count.
                List<Chart_data_item> cdata = new List<Chart_data_item>();
                Chart_data_item items = new Chart_data_item();
                // int.Parse throws if F1 is null, since its text is then empty, or if it exceeds
                // the int range.
                items.y = int.Parse(drv["F1"].ToString());
                items.x = tick1;
                cdata.Add(items);
                if (query.table_type == "CustomerTJ")
                {
                    chart.data.Add(new Chart_data() { key =GlobalCompany.GetCNameByID(drv["A0188"].ToString()), values = cdata });
                }
                else if (query.table_type == "resumecitytj")
                {
                    chart.data.Add(new Chart_data() { key =drv["A0112"].ToString(), values = cdata });
                }
                else if (query.table_type == "resumeeducationtj")
                {
                    chart.data.Add(new Chart_data() { key =drv["A0124"].ToString(), values = cdata });
                }
                else if (query.table_type == "resumeindustrytj")
                {
                    // Industry and function codes are turned into display names through GlobalView
                    // lookups.
                    chart.data.Add(new Chart_data() { key =GlobalView. GetGlobalIndustryMC(drv["a02031"].ToString()), values = cdata });
                }
                else if (query.table_type == "resumefunctiontj")
                {
                    chart.data.Add(new Chart_data() { key =GlobalView. GetGlobalFunctionIntMC(drv["a0204bm"].ToString()), values = cdata });
                }
                
                else
                {
                    // Completeindex and every other unlisted type land here, so their column list
                    // must include A0188.
                    chart.data.Add(new Chart_data() { key = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString()), values = cdata });
                }
            }
            // The tick list always holds just the single start timestamp.
            chart.ticks = ticks;
            

            return chart;
        }
    }
}
