/*
 * Serves a single password page whose index action renders the matching view, with no model and no
 * password handling here.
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
	public class passwordController : baseController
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


		#endregion
	}
}
