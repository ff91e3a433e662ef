using System;
using System.Web.Mvc;
using SelsaRio.Core.Cache;
using SelsaRio.Entity;

namespace SelsaRio.Core.Security
{
    /// <summary>
    /// The caller must be signed in: a session user, or a "token" cookie held by the token cache
    /// (service/Login). Otherwise the action replies {status:false,message:"required login"}.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false)]
    public class httpAuthLoginAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            string token = HttpHelper.GetCookieCookie("token");
            bool signedIn = filterContext.HttpContext.Session != null && filterContext.HttpContext.Session["user_id"] is User
                || !string.IsNullOrEmpty(token) && AuthLogic.GetEntity().ContainsKey(token);
            if (!signedIn)
            {
                filterContext.Result = new JsonResult
                {
                    Data = new BaseEntity<string, string> { status = false, message = "required login", data = "" },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
                return;
            }
            base.OnActionExecuting(filterContext);
        }
    }
}
