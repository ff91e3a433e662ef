/*
 * Exposes JSON endpoints for consultant-team actions on job orders. Each action parses its data
 * string with JsonParser.FormatJson into a dynamic object, hands it to a new JobOrderLogic whose
 * user has been set, and returns that call's result as JSON that GET requests may also receive.
 * The actions ending in "app" only forward to their counterparts.
 */
namespace SelsaRio.UI.Controllers.rest
{
    using Entity;
    using Logic;
    using System.Web;
    using System.Web.Mvc;
    using SelsaRio.UI.Model;
    using SelsaRio.Core;

    public partial class joborderController : baseController
    {
        /// <summary>
        /// Unlike the other actions, this one doesn't read the session user; it records a fixed
        /// user with ID -99 and name "admin" as the operator.
        /// </summary>
        public JsonResult recommendconsultant(string data)
        {
            SelsaRio.Entity.User user = new SelsaRio.Entity.User();//记录操作人
            user.UserID = -99;
            user.UserName = "admin";
            JobOrderLogic joborderlogic = new JobOrderLogic();
            // The logic instance is created per request, so its user has to be set here, before
            // the call into it.
            joborderlogic.user = user;
            dynamic o = JsonParser.FormatJson(data);
            return Json(joborderlogic.RecommendConsultant(o), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns exactly what cancelReject returns, so both action names behave alike.
        /// </summary>
        public JsonResult cancelRejectapp(string data)
        {
            return cancelReject(data);
        }

        public JsonResult cancelReject(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic();
            // The operator comes from the current session via GetCurrentUser.
            joborderlogic.user = this.GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic json = joborderlogic.CancelReject(o);

            return Json(json, JsonRequestBehavior.AllowGet);
        }
        
        public JsonResult sendCVapp(string data)
        {
            return sendCV(data);
        }
        public JsonResult sendCV(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic();
            joborderlogic.user = this.GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic json = joborderlogic.sendCV(o);

            return Json(json, JsonRequestBehavior.AllowGet);
        }

        public JsonResult editTeamapp(string data)
        {
            return editTeam(data);
        }

        public JsonResult editTeam(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic();
            joborderlogic.user = this.GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic json = joborderlogic.editTeam(o);

            return Json(json, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The separate id parameter is passed to Deletelast together with the parsed data.
        /// </summary>
        public JsonResult deletPre(string data,int id,string type)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic();
            joborderlogic.user = this.GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic json = joborderlogic.Deletelast(o, id);

            return Json(json, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same flow as the other actions, with MatchEditProject acting on the parsed
        /// data.
        /// </summary>
        public JsonResult matcheditproject(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic();
            joborderlogic.user = this.GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic json = joborderlogic.MatchEditProject(o);

            return Json(json, JsonRequestBehavior.AllowGet);
        }
    }
}
