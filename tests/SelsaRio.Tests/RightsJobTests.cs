/*
 * Checks that role rights saved through dataController are what TWebUser and the read-back actions
 * report. Each test seeds its rows with raw SQL first and runs as the default user from Signed.As.
 */
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.UI.Controllers.rest;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J7 roles and permissions: a role's functions and other rights, saved and read back.</summary>
    [Collection("Database")]
    public class RightsJobTests
    {
        [Fact]
        public void AssignedFunctionsBecomeTheRoleHoldersRights()
        {
            new TDataAccess().ExecuteNonQuery("insert into ySysFuncframe (Func_Code,func_parent) values ('231001','2310') insert into ySysActorAssign (A0188,ActorID) values (9301,78)");
            // Role 78 gets module "23" and function 231001, whose parent 2310 was seeded above.
            Assert.Contains("\"status\":true", Signed.Json(Signed.As<dataController>().assignfuncframe("{\"roleid\":78,\"ids\":[\"23\",\"231001\"]}")));
            Assert.True(TWebUser.HaveRight("231001", 9301));
            // User 9302 holds no role, so "23" gives no page right.
            Assert.False(TWebUser.HavePageRight("23", 9302));
        }

        [Fact]
        public void OtherRightsAreReadBackAsTreeIds()
        {
            var c = Signed.As<dataController>();
            c.assignotherright("{\"roleid\":79,\"type\":\"team\",\"ids\":[\"u9303\",\"9304\"]}");
            c.assignotherright("{\"roleid\":79,\"type\":\"list\",\"ids\":[\"105\"]}");
            // Of the two team ids only "u9303" is read back, and types never saved still appear as
            // empty arrays.
            Assert.Equal("{\"team\":[\"u9303\"],\"customer\":[],\"resume\":[],\"list\":[\"105\"]}", Signed.Json(c.getassignotherright(79)));
        }

        [Fact]
        public void FunctionTreeShowsModule03AndItsFunctions()
        {
            var tree = Newtonsoft.Json.Linq.JArray.Parse(Signed.Json(Signed.As<dataController>().loadfuncframe(80)));
            // The tree's first node must hold module "03", which in turn must hold function
            // "0301".
            Assert.Equal("0301", (string)tree.SelectToken("$[0].children[?(@.id=='03')].children[?(@.id=='0301')].id"));
        }
    }
}
