/*
 * Serves two user pages, index and preview, each returning the view MVC finds by its action name.
 */
using SelsaRio.Logic;
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.page
{
    public class userController : baseController
    {

        /// <summary>
        /// 个人信息
        /// </summary>
        /// <returns></returns>
        public ActionResult index()
        {
            return View();
        }

        public ActionResult preview()
        {
            return View();
        }
    }
}
