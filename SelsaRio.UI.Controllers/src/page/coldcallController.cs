/*
 * Serves the cold-call page; index renders its default view with no model.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using System.Web.Mvc;
using System.Web.UI;

namespace SelsaRio.UI.Controllers.page
{
    public class coldcallController : baseController
    {
        public ActionResult index()
        {
            return View();
        }
    }
}
