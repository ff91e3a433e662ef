/*
 * JSON endpoints for floating records. Each action builds a FloatingLogic for the session user,
 * passes the query or data to it, and returns the result as JSON with GET allowed. The "app"
 * actions forward to the same handlers.
 */
using SelsaRio.Core;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest {
    public class floatingController : baseController {


        public JsonResult listapp(FloatingQuery query) {
            return list(query);
        }

        public JsonResult list(FloatingQuery query) {
            // A new logic object is made per request, and its user is null when the session has no
            // User.
            FloatingLogic logic = new FloatingLogic { user = this.GetCurrentUser() };
            object result = logic.GetFloatingList(query);

            return Json(result, JsonRequestBehavior.AllowGet);
        }


        public JsonResult editapp(string data) {
            return edit(data);
        }

        public JsonResult edit(string data) {
            FloatingLogic logic = new FloatingLogic { user = this.GetCurrentUser() };
            // The raw data string goes through JsonParser.FormatJson before EditFloating, and add
            // does the same; the dynamic result is serialized as returned.
            dynamic result = logic.EditFloating(JsonParser.FormatJson(data));
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        public JsonResult addapp(string data) {
            return add(data);
        }

        public JsonResult add(string data) {
            FloatingLogic logic = new FloatingLogic { user = this.GetCurrentUser() };
            dynamic result = logic.AddFloating(JsonParser.FormatJson(data));

            return Json(result, JsonRequestBehavior.AllowGet);
        }






    }
}
