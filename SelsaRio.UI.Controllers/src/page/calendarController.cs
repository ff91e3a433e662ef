/*
 * Renders the Index action's view by MVC naming convention, passing no model.
 */
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class calendarController : baseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
