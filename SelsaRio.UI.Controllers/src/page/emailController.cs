/*
 * Serves the email page by rendering the index action's default view, passing no model.
 */
using System.Web;
using System.Web.Mvc;
using log4net;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    public class emailController : baseController
    {
        public ActionResult index()
        {
            return View();
        }
    }
}
