/*
 * Deletes, edits and lists job order records through JSON actions on the job order controller.
 * Each action builds a JobOrderLogic for the request and returns its result as JSON with GET
 * allowed. Most actions take their user from GetCurrentUser, while candidate_shortlistopen,
 * listopen and listopenmorefield build a User with ID -99 and name "admin" instead. Incoming data
 * strings go through JsonParser.FormatJson before reaching the logic layer. The listing actions
 * share state through the ASP.NET session: the listopen variants fill empty filters from saved
 * session values, and listbyself carries a DataView, a SQL string and per-filter option strings
 * from one page request to the next.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using System.Data;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {
        /// <summary>
        /// Formats the posted data and passes it to PipelineDelShortList; result starts as an empty
        /// object, but the assignment always replaces it, so the response is whatever the logic
        /// returns.
        /// </summary>
        public JsonResult pipelinedel(string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var jsonData = JsonParser.FormatJson(data);
            var result = new object();
             
                result = logic.PipelineDelShortList(jsonData);
             
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the job order id straight to AutoDelete with no parsing step; the logic's return
        /// value becomes the JSON body.
        /// </summary>
        public JsonResult autodelete(int id)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var result = logic.AutoDelete(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Asks the logic to refresh the last update time of job order id and serializes its return
        /// value.
        /// </summary>
        public JsonResult refreshlastupdate(int id)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var result = logic.RefreshLastUpdateTime(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Dispatches on type: "shortlist" and "targetcompany" each call their own delete method
        /// with the formatted data and id. Any other type, including null, matches no case, so
        /// result stays a new empty object and that is what gets serialized.
        /// </summary>
        public JsonResult delself(string data, int id, string type)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var jsonData = JsonParser.FormatJson(data);
            var result = new object();
            switch (type)
            {
                case "shortlist":
                    result = logic.DelShortListSelf(jsonData, id);
                    break;
                case "targetcompany":
                    result = logic.DelTargetCompany(jsonData, id);
                    break;
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getcvsentinterviewpercentage(int id)//Get Resume Sent & Interview %
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var result = logic.GetCVSentInterviewPercentage(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Builds its own User (ID -99, name "admin") instead of calling GetCurrentUser, so the
        /// logic runs under that identity whatever the session holds; the shortlist rows for id are
        /// returned as a list.
        /// </summary>
        public JsonResult candidate_shortlistopen(int id)
        {

            SelsaRio.Entity.User user = new User();
            user.UserID = -99;
            user.UserName = "admin";

            var logic = new JobOrderLogic { user = user };
            List<joborder_shortlist> Interview = logic.GetJobOrderListOpen(id);  
            return Json(Interview, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Deletes resume matches for job order id using the formatted data; unlike delself there
        /// is no type switch.
        /// </summary>
        public JsonResult delmatchresume(int id, string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var jsonData = JsonParser.FormatJson(data);
 
                var result = logic.DelMatchResume(jsonData, id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same shape as delmatchresume but calls DelMatchProject.
        /// </summary>
        public JsonResult delmatchproject(int id, string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var jsonData = JsonParser.FormatJson(data);

            var result = logic.DelMatchProject(jsonData, id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards to edit with the same arguments, so both routes give identical responses.
        /// </summary>
        public JsonResult editapp(string data, int id, string type)
        {
            return edit(data, id, type);
        }

        /// <summary>
        /// Only "targetcompany" reaches the logic; the "shortlist" case breaks at once, so for it
        /// and for any unmatched type the response is a serialized empty object.
        /// </summary>
        public JsonResult edit(string data, int id, string type)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var jsonData = JsonParser.FormatJson(data);
            var result = new object();
            switch (type)
            {
                case "shortlist":
                    break;
                case "targetcompany":
                    result = logic.EditTargetCompany(jsonData, id);
                    break;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Forwards the query to list and returns its JSON unchanged.
        /// </summary>
        public JsonResult listapp(JoborderQuery query)
        {
            return list(query);
        }

        /// <summary>
        /// Fills keyword, assigned recruiter and date filter from session only when the query's own
        /// value is null or empty, so values sent in the request take precedence over saved ones.
        /// ShortListLogic and sbSql start as null and "0" and are passed by ref.
        /// </summary>
        public JsonResult listopen(JoborderQueryMoreField query)
        {
            DataView ShortListLogic = null;

            User user = new User();
            user.UserID = -99;
            user.UserName = "admin";
            
            var logic = new JobOrderLogic { user = user };
            string sbSql = "0";

            // Example: keyword "" with session value "sales" becomes "sales"; keyword "java" is
            // kept whatever the session holds.
            if ((Session["jobopenkeyword"] != null) && (query.keyword == null || query.keyword==""))
            {
                query.keyword = Session["jobopenkeyword"].ToString();
            }

            if ((Session["jobopenassignedrecruite"] != null) && (query.assignedrecruiter == null || query.assignedrecruiter == ""))
            {
                query.assignedrecruiter = Session["jobopenassignedrecruite"].ToString();
            }

            if ((Session["strbydate_open"] != null) && (query.strbydate == null || query.strbydate == ""))
            {
                query.strbydate = Session["strbydate_open"].ToString();
            }

            var result = logic.GetJobOrderListOpen(query, ref ShortListLogic, ref sbSql);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Repeats listopen's session fallback for the same three filters, then calls
        /// GetJobOrderListOpenMoreField instead.
        /// </summary>
        public JsonResult listopenmorefield(JoborderQueryMoreField query)
        {
            DataView ShortListLogic = null;

            User user = new User();
            user.UserID = -99;
            user.UserName = "admin";

            var logic = new JobOrderLogic { user = user };
            string sbSql = "0";

            if ((Session["jobopenkeyword"] != null) && (query.keyword == null || query.keyword == ""))
            {
                query.keyword = Session["jobopenkeyword"].ToString();
            }

            if ((Session["jobopenassignedrecruite"] != null) && (query.assignedrecruiter == null || query.assignedrecruiter == ""))
            {
                query.assignedrecruiter = Session["jobopenassignedrecruite"].ToString();
            }

            if ((Session["strbydate_open"] != null) && (query.strbydate == null || query.strbydate == ""))
            {
                query.strbydate = Session["strbydate_open"].ToString();
            }


            var result = logic.GetJobOrderListOpenMoreField(query, ref ShortListLogic, ref sbSql);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Takes no id, so whatever identifies the projects to delete must be inside data.
        /// </summary>
        public JsonResult deleteprojectlist(string data)
        {
            var logic = new JobOrderLogic { user = GetCurrentUser() };
            var jsonData = JsonParser.FormatJson(data);
            var result = logic.DeleteProjectList(jsonData);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists the caller's own job orders page by page, keeping intermediate results in session.
        /// On page 1 nothing is read back, so the logic starts with a null DataView and empty SQL.
        /// On later pages the DataView and SQL saved by an earlier call are passed back in through
        /// the ref parameters.
        /// </summary>
        public JsonResult listbyself(JoborderQuery query)
        {
            DataView ShortListLogic = null;
            string sbSql = "";

            if (query.page > 1)   //Get Value from session
            {
                if (Session["ProjectLogic"] != null)
                {
                    ShortListLogic = (DataView)Session["ProjectLogic"];
                }

                if (Session["ProjectLogicSql"] != null)
                {
                    sbSql = Session["ProjectLogicSql"].ToString();
                }
            }

            var logic = new JobOrderLogic { user = GetCurrentUser() };
            //查看职位API
            if (query.external_type != null && query.external_type == "desktop")
            {
                // Desktop requests return here, so none of the session reads below and none of the
                // writes after the logic call happen for them.
                var desktopresult = logic.GetJobOrderListForDesktop(query);
                return Json(desktopresult, JsonRequestBehavior.AllowGet);
            }
            string strCurentOption = "0";

            // Each listed negative byfilter value has its own session key holding the option
            // string from the last run with that filter. A value not in the list, or one with no
            // saved entry, leaves strCurentOption at "0".
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885 && Session["strPJ8885"] != null)
                {
                    strCurentOption = Session["strPJ8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPJ8886"] != null)
                {
                    strCurentOption = Session["strPJ8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPJ8887"] != null)
                {
                    strCurentOption = Session["strPJ8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPJ8888"] != null)
                {
                    strCurentOption = Session["strPJ8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPJ8889"] != null)
                {
                    strCurentOption = Session["strPJ8889"].ToString();
                }
                else if (query.byfilter == -7881 && Session["strPJ7881"] != null)
                {
                    strCurentOption = Session["strPJ7881"].ToString();
                }
                else if (query.byfilter == -7882 && Session["strPJ7882"] != null)
                {
                    strCurentOption = Session["strPJ7882"].ToString();
                }
                else if (query.byfilter == -7883 && Session["strPJ7883"] != null)
                {
                    strCurentOption = Session["strPJ7883"].ToString();
                }
            }

            // When the logic sets blCacheChanged, the returned DataView is stored even on a later
            // page; otherwise only page 1 stores it.
            bool blCacheChanged = false;
            var result = logic.GetJobOrderListBySelf(query, ref ShortListLogic, ref strCurentOption, ref sbSql, ref blCacheChanged);

            // A null DataView never overwrites the cached one.
            if ((query.page == 1 || blCacheChanged) && ShortListLogic != null)
            {
                Session["ProjectLogic"] = ShortListLogic;
            }

            // An empty SQL string leaves any earlier cached SQL in place, so later pages keep the
            // last non-empty value.
            if (sbSql != "")
            {
                Session["ProjectLogicSql"] = sbSql;
            }

            // Writes the option back under the same key it was read from, so the next call with
            // that filter starts from it; filters outside the list are never saved.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885)
                {
                    Session["strPJ8885"] = strCurentOption;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPJ8886"] = strCurentOption;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPJ8887"] = strCurentOption;
                }
                else if (query.byfilter == -8888)
                {

                    Session["strPJ8888"] = strCurentOption;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPJ8889"] = strCurentOption;
                }
                else if (query.byfilter == -7881)
                {
                    Session["strPJ7881"] = strCurentOption;
                }
                else if (query.byfilter == -7882)
                {
                    Session["strPJ7882"] = strCurentOption;
                }
                else if (query.byfilter == -7883)
                {
                    Session["strPJ7883"] = strCurentOption;
                }
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
