using System.Configuration;
using System.Linq;
using OutsideServices;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>AI jobs; their outside calls go to the stand-in stubs/OutsideServices where App.config points them.</summary>
    [Collection("Database")]
    public class AIJobTests
    {
        static OutsideServer Services(string origin) => new OutsideServer(ConfigurationManager.AppSettings["url:" + origin] + "/");

        // The chat service answers the JSON format the prompt gives, valued from the JD: the search is titled and kept in the history.
        [Fact]
        public void J14AISearchTitlesTheJDFromTheChatServicesAnswerAndKeepsIt()
        {
            using (Services("https://api.moonshot.cn"))
            {
                var c = Signed.As<candidateController>();
                Assert.Equal("{\"status\":true,\"data\":\"上海 本科\"}", Signed.Json(c.aiservicesearch("{\"content\":\"招聘Java工程师，上海，本科及以上\"}")));
                Assert.Contains("招聘Java工程师，上海，本科及以上", Signed.Json(c.aisearchlist(1)));
            }
        }

        // An answer without scripts keeps the list as it is.
        [Fact]
        public void J15ScriptsAddedStayWhenTheCallServiceSendsNone()
        {
            var c = Signed.As<oaController>();
            Assert.Contains("操作成功", Signed.Json(c.addscript("{\"id\":0,\"scriptId\":\"S1\",\"scriptName\":\"邀约面试\"}")));
            using (var ai = Services("http://203.0.113.10:8087"))
            {
                Assert.Contains("无合适话术", Signed.Json(c.refreshscriptList()));
                Assert.Contains(ai.Requests, r => r.Key.StartsWith("/aicallapi/partner/call/script/variable/list/"));
            }
            Assert.Contains("邀约面试", Signed.Json(c.getscriptList()));
        }
    }
}
