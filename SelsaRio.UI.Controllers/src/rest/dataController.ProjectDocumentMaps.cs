/*
 * Exposes JSON actions that pass department-project and document-map requests to BasicLogic under
 * the current user. Every action except styledocumentmap parses the raw data string into a dynamic
 * object and calls one BasicLogic method with a ref count. It then sets to null the session entry
 * whose key joins a fixed prefix to the count that method wrote back. The deptproject actions use
 * the "Globaldeptproject" prefix and the documentmap actions use "Globaldocumentmap".
 */
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.Entity.Common;
using log4net;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        /// <summary>
        /// Example: if ExpandedDeptProject leaves count at 0, the cleared key is
        /// "Globaldeptproject0"; if it writes 4, the key is "Globaldeptproject4".
        /// </summary>
        public JsonResult expandeddeptproject(string data)
        {
            #region
            int count = 0;
            // Because data_ is dynamic, its shape is checked only when BasicLogic reads its
            // members, so a missing member fails at run time.
            dynamic data_ = JsonParser.FormatJson(data);
            dynamic result;
            {
              // Each request builds its own BasicLogic carrying the caller's user, so no logic
              // state is shared between requests.
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.ExpandedDeptProject(data_, ref count);
              
            }
            // The key depends on the count the logic call wrote, so this must run after the call;
            // placed before it, it would always clear the "0" key.
            Session["Globaldeptproject" +count] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
        /// <summary>
        /// This action, expandeddocumentmap and modifydocumentmap build keys the same way, so equal
        /// counts clear the same session entry.
        /// </summary>
        public JsonResult highdocumentmap(string data)
        {
            #region
            int count = 0;
            dynamic data_ = JsonParser.FormatJson(data);
            dynamic result;
            {
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.HighDocumentMapTable(data_, ref count);
              
            }
            Session["Globaldocumentmap" +count] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
        /// <summary>
        /// Takes id and style as typed route or query values rather than JSON, and clears no
        /// session entry.
        /// </summary>
        public JsonResult styledocumentmap(int id,int style)
        {
            #region
            object result;
            {
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.StyleDocumentMapTable(id,style);
              
            }
            // AllowGet is needed because MVC refuses to return a JsonResult to a GET request
            // without it.
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
        public JsonResult expandeddocumentmap(string data)
        {
            #region
            int count = 0;
            dynamic data_ = JsonParser.FormatJson(data);
            dynamic result;
            {
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.ExpandedDocumentMap(data_, ref count);
              
            }
            Session["Globaldocumentmap" +count] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
        public JsonResult modifydeptproject(string data)
        {
            #region
            int count = 0;
            dynamic data_ = JsonParser.FormatJson(data);
            dynamic result;
            {
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.ModifyDeptProjectTable(data_, ref count);
              
            }
            Session["Globaldeptproject" +count] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
        public JsonResult modifydocumentmap(string data)
        {
            #region
            int count = 0;
            dynamic data_ = JsonParser.FormatJson(data);
            dynamic result;
            {
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.ModifyDocumentMapTable(data_, ref count);
              
            }
            Session["Globaldocumentmap" +count] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
        /// <summary>
        /// Same flow as modifydeptproject, clearing a "Globaldeptproject" key built from the
        /// returned count.
        /// </summary>
        public JsonResult associationdeptproject(string data)
        {
            #region
            int count = 0;
            dynamic data_ = JsonParser.FormatJson(data);
            dynamic result;
            {
              BasicLogic o_BasicLogic=new BasicLogic() {user = GetCurrentUser()};
              result = o_BasicLogic.AssociationDeptProjectTable(data_, ref count);
              
            }
            Session["Globaldeptproject" +count] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
            #endregion
        }
    }
}
