/*
 * Serves two document pages, index and preview, each rendering the view named after its action
 * with no model, so no data is loaded here.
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
    public class documentController : baseController
    {
        #region 基本功能
        /// <summary>
        /// 返回INDEX视图
        /// </summary>
        /// <returns></returns>
        public ActionResult index()
        {
			return View();
        }

		/// <summary>
		/// 返回preview视图
		/// </summary>
		/// <returns></returns>
		public ActionResult preview()
		{
			// Preview follows the same no-model pattern as index.
			return View();
		}


		#endregion
	}
}
