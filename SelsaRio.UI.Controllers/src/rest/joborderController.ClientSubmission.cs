/*
 * Exposes job-order and shortlist operations as JSON endpoints. Every action builds a logic object
 * carrying the current user and passes it an id and/or the request's data string, which
 * JsonParser.FormatJson first turns into a condition. Each action returns the logic result
 * serialized with GET allowed. The actions ending in app hold no logic of their own and forward
 * their arguments unchanged to the matching action, so both routes give the same response.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {
        public JsonResult shortlistformatchappbyai(string data)
        {
            var result = new object();
            // The logic object gets the calling user before the query runs, so the match list is
            // built in that user's context.
            var logic = new CandidateLogic { user = GetCurrentUser() };
            var condition = JsonParser.FormatJson(data);
            result = logic.GetQueryListForMatchByAI(condition);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult shortlistformatchappitem(int id)
        {
            // One match item is read by id through GlobalAI rather than CandidateLogic and
            // returned as is.
            var logic = new GlobalAI { user = GetCurrentUser() };
            var m = logic.GetProjectCVMatchItem(id);
            return Json(m, JsonRequestBehavior.AllowGet);
        }

        public JsonResult targetcompanyapp(int id)
        {
            return targetcompany(id);
        }

        public JsonResult targetcompany(int id)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var result = logic.GetTargetCompany(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult sendcvstoclientapp(int id,string data)
        {
            return sendcvstoclient(id,data);
        }

        public JsonResult sendcvstoclient(int id,string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var condition = JsonParser.FormatJson(data);
            var result = logic.SendCVSToClient(id, condition);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult sendcvstopm(int id, string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var condition = JsonParser.FormatJson(data);
            // Same shape as sendcvstoclient but calls SendCVSToPM, and it has no app variant.
            var result = logic.SendCVSToPM(id, condition);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult changebackground(int id,  string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var condition = JsonParser.FormatJson(data);
            var result = logic.ChangeBackGround(id, condition);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike changebackground, no id is taken; ChangeProjectBackGround receives only the
        /// parsed condition.
        /// </summary>
        public JsonResult changeprojectbackground(string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var condition = JsonParser.FormatJson(data);
            var result = logic.ChangeProjectBackGround(condition);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult arrangeclientinterviewapp(string data,int shortlist)
        {
            return arrangeclientinterview(data,shortlist);
        }

        /// <summary>
        /// The route takes data first, but ArrangeClientInterview receives the shortlist id first
        /// and the condition second.
        /// </summary>
        public JsonResult arrangeclientinterview(string data, int shortlist)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var condition = JsonParser.FormatJson(data);
            var result = logic.ArrangeClientInterview(shortlist,condition);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
