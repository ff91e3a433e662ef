/*
 * Exercises sign-in through LoginClass and checks how JsonParser.FormatJson reads request JSON.
 * SignIn writes an A01 row and a ySysActorAssign row for one id, then logs in with the email built
 * from that id. The cases therefore differ only in password, starting LoginErrCnt and A0191. The
 * mobile test seeds a KeyRegisterSMS code and calls LoginByMobile instead. The Database collection
 * runs these tests one at a time against the same database.
 */
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Logic;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>LoginClass's staff rules against A01 and ySysActorAssign; JsonParser on the request shapes the controllers send.</summary>
    [Collection("Database")]
    public class LoginClassTests
    {
        static int SignIn(int id, string password, int errCnt, int a0191)
        {
            // Every case gets the same ActorID 1 assignment, so the result depends only on the
            // password, the error count and A0191.
            new TDataAccess().ExecuteNonQuery(string.Format("insert into A01 (A0188,A0101,EMAIL,Password,LoginErrCnt,A0191,Deleted) values ({0},'U{0}','u{0}@x','secret1',{1},{2},0) insert into ySysActorAssign (A0188,ActorID) values ({0},1)", id, errCnt, a0191));
            string name = "";
            return new LoginClass().Login("u" + id + "@x", password, ref name, "127.0.0.1");
        }

        /// <summary>
        /// Each row gives the id, the password, the starting LoginErrCnt, A0191 and the expected
        /// code. For example, 9102 starts with 90 errors and must get -4 even with the right
        /// password.
        /// </summary>
        [Theory]
        [InlineData(9101, "secret1", 0, 1, -11)] // right password: refused, no licence ships
        [InlineData(9102, "secret1", 90, 1, -4)] // locked
        [InlineData(9103, "secret1", 0, 2, -2)]  // not on the job
        public void StaffRules(int id, string password, int errCnt, int a0191, int expected)
        {
            Assert.Equal(expected, SignIn(id, password, errCnt, a0191));
        }

        [Fact]
        public void WrongPasswordCountsAgainstTheUser()
        {
            // Three earlier errors plus this wrong attempt must give -1 and leave LoginErrCnt at
            // 4, so a bad password adds exactly one.
            Assert.Equal(-1, SignIn(9104, "wrong", 3, 1));
            // The boxed value from ExecuteScalar must be an int for Equal to match 4.
            Assert.Equal(4, new TDataAccess().ExecuteScalar("select LoginErrCnt from A01 where A0188=9104"));
        }

        [Fact]
        public void MobileSignInNeedsTheSmsCode()
        {
            // The phone number goes in A01108, and the SMS code row is stamped with the database's
            // current time.
            new TDataAccess().ExecuteNonQuery("insert into A01 (A0188,A0101,A01108,A0191,Deleted) values (9105,'U9105','13900009105',1,0) insert into KeyRegisterSMS (phone,Code,SMSTime) values ('13900009105','123456',getdate())");
            string name = "", userName = "";
            // An empty code must be refused with -1.
            Assert.Equal(-1, new LoginClass().LoginByMobile("13900009105", "", ref name, ref userName));
            Assert.Equal(-11, new LoginClass().LoginByMobile("13900009105", "123456", ref name, ref userName)); // right code: refused, no licence ships
        }

        [Fact]
        public void FormatJsonReadsRequestShapes()
        {
            // FormatJson yields a dynamic object whose members follow the JSON keys; ids holds one
            // string and one number.
            dynamic d = JsonParser.FormatJson("{\"roleid\":7,\"ids\":[\"3\",5]}");
            // Reading a key that is not there must give null rather than throw.
            Assert.Null(d.missing);
            int sum = 0;
            foreach (dynamic id in d.ids) sum += System.Convert.ToInt32(id);
            // Convert.ToInt32 accepts both elements, so 3 + 5 from ids plus roleid 7 gives 15.
            Assert.Equal(15, sum + (int)d.roleid);
            Assert.Equal(3, int.Parse(d.ids[0])); // text binds as a string
            // Input that is only whitespace must give null.
            Assert.Null(JsonParser.FormatJson(" "));
        }
    }
}
