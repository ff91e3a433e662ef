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
        public void ZhilianPageIsDetectedAndNamed()
        {
            string html = "<html><head><title>智联招聘-张三的简历</title></head><body><a href=\"https://www.zhaopin.com\">智联招聘</a></body></html>";
            FlagFoxmailResumeAnanly p = new FlagFoxmailResumeAnanly();
            Assert.Equal(1, p.AnanlyResumeForNewWWW(html, new ClearHtml().parsehtml1(html), "1", "", true, false));
            Assert.Equal("张三", p.Pusernamejob);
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
}
