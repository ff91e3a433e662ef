 /*
  * Serves JSON endpoints for the dataController partial class. Each action builds a fresh
  * PhoneLogic or BasicLogic, sets its user (almost always from GetCurrentUser), calls one logic
  * method and serializes the return value. The add, delete and save actions first turn the raw
  * data string into an object with JsonParser.FormatJson and pass that object on. The cityopen,
  * industryapp and industry actions carry an hour-long output cache, and industryapp reuses
  * industry's body.
  */
 using SelsaRio.Entity;
using SelsaRio.Logic;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        public JsonResult downloadmobilelist1()
        {
            // AllowGet is passed on every action because MVC's Json result refuses GET requests by
            // default and throws InvalidOperationException without it.
            return Json(new PhoneLogic { user = GetCurrentUser() }.NewMoreLine(1) , JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Differs from downloadmobilelist1 only in the argument given to NewMoreLine: 3 here, 1
        /// there.
        /// </summary>
        public JsonResult downloadmobilelist2()
        {
            return Json(new PhoneLogic { user = GetCurrentUser() }.NewMoreLine(3), JsonRequestBehavior.AllowGet);
        }

        public JsonResult resetreportcvname()
        {
            return Json(new PhoneLogic { user = GetCurrentUser() }.ResetReportCVName(), JsonRequestBehavior.AllowGet);
        }

        public JsonResult execsearch()
        {
            return Json(new PhoneLogic { user = GetCurrentUser() }.EXECSearch(), JsonRequestBehavior.AllowGet);
        }

        public JsonResult gethwphone()
        {
            return Json(new PhoneLogic { user = GetCurrentUser() }.GetHWPhone(), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Duration is in seconds, so the response for this URL is reused for 3600 seconds, one
        /// hour, before the action runs again.
        /// </summary>
        [OutputCache(Duration = 3600)]
        public JsonResult cityopen()
        {
            // A locally built User with UserID -99 and UserName "admin" is used instead of the
            // session user, so the city tree does not depend on who calls.
            SelsaRio.Entity.User u = new SelsaRio.Entity.User();
            u.UserID = -99;
            u.UserName = "admin";
            List<Tree> list = new BasicLogic { user = u }.GetCityTree();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Duration = 3600)]
        public JsonResult industryapp()
        {
            // Calling industry() as a plain method skips the filter pipeline, so industry's own
            // OutputCache does not apply here; this action's attribute does the caching.
            return industry();
        }

        public JsonResult tzkpitype()
        {
            List<SelsaRio.KeyWinControl.ListItemClass> list = new BasicLogic { user = GetCurrentUser() }.GetTZKPIType();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addtzkpitype(string data)
        {
            // The raw JSON text in data is parsed here, and the parsed object, not the string, is
            // what AddTZKPIType receives.
            var obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var str = new BasicLogic { user = GetCurrentUser() }.AddTZKPIType(obj);
            return Json(str, JsonRequestBehavior.AllowGet);
        }

        public JsonResult deltzkpitype(string data)
        {
            var obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var str = new BasicLogic { user = GetCurrentUser() }.DelTZKPIType(obj);
            return Json(str, JsonRequestBehavior.AllowGet);
        }

        public JsonResult gettzkpitypeitemfields(String table_type)
        {
            List<Option> list = new List<Option> { };
            // The empty list built above is replaced at once by the result of
            // GetTZKPITypeItemFields for the given table_type.
            list = new BasicLogic { user = GetCurrentUser() }.GetTZKPITypeItemFields(table_type);
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// userid is a non-nullable int, so MVC model binding throws ArgumentException if the
        /// request omits it.
        /// </summary>
        public JsonResult getmanagementlevel(int userid)
        {
            var list = new BasicLogic { user = GetCurrentUser() }.GetManagementLevel(userid);
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getprojectts()
        {
            var list = new BasicLogic { user = GetCurrentUser() }.GetProjectTS();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult gettzkpitypeitem(int type)
        {
            var list = new BasicLogic { user = GetCurrentUser() }.GetTZKPITypeItem(type);
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getuserkpiitem(int userid)
        {
            var list = new BasicLogic { user = GetCurrentUser() }.GetUserKPIItem(userid);
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult savetzkpitypeitem(string data)
        {
            // The logic object is created before data is parsed; the same parse-then-call pattern
            // is repeated in savemanagementlevel and saveprojectts.
            var l = new BasicLogic { user = GetCurrentUser() };
            var obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var str = l.SaveTZKPITypeItem(obj);
            return Json(str, JsonRequestBehavior.AllowGet);
        }

        public JsonResult savemanagementlevel(string data)
        {
            var l = new BasicLogic { user = GetCurrentUser() };
            var obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var str = l.SaveManagementLevel(obj);
            return Json(str, JsonRequestBehavior.AllowGet);
        }

        public JsonResult saveprojectts(string data)
        {
            var l = new BasicLogic { user = GetCurrentUser() };
            var obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var str = l.SaveProjectTS(obj);
            return Json(str, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Uses GetIndustryTreeForSystem rather than GetIndustryTree and has no output cache, so
        /// each request rebuilds the tree.
        /// </summary>
        public JsonResult industryappforbm()
        {

            List<Tree> list = new BasicLogic { user = GetCurrentUser() }.GetIndustryTreeForSystem();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        [OutputCache(Duration = 3600)]
        public JsonResult industry()
        {

            // Runs for the current user, but the cached result is reused for later requests to
            // this URL for an hour.
            List<Tree> list = new BasicLogic { user = GetCurrentUser() }.GetIndustryTree();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult titleappforbm()
        {

            // Like the other ForSystem tree actions below, it is uncached and built per request
            // for the current user.
            List<Tree> list = new BasicLogic { user = GetCurrentUser() }.GetTitleTreeForSystem();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult languageforbm()
        {

            List<Tree> list = new BasicLogic { user = GetCurrentUser() }.GetLanguageTreeForSystem();
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult nationforbm()
        {

            List<Tree> list = new BasicLogic { user = GetCurrentUser() }.GetNationTreeForSystem();
            return Json(list, JsonRequestBehavior.AllowGet);
        }
    }
}
