/*
 * Builds spreadsheets in memory with NPOI, posts them to importerController as an uploaded file,
 * and checks two things: that upload reports one imported row, and that zpresumeinfo then holds
 * the name in A0101 for the number given in A0118. One test writes a legacy .xls from scratch. The
 * other fills in the .xlsx that export_template returns, placing values by header text so the
 * template's column order does not matter.
 */
using System.IO;
using LsDataAccess;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other.
    /// </summary>
    [Collection("Database")]
    public class ImportJobTests
    {
        [Fact]
        public void UploadedExcelTemplateAddsOneCandidatePerRow()
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("Sheet1");
            string[][] rows = { new[] { "姓名", "手机", "邮箱" }, new[] { "Li Lei", "13700001111", "lilei@example.com" } };
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < 3; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            var xls = new MemoryStream();
            book.Write(xls);
            var importer = Signed.As<importerController>();
            // The file is posted to the controller before upload is called; upload itself gets
            // only an empty JSON object.
            Signed.Post(importer, "candidates.xls", xls.ToArray());

            // The imported count is expected as the string "1", not as a number.
            Assert.Contains("\"data\":\"1\"", Signed.Json(importer.upload("{}")));
            Assert.Equal("Li Lei", new TDataAccess().ExecuteScalar("select A0101 from zpresumeinfo where A0118='13700001111'"));
        }

        [Fact]
        public void DownloadedTemplateFilledInAddsTheCandidate()
        {
            var template = (FileContentResult)Signed.As<importerController>().export_template("candidate");
            var book = new XSSFWorkbook(new MemoryStream(template.FileContents));
            var head = book.GetSheetAt(0).GetRow(0);
            var row = book.GetSheetAt(0).CreateRow(1);
            // Only cells present in the header row are visited; columns with any other header stay
            // empty in the data row.
            foreach (var cell in head.Cells)
                if (cell.StringCellValue == "姓名") row.CreateCell(cell.ColumnIndex).SetCellValue("Han Meimei");
                else if (cell.StringCellValue == "手机") row.CreateCell(cell.ColumnIndex).SetCellValue("13700002222");
            var xlsx = new MemoryStream();
            book.Write(xlsx);
            var importer = Signed.As<importerController>();
            Signed.Post(importer, "demo.xlsx", xlsx.ToArray());

            Assert.Contains("\"data\":\"1\"", Signed.Json(importer.upload("{}")));
            Assert.Equal("Han Meimei", new TDataAccess().ExecuteScalar("select A0101 from zpresumeinfo where A0118='13700002222'"));
        }
    }
}
