/*
 * Guards controller actions with a login check. Any action whose name is "login" in any letter
 * case runs without one. Every other action needs a non-null "token" action parameter whose string
 * is a key in the AuthLogic store. Otherwise the action is skipped and the shared "required login"
 * JSON is returned instead.
 */
using System;
using System.Web;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Core.Cache;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.filter
{
    public class serviceFilter : ActionFilterAttribute
    {
        private JsonResult json;
        public serviceFilter()
        {
            // Built once per filter instance and reused for every rejected request, with status
            // false and empty data.
            BaseEntity<string, string> data = new BaseEntity<string, string> { status = false, message = "required login", data = "" };
            json = new JsonResult();
            json.Data = data;
            json.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
        }
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            String actionName = filterContext.RouteData.GetRequiredString("action").ToLower();
            if (actionName == "login")
            {
                base.OnActionExecuting(filterContext);
                return;
            }

            if (!filterContext.ActionParameters.ContainsKey("token") || filterContext.ActionParameters["token"] == null)
            {
                filterContext.Result = json;
                return;
            }

            string token = filterContext.ActionParameters["token"].ToString();
            if (!AuthLogic.GetEntity().ContainsKey(token))
            {
                filterContext.Result = json;
                return;
            }

            User u = AuthLogic.GetEntity().Get(token);
            // Runs only after the ContainsKey check passed, so Get is called with a stored key.
            AuthLogic.GetEntity().Set(token, u); // reset expiration time

            base.OnActionExecuting(filterContext);

        }

    }
}
