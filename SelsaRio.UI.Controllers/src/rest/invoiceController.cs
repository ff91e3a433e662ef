/*
 * Serves invoice listing, invoice details and invoice sending as JSON actions. Each action whose
 * name ends in "app" passes its arguments straight to the plain action of the same name, so both
 * forms behave identically. Every action builds a fresh InvoiceLogic bound to the current user,
 * hands it the request values and returns its result as JSON.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Logic.OA;
using log4net;
using Newtonsoft.Json;
using System.Web;
using System.Web.Mvc;

using SelsaRio.Entity.Basic;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// 请款
    /// </summary>
    public class invoiceController : baseController
    {
        /// <summary>
        /// 发票列表application/x-www-form-urlencoded
        /// </summary>
        /// <param name="query">参数</param>
        /// <returns>发票列表</returns>
        public JsonResult listapp(InvoiceQuery query)
        {
            // Delegating here means any change to list also changes listapp.
            return list(query);
        }

        /// <summary>
        /// 发票列表
        /// </summary>
        /// <param name="query">参数</param>
        /// <returns>发票列表</returns>
        public JsonResult list(InvoiceQuery query)
        {
            // A new logic instance is made per request and given the caller from GetCurrentUser,
            // so the results depend on who is signed in.
            InvoiceLogic logic = new InvoiceLogic { user = this.GetCurrentUser() };

            // The result is kept as object and serialized as-is, whatever shape the logic layer
            // returns.
            object obj = logic.GetInvoiceList(query);

            // AllowGet lets these results be fetched by GET as well as POST.
            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 发票详情application/x-www-form-urlencoded
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>发票详情</returns>
        public JsonResult detailsapp(int id)
        {
            // Shares the id binding and output of details.
            return details(id);
        }

        /// <summary>
        /// 发票详情
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>发票详情</returns>
        public JsonResult details(int id)
        {
            // As in list, the logic object carries the current user for the lookup of this id.
            InvoiceLogic logic = new InvoiceLogic { user = this.GetCurrentUser() };

            joborder_shortlist_detail_Invoice info = logic.GetInvoiceDetails(id);

            return Json(info, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 发送发票application/x-www-form-urlencoded
        /// </summary>
        /// <param name="data">发票信息</param>
        /// <param name="id">ID</param>
        /// <returns>是否发送成功</returns>
        public JsonResult sendinvoiceapp(string data, int id)
        {
            // Arguments are passed through in the same order, so sendinvoiceapp and sendinvoice
            // accept identical form fields.
            return sendinvoice(data,id);
        }

        /// <summary>
        /// 发送发票
        /// </summary>
        /// <param name="data">发票信息</param>
        /// <param name="id">ID</param>
        /// <returns>是否发送成功</returns>
        public JsonResult sendinvoice(string data, int id)
        {
            // The sending logic is bound to the current user in the same way as the read actions.
            InvoiceLogic logic = new InvoiceLogic { user = this.GetCurrentUser() };

            // The raw data string from the request is parsed here before it reaches the logic
            // layer; the parsed form is what Sendinvoice receives.
            var obj = JsonParser.FormatJson(data);

            // The target id travels separately from the parsed data, and whatever result comes
            // back is returned to the caller unchanged.
            var retVal = logic.Sendinvoice(obj, id);

            return Json(retVal, JsonRequestBehavior.AllowGet);
        }
    }
}
