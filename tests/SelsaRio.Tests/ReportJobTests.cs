using System.IO;
using System.Linq;
using System.Web.Mvc;
using LsDataAccess;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;
using static SelsaRio.Tests.ClientJobTests;

namespace SelsaRio.Tests
{
    /// <summary>Jobs of reportController: reports and charts, their Excel export, plans.</summary>
    [Collection("Database")]
    public class ReportJobTests
    {
        [Fact]
        public void KpiReportExportsItsRowsAsAnXlsWorkbook()
        {
            var db = new TDataAccess();
            object cid = db.ExecuteScalar("insert into KeyCustomer (CName) values ('Acme'); select @@IDENTITY");
            object pid = db.ExecuteScalar("insert into KeyProject (PName,PCustomer,POrder,PResponse) values ('Engineer','" + cid + "',3,'Li'); select @@IDENTITY");
            db.ExecuteNonQuery("insert into KeyProjectReport1 (ProjectID,F1,CreUser) values (" + pid + ",'4',-99)");

            var file = (FileContentResult)Signed.As<reportController>().kpi(new ReportQuery { output = "csv", table_type = "ZPReport1" });

            ISheet sheet = new HSSFWorkbook(new MemoryStream(file.FileContents)).GetSheetAt(0);
            Assert.Equal("职位负责人", sheet.GetRow(0).GetCell(0).StringCellValue);
            IRow row = sheet.GetRow(1);
            Assert.Equal(new[] { "Li", "★★★", "Acme", "Engineer", "4" },
                new[] { 0, 1, 2, 4, 9 }.Select(c => row.GetCell(c).StringCellValue).ToArray());
        }

        [Fact]
        public void PaymentExportPutsEachValueUnderItsHeader()
        {
            var db = new TDataAccess();
            object ly = db.ExecuteScalar("insert into KeyProject_LY (A0101,ProjectMoney) values ('回款人',30000); select @@IDENTITY");
            object pay = db.ExecuteScalar("insert into KeyCusHT_Pay (MoneyTime) values ('2037-05-06'); select @@IDENTITY");
            db.ExecuteNonQuery("insert into KeyLYMoneyCash (LYID,PayID,A0188,Revenue,Revenue2,AllotDate) values (" + ly + "," + pay + ",-99,12000,'3000','2037-05-07')");

            var file = (FileContentResult)Signed.As<reportController>().kpi(new ReportQuery { output = "csv", table_type = "table4", start = "2037-05-01", end = "2037-05-31" });

            ISheet sheet = new HSSFWorkbook(new MemoryStream(file.FileContents)).GetSheetAt(0);
            Assert.Equal(new[] { "项目费用", "分配到业绩", "分配到提成" }, new[] { 7, 8, 9 }.Select(c => sheet.GetRow(0).GetCell(c).StringCellValue).ToArray());
            IRow row = sheet.GetRow(1);
            Assert.Equal("回款人", row.GetCell(3).StringCellValue);
            Assert.Equal(new[] { "30000", "12000", "3000" }, new[] { 7, 8, 9 }.Select(c => row.GetCell(c).StringCellValue).ToArray());
        }

        [Fact] // HeadHunterKPI: a headhunter without placements in the range
        public void AHeadhunterWithoutPlacementsInTheRangeKeepsNoFiguresOfAnEarlierExport()
        {
            new TDataAccess().ExecuteNonQuery("insert into KeyCustomer (CName,channeltype,httype) values ('猎头甲','headhunter','HT1') insert into KeyProject_LY (CVSource,LYStatus,WorkDate2) values ('猎头甲',77,'2036-03-10')");
            var c = Signed.As<reportController>();
            c.kpi(new ReportQuery { output = "csv", table_type = "HeadHunterKPI", start = "2036-03-01", end = "2036-03-31" });
            var file = (FileContentResult)c.kpi(new ReportQuery { output = "csv", table_type = "HeadHunterKPI", start = "2036-04-01", end = "2036-04-30" });

            ISheet sheet = new HSSFWorkbook(new MemoryStream(file.FileContents)).GetSheetAt(0);
            IRow row = Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Single(r => r.GetCell(0).StringCellValue == "猎头甲");
            Assert.Equal("", row.GetCell(1).StringCellValue);
        }

        [Fact] // J46
        public void CandidatesAreCountedByDecadeOfBirth()
        {
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0103,active) values ('五十年代','1955',1)");
            Assert.Contains("{\"groupname\":\"1950-1959\",\"groupvalue\":1}", Signed.Json(Signed.As<reportController>().getresumegroupcnt("a0103")));
        }

        [Fact]
        public void ABirthDateInTheLastYearOfADecadeIsCountedInThatDecade()
        {
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0103,active) values ('六十年代','1969-12-01',1)");
            Assert.Contains("{\"groupname\":\"1960-1969\",\"groupvalue\":1}", Signed.Json(Signed.As<reportController>().getresumegroupcnt("a0103")));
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

        [Fact]
        public void NewCandidatesAreCountedByMonth()
        {
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0117,CreUser) values ('本月新人',getdate(),9401)");
            string month = System.DateTime.Now.ToString("yyyyMM");
            Assert.Contains("\"YM\":\"" + month + "\",\"Cnt\":1", Signed.Json(Signed.As<reportController>().kpinewcvtu("{\"type2\":\"user\",\"ids\":[9401]}")));
        }

        [Fact]
        public void ACvSentThroughThePipelineIsCountedInItsMonth()
        {
            int sid = Shortlisted(out int job);
            Signed.As<joborderController>().sendcvstoclient(job, "{\"sids\":[" + sid + "],\"kpiuser\":9402}");
            Assert.Contains("\"YM\":\"" + System.DateTime.Now.ToString("yyyyMM") + "\",\"Cnt\":1", Signed.Json(Signed.As<reportController>().kpirecommendtu("{\"type2\":\"user\",\"ids\":[9402]}")));
        }

        [Fact]
        public void AnOnboardThroughThePipelineIsCountedInItsMonth()
        {
            int sid = Shortlisted(out _);
            var c = Signed.As<joborderController>(9403);
            c.offersign("{}", sid);
            c.onboard("{}", sid);
            Assert.Contains("\"YM\":\"" + System.DateTime.Now.ToString("yyyyMM") + "\",\"Cnt\":1", Signed.Json(Signed.As<reportController>().kpionboardtu("{\"type2\":\"user\",\"ids\":[9403]}")));
        }

        [Fact] // an offer salary with cents (a float column)
        public void AnOfferSalaryWithCentsKeepsTheOfferValueTile()
        {
            Signed.As<joborderController>(9404).offersign("{\"annualSalary\":300000.5}", Shortlisted(out _));
            Assert.Contains("Offer金额", Signed.Json(Signed.As<reportController>(9404).getlistfordesktopone("offer金额", 0, "personal")));
            var tj = typeof(SelsaRio.Logic.ReportLogic).Assembly.GetType("SelsaRio.Logic.GlobalView").GetField("_DeskTopTJFlag");
            tj.SetValue(null, "1"); // the desktop shows the offer-value tile
            try { Assert.Contains("Offer金额", Signed.Json(Signed.As<reportController>(9404).getlistfordesktop("personal", 0))); }
            finally { tj.SetValue(null, "-1"); }
        }

        [Fact] // the OKR columns are refreshed for the current month
        public void AConsultantsScoreIsKeptWhenTheOkrColumnsAreShown()
        {
            new TDataAccess().ExecuteNonQuery("insert into A01 (A0188,A0101,KPIType) values (9771,'OKR',77) insert into KeyKPIItem (ItemType,OneValue,ItemName) values ('77',2,'F3') insert into KeyPR_Recommend (RA0188) values (9771)");
            var okr = typeof(SelsaRio.Logic.ReportLogic).Assembly.GetType("SelsaRio.Logic.GlobalView").GetField("_RYTJShowOKRFlag", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            okr.SetValue(null, "1");
            try { Assert.Equal("2.0", Signed.Json(Signed.As<reportController>().exeoneusertotalpoints(9771))); }
            finally { okr.SetValue(null, "-1"); }
        }

        // A job with one candidate on its shortlist; returns the shortlist row's id.
        static int Shortlisted(out int job)
        {
            job = Seed("insert into KeyProject (PName,PCustomer,PStatus) values ('KPI Job','" + Client("KPI Client") + "',0)");
            return Seed("insert into KeyProjectResume (PID,RID,Status) values (" + job + "," + Seed("insert into zpresumeinfo (A0101) values ('KPI Candidate')") + ",1)");
        }
    }
}
