/*
 * Serves the floating page by returning the Index view; it takes no input and does nothing else.
 */
using System;

using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    /// <summary>
    /// 浮动页面控制器
    /// </summary>
    public class floatingController : baseController
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
