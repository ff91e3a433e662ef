/*
 * Handles JSON login requests for two entry points that follow the same sequence. Each runs two
 * UserLogic license checks, clears cached session entries, parses the credential payload, hands
 * authentication to loginLogic and maps the integer result to a JSON reply. On success the session
 * gets a User under "user_id" and an optional app channel id is saved; every other result becomes
 * a reply with success false and a message. Both actions return JSON with AllowGet, so GET
 * requests are answered too. The two methods differ only in which loginLogic method they call and
 * in how many failure codes get their own message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Net.Mail;

using System.Web.Mvc;

using Newtonsoft.Json.Linq;

using SelsaRio.Entity;
using SelsaRio.Logic;

using log4net;
using log4net.Config;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        /// <summary>
        /// Authenticates a web login from a JSON string with email and password keys plus optional
        /// remember, channelid, smscode and fingerPrint keys; the code returned by loginLogic.Login
        /// picks the reply, and any code not listed, such as -1, yields the generic
        /// wrong-credentials message.
        /// </summary>
        public JsonResult Login(string data)
        {
            DateTime time0 = DateTime.Now;
            DateTime time1 = new DateTime(2019, 05, 15);
            var gate = time1 - time0;
            // Both license checks run before the session is touched or the payload parsed, so a
            // failing check returns its message and leaves session state and the request data
            // alone.
            UserLogic userlogic = new UserLogic();
            if (!userlogic.GetInitInfoGuid())
            {
                return Json(new { success = false, url = "", msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }

            if (!userlogic.GetInitInfo(false))
            {
                return Json(new { success = false, url = "", msg = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);
            }

            //清除用户缓存
            try
            {
                // Values cached under these keys for an earlier login in this session are dropped
                // here, before authentication, so they are cleared even when this login attempt
                // then fails.
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;

                Session["userControllercontext"] = null; //合作交流的菜单位置
            }
            catch (Exception ex)
            {
            }

            // JObject.Parse throws on malformed JSON and nothing here catches it, so a bad payload
            // ends the request with an exception rather than a JSON reply.
            var jsondata = JObject.Parse(data);

            var email = (string)jsondata["email"];
            var password = (string)jsondata["password"]; 
            
            var remember = jsondata["remember"];
            var channelid = jsondata["channelid"];
            var smscode = jsondata["smscode"];
            // A missing smscode or fingerPrint key is replaced with an empty-string token so the
            // ToString calls passed to loginLogic never run on null.
            if (Convert.IsDBNull(smscode) || smscode == null)
            {
                smscode = "";
            }

            var fingerPrint = jsondata["fingerPrint"];
            if (Convert.IsDBNull(fingerPrint) || fingerPrint == null)
            {
                fingerPrint = "";
            }




            var fullName = "";
            var addr = "";
            // The client address goes to loginLogic along with the codes, and fullName is filled
            // in by that call through its ref parameter.
            addr = Request.UserHostAddress;

            var result = loginLogic.Login(email, password, ref fullName, addr, smscode.ToString(), fingerPrint.ToString());

            // A result of zero or more is taken as the user id, and -99 is also accepted as
            // success; for example result 15 stores a User with UserID 15, while -99 stores a User
            // whose UserID is -99 and returns userid -99 to the client.
            if (result > -1 || result == -99)
            {
                // The session user's name is the full name returned by loginLogic, not the email
                // that was submitted.
                email = fullName;
                User sessionUser = new User() { UserID = result, UserName = email };

                //把公司人员信息和用户保存到Session中          
                Session["user_id"] = sessionUser;
                // The channel id is saved only when the key was present in the payload, and it is
                // passed on as the token's text.
                if (channelid != null)
                {
                    loginLogic.SaveAppchannelid(result, channelid.ToString());
                }


                // Each negative code other than -99 maps to one fixed message: -2 no web
                // permission or a disallowed IP, -3 wrong SMS code, -4 account locked, -5 already
                // online, -6 password too short or simple, -7 wrong machine or browser, -8 machine
                // lock needing a page refresh, -9 outside allowed login hours, -10 no role
                // assigned, -11 system expired.
                return Json(new { success = true, url = "/dashboard", userid = result, fullname = fullName }, JsonRequestBehavior.AllowGet);
            }
            else if (result == -2)
                return Json(new { success = false, url = "", msg = "该用户没有权限登录Web或是不在允许登陆的IP地址，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            else if (result == -3)
                return Json(new { success = false, url = "", msg = "短信验证码错误，请重试。" }, JsonRequestBehavior.AllowGet);
            else if (result == -4)
                return Json(new { success = false, url = "", msg = "该帐号输错密码超过90次或是一天内查看简历数量太大，已经被锁定，请联系系统管理员解锁。" }, JsonRequestBehavior.AllowGet);
            else if (result == -5)
                return Json(new { success = false, url = "", msg = "该帐号已经在线，如果已经退出，请等待三分钟再登录。" }, JsonRequestBehavior.AllowGet);
            else if (result == -6)
                return Json(new { success = false, url = "", msg = "密码少于6位或是太简单，不能登录系统。" }, JsonRequestBehavior.AllowGet);
            else if (result == -7)
                return Json(new { success = false, url = "", msg = "请在指定的机器和浏览器上登录。" }, JsonRequestBehavior.AllowGet);
            else if (result == -8)
                return Json(new { success = false, url = "", msg = "启用锁定机器功能，请右键刷新页面再点登录。" }, JsonRequestBehavior.AllowGet);
            else if (result == -9)
                return Json(new { success = false, url = "", msg = "启用登录时间限制，超出允许登陆系统的时间段。" }, JsonRequestBehavior.AllowGet);
            else if (result == -10)
                return Json(new { success = false, url = "", msg = "请给用户授权角色，才能登录系统。" }, JsonRequestBehavior.AllowGet);
            else if (result == -11)
                return Json(new { success = false, url = "", msg = "系统到期，请联系软件供应商。" }, JsonRequestBehavior.AllowGet);
            else
                return Json(new { success = false, url = "", msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same flow as Login but authenticates through loginLogic.LoginMiniApp; it has no -11
        /// branch, so a -11 result gets the generic wrong-credentials message here.
        /// </summary>
        public JsonResult LoginMiniApp(string data)
        {
            DateTime time0 = DateTime.Now;
            DateTime time1 = new DateTime(2019, 05, 15);
            var gate = time1 - time0;
            UserLogic userlogic = new UserLogic();
            // These checks and the session clearing below match Login step for step, which gives
            // both entry points the same gates before any credentials are read.
            if (!userlogic.GetInitInfoGuid())
            {
                return Json(new { success = false, url = "", msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }

            if (!userlogic.GetInitInfo(false))
            {
                return Json(new { success = false, url = "", msg = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);
            }

            //清除用户缓存
            try
            {
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;
                Session["Globalcustom_candidate_folder"] = null;

                Session["userControllercontext"] = null; //合作交流的菜单位置
            }
            catch (Exception ex)
            {
            }

            // As in Login, a malformed payload throws from JObject.Parse, and missing smscode or
            // fingerPrint keys become empty strings before being passed on.
            var jsondata = JObject.Parse(data);

            var email = (string)jsondata["email"];
            var password = (string)jsondata["password"];
            
            var remember = jsondata["remember"];
            var channelid = jsondata["channelid"];
            var smscode = jsondata["smscode"];
            if (Convert.IsDBNull(smscode) || smscode == null)
            {
                smscode = "";
            }

            var fingerPrint = jsondata["fingerPrint"];
            if (Convert.IsDBNull(fingerPrint) || fingerPrint == null)
            {
                fingerPrint = "";
            }

            var fullName = "";
            var addr = "";
            addr = Request.UserHostAddress;

            var result = loginLogic.LoginMiniApp(email, password, ref fullName, addr, smscode.ToString(), fingerPrint.ToString());

            // Success follows the same rule as Login, a result of zero or more or exactly -99, and
            // stores the same "user_id" session entry, so both entry points leave identical
            // session state.
            if (result > -1 || result == -99)
            {
                email = fullName;
                User sessionUser = new User() { UserID = result, UserName = email };

                //把公司人员信息和用户保存到Session中          
                Session["user_id"] = sessionUser;
                if (channelid != null)
                {
                    loginLogic.SaveAppchannelid(result, channelid.ToString());
                }


                // The reply carries the same "/dashboard" url as the web login, together with the
                // user id and full name for the client.
                return Json(new { success = true, url = "/dashboard", userid = result, fullname = fullName }, JsonRequestBehavior.AllowGet);

            }
            else if (result == -2)
                return Json(new { success = false, url = "", msg = "该用户没有权限登录Web或是不在允许登陆的IP地址，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            else if (result == -3)
                return Json(new { success = false, url = "", msg = "短信验证码错误，请重试。" }, JsonRequestBehavior.AllowGet);
            else if (result == -4)
                return Json(new { success = false, url = "", msg = "该帐号输错密码超过90次或是一天内查看简历数量太大，已经被锁定，请联系系统管理员解锁。" }, JsonRequestBehavior.AllowGet);
            else if (result == -5)
                return Json(new { success = false, url = "", msg = "该帐号已经在线，如果已经退出，请等待三分钟再登录。" }, JsonRequestBehavior.AllowGet);
            else if (result == -6)
                return Json(new { success = false, url = "", msg = "密码少于6位或是太简单，不能登录系统。" }, JsonRequestBehavior.AllowGet);
            else if (result == -7)
                return Json(new { success = false, url = "", msg = "请在指定的机器和浏览器上登录。" }, JsonRequestBehavior.AllowGet);
            else if (result == -8)
                return Json(new { success = false, url = "", msg = "启用锁定机器功能，请右键刷新页面再点登录。" }, JsonRequestBehavior.AllowGet);
            else if (result == -9)
                return Json(new { success = false, url = "", msg = "启用登录时间限制，超出允许登陆系统的时间段。" }, JsonRequestBehavior.AllowGet);
            else if (result == -10)
                return Json(new { success = false, url = "", msg = "请给用户授权角色，才能登录系统。" }, JsonRequestBehavior.AllowGet);
            else
                return Json(new { success = false, url = "", msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
        }
    }

   
}
