/*
 * Builds report data from SQL Server tables through TDataAccess, and each method opens its own
 * access object, so no state is shared between calls. GetResumeGroupCnt counts zpresumeinfo rows,
 * either per ten-year bucket of a text column or per distinct value of a named column, and returns
 * groupcount name/value pairs. Four private helpers split a pipe-delimited parameter string into
 * positional ref outputs. ExeKeyKPIMoneyDetail refills monthly figures in KeyKPIMoney with two SQL
 * batches, and the second batch reads what the first one wrote, so their order matters.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 关于报表统计等管理
    /// </summary>
    public partial class ReportLogic : BaseLogic
    {
        #region  根据简历的字段名统计个数
        /// <summary>
        /// 根据简历的字段名统计个数
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>

        public Object GetResumeGroupCnt(string strFileName)
        {
            // A fresh TDataAccess is created per call; the results are collected into p_list,
            // which is returned even when it stays empty.
            TDataAccess p_DataAccess = new TDataAccess();
            string strSQL;
            List<groupcount> p_list = new List<groupcount>();
            // Lower-casing means "A0103" also takes the bucket branch; any other name goes through
            // the identifier check and a GROUP BY query.
            if (strFileName.ToLower() == "a0103")
            {
                // F1 and F2 mark an inclusive ten-year window, and each pass issues its own query.
                // Tracing the loop: F1 takes the values 1950, 1960, 1970, 1980, 1990 and 2000,
                // then stops at 2010, giving six buckets in ascending order with the last one
                // named "2000-2009".
                int F1 = 1950;
                int F2 = 1959;
                while (F1 < 2001)
                {
                    // Buckets are compared as strings, so the first four characters of a0103 are
                    // matched lexically against four-digit years; values such as '1955-03-02' and
                    // '1959-12' both fall inside '1950' to '1959'.
                    strSQL = "select count(1) from zpresumeinfo where len(a0103)>=4 and left(a0103,4) between '" +
                    F1.ToString() + "' and '" + F2.ToString() + "'";
                    groupcount p_groupcount = new groupcount();
                    // The bucket label is the two bounds joined by a hyphen, for example
                    // "1970-1979".
                    p_groupcount.groupname = F1.ToString() + "-" + F2.ToString();

                    // A count(1) query without GROUP BY always returns one row, so a bucket with
                    // no matching rows yields 0 rather than null. The scalar is parsed through its
                    // string form.
                    p_groupcount.groupvalue = Int32.Parse(p_DataAccess.ExecuteScalar(strSQL).ToString());
                    p_list.Add(p_groupcount);
                    F1 += 10;
                    F2 += 10;
                }
            }
            else
            {
                // The name is concatenated into the SQL text twice, so only a letter or underscore
                // followed by letters, digits or underscores is accepted. Input such as
                // "a0101,a0102", an empty string or a name with spaces returns the empty list
                // without touching the database.
                if (!Regex.IsMatch(strFileName, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                    return p_list;
                // The same column is both selected and grouped, so there is one row per distinct
                // value, and rows with NULL form a group of their own. The count is aliased f1.
                strSQL = "select " + strFileName + ",count(1) f1 from zpresumeinfo group by " + strFileName;
                SqlDataReader p_SDR;
                p_SDR = p_DataAccess.ExecuteReader(strSQL);

                while (p_SDR.Read())
                {
                    groupcount p_groupcount = new groupcount();

                    // For the NULL group the field is DBNull, whose ToString gives an empty
                    // string, so that group's name is "".
                    p_groupcount.groupname = p_SDR[strFileName].ToString();
                    // The alias is lower case in the SQL, but SqlDataReader's name lookup falls
                    // back to a case-insensitive match, so "F1" finds it.
                    p_groupcount.groupvalue = Int32.Parse(p_SDR["F1"].ToString());
                    p_list.Add(p_groupcount);

                }
                // The reader is closed before the connection-owning access object, which is the
                // reverse of the order they were opened in.
                p_SDR.Close();


                p_DataAccess.Close();
            }
            return p_list;
        }
        #endregion


        #region 格式化字符串得到参数row_super row_date1 (2010-08-01 row_date2 2010-08-30)
        /// <summary>
        ///  格式化字符串得到参数	
        /// </summary>
        /// <param name="table_type"></param>
        /// <param name="RowUser"></param>
        /// <param name="strDateBegin"></param>
        /// <param name="strDateEnd"></param>
        private void FormatStringGetParam(string table_type, ref string RowUser, ref string strDateBegin, ref string strDateEnd)
        {
            // i is the 1-based segment position. Segment 1 is skipped, and segments 2 to 4 go to
            // RowUser, strDateBegin and strDateEnd. For "x|u1|2010-08-01|2010-08-30" this gives
            // RowUser "u1" and the two dates. Outputs for positions beyond the segment count keep
            // the values the caller passed in, and segments after the fourth are ignored.
            int i = 0;
            // Split keeps empty segments, so "x||2010-08-01" sets RowUser to "" and strDateBegin
            // to the date. A null table_type throws here.
            string[] Strs = table_type.Split('|');
            foreach (string str in Strs)
            {
                ++i;
                switch (i)
                {
                    case 1:
                        break;
                    case 2:
                        RowUser = str;
                        break;
                    case 3:
                        strDateBegin = str;
                        break;
                    case 4:
                        strDateEnd = str;
                        break;
                }
            }
        }
        #endregion
        #region 格式化字符串得到参数row_super row_date1 (2010-08-01 row_date2 2010-08-30 row_type hour or day)
        /// <summary>
        ///  格式化字符串得到参数	
        /// </summary>
        /// <param name="table_type"></param>
        /// <param name="RowUser"></param>
        /// <param name="strDateBegin"></param>
        /// <param name="strDateEnd"></param>
        private void FormatStringGetParamByTimeType(string table_type, ref string RowUser, ref string strDateBegin, ref string strDateEnd, ref string strTimeType)
        {
            // Follows the same positional layout as FormatStringGetParam, with a fifth segment
            // stored in strTimeType. For example, "x|u1|2010-08-01|2010-08-30|day" sets
            // strTimeType to "day", while a four-segment string leaves it unchanged.
            int i = 0;
            string[] Strs = table_type.Split('|');
            foreach (string str in Strs)
            {
                ++i;
                switch (i)
                {
                    case 1:
                        break;
                    case 2:
                        RowUser = str;
                        break;
                    case 3:
                        strDateBegin = str;
                        break;
                    case 4:
                        strDateEnd = str;
                        break;
                    case 5:
                        strTimeType = str;
                        break;
                }
            }
        }
        #endregion
        #region 格式化字符串得到参数StockCode group by StockCode row_date1 (2010-08-01 row_date2 2010-08-30 row_super 1725
        /// <summary>
        ///  格式化字符串得到参数
        ///  group by UserID row_super row_date1 (2010-08-01 row_date2 2010-08-30) UserId 2027
        /// </summary>
        /// <param name="table_type"></param>
        /// <param name="RowUser"></param>
        /// <param name="strDateBegin"></param>
        /// <param name="strDateEnd"></param>
        private void FormatStringGetParamByUser(string table_type, ref string RowUser, ref string strDateBegin, ref string strDateEnd, ref string strPID)
        {
            // Uses the same layout again, with the fifth segment going to strPID. Anything after
            // the fifth segment is ignored.
            int i = 0;
            string[] Strs = table_type.Split('|');
            foreach (string str in Strs)
            {
                ++i;
                switch (i)
                {
                    case 1:
                        break;
                    case 2:
                        RowUser = str;
                        break;
                    case 3:
                        strDateBegin = str;
                        break;
                    case 4:
                        strDateEnd = str;
                        break;
                    case 5: //唯一标志（比如 user_id,户名)
                        strPID = str;
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Uses the same positional layout, with the fifth segment going to strClassify. Each
        /// segment is handled inside its own try block, and any exception raised there is discarded
        /// so the loop moves on to the next segment. A null table_type still throws, because the
        /// Split call sits outside the try.
        /// </summary>
        private void FormatStringGetParamForDesktop(string table_type, ref string RowUser, ref string strDateBegin, ref string strDateEnd, ref string strClassify)
        {
            int i = 0;
            string[] Strs = table_type.Split('|');
            foreach (string str in Strs)
            {
                try
                {
                    ++i;
                    switch (i)
                    {
                        case 1:
                            break;
                        case 2:
                            RowUser = str;
                            break;
                        case 3:
                            strDateBegin = str;
                            break;
                        case 4:
                            strDateEnd = str;
                            break;
                        case 5:
                            strClassify = str;
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Rewrites the twelve MonthNR columns of KeyKPIMoney for one year from the cash rows in
        /// KeyLYMoneyCash, then derives the MonthNR1 columns as MonthNR minus MonthN. It returns
        /// nothing, and any exception from the data layer propagates to the caller.
        /// </summary>
        private void ExeKeyKPIMoneyDetail()
        {
            TDataAccess p_DataAccess = new TDataAccess();
            string strSQL = "";
            // The year is a fixed string, and every date bound and YearID filter below is built
            // from it, so all twenty-four month statements follow this one value.
            string YearID = "2014";
            string begintime = "";
            string endtime = "";

            #region 上月回款
            // Each month first zeroes its column for the year, then sets it from a join. Because
            // the join update only touches rows whose A0188 appears in that month's cash totals,
            // leaving out the reset would keep old values for anyone with no cash rows that month.
            begintime = YearID + "-01-01 00:00:00";
            endtime = YearID + "-01-31 23:59:59";
            strSQL = "update KeyKPIMoney set Month1R=0 where YearID=" + YearID;
            // This is T-SQL UPDATE…FROM: T1 sums Revenue2 per A0188, with NULL amounts counted as
            // 0, over the inclusive Between range, and each matching KeyKPIMoney row of the year
            // receives its own sum.
            strSQL += " update KeyKPIMoney set Month1R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-02-01 00:00:00";
            endtime = YearID + "-02-28 23:59:59";

            // The divisible-by-four test picks the February end day. For 2014 the remainder is 2,
            // so the bound stays at the 28th, whereas 2016 would give the 29th.
            if (int.Parse(YearID) % 4 == 0)
                endtime = YearID + "-02-29 23:59:59";

            strSQL += " update KeyKPIMoney set Month2R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month2R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-03-01 00:00:00";
            endtime = YearID + "-03-31 23:59:59";
            strSQL += " update KeyKPIMoney set Month3R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month3R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-04-01 00:00:00";
            endtime = YearID + "-04-30 23:59:59";
            strSQL += " update KeyKPIMoney set Month4R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month4R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-05-01 00:00:00";
            endtime = YearID + "-05-31 23:59:59";
            strSQL += " update KeyKPIMoney set Month5R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month5R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-06-01 00:00:00";
            endtime = YearID + "-06-30 23:59:59";

            strSQL += " update KeyKPIMoney set Month6R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month6R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-07-01 00:00:00";
            endtime = YearID + "-07-31 23:59:59";
            strSQL += " update KeyKPIMoney set Month7R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month7R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-08-01 00:00:00";
            endtime = YearID + "-08-31 23:59:59";
            strSQL += " update KeyKPIMoney set Month8R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month8R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-09-01 00:00:00";
            endtime = YearID + "-09-30 23:59:59";
            strSQL += " update KeyKPIMoney set Month9R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month9R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-10-01 00:00:00";
            endtime = YearID + "-10-31 23:59:59";

            strSQL += " update KeyKPIMoney set Month10R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month10R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-11-01 00:00:00";
            endtime = YearID + "-11-30 23:59:59";
            strSQL += " update KeyKPIMoney set Month11R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month11R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;

            begintime = YearID + "-12-01 00:00:00";
            endtime = YearID + "-12-31 23:59:59";

            strSQL += " update KeyKPIMoney set Month12R=0 where YearID=" + YearID;
            strSQL += " update KeyKPIMoney set Month12R=T1.F1 from KeyKPIMoney,( ";
            strSQL += " select sum(isnull(Revenue2,0)) F1,A0188 from KeyLYMoneyCash where   OfferDate Between '" + begintime + "' and '" + endtime + "' group by A0188) T1 ";
            strSQL += " where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + YearID;
            // All twenty-four month statements are sent as a single batch in one call. This call
            // has to complete before the difference batch is built and run.
            p_DataAccess.ExecuteNonQuery(strSQL);
            #endregion
            #region 
            // The differences read the MonthNR values written just above, with NULL on either side
            // taken as 0. For example, Month3R = 120 and Month3 = 150 gives Month3R1 = -30, and a
            // row with no target and no cash gives 0.
            strSQL = "update KeyKPIMoney set Month1R1=isnull(Month1R,0)-isnull(Month1,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month2R1=isnull(Month2R,0)-isnull(Month2,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month3R1=isnull(Month3R,0)-isnull(Month3,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month4R1=isnull(Month4R,0)-isnull(Month4,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month5R1=isnull(Month5R,0)-isnull(Month5,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month6R1=isnull(Month6R,0)-isnull(Month6,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month7R1=isnull(Month7R,0)-isnull(Month7,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month8R1=isnull(Month8R,0)-isnull(Month8,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month9R1=isnull(Month9R,0)-isnull(Month9,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month10R1=isnull(Month10R,0)-isnull(Month10,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month11R1=isnull(Month11R,0)-isnull(Month11,0) where YearID=" + YearID;
            strSQL += "update KeyKPIMoney set Month12R1=isnull(Month12R,0)-isnull(Month12,0) where YearID=" + YearID;

            // This is a second round trip on the same access object, run after the first batch so
            // the difference columns see the refreshed monthly values.
            p_DataAccess.ExecuteNonQuery(strSQL);

            #endregion

        }

    }
}
