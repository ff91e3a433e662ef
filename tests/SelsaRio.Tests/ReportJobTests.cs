using LsDataAccess;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>Jobs of reportController: reports and charts, plans.</summary>
    [Collection("Database")]
    public class ReportJobTests
    {
        [Fact] // J46
        public void CandidatesAreCountedByDecadeOfBirth()
        {
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0103,active) values ('五十年代','1955',1)");
            Assert.Contains("{\"groupname\":\"1950-1959\",\"groupvalue\":1}", Signed.Json(Signed.As<reportController>().getresumegroupcnt("a0103")));
        }

        [Fact] // J48
        public void APlanSavedIsInTheReportOfItsPeriod()
        {
            var c = Signed.As<reportController>();
            Assert.Contains("true", Signed.Json(c.saveplanfordesktopone("{\"type\":\"推荐\",\"planvalue\":\"12\",\"startDate\":\"2031-03-01\",\"endDate\":\"2031-03-31\",\"remark\":\"三月\"}")));
            string json = Signed.Json(c.getplanforreport("2031-03-01", "2031-03-31"));
            Assert.Contains("推荐", json);
            Assert.Contains("12", json);
        }
    }
}
