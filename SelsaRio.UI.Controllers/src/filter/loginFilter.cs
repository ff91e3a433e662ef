/*
 * Gates every action it decorates on a signed-in user: it reads the route's controller and action
 * names, looks for a User object in the session under "user_id", and lets the request through when
 * one is found. Without a user, a fixed set of controller/action pairs still runs anonymously. Any
 * other anonymous request is stopped before the action runs: one action gets a JSON error, and the
 * rest are redirected to the site root.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using log4net;
using System;
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.filter
{
    /// <summary>
    /// 登录过滤器
    /// </summary>
    public class loginFilter : ActionFilterAttribute
    {
        /// <summary>
        ///  在调用每个ACTION之前执行的过滤器
        /// </summary>
        /// <param name="filterContext"></param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {

            // Both names are lowercased so that the comparisons below match routes regardless of
            // how their case was written. GetRequiredString throws if the route has no such value,
            // so every route this filter covers must supply both.
            string controller = filterContext.RouteData.GetRequiredString("controller").ToLower();
            string action = filterContext.RouteData.GetRequiredString("action").ToLower();
            // The "as" cast gives null both when the session key is missing and when it holds
            // something that is not an Entity.User, so either case is treated as signed out.
            var user = filterContext.HttpContext.Session["user_id"] as Entity.User;
            // Only anonymous requests reach the allow-list check; a signed-in user skips it
            // entirely and every action is open to them.
            if (user == null)
            {
                // Because && binds tighter than ||, this is a plain OR over exact
                // controller/action pairs, and the extra parentheses do not change that. A pair
                // must match completely: for example, "data" with "cityopen" passes, but "data"
                // with "city" does not. To open a new action to anonymous callers, add its
                // lowercase pair here.
                if (controller == "login" && action == "index"
                    || ((controller == "data" && action == "cityopen"
                    || controller == "data" && action == "oncalleventopen"
                    || controller == "data" && action == "tagsopen"
                    || controller == "data" && action == "functionopen"
                    || controller == "data" && action == "industryopen"
                    || controller == "coldcall" && action == "detailsallnetopen"
                    || controller == "coldcall" && action == "listopen"

                    || controller == "candidate" && action == "listselfopen"
                    || controller == "candidate" && action == "addmorefieldopen"
                    || controller == "candidate" && action == "detailsmorefieldopen"
                    || controller == "candidate" && action == "detailsopen"
                    || controller == "candidate" && action == "addselfopen"
                    || controller == "candidate" && action == "addwx"
                    || controller == "candidate" && action == "addwx1"

                     || controller == "file" && action == "htmlfilefortj"

                     || controller == "file" && action == "downloadfilenameopen"
                    || controller == "file" && action == "downloadopen"
                    || controller == "file" && action == "assignauto"
                    || controller == "file" && action == "getwxhtmlpageotherparams"
                    || controller == "file" && action == "getwxhtmlpageotherparams1"
                    || controller == "file" && action == "getwxhtmlpageotherparams1test"

                    || controller == "user" && action == "login"
                    || controller == "user" && action == "loginurl"
                    || controller == "user" && action == "changecandidatepasswordopen"
                    || controller == "user" && action == "loginbymobile"
                    || controller == "user" && action == "loginbywxcode"
                    || controller == "user" && action == "loginsmsflag"
                    || controller == "user" && action == "getloginsms"
                    || controller == "user" && action == "getltloginsms"
                    || controller == "user" && action == "getloginsmsbyhr"
                    || controller == "user" && action == "getloginsmsbyself"
                    || controller == "user" && action == "getregistersms"
                    || controller == "user" && action == "loginbyhr"
                    || controller == "user" && action == "loginbyhrsms"

                    || controller == "joborder" && action == "detailswx"
                    || controller == "joborder" && action == "listwx"
                    || controller == "joborder" && action == "candidate_shortlistopen"
                    || controller == "joborder" && action == "detailsmorefieldopen"
                    || controller == "joborder" && action == "recommendfeedbackopen"
                    || controller == "joborder" && action == "detailsopen"

                    || controller == "joborder" && action == "listopen"
                    || controller == "joborder" && action == "listopenmorefield"

                    || controller == "user" && action == "getinitinfo"
                    || controller == "user" && action == "checksignature"
                    || controller == "user" && action == "loginapp"
                    || controller == "user" && action == "loginminiapp"
                    || controller == "user" && action == "loginsimulation"
                    || controller == "user" && action == "loginsimulation1"
                    || controller == "user" && action == "loginregedit"
                    || controller == "user" && action == "loginbywx"
                    || controller == "user" && action == "getiosversion"
                    || controller == "user" && action == "getandroidversion"

                    || controller == "data" && action == "links"
                    || controller == "oa" && action == "addkeyconnectopen"
                    || controller == "oa" && action == "checkfulltextopen"

                    || controller == "oa" && action == "keyconnectcheckopen"

                    || controller == "user" && action == "loginbymobilepassword"
                    || controller == "user" && action == "loginbymobilesmsforself" 

                    || controller == "candidate" && action == "checkopen"

                    || controller == "file" && action == "netcallinfo"
                    || controller == "file" && action == "uploadopen"
                    || controller == "file" && action == "uploademailopen"
                    || controller == "file" && action == "crxuploadopen"
                    || controller == "file" && action == "htmlfileopen"
                    || controller == "file" && action == "previewopen"
                    || controller == "file" && action == "tempopen"

                    || controller == "client" && action == "checkhropen"
                    || controller == "client" && action == "detailsmorefieldbypidopen"
                    || controller == "client" && action == "listmorefieldopen"
                    || controller == "client" && action == "detailsmorefieldopen"
                    || controller == "client" && action == "addforppinsoftopen"

                    )))
                {
                    // Leaving Result unset lets the action run as normal for an allowed anonymous
                    // pair.
                    base.OnActionExecuting(filterContext);
                }
                else
                {
                    // Only this one pair gets a machine-readable refusal; every other blocked
                    // anonymous request falls through to the redirect.
                    if (controller == "file" && action == "htmlfile")
                    {
                        // AllowGet is required because MVC refuses to return JSON to a GET request
                        // without it. The caller receives success false and the "login required"
                        // message instead of the action's output.
                        var content = new JsonResult() { Data = new { success = false, message = "login required" }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                        filterContext.Result = content;
                    }
                    else
                    {
                        // Assigning Result stops the action from running, and the browser is sent
                        // to "/".
                        filterContext.Result = new RedirectResult("/");
                    }
                }
            }
            else
            {
                // When a session user exists, the action runs with no per-action check here.
                base.OnActionExecuting(filterContext);
            }
        }
    }
}
