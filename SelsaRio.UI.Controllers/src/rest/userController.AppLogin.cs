/*
 * Handles login requests from the web page and the mobile app, plus a licence status probe and app
 * version queries. Both login actions parse a JSON string, clear cached session entries, pass the
 * credentials to loginLogic and turn its integer result code into a JSON reply. A non-negative
 * code, or -99, is taken as the user id and stored in Session["user_id"]. Loginurl first checks
 * the clock against a fixed reference date and runs two UserLogic checks before touching the
 * session; LoginApp skips these.
 */
using System;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;

using System.Data;
using System.Web.Security;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using SelsaRio.Logic;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        [HttpPost]
        [AllowAnonymous]
        public JsonResult Loginurl(string data)
        {
            // sp is the reference date minus now, so it is negative once the reference date has
            // passed.
            DateTime dtm = DateTime.Now;
            DateTime version = new DateTime(2019, 5, 15);
            TimeSpan sp = version - dtm;
            // The first clause holds whenever now is on or after the reference date, and the
            // second only when now is at least a year before it. So the request is refused while
            // now lies within the year before the reference date.
            if (!((dtm >= version && dtm.AddYears(1) >= version) || (dtm <= version && dtm.AddYears(1) <= version)))
            {
                return Json(new { success = false, redirect = "", message = "—— V5" }, JsonRequestBehavior.AllowGet);
            }
            // Refuses when the reference date lies more than 10 and less than 350 days ahead; for
            // example, 30 days ahead gives 30×86400 seconds, which fails both tests.
            if (!((sp.TotalSeconds <= (10 * 86400)) || (sp.TotalSeconds >= (350 * 86400))))
            {
                return Json(new { success = false, redirect = "", message = "WEB服务端没有经过有效更新，或是更新的时间点超过10天， Ⅴ5" }, JsonRequestBehavior.AllowGet);
            }
            UserLogic ul = new UserLogic();
            // The two UserLogic checks run in this order and stop the login on the first false
            // result, before any session entry is cleared.
            if (!ul.GetInitInfoGuid())
            {
                return Json(new { success = false, redirect = "", message = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }
            if (!ul.GetInitInfo(true))
            {
                return Json(new { success = false, redirect = "", message = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);
            }

            try
            {
                // These cached entries are nulled so that nothing built for a previous login
                // survives into the new one; any exception here is swallowed and login continues.
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;

                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;

            }
            catch (Exception e)
            {

            }


            // JObject.Parse throws on malformed or null input, and nothing here catches it.
            dynamic jsonVals = JObject.Parse(data);
            string vEmail = jsonVals["email"];
            string vPassword = jsonVals["password"];
            bool vRemember = jsonVals["remember"];

            object vchannelid = jsonVals["channelid"];
            object smsobj = jsonVals["smscode"];
            object fobj = jsonVals["fingerPrint"];

            // A missing key yields a C# null, so it is replaced with an empty string to let the
            // ToString calls below succeed.
            if (Convert.IsDBNull(smsobj) || smsobj == null)
            {
                smsobj = "";
            }
            if (Convert.IsDBNull(fobj) || fobj == null)
            {
                fobj = "";
            }

            //如果切换用户登陆的话， 需要将以前缓存的整个clear掉，否则将造成上一个用户的数据由下一个用户看到。
            string retstr = "";
            string retaddress = "";
            // loginLogic fills retstr with the user name and retaddress with the value returned as
            // userGuid; the client address and fingerprint are passed along for its checks.
            int t_re = loginLogic.LoginURL(vEmail, vPassword, ref retstr, Request.UserHostAddress, smsobj.ToString(), ref retaddress, fobj.ToString());

            // -99 counts as success, so a session User can carry UserID -99.
            if (t_re > -1 || t_re == -99)
            {
                vEmail = retstr;

                User loginUser = new User { UserID = t_re, UserName = vEmail };
                // The session key "user_id" holds the whole User object, not just the id.
                Session["user_id"] = loginUser;

                if ((vchannelid) != null)
                {
                    // The push channel id is saved only when the request carried a channelid key.
                    loginLogic.SaveAppchannelid(t_re, vchannelid.ToString());
                }


                return Json(new
                {
                    success = true,
                    userGuid = retaddress,
                    redirect = "/dashboard",
                    userid = t_re,
                    username = retstr

                }, JsonRequestBehavior.AllowGet);

            }
            else if (t_re == -2)
            {
                return Json(new { success = false, redirect = "", message = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            else if (t_re == -3)
            {
                return Json(new { success = false, redirect = "", message = "短信验证码错误，请重试。" }, JsonRequestBehavior.AllowGet);
            }
            else if (t_re == -4)
            {
                return Json(new { success = false, redirect = "", message = "该帐号输错密码超过90次或是一天内查看简历数量太大，已经被锁定，请联系系统管理员解锁。" }, JsonRequestBehavior.AllowGet);
            }
            else if (t_re == -5)
            {
                return Json(new { success = false, redirect = "", message = "该帐号已经在线，如果已经退出，请等待三分钟再登陆。" }, JsonRequestBehavior.AllowGet);
            }
            else if (t_re == -7)
            {
                return Json(new { success = false, redirect = "", message = "请在指定的机器和浏览器上登录。" }, JsonRequestBehavior.AllowGet);
            }
            // Every negative code not handled above, such as -1, gets the generic
            // wrong-credentials message.
            return Json(new { success = false, redirect = "", message = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike the login actions this has no AllowAnonymous attribute; it calls GetInitInfo with
        /// false, not true, and reports the outcome as d3 "1" or "2".
        /// </summary>
        [HttpPost]
        public JsonResult GetInitInfo()
        {
            UserLogic ul = new UserLogic();

            if (!ul.GetInitInfo(false))
            {
                return Json(new { success = false, d3 = "2" }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { success = true, d3 = "1" }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult LoginApp(string data)
        {
            // Unlike Loginurl, parsing happens before the session is cleared, and no fingerprint,
            // clock or UserLogic check is involved.
            dynamic jsonVals = JObject.Parse(data);
            string vEmail = jsonVals["email"];
            string vPassword = jsonVals["password"];
            bool vRemember = jsonVals["remember"];

            object vchannelid = jsonVals["channelid"];
            dynamic vguid = jsonVals["guid"];

            object smsobj = jsonVals["smscode"];

            if (Convert.IsDBNull(smsobj) || smsobj == null)
            {
                smsobj = "";
            }

            try
            {
                Session["Globalcandidate"] = null;
                Session["Globalclient"] = null;
                Session["Globalproject"] = null;
                Session["Globaldocument"] = null;
                Session["Globaltag"] = null;

                Session["Globalcustom_candidate_folder"] = null;
                Session["userControllercontext"] = null;

            }
            catch (Exception e)
            {

            }

            string retstr = "";
            string retaddress = "";
            // The argument order differs from LoginURL: the SMS code comes after retaddress.
            int t_re = loginLogic.LoginApp(vEmail, vPassword, ref retstr, Request.UserHostAddress, ref retaddress, smsobj.ToString());

            if (t_re > -1 || t_re == -99)
            {
                vEmail = retstr;

                User loginUser = new User { UserID = t_re, UserName = vEmail };
                Session["user_id"] = loginUser;

                if ((vchannelid) != null)
                {
                    loginLogic.SaveAppchannelid(t_re, vchannelid.ToString());
                }
                return Json(new
                {
                    success = true,
                    redirect = "/dashboard",
                    userid = t_re,
                    username = retstr,
                    userGuid = retaddress
                }, JsonRequestBehavior.AllowGet);

            }
            else if (t_re == -2)
            {
                // Failure replies put a numeric code in redirect ("2", "3", "1") so the app can
                // tell the cases apart without reading the message.
                return Json(new { success = false, redirect = "2", message = "该用户没有权限登陆App，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            else if (t_re == -3)
            {
                // Here -3 means App access is not enabled for the system, not a wrong SMS code as
                // in Loginurl.
                return Json(new { success = false, redirect = "3", message = "系统没有开通App，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            return Json(new { success = false, redirect = "1", message = "地址或用户名或密码输入有错误" }, JsonRequestBehavior.AllowGet);
        }



        //-------------------------------------
        [HttpPost]
        [AllowAnonymous]
        public JsonResult GetIOSVersion()
        {
            // The iOS version is a fixed string returned in message.
            return Json(new { success = true, message = "1.0" }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult GetAndroidVersion()
        {
            // The Android reply carries the download location in message and the version number in
            // a separate version field.
            return Json(new { success = true, message = "http://downloads.example/app-huawei-release.encrypted_signed_Aligned8.82.apk", version = "1.2" }, JsonRequestBehavior.AllowGet);
        }

    }
}
