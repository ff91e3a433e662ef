/*
 * Renders the mail index and center pages, returning ViewResult rather than ActionResult so
 * callers get the concrete view type.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Core;

using SelsaRio.Logic;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.UI.Controllers.page
{
    /// <summary>
    /// 单一的PAGE控制器，一般返回的是视图
    /// </summary>
    public class mailController : baseController
    {
        #region 基本功能
        /// <summary>
        /// 返回INDEX视图
        /// </summary>
        /// <returns></returns>
        public ViewResult index()
        {
			return View();
        }

		/// <summary>
		/// Center renders its same-named view with no model.
		/// </summary>
		public ViewResult center()
		{
			return View();
		}

		#endregion
	}
}
