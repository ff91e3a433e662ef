/*
 * Returns the views for the Excel import and candidate import pages; neither action takes input or
 * runs any logic before rendering.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    /// <summary>
    /// 导入excel控制器
    /// </summary>
    public class importController : baseController
    {
        public ActionResult excel() {
            return View();
        }
        public ActionResult candidate() {
            return View();
        }
    }
}
