/*
 * Cold-call tests: cold calls are kept in ZPResumeInfoAutoSave, and library candidates in
 * ZPResumeInfo. Most cases seed a row, call coldcallController through Signed.As, and look for the
 * seeded name or a computed label in the JSON. Others call the all-net search form directly, with
 * its service pointed at an OutsideServer that records each request, or reach the static
 * GlobalColdCall.quick_search method by reflection.
 */
using System.Linq;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class ColdCallJobTests
    {
        [Fact]
        public void J16AddedColdCallIsListed()
        {
            var c = Signed.As<coldcallController>();
            Assert.Contains("\"status\":true", Signed.Json(c.add("{\"chineseName\":\"冷呼周八\",\"mobile\":\"13900000016\"}")));
            Assert.Contains("冷呼周八", Signed.Json(c.list(new QueryParams { page = 1, paginate_by = 10 })));
        }

        [Fact]
        public void AddTagTagsTheColdCallNotTheLibraryCandidateWithItsId()
        {
            var db = new TDataAccess();
            // Takes one more than the highest ID in either table, so the same ID is free in both.
            // The library row and the cold call then share it.
            int id = System.Convert.ToInt32(db.ExecuteScalar("select isnull(max(ID),0)+1 from (select ID from ZPResumeInfo union select ID from ZPResumeInfoAutoSave) t"));
            db.ExecuteNonQuery("insert into ZPResumeInfo (ID,A0101,active) values (" + id + ",N'库中同号',1) insert into ZPResumeInfoAutoSave (ID,A0101,CreUser) values (" + id + ",N'冷呼同号',-99)");
            var c = Signed.As<coldcallController>();
            c.addtag(id, "冷呼标签");
            Assert.Contains("冷呼标签", Signed.Json(c.details(id)));
            // The tag must reach the cold call's details and leave the library row's A9901 empty.
            Assert.Equal("", db.ExecuteScalar("select isnull(A9901,'') from ZPResumeInfo where ID=" + id).ToString());
        }

        [Fact] // the all-net search's hits in the open cold-call list
        public void AnAllNetHitWithoutWorkExperienceKeepsItsName()
        {
            var hit = Newtonsoft.Json.Linq.JObject.Parse("{\"resumeDoc\":{\"ResumeId\":7,\"Name\":\"吴九\",\"Sex\":\"男\",\"Birth\":\"1998-05-01\",\"CurrentArea\":\"上海\","
                + "\"LastCompany\":\"\",\"LastSchool\":\"复旦大学\",\"ExpectAreas\":[\"上海\"],\"ExpectPositions\":[\"销售\"]}}");
            var candidate = SelsaRio.Entity.AllNetSearch.Form1.GetBasicCandidateByDataRowViewForAllNet(hit);
            // With an empty LastCompany, the name is still filled in: Name followed by the form of
            // address that Sex "男" gives.
            Assert.Equal("吴九先生", candidate.chineseName);
        }

        [Fact] // the all-net search's form values go url-encoded: a keyword with '+' and '&' reaches the service whole
        public void AllNetSearchSendsAKeywordWithPlusAndAmpersandWhole()
        {
            using (var s = new OutsideServices.OutsideServer(System.Configuration.ConfigurationManager.AppSettings["url:http://ybapi.lie100.com"] + "/"))
            {
                // A reply with code 1 is set up for the search route.
                s.Replies["/router/rest.htm"] = Newtonsoft.Json.Linq.JObject.Parse("{\"code\":1}");
                int n = 0;
                new SelsaRio.Entity.AllNetSearch.Form1().button1Click(new QueryParams { page = 1, paginate_by = 10, keyword = "C++ & Java" }, ref n, -99);
                // The first recorded request body is split into form pairs and each value is
                // unescaped, so the keyword inside searchRequest can be compared as sent.
                var form = s.Requests[0].Value.Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => System.Uri.UnescapeDataString(p[1]));
                Assert.Equal("C++ & Java", (string)Newtonsoft.Json.Linq.JObject.Parse(form["searchRequest"])["q"]);
            }
        }

        [Fact]
        public void AColdCallUpdatedFortyDaysAgoShowsMonthsAgo()
        {
            // A0117 is forty days back and RDate is now, so the "lastUpdate" label comes from
            // A0117.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfoAutoSave (A0101,CreUser,active,CVType,A0117,RDate) values (N'冷呼四十天',-99,1,3,dateadd(day,-40,getdate()),getdate())");
            string json = Signed.Json(Signed.As<coldcallController>().list(new QueryParams { page = 1, paginate_by = 10, name = "冷呼四十天" }));
            Assert.Contains("\"lastUpdate\":\"1月前\"", json);
        }

        [Fact] // "entered over a month ago"
        public void ColdCallEnteredOverAMonthAgoIsListedByEntryTime()
        {
            // Here the dates are swapped: RDate is forty days back and A0117 is now. The filter on
            // entry time over a month must therefore read RDate.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfoAutoSave (A0101,CreUser,active,CVType,A0117,RDate) values (N'冷呼录入早',-99,1,3,getdate(),dateadd(day,-40,getdate()))");
            string json = Signed.Json(Signed.As<coldcallController>().list(new QueryParams { page = 1, paginate_by = 10, name = "冷呼录入早", entry_time = "大于1个月", time_type = "人才录入" }));
            Assert.Contains("冷呼录入早", json);
        }

        [Fact] // a library candidate added without an owner
        public void CheckFindsACandidateWithoutOwner()
        {
            // The row has no CreUser. check must still report the mobile as found.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0118,active) values (N'无主候选人','13900000066',1)");
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<coldcallController>().check("{\"type\":\"mobile\",\"value\":\"13900000066\"}")));
        }

        [Fact] // GlobalColdCall.quick_search: a cold call kept in the résumé table
        public void ColdCallQuickSearchReturnsTheRowItFound()
        {
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,active,CVType) values (N'快搜冷呼',1,3)");
            var search = typeof(SelsaRio.Logic.ReportLogic).Assembly.GetType("SelsaRio.Logic.GlobalColdCall").GetMethod("quick_search");
            // The arguments are the keyword and the user ID -99. Exactly one hit is expected, a
            // row with CVType 3.
            var hits = (System.Collections.Generic.List<SelsaRio.Entity.Basic.basic_coldcall>)search.Invoke(null, new object[] { "快搜冷呼", -99 });
            Assert.Equal("快搜冷呼", hits.Single().chineseName);
        }

        [Fact]
        public void NewestDraftOfAUserWithoutDraftsIsNull()
        {
            // A negative ID for user 9161, who has no drafts, serialises to the JSON literal null.
            Assert.Equal("null", Signed.Json(Signed.As<coldcallController>(9161, "U9161").details(-88)));
        }
    }
}
