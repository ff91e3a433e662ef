/*
 * Serves JSON endpoints for attendance, travel, invoice and absence records, each building a logic
 * object for the current user and returning its result with GET allowed. The list actions share a
 * paging cache: page 1 calls the logic with a null DataView and stores whatever view the ref
 * argument holds afterwards in Session under a per-kind key, and later pages pass that stored view
 * back in. The add actions parse the raw data string with JsonParser.FormatJson and hand the
 * dynamic object to the logic's add method. Each action with the app suffix forwards its argument
 * unchanged to the action of the same name without it.
 */
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Web.Security;


using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Entity.OA;

using System.Web.Script.Serialization;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        #region 考勤记录
        public JsonResult attencelistapp(AttenceQuery query)
        {
            return attencelist(query);
        }
        /// <summary>
        /// Paging works through Session["KQLogic"]: a request for page 1 ignores any cached view,
        /// and one for page 3 reuses the view that page 1 left behind. A page above 1 with nothing
        /// cached passes null, the same as a first request.
        /// </summary>
        public JsonResult attencelist(AttenceQuery query)
        {

            System.Data.DataView dv = null;
            if (query.page > 1 && Session["KQLogic"] != null)
            {

                dv = (System.Data.DataView)Session["KQLogic"];

            }

            SelsaRio.Logic.OA.AttenceLogic logic = new SelsaRio.Logic.OA.AttenceLogic { user = GetCurrentUser() };
            // dv goes by ref, so GetAttenceList can both read the cached view and replace it, and
            // the replacement is what gets stored below.
            object result = logic.GetAttenceList(query, ref dv);

            // Only page 1 writes the cache. Page 0 or a negative page neither reads nor writes it,
            // and later pages never refresh it, so their results rest on the view cached at page
            // 1.
            if (query.page == 1)
            {
                Session["KQLogic"] = dv;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Takes the same path as addattenceremark: the parsed JSON goes to AddAttenceRemark and
        /// its result is returned as is.
        /// </summary>
        public JsonResult attencesetting(string data)
        {
            dynamic item = JsonParser.FormatJson(data);

            SelsaRio.Logic.OA.AttenceLogic logic = new SelsaRio.Logic.OA.AttenceLogic { user = GetCurrentUser() };
            dynamic result = logic.AddAttenceRemark(item);
            return Json(result, JsonRequestBehavior.AllowGet);

        }
        public JsonResult addattenceremark(string data)
        {
            dynamic item = JsonParser.FormatJson(data);

            SelsaRio.Logic.OA.AttenceLogic logic = new SelsaRio.Logic.OA.AttenceLogic { user = GetCurrentUser() };
            dynamic result = logic.AddAttenceRemark(item);
            return Json(result, JsonRequestBehavior.AllowGet);

        }

        #endregion

        #region 出差

        public JsonResult travellistapp(TravelQuery query)
        {
            return travellist(query);
        }

        public JsonResult travellist(TravelQuery query)
        {

            System.Data.DataView dv = null;
            if (query.page > 1 && Session["TravelLogic"] != null)
            {
                dv = (System.Data.DataView)Session["TravelLogic"];

            }

            SelsaRio.Logic.OA.TravelLogic logic = new SelsaRio.Logic.OA.TravelLogic { user = GetCurrentUser() };
            object result = logic.GetList(query, ref dv);

            if (query.page == 1)
            {
                Session["TravelLogic"] = dv;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Shares the "TravelLogic" session key with travellist. Page 2 here can therefore be given
        /// a view cached by page 1 of travellist, and the reverse also holds.
        /// </summary>
        public JsonResult travellistmorefield(TravelQuery query)
        {

            System.Data.DataView dv = null;
            if (query.page > 1 && Session["TravelLogic"] != null)
            {
                dv = (System.Data.DataView)Session["TravelLogic"];

            }

            SelsaRio.Logic.OA.TravelLogic logic = new SelsaRio.Logic.OA.TravelLogic { user = GetCurrentUser() };
            object result = logic.GetListMoreField(query, ref dv);

            if (query.page == 1)
            {
                Session["TravelLogic"] = dv;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 发票
        public JsonResult invoicelistapp(InvoiceQuery query)
        {
            return invoicelist(query);
        }

        public JsonResult invoicelist(InvoiceQuery query)
        {

            System.Data.DataView dv = null;
            if (query.page > 1 && Session["InvoiceLogic"] != null)
            {
                dv = (System.Data.DataView)Session["InvoiceLogic"];

            }

            SelsaRio.Logic.OA.InvoiceLogic logic = new SelsaRio.Logic.OA.InvoiceLogic { user = GetCurrentUser() };
            object result = logic.GetList(query, ref dv);

            if (query.page == 1)
            {
                Session["InvoiceLogic"] = dv;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Needs no paging cache: the invoice id goes straight to GetOneDetails and its result is
        /// returned as JSON.
        /// </summary>
        public JsonResult getoneinvoicedetails(int id)
        {
            SelsaRio.Logic.OA.InvoiceLogic logic = new SelsaRio.Logic.OA.InvoiceLogic { user = GetCurrentUser() };
            object result = logic.GetOneDetails(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 请假记录
        public JsonResult absencelistapp(AbsenceQuery query)
        {
            return absencelist(query);
        }

        /// <summary>
        /// Absence lists cache their view under "LeaveLogic", not under a key named after absence,
        /// so any other reader of that key shares this cache.
        /// </summary>
        public JsonResult absencelist(AbsenceQuery query)
        {

            System.Data.DataView dv = null;
            if (query.page > 1 && Session["LeaveLogic"] != null)
            {

                dv = (System.Data.DataView)Session["LeaveLogic"];

            }

            SelsaRio.Logic.OA.AbsenceLogic logic = new SelsaRio.Logic.OA.AbsenceLogic { user = GetCurrentUser() };
            object result = logic.GetList(query, ref dv);

            if (query.page == 1)
            {
                Session["LeaveLogic"] = dv;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 差旅

        public JsonResult addtravelapp(string data)
        {
            return addtravel(data);
        }


        /// <summary>
        /// No validation happens here; whatever FormatJson yields for the string, including for an
        /// empty or malformed one, is passed to TravelLogic.Add.
        /// </summary>
        public JsonResult addtravel(string data)
        {
            dynamic item = JsonParser.FormatJson(data);

            SelsaRio.Logic.OA.TravelLogic logic = new SelsaRio.Logic.OA.TravelLogic { user = GetCurrentUser() };
            dynamic result = logic.Add(item);
            return Json(result, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Same flow as addtravel, but the parsed object goes to AddMoreField. Travel lists that
        /// include the extra fields come from travellistmorefield.
        /// </summary>
        public JsonResult addtravelmorefield(string data)
        {
            dynamic item = JsonParser.FormatJson(data);

            SelsaRio.Logic.OA.TravelLogic logic = new SelsaRio.Logic.OA.TravelLogic { user = GetCurrentUser() };
            dynamic result = logic.AddMoreField(item);
            return Json(result, JsonRequestBehavior.AllowGet);

        }


        #endregion


        #region 发票
        public JsonResult addinvoiceapp(string data)
        {
            return addinvoice(data);
        }

        /// <summary>
        /// Takes no input; the result depends only on the current user set on the logic object.
        /// </summary>
        public JsonResult getinvoicetip()
        {
            SelsaRio.Logic.OA.InvoiceLogic logic = new SelsaRio.Logic.OA.InvoiceLogic { user = GetCurrentUser() };
            object result = logic.getinvoicetip();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// The parsed invoice goes to KeyConnectLogic.Add, not InvoiceLogic, so an invoice is
        /// written through a different logic class from the one the invoice list and detail actions
        /// read from.
        /// </summary>
        public JsonResult addinvoice(string data)
        {
            dynamic item = JsonParser.FormatJson(data);

            SelsaRio.Logic.OA.KeyConnectLogic logic = new SelsaRio.Logic.OA.KeyConnectLogic { user = GetCurrentUser() };
            dynamic result = logic.Add(item);
            return Json(result, JsonRequestBehavior.AllowGet);

        }
        #endregion

        #region 请假申请
        /// <summary>
        /// Forwards the raw data string unchanged to addabsence, which handles the parsing.
        /// </summary>
        public JsonResult addabsenceapp(string data)
        {
            return addabsence(data);
        }
        #endregion
    }
}
