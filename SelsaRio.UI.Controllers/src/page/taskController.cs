/*
 * Serves the task management list page by rendering the view named after the action, with no model
 * passed.
 */
namespace SelsaRio.UI.Controllers.page
{
    using System;
    using System.Web;
    using System.Web.Mvc;

    /// <summary>
    /// 任务管理
    /// </summary>
    public class taskController : baseController
    {
        /// <summary>
        /// 任务管理列表
        /// </summary>
        /// <returns>返回视图</returns>
        public ActionResult Index()
        {
            return this.View();
        }
    }
}
