/*
 * Exposes JSON endpoints for absence approval and return, AI call tokens, activation-code
 * assignment, and invoice operations. Most actions parse the `data` string with
 * JsonParser.FormatJson, create a logic object whose `user` is the current user, call one method
 * on it, and return its result as JSON. The actions ending in "app" pass straight to their
 * counterparts without the suffix, so both routes share one code path.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.Routing;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using SelsaRio.Logic;
using Newtonsoft.Json.Linq;
using SelsaRio.Logic.OA;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        /// <summary>
        /// Approves an absence by passing the parsed arguments to AbsenceLogic.Approve, with the
        /// current user set on the logic object before the call.
        /// </summary>
        public JsonResult approveabsence(string data)
        {
            var args = JsonParser.FormatJson(data);
            AbsenceLogic logic = new AbsenceLogic() { user = GetCurrentUser() };
            var result = logic.Approve(args);
            // AllowGet lets GET requests receive the JSON; without it, ASP.NET MVC rejects JSON
            // results for GET.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Gives a second route to backabsence with the same behavior.
        /// </summary>
        public JsonResult backabsenceapp(string data)
        {
            return backabsence(data);
        }

        public JsonResult backabsence(string data)
        {
            var args = JsonParser.FormatJson(data);
            AbsenceLogic logic = new AbsenceLogic() { user = GetCurrentUser() };
            // Back takes the same parsed arguments as Approve and runs with the current user on
            // the logic object.
            var result = logic.Back(args);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 获取AI外呼Token
        /// </summary>
        /// <returns></returns>
        public JsonResult getAICalltoken()
        {
            // Takes no request data, so the token request depends only on the current user.
            AICallLogic logic = new AICallLogic() { user = GetCurrentUser() };
            var result = logic.getAICalltoken();
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Gives a second route to invoiceassign.
        /// </summary>
        public JsonResult invoiceassignapp(string data)
        {
            return invoiceassign(data);
        }
        /// <summary>
        /// 分配激活码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult invoiceassign(string data)
        {
            var args = JsonParser.FormatJson(data);
            KeyConnectLogic logic = new KeyConnectLogic() { user = GetCurrentUser() };
            // Assignment goes through KeyConnectLogic, while cancellation in invoiceassigncancel
            // goes through InvoiceLogic.
            var result = logic.Assign(args);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult exekeykpimoney1()
        {
            InvoiceLogic logic = new InvoiceLogic() { user = GetCurrentUser() };
            // Takes no request data and returns a BaseEntity with string type arguments.
            BaseEntity<string, string> result = logic.ExeKeyKPIMoney1();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult crxencrypt(string data)
        {
            var args = JsonParser.FormatJson(data);
            InvoiceLogic logic = new InvoiceLogic() { user = GetCurrentUser() };
            var result = logic.CrxEncrypt(args);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        public JsonResult invoiceassigncancel(string data)
        {
            var args = JsonParser.FormatJson(data);
            InvoiceLogic logic = new InvoiceLogic() { user = GetCurrentUser() };
            var result = logic.AssignCancel(args);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Gives a second route to invoicegrant.
        /// </summary>
        public JsonResult invoicegrantapp(string data)
        {
            return invoicegrant(data);
        }

        public JsonResult invoicegrant(string data)
        {
            var args = JsonParser.FormatJson(data);
            InvoiceLogic logic = new InvoiceLogic() { user = GetCurrentUser() };
            var result = logic.Grant(args);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the request data to makekeyconnect unchanged.
        /// </summary>
        public JsonResult makekeyconnectapp(string data)
        {
            return makekeyconnect(data);
        }
        
    }
}
