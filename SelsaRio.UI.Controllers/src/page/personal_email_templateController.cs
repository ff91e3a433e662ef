/*
 * Serves one page, index, which returns its default view without a model.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    public class personal_email_templateController : baseController
    {
        public ActionResult index() {
            return View();
        }
    }

}
