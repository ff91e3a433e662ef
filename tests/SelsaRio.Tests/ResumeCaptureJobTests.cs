using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LsDataAccess;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>
    /// Captures a saved page together with a screenshot and checks that the phone number read from
    /// the image is stored with the résumé.
    /// </summary>
    [Collection("Database")]
    public class ResumeCaptureJobTests
    {
        [Fact]
        public void CapturedPageGetsThePhoneReadFromItsScreenshot()
        {
            string screenshot;
            using (var image = new Bitmap(800, 700))
            using (Graphics g = Graphics.FromImage(image))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.White);
                // The phone number exists only in the image, not in the page text.
                g.DrawString("Mobile: 13812345678", new Font("DejaVu Sans", 28), Brushes.Black, 20, 250);
                image.Save(ms, ImageFormat.Png);
                // The screenshot travels as a PNG data URL in the email field.
                screenshot = "data:image/png;base64," + Convert.ToBase64String(ms.ToArray());
            }
            string page = "<html><body>无忧精英网 www.51jingying.com <p>最近工作</p></body></html>";

            string json = Signed.Json(Signed.As<fileController>().htmlfile(
                Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { page }, email = screenshot })));

            // The new résumé id is taken from the text after the last "NV" up to the next quote.
            string id = json.Substring(json.LastIndexOf("NV") + 2).Split('"')[0];
            // The stored content holds the phone with an ASCII colon after 手机.
            Assert.Contains("手机:13812345678", (string)new TDataAccess().ExecuteScalar("select Content from zpresumeinfo_3 where ResumeID=" + id));
        }
    }
}
