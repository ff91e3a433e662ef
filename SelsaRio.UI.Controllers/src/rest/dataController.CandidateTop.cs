/*
 * Two JSON endpoints each build a CandidateLogic bound to the current user, parse the request's
 * data string into a dynamic object, and return that logic's AddTop or CancelTop result as JSON.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.UI.Model;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(dataController));

        public JsonResult addtop(string data)
        {
            CandidateLogic logic = new CandidateLogic();
            logic.user = GetCurrentUser();

            dynamic obj = JsonParser.FormatJson(data);
            var result = logic.AddTop(obj);

            // AllowGet lets callers use GET here, because MVC's Json result otherwise rejects GET
            // requests.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult canceltop(string data)
        {
            CandidateLogic logic = new CandidateLogic();
            logic.user = GetCurrentUser();

            dynamic obj = JsonParser.FormatJson(data);
            var result = logic.CancelTop(obj);

            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
