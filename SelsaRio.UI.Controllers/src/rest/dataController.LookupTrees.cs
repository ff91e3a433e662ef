/*
 * Serves lookup trees, folder trees and role-assignment data as JSON actions on the partial data
 * controller. Most actions follow one pattern: they build a BasicLogic whose user is the session's
 * current user, call one BasicLogic method and return its result as JSON with GET allowed. The
 * exceptions are these. The open variants build their own user object instead of calling
 * GetCurrentUser. The tags, dept and deptcompanymap actions memoise their trees in Session.
 * Several actions carry a one-hour output cache. The app variants call another action directly as
 * a method.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        public JsonResult meet_category()
        {
            // The user is set in the object initializer, so it is already in place when the Get
            // method on the next line runs.
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetMeetTreeForSystem();
            // MVC's Json refuses GET requests unless AllowGet is passed, so dropping it would make
            // GET calls to these actions throw InvalidOperationException.
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult filename_model()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetFileNameModel();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult cvstatus_item()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetCVStatusItem();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult custatus_item()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetCUStatusItem();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Duration is in seconds, so a cached response is served for up to an hour. While it is
        /// served, the action body, including GetCurrentUser and GetTitleTree, does not run.
        /// </summary>
        [OutputCache(Duration=3600)]
        public JsonResult title()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetTitleTree();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        [OutputCache(Duration = 3600)]
        public JsonResult industryopen()
        {
            // Uses a locally built user with UserID -99 and UserName admin rather than the session
            // user, so this action never calls GetCurrentUser.
            var user = new Entity.User();
            user.UserID = -99;
            user.UserName = "admin";
            BasicLogic logic = new BasicLogic() { user = user };
            var tree = logic.GetIndustryTree();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        [OutputCache(Duration = 3600)]
        public JsonResult functionapp()
        {
            // Because function is called as a plain method here, its own OutputCache attribute is
            // not applied. Caching for this route comes only from functionapp's attribute, so the
            // two routes keep separate one-hour entries.
            return this.function();
        }


        /// <summary>
        /// Calls GetFunctionTreeForSystem rather than GetFunctionTree and has no output cache, so
        /// every request reaches BasicLogic.
        /// </summary>
        public JsonResult functionappforbm()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetFunctionTreeForSystem();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        [OutputCache(Duration = 3600)]
        public JsonResult function()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetFunctionTree();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }

        [OutputCache(Duration = 3600)]
        public JsonResult functionopen()
        {
            var user = new Entity.User();
            user.UserID = -99;
            user.UserName = "admin";
            BasicLogic logic = new BasicLogic() { user = user };
            var tree = logic.GetFunctionTree();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult tags()
        {
            // The tree is memoised per session under a fixed key. The first call loads it through
            // GetTagTree and stores it. Later calls in the same session return the stored object
            // without touching BasicLogic until that key is removed.
            if (Session["Globalcustom_tags_folder"] != null)
            {
                var data = Session["Globalcustom_tags_folder"];
                return Json(data, JsonRequestBehavior.AllowGet);
            }
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetTagTree();
            // If GetTagTree returns null, null is stored and the null check above fails next time,
            // so the following call loads the tree again instead of serving a cached empty result.
            Session["Globalcustom_tags_folder"] = tree;
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Unlike tags, this variant has no session cache and uses the locally built -99 user, so
        /// every call runs GetTagTree.
        /// </summary>
        public JsonResult tagsopen()
        {
            var user = new Entity.User();
            user.UserID = -99;
            user.UserName = "admin";
            BasicLogic logic = new BasicLogic() { user = user };
            var tree = logic.GetTagTree();
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult dept()
        {
            // Same memoising pattern as tags, under its own session key, so the dept and tag trees
            // are cached and cleared independently.
            if (Session["Globalcustom_dept_folder"] != null)
            {
                var data = Session["Globalcustom_dept_folder"];
                return Json(data, JsonRequestBehavior.AllowGet);
            }
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptTree();
            Session["Globalcustom_dept_folder"] = tree;
            return Json(tree, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// id is a non-nullable int, so a request without a numeric id makes MVC throw
        /// ArgumentException before the body runs. The same holds for every int parameter below.
        /// </summary>
        public JsonResult deptcompany(int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptCompanyTree(id);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult deptproject(int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptProjectTree(id);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult documentmap(int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDocumentMapTree(id);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// The parameter is named logid, so the request must send logid rather than id for binding
        /// to succeed.
        /// </summary>
        public JsonResult documentmaplog(int logid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDocumentMapTreeHistory(logid);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult deptcompanymaplog(int logid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptCompanyMapTreeHistory(logid);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        /// <summary>
        /// Takes id, unlike the two log actions above, which take logid.
        /// </summary>
        public JsonResult documentmaplogitem(int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDocumentMapLogItem(id);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult deptcompanymaplogitem(int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptCompanyMapLogItem(id);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }
        public JsonResult deptresume(int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptResumeTree(id);
            return Json(tree, JsonRequestBehavior.AllowGet);

        }


        public JsonResult loadfuncframe(int roleid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.LoadFuncFrameTree(roleid);
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        
        public JsonResult assignfuncframe(string data)
        {
            // The raw data string is passed through JsonParser.FormatJson first. AssignFuncFrame
            // receives the formatted value, not the request string.
            var jsondata = JsonParser.FormatJson(data);
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var r = logic.AssignFuncFrame(jsondata);
            // With AllowGet set, this assignment can be triggered by a GET request as well as a
            // POST.
            return Json(r, JsonRequestBehavior.AllowGet);
        }
        public JsonResult assignotherright(string data)
        {
            var jsondata = JsonParser.FormatJson(data);
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var r = logic.AssignOtherRight(jsondata);
            return Json(r, JsonRequestBehavior.AllowGet);
        }
        public JsonResult getassignotherright(int id)
        {
            string json = "";
            var jsondata = JsonParser.FormatJson(json);
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            // Only the id parameter reaches BasicLogic in this action.
            var r = logic.GetAssignOtherRight(id);
            return Json(r, JsonRequestBehavior.AllowGet);
        }

        public JsonResult deptcompanymap(int id)
        {
            // The key includes the id, so each id gets its own session entry; for example, id 12
            // is stored under Globaldeptcompany12. Unlike deptcompany, which calls
            // GetDeptCompanyTree on every request, repeat calls here for the same id return the
            // stored tree.
            if (Session["Globaldeptcompany" + id.ToString()] != null) {
                var data = Session["Globaldeptcompany" + id.ToString()];
                return Json(data, JsonRequestBehavior.AllowGet);
            }
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetDeptCompanyTree(id);
            Session["Globaldeptcompany" + id.ToString()] = tree;
            return Json(tree, JsonRequestBehavior.AllowGet);

        }


        [OutputCache(Duration = 3600)]
        public JsonResult teamapp()
        {
            // As with functionapp, team's attribute is skipped on this direct call, and teamapp's
            // own one-hour cache applies instead.
            return this.team();
        }
        [OutputCache(Duration=3600)]
        public JsonResult team()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetTeamTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// roleid selects the role whose team tree is built for assignment. The three folder-assign
        /// actions below take roleid the same way and have no caching.
        /// </summary>
        public JsonResult teamassign(int roleid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetTeamTreeForAssign(roleid);
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        public JsonResult customerfolderassign(int roleid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetCustomerFolderAssign(roleid);
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        public JsonResult resumefolderassign(int roleid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetResumeFolderAssign(roleid);
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        public JsonResult listfolderassign(int roleid)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetListFolderAssign(roleid);
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Location Client only emits cache headers, so a browser reuses its own earlier response
        /// for an hour and the server keeps no copy.
        /// </summary>
        [OutputCache(Duration = 3600, Location = OutputCacheLocation.Client)]
        public JsonResult teamhaveright()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetTeamTreeHaveRight();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Calls the same GetTeamTree as team but has no output cache, so each request reaches
        /// BasicLogic.
        /// </summary>
        public JsonResult teamother()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetTeamTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Like the other folder actions after it, this one has neither output nor session caching,
        /// so every request builds its tree afresh.
        /// </summary>
        public JsonResult candidatefolder()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetCandidateFolderTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        public JsonResult listfolder()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetListFolderTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        public JsonResult zsfolder()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetZSFolderTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        
        public JsonResult actorfolder()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetActorFolderTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        public JsonResult customerfolder()
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var tree = logic.GetCustomerFolderTree();
            return Json(tree, JsonRequestBehavior.AllowGet);
        }
        
        
        /// <summary>
        /// Forwards type and name unchanged to autocomplete as a direct method call, so filters
        /// declared on autocomplete do not run for this route.
        /// </summary>
        public JsonResult autocompleteapp(string type, string name)
        {
            return this.autocomplete(type, name);
        }
    }
}
