/*
 * Exposes MVC actions that read and write company edit formats, system parameters, autocomplete
 * suggestions, email templates, the email signature and client error logs, each answering with
 * JSON. Most actions follow one shape: build a logic object bound to GetCurrentUser, parse the raw
 * data string with JsonParser.FormatJson, call one logic method and wrap its result. Actions
 * ending in app forward their arguments unchanged to the plain action, so both routes give the
 * same response. Each request creates its own logic objects, so nothing is shared between actions.
 */
using SelsaRio.Logic;
using SelsaRio.Core;
using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        /// <summary>
        /// The posted string is parsed into JSON before SetEditFormat sees it. AllowGet lets the
        /// result be returned to GET requests, which MVC's Json otherwise refuses by throwing.
        /// </summary>
        public JsonResult saveeditformat(string data)
        {
            var logic = new CompanyLogic() { user = GetCurrentUser() };
            var json = JsonParser.FormatJson(data);
            var result = logic.SetEditFormat(json);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult geteditformat()
        {
            var logic = new CompanyLogic() { user = GetCurrentUser() };
            var result = logic.GetEditFormat();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult setysysparams(string data)
        {
            // Writes go through CompanyMapLogic while getysysparams reads through CompanyLogic, so
            // a change to how these parameters are stored touches both classes.
            var logic = new CompanyMapLogic() { user = GetCurrentUser() };
            var json = JsonParser.FormatJson(data);
            var result = logic.SetySysParams(json);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult getparamslist()
        {
            var logic = new CompanyLogic() { user = GetCurrentUser() };
            var result = logic.GetParamsList();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Calls the same GetParamsList as getparamslist, so the two routes return the same list.
        /// </summary>
        public JsonResult getselfparamslist()
        {
            var logic = new CompanyLogic() { user = GetCurrentUser() };
            var result = logic.GetParamsList();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult setselfphoneline(string data)
        {
            var logic = new CompanyLogic() { user = GetCurrentUser() };
            var json = JsonParser.FormatJson(data);
            var result = logic.SetSelfPhoneLine(json);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// This read still takes parsed JSON, which is passed as-is to GetySysParams.
        /// </summary>
        public JsonResult getysysparams(string data)
        {
            var logic = new CompanyLogic() { user = GetCurrentUser() };
            var json = JsonParser.FormatJson(data);
            var result = logic.GetySysParams(json);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult getnotkpiuser(string year, string type)
        {
            var result = new object();

            var user_logic = new CandidateLogic() { user = GetCurrentUser() };
            var logic = new UserLogic() { user = GetCurrentUser() };
            // year and type reach GetNotKPISimilarUserName as the raw strings from the request,
            // with no parsing or range check here.
            result = logic.GetNotKPISimilarUserName(year, type);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult autocomplete(string type, string name)
        {
            var result = new object();
            var logic = new CandidateLogic() { user = GetCurrentUser() };
            // The type picks the lookup. tag, school, major and candiadate use the shared
            // CandidateLogic, anothername and company use a new CompanyLogic, and user and userall
            // both call GetSimilarUserName. Any other type leaves result as an empty object, which
            // serializes to {}.
            switch (type)
            {
                case "tag":
                    result = logic.GetSimilarTag(name);
                    break;
                case "anothername":
                    var company_logic = new CompanyLogic() { user = GetCurrentUser() };
                    result = company_logic.GetCompanyAnotherNames(name);
                    break;
                case "school":
                    result = logic.GetSimilarSchool(name);
                    break;
                case "major":
                    result = logic.GetSimilarMajor(name);
                    break;
                case "company":
                    var logic_2 = new CompanyLogic() { user = GetCurrentUser() };
                    result = logic_2.GetSimilarCompany(name);
                    break;
                case "user":
                    var logic_3 = new UserLogic() { user = GetCurrentUser() };
                    result = logic_3.GetSimilarUserName(name);
                    break;
                case "userall":
                    var logic_4 = new UserLogic() { user = GetCurrentUser() };
                    result = logic_4.GetSimilarUserName(name);
                    break;
                case "candiadate":
                    result = logic.GetSimilarCandidate(name);
                    break;
                default:
                    break;
            }
 
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        [ValidateInput(false)]
        public object emailtemplateapp(string id, string data)
        {
            return emailtemplate(id, data);
        }
        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation, so template bodies containing
        /// HTML reach the action instead of being rejected.
        /// </summary>
        [ValidateInput(false)]
        public object emailtemplate(string id, string data) {
            var result = new object();
            var logic = new MailLogic() { user = GetCurrentUser() };
            var json = new object();
            // When data is null or blank, json stays an empty object, and add, del and delmsg then
            // receive that object rather than parsed input.
            if (!string.IsNullOrWhiteSpace(data))
            {
                json = JsonParser.FormatJson(data);
            }
            switch (id)
            {
                // These stacked labels share one branch, and the id doubles as the template key.
                // For example, id "cv_sent" calls GetTemplate("cv_sent").
                case "candidate_email":
                case "candidate_interview":
                case "client_interview":
                case "cv_sent":
                case "floating":
                    result = logic.GetTemplate(id);
                    break;
                case "candidate_msg":
                    result = logic.GetMsgTemplate();
                    break;
                case "add":
                    result = logic.AddTemplate(json);
                    break;
                case "del":
                    result = logic.DelTemplate(json);
                    break;
                case "delmsg":
                    result = logic.DelMSGTemplate(json);
                    break;
                default:
                    break;
            }
            // Serializes by hand with MaxJsonLength set to Int32.MaxValue, because the default
            // JavaScriptSerializer limit used by Json throws on large output. The ContentResult
            // sends the text with an application/json content type.
            var use = new ContentResult();
            use.Content = new System.Web.Script.Serialization.JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue }.Serialize(result);
            use.ContentType = "application/json";
            return use;

        }
        [ValidateInput(false)]
        public JsonResult addcompanyinfo(string data)
        {
            // Parses data unconditionally before AddCompanyInfo. ValidateInput(false) lets markup
            // in the company info pass request validation.
            var json = JsonParser.FormatJson(data);

            var logic = new BasicLogic() { user = GetCurrentUser() };

            var result = logic.AddCompanyInfo(json);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult choosetemplateapp(int id, int candidate_id)
        {
            return choosetemplate(id, candidate_id);
        }
        public JsonResult choosetemplate(int id, int candidate_id)
        {
            var logic = new MailLogic() { user = GetCurrentUser() };

            var template = logic.GetEmailTemplate(id, candidate_id);
            return Json(template, JsonRequestBehavior.AllowGet);
        }

        public JsonResult userconfigapp()
        {
            return userconfig();
        }
        public JsonResult userconfig()
        {
            var logic = new MailLogic() { user = GetCurrentUser() };

            var result = logic.GetEmailSignature();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        [ValidateInput(false)]
        public JsonResult errorlogapp(string data)
        {
            return errorlog(data);
        }
        [ValidateInput(false)]
        public JsonResult errorlog(string data)
        {
            var result = new d<bool, string>(false, data);
            // The client-sent text is logged verbatim. ValidateInput(false) lets messages
            // containing angle brackets, such as stack traces, through.
            logger.Error(data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Forwards data unchanged to reorder, like the other app-suffixed actions.
        /// </summary>
        public JsonResult reorderapp(string data)
        {
            return reorder(data);
        }
    }
}
