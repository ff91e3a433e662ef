/*
 * Checks that the resume QR preview writes a PNG whose code holds the candidate's vCard, by
 * decoding the written file with ZXing.
 */
using System.Drawing;
using System.Web.Mvc;
using LsDataAccess;
using SelsaRio.UI.Controllers.rest;
using Xunit;
using ZXing;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class WeChatJobTests
    {
        [Fact]
        public void ResumeQrCodeCarriesTheCandidatesCard()
        {
            // Both statements run in one batch, so @@IDENTITY gives the id of this insert.
            object id = new TDataAccess().ExecuteScalar("insert into zpresumeinfo (A0101,A0118,A0122) values ('Wang Fang','13912345678','wf@example.com'); select @@IDENTITY");

            var file = (FilePathResult)Signed.As<fileController>().previewresumeqr(System.Convert.ToInt32(id));

            Assert.Equal("image/png", file.ContentType);
            // FileName is the path of the written image, which is read back from disk.
            using (var image = new Bitmap(file.FileName))
            {
                string card = new BarcodeReader().Decode(image).Text;
                Assert.StartsWith("BEGIN:VCARD\r\nFN:Wang Fang", card);
                Assert.Contains("TEL;CELL:13912345678", card);
            }
        }
    }
}
