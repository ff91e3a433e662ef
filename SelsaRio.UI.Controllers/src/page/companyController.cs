/*
 * Serves a single index action that renders the view named after the action, passing no model.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using log4net;
namespace SelsaRio.UI.Controllers.page
{
    public class companyController : baseController
    {

        public ActionResult index()
        {
            return View();
        }
    }
}
