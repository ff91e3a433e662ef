/*
 * Serves the KPI list and chart pages, and each action only renders its same-named view without a
 * model.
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
	public class kpiController : baseController
	{
		#region 基本功能
		public ActionResult index()
		{
			return View();
		}

		/// <summary>
		/// Renders the chart view without a model.
		/// </summary>
		public ActionResult chart()
		{
			return View();
		}
		#endregion
	}
}
