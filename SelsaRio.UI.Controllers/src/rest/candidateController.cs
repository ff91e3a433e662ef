/*
 * Exposes candidate operations as HTTP actions that return JSON, plus one file download. Each
 * action builds a logic object bound to a user, hands it the request parameters and serializes
 * whatever it returns, with GET allowed. Most actions bind the user from GetCurrentUser(); the
 * "open" actions, addwx and addwx1 instead build a User with ID -99 and name "admin". String
 * payloads named data go through JsonParser.FormatJson into dynamic objects, except in check and
 * checkopen, which deserialize into Check. list, listmorefield and function_tree keep state in
 * Session between requests, so the order of calls within a session changes what later calls query.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.PageModels;
using SelsaRio.Entity.ConvertModels;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// Declares no fields, so per-user state between requests lives only in Session under string
    /// keys shared by several actions. The user comes from GetCurrentUser() on baseController or
    /// from a locally built User.
    /// </summary>
    public class candidateController : baseController
    {
        /// <summary>
        /// Forwards to list unchanged, so both routes read and write the same Session cache keys.
        /// </summary>
        public JsonResult listapp(QueryParams queryParam)
        {
            return this.list(queryParam);
        }

        /// <summary>
        /// Picks a query the same way as list, but runs each one as the locally built user and
        /// neither reads nor writes Session. The first four branches call GetDetailRight first and
        /// return a JSON null when it is false. The final branch calls GetQueryListOpen without
        /// that check.
        /// </summary>
        public JsonResult listselfopen(QueryParams queryParam)
        {
            // Every branch below either assigns result or returns early, so this empty object is
            // never serialized.
            object result = new object();

            // This User is given to every CandidateLogic in this action rather than
            // GetCurrentUser(), so the query does not depend on who is signed in.
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            // Conditions are tested top to bottom and the first match wins. A request with
            // paginate_by 9999 and type "contact" takes this branch even if it also carries
            // external_type "desktop".
            if (queryParam.paginate_by == 9999 && queryParam.type != null && queryParam.type == "contact")
            {
                // Nothing is loaded into dv here, so GetQueryListForContactOpen always receives
                // null, and whatever it writes back through ref is dropped when the branch ends.
                System.Data.DataView dv = null;

                CandidateLogic logic = new CandidateLogic() { user = tmpuser };
                // When the fixed user lacks the detail right, the caller gets a JSON null instead
                // of a list, and no query runs.
                if (!logic.GetDetailRight())
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }
                result = logic.GetQueryListForContactOpen(queryParam, ref dv);
            }
            else if (queryParam.paginate_by == 10000 && queryParam.company_id != null && queryParam.current != null && queryParam.current == "past")
            {
                // Matches list's second branch: paginate_by 10000, a company_id and current equal
                // to "past" route to the LSR query.
                CandidateLogic logic = new CandidateLogic() { user = tmpuser };
                if (!logic.GetDetailRight())
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }
                result = logic.GetQueryListForCustomerLSROpen(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop" && queryParam.guarantee != null && queryParam.guarantee == 1)
            {
                // Reached only when external_type is "desktop" and guarantee is 1.
                CandidateLogic logic = new CandidateLogic() { user = tmpuser };
                if (!logic.GetDetailRight())
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }
                // The same method serves this branch and the intendWork branch below, so the two
                // differ only in which flag chose them.
                result = logic.GetQueryListForDesktopOpen(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop" && queryParam.intendWork != null && queryParam.intendWork == 1)
            {
                // Checked only after the guarantee branch, so a request with both guarantee and
                // intendWork set to 1 never reaches here. Either way the same query runs.
                CandidateLogic logic = new CandidateLogic() { user = tmpuser };
                if (!logic.GetDetailRight())
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }
                result = logic.GetQueryListForDesktopOpen(queryParam);
            }
            else
            {
                // These locals exist only to satisfy the ref parameters of GetQueryListOpen. Their
                // values after the call, including change, are not used or stored.
                System.Data.DataView dv = null;
                string strSql = "";
                string strCVColdCallCount = "0";
                string strCVContactCount = "0";
                bool change = false;
                CandidateLogic logic = new CandidateLogic() { user = tmpuser };
                result = logic.GetQueryListOpen(queryParam, ref dv, ref strSql, ref strCVColdCallCount, ref strCVContactCount, ref change);
            }


            // AllowGet lets the JSON be returned to GET requests, which MVC's Json helper
            // otherwise rejects.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Looks up by the single integer id and returns whatever GetAIIDList produces for the
        /// signed-in user.
        /// </summary>
        public JsonResult aiidlist(int id)
        {
            object result = new object();

            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            result = logic.GetAIIDList(id);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// idlist is passed through as the raw string; any splitting or parsing happens inside
        /// GetQueryListForCRX.
        /// </summary>
        public JsonResult listforcrx(string idlist)
        {

            object result = new object();

            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            result = logic.GetQueryListForCRX(idlist);

            return Json(result, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// Parses the data string into a dynamic object and passes it to the AI search query for
        /// the signed-in user.
        /// </summary>
        public JsonResult listsearchbyai(string data)
        {
            object result = new object();

            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            // Because queryParam is dynamic, the call below binds at run time, so a payload shape
            // that matches no overload fails with a runtime binder error rather than at compile
            // time.
            dynamic queryParam = JsonParser.FormatJson(data);
            result = logic.GetQueryListByAISearch(queryParam);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Picks one of five queries from the request fields, testing them in order. Two branches
        /// reuse the previous results and SQL kept in Session. The contact branch caches its view
        /// under "CandidateLogic". The final branch also caches the SQL text and a count string per
        /// byfilter value, so later pages can continue from the stored state instead of starting
        /// again.
        /// </summary>
        public JsonResult list(QueryParams queryParam)
        {
            object result = new object();
            // The contact list is chosen only when paginate_by is exactly 9999 and type is
            // "contact"; any other paginate_by falls through to the later tests.
            if (queryParam.paginate_by == 9999 && queryParam.type != null && queryParam.type == "contact")
            {
                System.Data.DataView dv = null;
                // Page 1 always passes a null view so the logic builds it fresh. Later pages reuse
                // the cached view. On page 2 with an expired session, dv stays null, and the cache
                // is not rewritten because only page 1 writes it below.
                if (queryParam.page > 1 && Session["CandidateLogic"] != null)
                {
                    // The "CandidateLogic" key is shared with the final branch and with
                    // listmorefield, so the view read here is whichever of those wrote last.
                    dv = (System.Data.DataView)Session["CandidateLogic"];
                }

                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                result = logic.GetQueryListForContact(queryParam, ref dv);

                // Only page 1 refreshes the cache. For example, page 1 stores view A, and pages 2
                // and 3 then read A back without replacing it.
                if (queryParam.page == 1)
                {
                    Session["CandidateLogic"] = dv;
                }
            }
            else if (queryParam.paginate_by == 10000 && queryParam.company_id != null && queryParam.current != null && queryParam.current == "past")
            {
                // Runs without any Session state, so each page request is answered independently.
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                result = logic.GetQueryListForCustomerLSR(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop" && queryParam.guarantee != null && queryParam.guarantee == 1)
            {
                // Desktop requests with guarantee 1 take this query and skip all Session caching.
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                result = logic.GetQueryListForDesktop(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop" && queryParam.intendWork != null && queryParam.intendWork == 1)
            {
                // Runs the same desktop query as the branch above; it is reached only when
                // guarantee is not 1 and intendWork is 1.
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                result = logic.GetQueryListForDesktop(queryParam);
            }
            else
            {
                // This is the general search branch. It starts from the cached view and SQL when
                // they exist, lets GetQueryList update them and the per-filter counts through ref,
                // then writes the results back to Session for the next request.
                System.Data.DataView dv = null;
                string strSql = "";
                // Because of the "or", a page 1 request still loads the cached view and SQL if any
                // search in this session has saved SQL before. So page 1 here does not always
                // start from an empty state.
                if (queryParam.page > 1 || Session["CandidateLogicSql"]!=null)
                {
                    if (Session["CandidateLogic"] != null)
                    {
                        dv = (System.Data.DataView)Session["CandidateLogic"];
                    }
                    if (Session["CandidateLogicSql"] != null)
                    {
                        strSql = Session["CandidateLogicSql"].ToString();
                    }
                }
                // Both counts default to "0"; at most one of them is seeded from Session below,
                // depending on byfilter.
                string strCVColdCallCount = "0";
                string strCVContactCount = "0";
                
                // A byfilter of 0 skips seeding. -8886 fills the cold-call count, while -8887,
                // -8888 and -8889 each fill strCVContactCount from their own key. Any other
                // non-zero value leaves both at "0".
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886 && Session["strCVColdCallCount"] != null)
                    {
                        strCVColdCallCount = Session["strCVColdCallCount"].ToString();
                    }
                    else if (queryParam.byfilter == -8887 && Session["strCVContactCount"] != null)
                    {
                        strCVContactCount = Session["strCVContactCount"].ToString();
                    }
                    else if (queryParam.byfilter == -8888 && Session["strCV8888"] != null)
                    {
                        strCVContactCount = Session["strCV8888"].ToString();
                    }
                    else if (queryParam.byfilter == -8889 && Session["strCV8889"] != null)
                    {
                        strCVContactCount = Session["strCV8889"].ToString();
                    }
                }

                string strAllRowCount = "0";
                if (queryParam.byfilter == -8889 && Session["strAllRowCount"] != null)
                {
                    strAllRowCount = Session["strAllRowCount"].ToString();
                }

                // change is an output of GetQueryList; when it comes back true, the cache is
                // rewritten even on pages after the first.
                bool change = false;
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // The view, SQL and counts go in by ref and may be replaced. The values written
                // back here are the ones saved to Session below.
                result = logic.GetQueryList(queryParam, ref dv, ref strSql, ref strCVColdCallCount, ref strCVContactCount, ref change);
                // A non-empty folder_id clears the "Globalcandidate" entry after the query has
                // run; null and "" both leave it alone.
                if (queryParam.folder_id != null && queryParam.folder_id != "")
                {
                    Session["Globalcandidate"] = null;
                }
                // Only a non-empty keyword is remembered, so a search with no keyword keeps the
                // previously stored "SearchKeyWord" value.
                if (queryParam.keyword != null && queryParam.keyword != "")
                {
                    Session["SearchKeyWord"] = queryParam.keyword;
                }

                // The cache is written on page 1 or when the logic reports a change. If dv came
                // back null, storing null makes the next request's null checks fail, and it passes
                // a null view.
                if (queryParam.page == 1 || change)
                {
                    Session["CandidateLogic"] = dv;
                }

                // Empty SQL is never stored, so once any SQL is saved it stays. The read at the
                // top of this branch then keeps loading it, even on page 1.
                if (strSql != "")
                {
                    Session["CandidateLogicSql"] = strSql;
                }

                // The write-back mirrors the read above. -8886 saves the cold-call count. -8887,
                // -8888 and -8889 all save strCVContactCount, each under its own key, so each
                // filter keeps a separate stored count.
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886)
                    {
                        Session["strCVColdCallCount"] = strCVColdCallCount;
                    }
                    else if (queryParam.byfilter == -8887)
                    {
                        Session["strCVContactCount"] = strCVContactCount;
                    }
                    else if (queryParam.byfilter == -8888)
                    {
                        Session["strCV8888"] = strCVContactCount;
                    }
                    else if (queryParam.byfilter == -8889)
                    {
                        Session["strCV8889"] = strCVContactCount;
                    }
                }

                if (queryParam.byfilter == -8889)
                {
                    Session["strAllRowCount"] = strAllRowCount;
                }
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Parses the payload and calls ModifyMoreFieldOpen as the locally built user; no right
        /// check is made in this action.
        /// </summary>
        public JsonResult addmorefieldopen(string data)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifyMoreFieldOpen(queryParam);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Follows the same branch order and Session protocol as list, but with
        /// QueryParamsMoreField and the MoreField query variants. It uses the same Session keys, so
        /// alternating between list and listmorefield makes each reuse the other's cached view, SQL
        /// and counts. Unlike list, it does not store "SearchKeyWord".
        /// </summary>
        public JsonResult listmorefield(QueryParamsMoreField queryParam)
        {
            object result = new object();
            if (queryParam.paginate_by == 9999 && queryParam.type != null && queryParam.type == "contact")
            {
                System.Data.DataView dv = null;
                // As in list, only pages after the first reuse the view cached under
                // "CandidateLogic".
                if (queryParam.page > 1 && Session["CandidateLogic"] != null)
                {
                    dv = (System.Data.DataView)Session["CandidateLogic"];
                }

                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // The view goes in by ref, so on page 1 the view built here becomes the cached one
                // for the following pages.
                result = logic.GetQueryListForContactMoreField(queryParam, ref dv);

                if (queryParam.page == 1)
                {
                    Session["CandidateLogic"] = dv;
                }
            }
            else if (queryParam.paginate_by == 10000 && queryParam.company_id != null && queryParam.current != null && queryParam.current == "past")
            {
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // Same routing as list's second branch, with the MoreField variant of the LSR
                // query and no Session use.
                result = logic.GetQueryListForCustomerLSRMoreField(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop" && queryParam.guarantee != null && queryParam.guarantee == 1)
            {
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // guarantee 1 on a desktop request is tested before intendWork, as in list.
                result = logic.GetQueryListForDesktopMoreField(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop" && queryParam.intendWork != null && queryParam.intendWork == 1)
            {
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // Reached only when guarantee is not 1; it runs the same desktop MoreField query.
                result = logic.GetQueryListForDesktopMoreField(queryParam);
            }
            else
            {
                System.Data.DataView dv = null;
                string strSql = "";
                // Page 1 also loads the cached view and SQL whenever SQL has been stored earlier
                // in this session, exactly as in list.
                if (queryParam.page > 1 || Session["CandidateLogicSql"] != null)
                {
                    if (Session["CandidateLogic"] != null)
                    {
                        dv = (System.Data.DataView)Session["CandidateLogic"];
                    }
                    if (Session["CandidateLogicSql"] != null)
                    {
                        strSql = Session["CandidateLogicSql"].ToString();
                    }
                }
                string strCVColdCallCount="0";
                string strCVContactCount = "0";

                // Seeds at most one count from Session by byfilter, using the same keys and values
                // as list.
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886 && Session["strCVColdCallCount"] != null)
                    {
                        strCVColdCallCount = Session["strCVColdCallCount"].ToString();
                    }
                    else if (queryParam.byfilter == -8887 && Session["strCVContactCount"] != null)
                    {
                        strCVContactCount = Session["strCVContactCount"].ToString();
                    }
                    else if (queryParam.byfilter == -8888 && Session["strCV8888"] != null)
                    {
                        strCVContactCount = Session["strCV8888"].ToString();
                    }
                    else if (queryParam.byfilter == -8889 && Session["strCV8889"] != null)
                    {
                        strCVContactCount = Session["strCV8889"].ToString();
                    }
                }

                string strAllRowCount = "0";
                if (queryParam.byfilter == -8889 && Session["strAllRowCount"] != null)
                {
                    strAllRowCount = Session["strAllRowCount"].ToString();
                }

                bool change = false;
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // The view, SQL and counts may be replaced through ref; the values returned are
                // the ones persisted below.
                result = logic.GetQueryListMoreField(queryParam, ref dv, ref strSql, ref strCVColdCallCount, ref strCVContactCount, ref change);
                if (queryParam.folder_id != null && queryParam.folder_id != "")
                {
                    Session["Globalcandidate"] = null;
                }
                // Rewrites the shared view cache on page 1 or when the logic sets change.
                if (queryParam.page == 1 || change)
                {
                    Session["CandidateLogic"] = dv;
                }

                // Only non-empty SQL replaces the stored text.
                if (strSql != "")
                {
                    Session["CandidateLogicSql"] = strSql;
                }

                // Stores the count under the key chosen by byfilter; -8888 and -8889 save
                // strCVContactCount under their own keys.
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886)
                    {
                        Session["strCVColdCallCount"] = strCVColdCallCount;
                    }
                    else if (queryParam.byfilter == -8887)
                    {
                        Session["strCVContactCount"] = strCVContactCount;
                    }
                    else if (queryParam.byfilter == -8888)
                    {
                        Session["strCV8888"] = strCVContactCount;
                    }
                    else if (queryParam.byfilter == -8889)
                    {
                        Session["strCV8889"] = strCVContactCount;
                    }
                }

                if (queryParam.byfilter == -8889)
                {
                    Session["strAllRowCount"] = strAllRowCount;
                }
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to exportlist with the same query.
        /// </summary>
        public FileResult exportlistapp(QueryParams query)
        {
            return this.exportlist(query);
        }

        /// <summary>
        /// Builds the file for the signed-in user from the same query type as list, without
        /// touching Session. It returns the file's bytes with the MIME type and download name
        /// supplied by FileLogic.
        /// </summary>
        public FileResult exportlist(QueryParams query)
        {
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            PageFileReturn r = logic.GetCandidateListFile(query);
            // Passing a download name makes MVC send the file as an attachment under that name.
            return File(r.buffer, r.mime, r.filedownloadname);
        }

        /// <summary>
        /// Forwards to addtag unchanged.
        /// </summary>
        public JsonResult addtagapp(int id, string data)
        {
            return this.addtag(id, data);
        }

        /// <summary>
        /// Tags the candidate given by id, with the tag content taken from data as a raw string
        /// rather than parsed JSON.
        /// </summary>
        public JsonResult addtag(int id, string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.AddTag(id, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike addtag, the payload is parsed into a dynamic object and no separate id is taken,
        /// so any target must come from the payload.
        /// </summary>
        public JsonResult addtagnew(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.AddTagNew(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to details unchanged.
        /// </summary>
        public JsonResult detailsapp(int id)
        {
            return this.details(id);
        }   
        
        /// <summary>
        /// Looks up the other CV-sent records for the given rid for the signed-in user.
        /// </summary>
        public JsonResult getcvsentother(int rid)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetCVSentOther(rid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }  
                 
        /// <summary>
        /// Uses GlobalAI rather than CandidateLogic and passes rid, type and flag as they arrive.
        /// </summary>
        public JsonResult uploadsound(int rid,string type,int flag)
        {
            GlobalAI logic = new GlobalAI() { user = GetCurrentUser() };
            var result = logic.UploadSound(rid,type,flag);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        
        /// <summary>
        /// Reads the sound info for rid and flag from GlobalAI, the same class that uploadsound
        /// writes through.
        /// </summary>
        public JsonResult getsoundinfo(int rid, int flag)
        {
            GlobalAI logic = new GlobalAI() { user = GetCurrentUser() };
            var result = logic.GetSoundInfo(rid,flag);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the candidate detail for id as seen by the signed-in user.
        /// </summary>
        public JsonResult details(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetDetail(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same shape as details, but returns the data from GetDetailMoreFieldNew.
        /// </summary>
        public JsonResult detailsmorefieldnew(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetDetailMoreFieldNew(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Calls ParsingResume on the candidate given by id and returns its result as JSON.
        /// </summary>
        public JsonResult parsingresume(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.ParsingResume(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The action name keeps its capitalization, so it is routed as "CheckMobileRight" rather
        /// than in lowercase like its neighbours.
        /// </summary>
        public JsonResult CheckMobileRight(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.CheckMobileRight(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the e-mail data for the candidate id from GetEMailByID.
        /// </summary>
        public JsonResult getemailbyid(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetEMailByID(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The action name and the logic method it calls differ; callers reach it by the action
        /// name.
        /// </summary>
        public JsonResult detailsmorefieldjiaxun(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetDetailMoreFieldGalvalin(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailsmorefield(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetDetailMoreField(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Reads the MoreField detail as the locally built user rather than the signed-in one.
        /// </summary>
        public JsonResult detailsmorefieldopen(int id)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            var result = logic.GetDetailMoreFieldOpen(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Takes no id, so the result depends only on the signed-in user passed to the logic.
        /// </summary>
        public JsonResult detailsmorefieldbyself()
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetDetailMoreFieldBySelf();
            return Json(result, JsonRequestBehavior.AllowGet);
        }



        /// <summary>
        /// Returns the detail for id using the locally built user and GetDetailOpen.
        /// </summary>
        public JsonResult detailsopen(int id)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            var result = logic.GetDetailOpen(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Looks the candidate up by a guid string instead of an integer id, as the locally built
        /// user.
        /// </summary>
        public JsonResult detailsguidopen(string guid)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            var result = logic.GetDetailGuidOpen(guid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the resume count for the candidate id.
        /// </summary>
        public JsonResult getresumecnt(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetResumeCnt(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Parses the payload and passes it to AddToTargetCompany for the signed-in user.
        /// </summary>
        public JsonResult addtotargetcompany(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.AddToTargetCompany(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to add unchanged.
        /// </summary>
        public JsonResult addapp(string data)
        {
            return this.add(data);
        }

        /// <summary>
        /// Updates phone data through ModifyCandidatePhone using the parsed payload.
        /// </summary>
        public JsonResult modifycandidatephone(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);  
            var result = logic.ModifyCandidatePhone(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Saves a candidate through Modify; addbyplug calls the same method with the same inputs,
        /// so both routes behave alike.
        /// </summary>
        public JsonResult add(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);  
            var result = logic.Modify(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Sends the parsed payload to GlobalAI's report service method and returns its result.
        /// </summary>
        public JsonResult aiservice(string data)
        {
            GlobalAI logic = new GlobalAI() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);  
            var result = logic.AIServiceKIMIForReport(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Sends the parsed payload to GlobalAI's search service.
        /// </summary>
        public JsonResult aiservicesearch(string data)
        {
            GlobalAI logic = new GlobalAI() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);  
            var result = logic.AIServiceSearch(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);  
        }

        /// <summary>
        /// Lists AI search entries by type through BasicLogic.
        /// </summary>
        public JsonResult aisearchlist(int type)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var result = logic.AISearchList(type);
            return Json(result, JsonRequestBehavior.AllowGet);  
        }

        /// <summary>
        /// Lists AI service entries selected by both type and id.
        /// </summary>
        public JsonResult aiservicelist(int type,int id)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var result = logic.AIServiceList(type,id);
            return Json(result, JsonRequestBehavior.AllowGet);  
        }

        /// <summary>
        /// Clears the AI search entries of the given type through BasicLogic.
        /// </summary>
        public JsonResult clearaisearchlist(int type)
        {
            BasicLogic logic = new BasicLogic() { user = GetCurrentUser() };
            var result = logic.ClearAISearchList(type);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

          
        /// <summary>
        /// Passes the parsed payload to PostUrl and returns its result.
        /// </summary>
        public JsonResult posturl(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);  
            var result = logic.PostUrl(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);  
        }
        /// <summary>
        /// Saves other CV-sent records from the parsed payload; getcvsentother reads them back by
        /// rid.
        /// </summary>
        public JsonResult savecvsentother(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);  
            var result = logic.SaveCVSentOther(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);  
        }
        /// <summary>
        /// Writes MoreField data through ModifyMoreFieldNew, the write counterpart of
        /// detailsmorefieldnew.
        /// </summary>
        public JsonResult addmorefieldnew(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifyMoreFieldNew(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves through the same Modify call as add.
        /// </summary>
        public JsonResult addbyplug(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.Modify(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Takes no parameters; the result depends only on the signed-in user.
        /// </summary>
        public JsonResult getwxcc()
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetWXCCNew();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Writes through ModifyMoreFieldJiaxun with the parsed payload.
        /// </summary>
        public JsonResult addmorefieldjiaxun(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifyMoreFieldJiaxun(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Writes MoreField data through ModifyMoreField, the write counterpart of
        /// detailsmorefield.
        /// </summary>
        public JsonResult addmorefield(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifyMoreField(queryParam);

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Writes through ModifyMoreFieldBySelf, the write counterpart of detailsmorefieldbyself.
        /// </summary>
        public JsonResult addmorefieldbyself(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifyMoreFieldBySelf(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Records a cold call from the parsed payload through ModifyColdCall.
        /// </summary>
        public JsonResult addcoldcall(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifyColdCall(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Saves through ModifySelfOpen as the locally built user, with no right check in this
        /// action.
        /// </summary>
        public JsonResult addselfopen(string data)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.ModifySelfOpen(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the parsed payload to MergeCandidate for the signed-in user.
        /// </summary>
        public JsonResult mergecandidate(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.MergeCandidate(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Runs ModifyWX as the locally built user; addwx1 below differs only in calling ModifyWX1.
        /// </summary>
        public JsonResult addwx(string data)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            dynamic queryParam = JsonParser.FormatJson(data);

            var result = logic.ModifyWX(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same setup as addwx, but calls ModifyWX1.
        /// </summary>
        public JsonResult addwx1(string data)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            dynamic queryParam = JsonParser.FormatJson(data);

            var result = logic.ModifyWX1(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Inserts phone entries from the parsed payload through InsertPhoneList.
        /// </summary>
        public JsonResult insertphonelist(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.InsertPhoneList(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to experience unchanged.
        /// </summary>
        public JsonResult experienceapp(int id)
        {
            return this.experience(id);
        }

        /// <summary>
        /// Uses ColdCallLogic rather than CandidateLogic to list the experience records for id.
        /// </summary>
        public JsonResult experience(int id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            var result = logic.GetExperienceList(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// The id is converted to a string and the encoding is passed as "", so this is the
        /// no-encoding form of the same call that the next action makes.
        /// </summary>
        public JsonResult modifyresumehtmltext(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetResumeHtmlText(id.ToString(),"");
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same lookup as modifyresumehtmltext, but passes the caller's encodingtype through.
        /// </summary>
        public JsonResult modifyresumehtmltextencodingtype(int id, string encodingtype)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetResumeHtmlText(id.ToString(), encodingtype);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Calls a different method, GetResumeHtmlTextEncoding, with the integer id and code,
        /// rather than the string-id form used above.
        /// </summary>
        public JsonResult modifyresumehtmltextencoding(int id, string code)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.GetResumeHtmlTextEncoding(id, code);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The payload is parsed before the logic object exists; neither step depends on the other,
        /// so their order does not matter.
        /// </summary>
        public JsonResult saveresumehtmltext(string data)
        {
            dynamic queryParam = JsonParser.FormatJson(data);
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.SaveResumeHtmlText(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to check unchanged.
        /// </summary>
        public JsonResult checkapp(string data)
        {
            return this.check(data);          
        }

        /// <summary>
        /// Unlike most actions, the payload is deserialized into the typed Check class with
        /// Json.NET. By default, properties in data that Check lacks are ignored.
        /// </summary>
        public JsonResult check(string data)
        {
            Check obj = JsonConvert.DeserializeObject<Check>(data);
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.Check(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Deserializes Check the same way as check, but runs CheckOpen as the locally built user.
        /// </summary>
        public JsonResult checkopen(string data)
        {
            User tmpuser = new User();
            tmpuser.UserID = -99;
            tmpuser.UserName = "admin";

            Check obj = JsonConvert.DeserializeObject<Check>(data);
            CandidateLogic logic = new CandidateLogic() { user = tmpuser };
            var result = logic.CheckOpen(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the parsed payload to CheckCopyEnable for the signed-in user.
        /// </summary>
        public JsonResult CheckCopyEnable(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.CheckCopyEnable(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to email_autocomplete unchanged.
        /// </summary>
        public JsonResult email_autocompleteapp(string type, string email)
        {
            return this.email_autocomplete(type, email);
        }

        /// <summary>
        /// Fetches similar mail addresses for the given type and partial email through MailLogic.
        /// </summary>
        public JsonResult email_autocomplete(string type, string email)
        {
            MailLogic logic = new MailLogic() { user = GetCurrentUser() };
            var result = logic.GetSimilaryMailAddress(type, email);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards with type set to "", so the app route cannot choose a type.
        /// </summary>
        public object function_treeapp(int? company_id, string function_id, string generateType)
        {
            return this.function_tree(company_id, function_id, generateType,"");
        }

        /// <summary>
        /// Works in two modes. Without function_id, it loads the company's functions and saves an
        /// out count in Session. With a function_id, it lists candidates for a company and
        /// function, and may swap in that saved count as the company id. The result is serialized
        /// by hand so the reply can exceed the serializer's default length limit.
        /// </summary>
        public object function_tree(int? company_id, string function_id, string generateType,string type)
        {
            object obj = new object();
            // A null or empty function_id chooses the company-function branch below.
            if (function_id != null && function_id != "")
            {
                // company_id.Value throws InvalidOperationException when company_id is null, so
                // callers must supply it in both branches.
                int newcompanyid = company_id.Value;
                // When company_id exceeds 33333333 and an earlier company-branch call saved a
                // value, that value replaces the id. For example, if the earlier call stored "57",
                // a request with company_id 33333340 queries company 57.
                if (newcompanyid > 33333333 && Session["FunctionTreeNewCompanyID"]!= null)
                {
                    newcompanyid = int.Parse(Session["FunctionTreeNewCompanyID"].ToString());
                }
                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // A fresh QueryParams carries only the four fields set below; all other fields
                // keep their defaults.
                QueryParams queryParam = new SelsaRio.Entity.QueryParams();
                queryParam.company_id = newcompanyid;
                queryParam.function_id = function_id.ToString();
                queryParam.generateType = generateType;
                queryParam.type = type;


                obj = logic.GetCandidateListByCompanyAndFunction(queryParam);
            }
            else
            {
                int empty_function_count = 0;
                CompanyLogic logic = new CompanyLogic() { user = GetCurrentUser() };
                // empty_function_count comes back through out and is saved under the same key that
                // the function branch reads above. The substitution there therefore only happens
                // after this branch has run in the same session.
                obj = logic.GetCompanyFunction(company_id.Value, out empty_function_count,generateType,type);
                Session["FunctionTreeNewCompanyID"] = empty_function_count.ToString();
            }

            ContentResult cr = new ContentResult();
            System.Web.Script.Serialization.JavaScriptSerializer js = new System.Web.Script.Serialization.JavaScriptSerializer();
            // JavaScriptSerializer caps output length by default, so the cap is raised to
            // Int32.MaxValue to let large trees serialize.
            js.MaxJsonLength = Int32.MaxValue;
            cr.Content = js.Serialize(obj) ;
            // Returning a ContentResult with this content type sends the JSON string as is, rather
            // than re-encoding it through Json().
            cr.ContentType = "application/json";

            return cr;
        }

        /// <summary>
        /// Forwards to delete unchanged.
        /// </summary>
        public JsonResult deleteapp(string data)
        {
            return this.delete(data);
        }

        /// <summary>
        /// Passes the parsed payload to Delete, so which candidates are removed is decided from the
        /// payload.
        /// </summary>
        public JsonResult delete(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data);
            var result = logic.Delete(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the parsed payload to CancelLock for the signed-in user.
        /// </summary>
        public JsonResult cancellock(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.CancelLock(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Takes no parameters; the result comes from SearchTwo for the signed-in user.
        /// </summary>
        public JsonResult searchtwo()
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.SearchTwo();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same shape as searchtwo, calling SearchOne.
        /// </summary>
        public JsonResult searchone()
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.SearchOne();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Runs RefreshF4ID for the signed-in user with no input.
        /// </summary>
        public JsonResult refreshf4id()
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.RefreshF4ID();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Deletes the single work record given by id.
        /// </summary>
        public JsonResult deleteonework(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.DeleteOneWork(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Deletes the single education record given by id.
        /// </summary>
        public JsonResult deleteoneeducation(int id)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            var result = logic.DeleteOneEducation(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        
        /// <summary>
        /// Passes the parsed payload to DeleteDeptResume.
        /// </summary>
        public JsonResult deletedeptresume(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.DeleteDeptResume(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the parsed payload to DeleteSC.
        /// </summary>
        public JsonResult deletesc(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.DeleteSC(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Passes the parsed payload to MatchEditCandidate and returns its result as JSON.
        /// </summary>
        public JsonResult matcheditcandidate(string data)
        {
            CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
            dynamic queryParam = JsonParser.FormatJson(data); 
            var result = logic.MatchEditCandidate(queryParam);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


    }
}
