/*
 * Counts key interviews per month, either per department code or per creator id. Before counting,
 * it fills YearMonth3 from IVDate3 on checked rows where it is still empty. The month range
 * defaults to the last twelve months, and a supplied startDate and endDate pair overrides it. Each
 * id runs its own grouped query on the shared data access object, which is closed before the next
 * id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        public object KPIFirstInterviewTu(dynamic data)
        {
            var dataAccess = new TDataAccess();

            // The update must run before the SELECTs, which skip rows whose YearMonth3 is null.
            var sql = "";
            sql = string.Format(@"update KeyInterviewNew set YearMonth3= cast(DATENAME ( year , IVDate3 ) as varchar)+cast(DATENAME ( month , IVDate3 ) as varchar) where IVDate3 is not null and YearMonth3 is null and isnull(Check3,0)=1");
            dataAccess.ExecuteNonQuery(sql);

            // If now is month M of year Y, start is month M+1 of year Y-1, so the range from start
            // to the current month covers twelve months inclusive.
            var startMonth = DateTime.Now.AddYears(-1).AddMonths(1).ToString("yyyyMM");
            var endMonth = DateTime.Now.ToString("yyyyMM");

            if (data.startDate != null && data.endDate != null)
            {
                // If endDate fails to convert after startDate succeeds, startMonth is overridden
                // while endMonth keeps its default.
                try
                {
                    startMonth = Convert.ToDateTime(data.startDate).ToString("yyyyMM");
                    endMonth = Convert.ToDateTime(data.endDate).ToString("yyyyMM");
                }
                catch (Exception e)
                {
                }
            }

            var recoendBacks = new List<object>();
            // In team mode each id is a department code, and the query counts interviews by all
            // users whose Dept_Code starts with it.
            if (data.type2 == "team")
            {
                foreach (int id in data.ids)
                {
                    var recoend = new List<KPIRecoend>();
                    var chineseA0101 = GlobalView.GetB01ContentByDeptCode(id.ToString());

                    // The prefix match means id 12 also matches codes such as 120 or 1234.
                    sql = string.Format(@"select YearMonth3,count(1) cnt from  KeyInterviewNew inner join A01 on KeyInterviewNew.CreUser3=A01.A0188 where YearMonth3 is not null and YearMonth3 between '{0}' and '{1}' and A01.Dept_Code like '{2}%' group by YearMonth3 order by YearMonth3", startMonth, endMonth, id.ToString());

                    var dr = dataAccess.ExecuteReader(sql);
                    while (dr.Read())
                    {
                        var kpi = new KPIRecoend();
                        kpi.YM = dr["YearMonth3"].ToString();
                        kpi.Cnt = int.Parse(dr["cnt"].ToString());
                        kpi.A0188 = id;
                        kpi.A0101 = chineseA0101;

                        recoend.Add(kpi);
                    }
                    dr.Close();
                    dataAccess.Close();

                    recoendBacks.Add(recoend);
                }
            }
            else
            {
                // Otherwise each id is compared directly with the creator column CreUser3.
                foreach (int ids in data.ids)
                {
                    var recoend = new List<KPIRecoend>();
                    var chineseA0101 = GlobalView.GetChineseA0101byA0188(ids.ToString());

                    sql = string.Format(@"select YearMonth3,count(1) cnt from  KeyInterviewNew where YearMonth3 is not null and YearMonth3 between '{0}' and '{1}' and CreUser3={2} group by YearMonth3 order by YearMonth3", startMonth, endMonth, ids.ToString());

                    var dr = dataAccess.ExecuteReader(sql);
                    while (dr.Read())
                    {
                        var kpi = new KPIRecoend();
                        kpi.YM = dr["YearMonth3"].ToString();
                        kpi.Cnt = int.Parse(dr["cnt"].ToString());
                        kpi.A0188 = ids;
                        kpi.A0101 = chineseA0101;

                        recoend.Add(kpi);
                    }
                    dr.Close();
                    dataAccess.Close();

                    recoendBacks.Add(recoend);
                }
            }

            // The result holds one list per requested id, and a list stays empty when the id has
            // no rows in range.
            return new bv<int, int, List<object>>(1, recoendBacks.Count, recoendBacks);
        }
    }
}
