using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J28 notes, J29 todo/calendar, J31 e-mail/SMS templates.</summary>
    [Collection("Database")]
    public class NoteJobTests
    {
        /// <summary>
        /// Returns the new résumé's identity as an int; the N prefix keeps Chinese names intact in
        /// the insert.
        /// </summary>
        internal static int Candidate(string name) =>
            System.Convert.ToInt32(new TDataAccess().ExecuteScalar("insert into zpresumeinfo (active,A0101) values (1,N'" + name + "'); select @@IDENTITY"));

        [Fact]
        public void NoteAddedToACandidateIsListed()
        {
            int id = Candidate("赵六");
            var c = Signed.As<noteController>();
            // content is an array of strings, and the reply must report success.
            Assert.Contains("\"success\":true", Signed.Json(c.add("{\"external_type\":\"candidate\",\"external_id\":" + id + ",\"category\":\"remark\",\"content\":[\"约了周五面谈\"]}")));
            // The list is filtered by both external_type and external_id.
            Assert.Contains("约了周五面谈", Signed.Json(c.list(new NoteQuery { external_type = "candidate", external_id = id })));
        }

        [Fact]
        public void NoteEditedInACustomCategoryListsTheNewText()
        {
            int id = Candidate("孙八");
            // Registers a custom category under ModuleType 1; the note below uses its code as the
            // category.
            new TDataAccess().ExecuteNonQuery("insert into KeyNoteCategory (ModuleType,code) values (1,N'背调记录')");
            var c = Signed.As<noteController>();
            // The text stops inside the second content string, so each add appends its own ending
            // and the two calls differ only in that suffix.
            string note = "\"external_type\":\"candidate\",\"external_id\":" + id + ",\"category\":\"背调记录\",\"content\":[\"李经理(前主管)\",\"执行力";
            c.add("{" + note + "强\"]}");
            // Passing the ID read from ZPResumeInfo_R_N turns this add into an edit of the
            // existing note; ExecuteScalar returns the first ID found for the résumé.
            c.add("{\"id\":" + new TDataAccess().ExecuteScalar("select ID from ZPResumeInfo_R_N where ResumeID=" + id) + "," + note + "一般\"]}");
            string json = Signed.Json(c.list(new NoteQuery { external_type = "candidate", external_id = id }));
            Assert.Contains("执行力一般", json);
            // The old text must be gone, so the edit replaced the note rather than adding one.
            Assert.DoesNotContain("执行力强", json);
        }

        [Fact]
        public void ReminderAddedToACandidateIsListed()
        {
            int id = Candidate("钱七");
            var c = Signed.As<todoController>();
            // users lists the ids the reminder is for, and the reply must report success.
            Assert.Contains("\"success\":true", Signed.Json(c.add("{\"external_type\":\"candidate\",\"external_id\":" + id + ",\"users\":[-99],\"category\":\"call\",\"content\":\"回电话\",\"date\":\"2024-05-06 09:00\",\"delta\":30}")));
            string json = Signed.Json(c.list(new TodoQuery { external_type = "candidate", external_id = id }));
            Assert.Contains("\"content\":\"回电话\"", json);
            // The listed reminder must also carry the candidate's name.
            Assert.Contains("\"name\":\"钱七\"", json);
        }

        [Fact]
        public void ReminderIsInTheListOfTheUserItIsFor()
        {
            // User 9501 is a separate active staff row, so a list by user_id can be checked apart
            // from -99.
            new TDataAccess().ExecuteNonQuery("insert into A01 (A0188,A0101,A0191,Deleted) values (9501,'待办用户',1,0)");
            var c = Signed.As<todoController>();
            c.add("{\"external_type\":\"candidate\",\"external_id\":" + Candidate("周九") + ",\"users\":[9501],\"category\":\"call\",\"content\":\"约面试\",\"date\":\"2024-05-07 09:00\",\"delta\":30}");
            Assert.Contains("\"content\":\"约面试\"", Signed.Json(c.list(new TodoQuery { user_id = 9501 })));
        }

        [Fact] // J29: a job order's reminder comes back as created; another type is not reported as added
        public void AJobOrderReminderComesBackAsCreated()
        {
            var logic = new SelsaRio.Logic.TodoLogic { user = new User { UserID = -99 } };
            // This is the shared tail of the request, and each call puts its own external_type in
            // front. Here users and delta are sent as strings.
            string todo = ",\"external_id\":53,\"users\":[\"-99\"],\"category\":\"Other\",\"content\":\"催简历\",\"date\":\"2024-05-08 09:00\",\"delta\":\"30\",\"allday\":false}";
            // For joborder, the cast result's data must hold the created reminder's content.
            var made = (an<bool, todo_todo>)logic.AddProjectTodo(SelsaRio.Core.JsonParser.FormatJson("{\"external_type\":\"joborder\"" + todo));
            Assert.Equal("催简历", made.data.content);
            // The same request with external_type client must come back with status false.
            Assert.False(((an<bool, todo_todo>)logic.AddProjectTodo(SelsaRio.Core.JsonParser.FormatJson("{\"external_type\":\"client\"" + todo))).status);
        }

        [Fact] // J29: a job order's reminder is listed under the job order's name
        public void AJobOrderReminderIsListedUnderTheJobOrdersName()
        {
            // Seed returns the new KeyProject identity.
            int job = ClientJobTests.Seed("insert into KeyProject (PName,PStatus,PCreater,PCreateTime,lastUpdateDate) values (N'待办职位',0,'-99',getdate(),getdate())");
            var logic = new SelsaRio.Logic.TodoLogic { user = new User { UserID = -99 } };
            logic.AddProjectTodo(SelsaRio.Core.JsonParser.FormatJson("{\"external_type\":\"joborder\",\"external_id\":" + job + ",\"users\":[\"-99\"],\"category\":\"Other\",\"content\":\"约客户\",\"date\":\"2024-05-09 09:00\",\"delta\":\"30\",\"allday\":false}"));
            // The result of GetJobOrderTodoList is serialized with Json.NET and must include the
            // job order's name.
            Assert.Contains("\"name\":\"待办职位\"", Newtonsoft.Json.JsonConvert.SerializeObject(logic.GetJobOrderTodoList(job)));
        }

        [Fact]
        public void InterviewTemplateAddedIsOffered()
        {
            var c = Signed.As<dataController>();
            c.emailtemplate("add", "{\"type\":\"candidate_interview\",\"name\":\"面试通知\",\"title\":\"面试邀请\",\"content\":\"请于周一到访\",\"share\":0}");
            // Calling emailtemplate with candidate_interview as the action and null data returns
            // that type's templates as JSON.
            string json = ((System.Web.Mvc.ContentResult)c.emailtemplate("candidate_interview", null)).Content;
            Assert.Contains("\"name\":\"面试通知\"", json);
            Assert.Contains("\"title\":\"面试邀请\"", json);
        }

        [Fact]
        public void SmsSentReachesTheGatewaySigned()
        {
            // The gateway listens on the URL from app settings plus a trailing slash and records
            // each request it receives.
            using (var gateway = new OutsideServices.OutsideServer(System.Configuration.ConfigurationManager.AppSettings["url:http://203.0.113.10:8868"] + "/"))
            {
                // setmsginfo stores the SMS account along with the tag that send puts in front of
                // the content.
                Signed.As<dataController>().setmsginfo("{\"userid\":\"101\",\"username\":\"8001\",\"userpw\":\"pw\",\"usertag\":\"猎头中心\"}");
                Assert.Contains("发送成功", Signed.Json(Signed.As<messageController>().send("{\"mobile\":[\"13800000001\",\"13800000002\"],\"content\":\"周一面试\"}")));
                // After URL-decoding, a recorded request must hold both numbers joined by a comma
                // and the content prefixed with the tag in 【】 brackets.
                Assert.Contains(gateway.Requests, r => System.Uri.UnescapeDataString(r.Key).Contains("mobile=13800000001,13800000002&content=【猎头中心】周一面试"));
            }
        }

        [Fact]
        public void NoteAddedToAJobOrderIsListedOnIt()
        {
            // A job order with creator -99; its identity is used as the note's external_id.
            int job = ClientJobTests.Seed("insert into KeyProject (PName,PStatus,PCreater,PCreateTime,lastUpdateDate) values ('Java架构师',0,'-99',getdate(),getdate())");
            var c = Signed.As<noteController>();
            c.add("{\"external_type\":\"joborder\",\"external_id\":" + job + ",\"category\":\"remark\",\"content\":[\"客户要求三天内推荐\"]}");
            Assert.Contains("客户要求三天内推荐", Signed.Json(c.list(new NoteQuery { external_type = "joborder", external_id = job })));
            // The same id under candidate must not show the note, so notes are told apart by
            // external_type as well as by id.
            Assert.DoesNotContain("客户要求三天内推荐", Signed.Json(c.list(new NoteQuery { external_type = "candidate", external_id = job })));
        }
    }
}
