/*
 * Serves user actions as JSON endpoints: each action either parses a JSON string or takes a user
 * id, creates a new UserLogic bound to the current user, calls one operation, and returns its
 * result as JSON.
 */
using System;

using System.Web.Mvc;

using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.Entity.UserModel;


namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        private static LoginClass loginLogic = new LoginClass();

        public JsonResult delete(String data)
        {
            dynamic m = JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            // The current user is assigned before the call, so Delete runs with that user
            // available to the logic.
            logic.user = GetCurrentUser();
            dynamic res = logic.Delete(m);
            // AllowGet is needed because ASP.NET MVC refuses to return JSON to GET requests
            // without it.
            return Json((res), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 修改管理员排班信息接口
        /// </summary>
        public JsonResult kqschedulingset(String data)
        {
            dynamic m = JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic();
            logic.user = GetCurrentUser();
            dynamic res = logic.KQSchedulingSet(m);
            return Json((res), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// App 权限列表接口
        /// </summary>
        public JsonResult permissionListapp(int user_id)
        {
           // Delegates to the web endpoint, so app and web clients get identical permission data.
           return this.permissionList(user_id);
        }
        /// <summary>
        /// web管理系统的权限接口
        /// </summary>
        public JsonResult permissionList(int user_id)
        {
            UserLogic logic = new UserLogic();
            logic.user = GetCurrentUser();
            // Roles are looked up for the requested user_id, which may differ from the current
            // user.
            var returnData = logic.GetRoleList(user_id);
            return Json(returnData,JsonRequestBehavior.AllowGet);
        }



    }
}
