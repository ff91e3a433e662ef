/*
 * Returns the view for the generic table page; the action takes no input and runs no logic.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    /// <summary>
    /// 通用表格界面
    /// </summary>
    public class tableController : baseController
    {
        public ActionResult index() {
            return View();
        }
    }
}
