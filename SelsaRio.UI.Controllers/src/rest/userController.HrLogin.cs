/*
 * Handles JSON endpoints for the user controller: two login flows and clearing a user's
 * fingerprint or lock. The mobile-plus-SMS-code login and the email-plus-password login run the
 * same steps. Each checks licence and initialisation through UserLogic, clears cached session
 * entries, parses the JSON payload and calls loginLogic. On a positive result it stores a User in
 * Session["user_id"] and may save an app channel id. Replies are BaseID objects carrying a success
 * flag, a redirect path or empty string, and a message.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Entity;
using log4net;
using Newtonsoft.Json.Linq;
using SelsaRio.UI.Model;
using Newtonsoft.Json;

using SelsaRio.Core;
using System.Web.Script.Serialization;
using System.Data;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        /// <summary>
        /// Runs the same UserLogic call as cancelfingerPrint, acting as the current session user,
        /// and returns its result as JSON with GET allowed.
        /// </summary>
        public JsonResult calcelfingerPrint(int  id)
        {
            UserLogic userLogic = new UserLogic();
            userLogic.user = this.GetCurrentUser();
            var v = userLogic.CalcelFingerPrint(id);
            return Json(v, JsonRequestBehavior.AllowGet);
        }

        public JsonResult LoginbyMobileSMSForSelf(string data)
        {
            UserLogic userlogic = new UserLogic();
            // Both checks must pass before the session is touched; a failure returns BaseID(false,
            // "", message) and leaves the session as it was.
            bool result = userlogic.GetInitInfoGuid();
            if (!result)
                return Json(new BaseID<bool, string, string>(false, "", "请联系软件供应商，重新验证V16"), JsonRequestBehavior.AllowGet);

            result = userlogic.GetInitInfo(true);
            if (!result)
                return Json(new BaseID<bool, string, string>(false, "", "软件需要更新，请联系软件供应商,或是超过最大用户数。"), JsonRequestBehavior.AllowGet);

            try
            {
                // Clears the cached global entries and controller context so nothing from a
                // previous login is reused; any exception while clearing is ignored.
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;
            }
            catch (Exception)
            { }
            // data must be a JSON object string; a parse failure is not caught here, and a missing
            // key reads as null.
            dynamic jo = JObject.Parse(data);
            string mobile = jo["mobile"];
            string smscode = jo["smscode"];
            object appchannelid = jo["channelid"];
            object wxcode = jo["wxcode"];
            // A missing wxcode becomes an empty string so the ToString call below does not throw.
            if (Convert.IsDBNull(wxcode) || wxcode == null)
            {
                wxcode = "";
            }
            string msg = "";
            string token="";
            // msg and token are filled by reference. A positive return is the user id; -2 means no
            // web permission; every other value is reported as an unknown mobile or an expired
            // code.
            int loginresult = loginLogic.LoginByMobileSMSForSelf(mobile, smscode,ref msg,ref token, wxcode.ToString() );
            if (loginresult > 0)
            {
                // Only UserID and UserName are set; in this flow msg supplies the name.
                User u = new User();
                u.UserID = loginresult;
                u.UserName = msg;
                Session["user_id"] = u;

                // The channel id is saved only when the key was present, through the Self variant
                // of the save call.
                if (appchannelid != null)
                {
                    loginLogic.SaveAppchannelidBySelf(loginresult, appchannelid.ToString());
                }
                // For user id 42 the reply is (true, "/dashboard", 42, msg, token).
                return Json(new BaseID<bool, string,int,string, string>(true, "/dashboard",loginresult, msg, token), JsonRequestBehavior.AllowGet); 
            }
            else if (loginresult == -2)
            {
                return Json(new BaseID<bool, string, string>(false, "", "该用户没有权限登陆Web，请联系系统管理员授权。"), JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new BaseID<bool, string, string>(false, "", "手机不存在或验证码失效。"), JsonRequestBehavior.AllowGet);
            }
        }  

        /// <summary>
        /// Releases the lock on user id as the current session user and returns the UserLogic
        /// result as JSON.
        /// </summary>
        public JsonResult cancellock(int id)
        {
            UserLogic userLogic = new UserLogic();
            userLogic.user = this.GetCurrentUser();
            var v = userLogic.CalcelLock(id);
            return Json(v, JsonRequestBehavior.AllowGet);
        }

        public JsonResult cancelfingerPrint( int id)
        {
            UserLogic userLogic = new UserLogic();
            userLogic.user = this.GetCurrentUser();
            var v = userLogic.CalcelFingerPrint(id);
            return Json(v, JsonRequestBehavior.AllowGet);
        }

        public JsonResult LoginByHR(string data)
        {
            UserLogic userlogic = new UserLogic();
            bool result = userlogic.GetInitInfoGuid();
            if (!result)
                return Json(new BaseID<bool, string, string>(false, "", "请联系软件供应商，重新验证V16"), JsonRequestBehavior.AllowGet);

            result =  userlogic.GetInitInfo(true);
            if (!result)
                return Json(new BaseID<bool, string, string>(false, "", "软件需要更新，请联系软件供应商,或是超过最大用户数。"), JsonRequestBehavior.AllowGet);

            try {
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;
            } catch (Exception) { }
            dynamic jo = JObject.Parse(data);
            string email = jo["email"];
            string password = jo["password"];
            // The remember key must hold a boolean, since a null from a missing key cannot convert
            // to bool.
            bool remember = jo["remember"];
            object appchannelid = jo["channelid"];

            string username = "";
            string message = "";
            // username and message are filled by reference; -3 marks a registration that has not
            // been approved.
            int loginresult = loginLogic.LoginByHR(email, password, ref username ,ref message);
            if (loginresult > 0)
            {
                User u = new User();
                u.UserID = loginresult;
                u.UserName = username;
                Session["user_id"] = u;

                if (appchannelid!=null)
                {
                    // Unlike the SMS flow, this uses SaveAppchannelid rather than the Self
                    // variant.
                    loginLogic.SaveAppchannelid(loginresult, appchannelid.ToString());
                }
                // Unlike the SMS reply, the fifth field here is the message rather than a token.
                return Json(new BaseID<bool, string, int, string, string>(true, "/dashboard", loginresult, username , message), JsonRequestBehavior.AllowGet);
            }
            else if (loginresult == -2)
            {
                return Json(new BaseID<bool, string, string>(false, "", "该用户没有权限登陆Web，请联系系统管理员授权。"), JsonRequestBehavior.AllowGet);
            }
            else if (loginresult == -3)
            {
                return Json(new BaseID<bool, string, string>(false, "", "注册成功，未审核通过。"), JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new BaseID<bool, string, string>(false, "", "用户名或密码错误。"), JsonRequestBehavior.AllowGet);
            }
        }
    }
}
