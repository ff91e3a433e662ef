/*
 * Returns change logs and phone lists as JSON for a record type and id, delegating to an
 * UpdateLogLogic bound to the current user.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Core;

using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.UI.Controllers.rest
{
	public class updatelogController : baseController
	{
		#region 变更日志

		public JsonResult listapp(string type, int? external_id)
		{
			return list(type, external_id);
		}

		/// <summary>
		/// 返回变更日志列表
		/// type=PrEmployee,external_id=1目标变更日志
		/// type=Sysuser,external_id=0为本人的相关变更日志
		/// </summary>
		/// <param name="type"></param>
		/// <param name="external_id"></param>
		/// <returns>变更日志列表</returns>
		public JsonResult list(string type, int? external_id)
		{
			UpdateLogLogic l = new UpdateLogLogic { user = this.GetCurrentUser() };

			// external_id must be sent, because reading Value on a null int? throws
			// InvalidOperationException; the third argument is fixed at 0.
			List<basicUpdateLog> ss = l.getChangeLogs(type, external_id.Value, 0);
			// AllowGet lets the list be fetched with a plain GET request.
			return Json(ss, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// 获取与电话调用相关的人员、电话，有owerid的暂时以这个用户为准
		/// </summary>
		/// <param name="type"></param>
		/// <param name="external_id"></param>
		/// <returns></returns>
		public JsonResult getphonelist(string type, int? external_id)
		{
			UpdateLogLogic l = new UpdateLogLogic { user = this.GetCurrentUser() };

			// Same precondition as list: a missing external_id throws before GetPhoneList runs.
			List<onephonelist> ss = l.GetPhoneList(type, external_id.Value);
			return Json(ss, JsonRequestBehavior.AllowGet);
		}

		#endregion
	}
}
