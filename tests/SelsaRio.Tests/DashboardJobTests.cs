/*
 * Exercises the oa and ranking controllers against the shared test database: a daily report is
 * saved through savedayrepor and read back with getdayreport for the same daytype, and a ranking
 * row inserted straight into the table must appear in the ranking list.
 */
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J8 dashboard: the week's daily report, saved and read back.</summary>
    [Collection("Database")]
    public class DashboardJobTests
    {
        [Fact]
        public void DailyReportIsSavedAndReadBack()
        {
            var c = Signed.As<oaController>();
            c.savedayrepor("{\"daytype\":\"0\",\"day1\":\"called Li\",\"day2\":\"\",\"day3\":\"\",\"day4\":\"\",\"day5\":\"\",\"day6\":\"\"}");
            // The read asks for userid -99, so the assertion holds only when the save above was
            // stored under that id.
            Assert.Contains("\"D1\":\"called Li\"", Signed.Json(c.getdayreport("{\"daytype\":\"0\",\"userid\":-99}")));
        }

        [Fact]
        public void DailyReportSentWithADayLeftOutKeepsTheSavedOne()
        {
            var c = Signed.As<oaController>();
            c.savedayrepor("{\"daytype\":\"-1\",\"day1\":\"met Wang\",\"day2\":\"\",\"day3\":\"\",\"day4\":\"\",\"day5\":\"\",\"day6\":\"\"}");
            // Record.Exception swallows whatever the partial save does, so the test passes whether
            // it throws or returns; only the stored day1 text is checked.
            Record.Exception(() => c.savedayrepor("{\"daytype\":\"-1\",\"day1\":\"met Zhao\"}"));
            Assert.Contains("\"D1\":\"met Wang\"", Signed.Json(c.getdayreport("{\"daytype\":\"-1\",\"userid\":-99}")));
        }

        [Fact]
        public void RankingListsTheUsersYearRank()
        {
            // The row carries the current year and user -99, and list is expected to report its
            // YearOrder of 7 as yearRank.
            new LsDataAccess.TDataAccess().ExecuteNonQuery("insert into KeyKPIMoney1 (A0188,YearID,YearOrder,YearTotalV) values (-99," + System.DateTime.Now.Year + ",7,'100')");
            Assert.Contains("\"yearRank\":\"7\"", Signed.Json(Signed.As<rankingController>().list(new SelsaRio.Entity.Query.CommonQuery())));
        }
    }
}
