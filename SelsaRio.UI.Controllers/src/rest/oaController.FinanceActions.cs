/*
 * Exposes finance, travel and absence-approval operations as JSON endpoints. Each action parses
 * its single string argument into a dynamic object, builds a new logic object tied to the current
 * user, passes the parsed data to one logic method and returns that method's result as JSON.
 * Actions ending in "app" forward to the matching action with the same string, so both routes
 * share one code path.
 */
using System.Web.Mvc;
using System.Web.Script.Serialization;

using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        #region 财务活动

        /// <summary>
        /// 发单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult makeinvoice(string data)
        {
            // The parsed value is dynamic, so its fields are not checked here and any mismatch
            // with what the logic method reads appears only at runtime.
            dynamic postdata = JsonParser.FormatJson(data);
            // The user is set in the initializer, so it is already assigned when MakeInvoice runs;
            // a new logic object is built for every request, so no state carries over between
            // calls.
            Logic.OA.KeyConnectLogic logic = new Logic.OA.KeyConnectLogic() { user = GetCurrentUser() };

            // Because postdata is dynamic, this call is bound at runtime and type is dynamic too,
            // so the JSON shape depends only on what MakeInvoice returns.
            var type = logic.MakeInvoice(postdata);

            // AllowGet lets the action answer GET requests; without it MVC refuses to return JSON
            // to a GET.
            return Json(type, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 返单(原发单作废)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult backinvoiceapp(string data)
        {
            // Forwards unchanged, so any change to backinvoice also changes this route.
            return backinvoice(data);
        }

        /// <summary>
        /// 返单(原发单作废)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult backinvoice(string data)
        {
            dynamic postdata = JsonParser.FormatJson(data);
            // Unlike makeinvoice, which uses KeyConnectLogic, the return, refund, charge and
            // money-refund actions all go through InvoiceLogic.
            Logic.OA.InvoiceLogic logic = new Logic.OA.InvoiceLogic() { user = GetCurrentUser() };

            var type = logic.BackInvoice(postdata);

            return Json(type, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 退单(原发单产生负账即退单)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult refundinvoiceapp(string data)
        {
            // Forwards unchanged to refundinvoice.
            return refundinvoice(data);
        }
        /// <summary>
        /// 退单(原发单产生负账即退单)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult refundinvoice(string data)
        {
            dynamic postdata = JsonParser.FormatJson(data);
            Logic.OA.InvoiceLogic logic = new Logic.OA.InvoiceLogic() { user = GetCurrentUser() };

            var type = logic.RefundInvoice(postdata);

            return Json(type, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 扣费
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult chargeapp(string data)
        {
            // Forwards unchanged to charge.
            return charge(data);
        }

        /// <summary>
        /// 扣费
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult charge(string data)
        {
            dynamic postdata = JsonParser.FormatJson(data);
            Logic.OA.InvoiceLogic logic = new Logic.OA.InvoiceLogic() { user = GetCurrentUser() };

            var type = logic.Charge(postdata);

            return Json(type, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult refundmoneyapp(string data)
        {
            // Forwards unchanged to refundmoney.
            return refundmoney(data);
        }
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult refundmoney(string data)
        {
            dynamic postdata = JsonParser.FormatJson(data);
            Logic.OA.InvoiceLogic logic = new Logic.OA.InvoiceLogic() { user = GetCurrentUser() };

            var type = logic.Refundmoney(postdata);

            return Json(type, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 行程

        /// <summary>
        /// 行程返回
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult returntimetravelapp(string data)
        {
            // Forwards unchanged to returntimetravel.
            return returntimetravel(data);
        }
        /// <summary>
        /// 行程返回
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult returntimetravel(string data)
        {
            dynamic postdata = JsonParser.FormatJson(data);
            Logic.OA.TravelLogic logic = new Logic.OA.TravelLogic() { user = GetCurrentUser() };

            // Travel data goes to TravelLogic.ReturnRecord, following the same parse, call and
            // serialize steps as the finance actions.
            var type = logic.ReturnRecord(postdata);

            return Json(type, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 请假审批
        /// <summary>
        /// 同意或不同意缺勤
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult approveabsenceapp(string data)
        {
            // Forwards the raw string unchanged to approveabsence.
            return approveabsence(data);
        }
        #endregion
    }
}
