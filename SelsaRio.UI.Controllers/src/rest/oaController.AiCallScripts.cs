/*
 * Each action takes the request parameters, builds a fresh logic object (TravelLogic,
 * InvoiceLogic, AICallLogic or GlobalAI) with user set from GetCurrentUser, calls one method on it
 * and returns that result through Json with GET allowed. Actions that take a string first parse it
 * with JsonParser.FormatJson into a dynamic object and pass it on unchanged, so the keys the
 * client sends must match what the logic layer reads. Actions that take an int or nothing skip
 * parsing. Nothing is shared between actions: each request builds its own logic instance. The two
 * ...app actions only forward their string to another action.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Logic.OA;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// OA管理的restapi
    /// </summary>
    public partial class oaController : baseController
    {
        /// <summary>
        /// 审批出差记录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult approvetravel(string data)
        {
            // The parsed dynamic goes straight to ApproveTravel; no fields are checked or renamed
            // here.
            dynamic jsonobj = JsonParser.FormatJson(data);
            // user is set in the initializer, before any logic method runs, so the call acts for
            // the caller of this request.
            TravelLogic travelogic = new TravelLogic()
            {
                user= this.GetCurrentUser()
            };
            // AllowGet is needed because MVC refuses to return JSON to a GET request without it.
            return Json(travelogic.ApproveTravel(jsonobj), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 审批发票申请记录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult approveinvoiceapp(string data)
        {
            // Forwards the same raw string, so approving an application and approving an invoice
            // share one code path and one result shape.
            return approveinvoice(data);
        }
        /// <summary>
        /// 审批发票开具
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult approveinvoice(string data)
        {
            dynamic jsonobj = JsonParser.FormatJson(data);
            InvoiceLogic invoicelogic = new InvoiceLogic()
            {
                user = this.GetCurrentUser()
            };
            return Json(invoicelogic.ApproveInvoice(jsonobj), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 创建AI观察任务
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult createJobTask(string data)
        {
            // Core.JsonParser is the same parser the other actions reach through the using
            // directive.
            dynamic conndata = Core.JsonParser.FormatJson(data);
            AICallLogic aicalllogic = new AICallLogic()
            {
                user = this.GetCurrentUser()
            };
            return Json(aicalllogic.createJobTask(conndata), JsonRequestBehavior.AllowGet);
        }

      

        //AI观察结果
        public JsonResult getAICallResult(int pid)
        {
            // pid comes from model binding as an int, so there is no JSON to parse before the
            // call.
            AICallLogic aicalllogic = new AICallLogic()
            {
                user = this.GetCurrentUser()
            };
           


            // The result is typed as object and serialized as it is, so its shape is set entirely
            // by getAICallResult.
            object c = aicalllogic.getAICallResult(pid);


            return Json(c, JsonRequestBehavior.AllowGet);
           

        }
        /// <summary>
        ///获取话术文件名列表
        /// </summary>
        /// <returns></returns>
        public JsonResult getscriptList()
        {
            AICallLogic aicalllogic = new AICallLogic()
            {
                user = this.GetCurrentUser()
            };



            // Takes no input; the only context passed is the current user on the logic object.
            object c = aicalllogic.getscriptList();


            return Json(c, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// 重设话术文件名列表
        /// </summary>
        /// <returns></returns>
        public JsonResult refreshscriptList()
        {
            AICallLogic aicalllogic = new AICallLogic()
            {
                user = this.GetCurrentUser()
            };



            // Same pattern as getscriptList, with a different AICallLogic method.
            object c = aicalllogic.refreshscriptList();


            return Json(c, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// AI简历和职位匹配
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult aicvandjobmatch(string data)
        {
            dynamic jsonobj = Core.JsonParser.FormatJson(data);
            // Matching goes through GlobalAI rather than AICallLogic, but it gets the current user
            // the same way.
            GlobalAI ai = new GlobalAI()
            {
                user = this.GetCurrentUser()
            };


            return Json(ai.AIServiceMatch(jsonobj), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 增加AI话术
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult addscript(string data)
        {
            dynamic jsonobj = Core.JsonParser.FormatJson(data);
            AICallLogic aicalllogic = new AICallLogic()
            {
                user = this.GetCurrentUser()
            };
            return Json(aicalllogic.addscript(jsonobj), JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 删除AI话术
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult deletescript(int id)
        {
            AICallLogic aicalllogic = new AICallLogic()
            {
                user = this.GetCurrentUser()
            };



            // The id is passed on unchecked; any handling of an unknown id happens inside
            // deletescript.
            object c = aicalllogic.deletescript(id);
            return Json(c, JsonRequestBehavior.AllowGet);
           
        }

        /// <summary>
        /// 删除发票
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult deleteinvoice(string data)
        {
            dynamic jsonobj = JsonParser.FormatJson(data);
            InvoiceLogic invoicelogic = new InvoiceLogic()
            {
                user = this.GetCurrentUser()
            };
            return Json(invoicelogic.DeleteInvoice(jsonobj), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 开具发票申请
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult makeinvoiceapp(string data)
        {
            // Hands the same raw string to makeinvoice, so requesting an invoice and issuing one
            // are handled by one action.
            return makeinvoice(data);
        }

    }
}
