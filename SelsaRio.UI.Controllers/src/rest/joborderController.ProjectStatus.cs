/*
 * Serves JSON endpoints for job order shortlists and for project status, order, close reason, move
 * and mapping changes. Each action builds its own JobOrderLogic, assigns the current user to it,
 * then calls one logic method and returns the result as JSON with GET allowed. Most actions take a
 * JSON string, parse it with JsonParser.FormatJson and pass the parsed value through without
 * checks. The app variants delegate to the web actions unchanged.
 */
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.Entity.Enum;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Common;
using SelsaRio.UI.Model;
namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {

        #region customer app

        public JsonResult candidate_allshortlist(string data)
        {
            JobOrderLogic logic = new JobOrderLogic();
            // The user is assigned before any logic call, and each request builds a new
            // JobOrderLogic, so no user state is shared between requests.
            logic.user = this.GetCurrentUser();
            var id = JsonParser.FormatJson(data);
            return Json(logic.GetOneCVAllPRNote(id), JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region customer web
        public JsonResult candidate_shortlistsimple(int id)
        {
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            // The id is passed through unchecked, and this action and candidate_shortlistmorefield
            // differ only in which logic method builds the list.
            var list = logic.GetJobOrderList2Simple(id);
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        public JsonResult candidate_shortlistmorefield(int id)
        {
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            var list = logic.GetJobOrderList2MoreField(id);
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        #endregion Customer End Public
        #region Private
        /// <summary>
        /// Delegates to changepstatus with the same string, so app and web clients share one
        /// status-change path.
        /// </summary>
        public JsonResult changepstatusapp(string data)
        {
            return this.changepstatus(data);
        }
        public JsonResult changepstatus(string data)
        {
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            var id = JsonParser.FormatJson(data);
            // The whole parsed payload goes to ChangePStatus, and the controller reads none of its
            // fields.
            return Json(logic.ChangePStatus(id), JsonRequestBehavior.AllowGet);
        }
        public JsonResult changeporder(string data)
        {
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            var id = JsonParser.FormatJson(data);
            return Json(logic.ChangePOrder(id), JsonRequestBehavior.AllowGet);
        }
        #endregion

        /// <summary>
        /// data, id and type are handed to add exactly as received.
        /// </summary>
        public JsonResult addapp(string data, int? id, string type)
        {
            return this.add(data, id, type);
        }

        public JsonResult getpcutomerconnectemail(int pid)
        {
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            // The integer project id is passed in its string form, so 42 becomes "42".
            var data = logic.GetPCutomerConnectEmail(pid.ToString());
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        public JsonResult setclosereason(string data)
        {
            object rs = new object();
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            var _data = JsonParser.FormatJson(data);
            rs = logic.SetCloseReason(_data);
            return Json(rs, JsonRequestBehavior.AllowGet);
        }

        public JsonResult movetoproject(string data)
        {
            object rs = new object();
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            var _data = JsonParser.FormatJson(data);
            rs = logic.MoveToProject(_data);
            return Json(rs, JsonRequestBehavior.AllowGet);
        }

        public JsonResult copymapping(string data)
        {
            object rs = new object();
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            var _data = JsonParser.FormatJson(data);
            rs = logic.CopyMapping(_data);
            return Json(rs, JsonRequestBehavior.AllowGet);
        }
        #region crx

        public JsonResult crxaddtoproject(string data)
        {
            JobOrderLogic logic = new JobOrderLogic();
            logic.user = this.GetCurrentUser();
            // Only pid is read from the parsed payload. The raw string, not the parsed object,
            // goes to add, and the type is fixed to "shortlist".
            var obj = JsonParser.FormatJson(data);
            return this.add(data, obj.pid, "shortlist");
        }
        #endregion
    }
}
