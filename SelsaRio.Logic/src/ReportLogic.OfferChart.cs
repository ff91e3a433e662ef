/*
 * Builds chart data of monthly record counts from keyproject_ly for a set of departments or
 * people. It first fills YearMonth for rows that lack it, then picks a month window (the last
 * twelve months by default, or the request's dates). For each id it runs one grouped count query
 * and collects one list of rows per id, in the order of data.ids. The lists are returned wrapped
 * in a bv.
 */
using SelsaRio.Entity.Basic;
using SelsaRio.UI.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 感知交流信息
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// 研讨交流统计接口数据转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object KPILYTu(dynamic data)
        {
        // One data-access object serves the update and every count query; it is closed after each
        // reader, and the next query is run on the same object.
        LsDataAccess.TDataAccess TDa=new LsDataAccess.TDataAccess();
            string SqlStrTDa="";
                                     // Runs on every call before counting, so rows with an LYDate
                                     // but no YearMonth get a YearMonth built from DATENAME's year
                                     // and month parts of LYDate.
                                     SqlStrTDa="update keyproject_ly set YearMonth= cast(DATENAME ( year , LYDate ) as varchar)+cast(DATENAME ( month , LYDate ) as varchar) where LYDate is not null and YearMonth is null";
             TDa.ExecuteNonQuery(SqlStrTDa);
            string startDate;
            string endDate;
            List<object> ls;

            // Default window: if the current month is May, then 'to' is May of last year and
            // 'from' is June of last year, so the inclusive range covers twelve months.
            DateTime time = DateTime.Now;                   //现在时间时间
            DateTime to = time.AddYears(-1);                //上一年时间
            DateTime from = to.AddMonths(1);                //上一年时间+一个月属于开始月份
            startDate = from.ToString("yyyyMM");            //查找开始月份
            endDate = DateTime.Now.ToString("yyyyMM");      //查找结束月份

                //开始时间和结束时间都不为空
                if (data.startDate != null && data.endDate != null)
                {
                    // The defaults are kept if a value fails to convert; if only endDate fails,
                    // startDate has already been replaced by the request's value.
                    try
                    {
                        startDate = Convert.ToDateTime(Convert.ToString(data.startDate)).ToString("yyyyMM");    //查询条件为传值的值
                        endDate = Convert.ToDateTime(Convert.ToString(data.endDate)).ToString("yyyyMM");
                    }
                    catch (Exception e) { }
                }
            
             ls = new List<object>();
             // "team" treats each id as a department code; any other type2 treats each id as a
             // person's A0188.
             if (data.type2 == "team")
             {
                 
                 //数组循环
                 foreach(var ids in data.ids) {
                     int idsid = (int)ids;
                         List<KPIRecoend> tmp = new List<KPIRecoend>();
                        string A0101=GlobalView.GetB01ContentByDeptCode(idsid.ToString());
                        string SqlStr="";
                        // LIKE with a trailing % matches every department code that starts with
                        // the id's digits, and records are tied to departments through LastUser =
                        // A0188.
                        SqlStr = "select YearMonth,count(1) cnt from  keyproject_ly inner join A01 on keyproject_ly.LastUser=A01.A0188 where YearMonth is not null and YearMonth between '" + startDate + "' and '" + endDate + "' and A01.Dept_Code like '" + idsid.ToString() + "%' group by YearMonth order by YearMonth";
                        System.Data.SqlClient.SqlDataReader DataReader = TDa.ExecuteReader(SqlStr);
                        // Only months that have records produce a row, so a list can skip months
                        // or be empty, yet it is still added and stays aligned with its id.
                        while (DataReader.Read())
                        {
                            KPIRecoend row = new KPIRecoend();
                            row.YM = DataReader["YearMonth"].ToString();  
                            row.Cnt=int.Parse(DataReader["cnt"].ToString()); 
                            row.A0188=idsid;
                            row.A0101=A0101;
                            tmp.Add(row);
                        }
                        DataReader.Close();
                        TDa.Close();
                        ls.Add(tmp);
                 }
             }
             else
             {//数组循环
                 foreach (var ids in data.ids)
                 {
                     int idsid = (int)ids;
                     List<KPIRecoend> tmp = new List<KPIRecoend>();
                     string A0101 = GlobalView.GetChineseA0101byA0188(idsid.ToString());
                     //人员查询
                     string SqlStr = "";
                     // Counts a person's records by LastUser directly, without the A01 join.
                     SqlStr = "select YearMonth,count(1) cnt from  keyproject_ly where YearMonth is not null and YearMonth between '" + startDate + "' and '" + endDate + "' and LastUser=" + idsid.ToString() + " group by YearMonth order by YearMonth";
                     System.Data.SqlClient.SqlDataReader DataReader = TDa.ExecuteReader(SqlStr);
                     while (DataReader.Read())
                     {
                         KPIRecoend row = new KPIRecoend();
                         row.YM = DataReader["YearMonth"].ToString();
                         row.Cnt = int.Parse(DataReader["cnt"].ToString());
                         row.A0188 = idsid;
                         row.A0101 = A0101;
                         tmp.Add(row);
                     }
                     DataReader.Close();
                     TDa.Close();
                     ls.Add(tmp);
                 }
             }
            // The second value is ls.Count, which equals the number of ids that were processed.
            bv<int, int, List<object>> retVal = new bv<int, int,List<object>>(1, ls.Count, ls);
            return retVal;
        }
        

    }
}
