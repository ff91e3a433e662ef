using PribeTor;
using Xunit;

namespace SelsaRio.Tests
{
    public class ResumeParserTests
    {
        [Fact]
        public void GenericChineseTextIsParsed()
        {
            string txt = "姓名：李雷\r\n性别：男\r\n出生日期：1990年5月\r\n手机：13912345678\r\n邮箱：lilei@example.com\r\n工作经历\r\n2015/07-2018/06 北京某某贸易有限公司 销售经理\r\n2018/07-至今 北京某某科技有限公司 大客户总监\r\n教育经历\r\n2011/09-2015/06 北京理工大学 市场营销 本科";
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.Equal(20, p.AnanlyResumeForNewWWW(txt, txt, "1", "", true, false));
            Assert.Equal("李雷|男|1990年5月|13912345678|lilei@example.com|本科|北京理工大学",
                string.Join("|", p.Pusernamejob, p.PjobuseSex, p.PbirthDay, p.Pphone51job, p.Pemail, p.Pxueli, p.PSchool));
            Assert.Equal("北京某某贸易有限公司", ((TWork)p.alWork[0]).strCompany);
        }

        [Fact]
        public void GenericEducationWithDotBetweenSixDigitDatesIsRead()
        {
            string txt = "姓名：李雷\r\n性别：男\r\n手机：13912345678\r\n工作经历\r\n2018/07-至今 北京某某科技有限公司 大客户总监\r\n教育经历\r\n201109.201506 北京理工大学 市场营销 本科\r\n200806.201106 北京市第一中学 高中";
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.Equal(20, p.AnanlyResumeForNewWWW(txt, txt, "1", "", true, false));
            Assert.Equal(2, p.alEducation.Count);
            TWork e = (TWork)p.alEducation[0];
            Assert.Equal("201109|201506|北京理工大学", e.strBegin + "|" + e.strEnd + "|" + e.strCompany);
        }

        // A saved page: the site's marker link and the résumé lines; the text is what ClearHtml makes of it (as in 004).
        private static FlagFoxmailResumeAnanly Parse(string link, string body, int code)
        {
            string html = "<html><body><a href=\"" + link + "</a><div>" + body.Replace("\n", "<br>") + "</div></body></html>";
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.Equal(code, p.AnanlyResumeForNewWWW(html, new ClearHtml().parsehtml1(html), "1", "", true, false));
            return p;
        }

        private const string Zhilian = "张三\n男|32岁|现居上海|本科|8年工作经验\n手机：13800138000\n邮箱：zhangsan@example.com\n工作经历\n2018.03-至今\n上海星辰科技有限公司\n高级Java工程师\n工作描述：订单系统\n教育经历\n2010.09 - 2014.06\n南京大学\n计算机科学与技术 | 本科\n自我评价\n踏实";

        [Fact]
        public void ZhilianPageIsParsed()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.zhaopin.com\">智联招聘", Zhilian, 1);
            Assert.Equal("张三|男|13800138000|zhangsan@example.com|本科|南京大学|上海",
                string.Join("|", p.Pusernamejob, p.PjobuseSex, p.Pphone51job, p.Pemail, p.Pxueli, p.PSchool, p.PjuzhuAdd));
            TWork w = (TWork)p.alWork[0];
            Assert.Equal("2018.03|至今|上海星辰科技有限公司", w.strBegin + "|" + w.strEnd + "|" + w.strCompany.Trim());
        }

        [Fact]
        public void ZhilianDoubleDashRangeEndsWithoutDash()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.zhaopin.com\">智联招聘", Zhilian.Replace("2018.03-至今", "2018/07--2021/06"), 1);
            TWork w = (TWork)p.alWork[0];
            Assert.Equal("2018/07|2021/06", w.strBegin + "|" + w.strEnd);
        }

        [Fact]
        public void LiepinPageIsParsed()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.liepin.com\">猎聘", "王芳 女 35岁 上海 本科\n手机：13911112222\n邮箱：wangfang@example.com\n工作经历\n2016.05-至今 某某医药集团 人力资源总监\n所在地区：上海 所在部门：人力资源部 汇报对象：CEO\n教育经历\n复旦大学 人力资源管理 硕士 2008.09-2011.06", 4);
            Assert.Equal("王芳|13911112222|wangfang@example.com", p.Pusernamejob + "|" + p.Pphone51job + "|" + p.Pemail);
            TWork w = (TWork)p.alWork[0], e = (TWork)p.alEducation[0];
            Assert.Equal("2016.05|某某医药集团|人力资源总监|上海", w.strBegin + "|" + w.strCompany.Trim() + "|" + w.strTitle + "|" + w.strCity.Trim());
            Assert.Equal("复旦大学|硕士|人力资源管理|2011.06", e.strCompany + "|" + e.strTitle + "|" + e.strDept + "|" + e.strEnd);
        }

        // A job with its duration right before the position's own date range.
        [Fact]
        public void LiepinCompanyBeforeItsDurationIsKeptWhole()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.liepin.com\">猎聘", "王芳 女 35岁 上海 本科\n手机：13911112222\n工作经历搜索同事2012.06-2016.12某某医药集团(4年6个月)2012.06-2016.12人力资源总监所在地区：上海\n教育经历\n复旦大学 人力资源管理 硕士 2008.09-2011.06", 4);
            TWork w = (TWork)p.alWork[0];
            Assert.Equal("某某医药集团|人力资源总监", w.strCompany.Trim() + "|" + w.strTitle.Trim());
        }

        [Fact]
        public void LiepinEducationDatesAreSplit()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.liepin.com\">猎聘", "王芳 女 35岁 上海 本科\n手机：13911112222\n工作经历\n2016.05-至今 某某医药集团 人力资源总监\n教育经历\n复旦大学 人力资源管理 博士 2019-09至今\n北京大学 哲学 硕士 201509.201806", 4);
            Assert.Equal(2, p.alEducation.Count);
            TWork e1 = (TWork)p.alEducation[0], e2 = (TWork)p.alEducation[1];
            Assert.Equal("2019-09|至今|201509|201806", e1.strBegin + "|" + e1.strEnd + "|" + e2.strBegin + "|" + e2.strEnd);
        }

        [Fact]
        public void LiepinProjectsAreSplit()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.liepin.com\">猎聘", "王芳 女 35岁 上海 本科\n手机：13911112222\n工作经历\n2016.05-至今 某某医药集团 人力资源总监\n项目经历\n2019.03-2020.06 招聘系统上线\n2018.01-2018.12 薪酬体系改革\n项目职务：负责人\n2017.02-2017.09 绩效项目\n项目职务：成员\n教育经历\n复旦大学 人力资源管理 硕士 2008.09-2011.06", 4);
            Assert.Equal(2, p.alProject.Count);
            TWork w = (TWork)p.alProject[1];
            Assert.Equal("绩效项目|2017.02|2017.09", w.strCompany.Trim() + "|" + w.strBegin + "|" + w.strEnd);
        }

        [Fact]
        public void LiepinEnglishDegreeIsNotThePresentLocus()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.liepin.com\">猎聘", "Name: Jane Doe\nPresent Locus: Shanghai\nWork Experience\n2019.01-2020.06 Acme Corp\nEducational Experience\nFudan University Bachelor\nSelf-evaluation\nDiligent", 4);
            Assert.Equal("本科", p.Pxueli);
        }

        [Fact]
        public void LiepinPageProjectSixthRowIsTheAchievement()
        {
            BelteRix.linkedin.Project pr = new BelteRix.linkedin.Form1().LiepinAnalysis("<div class=\"content\"><div class=\"resume-project\"><div class=\"project-list\"><table><tbody><tr><td>P</td></tr><tr><td>R</td></tr><tr><td>C</td></tr><tr><td>D</td></tr><tr><td>2019</td></tr><tr><td>A</td></tr></tbody></table></div></div></div>").ProjectExp[0];
            Assert.Equal("2019|A", pr.projectTime + "|" + pr.achievement);
        }

        [Fact]
        public void LinkedInProfileCityIsTranslated()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.linkedin.com/in/jane-doe\">领英", "Jane Doe\nShanghai, China\nExperience\nSenior Product Manager\nAcme Corp\nJan 2019 - Present\nEducation\nFudan University", 1114);
            Assert.Equal("上海", p.PjuzhuAdd);
        }

        [Fact]
        public void Job51PageIsParsed()
        {
            FlagFoxmailResumeAnanly p = Parse("http://www.51job.com\">前程无忧", "姓名：李四\n性别：男\n出生日期：1994年3月\n手机：13700001111\nE-mail：lisi@example.com\n工作经验\n2019/07-至今 广州某某网络有限公司 测试工程师\n教育经历\n2013/09-2017/06 华南理工大学 软件工程 本科", 2);
            Assert.Equal("李四|男|13700001111|lisi@example.com|本科", string.Join("|", p.Pusernamejob.Trim(), p.PjobuseSex, p.Pphone51job, p.Pemail, p.Pxueli));
        }

        [Fact]
        public void Job51ProjectsAreSplit()
        {
            FlagFoxmailResumeAnanly p = Parse("http://www.51job.com\">前程无忧", "姓名：李四\n性别：男\n手机：13700001111\n工作经验\n2019/07-至今 广州某某网络有限公司 测试工程师\n项目经验\n2019/10-至今 订单中台\n项目描述：订单系统重构\n2018/3-2019/5 支付网关\n项目描述：对接银行\n教育经历\n2013/09-2017/06 华南理工大学 软件工程 本科", 2);
            TWork p1 = (TWork)p.alProject[0], p2 = (TWork)p.alProject[1];
            Assert.Equal("订单中台|2018/3|2019/5", p1.strCompany.Trim() + "|" + p2.strBegin + "|" + p2.strEnd);
        }

        [Fact]
        public void BossPageDatesAreSplit()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.bosszhipin.com\">BOSS直聘", "姓名：赵六\n性别：男\n手机：13500002222\n工作经历\n2018/07-至今 杭州某某科技有限公司 产品经理\n项目经历\n2019/10-至今 会员系统\n项目描述：会员积分\n2016-3-2017-5 报表平台\n项目描述：报表\n教育经历\n2014-09至今 浙江大学 计算机科学与技术 硕士\n200909.201306 杭州电子科技大学 软件工程 本科", 20200112);
            TWork e1 = (TWork)p.alEducation[0], e2 = (TWork)p.alEducation[p.alEducation.Count - 1];
            Assert.Equal("2014-09|杭州电子科技大学|201306", e1.strBegin + "|" + e2.strCompany + "|" + e2.strEnd);
            TWork p1 = (TWork)p.alProject[0], p2 = (TWork)p.alProject[1];
            Assert.Equal("会员系统|2017-5", p1.strCompany.Trim() + "|" + p2.strEnd);
        }

        [Fact]
        public void JobcnPageIsParsed()
        {
            string body = "李梅\n性别：女\n手机：13812345678\n邮箱：limei@example.com\n工作经历\n2016.05-至今 广州某某服饰有限公司 男装设计师\n教育经历\n2008.09-2012.06 华南理工大学 服装设计 本科\n公司电话：020-1234";
            FlagFoxmailResumeAnanly p = Parse("http://www.jobcn.com\">卓博人才网", body, 27);
            Assert.Equal("李梅|女|limei@example.com|020-1234", string.Join("|", p.Pusernamejob.Trim(), p.PjobuseSex, p.Pemail, p.Pworkphone51job));
        }

        [Fact]
        public void JobcnWorkTitleIsThePositionLabelled()
        {
            string ex = "广州某某服饰有限公司（2016-05 ～ 2018-06，2年）\r\n所属行业：服装\r\n担任职位：设计师\r\n工作描述：\r\n男装设计\r\n获得奖项";
            Assert.Equal("设计师", jiexijobcn.workEX(ex, null, null).Rows[0]["title"]);
        }

        [Fact]
        public void JobcnLastWorkRecordWithoutTitleIsRead()
        {
            string ex = "广州某某服饰有限公司（2016-05 ～ 2018-06，2年）\r\nIndustry: Apparel\r\nPosition: Designer\r\nDescription\r\nMenswear\r\n\r\n";
            Assert.Equal("", jiexijobcn.workEX(ex, null, null).Rows[0]["title"]);
        }

        [Fact]
        public void Wuba58PageIsParsed()
        {
            string body = "李梅\n性别：女\n手机：13812345678\n邮箱：limei@example.com\n工作经历\n2016.05-至今 广州某某服饰有限公司 男装设计师\n教育经历\n2008.09-2012.06 华南理工大学 服装设计 本科\n公司电话：020-1234";
            FlagFoxmailResumeAnanly p = Parse("https://www.58.com\">58同城", body, 201605);
            Assert.Equal("女|limei@example.com|020-1234", string.Join("|", p.PjobuseSex, p.Pemail, p.Pworkphone51job));
        }

        [Fact]
        public void Job51EducationWithDotBetweenSixDigitDatesIsRead()
        {
            FlagFoxmailResumeAnanly p = Parse("http://www.51job.com\">前程无忧", "姓名：李四\n性别：男\n手机：13700001111\n工作经验\n2019/07-至今 广州某某网络有限公司 测试工程师\n教育经历\n201309.201706 华南理工大学 软件工程 本科\n201006.201306 广州市第一中学 高中", 2);
            Assert.Equal(2, p.alEducation.Count);
            TWork e = (TWork)p.alEducation[1];
            Assert.Equal("201006|201306|广州市第一中学", e.strBegin + "|" + e.strEnd + "|" + e.strCompany);
        }

        [Fact]
        public void SchoolRanks()
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.Equal("1|1|0", p.School985("北京理工大学") + "|" + p.School211("北京理工大学") + "|" + p.School985("某某职业学院"));
        }

        [Fact]
        public void ChinaHrQuestionMarkBeforeLabelsKeepsName()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.chinahr.com\">中华英才网，找你爱的工作", "简历??\n姓名：张三\n性别：男\n手机：13800138000\n工作经验\n2018.03-2020.06 上海星辰科技有限公司 工程师", 333);
            Assert.Equal("张三", p.Pusernamejob.Trim());
        }

        // fromFlag 4 with no date right after 工作经历: the phone number is not taken as the work dates.
        private const string PhoneBeforeWork = "姓名：张三\r\n电话：020-1234\r\n工作经历\r\n2018.03-至今 上海星辰科技有限公司 工程师";

        [Fact]
        public void ChinaHrNewWorkDatesAreNotThePhone()
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.True(p.FlagFoxmailInfoForChinaHRNew(PhoneBeforeWork, PhoneBeforeWork, "1", 4));
            Assert.Equal("2018.03|至今", p.WorkBegin1 + "|" + p.WorkEnd1);
        }

        [Fact]
        public void GanjiWorkDatesAreNotThePhone()
        {
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.True(p.FlagFoxmailInfoForganji(PhoneBeforeWork, PhoneBeforeWork, "1", 4));
            Assert.Equal("2018.03|至今", p.WorkBegin1 + "|" + p.WorkEnd1);
        }

        [Fact]
        public void LiepinWorkDatesAreNotThePhone()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.liepin.com\">猎聘", "王芳 女 上海 本科\n电话：021-5555\n工作经历搜索同事2016.05-至今某某医药集团\n教育经历\n复旦大学 人力资源管理 硕士 2008.09-2011.06", 4);
            Assert.Equal("2016.05|至今", p.WorkBegin1 + "|" + p.WorkEnd1);
        }

        [Fact]
        public void ZhilianEnglishChangzhouIsNotHangzhou()
        {
            FlagFoxmailResumeAnanly p = Parse("https://www.zhaopin.com\">智联招聘", "Jane Doe\nWorkExperience\n2019.01-2020.06 Acme Corp\n<div class=\"resume-content__section is-career-objective\"><div class=\"resume-content__section-body\"><dl><dd>Changzhou</dd><dd>1</dd><dd>2</dd><dd>3</dd><dd>4</dd><dd>5</dd></dl></div></div>", 1);
            Assert.Equal("常州", p.PjuzhuAdd);
        }

        [Fact]
        public void EnglishCityChangzhouIsNotHangzhou()
        {
            Assert.Equal("常州", GetBaseInfo.CityEnglishToChinese("Changzhou, Jiangsu"));
        }

        [Fact]
        public void CrewSeaServiceDateOnLastLinesIsRead()
        {
            Assert.Equal("", jiexicrewcn.jidongwork(new[] { "2015年3月至2016年5月" }, null, null).Rows[0]["title"]);
            Assert.Equal("中远", jiexicrewcn.jidongwork(new[] { "2015年3月至2016年5月", "三副", "中远", "散货船", "2万吨" }, null, null).Rows[0]["company_name"]);
        }

        [Fact]
        public void DyfWorkSectionIsFound()
        {
            jiexiPersume r = jiexidyfyuyi.test("<p>张三</p><p>工作经历</p><p>某某贸易公司</p><p>销售</p><p>2012.07</p><p>2015.06</p><p>销售</p><p>某某科技公司</p><p>销售经理</p><p>2015.07</p><p>2018.06</p><p>大客户</p><p>教育经历</p><p>北京大学</p>");
            Assert.Equal("某某贸易公司|某某科技公司", r.dt.Rows[0]["company_name"] + "|" + r.dt.Rows[r.dt.Rows.Count - 1]["company_name"]);
        }

        [Fact]
        public void YuyienuEmptySectionIsEmptyAndFullSectionWhole()
        {
            Assert.Equal("", jiexiyuyienu.EXfull(new[] { "^工作经历^" }, "张三^工作经历^教育经历^北京大学", new[] { "^教育经历^" }));
            Assert.Equal("某某公司", jiexiyuyienu.EXfull(new[] { "^工作经历^" }, "张三^工作经历^某某公司^教育经历^", new[] { "^教育经历^" }));
        }

        [Fact]
        public void Job51EmptySectionIsReadAndFullSectionWhole()
        {
            Assert.Equal("^", jiexi51job.EXfull(new[] { "工作经历" }, "张三^工作经历^教育经历^北京大学", new[] { "教育经历" }));
            Assert.Equal("^某某公司^", jiexi51job.EXfull(new[] { "工作经历" }, "张三^工作经历^某某公司^教育经历^", new[] { "教育经历" }));
        }

        [Fact]
        public void SectionKeepsItsLastCharacters()
        {
            Assert.Equal("某某科技公司", baohanvarcs.EXfull(new[] { "\r\n工作经历\r\n" }, "张三\r\n工作经历\r\n某某科技公司\r\n教育经历\r\n", new[] { "\r\n教育经历\r\n" }));
        }

        [Fact]
        public void TJEnglishSectionKeepsItsLastCharacters()
        {
            Assert.Equal("订单系统", TJEnglish.EXfull(new[] { "^项目经历^" }, "张三^项目经历^订单系统^教育经历^", new[] { "^教育经历^" }));
            Assert.Equal("订单系统", TJEnglish.EXfull(new[] { "^项目经历^" }, "张三^项目经历^订单系统", new[] { "^教育经历^" }));
        }

        [Fact]
        public void YuyienuDateWithoutSeparatorIsTheStart()
        {
            Assert.Equal(new[] { "2015年03月", "" }, jiexiyuyienu.riqi2(new[] { "-" }, "2015年03月"));
        }

        [Fact]
        public void DateLineWithoutSeparatorIsTheStart()
        {
            Assert.Equal(new[] { "2015年03月", "" }, riqics.riqi2(new[] { "-" }, "2015年03月"));
        }

        private static readonly System.Text.RegularExpressions.Regex Year = new System.Text.RegularExpressions.Regex("^(19[0-9][0-9]|20[0-9][0-9])$");

        [Fact]
        public void YuyienuEndDateAfterALongFirstLineIsRead()
        {
            Assert.Equal("2018.06", jiexiyuyienu.workEX("北京某某科技有限公司销售部门经理职位^2015.03^2018.06^销售经理^负责销售^客户维护^团队管理", Year, Year, new[] { "-" }, new[] { "经理" }).Rows[0]["end"]);
        }

        [Fact]
        public void JobUpToNowIsCurrent()
        {
            Assert.Equal("1", workEXcs.workEX("2015.03-至今\r\n某某公司\r\n销售经理", Year, Year, Year, new[] { "-" }, new[] { "经理" }).Rows[0]["is_current"]);
            Assert.Equal("1", workEXcs.workEX("2015.03\r\n至今\r\n某某公司", Year, Year, Year, new[] { "-" }, new[] { "经理" }).Rows[0]["is_current"]);
        }

        [Fact]
        public void YuyienuJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexiyuyienu.workEX("2015.03-至今^某某公司^销售经理^负责销售^客户维护^团队管理", Year, Year, new[] { "-" }, new[] { "经理" }).Rows[0]["is_current"]);
        }

        [Fact]
        public void YuyienuTitleStaysWhenItsKeywordIsOutsideTheDescription()
        {
            Assert.Equal("销售经理", jiexiyuyienu.workEX("2015.03-至今^某某公司^销售经理^负责销售业务^客户维护^团队管理", Year, Year, new[] { "-" }, new[] { "经理" }).Rows[0]["title"]);
        }

        [Fact]
        public void YuyienuPhoneIsNotTheEmail()
        {
            Assert.Equal("13812345678", jiexiyuyienu.test("Lucy Wang\r\n邮箱：lucy@example.com\r\n手机：13812345678").phone);
        }

        private static readonly System.Text.RegularExpressions.Regex YearMonth = new System.Text.RegularExpressions.Regex("^(19|20)[0-9]{2}[-./][0-9]{2}$");

        [Fact]
        public void Job51JobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexi51job.workEX("2019/07-至今 广州某某网络有限公司^测试工程师^负责测试", Year, Year, new[] { "-" }, new[] { "工程师" }).Rows[0]["is_current"]);
        }

        [Fact]
        public void ZhilianJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexizhilian.workEX("2015.03-至今\r\n某某公司\r\n销售经理", null, YearMonth).Rows[0]["is_current"]);
        }

        [Fact]
        public void EnumoreJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexiEnumore.workEX("2019/07-至今 广州某某网络有限公司^测试工程师^负责测试", Year, Year, new[] { "-" }, new[] { "工程师" }).Rows[0]["is_current"]);
        }

        [Fact]
        public void CjolJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexiCJOL.workEX("某某公司\r\n销售经理\r\n2010/01 至今（3年）\r\n负责销售", null, null).Rows[0]["is_current"]);
        }

        [Fact]
        public void ZhitongJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexizhitong.workEX(new[] { "2015-03 ～ 至今|某某公司|销售经理" }, YearMonth, YearMonth).Rows[0]["is_current"]);
        }

        [Fact]
        public void LinkedInSalesJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexilinkinsales.workEX("Sales Manager\r\nAcme Corp\r\nMarch 2015 - Present (3 years)", null, null, null).Rows[0]["is_current"]);
        }

        [Fact]
        public void ZhonghuaycJobUpToNowIsCurrent()
        {
            Assert.Equal("1", jiexizhonghuayc.workEX("2015-03 - 至今\r\n销售经理\r\n某某公司", null, YearMonth).Rows[0]["is_current"]);
        }

        [Fact]
        public void GetMatchIndexRules()
        {
            GetBaseInfo g = new GetBaseInfo();
            string m = "x";
            Assert.Equal(3, g.GetMatchIndex("[0-9]{4}年", "出生：1990年", ref m));
            Assert.Equal("1990年", m);
            Assert.Equal(-1, g.GetMatchIndex("工作经历", "教育经历", ref m));
            Assert.Equal("", m);
        }
    }

    [Collection("Database")]
    public class ResumeParserSaveTests
    {
        // A desired position whose 100th character is a quote is cut there and saved with that quote.
        [Fact]
        public void Flag30DesiredPositionWithQuoteAtTheCutIsSaved()
        {
            string txt = "标题:钱七\r\n性别:男\r\n手机：13600003333\r\n期望职位：" + new string('a', 99) + "'s assistant\r\n期望薪资：10000\r\n";
            Assert.True(new Flag30ResumeAnanly().Flag20Info(txt, "-99", "简历", "", ""));
            Assert.Equal(new string('a', 99) + "'", new LsDataAccess.TDataAccess().ExecuteScalar("select A0204 from ZPResumeInfo where A0118='13600003333'"));
        }

        // An address that ends with the mobile number is kept whole.
        [Fact]
        public void BuildHRMailEmailEndingWithThePhoneIsKept()
        {
            string txt = "简历\r\n姓名：王五\r\n性别：男\r\n手机：13600004444\r\n电子邮件：wang13600004444@163.com\r\n";
            Assert.True(new Flag20ResumeAnanlyBuildHR().Flag20Info(txt, "-99", "", "简历", "简历", "2024-01-01"));
            Assert.Equal("wang13600004444@163.com", new LsDataAccess.TDataAccess().ExecuteScalar("select A0122 from ZPResumeInfo where A0118='13600004444'"));
        }
    }
}
