/*
 * Recomputes, for one year, the twelve monthly amounts and monthly percentage texts held in
 * KeyKPIMoney rows. Two GlobalView settings choose one of four ways to build the amounts. The
 * first setting picks the source: Revenue summed per A0188 from KeyLYMoneyCash, or ProjectMoney
 * summed per LastUser from KeyProject_LY for four listed LYStatus codes. The second setting picks
 * which date column places a record in a month. Whichever branch runs sends one batch that zeroes
 * and refills Month1R to Month12R, and a second batch then turns each MonthNR and MonthN pair into
 * MonthNV, so the two batches must run in that order.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using System;
using System.Data.SqlClient;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        #region 指派KPI合同额明细报告
        /// <summary>
        /// 指派KPI合同额明细报告
        /// </summary>
        private void ExeKeyKPIMoneyDetail(string strYear)
        {
            // The year arrives as text, for example "2023", and is spliced both into the date
            // literals and into bare YearID comparisons. Only KeyKPIMoney rows whose YearID equals
            // that year are changed, and rows of other years keep their values. Any exception
            // raised while building or running the SQL leaves through the catch at the end of the
            // method.
            try
            {
                // One TDataAccess instance runs both batches, one ExecuteNonQuery call each: first
                // the branch's amount batch, then the shared percentage batch. Each call sends all
                // of its space-separated statements in a single round trip.
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                // strSQL collects space-separated UPDATE statements. Each branch starts it with a
                // plain assignment for the January reset and then appends with +=. The percentage
                // step later starts it with a plain assignment again, so the amount statements are
                // never sent a second time.
                string strSQL = "";

                // Only the exact text "1" selects the KeyLYMoneyCash source. Any other value,
                // including null or an empty string, falls through to the KeyProject_LY branches
                // below. In either case both setting reads happen before any SQL is built.
                if (GlobalView.GetLYPayFlagParam() == "1")
                {
                    //按运维来款统计
                    if (GlobalView.GetKeyRYResultTZF11FlagParam() == "1")
                    {
                        #region 按运维来款统计
                        // Each month's statements embed whatever StartTime and EndTime hold when
                        // they are appended. The pair must therefore be reassigned before that
                        // month's two statements are added, or the month would silently reuse the
                        // previous month's range.
                        string StartTime = "";
                        string EndTime = "";

                        // Each month runs from 00:00:00 on its first day to 23:59:59 on its last,
                        // and Between includes both ends. For "2023" January is "2023-01-01
                        // 00:00:00" to "2023-01-31 23:59:59", so a row dated 2023-01-31 18:00
                        // counts in Month1R.
                        StartTime = strYear + "-01-01 00:00:00";
                        EndTime = strYear + "-01-31 23:59:59";
                        // The reset must come before the refill. The join update that follows only
                        // reaches rows whose A0188 appears in that month's grouped cash rows.
                        // Without the reset, a person with no cash in the month would keep the
                        // Month1R left by an earlier run. After the reset, such a row shows 0,
                        // which the percentage step turns into "0.0%".
                        strSQL = "update KeyKPIMoney set Month1R=0 where YearID=" + strYear;

                        // T1 sums Revenue per A0188 over the month, reading null Revenue as 0, and
                        // the UPDATE ... FROM join copies each sum onto the row with the same
                        // A0188 and year. For example, January rows of 300, 200 and null for one
                        // A0188 give F1 = 500. A cash row whose A0188 has no KeyKPIMoney row for
                        // the year is simply not matched. The leading space keeps this statement
                        // separate from the previous one in the batch.
                        strSQL += " update KeyKPIMoney set Month1R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        // February ends on day 28 unless the test below moves it to day 29.
                        StartTime = strYear + "-02-01 00:00:00";
                        EndTime = strYear + "-02-28 23:59:59";
                        // int.Parse throws for a null or non-numeric year. Because nothing has
                        // been sent to the database yet, such a failure leaves every row
                        // unchanged. For "2024", 2024 % 4 == 0 and the end becomes "2024-02-29
                        // 23:59:59"; for "2023" it stays "2023-02-28 23:59:59".
                        if (int.Parse(strYear) % 4 == 0)
                        {
                            EndTime = strYear + "-02-29 23:59:59";
                        }

                        // The February reset and refill use the end bound chosen just above, so 29
                        // February rows are included only when the divisibility test passed.
                        strSQL += " update KeyKPIMoney set Month2R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month2R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        // March, like every month from here on, fixes its bounds with no
                        // year-dependent test.
                        StartTime = strYear + "-03-01 00:00:00";
                        EndTime = strYear + "-03-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month3R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month3R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;


                        // April ends on day 30. June, September and November also end on day 30;
                        // all the remaining months end on day 31.
                        StartTime = strYear + "-04-01 00:00:00";
                        EndTime = strYear + "-04-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month4R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month4R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-05-01 00:00:00";
                        EndTime = strYear + "-05-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month5R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month5R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-06-01 00:00:00";
                        EndTime = strYear + "-06-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month6R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month6R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-07-01 00:00:00";
                        EndTime = strYear + "-07-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month7R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month7R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-08-01 00:00:00";
                        EndTime = strYear + "-08-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month8R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month8R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;


                        // September's range stops at day 30, so a row dated the 31st would fall
                        // into no month here.
                        StartTime = strYear + "-09-01 00:00:00";
                        EndTime = strYear + "-09-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month9R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month9R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-10-01 00:00:00";
                        EndTime = strYear + "-10-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month10R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month10R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-11-01 00:00:00";
                        EndTime = strYear + "-11-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month11R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month11R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        // December closes the year. Taken together, the twelve ranges run from 1
                        // January 00:00:00 to 31 December 23:59:59 with no overlap, so each dated
                        // row adds to at most one MonthNR.
                        StartTime = strYear + "-12-01 00:00:00";
                        EndTime = strYear + "-12-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month12R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month12R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  WorkDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        // This call sends the 24 statements built above, a reset and a refill for
                        // each of the twelve months, together.
                        da.ExecuteNonQuery(strSQL);
                        #endregion
                    }
                    else
                    {
                        #region 按录入时间统计
                        // Same construction as the WorkDate branch, but cash rows are placed in
                        // months by OfferDate. For example, a row with WorkDate in January and
                        // OfferDate in February adds to Month1R in the branch above but to Month2R
                        // here.
                        string StartTime = "";
                        string EndTime = "";

                        // January bounds come first because this branch also opens strSQL with a
                        // plain assignment for the Month1R reset.
                        StartTime = strYear + "-01-01 00:00:00";
                        EndTime = strYear + "-01-31 23:59:59";
                        strSQL = "update KeyKPIMoney set Month1R=0 where YearID=" + strYear;

                        // OfferDate decides the month. A row whose OfferDate is null fails the
                        // Between test and adds to no month, even if its WorkDate is set.
                        strSQL += " update KeyKPIMoney set Month1R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-02-01 00:00:00";
                        EndTime = strYear + "-02-28 23:59:59";
                        // Same February rule as the WorkDate branch. A non-numeric year fails here
                        // before this branch's batch is sent.
                        if (int.Parse(strYear) % 4 == 0)
                        {
                            EndTime = strYear + "-02-29 23:59:59";
                        }

                        strSQL += " update KeyKPIMoney set Month2R=0 where YearID=" + strYear;
                        // The February refill in this branch also draws on KeyLYMoneyCash. Only
                        // the date column differs from the WorkDate branch.
                        strSQL += " update KeyKPIMoney set Month2R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-03-01 00:00:00";
                        EndTime = strYear + "-03-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month3R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month3R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-04-01 00:00:00";
                        EndTime = strYear + "-04-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month4R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month4R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-05-01 00:00:00";
                        EndTime = strYear + "-05-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month5R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month5R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-06-01 00:00:00";
                        EndTime = strYear + "-06-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month6R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month6R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-07-01 00:00:00";
                        EndTime = strYear + "-07-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month7R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month7R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-08-01 00:00:00";
                        EndTime = strYear + "-08-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month8R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month8R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-09-01 00:00:00";
                        EndTime = strYear + "-09-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month9R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month9R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-10-01 00:00:00";
                        EndTime = strYear + "-10-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month10R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month10R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-11-01 00:00:00";
                        EndTime = strYear + "-11-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month11R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month11R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-12-01 00:00:00";
                        EndTime = strYear + "-12-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month12R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month12R=T1.F1 from KeyKPIMoney,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash where "
                                       + "  OfferDate Between '" + StartTime + "' and '" + EndTime + "' group by A0188) T1 where KeyKPIMoney.A0188=T1.A0188 and KeyKPIMoney.YearID=" + strYear;

                        // This call sends this branch's 24 statements; the percentage batch
                        // follows after the outer if/else.
                        da.ExecuteNonQuery(strSQL);
                        #endregion
                    }
                }
                else
                {
                    //按运维来款统计
                    if (GlobalView.GetKeyRYResultTZF11FlagParam() == "1")
                    {
                        #region 按运维来款统计
                        // The KeyProject_LY branches sum ProjectMoney instead of Revenue and group
                        // by LastUser. In this one, WorkDate1 places each record in a month.
                        string StartTime = "";
                        string EndTime = "";

                        // The bounds follow the same first-to-last-day pattern as the cash
                        // branches, so one year of records is again split into twelve ranges that
                        // do not overlap.
                        StartTime = strYear + "-01-01 00:00:00";
                        EndTime = strYear + "-01-31 23:59:59";
                        strSQL = "update KeyKPIMoney set Month1R=0 where YearID=" + strYear;

                        // Only records whose LYStatus equals one of the four quoted codes count;
                        // the codes are compared as text. T1's LastUser is matched against
                        // KeyKPIMoney.A0188, so the sum lands on the row of the person in
                        // LastUser. Example: two qualifying January records of 1000 and 500 for
                        // one LastUser give Month1R = 1500. A third record with another status, or
                        // with WorkDate1 null, adds nothing.
                        strSQL += " update KeyKPIMoney set Month1R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                        + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-02-01 00:00:00";
                        EndTime = strYear + "-02-28 23:59:59";
                        // Same February rule, so a non-numeric year fails before anything in this
                        // branch is sent.
                        if (int.Parse(strYear) % 4 == 0)
                        {
                            EndTime = strYear + "-02-29 23:59:59";
                        }

                        strSQL += " update KeyKPIMoney set Month2R=0 where YearID=" + strYear;
                        // The February refill keeps the status filter and the LastUser grouping
                        // unchanged. Only the date bounds move from month to month.
                        strSQL += " update KeyKPIMoney set Month2R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                         + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-03-01 00:00:00";
                        EndTime = strYear + "-03-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month3R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month3R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                        + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-04-01 00:00:00";
                        EndTime = strYear + "-04-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month4R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month4R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-05-01 00:00:00";
                        EndTime = strYear + "-05-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month5R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month5R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                        + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-06-01 00:00:00";
                        EndTime = strYear + "-06-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month6R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month6R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-07-01 00:00:00";
                        EndTime = strYear + "-07-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month7R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month7R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-08-01 00:00:00";
                        EndTime = strYear + "-08-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month8R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month8R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-09-01 00:00:00";
                        EndTime = strYear + "-09-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month9R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month9R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-10-01 00:00:00";
                        EndTime = strYear + "-10-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month10R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month10R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-11-01 00:00:00";
                        EndTime = strYear + "-11-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month11R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month11R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-12-01 00:00:00";
                        EndTime = strYear + "-12-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month12R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month12R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and WorkDate1 Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        // This call sends this branch's 24 statements.
                        da.ExecuteNonQuery(strSQL);
                        #endregion
                    }
                    else
                    {
                        #region 按来款通知单时间统计
                        // Same ProjectMoney, LYStatus and LastUser logic as the WorkDate1 branch,
                        // but LYDate places each record in a month.
                        string StartTime = "";
                        string EndTime = "";

                        StartTime = strYear + "-01-01 00:00:00";
                        EndTime = strYear + "-01-31 23:59:59";
                        strSQL = "update KeyKPIMoney set Month1R=0 where YearID=" + strYear;

                        // A record with LYDate in January and WorkDate1 in March adds to Month1R
                        // here but to Month3R in the branch above. A null LYDate adds to no month.
                        strSQL += " update KeyKPIMoney set Month1R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                        + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-02-01 00:00:00";
                        EndTime = strYear + "-02-28 23:59:59";
                        // Same February rule as the other three branches.
                        if (int.Parse(strYear) % 4 == 0)
                        {
                            EndTime = strYear + "-02-29 23:59:59";
                        }

                        strSQL += " update KeyKPIMoney set Month2R=0 where YearID=" + strYear;
                        // The February refill for this branch uses LYDate against the end bound
                        // chosen just above.
                        strSQL += " update KeyKPIMoney set Month2R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                         + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-03-01 00:00:00";
                        EndTime = strYear + "-03-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month3R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month3R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                        + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-04-01 00:00:00";
                        EndTime = strYear + "-04-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month4R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month4R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-05-01 00:00:00";
                        EndTime = strYear + "-05-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month5R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month5R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                        + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-06-01 00:00:00";
                        EndTime = strYear + "-06-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month6R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month6R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-07-01 00:00:00";
                        EndTime = strYear + "-07-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month7R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month7R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-08-01 00:00:00";
                        EndTime = strYear + "-08-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month8R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month8R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-09-01 00:00:00";
                        EndTime = strYear + "-09-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month9R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month9R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-10-01 00:00:00";
                        EndTime = strYear + "-10-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month10R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month10R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;


                        StartTime = strYear + "-11-01 00:00:00";
                        EndTime = strYear + "-11-30 23:59:59";

                        strSQL += " update KeyKPIMoney set Month11R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month11R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        StartTime = strYear + "-12-01 00:00:00";
                        EndTime = strYear + "-12-31 23:59:59";

                        strSQL += " update KeyKPIMoney set Month12R=0 where YearID=" + strYear;
                        strSQL += " update KeyKPIMoney set Month12R=T1.F1 from KeyKPIMoney,( select sum(isnull(ProjectMoney,0)) F1,LastUser from KeyProject_LY where "
                                       + " KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + StartTime + "' and '" + EndTime + "' group by LastUser) T1 where KeyKPIMoney.A0188=T1.LastUser and KeyKPIMoney.YearID=" + strYear;

                        // This call sends this branch's 24 statements, which finish the MonthNR
                        // refill before the percentage batch below is built.
                        da.ExecuteNonQuery(strSQL);
                        #endregion
                    }
                }

                //计算百分比
                strSQL = "update KeyKPIMoney set Month1V= cast(cast(cast(Month1R as float)/cast(Month1 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month1,0)<>0 and YearID=" + strYear;
                // For each month, MonthNV becomes MonthNR divided by MonthN, times 100, rounded to
                // one decimal by the decimal(10,1) cast, then turned into text with '%' appended.
                // Example: Month2R 2500 against Month2 10000 gives 25, stored as "25.0%"; 1
                // against 3 gives 33.33…, stored as "33.3%". Rows whose MonthN is 0 or null are
                // skipped, which avoids dividing by zero, and they keep whatever MonthNV they held
                // before.
                strSQL += " update KeyKPIMoney set Month2V= cast(cast(cast(Month2R as float)/cast(Month2 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month2,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month3V= cast(cast(cast(Month3R as float)/cast(Month3 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month3,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month4V= cast(cast(cast(Month4R as float)/cast(Month4 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month4,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month5V= cast(cast(cast(Month5R as float)/cast(Month5 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month5,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month6V= cast(cast(cast(Month6R as float)/cast(Month6 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month6,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month7V= cast(cast(cast(Month7R as float)/cast(Month7 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month7,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month8V= cast(cast(cast(Month8R as float)/cast(Month8 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month8,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month9V= cast(cast(cast(Month9R as float)/cast(Month9 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month9,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month10V= cast(cast(cast(Month10R as float)/cast(Month10 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month10,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month11V= cast(cast(cast(Month11R as float)/cast(Month11 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month11,0)<>0 and YearID=" + strYear;
                strSQL += " update KeyKPIMoney set Month12V= cast(cast(cast(Month12R as float)/cast(Month12 as float)*100 as decimal(10,1)) as varchar)+'%' where isnull(Month12,0)<>0 and YearID=" + strYear;

                // This batch runs after the branch's amount batch, so every percentage is computed
                // from the freshly refilled MonthNR values for the same year.
                da.ExecuteNonQuery(strSQL);
            }
            catch (Exception)
            {
                // The bare throw rethrows the same exception with its stack trace intact.
                // Statements already sent by an earlier ExecuteNonQuery call are not reversed
                // here. If the percentage batch fails, the refilled MonthNR values therefore stay
                // next to the MonthNV texts from before.
                throw;
            }
        }
        #endregion
    }
}
