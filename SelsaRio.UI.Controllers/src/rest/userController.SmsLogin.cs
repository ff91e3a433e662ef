/*
 * Serves JSON endpoints for SMS-based login and related user data. LoginByHRSMS parses a JSON
 * payload, clears cached session entries, checks the mobile and code through loginLogic, and
 * stores a User in session on success. The thin actions pass phone or username arguments to
 * loginLogic, UserLogic or BasicLogic and wrap the result with JsonRequestBehavior.AllowGet, so
 * GET requests are accepted. GetLoginIP works out the client address from forwarding headers,
 * falls back to server variables and an external lookup, and caches the result in
 * Session["PhoneIP"].
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Mvc;
using System;
using SelsaRio.Logic;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        /// <summary>
        /// Expects data to be a JSON object with mobile, smscode and remember, plus an optional
        /// channelid. Email and password are read, but only mobile and smscode reach the login
        /// check.
        /// </summary>
        public JsonResult LoginByHRSMS(string data)
        {
            DateTime date1 = System.DateTime.Now;
            DateTime date2 = new DateTime(2019, 4, 12);
            TimeSpan t = date2 - date1;

            UserLogic userLogic = new UserLogic();
            // Both UserLogic checks run before the session is touched, so failing either returns
            // success false and leaves the session as it was.
            if (!userLogic.GetInitInfoGuid())
            {
                return Json(new { success = false, UserName = "", msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
            }

            if (!userLogic.GetInitInfo(true))
            {
                return Json(new { success = false, UserName = "", msg = "软件需要更新，请联系软件供应商,或是超过最大用户数。" }, JsonRequestBehavior.AllowGet);

            }


            /////如果刚登陆，就clear掉session 
            try
            {
                // Clearing these keys first means a new login starts without objects cached for an
                // earlier user of this session. Any exception here is swallowed, so the login
                // still goes ahead.
                this.Session["Globalcandidate"] = null;

                this.Session["Globalclient"] = null;
                this.Session["Globalproject"] = null;
                this.Session["Globaldocument"] = null;
                this.Session["Globaltag"] = null;
                this.Session["Globalcustom_candidate_folder"] = null;
                this.Session["userControllercontext"] = null;
            }
            catch (Exception e)
            {

            }

            // JObject.Parse throws on malformed JSON, and nothing here catches it, so the error
            // leaves the action.
            dynamic jo = JObject.Parse(data);//转换为dynamic动态类型
            string email = jo["email"];

            string password = jo["password"];

            string mobile = jo["mobile"];

            string smscode = jo["smscode"];

            bool remember = jo["remember"];
            object channelid = jo["channelid"];

            string username = "";
            string smsMsg = "";
            // loginLogic fills username and smsMsg through ref. The returned id picks the branch:
            // a positive id is success, -2 means no web permission, and any other value gets the
            // generic credential message.
            int userid = loginLogic.LoginByHRSMS(mobile, smscode, ref username,ref smsMsg);



            if (userid > 0)
            {
                User user1 = new User();
                user1.UserID = userid;
                user1.UserName = username;

                // The user_id key holds a User object with only UserID and UserName set, not a
                // bare number.
                this.Session["user_id"] = user1;

                // The channel id is saved only when the payload has that key, and it is stored in
                // its string form.
                if (channelid != null)
                {
                    loginLogic.SaveAppchannelid(userid, channelid.ToString());
                }
                // On success the UserName field carries the redirect path /dashboard, and the real
                // name travels in f.
                return Json(new { success = true, UserName = "/dashboard", UserID = userid, f = username, msg = smsMsg }, JsonRequestBehavior.AllowGet);
            }
            else if (userid == -2)
            {
                return Json(new { success = false, UserName = "", msg = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(new { success = false, UserName = "", msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// These SMS actions return loginLogic's result serialized as it is, with no shaping here.
        /// </summary>
        public JsonResult getregistersms(string phone)
        {
            var val = loginLogic.GetRegisterSMS(phone);
            return Json(val, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getloginsms(string username, string phone)
        {
            var val = loginLogic.GetLoginSMS(username, phone);
            return Json(val, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getltloginsms(string username)
        {
            var val = loginLogic.GetLTLoginSMS(username);
            return Json(val, JsonRequestBehavior.AllowGet);
        }

        public JsonResult gettaglist()
        {
            UserLogic logic = new UserLogic();
            // The user must be set on logic before GetTagList so the list belongs to the signed-in
            // user.
            logic.user = GetCurrentUser();
            var list = logic.GetTagList();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult settaglist(string data)
        {
            UserLogic logic = new UserLogic();
            logic.user = GetCurrentUser();
            // Raw data goes through JsonParser.FormatJson before SetTagList sees it.
            var list = logic.SetTagList(JsonParser.FormatJson(data));
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getloginsmsbyself(string phone)
        {
            var val = loginLogic.GetLoginSMSBySelf(phone);
            return Json(val, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getloginsmsbyhr(string phone)
        {

            var val = loginLogic.GetLoginSMSByHR(phone);
            return Json(val, JsonRequestBehavior.AllowGet);
        }

        public JsonResult LoginSMSFlag()
        {
            UserLogic logic = new UserLogic();
            return Json(new { success = true, isOpen = logic.LoginSMSFlag() }, JsonRequestBehavior.AllowGet);
        }

        public JsonResult LoginAppSMSFlag()
        {
            UserLogic logic = new UserLogic();
            return Json(new { success = true, isOpen = logic.LoginAppSMSFlag() }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Every path below writes Session["PhoneIP"], including an empty string after an
        /// exception. Because of that, the lookup runs once per session and later calls return the
        /// cached value.
        /// </summary>
        public string GetLoginIP()
        {
            string result = "";

            if (Session["PhoneIP"] == null)
            {
                try
                {
                    // Reads X-Forwarded-For first, since behind a proxy REMOTE_ADDR would be the
                    // proxy's address.
                    result = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

                    if (!Convert.IsDBNull(result) && result != null && result != "")
                    {

                        // A value with no dot, such as an IPv6 address like ::1, is dropped so
                        // that the fallbacks run.
                        if (result.IndexOf(".") == -1)
                        {
                            result = null;

                        }
                        else
                        {


                            if (result.IndexOf(",") != -1)
                            {
                                //有",",估计为代理ip
                                result = result.Replace(" ", "").Replace("\"", "");
                                string[] temparyip = result.Split(",;".ToCharArray());
                                result = null;
                                for (int i = 0; i < temparyip.Length; i++)
                                {
                                    if (dataController.IsIPAddress(temparyip[i])
                                && temparyip[i].Substring(0, 3) != "10."
                                && temparyip[i].Substring(0, 7) != "192.168"
                                && temparyip[i].Substring(0, 7) != "172.16.")
                                    {
                                        result = temparyip[i];//找到不是内网的地址
                                    }
                                }
                            }
                            else if (!dataController.IsIPAddress(result))
                            {
                                result = null;//代理即是IP格式
                            }

                        }
                    }

                    if (Convert.IsDBNull(result) || result == null || result == "")
                    {

                        if (Convert.IsDBNull(result) || result == null || result == "")
                        {
                            // Falls back to REMOTE_ADDR, then to UserHostAddress, each only while
                            // the result is still empty.
                            result = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                        }

                        if (Convert.IsDBNull(result) || result == null || result == "")
                        {
                            result = System.Web.HttpContext.Current.Request.UserHostAddress;
                        }
                    }


                    if (!Convert.IsDBNull(result) && result != null && result != "")
                    {
                        // Loopback and addresses starting with 192.168 or 172. count as local, so
                        // getExternalIp supplies the address instead.
                        if (result == "127.0.0.1" || result.IndexOf("192.168") == 0 || result.IndexOf("172.") == 0)
                        {
                            result = SelsaRio.UI.Controllers.rest.dataController.getExternalIp();

                        }

                    }



                    if (!Convert.IsDBNull(result) && result != null && result != "")
                    {
                        ////////取出来是个外网地址

                        Session["PhoneIP"] = result;
                    }



                    if (Convert.IsDBNull(result) || result == null || result == "")
                    {
                        // This fixed value is used and cached when every source came up empty.
                        result = "203.0.113.10";  //临时处理
                        Session["PhoneIP"] = result;
                    }
                }
                catch (Exception e)
                {

                    // After any exception an empty string is cached, so later calls in this
                    // session return empty without trying again.
                    result = "";
                    Session["PhoneIP"] = result;
                }
            }
            else
            {
                result = Session["PhoneIP"].ToString();
            }


            return result;
        }

        public JsonResult loginchat()
        {
            BasicLogic logic = new BasicLogic();
            // The current user is set on logic before loginchat so the chat result belongs to that
            // user.
            logic.user = GetCurrentUser();
            var chat = logic.loginchat();
            return Json(chat, JsonRequestBehavior.AllowGet);
        }

    }
}
