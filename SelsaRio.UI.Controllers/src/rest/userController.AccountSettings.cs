/*
 * Serves JSON endpoints for a user's account: logging out, changing passwords and email settings,
 * SMS and POP options, signatures, phone binding, user lists and user details. Most actions parse
 * the incoming data string with JsonParser.FormatJson, build a UserLogic bound to
 * GetCurrentUser(), call one UserLogic method and return its result as JSON that GET requests may
 * read. Each action ending in "app" only forwards to its counterpart. The actions share session
 * state: logout and changeemailpassword remove the "userControllercontext" entry, and fulllist
 * keeps a DataView under "UserLogic" between page requests.
 */
using System.Collections.Generic;
using System.Web.Caching;
using System.Web.Mvc;
using System.Web.UI;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;
using SelsaRio.UI.Controllers;
using log4net;
using System.Data;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        public JsonResult logoutapp()
        {
            return logout();
        }

        /// <summary>
        /// Removes only the "user_id" and "userControllercontext" session entries and always
        /// reports status true, so other entries such as the cached "UserLogic" view stay in the
        /// session.
        /// </summary>
        public JsonResult logout()
        {
            BaseEntity<string, string> list = new BaseEntity<string, string>();
            list.status = true;
            list.data = "logout success";
            Session.Remove("user_id");
            Session.Remove("userControllercontext");
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult changeemailpasswordapp(string data)
        {
            return changeemailpassword(data);
        }

        public JsonResult changeemailpassword(string data)
        {
            // The entry is removed before the change runs, so the session holds no context saved
            // before the new email settings.
            Session.Remove("userControllercontext");
            var parameter = JsonParser.FormatJson(data);
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.ChangeEmailPassword(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult smsset(string data)
        {
            var parameter = JsonParser.FormatJson(data);
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.SMSSet(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult enablepopapp(string data)
        {
            return enablepop(data);
        }

        public JsonResult enablepop(string data)
        {
            var parameter = JsonParser.FormatJson(data);
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.EnablePop(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult testmailapp()
        {
            return testmail();
        }

        public JsonResult testmail()
        {
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.TestEmail();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [ValidateInput(false)]
        public JsonResult addsignatureapp(string data)
        {
            return addsignature(data);
        }

        /// <summary>
        /// Request validation is off here, so the data string may contain markup without ASP.NET
        /// rejecting the request.
        /// </summary>
        [ValidateInput(false)]
        public JsonResult addsignature(string data)
        {
            var parameter = JsonParser.FormatJson(data);
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.AddSignature(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        [ValidateInput(false)]
        public JsonResult bindingphone(string phone)
        {
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.BindingPhone(phone);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult changepasswordapp(string data)
        {
            return changepassword(data);
        }
        public JsonResult changepassword(string data)
        {
            var parameter = JsonParser.FormatJson(data);
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.ChangePassword(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult changecandidatepassword(string data)
        {
            var parameter = JsonParser.FormatJson(data);
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var result = userLogic.ChangeCandidatePassword(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult fulllistapp(UserQuery query)
        {
            return fulllist(query);
        }

        public JsonResult fulllist(UserQuery query)
        {
            // GetFullList receives this view by ref and may replace it. On page 1 it gets null and
            // builds a fresh view, which is then stored in the session. On later pages the stored
            // view is passed back in. For example, page 1 stores the view and page 3 reuses it. If
            // page is above 1 but nothing is stored, null is passed and the result is not kept.
            // Pages of 0 or below neither read nor store the view.
            DataView dataView = null;
            if (query.page > 1 && Session["UserLogic"] != null)
            {
                dataView = (DataView)Session["UserLogic"];
            }
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var list = userLogic.GetFullList(query, ref dataView);
            if (query.page == 1)
            {
                Session["UserLogic"] = dataView;
            }
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailsapp(int? id)
        {
            return details(id);
        }

        public JsonResult details(int? id)
        {
            // With no id, the empty object is returned and serializes to {}.
            object item = new object();
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            if (id.HasValue)
            {
                item = userLogic.GetUserDetailNew(id.Value);
            }
            return Json(item, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailssimple(int? id)
        {
            // This action has the same body as details and calls the same GetUserDetailNew.
            object item = new object();
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            if (id.HasValue)
            {
                item = userLogic.GetUserDetailNew(id.Value);
            }
            return Json(item, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The id is a non-nullable int, so MVC model binding fails when the request omits it,
        /// rather than the action returning an empty object.
        /// </summary>
        public JsonResult onedetails(int id)
        {
            UserLogic userLogic = new UserLogic() { user = GetCurrentUser() };
            var item = userLogic.GetOneDetail(id);
            return Json(item, JsonRequestBehavior.AllowGet);
        }
    }
}
