/*
 * Sends and fetches mail through mailController against a local MailServer, and checks template
 * filtering through emailtemplateController. The server listens on the ports given as SmtpPort and
 * PopPort. Each mail test first replaces the KeySmtpList row for user -99 so the controller uses
 * that server. A send followed by check1 stores the fetched message in KeyMailNote. The template
 * test adds two templates of different types and reads back only the interview list.
 */
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class MailJobTests
    {
        [Fact]
        public void MailSentToOneselfIsFetchedIntoTheInbox()
        {
            var db = new TDataAccess();
            // Deleting first leaves exactly one settings row for -99, even if an earlier run left
            // one behind.
            db.ExecuteNonQuery("delete from KeySmtpList where A0188=-99");
            // Both the SMTP and POP entries point to the loopback address, on the same ports
            // passed to MailServer below.
            db.ExecuteNonQuery("insert into KeySmtpList (A0188,SmtpUserEmail,SmtpUserName,SmtpPassword,SmptServer,SmtpPort,PopServer,PopPort) "
                + "values (-99,'admin@localhost','admin@localhost','any','127.0.0.1','12525','127.0.0.1','11110')");
            // The using block disposes the server when the test ends.
            using (new MailServer.MailServer(12525, 11110))
            {
                var mail = Signed.As<mailController>();
                string sent = Signed.Json(mail.send("{\"to\":\"admin@localhost\",\"subject\":\"Interview\",\"content\":\"<p>Monday 10:00</p>\",\"individually\":false}"));
                // check1 fetches mail for the given user; the message must then appear in
                // KeyMailNote with BoxType 1.
                mail.check1(new User { UserID = -99, UserName = "admin" });

                Assert.Contains("true", sent);
                Assert.Equal("Interview", db.ExecuteScalar("select Subject from KeyMailNote where A0188=-99 and BoxType=1"));
                Assert.Contains("Monday 10:00", (string)db.ExecuteScalar("select Body from KeyMailNote where A0188=-99 and BoxType=1"));
            }
        }

        [Fact] // sent one by one, a recipient with no résumé gets the placeholder, not the previous recipient's name
        public void MailSentIndividuallyNamesNoOtherRecipient()
        {
            var db = new TDataAccess();
            db.ExecuteNonQuery("delete from KeySmtpList where A0188=-99");
            db.ExecuteNonQuery("insert into KeySmtpList (A0188,SmtpUserEmail,SmtpUserName,SmtpPassword,SmptServer,SmtpPort,PopServer,PopPort) "
                + "values (-99,'admin@localhost','admin@localhost','any','127.0.0.1','12525','127.0.0.1','11110')");
            // A candidate résumé whose A0122 holds the first recipient's address; the second
            // recipient has no résumé.
            db.ExecuteNonQuery("insert into zpresumeinfo (active,A0101,A0122) values (1,'Zhang Sanfeng','zhangsf@localhost')");
            using (var server = new MailServer.MailServer(12525, 11110))
            {
                // With individually true, each recipient must get its own copy with the name
                // placeholder in the subject filled for that recipient.
                Signed.As<mailController>().send("{\"to\":\"zhangsf@localhost,other@localhost\",\"subject\":\"Hello %=姓名%\",\"content\":\"<p>Offer</p>\",\"individually\":true}");
                // Mailboxes is keyed by recipient address, and index 0 is the first message that
                // mailbox received.
                Assert.Contains("Subject: Hello Zhang Sanfeng", server.Mailboxes["zhangsf@localhost"][0]);
                // The second copy must not carry the first recipient's name.
                Assert.DoesNotContain("Zhang Sanfeng", server.Mailboxes["other@localhost"][0]);
            }
        }

        [Fact]
        public void CandidateInterviewListsOnlyInterviewTemplates()
        {
            var data = Signed.As<dataController>();
            // Two templates of different types are added, and only the candidate_interview one may
            // be listed.
            data.emailtemplate("add", "{\"type\":\"candidate_interview\",\"name\":\"面试模板甲\",\"title\":\"面试\",\"content\":\"周二到访\",\"share\":0}");
            data.emailtemplate("add", "{\"type\":\"candidate_email\",\"name\":\"邮件模板乙\",\"title\":\"问候\",\"content\":\"你好\",\"share\":0}");
            // The action returns a ContentResult whose Content is the JSON text.
            string json = ((System.Web.Mvc.ContentResult)Signed.As<emailtemplateController>().candidate_interview()).Content;
            Assert.Contains("面试模板甲", json);
            Assert.DoesNotContain("邮件模板乙", json);
        }
    }
}
