/*
 * Each of the three actions renders the view named after it and passes no model, so only the view
 * chosen differs.
 */
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class reportController : baseController
    {
        public ActionResult index()
        {
            return View();
        }
        public ActionResult index1()
        {
            return View();
        }
        public ActionResult index2()
        {
            return View();
        }
    }
}
