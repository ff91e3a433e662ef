/*
 * JSON endpoints for meets. Each action creates a MeetLogic bound to the user from GetCurrentUser
 * and passes it either a parsed JSON string or an id. It returns that call's result as JSON,
 * allowed over GET.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.UI.Model;

namespace SelsaRio.UI.Controllers.rest
{
    public class meetController : baseController
    {
        /// <summary>
        /// data is a JSON string; JsonParser.FormatJson turns it into a dynamic object, which is
        /// handed to AddMeet.
        /// </summary>
        public JsonResult add(String data)
        {
            MeetLogic logic = new MeetLogic { user = GetCurrentUser() };
            dynamic param = JsonParser.FormatJson(data);

            object ret = new object();
            ret = logic.AddMeet(param);

            return Json(ret, JsonRequestBehavior.AllowGet);
        }
        public JsonResult details(int id)
        {
            MeetLogic logic = new MeetLogic { user = GetCurrentUser() };
            dynamic ret = logic.Details(id);
            return Json(ret, JsonRequestBehavior.AllowGet);
        }
        public JsonResult delete(int id)
        {
            MeetLogic logic = new MeetLogic { user = GetCurrentUser() };
            dynamic ret = logic.Delete(id);
            return Json(ret, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Parses data the same way as add, but passes it to FinishTod.
        /// </summary>
        public JsonResult done(String data)
        {
            MeetLogic logic = new MeetLogic { user = GetCurrentUser() };
            dynamic param = JsonParser.FormatJson(data);

            object ret = new object();
            ret = logic.FinishTod(param);
            return Json(ret, JsonRequestBehavior.AllowGet);
        }
    }
}
