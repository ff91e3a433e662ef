/*
 * Serves three data-center pages (company, people and report); each action returns its default MVC
 * view with no model.
 */
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class dataCenterController : baseController
    {
        public ActionResult company()
        {
            return View();
        }

        public ActionResult people()
        {
            return View();
        }

        public ActionResult report()
        {
            return View();
        }
    }
}
