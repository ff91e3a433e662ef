/*
 * Sends requests for the root index action to the static /index.html page through a browser
 * redirect.
 */
namespace SelsaRio.UI.Controllers.page
{
    using System.Web;
    using System.Web.Mvc;

    /// <summary>
    /// 默认控制器
    /// </summary>
    public class defaultController : baseController
    {
        /// <summary>
        /// 首页
        /// </summary>
        /// <returns>页面</returns>
        public ActionResult index()
        {
            return Redirect("/index.html");
        }
    }
}
