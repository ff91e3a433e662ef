/*
 * Exposes job-order steps (client interviews, reference checks, shortlist details, CV remarks,
 * offers, invoices) as JSON actions. Each action builds a fresh JobOrderLogic, gives it the
 * current user before any call, parses the posted data string with JsonParser.FormatJson where one
 * is taken, and returns the logic's result as JSON. Actions ending in "app" either forward to
 * their plain twin or call a separate logic method, and batch actions pass 0 where a single
 * shortlist id would go.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {

        public JsonResult arrangeclientinterviewbatch(string data)
        {
            JobOrderLogic l = new JobOrderLogic();
            // The user is assigned before the logic call, and each request gets its own
            // JobOrderLogic, so no user carries over between requests.
            l.user = GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            // 0 fills the first argument, the slot referranceCheck fills with a shortlist id; the
            // batch input travels in the parsed object instead.
            dynamic r = l.ArrangeClientInterview(0, o);
            // Json(r) without JsonRequestBehavior.AllowGet makes MVC refuse GET requests to these
            // actions, so callers must post to them.
            return Json(r);
        }

        public JsonResult referranceCheckapp(string data, int shortlist)
        {
            return referranceCheck(data, shortlist);
        }
        public JsonResult referranceCheck(string data, int shortlist)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            // The shortlist id comes first here, unlike Offersign and Addinvoice, which take the
            // parsed object first.
            dynamic r = l.ReferranceCheck(shortlist, o);
            return Json(r);
        }

        public JsonResult shortlistdetailapp(int shortlist, int joborder)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            // Unlike the other app actions, this one does not forward to shortlistdetail but calls
            // a separate logic method with the same two ids.
            dynamic r = l.GetShortListDetailApp(shortlist, joborder);
            return Json(r);
        }

        public JsonResult shortlistdetail(int shortlist, int joborder)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic r = l.GetShortListDetail(shortlist, joborder);
            return Json(r);
        }
        public JsonResult getshortlistdetail(int pid, int rid)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic r = l.GetShortListDetailByPIDAndRID(pid, rid);
            return Json(r);
        }

        public JsonResult shortlistdetailmorefield(int shortlist, int joborder)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic r = l.GetShortListDetailMoreField(shortlist, joborder);
            return Json(r);
        }

        public JsonResult getcvsentremark(int pid, int rid)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic r = l.GetCVSentRemark(pid, rid);
            return Json(r);
        }

        public JsonResult offersignapp(string data, int shortlist)
        {
            return offersign(data, shortlist);
        }
        public JsonResult offersign(string data, int shortlist)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic r = l.Offersign(o, shortlist);
            return Json(r);
        }

        public JsonResult offersignbatch(string data)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            // Same logic call as offersign, but with 0 for the shortlist id, so everything else
            // comes from the parsed data.
            dynamic r = l.Offersign(o, 0);
            return Json(r);
        }
        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation, so markup-like text in data
        /// reaches the parser instead of being rejected; the forwarding action needs it too because
        /// validation applies to the action requested.
        /// </summary>
        [ValidateInput(false)]
        public JsonResult addinvoiceapp(string data, int shortlist)
        {
            return addinvoice(data, shortlist);
        }
        [ValidateInput(false)]
        public JsonResult addinvoice(string data, int shortlist)
        {
            JobOrderLogic l = new JobOrderLogic();
            l.user = GetCurrentUser();
            dynamic o = JsonParser.FormatJson(data);
            dynamic r = l.Addinvoice(o, shortlist);
            return Json(r);
        }

        public JsonResult onboardapp(string data, int shortlist)
        {
            return onboard(data, shortlist);
        }
    }
}
