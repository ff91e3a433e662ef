/*
 * Tests the file controller's upload, download, preview and QR endpoints and its résumé capture.
 * Captured HTML is posted as JSON to htmlfile, whose reply carries a media name of NV plus digits;
 * temp then returns the parsed candidate, or bind_candidate attaches the capture to a candidate.
 * Some tests check the database directly, reading stored page text from ZPResumeInfo_4 or seeding
 * résumé text into ZPResumeInfo_3 for duplicate and candidate matching. The server-version-2000
 * tests set static fields in GlobalView by reflection and restore them in a finally block, because
 * that state is shared by every later test.
 */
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
            // The candidate comes from NoteJobTests.Candidate, and its id ties the upload to the
            // listing.
            int id = NoteJobTests.Candidate("孙八");
            var c = Signed.As<fileController>();
            byte[] bytes = Encoding.UTF8.GetBytes("孙八的简历");
            // The file has to be posted onto the controller's request before upload runs.
            Signed.Post(c, "孙八.txt", bytes);
            // upload replies with a JSON array, and the first entry's uuidname is the key that
            // download takes.
            string uuid = (string)Newtonsoft.Json.Linq.JArray.Parse(Signed.Json(c.upload("{\"externalType\":\"candidate\",\"externalId\":" + id + "}")))[0]["uuidname"];
            Assert.Contains("\"name\":\"孙八.txt\"", Signed.Json(c.List(id, "candidate")));
            FileContentResult file = (FileContentResult)c.download(uuid, null);
            // The downloaded bytes must equal the uploaded ones exactly.
            Assert.Equal(bytes, file.FileContents);
        }

        /// <summary>
        /// Each case gives a page, the expected chineseName and two substrings the parsed JSON must
        /// contain. The English case expects the phone without its country code and spaces, and the
        /// company rewritten from Co Ltd. to Co.,Ltd.; the last case puts Project Experience
        /// between work and education so the project text is cut out as its own section.
        /// </summary>
        [Theory]
        [InlineData("<html><head><title>智联招聘-张三的简历</title></head><body><a href=\"https://www.zhaopin.com\">智联招聘</a><div>张三<br>男|32岁|现居上海|本科|8年工作经验<br>手机：13800138000<br>邮箱：zhangsan@example.com<br>工作经历<br>2018.03-至今<br>上海星辰科技有限公司<br>高级Java工程师<br>工作描述：订单系统<br>教育经历<br>2010.09 - 2014.06<br>南京大学<br>计算机科学与技术 | 本科</div></body></html>",
            "张三", "13800138000", "上海星辰科技有限公司")]
        [InlineData("<html><body><div>姓名：李雷<br>性别：男<br>出生日期：1990年5月<br>手机：13912345678<br>邮箱：lilei@example.com<br>工作经历<br>2015/07-2018/06 北京某某贸易有限公司 销售经理<br>2018/07-至今 北京某某科技有限公司 大客户总监<br>教育经历<br>2011/09-2015/06 北京理工大学 市场营销 本科</div></body></html>",
            "李雷", "13912345678", "\"title\":\"大客户总监\"")]
        [InlineData("<html><body><a href=\"https://www.liepin.com\">猎聘</a><div>王芳 女 35岁 上海 本科<br>手机：13911112222<br>邮箱：wangfang@example.com<br>工作经历<br>2016.05-至今 某某医药集团 人力资源总监<br>所在地区：上海 所在部门：人力资源部 汇报对象：CEO<br>教育经历<br>复旦大学 人力资源管理 硕士 2008.09-2011.06</div></body></html>",
            "王芳", "13911112222", "某某医药集团")]
        [InlineData("<html><body><a href=\"https://www.linkedin.com/in/jane-doe\">领英</a><h1 class=\"pv-top-card-section__name Sans-26px-black-85% mb1\">Jane Doe</h1><h3>Shanghai, China</h3><h2>Experience</h2><div><h3 class=\"Sans-17px-black-85%-semibold\">Senior Product Manager</h3><h4>Company Name</h4><span>Acme Corp</span><h4>Dates Employed</h4><span>Jan 2019 – Present</span><h4>Employment Duration</h4><span>5 yrs</span></div><h2 class=\"Sans-21px-black-85%\">Education</h2><div><h3>Fudan University</h3></div></body></html>",
            "Jane Doe", "\"name\":\"上海\"", "Acme Corp")]
        [InlineData("<html><head><title>前程无忧-李四的简历</title></head><body><a href=\"http://www.51job.com\">前程无忧</a><table><tr><td>姓名：李四</td></tr><tr><td>性别：男</td><td>出生日期：1994年3月</td></tr><tr><td>手机：13700001111</td><td>E-mail：lisi@example.com</td></tr><tr><td>工作经验</td></tr><tr><td>2019/07-至今 广州某某网络有限公司 测试工程师</td></tr><tr><td>教育经历</td></tr><tr><td>2013/09-2017/06 华南理工大学 软件工程 本科</td></tr></table></body></html>",
            "李四", "13700001111", "广州某某网络有限公司")]
        [InlineData("<html><body><div>Resume<br>Name: John Smith<br>Male<br>Email: john@example.com  Phone: +86 139 0000 0000<br>Education<br>2008 - 2012 University of Toronto, Bachelor, Computer Science<br>Work Experience<br>2015 - Now  Globex Co Ltd.  Software Engineer<br>2012 - 2015  Initech CoLtd.  Developer</div></body></html>",
            "John Smith", "13900000000", "Globex Co.,Ltd.")] // English text: its parser runs only with AnalysisFlag 5 (read on each call)
        [InlineData("<html><body><div>Resume<br>Name: John Smith<br>Male<br>Email: john@example.com  Phone: +86 139 0000 0000<br>Work Experience<br>2015 - Now  Globex Co Ltd.  Software Engineer<br>Project Experience<br>Order system rebuild for Globex<br>Education<br>2008 - 2012 University of Toronto, Bachelor, Computer Science</div></body></html>",
            "John Smith", "13900000000", "Order system rebuild")] // its project section, cut from the text with line breaks
        public void CapturedResumePageIsParsedIntoACandidate(string html, string name, string contact, string company)
        {
            // The delete and then the insert leave exactly one AnalysisFlag row, set to 5 before
            // each case, the value the English cases need.
            new LsDataAccess.TDataAccess().ExecuteNonQuery("delete from ySysParams where ParamName='AnalysisFlag' insert into ySysParams (ParamName,ParamValue) values ('AnalysisFlag','5')");
            var c = Signed.As<fileController>();
            // The page is sent as a one-element html array inside a JSON object.
            string link = Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { html } })));
            // The reply's media name is NV followed by digits, and temp takes that name and
            // returns the parsed candidate.
            string media = System.Text.RegularExpressions.Regex.Match(link, "NV[0-9]+").Value;
            string json = Signed.Json(c.temp(media));
            Assert.Contains("\"chineseName\":\"" + name + "\"", json);
            Assert.Contains(contact, json);
            Assert.Contains(company, json);
        }

        // Month-first dates: the plain-text parser finds no job, so the second analyser (TJAnalysis) reads the work history.
        [Theory]
        [InlineData("负责华北区销售工作和客户")] // the job's header lies 30 to 60 characters before the section end
        [InlineData("负责")] // under 20 characters left after the job: no end date is searched there
        public void CapturedPageWithMonthFirstDatesGivesItsJob(string duties)
        {
            var c = Signed.As<fileController>();
            // The dates are month first, as in 07/2015, and the duties text sits between the job
            // line and the education heading; the company must still come out as an experience
            // name.
            string html = "<html><body><div>姓名：李雷<br>性别：男<br>工作经历<br>07/2015 - 06/2018 北京某某贸易有限公司 销售经理<br>" + duties + "<br>教育经历<br>09/2011 - 06/2015 北京理工大学 本科</div></body></html>";
            string link = Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { html } })));
            string json = Signed.Json(c.temp(System.Text.RegularExpressions.Regex.Match(link, "NV[0-9]+").Value));
            Assert.Contains("\"name\":\"北京某某贸易有限公司\"", json);
        }

        // Runs a page capture with the server version set to 2000 and the CVIsExistsFlag setting given ("-1": read from the settings).
        private static string CaptureOnSqlServer2000(System.Func<fileController, string, JsonResult> capture, string page, string cvIsExistsFlag = "-1")
        {
            // GlobalView is found by name in FileLogic's assembly, and _CVIsExistsFlag is read as
            // a non-public static field.
            var view = typeof(SelsaRio.Logic.FileLogic).Assembly.GetType("SelsaRio.Logic.GlobalView");
            var flag = view.GetField("_CVIsExistsFlag", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            // Both fields are static, so the values set here hold for any code that runs before
            // the finally block restores them.
            view.GetField("SqlServerVer").SetValue(null, 2000);
            flag.SetValue(null, cvIsExistsFlag);
            try
            {
                // The payload carries a url as well as the page, and the capture delegate chooses
                // which controller action runs.
                return Signed.Json(capture(Signed.As<fileController>(), Newtonsoft.Json.JsonConvert.SerializeObject(new { url = "https://ehire.51job.com/resumeview?id=1", html = new[] { page } })));
            }
            finally
            {
                // Reset to 0 and -1 even when the capture throws, so later tests do not run as
                // version 2000.
                view.GetField("SqlServerVer").SetValue(null, 0);
                flag.SetValue(null, "-1");
            }
        }

        [Fact] // server version 2000: the capture's duplicate check searches the stored résumé text with LIKE
        public void CapturedPageFindsItsStoredResumeOnSqlServer2000()
        {
            // Deleting ResumeID 7301 first keeps a rerun from adding a second row, and the stored
            // text holds the name, company, job and school the page shows.
            new LsDataAccess.TDataAccess().ExecuteNonQuery("delete from ZPResumeInfo_3 where ResumeID=7301 insert into ZPResumeInfo_3 (ResumeID,Content) values (7301,'李四 广州某某网络有限公司 测试工程师 华南理工大学 软件工程')");
            string page = "<html><body><a href=\"http://www.51job.com\">前程无忧</a><table><tr><td>姓名：李四</td></tr><tr><td>工作经验</td></tr><tr><td>2019/07-至今 广州某某网络有限公司 测试工程师</td></tr><tr><td>教育经历</td></tr><tr><td>2013/09-2017/06 华南理工大学 软件工程 本科</td></tr></table></body></html>";
            // htmlfileauto2 is expected to report the stored résumé as ResumeID 7301.
            Assert.Contains("\"ResumeID\":\"7301\"", CaptureOnSqlServer2000((c, data) => c.htmlfileauto2(data), page));
        }

        [Fact] // server version 2000, second round (CVIsExistsFlag 1): the two jobs are searched with LIKE
        public void CapturedPageFindsItsStoredResumeByBothJobsOnSqlServer2000()
        {
            // The stored text holds both companies and both jobs from the page, for the flag-1
            // round that searches on the two jobs.
            new LsDataAccess.TDataAccess().ExecuteNonQuery("delete from ZPResumeInfo_3 where ResumeID=7302 insert into ZPResumeInfo_3 (ResumeID,Content) values (7302,'赵七 广州某某网络有限公司 测试工程师 深圳某某软件有限公司 开发工程师')");
            string page = "<html><body><a href=\"http://www.51job.com\">前程无忧</a><table><tr><td>姓名：赵七</td></tr><tr><td>工作经验</td></tr><tr><td>2019/07-至今 广州某某网络有限公司 测试工程师</td></tr><tr><td>2016/07-2019/06 深圳某某软件有限公司 开发工程师</td></tr><tr><td>教育经历</td></tr><tr><td>2012/09-2016/06 华南理工大学 软件工程 本科</td></tr></table></body></html>";
            Assert.Contains("\"ResumeID\":\"7302\"", CaptureOnSqlServer2000((c, data) => c.htmlfileauto2(data), page, "1"));
        }

        [Fact] // server version 2000: the capture's candidate match searches the stored résumé text with LIKE
        public void CapturedPageMatchesItsCandidateOnSqlServer2000()
        {
            // The seeded text is stored under the candidate's own id as ResumeID, so a match means
            // htmlfileauto found this candidate and replies with bflag true.
            int id = NoteJobTests.Candidate("王五");
            new LsDataAccess.TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo_3 (ResumeID,Content) values (" + id + ",'王五 深圳某某电子有限公司 硬件工程师 华中科技大学 电子工程 本科')");
            string page = "<html><body><a href=\"http://www.51job.com\">前程无忧</a><table><tr><td>姓名：王五</td></tr><tr><td>工作经验</td></tr><tr><td>2019/07-至今 深圳某某电子有限公司 硬件工程师</td></tr><tr><td>教育经历</td></tr><tr><td>2013/09-2017/06 华中科技大学 电子工程 本科</td></tr></table></body></html>";
            Assert.Contains("\"bflag\":true", CaptureOnSqlServer2000((c, data) => c.htmlfileauto(data), page));
        }

        [Fact] // server version 2000, CVIsExistsFlag 2: the candidate match by both companies is searched with LIKE
        public void CapturedPageMatchesItsCandidateByBothCompaniesOnSqlServer2000()
        {
            // With flag 2 both companies must be found in the stored text, and the seeded row
            // names both.
            int id = NoteJobTests.Candidate("钱八");
            new LsDataAccess.TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo_3 (ResumeID,Content) values (" + id + ",'钱八 杭州某某网络有限公司 宁波某某软件有限公司 浙江工业大学 软件工程')");
            string page = "<html><body><a href=\"http://www.51job.com\">前程无忧</a><table><tr><td>姓名：钱八</td></tr><tr><td>工作经验</td></tr><tr><td>2019/07-至今 杭州某某网络有限公司 测试工程师</td></tr><tr><td>2016/07-2019/06 宁波某某软件有限公司 开发工程师</td></tr><tr><td>教育经历</td></tr><tr><td>2012/09-2016/06 浙江工业大学 软件工程 本科</td></tr></table></body></html>";
            Assert.Contains("\"bflag\":true", CaptureOnSqlServer2000((c, data) => c.htmlfileauto(data), page, "2"));
        }

        [Fact] // the ad download asks the same client-file right (24010160) as the plain download
        public void AdDownloadOfAClientFileNeedsTheClientFileRight()
        {
            // The annex bytes go in as a parameter, and the id for downloadAD is CU followed by
            // the new row's ID.
            var cmd = new System.Data.SqlClient.SqlCommand("insert into KeyCustomer_Annex (FileName,FileType,Annex) values ('合同.txt','txt',@a)");
            cmd.Parameters.AddWithValue("@a", new byte[] { 1, 2, 3 });
            var db = new LsDataAccess.TDataAccess();
            db.ExecuteNonQuery(cmd);
            string id = "CU" + db.ExecuteScalar("select max(ID) from KeyCustomer_Annex");
            // The controller for 9311 gets null, while the default controller gets the file.
            Assert.Null(Signed.As<fileController>(9311, "user9311").downloadAD(id, null));
            Assert.IsType<FileContentResult>(Signed.As<fileController>().downloadAD(id, null));
        }

        [Fact]
        public void LeaveAttachmentOpensAsItsHtmlCopy()
        {
            byte[] html = Encoding.UTF8.GetBytes("<html><body>请假证明</body></html>");
            // Annex holds the original bytes and Annex1 holds an HTML copy; preview with the KQ
            // prefix must serve the HTML copy as a file on disk.
            var cmd = new System.Data.SqlClient.SqlCommand("insert into KeyLeave_Annex (FileName,FileType,Annex,Annex1) values ('请假证明.doc','doc',@a,@h)");
            cmd.Parameters.AddWithValue("@a", new byte[] { 1, 2, 3 });
            cmd.Parameters.AddWithValue("@h", html);
            var db = new LsDataAccess.TDataAccess();
            db.ExecuteNonQuery(cmd);
            var file = (FilePathResult)Signed.As<fileController>().preview("KQ" + db.ExecuteScalar("select max(ID) from KeyLeave_Annex"), null, null);
            // The file behind the FilePathResult must hold exactly the HTML bytes.
            Assert.Equal(html, System.IO.File.ReadAllBytes(file.FileName));
        }

        [Fact]
        public void CapturedLiepinPageIsStoredWithoutItsFooterAndWithItsEnd()
        {
            var c = Signed.As<fileController>();
            // The page has a footer element followed by more content after it.
            string link = Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { "<html><body><a href=\"https://www.liepin.com\">猎聘</a><div>姓名：钱七<br>手机：13600002468<br>工作经历<br>2018/07-至今 苏州某某机械有限公司 结构工程师</div><footer>网站页脚</footer><p>求职意向：结构工程师</p></body></html>" } })));
            // The digits after NV are the ResumeID under which ZPResumeInfo_4 keeps the page.
            string stored = (string)new LsDataAccess.TDataAccess().ExecuteScalar("select Content from ZPResumeInfo_4 where ResumeID=" + System.Text.RegularExpressions.Regex.Match(link, "NV([0-9]+)").Groups[1].Value);
            Assert.DoesNotContain("网站页脚", stored);
            // The footer text is gone, but the content after it, up to the closing tags, is kept.
            Assert.EndsWith("<p>求职意向：结构工程师</p></body></html>", stored);
        }

        [Fact]
        public void CandidateQrCodeIsAPngImage()
        {
            int id = NoteJobTests.Candidate("周九");
            var file = (FilePathResult)Signed.As<fileController>().previewresumeqr(id);
            Assert.Equal("image/png", file.ContentType);
            // The first four bytes must be the PNG file signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, System.Linq.Enumerable.Take(System.IO.File.ReadAllBytes(file.FileName), 4));
        }

        [Fact]
        public void CapturedPageBoundToACandidateGivesItThePageText()
        {
            int id = NoteJobTests.Candidate("吴十");
            var c = Signed.As<fileController>();
            string link = Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { "<html><body><div>姓名：吴十<br>手机：13600001234<br>工作经历<br>2019/07-至今 杭州某某电子有限公司 硬件工程师</div></body></html>" } })));
            string media = System.Text.RegularExpressions.Regex.Match(link, "NV[0-9]+").Value;
            // bind_candidate takes the media names as an array plus the candidate id, after which
            // the candidate's row in ZPResumeInfo_4 is expected to hold the page text.
            c.bind_candidate("{\"uuidname\":[\"" + media + "\"],\"candidate_id\":" + id + "}");
            Assert.Contains("杭州某某电子有限公司", (string)new LsDataAccess.TDataAccess().ExecuteScalar("select Content from ZPResumeInfo_4 where ResumeID=" + id));
        }

        [Fact]
        public void CapturedPageWithAnEightDigitIdBindsToACandidate()
        {
            int id = NoteJobTests.Candidate("郑一");
            var c = Signed.As<fileController>();
            // An id in the payload names the capture, so 12345678 becomes NV12345678 and the bind
            // below needs nothing from htmlfile's reply.
            c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { id = 12345678, html = new[] { "<html><body><div>姓名：郑一<br>手机：13600005678<br>工作经历<br>2020/07-至今 宁波某某光电有限公司 光学工程师</div></body></html>" } }));
            c.bind_candidate("{\"uuidname\":[\"NV12345678\"],\"candidate_id\":" + id + "}");
            Assert.Contains("宁波某某光电有限公司", (string)new LsDataAccess.TDataAccess().ExecuteScalar("select Content from ZPResumeInfo_4 where ResumeID=" + id));
        }

        [Fact]
        public void CapturedPageReplacingACandidateResumeGivesItsWorkHistory()
        {
            int id = NoteJobTests.Candidate("郑十一");
            var c = Signed.As<fileController>();
            string media = System.Text.RegularExpressions.Regex.Match(Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { "<html><body><div>姓名：郑十一<br>手机：13600009012<br>工作经历<br>2019/07-至今 宁波某某电子有限公司 硬件工程师</div></body></html>" } }))), "NV[0-9]+").Value;
            // With is_replace true the captured work history is expected to replace the
            // candidate's, so experience lists the captured company.
            c.bind_candidate("{\"uuidname\":[\"" + media + "\"],\"candidate_id\":" + id + ",\"is_replace\":true}");
            Assert.Contains("宁波某某电子有限公司", Signed.Json(Signed.As<candidateController>().experience(id)));
        }

        [Fact]
        public void CapturedPageBoundWithReplaceFalseKeepsTheCandidateWorkHistory()
        {
            int id = NoteJobTests.Candidate("郑十二");
            var c = Signed.As<fileController>();
            string media = System.Text.RegularExpressions.Regex.Match(Signed.Json(c.htmlfile(Newtonsoft.Json.JsonConvert.SerializeObject(new { html = new[] { "<html><body><div>姓名：郑十二<br>手机：13600003456<br>工作经历<br>2019/07-至今 嘉兴某某电子有限公司 硬件工程师</div></body></html>" } }))), "NV[0-9]+").Value;
            // With is_replace false the page text is still stored for the candidate, but
            // experience must not gain the captured company.
            c.bind_candidate("{\"uuidname\":[\"" + media + "\"],\"candidate_id\":" + id + ",\"is_replace\":false}");
            Assert.Contains("嘉兴某某电子有限公司", (string)new LsDataAccess.TDataAccess().ExecuteScalar("select Content from ZPResumeInfo_4 where ResumeID=" + id));
            Assert.DoesNotContain("嘉兴某某电子有限公司", Signed.Json(Signed.As<candidateController>().experience(id)));
        }
    }
}
