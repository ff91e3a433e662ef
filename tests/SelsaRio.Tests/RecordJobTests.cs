using LsDataAccess;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>Jobs on records: floating, change log, data center.</summary>
    [Collection("Database")]
    public class RecordJobTests
    {
        static bool Sql(string sql) => new TDataAccess().ExecuteNonQuery(sql);

        [Fact] // J56
        public void AFloatingAddedIsInTheCandidatesList()
        {
            // Two inserts in one batch. The ids are read back by name because Sql returns no
            // identity.
            Sql("insert into ZPResumeInfo (A0101,active) values ('浮动人选',1) insert into KeyCustomer (CName) values ('浮动客户')");
            object rid = new TDataAccess().ExecuteScalar("select ID from ZPResumeInfo where A0101='浮动人选'");
            object cid = new TDataAccess().ExecuteScalar("select ID from KeyCustomer where CName='浮动客户'");
            var c = Signed.As<floatingController>();
            c.add("{\"candidate_id\":" + rid + ",\"client_id\":" + cid + ",\"feedback\":\"感兴趣\"}");
            string json = Signed.Json(c.list(new FloatingQuery { candidate_id = (int)rid, page = 1, paginate_by = 20 }));
            Assert.Contains("\"name\":\"浮动客户\"", json);
            Assert.Contains("\"feedback\":\"感兴趣\"", json);
        }

        [Fact] // J57
        public void TheChangeLogOfARecordIsNewestFirst()
        {
            // Two changes to the same field a day apart. 丙 is newer and must be listed before 乙.
            Sql("insert into KeyUpdateLog (Type,ExternalID,Field,OldValue,NewValue,A0188,LogDate) values ('candidate',57,'A0101','甲','乙',-99,'2030-01-01')"
                + " insert into KeyUpdateLog (Type,ExternalID,Field,OldValue,NewValue,A0188,LogDate) values ('candidate',57,'A0101','乙','丙',-99,'2030-01-02')");
            string json = Signed.Json(Signed.As<updatelogController>().list("candidate", 57));
            Assert.True(json.IndexOf("\"new_value\":\"丙\"") < json.IndexOf("\"new_value\":\"乙\""));
            // The log's A0188 is resolved to a user name.
            Assert.Contains("\"user_name\":\"Administrator\"", json);
        }

        [Fact] // J58
        public void DataCenterFindsPeopleWithAProfileAndCountsTheirCompanies()
        {
            // All three share one company, but only two have a linkedinurl. The search must drop
            // '无档案', and the company count must be 2, not 3.
            Sql("insert into ZPResumeInfo (A0101,F4,A0206,linkedinurl,active) values ('领英甲','数据中心公司','经理','https://in/a',1)"
                + " insert into ZPResumeInfo (A0101,F4,A0206,linkedinurl,active) values ('领英乙','数据中心公司','总监','https://in/b',1)"
                + " insert into ZPResumeInfo (A0101,F4,active) values ('无档案','数据中心公司',1)");
            var c = Signed.As<linkedin_searchController>();
            // "数据中心" is a partial name and still matches the full company name.
            string people = Signed.Json(c.list(new LinkedQuery { company = "数据中心", page = 1, paginate_by = 20 }));
            Assert.Contains("领英甲", people);
            Assert.DoesNotContain("无档案", people);
            Assert.Contains("{\"name\":\"数据中心公司\",\"people_count\":2}", Signed.Json(c.company_list(new LinkedCompanyQuery { keyword = "数据中心", page = 1, paginate_by = 20 })));
        }
    }
}
