/*
 * Exposes JSON endpoints for user registration, the current user's context and item count, profile
 * settings, a candidate password change and notification polling. Most actions build a UserLogic
 * or NotificationLogic, set its user, call one method and return the result through Json with GET
 * allowed. context keeps its first result in session state, so later calls in that session skip
 * UserLogic. appmsg and msg share the session timestamp "MSGDateTime": a call to either within 180
 * seconds of the last accepted call to either gets status false without reaching
 * NotificationLogic.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.UI.Model;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class userController : Controllers.baseController
    {
        public JsonResult LoginRegedit(string data)
        {
            // The body must be a JSON object; its six string fields are read by key and passed
            // unchanged to loginLogic.AppRegedit.
            dynamic obj = JObject.Parse(data);

            string name = obj["name"];
            string company = obj["company"];

            string email = obj["email"];
            string title = obj["title"];
            string mobile = obj["mobile"];
            string guid = obj["guid"];

            bool b = loginLogic.AppRegedit(name, company, email, title, mobile, guid);
            if (b)
            {
               // Both outcomes return an empty message, so callers can tell success from failure
               // only by the boolean.
               return Json(new d<bool, string>(true, ""), JsonRequestBehavior.AllowGet);
            }
            return Json(new d<bool, string>(false, ""), JsonRequestBehavior.AllowGet);
        }
        public JsonResult contextapp()
        {
            return context();
        }
        /// <summary>
        /// 获取用户的context
        /// </summary>
        public JsonResult context()
        {
            object res;
            object result;

            //先取Cache
            if (Session["userControllercontext"] != null)
            {
                result = Session["userControllercontext"];
            }
            else
            {
                UserLogic userLogic = new UserLogic
                {
                    user = this.GetCurrentUser()
                };
                res = userLogic.GetCurrentUser();
                // Saved before returning so the next request in the same session takes the branch
                // above.
                Session["userControllercontext"] = res;
                result = res;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 获取用户的事项(TSCount)，因为具有实时性，每次刷新都需要请求此方法
        /// </summary>
        public JsonResult contexttscount()
        {
            object res;

            // Not cached, unlike context, so each request asks UserLogic for a fresh count.
            UserLogic userLogic = new UserLogic
            {
                user = this.GetCurrentUser()
            };
            res = userLogic.GetCurrentUserTSCount();
            return Json(res, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 设置用户信息
        /// </summary>
        public JsonResult setselfparams(string data)
        {
            UserLogic userLogic = new UserLogic
            {
                user = this.GetCurrentUser()
            };
            // The raw string is run through JsonParser.FormatJson and the result is handed to
            // SetSelfParams as is.
            var t = JsonParser.FormatJson(data);
            var result = userLogic.SetSelfParams(t);
            return Json(result, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// 系统消息提交
        /// </summary>
        public JsonResult appmsg(int user_id)
        {
            try
            {
                User currentUser = this.GetCurrentUser();
                // Rejects the request unless a user is signed in and the user_id argument matches
                // that user's ID.
                if (currentUser == null || currentUser.UserID != user_id)
                {
                    BaseEntity<string, string> deniedEntity = new BaseEntity<string, string>();
                    deniedEntity.status = false;
                    return Json(deniedEntity, JsonRequestBehavior.AllowGet);
                }

                if (Session["MSGDateTime"] != null)
                {
                    DateTime date = (DateTime)Session["MSGDateTime"];
                    // Throttle shared with msg: a stored time of 10:00:00 lets the next call
                    // through only after 10:03:00; a call at 10:02:00 returns status false and
                    // leaves the stored time unchanged.
                    if (date.AddSeconds(180) < DateTime.Now)
                    {
                        Session["MSGDateTime"] = System.DateTime.Now;

                    }
                    else
                    {
                        BaseEntity<string, string> baseEntity = new BaseEntity<string, string>();
                        baseEntity.status = false;
                        return Json(baseEntity, JsonRequestBehavior.AllowGet);
                    }
                }
                else
                {
                    Session["MSGDateTime"] = System.DateTime.Now;
                }
                // Only UserID is filled (with the verified user_id) and the name is empty, so
                // NotificationLogic works from the ID alone.
                User _user = new User();
                _user.UserID = user_id;
                _user.UserName = "";
                NotificationLogic trainingLogic = new NotificationLogic
                {
                    user = _user
                };
                BaseEntity<todo_todo, string> msgs = trainingLogic.GetNotification(System.DateTime.Now);
                return Json(msgs, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                BaseEntity<string, string> baseEntity = new BaseEntity<string, string>();
                baseEntity.status = false;
                return Json(baseEntity, JsonRequestBehavior.AllowGet);
            }
        }


        public JsonResult changecandidatepasswordopen(string data)
        {
            // The logic object runs with this fixed ID -99 and name "admin", not with the
            // signed-in user.
            User _user = new User();
            _user.UserID = -99;
            _user.UserName = "admin";

            var t = JsonParser.FormatJson(data);
            UserLogic userLogic2 = new UserLogic
            {
                user = _user
            };
            var result = userLogic2.ChangeCandidatePasswordOpen(t);
            return Json(result, JsonRequestBehavior.AllowGet);
        }/// <summary>
         /// 系统消息提交
         /// </summary>
        public JsonResult msg(long? cid)
        {
            try
            {
                // Uses the signed-in user from GetCurrentUser, unlike appmsg, which builds a user
                // from the request argument.
                NotificationLogic trainingLogic = new NotificationLogic
                {
                    user = this.GetCurrentUser()
                };
                if (Session["MSGDateTime"] != null)
                {
                    DateTime date = (DateTime)Session["MSGDateTime"];
                    if (date.AddSeconds(180) < DateTime.Now)
                    {
                        Session["MSGDateTime"] = System.DateTime.Now;

                    }
                    else
                    {
                        BaseEntity<string, string> baseEntity = new BaseEntity<string, string>();
                        baseEntity.status = false;
                        return Json(baseEntity, JsonRequestBehavior.AllowGet);
                    }
                }
                else
                {
                    Session["MSGDateTime"] = System.DateTime.Now;
                }
                // Runs only after the throttle check passes, so within one session the last login
                // time is updated at most once per 180 seconds.
                trainingLogic.UpdateAccountLastLoginTime();
                BaseEntity<todo_todo, string> msgs = trainingLogic.GetNotification(System.DateTime.Now);
                return Json(msgs, JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                BaseEntity<string, string> baseEntity = new BaseEntity<string, string>();
                baseEntity.status = true;
                return Json(baseEntity, JsonRequestBehavior.AllowGet);
            }
            
        }
        /// <summary>
        /// 列表显示(手机APP用)
        /// </summary>
        public JsonResult ListViewapp(string data)
        {
            // Forwards the data string unchanged to ListView.
            return ListView(data);
        }
    }
}
