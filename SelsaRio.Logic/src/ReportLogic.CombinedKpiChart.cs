/*
 * Builds monthly count series for a chart over a month range, one series each for recommendation,
 * interview and offer records, as chosen by data.type2. Each chosen block first fills empty month
 * columns from the record date with an update. It then counts rows per month for the first id in
 * data.ids and appends the rows as one list to data1. The blocks run in a fixed order, so data1
 * holds at most three lists, each tagged with its own A0188 number. data1 and its count are
 * returned wrapped in bv.
 */
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;
using BelteRix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace SelsaRio.Logic
{
    public partial class ReportLogic:BaseLogic
    {
        public object KPIRecommendInterviewLYTu(dynamic data)
        {
            TDataAccess da = new TDataAccess();
            string sql="";

            List<object> data1 = new List<object>();
            // The default range covers twelve months inclusive: from the month after the current
            // one a year ago through the current month. The yyyyMM strings have a fixed width, so
            // the BETWEEN filters below compare them correctly as text.
            string YM1 = DateTime.Now.AddYears(-1).AddMonths(1).ToString("yyyyMM");
            string YM2 = DateTime.Now.ToString("yyyyMM");
            if (data.startDate != null && data.endDate != null)
            {
                // A date that fails to parse leaves the remaining value at its default. If
                // startDate parses but endDate does not, only YM1 changes.
                try
                {
                    YM1 = Convert.ToDateTime(data.startDate.ToString()).ToString("yyyyMM");
                    YM2 = Convert.ToDateTime(data.endDate.ToString()).ToString("yyyyMM");
                }
                catch (Exception)
                {
                }
            }
            string type = "person";
            // A missing or empty type means "person", which limits counts to the id's own records.
            if (data.type != null && data.type != "")
           {
               type = data.type;
           }
           string type2 = "all";
           // A missing or empty type2 means "all", so all three series are built.
           if (data.type2 != null && data.type2 != "")
           {
               type2 = data.type2;
           }
            if (type2 == "all" || type2 == "cvsent")
            {
                // Before the count, this fills YearMonth only where rdate exists and YearMonth is
                // still null, so the grouping below can see those rows.
                sql = "update KeyPR_Recommend set YearMonth= cast(DATENAME ( year , rdate ) as varchar)+cast(DATENAME ( month , rdate ) as varchar) where rdate is not null and YearMonth is null";
                da.ExecuteNonQuery(sql);

                // The break at the end of this loop means only the first id is counted. If
                // data.ids is empty, no list is added for this series and data1.Count is lower.
                foreach (int a0188 in data.ids)
                {
                    List<KPIRecoend> data4 = new List<KPIRecoend>();
                    GlobalView.GetChineseA0101byA0188(a0188.ToString());
                    // Clause rules: "person" matches only this id. For other types, -99 keeps the
                    // 1=1 clause, so there is no owner restriction. Any other id matches itself
                    // plus every A01 row that passes the current user's table filter.
                    string a = " (1=1) ";
                    if (type == "person")
                    {
                        a = " (RA0188=" + a0188.ToString() + ") ";
                    }
                    else if (a0188 != -99)
                    {
                        a = " (RA0188=" + a0188.ToString() + " or RA0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    sql = "select YearMonth,count(1) cnt from  KeyPR_Recommend where YearMonth is not null and YearMonth between '" + YM1 + "' and '" + YM2 + "' and " + a + " group by YearMonth order by YearMonth";
                    var reader = da.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend item2 = new KPIRecoend();
                        item2.YM = reader["YearMonth"].ToString();
                        // cnt comes from count(1), so it is a whole number and int.Parse accepts
                        // it.
                        item2.Cnt = int.Parse(reader["cnt"].ToString());
                        // 90, 91 and 92 tag the recommendation, interview and offer series, so a
                        // caller can tell the lists apart whichever of them are present.
                        item2.A0188 = 90;
                        item2.A0101 = "推荐";
                        data4.Add(item2);
                    }
                    reader.Close();
                    da.Close();
                    // Each series is added as a single list, even when it has no rows. Months
                    // without records are absent rather than zero.
                    data1.Add(data4);
                    break;
                }
            }
            if (type2 == "all" || type2 == "interview")
            {
                // Only interviews with Check3 equal to 1 get YearMonth3 filled here, so unchecked
                // interviews are left out of the count.
                sql = "update KeyInterviewNew set YearMonth3= cast(DATENAME ( year , IVDate3 ) as varchar)+cast(DATENAME ( month , IVDate3 ) as varchar) where IVDate3 is not null and YearMonth3 is null and isnull(Check3,0)=1";
                da.ExecuteNonQuery(sql);

                foreach (int a0188 in data.ids)
                {
                    List<KPIRecoend> data4 = new List<KPIRecoend>();
                    GlobalView.GetChineseA0101byA0188(a0188.ToString());
                    string a = " (1=1) ";
                    if (type == "person")
                    {
                        // Interview rows are matched on CreUser3 instead of RA0188. The -99 and
                        // filter rules are the same as for the recommendation series.
                        a = " (CreUser3=" + a0188.ToString() + ") ";
                    }
                    else if (a0188 != -99)
                    {
                        a = " (CreUser3=" + a0188.ToString() + " or CreUser3 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    sql = "select YearMonth3,count(1) cnt from  KeyInterviewNew where YearMonth3 is not null and YearMonth3 between '" + YM1 + "' and '" + YM2 + "' and " + a + " group by YearMonth3 order by YearMonth3";
                    var reader = da.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend item2 = new KPIRecoend();
                        item2.YM = reader["YearMonth3"].ToString();
                        item2.Cnt = int.Parse(reader["cnt"].ToString());
                        item2.A0188 = 91;
                        item2.A0101 = "企业初试";
                        data4.Add(item2);
                    }
                    reader.Close();
                    da.Close();
                    data1.Add(data4);
                    break;
                }
            }
            if (type2 == "all" || type2 == "offer")
            {
                // Offer rows get their month from LYDate and are matched on LastUser below.
                sql = "update keyproject_ly set YearMonth= cast(DATENAME ( year , LYDate ) as varchar)+cast(DATENAME ( month , LYDate ) as varchar) where LYDate is not null and YearMonth is null";
                da.ExecuteNonQuery(sql);

                foreach (int a0188 in data.ids)
                {
                    List<KPIRecoend> data4 = new List<KPIRecoend>();
                    GlobalView.GetChineseA0101byA0188(a0188.ToString());
                    string a = " (1=1) ";
                    if (type == "person")
                    {
                        a = " (LastUser=" + a0188.ToString() + ") ";
                    }
                    else if (a0188 != -99)
                    {
                        a = " (LastUser=" + a0188.ToString() + " or LastUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    sql = "select YearMonth,count(1) cnt from  keyproject_ly where YearMonth is not null and YearMonth between '" + YM1 + "' and '" + YM2 + "' and " + a + " group by YearMonth order by YearMonth";
                    var reader = da.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend item2 = new KPIRecoend();
                        item2.YM = reader["YearMonth"].ToString();
                        item2.Cnt = int.Parse(reader["cnt"].ToString());
                        item2.A0188 = 92;
                        item2.A0101 = "Offer";
                        data4.Add(item2);
                    }
                    reader.Close();
                    da.Close();
                    data1.Add(data4);
                    break;
                }
            }
            // The arguments are 1, the number of series lists, and the lists themselves. With
            // type2 "offer" and a non-empty ids, the count is 1.
            bv<int, int, List<object>> data3 = new bv<int, int, List<object>>(1, data1.Count, data1);
            return data3;
        }

    }
}
