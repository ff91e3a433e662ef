/*
 * Client and company-map tests against the shared database: rows are written with raw SQL, or
 * through the controllers' add methods, which reply with the new ID under "data". Each case then
 * reads the result back through list, details or contract calls, or straight from the tables.
 * Every name is unique to its case, because rows persist between cases and from case to case.
 * Identities come from @@IDENTITY, so each Seed call must be a single insert.
 */
using LsDataAccess;
using Newtonsoft.Json.Linq;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class ClientJobTests
    {
        /// <summary>
        /// Runs the insert and returns the identity it generated, turned into an int.
        /// </summary>
        internal static int Seed(string sql) => System.Convert.ToInt32(new TDataAccess().ExecuteScalar(sql + "; SELECT @@IDENTITY"));

        /// <summary>
        /// Adds a client with CustomerType 1 and both timestamps set to now. The name must not
        /// contain a single quote.
        /// </summary>
        internal static int Client(string name) => Seed("insert into KeyCustomer (CName,CustomerType,CTime,LastDate) values ('" + name + "',1,getdate(),getdate())");

        /// <summary>
        /// Reads the integer "data" field that add returns.
        /// </summary>
        static int Id(string json) => (int)JObject.Parse(json)["data"];

        [Fact] // J17
        public void ListAndDetailsShowASeededClient()
        {
            int id = Client("Seeded Client A");
            var c = Signed.As<clientController>();
            Assert.Contains("Seeded Client A", Signed.Json(c.list(new ClientQuery { company_name = "Seeded Client A" })));
            Assert.Contains("Seeded Client A", Signed.Json(c.details(id)));
        }

        [Fact] // J18
        public void AddedClientShowsInDetails()
        {
            var c = Signed.As<clientController>();
            int id = Id(Signed.Json(c.add("{\"name\":\"Added Client B\",\"ext1\":\"021-555\"}")));
            string json = Signed.Json(c.details(id));
            Assert.Contains("Added Client B", json);
            Assert.Contains("021-555", json);
            // Adding a second client with the same name gives status false.
            Assert.Contains("\"status\":false", Signed.Json(c.add("{\"name\":\"Added Client B\"}")));
        }

        [Fact] // J19
        public void MergeMovesContactsAndDeleteRecyclesTheClient()
        {
            int main = Client("Merge Main C"), other = Client("Merge Other C");
            // A contact is attached to the other client by FID. After the merge it must be listed
            // under the main client.
            Seed("insert into KeyConnect (FID,CName) values (" + other + ",'Contact Of Other')");
            var c = Signed.As<clientController>();
            Assert.Contains("\"status\":true", Signed.Json(c.mergecompany("{\"mainid\":" + main + ",\"otherid\":[" + other + "]}")));
            Assert.Contains("Contact Of Other", Signed.Json(c.getContracts(main)));
            Assert.Contains("\"status\":true", Signed.Json(c.delete("{\"ids\":[" + main + "]}")));
            // After delete, a list filtered by the client's name no longer shows it.
            Assert.DoesNotContain("Merge Main C", Signed.Json(c.list(new ClientQuery { company_name = "Merge Main C" })));
        }

        [Fact] // J20
        public void AddedContractIsListed()
        {
            int id = Client("Contract Client D");
            var c = Signed.As<clientController>();
            c.contractadd("{\"client\":{\"id\":" + id + "},\"contractName\":\"Frame 2024\",\"startDate\":\"2024-01-01\",\"expireDate\":\"2025-01-01\"}");
            Assert.Contains("\"contractName\":\"Frame 2024\"", Signed.Json(c.contracts(id)));
        }

        [Fact]
        public void MapContractReminderFallsAMonthBeforeTheEndDate()
        {
            int id = Client("Reminder Client I");
            // The reminder task, TSType 26 for this client, must fall one month before the expire
            // date, with the day of the month kept.
            Signed.As<companymapController>().contractadd("{\"client\":{\"id\":" + id + "},\"contractName\":\"Frame 2030\",\"startDate\":\"2029-07-01\",\"expireDate\":\"2030-06-30\",\"expire\":\"\u63d0\u524d\u4e00\u4e2a\u6708\",\"users\":[\"-99\"]}");
            Assert.Equal("2030-05-30", System.Convert.ToDateTime(new TDataAccess().ExecuteScalar("select TaskDate from OACalendar_Task where TSType=26 and FID=" + id)).ToString("yyyy-MM-dd"));
        }

        [Fact]
        public void MapDesktopListStoresTheQuickFilterTotalNotTheFiveShown()
        {
            // Six clients of CustomerType 2 share the name prefix, one more than the five named in
            // the test.
            for (int k = 1; k <= 6; k++) Seed("insert into KeyCustomer (CName,CustomerType,CTime,LastDate) values ('Desk Count K" + k + "',2,getdate(),getdate())");
            int qid = Seed("insert into QuickResumeFilterMaster (QName) values ('Desk Count K')");
            Signed.As<companymapController>().list(new ClientQuery { external_type = "desktop", company_name = "Desk Count K", QuickFilterMasterID = qid, page = 1 });
            // CVCount holds the count of all matches, 6, not the number of rows on the page.
            Assert.Equal("6", new TDataAccess().ExecuteScalar("select CVCount from QuickResumeFilterMaster where ID=" + qid).ToString());
        }

        [Fact] // J21
        public void CompanyMapAddsAndListsATargetCompany()
        {
            var c = Signed.As<companymapController>();
            int id = Id(Signed.Json(c.add("{\"name\":\"Map Company E\"}")));
            Assert.Contains("Map Company E", Signed.Json(c.list(new ClientQuery { company_name = "Map Company E" })));
            Assert.Contains("Map Company E", Signed.Json(c.details(id)));
        }

        [Fact]
        public void KeywordSearchFindsTheClient()
        {
            var c = Signed.As<clientController>();
            c.add("{\"name\":\"Keyword Client G\",\"ext2\":\"Pudong Road 9\"}");
            Assert.Contains("Keyword Client G", Signed.Json(c.list(new ClientQuery { keyword = "Pudong" })));
        }

        [Fact]
        public void AddedBdLeadIsInTheBdList()
        {
            int rid = Seed("insert into zpresumeinfo (A0101,CreUser) values ('BD Lead H',-99)");
            var c = Signed.As<clientController>();
            c.addbd("{\"rid\":" + rid + ",\"username\":\"BD Lead H\",\"company\":\"Lead Company H\",\"source\":\"\",\"note\":\"wants a CFO\"}");
            Assert.Contains("Lead Company H", Signed.Json(c.bdlist(new ClientQuery())));
        }

        [Fact]
        public void NegativeIdOfAWorkWithoutCompanyOpensNoClient()
        {
            // The work row's id is also a client's id: the details of a negative work id must not open that client.
            int client = Client("Unrelated Client L"), work = Seed("insert into zpresumework (ResumeID) values (0)");
            // Each pass adds a row to whichever table has the lower identity, until the two
            // identities are equal. For example, client 40 and work 37 give works 38, 39 and 40.
            while (client != work)
            {
                if (client < work) client = Client("Unrelated Client L"); else work = Seed("insert into zpresumework (ResumeID) values (0)");
            }
            // The work ID is passed negated, the same ID the client now has.
            Assert.DoesNotContain("Unrelated Client L", Signed.Json(Signed.As<clientController>().details(-work)));
        }

        [Fact]
        public void AddedContractKeepsEachChosenMaintainer()
        {
            int id = Client("Contract Client K");
            var c = Signed.As<clientController>();
            c.contractadd("{\"client\":{\"id\":" + id + "},\"contractName\":\"Frame 2025\",\"startDate\":\"2025-01-01\",\"expireDate\":\"2026-01-01\",\"CreUser\":[\"99\"]}");
            // The first contract's MaintenanceUser list must contain an entry with id 99, the user
            // sent under CreUser.
            Assert.Contains(JArray.Parse(Signed.Json(c.contracts(id)))[0]["MaintenanceUser"], u => (int)u["id"] == 99);
        }
    }
}
