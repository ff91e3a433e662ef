/*
 * Parses a JSON request string, sends it through MessageLogic as the current user, and returns the
 * result as JSON; sendapp only delegates to send.
 */
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public class messageController : baseController
    {
        public JsonResult sendapp(string data) {
            return send(data);
        }
        
        public JsonResult send(string data)
        {
            MessageLogic logic = new MessageLogic() {user = GetCurrentUser ()};

            dynamic dyn = JsonParser.FormatJson(data);

            dynamic ret = logic.SendMessage(dyn);

            // AllowGet lets this JSON answer GET requests, which MVC otherwise refuses.
            return Json(ret, JsonRequestBehavior.AllowGet);
        }
    }
}
