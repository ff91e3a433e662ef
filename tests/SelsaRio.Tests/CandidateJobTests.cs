/*
 * Candidate tests against the shared database: each case writes its own rows with raw SQL through
 * TDataAccess, calls a candidateController method obtained through Signed.As, and checks the reply
 * turned into JSON by Signed.Json. Most cases look only for a unique seeded name or number in that
 * JSON, so they pass whatever other rows earlier tests left behind. The title-mode case changes a
 * system parameter and a static cache field, and it restores both in a finally block so that later
 * cases in the collection still see the default search.
 */
using System;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class CandidateJobTests
    {
        static int Seed(string name) => Convert.ToInt32(new TDataAccess().ExecuteScalar(
            "insert into ZPResumeInfo (A0101,active,CreUser,RDate,A0117,CVType) values (N'" + name + "',1,-99,getdate(),getdate(),1) select @@IDENTITY"));

        [Fact]
        public void J9ListFindsTheCandidate()
        {
            Seed("列表张三");
            string json = Signed.Json(Signed.As<candidateController>().list(new QueryParams { page = 1, paginate_by = 10 }));
            Assert.Contains("列表张三", json);
        }

        [Fact] // a user given no résumé folder: his folder condition is "(1=1)", not an empty "()"
        public void J9ListFindsTheCandidateForAUserWithoutFolders()
        {
            Seed("列表李四");
            // The two arguments pick the signed-in user's id and name in place of the default
            // user.
            string json = Signed.Json(Signed.As<candidateController>(9830, "user9830").list(new QueryParams { page = 1, paginate_by = 10 }));
            Assert.Contains("列表李四", json);
        }

        // Title mode (ySysParams FullTextF4A0206Flag = 2): a keyword search also lists the résumés whose title holds the
        // keyword, under the search's other conditions. GlobalView caches the switch: its cache is cleared around the case.
        [Fact]
        public void J9KeywordTitleMatchKeepsTheTypeFilter()
        {
            var da = new TDataAccess();
            // GlobalView is not public, so the static field is reached by reflection from the
            // assembly that holds CandidateLogic.
            var flag = typeof(SelsaRio.Logic.CandidateLogic).Assembly.GetType("SelsaRio.Logic.GlobalView").GetField("_FullTextF4A0206Flag");
            // Both rows carry the searched title and differ only in CVType, 2 against 1, so the
            // type filter alone decides which of them is listed.
            da.ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0206,active,CreUser,A0117,CVType) values (N'标题联系人',N'潜水工程师',1,-99,getdate(),2)"
                + " insert into ZPResumeInfo (A0101,A0206,active,CreUser,A0117,CVType) values (N'标题简历',N'潜水工程师',1,-99,getdate(),1)"
                + " insert into ySysParams (ParamName,ParamValue) values ('FullTextF4A0206Flag','2')");
            flag.SetValue(null, "-1");
            try
            {
                // With type "contact", the CVType 2 row must be listed and the CVType 1 row must
                // not, which proves the title match did not drop the type condition.
                string json = Signed.Json(Signed.As<candidateController>().list(new QueryParams { page = 1, paginate_by = 10, keyword = "潜水工程师", type__eq = "contact" }));
                Assert.Contains("标题联系人", json);
                Assert.DoesNotContain("标题简历", json);
            }
            finally
            {
                // The parameter row is deleted and the cache is reset again, so no later case runs
                // in title mode.
                da.ExecuteNonQuery("delete from ySysParams where ParamName='FullTextF4A0206Flag'");
                flag.SetValue(null, "-1");
            }
        }

        [Fact] // age bounds 25 and 35: a candidate born 30 years ago
        public void J9AgeBoundsFindACandidateByBirthYear()
        {
            int id = Seed("年龄王五");
            // The birth date is set to the first of March of the year thirty years back, so the
            // age by year is 30, inside the bounds of 25 and 35 whatever today's date is.
            new TDataAccess().ExecuteNonQuery("update ZPResumeInfo set A0103='" + (DateTime.Now.Year - 30) + "-03-01' where ID=" + id);
            string json = Signed.Json(Signed.As<candidateController>().list(new QueryParams { page = 1, paginate_by = 10, dateOfBirth__year_gt = 25, dateOfBirth__year_lt = 35 }));
            Assert.Contains("年龄王五", json);
        }

        [Fact]
        public void J10DetailsShowTheCandidate()
        {
            string json = Signed.Json(Signed.As<candidateController>().details(Seed("详情李四")));
            Assert.Contains("详情李四", json);
        }

        [Fact]
        public void J11AddedCandidateShowsInDetails()
        {
            var c = Signed.As<candidateController>();
            string added = Signed.Json(c.add("{\"chineseName\":\"新增王五\",\"mobile\":\"13900000011\"}"));
            // add replies with the new résumé's ID under "data".
            int id = int.Parse(Newtonsoft.Json.Linq.JObject.Parse(added)["data"].ToString());
            Assert.Contains("13900000011", Signed.Json(c.details(id)));
        }

        // The lookup is "select top 10 … union select …" over candidates and staff.
        [Fact]
        public void J11EmailAutocompleteOffersACandidateAddress()
        {
            // This row has no CreUser and no CVType, unlike the rows Seed writes. The address goes
            // into A0122.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,A0122,active) values (N'邮箱吴九','wu9@example.cn',1)");
            Assert.Contains("wu9@example.cn", Signed.Json(Signed.As<candidateController>().email_autocomplete("candidate", "wu9")));
        }

        [Fact]
        public void J12MergeKeepsTheMainCandidate()
        {
            int main = Seed("合并甲"), other = Seed("合并乙");
            // The row in ZPResumeInfo_R_N tied to the other candidate must end up tied to the main
            // one, and the other candidate's résumé row must be gone.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo_R_N (ResumeID) values (" + other + ")");
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<candidateController>().mergecandidate("{\"mainid\":" + main + ",\"otherid\":[" + other + "]}")));
            var da = new TDataAccess();
            Assert.Equal("0", da.ExecuteScalar("select count(1) from ZPResumeInfo where ID=" + other).ToString());
            Assert.Equal("1", da.ExecuteScalar("select count(1) from ZPResumeInfo_R_N where ResumeID=" + main).ToString());
        }

        [Fact]
        public void J13SelfServiceFormAddsTheCandidateAsAdminWithoutSession()
        {
            // The controller is built directly rather than through Signed.As. The row is then
            // found by its mobile in A0118, and its CreUser must be -99.
            Assert.Contains("\"status\":true", Signed.Json(new candidateController().addselfopen("{\"chineseName\":\"自助孙七\",\"mobile\":\"13900000013\"}")));
            Assert.Equal("-99", new TDataAccess().ExecuteScalar("select CreUser from ZPResumeInfo where A0118='13900000013'").ToString());
        }

        [Fact] // isnull(folderid,'') in (select bm0000 …): the open-résumé folder's candidates
        public void OpenPortalListsACandidateOfTheOpenFolder()
        {
            // Both settings go in at once: the parameter row and the folder with code 0901. The
            // candidate row below is filed in that folder.
            new TDataAccess().ExecuteNonQuery("insert into ySysParams (ParamName,ParamValue) values ('HRAndSelfLoginFlag','1') insert into zpresumeinfofolder (bm0000,mc0000) values ('0901','开放简历')");
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo (A0101,active,CreUser,FolderID) values (N'开放赵六',1,-99,'0901')");
            Assert.Contains("开放赵六", Signed.Json(Signed.As<candidateController>().listselfopen(new QueryParams { page = 1, paginate_by = 10 })));
        }

        [Fact]
        public void J11AddedWorkExperienceIsListed()
        {
            var c = Signed.As<candidateController>();
            string added = Signed.Json(c.add("{\"chineseName\":\"经历赵六\",\"experiences\":[{\"client\":\"经历公司\",\"title\":\"经理\",\"start\":\"2019-01\",\"end\":\"2021-12\",\"description\":\"带团队\"}]}"));
            int id = int.Parse(Newtonsoft.Json.Linq.JObject.Parse(added)["data"].ToString());
            // The experience list gives the employer under "name", while details keeps the
            // description.
            Assert.Contains("\"name\":\"经历公司\"", Signed.Json(c.experience(id)));
            Assert.Contains("\"description\":\"带团队\"", Signed.Json(c.details(id)));
        }

        // Saved as GB2312, read back in the system's code page (936 under scripts/test.sh's locale).
        [Fact]
        public void EditedResumeTextReadsBackUnchanged()
        {
            int id = Seed("简历周八");
            // An annex row of type htm is written first, for the résumé text to be saved against.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo_Annex (ZPResumeInfo_ID,AnnexType) values (" + id + ",'htm')");
            var c = Signed.As<candidateController>();
            c.saveresumehtmltext("{\"id\":\"" + id + "\",\"content\":\"<p>求职意向：销售经理</p>\"}");
            // The reply is a JSON string, so it starts with a quote mark before the saved HTML.
            Assert.StartsWith("\"<p>求职意向：销售经理</p>", Signed.Json(c.modifyresumehtmltext(id)));
        }
    }
}
