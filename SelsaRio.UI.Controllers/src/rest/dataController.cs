/*
 * Exposes data-panel and note operations as JSON actions that pass request values to a new
 * DataPanel. Each action creates its own DataPanel, sets it to the current user, makes one call
 * and serializes the result, so no state is shared between requests. The save, modify and delete
 * actions first parse their data string with JsonParser.FormatJson and pass the parsed value on.
 */
using System.Web.Mvc;
using log4net;
using SelsaRio.Logic;
using SelsaRio.Entity;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Security.Cryptography;
using SelsaRio.Core;
using SelsaRio.UI.Model;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        /// <summary>
        /// Returns whatever InitDataPanel yields for the table name and id; the empty object placed
        /// in temp is always replaced before it is returned.
        /// </summary>
        public JsonResult initdatapanelnew(string tablename, int id)
        {
            object temp = new { };
            // The user is set at construction, so it is already on the instance when InitDataPanel
            // runs.
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            temp = dal.InitDataPanel(tablename, id);
            // AllowGet lets MVC return this JSON to GET requests, which it refuses by default.
            return Json(temp, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Same as the action above, but flag also goes unchanged to InitDataPanelForMoreField.
        /// </summary>
        public JsonResult initdatapanelformorefield(string tablename, int id, int flag)
        {
            object temp = new { };
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            temp = dal.InitDataPanelForMoreField(tablename, id, flag);
            return Json(temp, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// The raw string is parsed before the call, so SaveDataPanel receives the parsed value,
        /// not text.
        /// </summary>
        public JsonResult svaedatapanelnew(string data)
        {
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            dynamic j_data = JsonParser.FormatJson(data);
            dynamic j_result = dal.SaveDataPanel(j_data);
            return Json(j_result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult savedatapanelformorefield(string data)
        {
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            dynamic j_data = JsonParser.FormatJson(data);
            dynamic j_result = dal.SaveDataPanelForMoreField(j_data);
            return Json(j_result, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Follows the same parse, call and serialize steps as the save actions.
        /// </summary>
        public JsonResult modifynoteclass(string data)
        {
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            dynamic j_data = JsonParser.FormatJson(data);
            dynamic j_result = dal.ModifyNoteClass(j_data);
            return Json(j_result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult modifynoteitem(string data)
        {
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            dynamic j_data = JsonParser.FormatJson(data);
            dynamic j_result = dal.ModifyNoteItem(j_data);
            return Json(j_result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Deletion details are passed inside the parsed data, not as separate parameters.
        /// </summary>
        public JsonResult deletenoteclass(string data)
        {
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            dynamic j_data = JsonParser.FormatJson(data);
            dynamic j_result = dal.DeleteNoteClass(j_data);
            return Json(j_result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult deletenoteitem(string data)
        {
            DataPanel dal = new DataPanel { user = this.GetCurrentUser() };
            dynamic j_data = JsonParser.FormatJson(data);
            dynamic j_result = dal.DeleteNoteItem(j_data);
            return Json(j_result, JsonRequestBehavior.AllowGet);
        }
    }
}
