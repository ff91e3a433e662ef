/*
 * Exposes user-management operations as JSON actions. Most actions follow the same path: parse the
 * incoming string with JsonParser.FormatJson, create a UserLogic, give it the current user from
 * base.GetCurrentUser(), call one logic method and return its result with GET allowed. Actions
 * ending in "app" pass their argument unchanged to the matching action. The Easemob user list
 * shares a DataView between page requests through the session key "UserLogic".
 */
using log4net;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;
using SelsaRio.Logic.Report;
using SelsaRio.UI.Model;
using Newtonsoft.Json.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Data;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        /// <summary>
        /// Takes a plain integer id rather than a JSON string, so no parsing step runs before
        /// CopyJobOrder.
        /// </summary>
        public JsonResult copyjoborder(int userid)
        {
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.CopyJobOrder(userid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult onedetailssimple(int id)
        {
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.GetOneDetailSimple(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same behaviour and response as addUser for the same input.
        /// </summary>
        public JsonResult addUserapp(string data)
        {   
            return addUser(data);
        }

        public JsonResult addUser(string data)
        {
            var inData = Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.Add(inData);

            // After every Add call, whatever it returned, this session entry is set to null, so a
            // later read of "userControllercontext" in this session sees null until something
            // assigns it again.
            Session["userControllercontext"] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult handover(string data)
        {
            var inData = Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.HandOver(inData);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult modifyphonebyself(string data)
        {
            var inData = Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.ModifyPhoneBySelf(inData);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addeasemobuser(string data)
        {
            var inData = Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.AddEasemobUser(inData);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Paging relies on the session cache: page 1 builds the data and later pages reuse it.
        /// </summary>
        public JsonResult listeasemobuser(UserQuery query)
        {
            DataView cacheData = null;

            // For page 2 with a stored view, that view is passed by ref; for page 1, page 0 or an
            // empty session, null is passed instead.
            if (query.page > 1 && Session["UserLogic"] != null)
            {
                cacheData = (DataView)Session["UserLogic"];
            }

            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.ListEasemobUser(query, ref cacheData);
            // Only page 1 writes the cache, so a page 2 request with no stored view is answered
            // without anything being saved.
            if (query.page == 1)
            {
                Session["UserLogic"] = cacheData;
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult haverightforshowphone(string data)
        {
            var inData = SelsaRio.Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.HaveRightForShowPhone(inData);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult updatechannelid(string data)
        {
            var inData = Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            logic.UpdateChannelID(inData);

            // The response is built from the constants true and an empty string, not from anything
            // UpdateChannelID returns.
            return Json(new d<bool,string>(true,""), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same behaviour and response as permission for the same input.
        /// </summary>
        public JsonResult permissionapp(string data)
        {
            return permission(data);
        }

        public JsonResult permission(string data)
        {
            var inData = Core.JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = base.GetCurrentUser();
            var result = logic.Permission(inData);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns whatever delete produces for the same string.
        /// </summary>
        public JsonResult deleteapp(string data)
        {
            return delete(data);
        }
    }
}
