/*
 * Has one action that renders the view matching its name, passing no model or data.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class notificationcenterController : baseController
    {
        // GET: /notificationcenter/

        public ActionResult Index()
        {
            return View();
        }

    }
}
