/*
 * Renders the profile page through the view matching this action, with no model passed.
 */
using SelsaRio.Logic;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    public class myController : baseController
    {
        /// <summary>
        /// 资料
        /// </summary>
        /// <returns></returns>
        public ActionResult profile()
        {
            return View();
        }
    }
}
