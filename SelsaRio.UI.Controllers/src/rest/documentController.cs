/*
 * Exposes document, candidate, note, mapping and folder operations as JSON actions for an MVC
 * front end. Each action creates a new DocumentLogic or CandidateLogic for the current user and,
 * where a string "data" argument is taken, parses it with JsonParser.FormatJson into a dynamic
 * object. It passes that object on and returns the result through Json with GET allowed. Only the
 * list action keeps state across requests: two session keys hold the DataView built for page 1 and
 * the query key it was built for. That view can be reused only after page 1 of the same query has
 * been requested.
 */
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Entity.Query;
using System.Data;

namespace SelsaRio.UI.Controllers.rest
{
    public class documentController : baseController
    {
        #region find

        /// <summary>
        /// Returns the same result as find_candidate for the same uuidname.
        /// </summary>
        public JsonResult find_candidateapp(string uuidname)
        {
            return find_candidate( uuidname);
        }
        /// <summary>
        /// 根据文件uudiname 查询候选批次详细信息
        /// </summary>
        /// <returns></returns>
        public JsonResult find_candidate(string uuidname)
        {
            // A new logic object gets the current user on every request, so no logic state is
            // carried between calls.
            CandidateLogic logic = new CandidateLogic() { user = this.GetCurrentUser() };
            Conflict entity = logic.GetCandidateByFileuuidname(uuidname);
            // AllowGet is needed because MVC refuses to return a JsonResult to a GET request
            // unless this is set.
            return this.Json(entity, JsonRequestBehavior.AllowGet);
        }

        #endregion

        #region 增删改查
		/// <summary>
		/// Returns the same result as addnote for the same data.
		/// </summary>
		public JsonResult addnoteapp(string data)
        {
            return this.addnote(data);
        }
        
        public JsonResult addnote(string data)
        {
            // The dynamic result is checked only at run time, so a missing or misnamed field in
            // data shows up inside DocumentLogic, not here.
            dynamic source = SelsaRio.Core.JsonParser.FormatJson(data);
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            dynamic model = logic.addNote(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addmapping(string data)
        {
            dynamic source = SelsaRio.Core.JsonParser.FormatJson(data);
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            dynamic model = logic.AddMapping(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The id is bound from the request and passed straight to CandidateMappingList.
        /// </summary>
        public JsonResult candidatemappinglist(int id)
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            dynamic model = logic.CandidateMappingList(id);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult candidatemappingnoteadd(string data)
        {
            dynamic source = SelsaRio.Core.JsonParser.FormatJson(data);
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            dynamic model = logic.CandidateMappingNoteAdd(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult movedocumentfolder(string data)
        {
            dynamic source = SelsaRio.Core.JsonParser.FormatJson(data);
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            dynamic model = logic.MoveDocumentFolder(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Takes no input, so the result depends only on the current user given to the logic.
        /// </summary>
        public JsonResult notcopyright()
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            BaseEntity<string, string> entity = logic.NotCopyRight();
            return this.Json(entity, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The id and type values go to SubmitSP unchanged, with no checks here.
        /// </summary>
        public JsonResult submitsp(int id,string type) 
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            BaseEntity<string, string> entity = logic.SubmitSP(id, type);
            return this.Json(entity, JsonRequestBehavior.AllowGet);
        }

        public JsonResult modifyfilename(string data)
        {
            dynamic source = SelsaRio.Core.JsonParser.FormatJson(data);
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            dynamic model = logic.ModifyFileName(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the same result as list, including its session caching.
        /// </summary>
        public JsonResult listapp(DocumentQuery queryParam)
        {
            return this.list(queryParam);
        }

        /// <summary>
        /// The logic is created before the data is parsed here, unlike the other actions; the order
        /// makes no difference because parsing does not use the logic.
        /// </summary>
        public JsonResult changeliststatus(string data) {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            var source = SelsaRio.Core.JsonParser.FormatJson(data);
            return this.Json(logic.ChangeListStatus(source), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Traced: page 1 of query A stores the view it built with key A; page 2 of A then reuses
        /// it. Page 2 of query B passes null and stores nothing, so page 3 of B also rebuilds.
        /// </summary>
        public JsonResult list(DocumentQuery queryParam)
        {
            DataView dv = null;
            // The key comes from the static knowledgeController.QueryKey, so it is compared in the
            // same form it was stored in.
            string queryKey = knowledgeController.QueryKey(queryParam);
            // A cached view is reused only for pages after the first of the same query; page 1, another
            // query, or an empty session passes null so GetDocumentList can build a fresh result set.
            if (queryParam.page > 1 && Session["DocumentLogic"] != null
                && queryKey == (string)Session["DocumentLogicQuery"])
            {
                dv = (DataView)Session["DocumentLogic"];
            }


            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            // dv is passed by ref, so the view GetDocumentList leaves in it is what page 1 stores
            // below.
            BaseList<SelsaRio.Entity.Basic.document_document> list = logic.GetDocumentList(queryParam, ref dv);

            // Only page 1 stores the view in the session, with the query it was built for.
            if (queryParam.page == 1)
            {
                Session["DocumentLogic"] = dv;
                // The key is stored with the view so that a later page of another query is not
                // served from this view.
                Session["DocumentLogicQuery"] = queryKey;
            }
            return this.Json(list, JsonRequestBehavior.AllowGet);
        }

        public JsonResult delete(string data)
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            var source = SelsaRio.Core.JsonParser.FormatJson(data);
            // The parsed data is passed to Delete as is; any checks on what may be deleted happen
            // there.
            dynamic model = logic.Delete(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult listaddtoproject(string data)
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            var source = SelsaRio.Core.JsonParser.FormatJson(data);
            // ListAddToProject and ListAddToCustomer below take the same parsed data shape from
            // the caller.
            dynamic model = logic.ListAddToProject(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult listaddtocustomer(string data)
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            var source = SelsaRio.Core.JsonParser.FormatJson(data);
            dynamic model = logic.ListAddToCustomer(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult deletesc(string data)
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            var source = SelsaRio.Core.JsonParser.FormatJson(data);
            // DeleteSC is a separate operation from delete above, with its own logic method.
            dynamic model = logic.DeleteSC(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        public JsonResult setnocopyright(string data)
        {
            DocumentLogic logic = new DocumentLogic() { user = this.GetCurrentUser() };
            var source = SelsaRio.Core.JsonParser.FormatJson(data);
            // Returns whatever SetNoCopyRight returns, serialized as is.
            dynamic model = logic.SetNoCopyRight(source);
            return this.Json(model, JsonRequestBehavior.AllowGet);
        }

        #endregion

       
    }
}
