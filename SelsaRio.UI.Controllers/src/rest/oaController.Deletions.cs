/*
 * Exposes controller actions that each take a JSON string or an id from the request, hand it to a
 * logic object and return that object's result as JSON. Every action builds a fresh logic instance
 * with the current user set, so state is not shared between calls. Actions ending in "app" call
 * their plain counterpart and return its result unchanged.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Logic.OA;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using SelsaRio.Entity.OA;
using System.Web.Security;
using Newtonsoft.Json;
using log4net;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        /// <summary>
        /// 批量删除源联系人
        /// </summary>
        public JsonResult massDeleteKeyconnect(string data)
        {
            // FormatJson yields a dynamic value, so the DeleteKeyConnect call below is bound at
            // runtime and a payload of the wrong shape only fails once that call runs.
            dynamic obj = JsonParser.FormatJson(data);
            // The user is assigned in the initializer before DeleteKeyConnect runs, so the logic
            // works with the caller's identity.
            var response = new KeyConnectLogic() { user = this.GetCurrentUser() }.DeleteKeyConnect(obj);
            // AllowGet is needed because MVC's Json result refuses GET requests by default.
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 删除源联系人
        /// </summary>
        public JsonResult deleteclientht(string data)
        {
            dynamic obj = JsonParser.FormatJson(data);
            var response = new KeyConnectLogic() { user = this.GetCurrentUser() }.DeleteClientHT(obj);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 源联系人
        /// </summary>
        public JsonResult getKeyConnectByIdapp(int id)
        {
            // The id is passed through unchanged, so both routes return identical responses.
            return getKeyConnectById(id);
        }
        /// <summary>
        /// 源联系人 
        /// </summary>
        public JsonResult getKeyConnectById(int id)
        {
            var server = new KeyConnectLogic() { user = this.GetCurrentUser() };
            var response = server.GetContactById(id);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 新闻
        /// </summary>

        public JsonResult addnewsapp(string data)
        {
            // The parsed data and the response are both produced by addnews.
            return addnews(data);
        }
        /// <summary>
        /// Request validation is off for this action, so data may contain markup that ASP.NET would
        /// otherwise reject.
        /// </summary>
        [ValidateInput(false)]
        public JsonResult addnews(string data)
        {
            var server = new NewsLogic() { user = this.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            var response = server.AddNews(obj);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 删除会议
        /// </summary>
        public JsonResult deletemeet(string data)
        {
            var server = new MeetLogic() { user = this.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            var response = server.DeleteMeet(obj);
            return Json(response, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取电话
        /// </summary>
        public JsonResult getphonenumber()
        {
            var server = new TravelLogic() { user = this.GetCurrentUser() };
            // Takes no request input; the result depends only on the current user given to
            // TravelLogic.
            BaseEntity<string, string> response = server.GetPhoneNumber();
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 删除出差
        /// </summary>
        public JsonResult deletetravcel(string data)
        {
            var server = new TravelLogic() { user = this.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            // Same parse-then-call pattern as the other delete actions, using TravelLogic.
            var response = server.Delete(obj);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 删除请休假
        /// </summary>
        public JsonResult deleteabsence(string data)
        {
            var server = new AbsenceLogic() { user = this.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            // AbsenceLogic receives the parsed object as it is; the controller does no checking of
            // its own.
            var response = server.Delete(obj);
            return Json(response, JsonRequestBehavior.AllowGet);
        }
    }
}
