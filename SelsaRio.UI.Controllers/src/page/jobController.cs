/*
 * Serves one page action, index, which returns its default MVC view without passing a model.
 */
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class jobController : baseController
    {
        /// <summary>
        /// 我的简历
        /// </summary>
        /// <returns></returns>
        public ActionResult index()
        {
            return View();
        }
    }
}
