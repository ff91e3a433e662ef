/*
 * Runs sign-in, init info and the service token filter as these tests see them: each path answers
 * with a refusal rather than signing anyone in or handing out a token.
 */
using System.Web.Mvc;
using LsDataAccess;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.UI.Controllers.rest;
using SelsaRio.UI.Controllers.service;
using Xunit;

namespace SelsaRio.Tests
{
    /// <summary>J1 sign-in, J2 its support, J4 the service token API: all refuse without licence.</summary>
    [Collection("Database")]
    public class SignInJobTests
    {
        [Fact]
        public void AppSignInReachesLoginClassAndIsRefused()
        {
            // User 9151 is active, not deleted and in role 1, so the credentials passed below are
            // valid.
            new TDataAccess().ExecuteNonQuery("insert into A01 (A0188,EMAIL,Password,A0191,Deleted) values (9151,'app@x','secret1',1,0) insert into ySysActorAssign (A0188,ActorID) values (9151,1)");
            var c = Signed.As<userController>();
            Assert.StartsWith("{\"success\":false,\"redirect\":\"1\"", Signed.Json(c.LoginApp("{\"email\":\"app@x\",\"password\":\"secret1\",\"remember\":false}")));
            // The refused sign-in leaves in place the session user that Signed.As put there, -99.
            Assert.Equal(-99, ((SelsaRio.Entity.User)c.Session["user_id"]).UserID);
        }

        [Fact]
        public void GetInitInfoReportsNoLicence()
        {
            Assert.Equal("{\"success\":false,\"d3\":\"2\"}", Signed.Json(Signed.As<userController>().GetInitInfo()));
        }

        [Fact]
        public void ServiceGivesNoTokenForAWrongPasswordAndAsksForOne()
        {
            var c = Signed.As<serviceController>();
            Assert.StartsWith("{\"status\":false", Signed.Json(c.Login("", "admin", "wrong")));
            // This gives the filter GetData as the action being called.
            c.RouteData.Values["action"] = "GetData";
            var call = new ActionExecutingContext(c.ControllerContext, new ReflectedActionDescriptor(typeof(serviceController).GetMethod("GetData"), "GetData", new ReflectedControllerDescriptor(typeof(serviceController))), new System.Collections.Generic.Dictionary<string, object> { { "token", "nosuchtoken" } });
            // The filter is called directly rather than through MVC, so its refusal shows only in
            // call.Result.
            new serviceFilter().OnActionExecuting(call);
            // An unknown token makes the filter answer with a login demand instead of running the
            // action.
            Assert.Contains("\"message\":\"required login\"", Signed.Json(call.Result));
        }
    }
}
