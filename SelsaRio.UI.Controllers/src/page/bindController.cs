/*
 * Renders the oauth action's view by MVC naming convention, passing no model.
 */
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class bindController : baseController
    {
        public ActionResult oauth()
        {
            return View();
        }
    }
}
