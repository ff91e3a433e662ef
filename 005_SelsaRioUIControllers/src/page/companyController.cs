using System.Web;
using System.Web.Mvc;
using SelsaRio.UI.Model.page;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using SelsaRio.Tools;
using log4net;
using SelsaRio.Model;
using SelsaRio.Tools.code;
using SelsaRio.UI.Model.SysManage;
namespace SelsaRio.UI.Controllers.page
{
    public class companyController : baseController
    {

        /// <summary>
        /// Returning View() without a name renders the view matching this action, under the company
        /// views folder.
        /// </summary>
        public ActionResult index()
        {
            return View();
        }
    }
}
