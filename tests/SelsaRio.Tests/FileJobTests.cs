using System.Text;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J32 file upload/download, J33 résumé capture and parsing, J34 WeChat QR codes.</summary>
    [Collection("Database")]
    public class FileJobTests
    {
        [Fact]
        public void FileUploadedOnACandidateIsListedAndDownloaded()
        {
            int id = NoteJobTests.Candidate("孙八");
            var c = Signed.As<fileController>();
            byte[] bytes = Encoding.UTF8.GetBytes("孙八的简历");
            Signed.Post(c, "孙八.txt", bytes);
            string uuid = (string)Newtonsoft.Json.Linq.JArray.Parse(Signed.Json(c.upload("{\"externalType\":\"candidate\",\"externalId\":" + id + "}")))[0]["uuidname"];
            Assert.Contains("\"name\":\"孙八.txt\"", Signed.Json(c.List(id, "candidate")));
            FileContentResult file = (FileContentResult)c.download(uuid, null);
            Assert.Equal(bytes, file.FileContents);
        }

        [Theory]
        [InlineData("<html><head><title>智联招聘-张三的简历</title></head><body><a href=\"https://www.zhaopin.com\">智联招聘</a><div>张三<br>男|32岁|现居上海|本科|8年工作经验<br>手机：13800138000<br>邮箱：zhangsan@example.com<br>工作经历<br>2018.03-至今<br>上海星辰科技有限公司<br>高级Java工程师<br>工作描述：订单系统<br>教育经历<br>2010.09 - 2014.06<br>南京大学<br>计算机科学与技术 | 本科</div></body></html>",
            "张三", "13800138000", "上海星辰科技有限公司")]
        [InlineData("<html><body><div>姓名：李雷<br>性别：男<br>出生日期：1990年5月<br>手机：13912345678<br>邮箱：lilei@example.com<br>工作经历<br>2015/07-2018/06 北京某某贸易有限公司 销售经理<br>2018/07-至今 北京某某科技有限公司 大客户总监<br>教育经历<br>2011/09-2015/06 北京理工大学 市场营销 本科</div></body></html>",
            "李雷", "13912345678", "北京某某贸易有限公司")]
        public void CapturedResumePageIsParsedIntoACandidate(string html, string name, string phone, string company)
        {
            var c = Signed.As<fileController>();
            string link = Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { html } })));
            string media = System.Text.RegularExpressions.Regex.Match(link, "NV[0-9]+").Value;
            string json = Signed.Json(c.temp(media));
            Assert.Contains("\"chineseName\":\"" + name + "\"", json);
            Assert.Contains(phone, json);
            Assert.Contains(company, json);
        }

        [Fact]
        public void CandidateQrCodeIsAPngImage()
        {
            int id = NoteJobTests.Candidate("周九");
            var file = (FilePathResult)Signed.As<fileController>().previewresumeqr(id);
            Assert.Equal("image/png", file.ContentType);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, System.Linq.Enumerable.Take(System.IO.File.ReadAllBytes(file.FileName), 4));
        }
    }
}
