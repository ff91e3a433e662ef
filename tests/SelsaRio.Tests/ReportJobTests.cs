using System.Linq;
using System.IO;
using System.Web.Mvc;
using LsDataAccess;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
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
    }
}
