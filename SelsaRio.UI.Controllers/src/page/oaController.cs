/*
 * Serves six office pages; each action returns the view MVC finds by the action name, with no
 * model.
 */
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class oaController : baseController
    {
        /// <summary>
        /// Renaming an action changes the view file that MVC looks for.
        /// </summary>
        public ActionResult attence()
        {
            return View();
        }

        public ActionResult travel()
        {
            return View();
        }

        public ActionResult absence()
        {
            return View();
        }

        public ActionResult invoice()
        {
            return View();
        }

        public ActionResult keyconnect()
        {
            return View();
        }

        public ActionResult news()
        {
            return View();
        }
  
    }
}
