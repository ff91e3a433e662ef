/*
 * Exposes user-related endpoints that each build a UserLogic bound to the session user from
 * GetCurrentUser and hand its result back as JSON, with GET requests allowed. KPI actions take a
 * JSON string, parse it with JsonParser.FormatJson and pass the parsed object on. checksignature
 * hands the raw request body to UserLogic. Loginsimulation runs two setup checks first, then logs
 * in and stores a User under Session["user_id"], which later requests read back.
 */
using System;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using System.IO;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : baseController
    {
        //
        // GET: /user/

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Always returns an empty string; the result of checkSignature is not passed back to the
        /// caller.
        /// </summary>
        public string checksignature()
        {
            Stream s = Request.InputStream;
            // An empty body skips the logic call entirely.
            if (s.Length > 0)
            {
                StreamReader sr= new StreamReader(Request.InputStream);  
                string str = sr.ReadToEnd();
                
                UserLogic logic = new UserLogic { user = GetCurrentUser() };
                logic.checkSignature( str);

            }

            return "";
        }

        #region 绩效与KPI
       


        public JsonResult GetOpenID()
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            // The parameterless overload is used here; GetConnectOpenID and GetResumeOpenID pass 2
            // and 3 with the id instead.
            return Json(logic.GetOpenID(),JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetConnectOpenID(int id)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            return Json(logic.GetOpenID(2,id), JsonRequestBehavior.AllowGet);
        }

        public JsonResult setmoneykpiry(string data)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            var pobj = JsonParser.FormatJson(data);
            return Json(logic.SetMoneyKPIRY(pobj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult getmoneykpi(string year)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            return Json(logic.GetMoneyKPI(year), JsonRequestBehavior.AllowGet);
        }
        public JsonResult deletemoneykpi(string data)
        {
            var pobj = JsonParser.FormatJson(data);
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            return Json(logic.DeleteMoneyKPI(pobj), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Takes the year as an int, unlike getmoneykpi, which passes the year through as a string.
        /// </summary>
        public JsonResult copymoneykpi(int year)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser()};
            return Json(logic.CopyMoneyKPI(year), JsonRequestBehavior.AllowGet);
        }
        public JsonResult savemoneykpi(string data)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser()};
            var pobj = JsonParser.FormatJson(data);
            return Json(logic.SaveMoneyKPI(pobj), JsonRequestBehavior.AllowGet);
        }

        public JsonResult savemoneykpivalue(string data)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            var pobj = JsonParser.FormatJson(data);
            return Json(logic.SaveMoneyKPIValue(pobj), JsonRequestBehavior.AllowGet);
        }

        #endregion


        public JsonResult GetResumeOpenID(int id)
        {
            UserLogic logic = new UserLogic { user = GetCurrentUser() };
            return Json(logic.GetOpenID(3,id), JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Any exception, including malformed JSON in data, ends in the catch block and returns
        /// res=false with an empty msg.
        /// </summary>
        public JsonResult Loginsimulation(string data)
        {

            try
            {
                UserLogic logic = new UserLogic();
                // Both checks must pass before data is parsed, so a failed check answers without
                // touching the credentials.
                bool ss = logic.GetInitInfoGuid();
                if (ss == false)
                {
                    return Json(new { res = false, url = "", msg = "请联系软件供应商，重新验证V16" }, JsonRequestBehavior.AllowGet);
                }

                bool bb = logic.GetInitInfo(false);
                if (bb == false)
                {
                    return Json(new { res = false, url = "", msg = "软件需要更新，请联系软件供应商" }, JsonRequestBehavior.AllowGet);
                }
                dynamic obj = JObject.Parse(data);
                string username = obj["email"];
                string password = obj["password"];
                bool remember = obj["remember"];
                var channelid = obj["channelid"];
                string errorMsg = "";
                // On success the returned id is the user id, and errorMsg comes back holding the
                // display name rather than an error.
                int loginUID = loginLogic.LoginSimulation(username, password, ref errorMsg, Request.UserHostAddress);
                // Any id of 0 or more counts as success, as does -99: for example, 5 stores a User
                // with UserID 5, while -99 stores a User with UserID -99.
                if (loginUID > -1 || loginUID == -99)
                {
                    string givenname = errorMsg;
                    User user = new User { UserID = loginUID, UserName = givenname };
                    Session["user_id"] = user;

                    return Json(new { res = true, url = "/dashboard", uid = loginUID, name = givenname }, JsonRequestBehavior.AllowGet);
                }
                else if (loginUID == -2)
                {
                    // The failure branches all call logout, so a failed attempt leaves no previous
                    // login in the session.
                    logout();
                    return Json(new { res = false, url = "", msg = "该用户没有权限登陆Web，请联系系统管理员授权。" }, JsonRequestBehavior.AllowGet);
                }
                else if (loginUID == -9)
                {
                    logout();
                    // Only the -9 branch also clears Session["user_id"] explicitly after logout.
                    Session["user_id"] = null;

                    return Json(new { res = false, url = "", msg = "超出允许登陆系统的时间段。" }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    // Every other result, such as -1, is reported as a wrong user name or
                    // password.
                    logout();
                    return Json(new { res = false, url = "", msg = "用户名或密码错误。" }, JsonRequestBehavior.AllowGet);
                }
               
            }
            catch (Exception)
            {
                return Json(new { res = false, url = "", msg = "" }, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
