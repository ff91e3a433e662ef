/*
 * Serves email and message templates as JSON and passes message add and delete requests on to
 * MailLogic. Each action builds a new MailLogic, sets its user from GetCurrentUser, then makes one
 * logic call. candidate_email and candidate_interview serialize with JavaScriptSerializer, while
 * the others use Json with GET allowed.
 */
using System;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.Web.Security;
using SelsaRio.Entity.PageModels;
using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.Entity;


namespace SelsaRio.UI.Controllers.rest
{
    public class emailtemplateController : baseController
    {
        /// <summary>
        /// Delegates to candidate_email, so both actions return the same template response.
        /// </summary>
        public Object candidate_emailapp()
        {
            return candidate_email();
        }

        public Object candidate_email()
        {
            MailLogic mlogic = new MailLogic();
            // The user is assigned before the template call, as in every action here.
            mlogic.user = GetCurrentUser();
            PageEmailTemplete pet = mlogic.GetTemplate("candidate_email");

            // Raising MaxJsonLength to Int32.MaxValue lifts the serializer's default length cap,
            // so a large template serializes instead of throwing.
            return new ContentResult { Content = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Serialize(pet), ContentType = "application/json" };

        }

        public Object candidate_interview()
        {
            MailLogic mlogic = new MailLogic();
            mlogic.user = GetCurrentUser();
            PageEmailTemplete pet = mlogic.GetTemplate("candidate_interview");
            return new ContentResult { Content = new System.Web.Script.Serialization.JavaScriptSerializer { MaxJsonLength = Int32.MaxValue }.Serialize(pet), ContentType = "application/json" };

        }

        public JsonResult candidate_msg()
        {
            MailLogic mlogic = new MailLogic();
            mlogic.user = GetCurrentUser();
            PageEmailTemplete pet = mlogic.GetMsgTemplate();
            // AllowGet is needed because MVC refuses JSON responses to GET requests by default.
            return Json(pet, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addmsg(string data)
        {
            MailLogic mlogic = new MailLogic();
            mlogic.user = GetCurrentUser();
            // The raw data string is passed through JsonParser.FormatJson before ModifyMSG
            // receives it.
            var request = JsonParser.FormatJson(data);
            var jsonData = mlogic.ModifyMSG(request);
            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }

        public JsonResult delmsg(string data)
        {
            MailLogic mlogic = new MailLogic();
            mlogic.user = GetCurrentUser();
            var request = JsonParser.FormatJson(data);
            var jsonData = mlogic.DelMSG(request);
            return Json(jsonData, JsonRequestBehavior.AllowGet);
        }



    }
}
