/*
 * Counts résumés per year-month for each requested id, either by the creating user or by every
 * user in a department-code subtree, and wraps the lists in one result object. Before counting, it
 * fills the ZPResumeInfo YearMonth column from A0117 on rows where it is still null, so new rows
 * join the grouping. The same data-access object is reused for each id and closed after each
 * reader.
 */
using System.Linq;
using SelsaRio.Core;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using Newtonsoft.Json;
using SelsaRio.UI.Model;
 

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Expects data.ids to be enumerable as ints; data.type2 chooses department or per-user
        /// counting, and optional startDate/endDate override the month range.
        /// </summary>
        public object KPINewCVTu(dynamic data)
        {
            LsDataAccess.TDataAccess dataAccess = new LsDataAccess.TDataAccess();
            string sql = "";
            // Only rows whose YearMonth is null and whose A0117 is non-empty are updated, so
            // earlier values are never rewritten.
            sql = "update ZPResumeInfo set YearMonth= cast(DATENAME ( year , A0117 ) as varchar)+cast(DATENAME ( month , A0117 ) as varchar) where A0117 is not null and A0117<>'' and  YearMonth is null ";
            dataAccess.ExecuteNonQuery(sql);

           
            string sDate;
            string eDate;
            List<object> source = new List<object>();
            DateTime today = DateTime.Now;
            DateTime one_y_ago = today.AddYears(-1);
            // The default range is twelve months inclusive: if today is March 2024, one year back
            // is March 2023, plus one month gives sDate 202304, and eDate is 202403.
            DateTime one_month_ago = one_y_ago.AddMonths(1);
            sDate = one_month_ago.ToString("yyyyMM");
            eDate = DateTime.Now.ToString("yyyyMM");
            if (data.startDate != null && data.endDate != null)
            {
                // If either date fails to convert, the exception is ignored, so any value not yet
                // replaced keeps its default.
                try
                {
                    sDate = Convert.ToDateTime(data.startDate.ToString()).ToString("yyyyMM");
                    eDate = Convert.ToDateTime(data.endDate.ToString()).ToString("yyyyMM");
                }
                catch (Exception)
                {
                }
            }

            if (data.type2 == "team")
            {
                foreach (var id in data.ids)
                {
                    int B0111 = id;
                    List<KPIRecoend> result = new List<KPIRecoend>();
                    var B0112 = GlobalView.GetB01ContentByDeptCode(B0111.ToString());
                    // The LIKE prefix match counts résumés created by users in the given
                    // department and in any department whose code starts with it.
                    sql = "select YearMonth,count(1) cnt from  ZPResumeInfo inner join A01 on ZPResumeInfo.CreUser=A01.A0188 where YearMonth is not null and YearMonth between '" + sDate + "' and '" + eDate + "' and A01.Dept_Code like '" + B0111.ToString() + "%' group by YearMonth order by YearMonth";
                    SqlDataReader reader = dataAccess.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend re = new KPIRecoend();
                        // Months with no résumés return no row, so each list holds only the months
                        // that have counts, in ascending order.
                        re.YM = reader["YearMonth"].ToString(); ;
                        re.Cnt = int.Parse(reader["cnt"].ToString());
                        re.A0188 = B0111;
                        re.A0101 = B0112;
                        result.Add(re);
                    }
                    reader.Close();
                    dataAccess.Close();
                    // Each id adds exactly one list to source, in the order of data.ids, even when
                    // that list is empty.
                    source.Add(result);
                }
            }
            else {
                foreach (var id in data.ids)
                {
                    int A0188 = id;
                    List<KPIRecoend> result = new List<KPIRecoend>();
                    var A0101 = GlobalView.GetChineseA0101byA0188(A0188.ToString());
                    // Here each id is used as the creator's A0188, and the row is labelled with
                    // that user's A0101 name.
                    sql = "select YearMonth,count(1) cnt from  ZPResumeInfo where YearMonth is not null and YearMonth between '" + sDate + "' and '" + eDate + "' and CreUser=" + A0188.ToString() + " group by YearMonth order by YearMonth";
                    SqlDataReader reader = dataAccess.ExecuteReader(sql);
                    while (reader.Read())
                    {
                        KPIRecoend re = new KPIRecoend();
                        re.YM = reader["YearMonth"].ToString(); ;
                        re.Cnt = int.Parse(reader["cnt"].ToString());
                        re.A0188 = A0188;
                        re.A0101 = A0101;
                        result.Add(re);
                    }
                    reader.Close();
                    dataAccess.Close();
                    source.Add(result);
                }
            }
            // The second argument is the number of id lists collected, which matches the number of
            // ids.
            bv<int, int, List<Object>> concreteView = new bv<int, int, List<Object>>(1, source.Count, source);
            return concreteView;
        }
    }

}
