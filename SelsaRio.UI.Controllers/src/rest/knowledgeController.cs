/*
 * Exposes knowledge-base document operations as JSON actions. Each action builds a KnowledgeLogic
 * or CandidateLogic bound to the current user, parses any JSON string argument through
 * JsonParser.FormatJson, and returns the logic's result with GET allowed. The list action keeps
 * the DataView built for page 1 in session, keyed by a serialized copy of the query with its page
 * forced to 1, so later pages of the same query can reuse it. Actions ending in "app" forward
 * unchanged to their plain counterparts.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Data;
using log4net;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.rest
{
    public class knowledgeController : baseController
    {
        public JsonResult find_candidateapp(string uuidname)
        {
            return find_candidate(uuidname);
        }

        public JsonResult find_candidate(string uuidname)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            Conflict candidate = logic.GetCandidateByFileuuidname(uuidname);
            return Json(candidate, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addnoteapp(string data)
        {
            return addnote(data);
        }

        public JsonResult addnote(string data)
        {
            var tmp = JsonParser.FormatJson(data);
            KnowledgeLogic logic = new KnowledgeLogic() { user = GetCurrentUser() };
            var dz = logic.addNote(tmp);
            return Json(dz, JsonRequestBehavior.AllowGet);
        }

        public JsonResult modifyfilename(string data)
        {
            var tmp = JsonParser.FormatJson(data);
            KnowledgeLogic logic = new KnowledgeLogic() { user = GetCurrentUser() };
            var dz = logic.ModifyFileName(tmp);
            return Json(dz, JsonRequestBehavior.AllowGet);
        }

        public JsonResult listapp(DocumentQuery queryParam)
        {
            return list(queryParam);
        }

        public JsonResult list(DocumentQuery queryParam)
        {
            DataView dataview = null;
            string queryKey = QueryKey(queryParam);
            // A page above 1 takes the cached view only when it was built for the same query; the key is
            // this list's own (document/list keeps its view under "DocumentLogic").
            if (queryParam.page > 1 && Session["KnowledgeLogic"] != null
                && queryKey == (string)Session["KnowledgeLogicQuery"])
            {
                dataview = (DataView)Session["KnowledgeLogic"];
            }
            KnowledgeLogic logic = new KnowledgeLogic() { user = GetCurrentUser() };
            // GetDocumentList receives the view by ref, so on page 1 or a cache miss dataview
            // starts null and afterwards holds whatever the logic assigned to it.
            BaseList<document_document> list = logic.GetDocumentList(queryParam, ref dataview);
            // Only page 1 refreshes the cache, so a later page served without a matching cache is
            // not stored, and the next later page misses again.
            if (queryParam.page == 1)
            {
                Session["KnowledgeLogic"] = dataview;
                Session["KnowledgeLogicQuery"] = queryKey;
            }
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds the cache key by serializing the query with page set to 1 for the duration of the
        /// call, so every page of one filter yields the same key; for example, page 3 is serialized
        /// as page 1 and then set back to 3.
        /// </summary>
        internal static string QueryKey(DocumentQuery queryParam)
        {
            var page = queryParam.page;
            queryParam.page = 1;
            string key = new JavaScriptSerializer().Serialize(queryParam);
            queryParam.page = page;
            return key;
        }
        public JsonResult delete(string data)
        {
            var logic = new KnowledgeLogic() { user = GetCurrentUser() };
            var query = JsonParser.FormatJson(data);
            var list = logic.Delete(query);
            return Json(list, JsonRequestBehavior.AllowGet);
        }
        public JsonResult deletesc(string data)
        {
            var logic = new KnowledgeLogic() { user = GetCurrentUser() };
            var query = JsonParser.FormatJson(data);
            var list = logic.DeleteSC(query);
            return Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult setnocopyright(string data)
        {
            var logic = new KnowledgeLogic() { user = GetCurrentUser() };
            var query = JsonParser.FormatJson(data);
            var list = logic.SetNoCopyRight(query);
            return Json(list, JsonRequestBehavior.AllowGet);
        }
    }
}
