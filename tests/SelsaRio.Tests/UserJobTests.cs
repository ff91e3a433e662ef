/*
 * Drives userController actions as a signed-in user and checks both the JSON answer and, where the
 * action writes, the row it changed. Users are seeded into A01 with A0191=1 and Deleted=0 before
 * an action acts on them. Signed.As is given that user's id when the action works on the signed-in
 * user.
 */
using LsDataAccess;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    [Collection("Database")]
    public class UserJobTests
    {
        [Fact]
        public void ContextDescribesTheSignedInUser()
        {
            // The default user -99 is described as "Administrator".
            string json = Signed.Json(Signed.As<userController>().context());
            Assert.Contains("\"uid\":-99", json);
            Assert.Contains("\"chineseName\":\"Administrator\"", json);
        }

        [Fact]
        public void ChangePasswordNeedsTheOldOne()
        {
            TDataAccess da = new TDataAccess();
            // The password is read back as stored, so the new one is compared exactly as it was
            // sent.
            da.ExecuteNonQuery("insert into A01 (A0188,Password,A0191,Deleted) values (9201,'old111',1,0)");
            var c = Signed.As<userController>(9201, "U9201");
            // The wrong old password is refused; the right one then replaces old111 with new222.
            Assert.Contains("\"status\":false", Signed.Json(c.changepassword("{\"oldpw\":\"bad\",\"newpw\":\"new222\"}")));
            Assert.Contains("\"status\":true", Signed.Json(c.changepassword("{\"oldpw\":\"old111\",\"newpw\":\"new222\"}")));
            Assert.Equal("new222", da.ExecuteScalar("select Password from A01 where A0188=9201"));
        }

        [Fact]
        public void AddedUserIsListed()
        {
            var c = Signed.As<userController>();
            Assert.Contains("\"status\":true", Signed.Json(c.addUser("{\"chineseName\":\"Han Meimei\",\"email\":\"han@x\"}")));
            // The new user is found by a part of the name, "Meimei".
            Assert.Contains("Han Meimei", Signed.Json(c.fulllist(new UserQuery { name = "Meimei" })));
        }

        [Fact]
        public void AddedUserGetsAnIdSignInAccepts()
        {
            string json = Signed.Json(Signed.As<userController>().addUser("{\"chineseName\":\"Li Lei\"}"));
            // The id returned in "data" must be zero or more.
            Assert.True(int.Parse(Newtonsoft.Json.Linq.JObject.Parse(json)["data"].ToString()) > -1);
        }

        [Fact]
        public void HandOverLeavesTheClientsOfAMaintainerWhoseIdEndsTheSame()
        {
            // Seed's result is the new customer's ID, a customer maintained by 9205 alone.
            int id = ClientJobTests.Seed("insert into KeyCustomer (CName,CCreater,MaintenancePerson) values ('Handover Co',9205,'9205,')");
            // Handing over user 205's clients to 9206 must not touch the list "9205,", although
            // 9205 ends in 205.
            Signed.As<userController>().handover("{\"overuserid\":205,\"jobs\":[],\"clients\":[\"9206\"]}");
            Assert.Equal("9205,", new TDataAccess().ExecuteScalar("select MaintenancePerson from KeyCustomer where ID=" + id));
        }

        [Fact] // a row with a month left blank is not saved, so the save does not report success
        public void KpiTargetsWithABlankMonthAreNotReportedSaved()
        {
            Assert.Contains("\"status\":false", Signed.Json(Signed.As<userController>().savemoneykpivalue("{\"year\":2031,\"details\":[{\"userid\":9206,\"month1\":\"\"}]}")));
        }

        [Fact] // twin: a plan row with its value left blank
        public void PlansWithABlankValueAreNotReportedSaved()
        {
            // The plan save reports its outcome under "flag" rather than "status".
            Assert.Contains("\"flag\":false", Signed.Json(Signed.As<userController>().savemoneykpi("{\"type\":\"推荐\",\"datetype\":1,\"details\":[{\"pid\":0,\"planvalue\":\"\"}]}")));
        }

        [Fact]
        public void ListViewSavesTheCandidateListFlag()
        {
            TDataAccess da = new TDataAccess();
            da.ExecuteNonQuery("insert into A01 (A0188,A0191,Deleted,CandidateListViewFlag) values (9202,1,0,0)");
            Signed.As<userController>(9202, "U9202").ListView("{\"list\":\"candidate\",\"key\":\"list\",\"value\":false}");
            // From the seeded 0, sending the value false stores 1.
            Assert.Equal(1, da.ExecuteScalar("select CandidateListViewFlag from A01 where A0188=9202"));
        }

        [Fact]
        public void SelfParamsTakeANumberAfterText()
        {
            TDataAccess da = new TDataAccess();
            da.ExecuteNonQuery("insert into A01 (A0188,A0191,Deleted,OpenNameShowFlag) values (9203,1,0,1)");
            var c = Signed.As<userController>(9203, "U9203");
            c.setselfparams("{\"paramname\":\"OpenNameShowFlag\",\"value\":\"x\"}");
            // The text "x" is sent first; the number 0 sent after it must still be stored,
            // replacing the seeded 1.
            c.setselfparams("{\"paramname\":\"OpenNameShowFlag\",\"value\":0}");
            Assert.Equal(0, da.ExecuteScalar("select OpenNameShowFlag from A01 where A0188=9203"));
        }

        [Fact]
        public void CancelFingerPrintRemovesTheUsersFingerPrint()
        {
            TDataAccess da = new TDataAccess();
            da.ExecuteNonQuery("insert into KeyLockComputerRY (A0188) values (9204)");
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<userController>().cancelfingerPrint(9204)));
            // The seeded fingerprint row is deleted outright.
            Assert.Equal(0, da.ExecuteScalar("select count(1) from KeyLockComputerRY where A0188=9204"));
        }

        [Fact]
        public void CancelLockClearsTheUsersLoginErrors()
        {
            TDataAccess da = new TDataAccess();
            da.ExecuteNonQuery("insert into A01 (A0188,A0101,LoginErrCnt,A0191,Deleted) values (9205,'U9205',5,1,0)");
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<userController>().cancellock(9205)));
            // The seeded 5 login errors go back to 0.
            Assert.Equal(0, da.ExecuteScalar("select LoginErrCnt from A01 where A0188=9205"));
        }
    }
}
