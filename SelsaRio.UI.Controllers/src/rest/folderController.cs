/*
 * Serves a user's folder lists as JSON and records folder changes, keeping most list types cached
 * in the ASP.NET session between requests. Each request builds a fresh FolderLogic tied to the
 * current user and passes it either the user's ID plus a type string or the parsed request body.
 * On a cache miss, list loads the folders for a type and stores them under a session key for that
 * type. add and delete blank a fixed set of those keys before changing anything, while addto
 * blanks at most one key, picked by the body's external_type. The actions ending in "app" only
 * forward to their plain counterparts, so both routes behave the same.
 */
using System;
using System.Web;
using System.Web.Mvc;

using System.Web.Security;
using SelsaRio.Core;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using SelsaRio.Logic;
using SelsaRio.Entity;

namespace SelsaRio.UI.Controllers.rest
{
    public class folderController : baseController
    {
        /// <summary>
        /// Renders the view that matches this action's name, with no model.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Returns whatever list returns for the same type, session caching included.
        /// </summary>
        public object listapp(string type)
        {
            return list(type);
        }
        /// <summary>
        /// Loads the child folders under parentbm for the current user and type, bypassing the
        /// session cache, so every call goes to FolderLogic.
        /// </summary>
        public object listson(string type,string parentbm)
        {
            FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
            var result = folderLogic.GetSonFolderListByUserId(GetCurrentUser().UserID, type, parentbm);
            ContentResult r = new ContentResult();
            // Serialized by hand rather than through Json() so that MaxJsonLength can be raised to
            // Int32.MaxValue. Without this, large folder trees would fail once they pass the
            // serializer's default length limit.
            r.Content = new JavaScriptSerializer()
            {
                MaxJsonLength = Int32.MaxValue
            }.Serialize(result);
            // Setting the content type lets clients read the raw string as JSON, just as they
            // would a Json() reply.
            r.ContentType = "application/json";
            return r;
        }

        /// <summary>
        /// Declared as object, but every path returns a JsonResult or ContentResult, which MVC runs
        /// as an ordinary action result. Each known type follows the same pattern: return the
        /// session value if it is non-null, otherwise load it, store it and return it. A null
        /// result from FolderLogic is stored as null, so it is reloaded on the next call.
        /// </summary>
        public object list(string type)
        {
            if (type == "custom_candidate_folder")
            {
                // A hit skips FolderLogic entirely, so the reply shows the folders as they were
                // when cached until some action sets this key to null.
                if (Session["Globalcustom_candidate_folder"] != null)
                {
                    // AllowGet is needed because JsonResult otherwise rejects GET requests with an
                    // exception.
                    return Json(Session["Globalcustom_candidate_folder"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalcustom_candidate_folder"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "custom_list_folder")
            {
                // This type and actor_list_folder use the raised MaxJsonLength on both hit and
                // miss, so a large cached list is returned the same way as a freshly loaded one.
                if (Session["Globalcustom_list_folder"] != null)
                {
                    ContentResult r1 = new ContentResult();
                    r1.Content = new JavaScriptSerializer()
                    {
                        MaxJsonLength = Int32.MaxValue
                    }.Serialize(Session["Globalcustom_list_folder"]);
                    r1.ContentType = "application/json";
                    return r1;
                }
                FolderLogic folderLogic1 = new FolderLogic() { user = GetCurrentUser() };
                var result1 = folderLogic1.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalcustom_list_folder"] = result1;

                ContentResult r = new ContentResult();
                r.Content = new JavaScriptSerializer()
                {
                    MaxJsonLength = Int32.MaxValue
                }.Serialize(result1);
                r.ContentType = "application/json";
                return r;
            }
            if (type == "actor_list_folder")
            {
                // The session key here is the type string itself, with no Global prefix.
                if (Session["actor_list_folder"] != null)
                {
                    ContentResult r2 = new ContentResult();
                    r2.Content = new JavaScriptSerializer()
                    {
                        MaxJsonLength = Int32.MaxValue
                    }.Serialize(Session["actor_list_folder"]);
                    r2.ContentType = "application/json";
                    return r2;
                }
                FolderLogic folderLogic1 = new FolderLogic() { user = GetCurrentUser() };
                var result1 = folderLogic1.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["actor_list_folder"] = result1;

                ContentResult r = new ContentResult();
                r.Content = new JavaScriptSerializer()
                {
                    MaxJsonLength = Int32.MaxValue
                }.Serialize(result1);
                r.ContentType = "application/json";
                return r;
            }
            
            // Returned through Json(), so its size is bound by the default JsonResult serializer
            // limit, unlike the two hand-serialized types above.
            if (type == "custom_knowledge_folder")
            {
                if (Session["Globalcustom_knowledge_folder"] != null)
                {
                    return Json(Session["Globalcustom_knowledge_folder"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalcustom_knowledge_folder"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            // Example: type "candidate" first returns Session["Globalcandidate"] if it is set.
            // After addto with external_type "candidate" nulls that key, the next call reloads
            // from FolderLogic and caches the new result.
            if (type == "candidate")
            {
                if (Session["Globalcandidate"] != null)
                {
                    return Json(Session["Globalcandidate"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalcandidate"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "tasks")
            {
                // The "tasks" list is stored under "GlobalKeyToDo". Among the actions shown, add
                // and delete clear this key.
                if (Session["GlobalKeyToDo"] != null)
                {
                    return Json(Session["GlobalKeyToDo"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["GlobalKeyToDo"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "client")
            {
                if (Session["Globalclient"] != null)
                {
                    return Json(Session["Globalclient"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalclient"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "companymap")
            {
                if (Session["Globalcompanymap"] != null)
                {
                    return Json(Session["Globalcompanymap"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalcompanymap"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "project")
            {
                if (Session["Globalproject"] != null)
                {
                    return Json(Session["Globalproject"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalproject"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "pipeline")
            {
                if (Session["Globalpipeline"] != null)
                {
                    return Json(Session["Globalpipeline"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalpipeline"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "document")
            {
                if (Session["Globaldocument"] != null)
                {
                    return Json(Session["Globaldocument"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globaldocument"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "knowledge")
            {
                if (Session["Globalknowledge"] != null)
                {
                    return Json(Session["Globalknowledge"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globalknowledge"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            // Cached under Globaltag, one of the keys that add and delete set to null.
            if (type == "tag")
            {
                if (Session["Globaltag"] != null)
                {
                    return Json(Session["Globaltag"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globaltag"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            if (type == "dept")
            {
                if (Session["Globaldept"] != null)
                {
                    return Json(Session["Globaldept"], JsonRequestBehavior.AllowGet);
                }
                FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
                var result = folderLogic.GetFolderListByUserId(GetCurrentUser().UserID, type);
                Session["Globaldept"] = result;
                return Json(result, JsonRequestBehavior.AllowGet);
            }
            // Any type not matched above, including null or an unrecognized string, is loaded on
            // every call and never cached.
            FolderLogic folderLogic2 = new FolderLogic() { user = GetCurrentUser() };
            var result2 = folderLogic2.GetFolderListByUserId(GetCurrentUser().UserID, type);
            return Json(result2, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Forwards to addto unchanged.
        /// </summary>
        public JsonResult addtoapp(string data)
        {
            return addto(data);
        }
        public JsonResult addto(string data)
        {
            // The body arrives as a JSON string, and JsonParser.FormatJson turns it into a dynamic
            // object, so member names such as external_type are resolved only at run time.
            dynamic f = JsonParser.FormatJson(data);
            FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
            // The cache key is cleared only after folderLogic.addto returns. If that call throws,
            // the cached list for the type stays in place.
            var result = folderLogic.addto(f);
                // At most one key is cleared, chosen by external_type. Values not listed in this
                // chain leave every session cache untouched.
                if (f.external_type == "candidate") Session["Globalcandidate"] = null;
                else if (f.external_type == "client") Session["Globalclient"] = null;
                else if (f.external_type == "project") Session["Globalproject"] = null;
                else if (f.external_type == "pipeline") Session["Globalpipeline"] = null;
                else if (f.external_type == "custom_candidate_folder") Session["Globalcustom_candidate_folder"] = null;
                else if (f.external_type == "document") Session["Globaldocument"] = null;
                else if (f.external_type == "knowledge") Session["Globalknowledge"] = null;
                else if (f.external_type == "tag") Session["Globalcustom_tags_folder"] = null;
                else if (f.external_type == "dept") Session["Globalcustom_dept_folder"] = null;

            return Json(result, JsonRequestBehavior.AllowGet);
        }
         /// <summary>
         /// Forwards to add unchanged.
         /// </summary>
         public JsonResult addapp(string data)
        {
            return add(data);
        }
        public JsonResult add(string data)
        {
            // These keys are cleared before the body is parsed or the folder is created, so even a
            // failed add forces the next list call for these types to reload.
            Session["Globalcandidate"] = null;
            Session["Globalclient"] = null;
            Session["Globalcompanymap"] = null;
            Session["Globalproject"] = null;
            Session["Globaldocument"] = null;
            Session["Globalknowledge"] = null;
            Session["Globalcustom_tags_folder"] = null;
            Session["Globalcustom_dept_folder"] = null;
            Session["Globalpipeline"] = null;
            Session["Globaltag"] = null;
            Session["GlobalKeyToDo"] = null;
            Session["Globaldept"] = null;
            Session["Globalcustom_candidate_folder"] = null;
            Session["Globalcustom_list_folder"] = null;
            Session["Globalcustom_knowledge_folder"] = null;
            dynamic f = JsonParser.FormatJson(data);
            FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
            var result = folderLogic.add(f);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
         /// <summary>
         /// Forwards to delete unchanged.
         /// </summary>
         public JsonResult deleteapp(string data)
        {
            return delete(data);
         }
        /// <summary>
        /// Deletes a folder after clearing the category caches below.
        /// </summary>
        public JsonResult delete(string data)
        {
            // As in add, clearing runs first, so a parse error or a failed delete still makes
            // these types reload on their next list call.
            Session["Globalcandidate"] = null;
            Session["Globalclient"] = null;
            Session["Globalcompanymap"] = null;
            Session["Globalproject"] = null;
            Session["Globaldocument"] = null;
            Session["Globalknowledge"] = null;
            Session["Globalcustom_tags_folder"] = null;
            Session["Globalcustom_dept_folder"] = null;
            Session["Globalpipeline"] = null;
            Session["Globaltag"] = null;
            Session["GlobalKeyToDo"] = null;
            Session["Globaldept"] = null;
            Session["Globalcustom_candidate_folder"] = null;
            Session["Globalcustom_list_folder"] = null;
            Session["Globalcustom_knowledge_folder"] = null;

            FolderLogic folderLogic = new FolderLogic() { user = GetCurrentUser() };
            dynamic f = JsonParser.FormatJson(data);
            // The parsed object goes to FolderLogic.delete as it is; this action does no checking
            // of its fields and returns the logic's result as JSON.
            var result = folderLogic.delete(f);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
