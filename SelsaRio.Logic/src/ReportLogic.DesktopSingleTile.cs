/*
 * Builds the data for one dashboard tile. It takes a tile key, a period code and a scope, runs a
 * few aggregate SQL queries, and returns a list with at most one tile entry. The period code
 * becomes begin and end timestamp strings plus a Chinese period label. The scope becomes a SQL
 * predicate on whichever column owns the rows of the table each tile reads. The block whose key
 * matches then queries four windows: the selected period, this month or week to date, the same
 * stretch of the previous month or week, and either the current year or today. It turns the two
 * to-date figures into a percentage change and an up flag, and adds them with pipe-separated
 * drill-down link strings to the list.
 */
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        /// <summary>
        /// Returns an empty list when strType matches none of the thirteen keys compared below.
        /// Otherwise it holds one entry, unless that block throws. Keys are compared with exact,
        /// case-sensitive equality, so spacing and case matter. classify must not be null, because
        /// it is trimmed before any try block is entered. Only the trimmed value "personal" narrows
        /// results to the caller's own rows; every other value uses the team scope. iDateType picks
        /// the selected period, and codes outside 1 to 10 behave like 1.
        /// </summary>
        public object GetListForDesktopOne(string strType, int iDateType, string classify)
        {
            // One data-access object serves every query made during the call, whichever tile block
            // runs.
            TDataAccess ld = new TDataAccess();

            // sql holds the current money-tile query text. Each assignment replaces the previous
            // query before it is executed.
            string sql = "";
            // obj receives each scalar in the three money tiles so it can be null-checked before
            // parsing; the count tiles parse their scalars inline instead.
            object obj;
            // Only the single matching tile block adds to this list, so its length is 0 or 1 when
            // returned.
            List<object> list = new List<object>();

            //时间
            string beginDate = "";
            // The bounds stay strings because they are pasted straight into SQL literals and later
            // parsed back with Convert.ToDateTime to build the link dates.
            string endDate = "";
            // arrdate carries the Chinese label of the chosen period, such as 本月 (this month), and
            // is passed into the tile unchanged. It must stay in step with the branch that sets
            // the bounds.
            string arrdate = "";
            // Going by the labels set in each branch, the codes are 1 this month, 2 last month, 3
            // this week, 4 last week, 5 this year, 6 last year, 7 today, 8 yesterday, 9 this
            // quarter and 10 last quarter. Any other code falls through to the final else, which
            // repeats code 1.
            if (iDateType == 1)
            {
                // Codes 1 to 4 hand the bounds to GlobalView helpers that fill both strings
                // through ref parameters. This method does not reformat what they return.
                GlobalView.GetMonthBeginEndDate(ref beginDate, ref endDate);
                arrdate = "本月";
            }
            else if (iDateType == 2)
            {
                GlobalView.GetPreMonthBeginEndDate(ref beginDate, ref endDate);
                arrdate = "上月";
            }
            else if (iDateType == 3)
            {
                // The week bounds come from the same helper that the week-based tiles below use
                // for the start of their to-date week. A change to that helper therefore moves
                // both.
                GlobalView.GetSundayAndSaturday(ref beginDate, ref endDate);
                arrdate = "本周";
            }
            else if (iDateType == 4)
            {
                GlobalView.GetPreSundayAndSaturday(ref beginDate, ref endDate);
                arrdate = "上周";
            }
            else if (iDateType == 5)
            {
                // The custom format takes only the year from now and writes month, day and time as
                // literal text. The range is January 1 at midnight through December 31 at
                // 23:59:59, and SQL Between includes both ends.
                beginDate = DateTime.Now.ToString("yyyy-01-01 00:00:00");
                endDate = DateTime.Now.ToString("yyyy-12-31 23:59:59");
                arrdate = "今年";
            }
            else if (iDateType == 6)
            {
                // AddYears(-1) runs before formatting, so only the year matters. On February 29 it
                // lands on February 28, which is harmless because month and day are replaced by
                // literals.
                beginDate = DateTime.Now.AddYears(-1).ToString("yyyy-01-01 00:00:00");
                endDate = DateTime.Now.AddYears(-1).ToString("yyyy-12-31 23:59:59");
                arrdate = "去年";
            }
            else if (iDateType == 7)
            {
                // Today's range is midnight to 23:59:59 of the current date. The count tiles use
                // the same day window for their secondary "今天" figure.
                beginDate = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                arrdate = "今天";
            }
            else if (iDateType == 8)
            {
                // The day shift happens on the DateTime before formatting. On the 1st of a month
                // it rolls back to the last day of the previous month, and on January 1 into the
                // previous year.
                beginDate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                endDate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                arrdate = "昨天";
            }
            else if (iDateType == 9)
            {
                // This finds the first day of the current quarter. The unary minus binds before %,
                // and C# keeps the dividend's sign, so the month offset is zero or negative. For
                // August, -(8-1)%3 = -7%3 = -1, which moves back to July. AddDays(1 - Day) runs
                // first and lands on the 1st, so the month shift cannot clamp, giving July 1.
                DateTime firstDate = DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(-(DateTime.Now.Month - 1) % 3);
                // The quarter ends one day before the next one starts. From July 1, AddMonths(3)
                // gives October 1 and AddDays(-1) gives September 30, so no month-length table is
                // needed.
                DateTime lastDate = firstDate.AddMonths(3).AddDays(-1);

                // Only the date part of each DateTime is kept; the time is forced to the start and
                // end of the day.
                beginDate = firstDate.ToString("yyyy-MM-dd 00:00:00");
                endDate = lastDate.ToString("yyyy-MM-dd 23:59:59");
                arrdate = "本季";
            }
            else if (iDateType == 10)
            {
                // now is read once here, so season and year come from the same instant.
                DateTime now = DateTime.Now;
                // Integer division maps months to quarters 1 to 4. February gives (2-1)/3+1 = 1,
                // and November gives (11-1)/3+1 = 4.
                int season = (now.Month - 1) / 3 + 1;
                int upperSeason = season - 1;
                int year = now.Year;
                // In the first quarter, the previous quarter is the fourth of the prior year. For
                // a February call, upperSeason 0 becomes 4 and year drops by one.
                if (upperSeason == 0) { upperSeason = 4; year -= 1; }
                // A quarter's first month is (q-1)*3+1. Quarter 4 starts in month (4-1)*3+1 = 10,
                // and quarter 2 in month 4.
                int firstMonth = (upperSeason - 1) * 3 + 1;
                DateTime firstDate = new DateTime(year, firstMonth, 1);
                // From October 1 of the prior year, three months on is January 1 and one day back
                // is December 31. The range closes exactly at year end.
                DateTime lastDate = firstDate.AddMonths(3).AddDays(-1);

                beginDate = firstDate.ToString("yyyy-MM-dd 00:00:00");
                endDate = lastDate.ToString("yyyy-MM-dd 23:59:59");
                arrdate = "上季";
            }
            else
            {
                // Any unlisted code repeats code 1. Every code therefore reaches one of the date
                // branches before the bounds are used.
                GlobalView.GetMonthBeginEndDate(ref beginDate, ref endDate);
                arrdate = "本月";
            }


            // " (1=1) " matches every row, so each query can append " and " plus a scope without a
            // special case. It stays in force when classify is not "personal" and the user ID is
            // -99.
            string strWhere = " (1=1) ";
            // Only the exact text "personal" after trimming picks personal scope; "Personal" or
            // any other value takes the team path below.
            if (classify.Trim() == "personal")
            {
                // This outer strWhere is read later only by the plan queries in the two interview
                // tiles. Each tile block builds its own strWhere1 on the column that owns that
                // table's rows.
                strWhere = " A0188=" + user.UserID.ToString();
            }
            else if (user.UserID != -99)
            {
                // Team scope matches rows owned by the user, or by any A0188 that A01 returns
                // under the filter text from TWebUser.GetTableFilter for this user. That text is
                // joined to "where" with no space, so it has to open with a space or a parenthesis
                // to form valid SQL.
                strWhere = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
            }

            #region 已到款
            // The paid tile (已到款) sums Revenue from KeyLYMoneyCash1 for rows with PayStep 3, 4 or
            // 5, dated by PayStep3Date. isnull(PayStep,1) keeps rows with no PayStep out of this
            // set. isnull(active,1) counts rows with no active flag as active.
            if (strType == "alreadypaid")
            {
                // Any exception from a query, a parse or a date conversion leaves this block
                // without adding the tile. The caller then gets an empty list rather than an
                // error.
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    // Both comparison windows start on the 1st. The DateTime is shifted before
                    // formatting, so in January the previous start is December 1 of the prior
                    // year.
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // The scope is rebuilt so this tile can name its own owner column. For these
                    // money rows it is A0188, the same column as the outer default, so strWhere1
                    // ends up with the same text as strWhere in every mode.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " A0188=" + user.UserID.ToString();
                        strWhere1 = " A0188=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    float curNoMoney = 0;
                    // This total over the selected period becomes the tile's headline value. The
                    // month-to-date figures below only drive the percentage.
                    sql = "select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    // SUM over no matching rows gives SQL NULL. The check covers both a DBNull and
                    // a null result, so the value stays 0. IsDBNull is tested first, so neither
                    // kind of empty result reaches float.Parse.
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        // float keeps about seven significant digits. A Revenue total of
                        // 123456789.12, for example, is held as 123456792, and that same value
                        // feeds both the headline and the percentage.
                        curNoMoney = float.Parse(obj.ToString());
                    }

                    float MonthMeonry = 0;
                    // The month-to-date window runs from the 1st of this month up to the current
                    // second.
                    sql = "select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        MonthMeonry = float.Parse(obj.ToString());
                    }

                    float BefMonthMeonry = 0;
                    // The previous window ends at the same day and time one month back, so the two
                    // to-date figures cover comparable spans. AddMonths clamps to the month's last
                    // day: on March 31 at 10:00 this window ends on February 28 (or 29) at 10:00.
                    sql = @" select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '"
                           + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        BefMonthMeonry = float.Parse(obj.ToString());
                    }
                    string curMoney = "";
                    // The current year's total is kept as the raw string the scalar turns into,
                    // not parsed. It stays empty when the sum is NULL, so the text passed is "本年："
                    // with nothing after it.
                    sql = @" select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '"
                        + DateTime.Now.ToString("yyyy-01-01 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-12-31 23:59:59") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        curMoney = obj.ToString();
                    }

                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // Percentages are computed only when last month's to-date figure is non-zero,
                    // which avoids dividing by zero. In the money tiles there is no other
                    // fallback, so both strings stay empty when last month is 0.
                    if (BefMonthMeonry != 0)
                    {
                        if (MonthMeonry > BefMonthMeonry)
                        {
                            // The change is measured against last month and truncated toward zero
                            // by the int cast. 150 against 100 gives (150-100)/100*100 = 50,
                            // written "50%". 100 against 30 gives 233.33, written "233%".
                            float days = ((MonthMeonry - BefMonthMeonry) / BefMonthMeonry) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            // baifenbi joins this month's to-date figure, last month's same-span
                            // figure and the labelled change into one string, with no separators
                            // between the parts.
                            baifenbi = "本月至今:" + MonthMeonry.ToString() + "上月同期:" + BefMonthMeonry + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            // Equal figures land in this branch, so 100 against 100 reads 环比下降:0%.
                            // A fall from 100 to 80 gives (100-80)/100*100 = 20, so the text is
                            // "20%" under the decrease label; the direction lives in the label,
                            // not the sign.
                            float days = ((BefMonthMeonry - MonthMeonry) / BefMonthMeonry) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + MonthMeonry.ToString() + "上月同期:" + BefMonthMeonry + "环比下降:" + dayBaifenbi;
                        }
                    }

                    // huanbi is 1 only when this month's to-date figure is strictly greater; a tie
                    // or a fall gives 0. When last month is 0 and this month is positive, huanbi
                    // is 1 even though no percentage text was built.
                    int huanbi = 0;
                    if (MonthMeonry > BefMonthMeonry)
                    {
                        huanbi = 1;
                    }

                    // When GetDemoSystemFlagParam returns "1", the last argument is an empty
                    // string instead of the year link. Every other argument is the same in both
                    // branches.
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        // The values passed are, in order: the key, true, the Chinese title,
                        // arrdate, iDateType, curNoMoney, the "本年：" text, dayBaifenbi, baifenbi,
                        // huanbi, a colour code, the period link and the year link.
                        // Convert.ToDateTime cuts the bounds to yyyy-MM-dd for the link, and a
                        // bound it cannot parse throws into the catch.
                        list.Add(new mi<string, bool, string, string, int, float, string, string, string, int, string, string, string>("alreadypaid", true, "已到款", arrdate, iDateType, curNoMoney, "本年：" + curMoney, dayBaifenbi, baifenbi, huanbi, "#1c84c6", "/table#?type=DesktopKeyLYMoneyCash1PayStep3|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, ""));
                    }
                    else
                    {
                        // The year link spans January 1 to December 31 of DateTime.Now.Year. Its
                        // pipe-separated parts are report name, user ID, begin, end and classify,
                        // in the same order as the period link.
                        list.Add(new mi<string, bool, string, string, int, float, string, string, string, int, string, string, string>("alreadypaid", true, "已到款", arrdate, iDateType, curNoMoney, "本年：" + curMoney, dayBaifenbi, baifenbi, huanbi, "#1c84c6", "/table#?type=DesktopKeyLYMoneyCash1PayStep3|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopKeyLYMoneyCash1PayStep3|" + user.UserID.ToString() + "|" + DateTime.Now.Year + "-01-01" + "|" + DateTime.Now.Year + "-12-31" + "|" + classify));
                    }
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 应收款
            // The receivables tile (应收款) has the same structure as the paid tile, but keeps only
            // rows whose PayStep is exactly 2, dated by PayStep2Date. A NULL PayStep is treated as
            // 1, so those rows are excluded.
            if (strType == "receivables")
            {
                // A failure anywhere in this block drops the receivables tile and leaves the list
                // empty.
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    // In January, AddMonths(-1) gives December of the prior year before the day is
                    // fixed to 01.
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // The owner column is A0188 again. In personal mode, strWhere is reassigned to
                    // the same text the outer block already set.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " A0188=" + user.UserID.ToString();
                        strWhere1 = " A0188=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    float curNoMoney = 0;
                    // The headline sums the selected period by PayStep2Date, inclusive at both
                    // ends. Rows with a NULL PayStep2Date are excluded explicitly.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '"
                           + beginDate + "' and '" + endDate + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        // The value stays 0 when the sum is NULL or missing.
                        curNoMoney = float.Parse(obj.ToString());
                    }

                    float MonthMeonry = 0;
                    // This month's window ends at the current second, so rows dated later today
                    // are not yet counted.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '"
                        + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        MonthMeonry = float.Parse(obj.ToString());
                    }

                    float BefMonthMeonry = 0;
                    // On the 29th to 31st, the one-month-back end clamps to the previous month's
                    // last day at the same time of day.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '"
                        + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        BefMonthMeonry = float.Parse(obj.ToString());
                    }
                    string curMoney = "";
                    // The current year's text is left as an empty string when no receivable row
                    // falls in the year.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '"
                        + DateTime.Now.ToString("yyyy-01-01 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-12-31 23:59:59") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        curMoney = obj.ToString();
                    }

                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // Without a previous-month figure, no percentage or sentence is produced for
                    // this money tile.
                    if (BefMonthMeonry != 0)
                    {
                        if (MonthMeonry > BefMonthMeonry)
                        {
                            // For example, 120 this month against 80 last month gives (40/80)*100
                            // = 50, so "50%".
                            float days = ((MonthMeonry - BefMonthMeonry) / BefMonthMeonry) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + MonthMeonry.ToString() + "上月同期:" + BefMonthMeonry + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            // For example, 60 against 80 gives (20/80)*100 = 25, written as "25%"
                            // under the decrease label.
                            float days = ((BefMonthMeonry - MonthMeonry) / BefMonthMeonry) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + MonthMeonry.ToString() + "上月同期:" + BefMonthMeonry + "环比下降:" + dayBaifenbi;
                        }
                    }

                    // The flag follows the same strict comparison as the label choice, except when
                    // last month is 0.
                    int huanbi = 0;
                    if (MonthMeonry > BefMonthMeonry)
                    {
                        huanbi = 1;
                    }

                    // In demo mode the year link is replaced by an empty string; the period link
                    // is kept.
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        list.Add(new mi<string, bool, string, string, int, float, string, string, string, int, string, string, string>("receivables", true, "应收款", arrdate, iDateType, curNoMoney, "本年：" + curMoney, dayBaifenbi, baifenbi, huanbi, "#23c6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep2|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, ""));
                    }
                    else
                    {
                        // Both links use the report name DesktopKeyLYMoneyCash1PayStep2, with the
                        // user ID and classify carried through unchanged.
                        list.Add(new mi<string, bool, string, string, int, float, string, string, string, int, string, string, string>("receivables", true, "应收款", arrdate, iDateType, curNoMoney, "本年：" + curMoney, dayBaifenbi, baifenbi, huanbi, "#23c6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep2|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopKeyLYMoneyCash1PayStep2|" + user.UserID.ToString() + "|" + DateTime.Now.Year + "-01-01" + "|" + DateTime.Now.Year + "-12-31" + "|" + classify));
                    }
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 未开票
            // The not-invoiced tile (未开票) uses isnull(PayStep,0) in (0,1), so rows with no PayStep
            // count here. A row with a NULL PayStep therefore falls into this tile and into
            // neither the paid nor the receivables tile.
            if (strType == "notinvoiced")
            {
                // A failure anywhere in this block drops the not-invoiced tile.
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // The scope column is A0188, as in the other two money tiles.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " A0188=" + user.UserID.ToString();
                        strWhere1 = " A0188=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // The date column name is held in one variable, so all four queries filter on
                    // AllotDate. Changing it here moves every window of this tile at once.
                    string dateFilterColumnName = "AllotDate";

                    float curNoMoney = 0;
                    // The headline sums Revenue over the selected period by AllotDate. The column
                    // name is spliced into the SQL text, so it must be a valid column of
                    // KeyLYMoneyCash1.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + dateFilterColumnName + " is not null and " + dateFilterColumnName + " Between '"
                           + beginDate + "' and '" + endDate + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        curNoMoney = float.Parse(obj.ToString());
                    }

                    float MonthMeonry = 0;
                    // The to-date window runs from the 1st of this month to now on the same
                    // AllotDate column.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + dateFilterColumnName + " is not null and " + dateFilterColumnName + " Between '"
                        + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        MonthMeonry = float.Parse(obj.ToString());
                    }

                    float BefMonthMeonry = 0;
                    // The previous to-date window ends at now minus one calendar month, clamped at
                    // month end.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + dateFilterColumnName + " is not null and " + dateFilterColumnName + " Between '"
                        + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        BefMonthMeonry = float.Parse(obj.ToString());
                    }
                    string curMoney = "";
                    // The year window uses literal January 1 and December 31 bounds of the current
                    // year, independent of iDateType.
                    sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + dateFilterColumnName + " is not null and " + dateFilterColumnName + " Between '"
                        + DateTime.Now.ToString("yyyy-01-01 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-12-31 23:59:59") + "' and " + strWhere1;
                    obj = ld.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(obj) && obj != null)
                    {
                        curMoney = obj.ToString();
                    }

                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // As in the other money tiles, both percentage strings stay empty when last
                    // month's figure is 0.
                    if (BefMonthMeonry != 0)
                    {
                        if (MonthMeonry > BefMonthMeonry)
                        {
                            float days = ((MonthMeonry - BefMonthMeonry) / BefMonthMeonry) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + MonthMeonry.ToString() + "上月同期:" + BefMonthMeonry + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((BefMonthMeonry - MonthMeonry) / BefMonthMeonry) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + MonthMeonry.ToString() + "上月同期:" + BefMonthMeonry + "环比下降:" + dayBaifenbi;
                        }
                    }

                    // The strict greater-than means equal totals give 0.
                    int huanbi = 0;
                    if (MonthMeonry > BefMonthMeonry)
                    {
                        huanbi = 1;
                    }

                    // Only the last argument differs between demo and normal mode. The report name
                    // DesktopKeyLYMoneyCash1PayStep1 is used for both links.
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        list.Add(new mi<string, bool, string, string, int, float, string, string, string, int, string, string, string>("notinvoiced", true, "未开票", arrdate, iDateType, curNoMoney, "本年：" + curMoney, dayBaifenbi, baifenbi, huanbi, "#23b6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep1|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, ""));
                    }
                    else
                    {
                        list.Add(new mi<string, bool, string, string, int, float, string, string, string, int, string, string, string>("notinvoiced", true, "未开票", arrdate, iDateType, curNoMoney, "本年：" + curMoney, dayBaifenbi, baifenbi, huanbi, "#23b6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep1|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopKeyLYMoneyCash1PayStep1|" + user.UserID.ToString() + "|" + DateTime.Now.Year + "-01-01" + "|" + DateTime.Now.Year + "-12-31" + "|" + classify));
                    }
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 入职人数
            // The onboarding tile (入职人数) counts KeyProject_LY rows dated by WorkDate2 whose
            // LYStatus is in the listed codes. Its scope column is LastUser, matched against A0188
            // values from A01 in team scope.
            if (strType == "entry")
            {
                // A failed query, an unparsable count or a date conversion error drops the
                // onboarding tile.
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    // Same month starts as the money tiles; the headcount tiles compare months
                    // too.
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // In personal mode, strWhere is set to a LastUser predicate. No later
                    // statement reads strWhere.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " LastUser=" + user.UserID.ToString();
                        strWhere1 = " LastUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        // The team filter's subquery still selects A0188 from A01 and compares it
                        // with LastUser, so user IDs must share one numbering across both tables.
                        strWhere1 = " (LastUser=" + user.UserID.ToString() + " or LastUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // count(*) always returns a single row, so ToString and int.Parse receive a
                    // number even for an empty window. This first count covers the selected
                    // period.
                    int curCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + beginDate + "' and '" + endDate + "' and  LYStatus in ('7','74','77','78','79') and " + strWhere1).ToString());
                    int monthCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and  LYStatus in ('7','74','77','78','79') and " + strWhere1).ToString());
                    // The previous to-date window ends one month back at the same time, clamped on
                    // the 29th to 31st.
                    int befMonthCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and  LYStatus in ('7','74','77','78','79') and " + strWhere1).ToString());
                    // The year window is built from DateTime.Now.Year directly, giving January 1
                    // 00:00:00 to December 31 23:59:59 of the current year.
                    int curYearCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + DateTime.Now.Year + "-01-01 00:00:00' and '" + DateTime.Now.Year + "-12-31 23:59:59' and  LYStatus in ('7','74','77','78','79') and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // The (float) cast on one operand below forces float division. Without it, 3
                    // against 2 would compute (3-2)/2 as the integer 0 instead of 0.5.
                    if (befMonthCount != 0)
                    {
                        if (monthCount > befMonthCount)
                        {
                            // 3 this month against 2 last month gives (3-2.0)/2*100 = 50, so
                            // "50%".
                            float days = ((monthCount - (float)befMonthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            // 1 against 3 gives (3-1.0)/3*100 = 66.67, truncated to "66%" under
                            // the decrease label.
                            float days = ((befMonthCount - (float)monthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (monthCount != 0)
                    {
                        // With no previous count, the change is shown as the current count times
                        // 100. 3 this month against 0 gives "300%", as if measured against a base
                        // of 1. When both counts are 0, both strings stay empty.
                        dayBaifenbi = System.Convert.ToString(monthCount * 100) + "%";
                        baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                    }

                    // The flag is 1 whenever this month's count is strictly higher, including the
                    // zero-base case above.
                    int huanbi = 0;
                    if (monthCount > befMonthCount)
                    {
                        huanbi = 1;
                    }

                    // The onboarding tile passes integer counts, so the sixth generic argument is
                    // int rather than float.
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        // In demo mode the year link is empty; the period link uses the report
                        // name DesktopLYOnboardTableDetail.
                        list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("entry", true, "入职人数", arrdate, iDateType, curCount, "本年：" + curYearCount, dayBaifenbi, baifenbi, huanbi, "#1ab394", "/table#?type=DesktopLYOnboardTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, ""));
                    }
                    else
                    {
                        list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("entry", true, "入职人数", arrdate, iDateType, curCount, "本年：" + curYearCount, dayBaifenbi, baifenbi, huanbi, "#1ab394", "/table#?type=DesktopLYOnboardTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopLYOnboardTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.Year + "-01-01" + "|" + DateTime.Now.Year + "-12-31" + "|" + classify));
                    }
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region offer金额
            // The offer-value tile sums YearMoney for rows whose LYStatus is in the placement
            // codes plus '68', dated by LYDate. The outer isnull makes an empty window return 0
            // instead of NULL. The sum (a float column) is rounded to a whole number.
            if (strType == "offer金额")
            {
                // Any failure, including a sum too large for Convert.ToInt32, drops the
                // offer-value tile.
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // The scope column for offer rows is LastUser, as in the onboarding tile.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " LastUser=" + user.UserID.ToString();
                        strWhere1 = " LastUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (LastUser=" + user.UserID.ToString() + " or LastUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // Convert.ToInt32 rounds a fractional result to the nearest integer, with ties
                    // to even: 2.5 becomes 2 and 3.5 becomes 4. A sum beyond the int range throws
                    // OverflowException and lands in the catch.
                    int curCount = Convert.ToInt32(ld.ExecuteScalar(" select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + beginDate + "' and '" + endDate + "' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1));
                    // The month-to-date value is rounded the same way before comparison, so a gain
                    // smaller than 0.5 can vanish.
                    int monthCount = Convert.ToInt32(ld.ExecuteScalar(" select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1));
                    // The previous to-date window ends one month back at the current time.
                    int befMonthCount = Convert.ToInt32(ld.ExecuteScalar(" select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1));
                    // The year total uses the same rounding and the same LYStatus list.
                    int curYearCount = Convert.ToInt32(ld.ExecuteScalar(" select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + DateTime.Now.Year + "-01-01 00:00:00' and '" + DateTime.Now.Year + "-12-31 23:59:59' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1));


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // The percentage is computed on the rounded integer sums, using the same rules
                    // as the count tiles.
                    if (befMonthCount != 0)
                    {
                        if (monthCount > befMonthCount)
                        {
                            float days = ((monthCount - (float)befMonthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befMonthCount - (float)monthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (monthCount != 0)
                    {
                        // When last month's sum is 0, the displayed change is the whole
                        // month-to-date sum times 100, so 5000 gives "500000%".
                        dayBaifenbi = System.Convert.ToString(monthCount * 100) + "%";
                        baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (monthCount > befMonthCount)
                    {
                        huanbi = 1;
                    }

                    // The offer-value tile shares its colour and drill-down report,
                    // DesktopLYTableDetail, with the offer count tile.
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("offer金额", true, "Offer金额", arrdate, iDateType, curCount, "本年：" + curYearCount, dayBaifenbi, baifenbi, huanbi, "#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, ""));
                    }
                    else
                    {
                        list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("offer金额", true, "Offer金额", arrdate, iDateType, curCount, "本年：" + curYearCount, dayBaifenbi, baifenbi, huanbi, "#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.Year + "-01-01" + "|" + DateTime.Now.Year + "-12-31" + "|" + classify));
                    }
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region offer人数
            // The offer count tile (Offer人数) uses the same filter as the offer-value tile, LYDate
            // with the same LYStatus list including '68', but counts rows instead of summing
            // YearMoney. Exact key equality keeps "offer" and "offer金额" from matching each other.
            if (strType == "offer")
            {
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " LastUser=" + user.UserID.ToString();
                        strWhere1 = " LastUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (LastUser=" + user.UserID.ToString() + " or LastUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // Every offer row in the selected period is counted once, whatever its
                    // YearMoney.
                    int curCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where LYDate Between '" + beginDate + "' and '" + endDate + "' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1).ToString());
                    int monthCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where LYDate Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1).ToString());
                    // The comparison base is last month up to the same day and time, clamped at
                    // month end.
                    int befMonthCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where LYDate Between '" + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1).ToString());
                    int curYearCount = int.Parse(ld.ExecuteScalar(" select count(*) F1 from KeyProject_LY where LYDate Between '" + DateTime.Now.Year + "-01-01 00:00:00' and '" + DateTime.Now.Year + "-12-31 23:59:59' and LYStatus in ('68','7','74','77','78','79') and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // When last month's count is non-zero, the change is a truncated percentage;
                    // when it is zero, the current count times 100 is used.
                    if (befMonthCount != 0)
                    {
                        if (monthCount > befMonthCount)
                        {
                            float days = ((monthCount - (float)befMonthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befMonthCount - (float)monthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (monthCount != 0)
                    {
                        // 2 offers this month against none last month gives "200%".
                        dayBaifenbi = System.Convert.ToString(monthCount * 100) + "%";
                        baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (monthCount > befMonthCount)
                    {
                        huanbi = 1;
                    }

                    // As with the other offer tile, demo mode blanks only the year link.
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("offer", true, "Offer人数", arrdate, iDateType, curCount, "本年：" + curYearCount, dayBaifenbi, baifenbi, huanbi, "#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, ""));
                    }
                    else
                    {
                        list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("offer", true, "Offer人数", arrdate, iDateType, curCount, "本年：" + curYearCount, dayBaifenbi, baifenbi, huanbi, "#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.Year + "-01-01" + "|" + DateTime.Now.Year + "-12-31" + "|" + classify));
                    }
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 客户终试数
            // The final-interview tile (客户终试数) counts active ClientInterview notes in
            // KeyProjectPRNote whose NoteStatus is 'Final', dated by Interviewdate.
            // isnull(Type,'') and isnull(NoteStatus,'') make NULLs compare as empty strings, so
            // those rows fall outside the filter.
            if (strType == "overinterview")
            {
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // The scope column is ModifyUser. The personal branch also rewrites strWhere
                    // to a ModifyUser predicate, which the plan query below renames.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " ModifyUser=" + user.UserID.ToString();
                        strWhere1 = " ModifyUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        // Team scope matches notes whose ModifyUser is the user or is among the
                        // A0188 values returned from A01.
                        strWhere1 = " (ModifyUser=" + user.UserID.ToString() + " or ModifyUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    string sql1 = "";

                    // The headline is the count of final client interviews in the selected period,
                    // inclusive of both bounds.
                    int curCount = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final'  and Interviewdate Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    // The plan query sums PlanValue from KeyDesktopPlan where PlanType equals this
                    // tile's key and DateBegin and DateEnd equal the period strings exactly, not
                    // by range. Its scope renames ModifyUser to A0188: in personal mode, "
                    // ModifyUser=5" becomes " A0188=5". In the other modes strWhere already names
                    // A0188 or is (1=1).
                    sql1 = "select isnull(sum(isnull(PlanValue,0)),0) from KeyDesktopPlan where  PlanType='" + strType + "' and DateBegin='" + beginDate + "' and DateEnd='" + endDate + "' and " + strWhere.Replace("ModifyUser", "A0188");
                    int curValue = int.Parse(ld.ExecuteScalar(sql1).ToString());
                    int monthCount = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int befMonthCount = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // Today's count, from midnight to 23:59:59, becomes the "今天：" text in place of
                    // a year total.
                    int curDayMonth = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());

                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // The month-over-month percentage rules are the same as in the other count
                    // tiles.
                    if (befMonthCount != 0)
                    {
                        if (monthCount > befMonthCount)
                        {
                            float days = ((monthCount - (float)befMonthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befMonthCount - (float)monthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (monthCount != 0)
                    {
                        // One final interview this month against none last month reads "100%".
                        dayBaifenbi = System.Convert.ToString(monthCount * 100) + "%";
                        baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (monthCount > befMonthCount)
                    {
                        huanbi = 1;
                    }

                    // There is no demo-mode split here, so both links are always built. The second
                    // link uses today's date as both begin and end.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("overinterview", true, "客户终试数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#f8ac59", "/table#?type=DesktopOverInterviewTotalDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopOverInterviewTotalDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

                }

                catch (Exception e)
                {
                }
            }
            #endregion

            #region 客户面试数
            // The customer-interview tile (客户面试数) matches the final-interview tile but has no
            // NoteStatus condition. For the same window and scope, its count is therefore always
            // at least the final count.
            if (strType == "customerinterview")
            {
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // The scope column is ModifyUser, with the same personal and team forms as the
                    // final-interview tile.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " ModifyUser=" + user.UserID.ToString();
                        strWhere1 = " ModifyUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (ModifyUser=" + user.UserID.ToString() + " or ModifyUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    string sql1 = "";

                    // The headline counts every active client interview in the selected period,
                    // whatever its status.
                    int curCount = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    // This plan query uses PlanType 'customerinterview' with the same exact-match
                    // date rule and the renamed scope.
                    sql1 = "select isnull(sum(isnull(PlanValue,0)),0) from KeyDesktopPlan where  PlanType='" + strType + "' and DateBegin='" + beginDate + "' and DateEnd='" + endDate + "' and " + strWhere.Replace("ModifyUser", "A0188");
                    int curValue = int.Parse(ld.ExecuteScalar(sql1).ToString());
                    int monthCount = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int befMonthCount = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // The day window runs from midnight to 23:59:59 of the current date.
                    int curDayMonth = int.Parse(ld.ExecuteScalar("  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());

                    string dayBaifenbi = "";
                    string baifenbi = "";
                    if (befMonthCount != 0)
                    {
                        if (monthCount > befMonthCount)
                        {
                            float days = ((monthCount - (float)befMonthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befMonthCount - (float)monthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (monthCount != 0)
                    {
                        dayBaifenbi = System.Convert.ToString(monthCount * 100) + "%";
                        baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (monthCount > befMonthCount)
                    {
                        huanbi = 1;
                    }

                    // Both links use DesktopInterviewTotalDetail; the second is limited to today's
                    // date.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("customerinterview", true, "客户面试数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#f8ac59", "/table#?type=DesktopInterviewTotalDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopInterviewTotalDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 推荐简历数
            // The recommendation tile counts KeyPR_Recommend rows dated by RDate, scoped on
            // RA0188. It has no active-flag filter.
            if (strType == "recommend")
            {
                try
                {
                    string monthBeginDate = "";
                    string befMonthBeginDate = "";
                    monthBeginDate = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    befMonthBeginDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");

                    string strWhere1 = " (1=1) ";
                    // In personal mode, rows match on RA0188 equal to the current user's ID.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " RA0188=" + user.UserID.ToString();
                        strWhere1 = " RA0188=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        // Team scope compares RA0188 with the A0188 list from A01.
                        strWhere1 = " (RA0188=" + user.UserID.ToString() + " or RA0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // The headline counts recommendations in the selected period.
                    int curCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyPR_Recommend where RDate Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    int monthCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyPR_Recommend where RDate Between '" + monthBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int befMonthCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyPR_Recommend where RDate Between '" + befMonthBeginDate + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // Today's count fills the secondary text, as in the interview tiles.
                    int curDayMonth = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyPR_Recommend where RDate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // Months are compared here, with the zero-base rule applying when last month
                    // had none.
                    if (befMonthCount != 0)
                    {
                        if (monthCount > befMonthCount)
                        {
                            float days = ((monthCount - (float)befMonthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befMonthCount - (float)monthCount) / befMonthCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (monthCount != 0)
                    {
                        // Four recommendations this month after none last month gives "400%".
                        dayBaifenbi = System.Convert.ToString(monthCount * 100) + "%";
                        baifenbi = "本月至今:" + monthCount.ToString() + "上月同期:" + befMonthCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (monthCount > befMonthCount)
                    {
                        huanbi = 1;
                    }

                    // Both links point to DesktopRecommendTableDetail; no demo-mode branch
                    // applies.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("recommend", true, "推荐客户数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#B5B9CF", "/table#?type=DesktopRecommendTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopRecommendTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 新增项目人选数
            // The project-candidate tile (项目人选数) counts KeyProjectResume rows by LastDate in the
            // selected period, scoped on LastA0188. Its comparison works on weeks instead of
            // months.
            if (strType == "newprojectresume")
            {
                try
                {
                    string weekBeginDate = "";
                    string weekEndDate = "";
                    string beginDate1 = "";
                    string endDate1 = "";

                    // The to-date week starts at the begin string from GetSundayAndSaturday; the
                    // previous week starts at the begin string from GetPreSundayAndSaturday.
                    GlobalView.GetSundayAndSaturday(ref weekBeginDate, ref weekEndDate);
                    weekEndDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    GlobalView.GetPreSundayAndSaturday(ref beginDate1, ref endDate1);
                    endDate1 = System.Convert.ToDateTime(weekEndDate).AddDays(-7).ToString("yyyy-MM-dd 23:59:59");

                    string strWhere1 = " (1=1) ";
                    // The scope column is LastA0188 in both the personal and team forms.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " LastA0188=" + user.UserID.ToString();
                        strWhere1 = " LastA0188=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (LastA0188=" + user.UserID.ToString() + " or LastA0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // The headline still follows iDateType, so a monthly headline can sit beside a
                    // weekly comparison.
                    int curCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProjectResume where LastDate Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    // This week's window ends at the current second.
                    int weekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProjectResume where LastDate Between '" + weekBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // The previous window ends exactly seven days before now. Seven days is always
                    // one whole week, so both windows cover the same elapsed span with no
                    // month-end clamping.
                    int befWeekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProjectResume where LastDate Between '" + beginDate1 + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int curDayMonth = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProjectResume where LastDate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // The text labels switch to 本周至今 and 上周同期 to show the weekly basis; the
                    // arithmetic is the same as the monthly tiles.
                    if (befWeekCount != 0)
                    {
                        if (weekCount > befWeekCount)
                        {
                            float days = ((weekCount - (float)befWeekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            // 6 this week against 4 last week gives (6-4.0)/4*100 = 50, so "50%".
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befWeekCount - (float)weekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (weekCount != 0)
                    {
                        // With no rows in last week's window, 4 this week gives "400%".
                        dayBaifenbi = System.Convert.ToString(weekCount * 100) + "%";
                        baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                    }

                    // A tie between the weeks gives 0, as does a fall.
                    int huanbi = 0;
                    if (weekCount > befWeekCount)
                    {
                        huanbi = 1;
                    }

                    // Both links use DesktopProjectResumeTableDetail, and the second covers today
                    // only.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("newprojectresume", true, "项目人选数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#A3B68F", "/table#?type=DesktopProjectResumeTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopProjectResumeTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 新增项目数
            // The new-project tile counts KeyProject rows by PCreateTime, scoped on BDUser. It
            // excludes pstatus '-1' and treats a NULL pstatus as '0', so those projects are
            // counted.
            if (strType == "newproject")
            {
                try
                {
                    string weekBeginDate = "";
                    string weekEndDate = "";
                    string beginDate1 = "";
                    string endDate1 = "";

                    GlobalView.GetSundayAndSaturday(ref weekBeginDate, ref weekEndDate);
                    weekEndDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    GlobalView.GetPreSundayAndSaturday(ref beginDate1, ref endDate1);
                    endDate1 = System.Convert.ToDateTime(weekEndDate).AddDays(-7).ToString("yyyy-MM-dd 23:59:59");

                    string strWhere1 = " (1=1) ";
                    // In personal mode, projects match on BDUser equal to the current user's ID.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " BDUser=" + user.UserID.ToString();
                        strWhere1 = " BDUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (BDUser=" + user.UserID.ToString() + " or BDUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // The headline counts projects created in the selected period.
                    int curCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    int weekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProject where  isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + weekBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // The previous week's window runs from the previous week's start to seven days
                    // before now.
                    int befWeekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProject where  isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + beginDate1 + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int curDayMonth = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyProject where  isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // The weekly percentage rules match the project-candidate tile.
                    if (befWeekCount != 0)
                    {
                        if (weekCount > befWeekCount)
                        {
                            float days = ((weekCount - (float)befWeekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befWeekCount - (float)weekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (weekCount != 0)
                    {
                        // Two new projects this week after none the week before gives "200%".
                        dayBaifenbi = System.Convert.ToString(weekCount * 100) + "%";
                        baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (weekCount > befWeekCount)
                    {
                        huanbi = 1;
                    }

                    // Both links point to DesktopNewProjectDetail.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("newproject", true, "新增项目数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#A3B4CF", "/table#?type=DesktopNewProjectDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopNewProjectDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 新增客户数
            // The new-customer tile counts KeyCustomer rows by CTime whose CustomerType is 1 or 2
            // and whose FolderID is set and not '-1'. A NULL CustomerType becomes 0 and is
            // excluded. The scope is on CCreater.
            if (strType == "newcustomer")
            {
                try
                {
                    string weekBeginDate = "";
                    string weekEndDate = "";
                    string beginDate1 = "";
                    string endDate1 = "";

                    GlobalView.GetSundayAndSaturday(ref weekBeginDate, ref weekEndDate);
                    weekEndDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    GlobalView.GetPreSundayAndSaturday(ref beginDate1, ref endDate1);
                    endDate1 = System.Convert.ToDateTime(weekEndDate).AddDays(-7).ToString("yyyy-MM-dd 23:59:59");

                    string strWhere1 = " (1=1) ";
                    // In personal mode, customers match on CCreater equal to the current user's
                    // ID.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " CCreater=" + user.UserID.ToString();
                        strWhere1 = " CCreater=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (CCreater=" + user.UserID.ToString() + " or CCreater in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // The headline counts qualifying customers created in the selected period.
                    int curCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    int weekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyCustomer where  isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + weekBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // Last week's window is the previous week's start up to seven days before now.
                    int befWeekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyCustomer where  isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + beginDate1 + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int curDayMonth = int.Parse(ld.ExecuteScalar("select count(*) F1 from KeyCustomer where  isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // Weekly comparison, with the zero-base fallback when last week had none.
                    if (befWeekCount != 0)
                    {
                        if (weekCount > befWeekCount)
                        {
                            float days = ((weekCount - (float)befWeekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befWeekCount - (float)weekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (weekCount != 0)
                    {
                        // 3 new customers this week after none the week before gives "300%".
                        dayBaifenbi = System.Convert.ToString(weekCount * 100) + "%";
                        baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (weekCount > befWeekCount)
                    {
                        huanbi = 1;
                    }

                    // Both links use DesktopNewCustomerDetail, and the second covers today only.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("newcustomer", true, "新增客户数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#A394CF", "/table#?type=DesktopNewCustomerDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopNewCustomerDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));
                }
                catch (Exception e)
                {
                }
            }
            #endregion

            #region 新增人才数
            // The new-talent tile (新增人才数) counts ZPResumeInfo rows by RDate that are active or
            // have no active flag, scoped on CreUser.
            if (strType == "newrc")
            {
                try
                {
                    string weekBeginDate = "";
                    string weekEndDate = "";
                    string beginDate1 = "";
                    string endDate1 = "";

                    GlobalView.GetSundayAndSaturday(ref weekBeginDate, ref weekEndDate);
                    weekEndDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    GlobalView.GetPreSundayAndSaturday(ref beginDate1, ref endDate1);
                    endDate1 = System.Convert.ToDateTime(weekEndDate).AddDays(-7).ToString("yyyy-MM-dd 23:59:59");

                    string strWhere1 = " (1=1) ";
                    // In personal mode, resumes match on CreUser equal to the current user's ID.
                    if (classify.Trim() == "personal")
                    {
                        strWhere = " CreUser=" + user.UserID.ToString();
                        strWhere1 = " CreUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        strWhere1 = " (CreUser=" + user.UserID.ToString() + " or CreUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // The headline counts resumes recorded in the selected period.
                    int curCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from ZPResumeInfo where isnull(active,1)=1 and RDate Between '" + beginDate + "' and '" + endDate + "' and " + strWhere1).ToString());
                    int weekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from ZPResumeInfo where  isnull(active,1)=1 and  RDate Between '" + weekBeginDate + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    // The previous week's window ends seven days before now, so it covers the same
                    // elapsed span as this week's.
                    int befWeekCount = int.Parse(ld.ExecuteScalar("select count(*) F1 from ZPResumeInfo where  isnull(active,1)=1 and  RDate Between '" + beginDate1 + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + strWhere1).ToString());
                    int curDayMonth = int.Parse(ld.ExecuteScalar("select count(*) F1 from ZPResumeInfo where  isnull(active,1)=1 and RDate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere1).ToString());


                    string dayBaifenbi = "";
                    string baifenbi = "";
                    // The weekly percentage and labels are the same as the other week-based tiles.
                    if (befWeekCount != 0)
                    {
                        if (weekCount > befWeekCount)
                        {
                            float days = ((weekCount - (float)befWeekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                        }
                        else
                        {
                            float days = ((befWeekCount - (float)weekCount) / befWeekCount) * 100;
                            int tempDays = (int)days;
                            dayBaifenbi = tempDays + "%";
                            baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比下降:" + dayBaifenbi;
                        }
                    }
                    else if (weekCount != 0)
                    {
                        // 5 new resumes this week against none last week gives "500%".
                        dayBaifenbi = System.Convert.ToString(weekCount * 100) + "%";
                        baifenbi = "本周至今:" + weekCount.ToString() + "上周同期:" + befWeekCount + "环比增长:" + dayBaifenbi;
                    }

                    int huanbi = 0;
                    if (weekCount > befWeekCount)
                    {
                        huanbi = 1;
                    }

                    // Both links use DesktopNewCVDetail; the second is limited to today's date.
                    list.Add(new mi<string, bool, string, string, int, int, string, string, string, int, string, string, string>("newrc", true, "新增人才数", arrdate, iDateType, curCount, "今天：" + curDayMonth, dayBaifenbi, baifenbi, huanbi, "#B5B9CF", "/table#?type=DesktopNewCVDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(beginDate).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(endDate).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopNewCVDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));
                }
                catch (Exception e)
                {
                }
            }
            #endregion
            // Every strType reaches this return. The list holds the one tile built above, or
            // nothing when the key did not match or its block threw.
            return list;
        }

    }
}
