/*
 * Serves the translation JSON file for the front end; every request gets the zh_CN file, resolved
 * to a disk path by Server.MapPath.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    /// <summary>
    /// 通用locales语言处理
    /// </summary>
    public class localesController : baseController
    {
        public FileResult GetLanguage()
        {
            return this.File(Server.MapPath("~/locales/zh_CN/translation.json"), "application/json");
        }
    }
}
