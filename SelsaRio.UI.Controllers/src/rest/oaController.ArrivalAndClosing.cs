/*
 * Exposes absence, HR-password, attendance arrival and closing, and travel-approval actions as
 * JSON endpoints on oaController. Each action takes one JSON string, parses it with
 * JsonParser.FormatJson into a dynamic object, and hands it to a new logic object whose user is
 * the current user. It then returns that object's result as JSON. Arrival and closing actions also
 * pass the caller's remote address, while the app-suffixed actions only forward to their plain
 * counterparts.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.Caching;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Logic.OA;
using SelsaRio.UI.Controllers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        public JsonResult addabsence(string data)
        {
            dynamic formdata = JsonParser.FormatJson(data);
            // A fresh logic object is built per request, and its user is set in the initializer
            // before Add runs, so Add always sees the caller.
            var row = new AbsenceLogic() { user = GetCurrentUser() }.Add(formdata);

            // With DenyGet, MVC throws if the request is a GET, so these actions answer only
            // non-GET requests such as POST.
            return Json(row, JsonRequestBehavior.DenyGet);
        }
        public JsonResult modifyhrpasswork(string data)
        {
            dynamic formdata = JsonParser.FormatJson(data);
            var row = new KeyConnectLogic() { user = GetCurrentUser() }.ModifyHRPassword(formdata);
            return Json(row, JsonRequestBehavior.DenyGet);
            
        }
        /// <summary>
        /// 考勤记录到达
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult addArrivalapp(string data)
        {
            // Forwarding unchanged lets both routes share parsing, address capture and response
            // shape.
            return addArrival(data);
        }

        /// <summary>
        /// 考勤记录到达
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult addArrival(string data)
        {
            // REMOTE_ADDR is the direct peer's address, so behind a proxy it is the proxy's
            // address.
            string negotationip = Request.ServerVariables.Get("REMOTE_ADDR");
           
            dynamic formdata = JsonParser.FormatJson(data);
            var row = new AttenceLogic() { user = GetCurrentUser() }.AddArrival(formdata,negotationip);

            return Json(row, JsonRequestBehavior.DenyGet);

        }
        /// <summary>
        /// Same path as addArrival, but it calls AddArrival1.
        /// </summary>
        public JsonResult addArrival1(string data)
        {
            string negotationip = Request.ServerVariables.Get("REMOTE_ADDR");
           
            dynamic formdata = JsonParser.FormatJson(data);
            var row = new AttenceLogic() { user = GetCurrentUser() }.AddArrival1(formdata,negotationip);

            return Json(row, JsonRequestBehavior.DenyGet);

        }
        /// <summary>
        /// 考勤记录离开
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult addClosingapp(string data)
        {
            return addClosing(data);
        }

        /// <summary>
        /// 考勤记录离开
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult addClosing(string data)
        {
            string negotationip = Request.ServerVariables.Get("REMOTE_ADDR");
           
            dynamic formdata = JsonParser.FormatJson(data);
            var row = new AttenceLogic() { user = GetCurrentUser() }.AddClosing(formdata,negotationip);

            return Json(row, JsonRequestBehavior.DenyGet);

        }
        /// <summary>
        /// Same path as addClosing, but it calls AddClosing1.
        /// </summary>
        public JsonResult addClosing1(string data)
        {
            string negotationip = Request.ServerVariables.Get("REMOTE_ADDR");
           
            dynamic formdata = JsonParser.FormatJson(data);
            var row = new AttenceLogic() { user = GetCurrentUser() }.AddClosing1(formdata,negotationip);

            return Json(row, JsonRequestBehavior.DenyGet);

        }
        /// <summary>
        /// Passes the raw string unchanged to approvetravel and returns its result.
        /// </summary>
        public JsonResult approvetravelapp(string data)
        {
            return approvetravel(data);
        }       

    }
}
