/*
 * Counts recommendation rows per year-month for a set of ids and returns them as chart series.
 * Before counting, it fills in missing YearMonth values from rdate with one update statement. It
 * picks a month range, then runs one grouped count query per id, joined through A01 department
 * codes in team mode and matched on RA0188 otherwise. Each id's rows become one list of
 * KPIRecoend, labelled with a department text or a person name. The lists are collected in the
 * order of data.ids.
 */
namespace SelsaRio.Logic
{
    using SelsaRio.Core;
    using SelsaRio.Entity.Basic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;

    public partial class ReportLogic:BaseLogic
    {
        /// <summary>
        /// Reads data.startDate, data.endDate, data.type2 and data.ids. Months with no matching
        /// rows are left out of a series rather than given a zero count.
        /// </summary>
        public object KPIRecommendTu(dynamic data)
        {
            LsDataAccess.TDataAccess db = new LsDataAccess.TDataAccess();
            string sql = "";

            sql = "update KeyPR_Recommend set YearMonth= cast(DATENAME ( year , rdate ) as varchar)+cast(DATENAME ( month , rdate ) as varchar) where rdate is not null and YearMonth is null";
            db.ExecuteNonQuery(sql);

            string startYM, endYM;
            // The default range covers twelve months ending with the current one. For example, if
            // run in June, startYM is July of the previous year and endYM is June of this year.
            DateTime sDate = DateTime.Now.AddYears(-1);
            DateTime eDate = sDate.AddMonths(1);
            startYM = eDate.ToString("yyyyMM");
            DateTime nDate = DateTime.Now;
            endYM = nDate.ToString("yyyyMM");        //本月
            // Both dates must be non-null to override the defaults. If startDate parses but
            // endDate throws, startYM keeps the new value and endYM stays the current month.
            if (data.startDate != null && data.endDate != null)
            {
                try
                {
                    startYM = Convert.ToDateTime(data.startDate.ToString()).ToString("yyyyMM");
                    endYM = Convert.ToDateTime(data.endDate.ToString()).ToString("yyyyMM");
                }
                catch (Exception)
                {
                }
            }

            List<object> returnList = new List<object>();
            // In team mode each id is used as a department code prefix with LIKE, so it matches
            // that code and every code that begins with it.
            if (data.type2 == "team")
            {
                foreach (var id in data.ids)
                {
                    int A0188 = (int)id;
                    List<KPIRecoend> list = new List<KPIRecoend>();
                    string dept = GlobalView.GetB01ContentByDeptCode(A0188.ToString());
                    sql = "select YearMonth,count(1) cnt from  KeyPR_Recommend inner join A01 on KeyPR_Recommend.RA0188=A01.A0188  where YearMonth is not null and YearMonth between '" + startYM + "' and '" + endYM + "' " +
                          "and A01.Dept_Code like '" + A0188.ToString() + "%' group by YearMonth order by YearMonth";
                    var reader = db.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend kpi = new KPIRecoend();
                        kpi.YM = reader["YearMonth"].ToString();
                        kpi.Cnt = int.Parse(reader["cnt"].ToString());
                        kpi.A0188 = A0188;
                        kpi.A0101 = dept;
                        list.Add(kpi);
                    }
                    reader.Close();
                    // The connection is closed after each id and reused by the next query.
                    db.Close();
                    returnList.Add(list);
                }
            }
            else
            {
                foreach (var id in data.ids)
                {
                    // Each element of data.ids must convert to int, or the cast throws.
                    int A0188 = (int)id;
                    List<KPIRecoend> list = new List<KPIRecoend>();
                    string name = GlobalView.GetChineseA0101byA0188(A0188.ToString());
                    sql = "select YearMonth,count(1) cnt from  KeyPR_Recommend where YearMonth is not null and YearMonth between '" + startYM + "' and '" + endYM + "' " +
                          "and RA0188=" + A0188.ToString() + " group by YearMonth order by YearMonth";
                    var reader = db.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend kpi = new KPIRecoend();
                        kpi.YM = reader["YearMonth"].ToString();
                        kpi.Cnt = int.Parse(reader["cnt"].ToString());
                        kpi.A0188 = A0188;
                        kpi.A0101 = name;
                        list.Add(kpi);
                    }
                    reader.Close();
                    db.Close();
                    returnList.Add(list);
                }
            }

            // Wraps 1, the number of series (one per id) and the series lists.
            var p = new bv<int, int, List<object>>(1, returnList.Count, returnList);
            return p;
        }

    }

}
