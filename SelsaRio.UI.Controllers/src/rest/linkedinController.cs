/*
 * Serves a binding-status JSON reply behind the inherited login filter; isbindedapp forwards to
 * isbinded.
 */
using System.Web.Mvc;
using SelsaRio.Core;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;

namespace SelsaRio.UI.Controllers.rest
{
    public class linkedinController : baseController
    {

        public JsonResult isbindedapp()
        {
            return isbinded();
        }

        public JsonResult isbinded()
        {
            // The reply is constant and does not use the current user.
            return Json(new { app_result=true,result=new { course_id = 34,is_binded=true} }, JsonRequestBehavior.AllowGet);
        }


    }
}
