/*
 * Saves a mail configuration for the current user by parsing the JSON string, passing it to
 * MailLogic.AddMailConfig and returning its result as JSON; addapp forwards to add.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Core;

using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.UI.Controllers.rest
{
	/// <summary>
	/// 用户设置相关的接口
	/// </summary>
	public class userconfigController : baseController
	{
		#region 邮箱签名、密码管理

		public JsonResult addapp(string data)
		{
			return add(data);
		}

		public JsonResult add(string data)
		{
			dynamic model = JsonParser.FormatJson(data);
			MailLogic l = new MailLogic { user = this.GetCurrentUser() };

			dynamic m = l.AddMailConfig(model);
			// GET callers are allowed.
			return Json(m, JsonRequestBehavior.AllowGet);
		}

		#endregion
	}
}
