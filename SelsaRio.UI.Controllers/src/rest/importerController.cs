/*
 * Exposes template download and Excel upload endpoints, each building a FileLogic bound to the
 * current user and returning its result; the app-suffixed actions forward unchanged.
 */
using System.Web;
using System.Web.Mvc;
using System.Dynamic;

using SelsaRio.Core;

using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.UI.Controllers.rest
{
	public class importerController : baseController
	{
		#region 数据导入

		public FileResult export_templateapp(string model)
		{
			return export_template(model);
		}

		public FileResult export_template(string model)
		{
			FileLogic l = new FileLogic { user = this.GetCurrentUser() };

			PageFileReturn r = l.GetExportTemplate(model);
			// The buffer, MIME type and download name all come from the logic layer's
			// PageFileReturn.
			return File(r.buffer, r.mime, r.filedownloadname);
		}
		#endregion

		#region 上传保存附件

		public JsonResult uploadapp(string data)
		{
			return upload(data);
		}

		/// <summary>
		/// 上传的content-type为multipart/form-data，否则不能上传
		/// </summary>
		public JsonResult upload(string data)
		{
			object r = new object();
			dynamic model = JsonParser.FormatJson(data);

			// With no uploaded files the response is an empty JSON object, though data is still
			// parsed.
			if (Request.Files.Count > 0)
			{
				FileLogic l = new FileLogic { user = this.GetCurrentUser() };
				r = l.UploadExcelData(Request.Files, model);
			}
			return Json(r, JsonRequestBehavior.AllowGet);
		}



		#endregion
	}
}
