using System.Web;
using System.Web.Mvc;
using log4net;
using SelsaRio.Entity;
using SelsaRio.Entity.Excption;
using SelsaRio.Entity.Utils;
using SelsaRio.Logic;
using SelsaRio.Logic.Utils;
using SelsaRio.Core;
using SelsaRio.UI.Controllers.filters;

namespace SelsaRio.UI.Controllers.page
{
    public class emailController : baseController
    {
        /// <summary>
        /// Renders the view matched by the action name, with no model.
        /// </summary>
        public ActionResult index()
        {
            return View();
        }
    }
}
