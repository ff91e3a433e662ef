/*
 * Issues and looks up login tokens for service callers. Login checks the credentials through
 * LoginClass and maps the user to a token in the shared AuthLogic store; GetData reads a token
 * back from the same store.
 */
using System.Web;
using System.Web.Mvc;
using System.Data.Common;
using System.Web.Configuration;
using SelsaRio.Core;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Core.Cache;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core.Security;

namespace SelsaRio.UI.Controllers.service
{
    [SelsaRio.UI.Controllers.filter.serviceFilter]
    public class serviceController : Controller
    {
        /// <summary>
        /// 获取 token
        /// </summary>
        /// <returns></returns>
        public JsonResult Login(string campany,string username, string password) {
            BaseEntity<object, string> outParam=null;
            string fName = "";
            Logic.LoginClass f = new Logic.LoginClass();
            // LoginClass returns a user ID. Any value from 0 upward, or the special -99, counts as
            // success and is stored as UserID, so a -99 result becomes the stored ID.
            int a = f.Login(username, password, ref fName, this.Request.UserHostAddress);
            if (a > -1|| a==-99)
            {
                var Einfo = new User { UserID = a, UserName = fName };
                // A token already mapped to an equal user is reused, so repeated logins share one
                // token; otherwise a new id is generated. Set stores the mapping either way.
                string token = AuthLogic.GetEntity().ContainsValue(Einfo);
                if (token == null) {
                    token = Token.GetTokenId();
                }
                AuthLogic.GetEntity().Set(token, Einfo);
                outParam = new BaseEntity<object, string>() { status = true, message = "登录成功", data = new { token = token, user = Einfo } };

            }
            else
            {
                outParam = new BaseEntity<object, string>() { status = false, message = "用户名密码错误", data = "" };
            }
            // DenyGet makes MVC refuse to return this reply to a GET request.
            return Json(outParam, JsonRequestBehavior.DenyGet);
        }
        /// <summary>
        /// 判断token
        /// </summary>
        /// <returns></returns>
        public JsonResult GetData(string token)
        {
            var t = AuthLogic.GetEntity().Get(token);
            // The reply text is the same whatever the token lookup returns.
            return Json("get success ", JsonRequestBehavior.AllowGet);
        }

    }
}
