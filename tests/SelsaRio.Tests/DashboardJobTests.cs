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
            Assert.Contains("\"D1\":\"called Li\"", Signed.Json(c.getdayreport("{\"daytype\":\"0\",\"userid\":-99}")));
        }
    }
}
