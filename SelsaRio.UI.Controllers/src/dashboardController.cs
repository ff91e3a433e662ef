using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Core;

using SelsaRio.Logic;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.UI.Controllers
{
	/// <summary>
	/// 单一的PAGE控制器，一般返回的是视图
	/// </summary>
	public class dashboardController : baseController
	{
		#region 基本功能
		/// <summary>
		/// 返回INDEX视图
		/// </summary>
		/// <returns></returns>
		public ActionResult Index()
		{
			// Renders the Index view with no model, so the page must fetch its own data.
			return View();
		}

		/// <summary>
		/// 返回News视图
		/// </summary>
		/// <returns></returns>
		public ActionResult News()
		{
			// News view, likewise rendered without a model.
			return View();
		}
		#endregion
	}
}
