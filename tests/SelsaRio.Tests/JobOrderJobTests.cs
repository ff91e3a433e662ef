/*
 * Exercises joborderController, plus fileController and oaController for one step each, against
 * the database. Each test seeds jobs, candidates, contacts and shortlist rows with raw SQL, calls
 * one action as a signed user and then checks the JSON, the exported workbook or document, or the
 * rows left behind. Job and Candidate wrap Seed with the fewest columns needed, and the int that
 * Seed returns is used as the new row's id; Client comes in through the static import of
 * ClientJobTests. Tests that depend on a GlobalView setting overwrite its static field by
 * reflection and restore it in a finally block, so the change cannot outlive the test even when
 * the assertion fails.
 */
using System.Data.SqlClient;
using System.IO;
using System.Web.Mvc;
using DocumentFormat.OpenXml.Packaging;
using LsDataAccess;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;
using static SelsaRio.Tests.ClientJobTests;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class JobOrderJobTests
    {
        /// <summary>
        /// The title and client id are concatenated straight into the SQL, so titles must not
        /// contain a quote. The job has PStatus 0 and PCreater '-99', and the client id is stored
        /// as quoted text in PCustomer.
        /// </summary>
        static int Job(string title, int client) => Seed("insert into KeyProject (PName,PCustomer,PStatus,PCreater,PCreateTime,lastUpdateDate) values ('" + title + "','" + client + "',0,'-99',getdate(),getdate())");

        /// <summary>
        /// Seeds a résumé row with only A0101 and CreUser -99.
        /// </summary>
        static int Candidate(string name) => Seed("insert into zpresumeinfo (A0101,CreUser) values ('" + name + "',-99)");

        /// <summary>
        /// Returns the raw object. Assert.Equal(4, Scalar(...)) compares as objects, so it passes
        /// only if the column comes back as an Int32; counts are passed through Convert.ToInt32
        /// instead.
        /// </summary>
        static object Scalar(string sql) => new TDataAccess().ExecuteScalar(sql);

        [Fact] // J22
        public void ListFindsASeededJob()
        {
            // Titles are distinct per test, so Contains checks cannot match rows seeded by other
            // tests in the same database.
            Job("Seeded Job A", Client("Job Client A"));
            string json = Signed.Json(Signed.As<joborderController>().list(new JoborderQuery { jobTitle__icontains = "Seeded Job A" }));
            Assert.Contains("Seeded Job A", json);
        }

        [Fact] // AttentionedList holds "id;" entries: a follower whose id ends in the viewer's id is someone else
        public void HrListDoesNotMarkAJobFollowedByAnotherUser()
        {
            int client = Client("Follow Client");
            // The contact row's id doubles as the user id that the HR views below sign in as.
            int me = Seed("insert into KeyConnect (FID,CName) values (" + client + ",'Follow Contact')");
            // Worked case: if me is 42, AttentionedList becomes "142;", which ends in "42;" but
            // belongs to follower 142, so isattentioned must stay 0.
            Seed("insert into KeyProject (PName,PCustomer,PStatus,PCreater,PCreateTime,lastUpdateDate,AttentionedList) values ('Followed Job','" + client + "',0,'-99',getdate(),getdate(),'1" + me + ";')");
            Assert.Contains("\"isattentioned\":0", Signed.Json(Signed.As<joborderController>(me, "hr contact").listbyhr(new JoborderQuery())));
        }

        [Fact] // a cancelled job (status 6)
        public void HrListShowsACancelledJobAsCancel()
        {
            int client = Client("Cancel Client"), me = Seed("insert into KeyConnect (FID,CName) values (" + client + ",'Cancel Contact')");
            // PStatus 6 is the value expected to come back as the jobStatus "Cancel".
            Seed("insert into KeyProject (PName,PCustomer,PStatus,PCreater,PCreateTime,lastUpdateDate) values ('Cancelled Job','" + client + "',6,'-99',getdate(),getdate())");
            Assert.Contains("\"jobStatus\":\"Cancel\"", Signed.Json(Signed.As<joborderController>(me, "hr contact").listbyhr(new JoborderQuery())));
        }

        [Fact] // twin: the HR list with more fields
        public void HrMoreFieldListShowsACancelledJobAsCancel()
        {
            int client = Client("Cancel Client U"), me = Seed("insert into KeyConnect (FID,CName) values (" + client + ",'Cancel Contact U')");
            Seed("insert into KeyProject (PName,PCustomer,PStatus,PCreater,PCreateTime,lastUpdateDate) values ('Cancelled Job U','" + client + "',6,'-99',getdate(),getdate())");
            Assert.Contains("\"jobStatus\":\"Cancel\"", Signed.Json(Signed.As<joborderController>(me, "hr contact").listbyhrmorefield(new JoborderQuery())));
        }

        [Fact] // twin: the open list with more fields
        public void OpenMoreFieldListShowsACancelledJobAsCancel()
        {
            // OpenNet is stored as the text '1' and PCustomer as '0'; a page size of 1000 keeps
            // the seeded row on the first page among the other open jobs.
            Seed("insert into KeyProject (PName,PCustomer,PStatus,OpenNet,PCreater,PCreateTime,lastUpdateDate) values ('Cancelled Job V','0',6,'1','-99',getdate(),getdate())");
            Assert.Contains("\"jobStatus\":\"Cancel\"", Signed.Json(Signed.As<joborderController>().listopenmorefield(new JoborderQueryMoreField { page = 1, paginate_by = 1000 })));
        }

        [Fact] // twin: the open details of a job put on the net
        public void OpenDetailsShowACancelledJobAsCancel()
        {
            int job = Seed("insert into KeyProject (PName,PCustomer,PStatus,OpenNet,PCreater,PCreateTime,lastUpdateDate) values ('Cancelled Job W','0',6,'1','-99',getdate(),getdate())");
            // GlobalView is looked up by name in the assembly that holds JobOrderLogic. Its static
            // _HRAndSelfLoginFlag is set to "1" only for the call, and the finally block puts "-1"
            // back so other tests do not inherit the change.
            var flag = typeof(SelsaRio.Logic.JobOrderLogic).Assembly.GetType("SelsaRio.Logic.GlobalView").GetField("_HRAndSelfLoginFlag");
            flag.SetValue(null, "1");
            try
            {
                Assert.Contains("\"jobStatus\":\"Cancel\"", Signed.Json(Signed.As<joborderController>().detailsopen(job)));
            }
            finally
            {
                flag.SetValue(null, "-1");
            }
        }

        [Fact] // a page size of 0 pages by 10
        public void HrShortlistBoardWithPageSizeZeroShowsTheFirstTen()
        {
            int client = Client("Board Client"), me = Seed("insert into KeyConnect (FID,CName) values (" + client + ",'Board Contact')");
            // The shortlist row joins the new job and candidate with Status 1, and the contact
            // belongs to the same client, so the candidate belongs on that contact's board.
            Seed("insert into KeyProjectResume (PID,RID,Status,lastUpdateDate) values (" + Job("Board Job", client) + "," + Candidate("Board Candidate") + ",1,getdate())");
            Assert.Contains("Board Candidate", Signed.Json(Signed.As<joborderController>(me, "hr contact").listallshortlistbyhrmorefield(new JoborderQuery { paginate_by = 0 })));
        }

        [Fact] // user 5 does not follow a job that only user 15 follows ("15;")
        public void FollowedJobsLeaveOutJobsOnlyAnotherUserFollows()
        {
            int client = Client("Job Client I");
            Seed("insert into KeyProject (PName,PCustomer,PStatus,AttentionedList,PCreater,PCreateTime,lastUpdateDate) values ('Followed Job I','" + client + "',0,'15;','-99',getdate(),getdate())");
            Seed("insert into KeyProject (PName,PCustomer,PStatus,AttentionedList,PCreater,PCreateTime,lastUpdateDate) values ('Followed Job J','" + client + "',0,'5;','-99',getdate(),getdate())");
            // byfilter takes the value as it stands; the assertions below show that it selects the
            // signed user's followed jobs.
            string json = Signed.Json(Signed.As<joborderController>(5, "user5").listmorefield(new JoborderQuery { byfilter = -8884 }));
            Assert.Contains("Followed Job J", json);
            Assert.DoesNotContain("Followed Job I", json);
        }

        [Fact] // J23
        public void DetailsShowTheJobAndItsClient()
        {
            int id = Job("Seeded Job B", Client("Job Client B"));
            string json = Signed.Json(Signed.As<joborderController>().details(id));
            Assert.Contains("Seeded Job B", json);
            Assert.Contains("Job Client B", json);
        }

        [Fact] // J24
        public void AddedJobShowsInDetails()
        {
            int client = Client("Job Client C");
            var c = Signed.As<joborderController>();
            // An add with a null id and a null type creates a job. The reply's data field carries
            // the new job id, and the cast throws if that field is not a number.
            string added = Signed.Json(c.add("{\"jobTitle\":\"Added Job C\",\"client\":{\"id\":" + client + "},\"totalCount\":2}", null, null));
            int id = (int)Newtonsoft.Json.Linq.JObject.Parse(added)["data"];
            Assert.Contains("Added Job C", Signed.Json(c.details(id)));
            // Adding the job is expected to raise the client's ProCnt from nothing to 1.
            Assert.Equal(1, System.Convert.ToInt32(Scalar("select ProCnt from KeyCustomer where ID=" + client)));
        }

        [Fact] // the job form sent without a client
        public void AJobWithoutAClientIsNotSaved()
        {
            // Both the reply and the table must show that nothing was stored.
            Assert.Contains("\"status\":false", Signed.Json(Signed.As<joborderController>().add("{\"jobTitle\":\"Clientless Job Q\"}", null, null)));
            Assert.Equal(0, System.Convert.ToInt32(Scalar("select count(1) from KeyProject where PName='Clientless Job Q'")));
        }

        [Fact] // J25
        public void ShortlistListsTheAddedCandidate()
        {
            int job = Job("Shortlist Job D", Client("Job Client D")), rid = Candidate("Candidate D");
            var c = Signed.As<joborderController>();
            // The same add action, given a job id and the type "shortlist", puts candidates on
            // that job. shortlist returns content whose text is searched directly.
            c.add("{\"candidate_ids\":[" + rid + "]}", job, "shortlist");
            Assert.Contains("Candidate D", c.shortlist(job).Content);
        }

        [Fact] // re-adding a match-pool candidate already on the job's shortlist, by that row's id
        public void ReAddingAMatchedCandidateKeepsOneShortlistRow()
        {
            int job = Job("Match Job K", Client("Job Client K")), rid = Candidate("Candidate K");
            // Here the id passed to add is the existing shortlist row's id rather than the job id,
            // together with is_match true.
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,MatchFlag,lastUpdateDate) values (" + job + "," + rid + ",1,1,getdate())");
            Signed.As<joborderController>().add("{\"candidate_ids\":[" + rid + "],\"is_match\":true}", sid, "shortlist");
            // The candidate is fresh, so counting by RID alone counts only this job's rows.
            Assert.Equal(1, System.Convert.ToInt32(Scalar("select count(1) from KeyProjectResume where RID=" + rid)));
        }

        [Fact] // the first selected candidate is only in the match pool, the second is on the shortlist
        public void RemovingCandidatesPastAPoolOnlyOneRemovesTheRest()
        {
            int job = Job("Remove Job L", Client("Job Client L")), pool = Candidate("Candidate L1"), rid = Candidate("Candidate L2");
            // IsIn 0 leaves the first candidate in the match pool only, with no KeyProjectResume
            // row.
            Seed("insert into KeyMatching (PID,RID,IsIn) values (" + job + "," + pool + ",0)");
            Seed("insert into KeyProjectResume (PID,RID,Status,lastUpdateDate) values (" + job + "," + rid + ",1,getdate())");
            Signed.As<joborderController>().del("{\"candidate_ids\":[" + pool + "," + rid + "]}", job, "shortlist");
            // No shortlist row may remain for the job, so the second candidate must be removed
            // even though the first had nothing to remove.
            Assert.Equal(0, System.Convert.ToInt32(Scalar("select count(1) from KeyProjectResume where PID=" + job)));
        }

        [Fact] // a matched candidate whose résumé has no creator
        public void MatchListShowsACandidateWithoutCreator()
        {
            int job = Job("Match Job S", Client("Job Client S"));
            // The résumé is inserted without CreUser, unlike the rows that Candidate seeds.
            Seed("insert into KeyMatching (PID,RID,IsIn) values (" + job + "," + Seed("insert into zpresumeinfo (A0101) values ('Candidate S')") + ",0)");
            Assert.Contains("Candidate S", Signed.Json(Signed.As<joborderController>().shortlistformatch(job)));
        }

        [Fact] // twin: the match rows of the app shortlist
        public void AppShortlistShowsAMatchedCandidateWithoutCreator()
        {
            int job = Job("Match Job T", Client("Job Client T"));
            Seed("insert into KeyMatching (PID,RID,IsIn) values (" + job + "," + Seed("insert into zpresumeinfo (A0101) values ('Candidate T')") + ",0)");
            Assert.Contains("Candidate T", Signed.Json(Signed.As<joborderController>().shortlistapp(job)));
        }

        [Fact] // with locking on, a pool candidate locked by another user refuses the whole add
        public void RefusedMatchAddLeavesThePoolAsItWas()
        {
            int job = Job("Match Job M", Client("Job Client M")), free = Candidate("Candidate M1"), held = Candidate("Candidate M2");
            Seed("insert into KeyMatching (PID,RID,IsIn) values (" + job + "," + free + ",0)");
            Seed("insert into KeyMatching (PID,RID,IsIn) values (" + job + "," + held + ",0)");
            // The lock on the second candidate is held by user 15 and runs until a day from now,
            // so it is still active during the call.
            new TDataAccess().ExecuteNonQuery("insert into ZPResumeInfo_Block (BlockProject,ResumeID,BlockUser,BlockDate) values (0," + held + ",15,dateadd(day,1,getdate()))");
            // the lock settings as GlobalView caches them (LockAddtoProjectFlag, lock time of flag 1); "-1" and -1 read them again
            System.Type view = typeof(SelsaRio.Logic.JobOrderLogic).Assembly.GetType("SelsaRio.Logic.GlobalView");
            // The lock flag is "1", and the lock time for flag 1 is 24.
            view.GetField("_LockAddtoProjectFlag").SetValue(null, "1");
            view.GetField("_LockFlag1").SetValue(null, 24);
            try
            {
                Assert.Contains("简历被锁定", Signed.Json(Signed.As<joborderController>().addmatchresumetoprojectapp("{\"candidate_ids\":[" + free + "," + held + "]}", job, null)));
            }
            finally
            {
                view.GetField("_LockAddtoProjectFlag").SetValue(null, "-1");
                view.GetField("_LockFlag1").SetValue(null, -1);
            }
            // Both pool rows must still have IsIn 0: the refusal must not have moved even the
            // unlocked candidate.
            Assert.Equal(2, System.Convert.ToInt32(Scalar("select count(1) from KeyMatching where isnull(IsIn,0)=0 and PID=" + job)));
        }

        [Fact] // J26
        public void PipelineStepsMoveTheShortlistRow()
        {
            int job = Job("Pipeline Job E", Client("Job Client E")), rid = Candidate("Candidate E");
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,lastUpdateDate) values (" + job + "," + rid + ",1,getdate())");
            var c = Signed.As<joborderController>();
            string status = "select Status from KeyProjectResume where ID=" + sid;
            // The row is expected to pass through Status 1, then 4, 5, 7 and finally 77 as the
            // four steps run in this order.
            c.sendcvstoclient(job, "{\"sids\":[" + sid + "],\"note\":\"fits\"}");
            Assert.Equal(4, Scalar(status));
            c.arrangeclientinterview("{\"round\":1,\"date\":\"2024-05-02 10:00\"}", sid);
            Assert.Equal(5, Scalar(status));
            c.offersign("{\"signDate\":\"2024-05-10\",\"annualSalary\":300000,\"fee\":60000}", sid);
            Assert.Equal(7, Scalar(status));
            c.onboard("{\"onboardDate\":\"2024-06-01\"}", sid);
            Assert.Equal(77, Scalar(status));
            // The invoice request (请款单) export fills a Word template with the candidate and the onboard date.
            var doc = new MemoryStream();
            // A one-paragraph .docx whose single run holds two placeholders is built in memory.
            using (var d = WordprocessingDocument.Create(doc, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                d.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("<%=候选人%> <%=入职日期%>")))));
            // The template bytes go in through a parameter, because binary data cannot be
            // concatenated into the SQL text.
            var cmd = new SqlCommand("insert into ZPResumeRDModule (FileType,Annex) values ('docx',@a)");
            cmd.Parameters.AddWithValue("@a", doc.ToArray());
            new TDataAccess().ExecuteNonQuery(cmd);
            // The KeyCusHT_Pay row's id, not the shortlist row's id, is what candidate_ids carries
            // for the "rf" export.
            int pay = Seed("insert into KeyCusHT_Pay (PID,ResumeID) values (" + job + "," + rid + ")");
            // The modal field takes max(ID) to pick the template inserted just above; the object
            // that Scalar returns is concatenated as text.
            var file = (FileContentResult)Signed.As<fileController>().exportRecommendation("{\"type\":\"rf\",\"projectid\":" + job
                + ",\"candidate_ids\":[" + pay + "],\"modal\":" + Scalar("select max(ID) from ZPResumeRDModule") + "}");
            // InnerText joins the runs, so the output must read as the candidate name, a space,
            // and the onboard date sent in the onboard step.
            using (var d = WordprocessingDocument.Open(new MemoryStream(file.FileContents), false))
                Assert.Equal("Candidate E 2024-06-01", d.MainDocumentPart.Document.InnerText);
        }

        [Fact] // an offer whose fee has cents
        public void ShortlistDetailShowsAnOfferWithCents()
        {
            int job = Job("Cents Job N", Client("Job Client N")), rid = Candidate("Candidate N");
            // LastA0188 -99 is set on the row before the offer is signed.
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,LastA0188,lastUpdateDate) values (" + job + "," + rid + ",1,-99,getdate())");
            var c = Signed.As<joborderController>();
            // A fee of 60000.5 carries a fractional part, and all four shortlist views that follow
            // must still show the row as OfferSign.
            c.offersign("{\"signDate\":\"2024-05-10\",\"annualSalary\":300000,\"fee\":60000.5}", sid);
            Assert.Contains("\"candidateType\":\"OfferSign\"", Signed.Json(c.shortlistdetailapp(sid, job)));
            Assert.Contains("\"candidateType\":\"OfferSign\"", Signed.Json(c.shortlistdetailmorefield(sid, job)));
            Assert.Contains("\"candidateType\":\"OfferSign\"", Signed.Json(c.shortlistdetail(sid, job)));
            Assert.Contains("\"candidateType\":\"OfferSign\"", c.shortlist(job).Content);
        }

        [Fact] // an invoice booked on a shortlist row
        public void AppPipelineListShowsAnInvoiceBookedOnTheRow()
        {
            int job = Job("Invoice Job R", Client("Job Client R")), rid = Candidate("Candidate R");
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,LastA0188,lastUpdateDate) values (" + job + "," + rid + ",1,-99,getdate())");
            // The invoice is booked against the shortlist row through oaController, with most text
            // fields left empty.
            Signed.As<oaController>().addinvoice("{\"shortlist\":" + sid + ",\"money\":5000,\"title\":\"发票\",\"note\":\"\",\"type\":\"1\",\"content\":\"\",\"RevenueAllocation\":\"\"}");
            string json = Signed.Json(Signed.As<joborderController>().listallshortlistapp(new JoborderQuery { page = 1, paginate_by = 1000 }));
            // The match pins the property order: the candidate id must be followed directly by
            // type "Invoice".
            Assert.Contains("\"candidate\":" + rid + ",\"type\":\"Invoice\"", json);
        }

        [Fact] // a rejection without a note still marks the shortlist row rejected
        public void ShortlistRowRejectedWithoutANoteIsRejected()
        {
            int job = Job("Reject Job I", Client("Job Client I")), rid = Candidate("Candidate I");
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,lastUpdateDate) values (" + job + "," + rid + ",1,getdate())");
            // The rejection is sent with ids and a reason but no note, and the row must still end
            // at Status 92.
            Signed.As<joborderController>().rejectShortlist("{\"ids\":[" + sid + "],\"longlist_reject\":\"Rejected by Consultant\"}");
            Assert.Equal(92, Scalar("select Status from KeyProjectResume where ID=" + sid));
        }

        [Fact] // the round sent as a number stops the rejection part way: not reported as done
        public void RejectionThatStopsPartWayReportsFailure()
        {
            int job = Job("Reject Job P", Client("Job Client P"));
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,lastUpdateDate) values (" + job + "," + Candidate("Candidate P") + ",1,getdate())");
            // The call sends connection as the number 1, and the reply must carry status false.
            Assert.Contains("\"status\":false", Signed.Json(Signed.As<joborderController>().rejectShortlist("{\"ids\":[" + sid + "],\"longlist_reject\":\"Rejected no fit\",\"connection\":1}")));
        }

        [Fact] // a shortlist row removed meanwhile is not reported as sent
        public void SendingARemovedShortlistRowToThePMReportsFailure()
        {
            int job = Job("PM Job O", Client("Job Client O"));
            int sid = Seed("insert into KeyProjectResume (PID,RID,Status,lastUpdateDate) values (" + job + "," + Candidate("Candidate O") + ",1,getdate())");
            // The row is deleted between seeding and the call, so sendcvstopm gets an id that no
            // longer exists.
            new TDataAccess().ExecuteNonQuery("delete from KeyProjectResume where ID=" + sid);
            Assert.Contains("\"result\":false", Signed.Json(Signed.As<joborderController>().sendcvstopm(job, "{\"sids\":[" + sid + "]}")));
        }

        [Fact] // changing a job's level leaves a reminder task for its team
        public void LevelChangeLeavesAReminderTask()
        {
            int job = Job("Level Job J", Client("Job Client J"));
            // The job is moved to level 2, and exactly one OACalendar_Task with TSType 25 and FID
            // set to the job must follow.
            Signed.As<joborderController>().changeporder("{\"id\":" + job + ",\"status\":2}");
            Assert.Equal(1, System.Convert.ToInt32(Scalar("select count(1) from OACalendar_Task where TSType=25 and FID=" + job)));
        }

        [Fact] // J27
        public void TargetCompanyAddedToAJobIsListed()
        {
            int job = Job("Target Job F", Client("Job Client F")), target = Client("Target Company F");
            var c = Signed.As<joborderController>();
            // With the type "targetcompany", add reads client_ids and links those clients to the
            // job.
            c.add("{\"client_ids\":[" + target + "]}", job, "targetcompany");
            Assert.Contains("Target Company F", Signed.Json(c.targetcompany(job)));
        }

        [Fact]
        public void KeywordSearchFindsTheJob()
        {
            var c = Signed.As<joborderController>();
            // The keyword appears only in PResponse, so the search must look beyond the title.
            c.add("{\"jobTitle\":\"Keyword Job G\",\"client\":{\"id\":" + Client("Job Client G") + "},\"PResponse\":\"Java backend\"}", null, null);
            Assert.Contains("Keyword Job G", Signed.Json(c.list(new JoborderQuery { keyword = "Java" })));
        }

        [Fact] // OpenNet is text: isnull(OpenNet,0)=1 compares it as a number
        public void OpenJobIsListedOnThePortal()
        {
            // The ProjectOpenFlag parameter row is inserted and is not removed after the test.
            new TDataAccess().ExecuteNonQuery("insert into ySysParams (ParamName,ParamValue) values ('ProjectOpenFlag','1')");
            Seed("insert into KeyProject (PName,PCustomer,PStatus,OpenNet,PCreater,PCreateTime,lastUpdateDate) values ('Open Job G','0',0,'1','-99',getdate(),getdate())");
            Assert.Contains("Open Job G", Signed.Json(Signed.As<joborderController>().listopen(new JoborderQueryMoreField { page = 1, paginate_by = 20 })));
        }

        [Fact] // a status word other than the four still keeps the list to the jobs the user may see
        public void ExportedListLeavesOutJobsTheUserMayNotSee()
        {
            int client = Client("Job Client H");
            Job("Hidden Job H", client);
            // User 9829 signs in, sends a status word that is not one of the four, and filters on
            // a client whose only job that user may not see.
            var file = (FileContentResult)Signed.As<joborderController>(9829, "user9829").exportlist(new JoborderQuery { jobStatus__eq = "All", client__id__eq = client });
            // Row 0 of the .xls holds the headers, so a missing row 1 means no job was exported.
            Assert.Null(new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(file.FileContents)).GetSheetAt(0).GetRow(1));
        }
    }
}
