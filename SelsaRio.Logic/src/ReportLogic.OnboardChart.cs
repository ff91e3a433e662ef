/*
 * Counts onboardings per year-month for a set of departments or people and returns one list of
 * month counts per requested id. KPIOnboardTu first back-fills the YearMonthOnboard column from
 * WorkDate2, then settles a month range, then runs one grouped query per id and adds each result
 * to the outer list in the order the ids arrive.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// data must carry ids and may carry type2, startDate and endDate; type2 equal to "team"
        /// treats ids as department codes, and any other value treats them as user ids.
        /// </summary>
        public object KPIOnboardTu(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // Only rows that have a WorkDate2 and no YearMonthOnboard yet are filled, so the
            // update runs on every call but leaves values already set alone.
            strSQL = "update keyproject_ly set YearMonthOnboard= cast(DATENAME ( year , WorkDate2 ) as varchar)+cast(DATENAME ( month , WorkDate2 ) as varchar) where WorkDate2 is not null and YearMonthOnboard is null";

            da.ExecuteNonQuery(strSQL);
            string startMonth, endMonth;

            //时间段查询 为null时则默认查最近12个月的
            startMonth = Convert.ToDateTime(DateTime.Now.AddYears(-1).AddMonths(1)).ToString("yyyyMM");
            // The default window spans twelve months inclusive: on a date in March 2024,
            // startMonth is 202304 and endMonth is 202403.
            endMonth = Convert.ToDateTime(DateTime.Now).ToString("yyyyMM");
            //按指定时间段查询
            if (data.startDate != null && data.endDate != null)
            {
                // A conversion error is swallowed and whatever was set so far stays, so a bad
                // endDate still keeps a converted startMonth.
                try
                {
                    startMonth = Convert.ToDateTime(data.startDate.ToString()).ToString("yyyyMM");
                    endMonth = Convert.ToDateTime(data.endDate.ToString()).ToString("yyyyMM");
                }
                catch (Exception)
                {
                }
            }
            List<object> lst = new List<object>();
            //判断是个人还是团队
            if (data.type2 == "team")
            {
                foreach (int item in data.ids)
                {
                    List<KPIRecoend> lstR = new List<KPIRecoend>();
                    var name = GlobalView.GetB01ContentByDeptCode(item.ToString());
                    // The trailing wildcard matches every employee whose Dept_Code starts with the
                    // given code, so sub-departments are counted under their parent.
                    strSQL = "select YearMonthOnboard,count(1) cnt from  keyproject_ly inner join A01 on keyproject_ly.LastUser=A01.A0188 where YearMonthOnboard is not null and YearMonthOnboard between '" + startMonth + "' and '" + endMonth + "' and A01.Dept_Code like '"+item.ToString()+ @"%' group by YearMonthOnboard order by YearMonthOnboard";
                    var r = da.ExecuteReader(strSQL);
                    while (r.Read())
                    {
                        KPIRecoend tempR = new KPIRecoend();
                        tempR.YM = r["YearMonthOnboard"].ToString();
                        tempR.Cnt = int.Parse(r["cnt"].ToString());
                        // For teams, A0188 holds the department code and A0101 holds the
                        // department name.
                        tempR.A0188 = item;
                        tempR.A0101 = name;
                        lstR.Add(tempR);
                    }
                    r.Close();
                    da.Close();
                    // Months with no onboardings return no row, so a list can be shorter than the
                    // window or empty.
                    lst.Add(lstR);
                }
            }
            else
            {
                //查找数据并返回
                foreach (int ids in data.ids)//角色ID集合
                {
                    List<KPIRecoend> lstR = new List<KPIRecoend>();
                    var name = GlobalView.GetChineseA0101byA0188(ids.ToString());
                    // Here each onboarding is credited to the user stored in LastUser.
                    strSQL = "select YearMonthOnboard,count(1) cnt from  keyproject_ly where YearMonthOnboard is not null and YearMonthOnboard between '" + startMonth + "' and '" + endMonth + "' and LastUser=" + ids.ToString() + " group by YearMonthOnboard order by YearMonthOnboard";
                    var r = da.ExecuteReader(strSQL);
                    while (r.Read())
                    {
                        KPIRecoend tempR = new KPIRecoend();
                        tempR.YM = r["YearMonthOnboard"].ToString();
                        tempR.Cnt = int.Parse(r["cnt"].ToString());
                        tempR.A0188 = ids;
                        tempR.A0101 = name;
                        lstR.Add(tempR);
                    }
                    r.Close();
                    da.Close();
                    lst.Add(lstR);
                }
            }
            // bv receives 1, the number of per-id lists and the lists themselves.
            bv<int, int, List<Object>> returns = new bv<int, int, List<Object>>(1, lst.Count, lst);

            return returns;
        }
    }
}
