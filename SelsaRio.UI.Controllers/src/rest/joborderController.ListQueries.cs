/*
 * Serves job order and shortlist listings as JSON. Each action builds a JobOrderLogic, or a
 * CandidateLogic in one case, bound to the current user and passes the query to one of its list
 * methods. The paged list actions keep per-user state in Session between requests: a DataView
 * produced on page 1 is stored, then handed back by ref on later pages, together with a frame SQL
 * string and, for a fixed set of negative byfilter codes, a filter string kept under a key built
 * from that code. Project lists use the shared "ProjectLogic" and "strPJ…" keys, while shortlists
 * use a view key per action and "strPL…" filter keys, and the app shortlist adds an "app" suffix
 * to its filter keys. The remaining actions are single calls into the logic layer, some of them
 * thin "app" aliases.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Logic;
using SelsaRio.Entity.Query;
using System.Data;
using SelsaRio.UI.Model;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {
        /// <summary>
        /// Returns a page of job orders through GetJobOrderListByHR. Four ref arguments carry state
        /// into and out of the logic call. From page 2 on, the view and frame SQL come from the
        /// session. For every page, the filter string comes from the session slot for
        /// query.byfilter. After the call, the values that may have been updated are written back.
        /// Example: page=1 with byfilter=-8888 sends v=null, frame SQL "" and the filter string
        /// from "strPJ8888" (or "0" if that slot is empty), then stores the returned v and filter
        /// string.
        /// </summary>
        public JsonResult listbyhr(JoborderQuery query)
        {
            // These are the values passed on page 1, and on any later page whose session slots are
            // empty.
            DataView v = null; string str_framesql = "";
            // Cached state is restored only past the first page, so a page 1 request reaches the
            // logic call with a null view and empty frame SQL even when the session holds both.
            if (query.page > 1)
            {
                if (Session["ProjectLogic"] != null)
                {
                    // Direct cast: whatever sits under "ProjectLogic" must be a DataView.
                    // listbyhr, listbyhrmorefield, list and listmorefield all write this key, so a
                    // later page here reuses the view left by whichever of them last stored one.
                    v =(DataView)Session["ProjectLogic"];
                }
                if (Session["ProjectLogicSql"] != null)
                {
                    str_framesql = Session["ProjectLogicSql"].ToString();
                }
            }
            // A new JobOrderLogic per request, bound to the user returned by the base controller's
            // GetCurrentUser.
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            // The desktop path returns before any filter slot is read and before anything is
            // written to the session. The cached view, frame SQL and filter strings are therefore
            // left exactly as they were, and GetJobOrderListForDesktop receives only the query.
            if (query.external_type != null && query.external_type == "desktop")
            {
                var list2 = JobOrderLogic.GetJobOrderListForDesktop(query);
                return Json(list2, JsonRequestBehavior.AllowGet);
            }
            // "0" is passed when byfilter is 0, when it is not one of the eight recognised codes,
            // or when the matching session slot is empty.
            string filterstr = "0";
            if (query.byfilter != 0)
            {
                // Each recognised code reads its own key, built from the code's digits without the
                // sign; for example, -7882 reads "strPJ7882". A code whose slot is empty matches
                // none of the branches and keeps "0".
                if (query.byfilter == -8885 && Session["strPJ8885"] != null)
                {
                    filterstr = Session["strPJ8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPJ8886"] != null)
                {
                    filterstr = Session["strPJ8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPJ8887"] != null)
                {
                    filterstr = Session["strPJ8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPJ8888"] != null)
                {
                    filterstr = Session["strPJ8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPJ8889"] != null)
                {
                    filterstr = Session["strPJ8889"].ToString();
                }
                else if (query.byfilter == -7881 && Session["strPJ7881"] != null)
                {
                    filterstr = Session["strPJ7881"].ToString();
                }
                else if (query.byfilter == -7882 && Session["strPJ7882"] != null)
                {
                    filterstr = Session["strPJ7882"].ToString();
                }
                else if (query.byfilter == -7883 && Session["strPJ7883"] != null)
                {
                    filterstr = Session["strPJ7883"].ToString();
                }
            }
            // The logic call sets this through ref. When it is true, the view is stored again even
            // on a page after the first.
            bool filter_change = false;
            // GetJobOrderListByHR may replace v, filterstr and str_framesql. The values after the
            // call, not those passed in, are the ones cached below.
            BaseList<joborder_joborder> data = JobOrderLogic.GetJobOrderListByHR(query, ref v, ref filterstr, ref str_framesql, ref filter_change);
            // Example: on page 3 with filter_change false, the view stored on page 1 stays in the
            // session. On page 3 with filter_change true, it is overwritten with whatever v holds
            // after the call.
            if (query.page == 1 || filter_change == true)
            {
                Session["ProjectLogic"] = v;
            }
            // An empty frame SQL never overwrites a stored one, so the last non-empty value
            // persists across pages and across all four actions that share this key.
            if (str_framesql != "")
            {
                Session["ProjectLogicSql"] = str_framesql;
            }
            // The write-back mirrors the read above with the same eight codes and keys. A nonzero
            // code outside that set is neither read nor stored.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885)
                {
                    Session["strPJ8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPJ8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPJ8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPJ8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPJ8889"] = filterstr;
                }
                    else if (query.byfilter == -7881)
                {
                    Session["strPJ7881"] = filterstr;
                }
                else if (query.byfilter == -7882)
                {
                    Session["strPJ7882"] = filterstr;
                }
                else if (query.byfilter == -7883)
                {
                    Session["strPJ7883"] = filterstr;
                }
            }
            // AllowGet lets this JsonResult answer GET requests, which MVC otherwise refuses for
            // JSON.
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Uses the same session protocol and the same keys as listbyhr, but fetches the list
        /// through GetJobOrderListByHRMoreField. Because the keys are shared, moving between this
        /// action and listbyhr on a page after the first reuses the view and frame SQL the other
        /// one stored.
        /// </summary>
        public JsonResult listbyhrmorefield(JoborderQuery query)
        {
            DataView v = null; string str_framesql = "";
            // As in listbyhr, stored state is reused only when page is above 1.
            if (query.page > 1)
            {
                if (Session["ProjectLogic"] != null)
                {
                    v = (DataView)Session["ProjectLogic"];
                }
                if (Session["ProjectLogicSql"] != null)
                {
                    str_framesql = Session["ProjectLogicSql"].ToString();
                }
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            // The desktop branch here also bypasses every session read and write.
            if (query.external_type != null && query.external_type == "desktop")
            {
                var list2 = JobOrderLogic.GetJobOrderListForDesktop(query);
                return Json(list2, JsonRequestBehavior.AllowGet);
            }
            // The same eight codes and strPJ keys as listbyhr, so a filter string saved there is
            // read here for the same code.
            string filterstr = "0";
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885 && Session["strPJ8885"] != null)
                {
                    filterstr = Session["strPJ8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPJ8886"] != null)
                {
                    filterstr = Session["strPJ8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPJ8887"] != null)
                {
                    filterstr = Session["strPJ8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPJ8888"] != null)
                {
                    filterstr = Session["strPJ8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPJ8889"] != null)
                {
                    filterstr = Session["strPJ8889"].ToString();
                }
                else if (query.byfilter == -7881 && Session["strPJ7881"] != null)
                {
                    filterstr = Session["strPJ7881"].ToString();
                }
                else if (query.byfilter == -7882 && Session["strPJ7882"] != null)
                {
                    filterstr = Session["strPJ7882"].ToString();
                }
                else if (query.byfilter == -7883 && Session["strPJ7883"] != null)
                {
                    filterstr = Session["strPJ7883"].ToString();
                }
            }
            bool filter_change = false;
            // The only difference from listbyhr is the logic method called; the ref arguments play
            // the same roles.
            BaseList<joborder_joborder> data = JobOrderLogic.GetJobOrderListByHRMoreField(query, ref v, ref filterstr, ref str_framesql, ref filter_change);
            // The view is stored on page 1, or whenever the logic call reports a filter change.
            if (query.page == 1 || filter_change == true)
            {
                Session["ProjectLogic"] = v;
            }
            // An empty frame SQL leaves the stored value unchanged.
            if (str_framesql != "")
            {
                Session["ProjectLogicSql"] = str_framesql;
            }
            // Each recognised code stores its returned filter string back in its strPJ slot.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885)
                {
                    Session["strPJ8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPJ8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPJ8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPJ8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPJ8889"] = filterstr;
                }
                else if (query.byfilter == -7881)
                {
                    Session["strPJ7881"] = filterstr;
                }
                else if (query.byfilter == -7882)
                {
                    Session["strPJ7882"] = filterstr;
                }
                else if (query.byfilter == -7883)
                {
                    Session["strPJ7883"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// The general job order list, through GetJobOrderList, with the same session protocol as
        /// listbyhr: view and frame SQL restored from page 2 on, and filter strings read and
        /// written per code.
        /// </summary>
        public JsonResult list(JoborderQuery query)
        {
            DataView v = null; string str_framesql = "";
            // On page 1 the logic call always starts with no view and empty frame SQL.
            if (query.page > 1)
            {
                if (Session["ProjectLogic"] != null)
                {
                    v = (DataView)Session["ProjectLogic"];
                }
                if (Session["ProjectLogicSql"] != null)
                {
                    str_framesql = Session["ProjectLogicSql"].ToString();
                }
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            // The desktop request returns GetJobOrderListForDesktop's result before any filter
            // handling or session write.
            if (query.external_type != null && query.external_type == "desktop")
            {
                var list2 = JobOrderLogic.GetJobOrderListForDesktop(query);
                return Json(list2, JsonRequestBehavior.AllowGet);
            }
            // Stays "0" unless byfilter matches one of the eight codes and its slot holds a value.
            string filterstr = "0";
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885 && Session["strPJ8885"] != null)
                {
                    filterstr = Session["strPJ8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPJ8886"] != null)
                {
                    filterstr = Session["strPJ8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPJ8887"] != null)
                {
                    filterstr = Session["strPJ8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPJ8888"] != null)
                {
                    filterstr = Session["strPJ8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPJ8889"] != null)
                {
                    filterstr = Session["strPJ8889"].ToString();
                }
                else if (query.byfilter == -7881 && Session["strPJ7881"] != null)
                {
                    filterstr = Session["strPJ7881"].ToString();
                }
                else if (query.byfilter == -7882 && Session["strPJ7882"] != null)
                {
                    filterstr = Session["strPJ7882"].ToString();
                }
                else if (query.byfilter == -7883 && Session["strPJ7883"] != null)
                {
                    filterstr = Session["strPJ7883"].ToString();
                }
            }
            bool filter_change = false;
            // v, filterstr, str_framesql and filter_change may all be changed by GetJobOrderList.
            BaseList<joborder_joborder> data = JobOrderLogic.GetJobOrderList(query, ref v, ref filterstr, ref str_framesql, ref filter_change);
            // A view produced on a later page is kept only when filter_change is true.
            if (query.page == 1 || filter_change == true)
            {
                Session["ProjectLogic"] = v;
            }
            // Only a non-empty frame SQL is stored.
            if (str_framesql != "")
            {
                Session["ProjectLogicSql"] = str_framesql;
            }
            // Write-back for the eight strPJ codes; any other code stores nothing.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885)
                {
                    Session["strPJ8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPJ8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPJ8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPJ8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPJ8889"] = filterstr;
                }
                else if (query.byfilter == -7881)
                {
                    Session["strPJ7881"] = filterstr;
                }
                else if (query.byfilter == -7882)
                {
                    Session["strPJ7882"] = filterstr;
                }
                else if (query.byfilter == -7883)
                {
                    Session["strPJ7883"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// The general list through GetJobOrderListMoreField. It has the same session protocol and
        /// keys as list, listbyhr and listbyhrmorefield.
        /// </summary>
        public JsonResult listmorefield(JoborderQuery query)
        {
            DataView v = null; string str_framesql = "";
            // Restoring happens only for page numbers above 1.
            if (query.page > 1)
            {
                if (Session["ProjectLogic"] != null)
                {
                    v = (DataView)Session["ProjectLogic"];
                }
                if (Session["ProjectLogicSql"] != null)
                {
                    str_framesql = Session["ProjectLogicSql"].ToString();
                }
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            // The desktop path is identical to the other three project-list actions.
            if (query.external_type != null && query.external_type == "desktop")
            {
                var list2 = JobOrderLogic.GetJobOrderListForDesktop(query);
                return Json(list2, JsonRequestBehavior.AllowGet);
            }
            // A filter string stored under "strPJ…" by any of the four project-list actions is
            // picked up here for the same code.
            string filterstr = "0";
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885 && Session["strPJ8885"] != null)
                {
                    filterstr = Session["strPJ8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPJ8886"] != null)
                {
                    filterstr = Session["strPJ8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPJ8887"] != null)
                {
                    filterstr = Session["strPJ8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPJ8888"] != null)
                {
                    filterstr = Session["strPJ8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPJ8889"] != null)
                {
                    filterstr = Session["strPJ8889"].ToString();
                }
                else if (query.byfilter == -7881 && Session["strPJ7881"] != null)
                {
                    filterstr = Session["strPJ7881"].ToString();
                }
                else if (query.byfilter == -7882 && Session["strPJ7882"] != null)
                {
                    filterstr = Session["strPJ7882"].ToString();
                }
                else if (query.byfilter == -7883 && Session["strPJ7883"] != null)
                {
                    filterstr = Session["strPJ7883"].ToString();
                }
            }
            bool filter_change = false;
            // The logic call may update all four ref values.
            BaseList<joborder_joborder> data = JobOrderLogic.GetJobOrderListMoreField(query, ref v, ref filterstr, ref str_framesql, ref filter_change);
            // The cached view is replaced on page 1 or after a filter change.
            if (query.page == 1 || filter_change == true)
            {
                Session["ProjectLogic"] = v;
            }
            // A non-empty frame SQL replaces the stored one.
            if (str_framesql != "")
            {
                Session["ProjectLogicSql"] = str_framesql;
            }
            // Each of the eight codes writes its filter string back under its strPJ key.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8885)
                {
                    Session["strPJ8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPJ8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPJ8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPJ8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPJ8889"] = filterstr;
                }
                else if (query.byfilter == -7881)
                {
                    Session["strPJ7881"] = filterstr;
                }
                else if (query.byfilter == -7882)
                {
                    Session["strPJ7882"] = filterstr;
                }
                else if (query.byfilter == -7883)
                {
                    Session["strPJ7883"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Uses the same ref-based call shape as the list actions but keeps no session state. Every
        /// call passes a null view, empty frame SQL, filterstr "0" and filter_change false, and
        /// whatever the logic call hands back through those refs is dropped when the action
        /// returns.
        /// </summary>
        public JsonResult listbyaddtoproject(JoborderQuery query)
        {
            DataView v = null; string str_framesql = "";
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            // The desktop client still gets GetJobOrderListForDesktop, as in the other list
            // actions.
            if (query.external_type != null && query.external_type == "desktop")
            {
                var list2 = JobOrderLogic.GetJobOrderListForDesktop(query);
                return Json(list2, JsonRequestBehavior.AllowGet);
            }
            string filterstr = "0";
            bool filter_change = false;
            // Only the returned list is used; the ref outputs are not stored.
            BaseList<joborder_joborder> data = JobOrderLogic.GetJobOrderListByAddToProject(query, ref v, ref filterstr, ref str_framesql, ref filter_change);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists shortlists through GetAllShortList. The view is cached under "listallshortlist"
        /// and filter strings under "strPL" keys for the seven codes -8883 to -8889. There is no
        /// frame SQL and no filter_change here, so the stored view is replaced only on page 1.
        /// </summary>
        public JsonResult listallshortlist(JoborderQuery query) 
        {
            DataView v = null;
            // Both conditions must hold: a page above 1 with no stored view passes null, just as
            // page 1 does.
            if (query.page > 1 && Session["listallshortlist"] != null)
            {
                v = (DataView)Session["listallshortlist"];
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            // The strPL keys are separate from the project lists' strPJ keys, so -8885 here reads
            // a different slot from -8885 in listbyhr.
            string filterstr = "0";
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883 && Session["strPL8883"] != null)
                {
                    filterstr = Session["strPL8883"].ToString();
                }
                else if (query.byfilter == -8884 && Session["strPL8884"] != null)
                {
                    filterstr = Session["strPL8884"].ToString();
                }
                else if (query.byfilter == -8885 && Session["strPL8885"] != null)
                {
                    filterstr = Session["strPL8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPL8886"] != null)
                {
                    filterstr = Session["strPL8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPL8887"] != null)
                {
                    filterstr = Session["strPL8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPL8888"] != null)
                {
                    filterstr = Session["strPL8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPL8889"] != null)
                {
                    filterstr = Session["strPL8889"].ToString();
                }
            }
            // GetAllShortList takes only the view and the filter string by ref.
            var data = JobOrderLogic.GetAllShortList(query, ref v, ref filterstr);
            // Only page 1 stores the view; changes the logic call makes to v on later pages are
            // not kept.
            if (query.page == 1)
            {
                Session["listallshortlist"] = v;
            }
            // Write-back for the seven codes; other nonzero codes store nothing.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883)
                {
                    Session["strPL8883"] = filterstr;
                }
                else if (query.byfilter == -8884)
                {
                    Session["strPL8884"] = filterstr;
                }
                else if (query.byfilter == -8885)
                {
                    Session["strPL8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPL8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPL8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPL8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPL8889"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
          
        }
        /// <summary>
        /// Works like listallshortlist but calls GetAllShortListByHr and keeps its view under its
        /// own key, "listallshortlistbyhr". The filter keys are the same strPL keys, so a filter
        /// string saved by one web shortlist action is read by the others for the same code.
        /// </summary>
        public JsonResult listallshortlistbyhr(JoborderQuery query)
        {
            DataView v = null;
            // A missing view on a later page reaches the logic call as null.
            if (query.page > 1 && Session["listallshortlistbyhr"] != null)
            {
                v = (DataView)Session["listallshortlistbyhr"];
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            string filterstr = "0";
            // Reads the same seven strPL slots as listallshortlist.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883 && Session["strPL8883"] != null)
                {
                    filterstr = Session["strPL8883"].ToString();
                }
                else if (query.byfilter == -8884 && Session["strPL8884"] != null)
                {
                    filterstr = Session["strPL8884"].ToString();
                }
                else if (query.byfilter == -8885 && Session["strPL8885"] != null)
                {
                    filterstr = Session["strPL8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPL8886"] != null)
                {
                    filterstr = Session["strPL8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPL8887"] != null)
                {
                    filterstr = Session["strPL8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPL8888"] != null)
                {
                    filterstr = Session["strPL8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPL8889"] != null)
                {
                    filterstr = Session["strPL8889"].ToString();
                }
            }
            // The view and filter string may be replaced by GetAllShortListByHr.
            var data = JobOrderLogic.GetAllShortListByHr(query, ref v, ref filterstr);
            // Only page 1 updates "listallshortlistbyhr"; the other shortlist view keys are
            // untouched.
            if (query.page == 1)
            {
                Session["listallshortlistbyhr"] = v;
            }
            // The returned filter string overwrites the shared strPL slot for the code.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883)
                {
                    Session["strPL8883"] = filterstr;
                }
                else if (query.byfilter == -8884)
                {
                    Session["strPL8884"] = filterstr;
                }
                else if (query.byfilter == -8885)
                {
                    Session["strPL8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPL8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPL8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPL8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPL8889"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// A pass-through to GetPipelineStepCount for the current user. It takes no parameters and
        /// touches no session state.
        /// </summary>
        public JsonResult getpipelinestepcount()
        {

            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            var data = JobOrderLogic.GetPipelineStepCount();
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns shortlists through GetAllShortListByHrMoreField. Its view is read from and
        /// stored under its own key "listallshortlistbyhrmorefield".
        /// </summary>
        public JsonResult listallshortlistbyhrmorefield(JoborderQuery query)
        {
            // Only this action reads and writes this view key, so its cache is independent of the
            // other shortlist views.
            DataView v = null;
            if (query.page > 1 && Session["listallshortlistbyhrmorefield"] != null)
            {
                v = (DataView)Session["listallshortlistbyhrmorefield"];
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            string filterstr = "0";
            // The strPL keys are shared with listallshortlist and listallshortlistbyhr.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883 && Session["strPL8883"] != null)
                {
                    filterstr = Session["strPL8883"].ToString();
                }
                else if (query.byfilter == -8884 && Session["strPL8884"] != null)
                {
                    filterstr = Session["strPL8884"].ToString();
                }
                else if (query.byfilter == -8885 && Session["strPL8885"] != null)
                {
                    filterstr = Session["strPL8885"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPL8886"] != null)
                {
                    filterstr = Session["strPL8886"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPL8887"] != null)
                {
                    filterstr = Session["strPL8887"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPL8888"] != null)
                {
                    filterstr = Session["strPL8888"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPL8889"] != null)
                {
                    filterstr = Session["strPL8889"].ToString();
                }
            }
            // GetAllShortListByHrMoreField receives the restored or null view and the filter
            // string by ref.
            var data = JobOrderLogic.GetAllShortListByHrMoreField(query, ref v, ref filterstr);
            // The view is stored only on page 1, under this endpoint's own key.
            if (query.page == 1)
            {
                Session["listallshortlistbyhrmorefield"] = v;
            }
            // Stores the returned filter string in the shared strPL slot for each of the seven
            // codes.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883)
                {
                    Session["strPL8883"] = filterstr;
                }
                else if (query.byfilter == -8884)
                {
                    Session["strPL8884"] = filterstr;
                }
                else if (query.byfilter == -8885)
                {
                    Session["strPL8885"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPL8886"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPL8887"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPL8888"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPL8889"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        //for app

        //shortlist
        public JsonResult listallshortlistapp(JoborderQuery query) 
        {
            // The app shortlist keeps its view under "listallshortlistapp". Its filter keys carry
            // an "app" suffix; for example, -8886 reads and writes "strPL8886app", so app and web
            // shortlist filters never overwrite each other for the same code.
            DataView v = null;
            if (query.page > 1 && Session["listallshortlistapp"] != null)
            {
                v = (DataView)Session["listallshortlistapp"];
            }
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            string filterstr = "0";
            // The same seven codes as the web shortlists, mapped to the suffixed keys.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883 && Session["strPL8883app"] != null)
                {
                    filterstr = Session["strPL8883app"].ToString();
                }
                else if (query.byfilter == -8884 && Session["strPL8884app"] != null)
                {
                    filterstr = Session["strPL8884app"].ToString();
                }
                else if (query.byfilter == -8885 && Session["strPL8885app"] != null)
                {
                    filterstr = Session["strPL8885app"].ToString();
                }
                else if (query.byfilter == -8886 && Session["strPL8886app"] != null)
                {
                    filterstr = Session["strPL8886app"].ToString();
                }
                else if (query.byfilter == -8887 && Session["strPL8887app"] != null)
                {
                    filterstr = Session["strPL8887app"].ToString();
                }
                else if (query.byfilter == -8888 && Session["strPL8888app"] != null)
                {
                    filterstr = Session["strPL8888app"].ToString();
                }
                else if (query.byfilter == -8889 && Session["strPL8889app"] != null)
                {
                    filterstr = Session["strPL8889app"].ToString();
                }
            }
            // The list comes from GetAllShortListForApp rather than GetAllShortList.
            var data = JobOrderLogic.GetAllShortListForApp(query, ref v, ref filterstr);
            // As with the web shortlists, only page 1 replaces the cached view.
            if (query.page == 1)
            {
                Session["listallshortlistapp"] = v;
            }
            // Write-back goes only to the app-suffixed slots.
            if (query.byfilter != 0)
            {
                if (query.byfilter == -8883)
                {
                    Session["strPL8883app"] = filterstr;
                }
                else if (query.byfilter == -8884)
                {
                    Session["strPL8884app"] = filterstr;
                }
                else if (query.byfilter == -8885)
                {
                    Session["strPL8885app"] = filterstr;
                }
                else if (query.byfilter == -8886)
                {
                    Session["strPL8886app"] = filterstr;
                }
                else if (query.byfilter == -8887)
                {
                    Session["strPL8887app"] = filterstr;
                }
                else if (query.byfilter == -8888)
                {
                    Session["strPL8888app"] = filterstr;
                }
                else if (query.byfilter == -8889)
                {
                    Session["strPL8889app"] = filterstr;
                }
            }
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// An app alias that returns exactly what targetcompany_byclient returns for the same id.
        /// </summary>
        public JsonResult targetcompany_byclientapp(int id)
        {
            return targetcompany_byclient(id);
        }

        /// <summary>
        /// Lists job orders for one company id through GetJobOrderListByCompanyID, with no paging
        /// or session state.
        /// </summary>
        public JsonResult targetcompany_byclient(int id)
        {

            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            var data = JobOrderLogic.GetJobOrderListByCompanyID(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// An app alias that forwards both arguments unchanged to addtag.
        /// </summary>
        public JsonResult addtagapp(string data, int id)
        {
            return addtag(data, id);
        }
        /// <summary>
        /// Passes the raw data string and the id to AddTags and returns its result as JSON. Any
        /// parsing of data is left to AddTags.
        /// </summary>
        public JsonResult addtag(string data, int id)
        {
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            var o = JobOrderLogic.AddTags(data, id);
            return Json(o, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Uses GetShortListApp, a different logic method from the web shortlist action, and the
        /// standard Json helper.
        /// </summary>
        public JsonResult shortlistapp(int id)
        {
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            List<joborder_shortlist> data = JobOrderLogic.GetShortListApp(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Builds the response by hand instead of calling Json so that MaxJsonLength can be raised
        /// to int.MaxValue. This lets a large shortlist serialize without hitting
        /// JavaScriptSerializer's default length limit. Because this is a ContentResult, it needs
        /// no AllowGet flag to answer GET requests.
        /// </summary>
        public ContentResult shortlist(int id)
        {
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            List<joborder_shortlist> data = JobOrderLogic.GetShortList(id);
            // The content type is set explicitly because a ContentResult carries plain text unless
            // told otherwise.
            return new ContentResult()
            {
                ContentType = "application/json",
                Content = new JavaScriptSerializer()
                {
                    MaxJsonLength = int.MaxValue
                }.Serialize(data)
            };
        }

        /// <summary>
        /// Returns the shortlist for one id through GetShortListForMatch, using the default Json
        /// helper and its default length limit.
        /// </summary>
        public JsonResult shortlistformatch(int id)
        {
            JobOrderLogic JobOrderLogic = new JobOrderLogic() { user = GetCurrentUser() };
            List<joborder_shortlist> data = JobOrderLogic.GetShortListForMatch(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Goes to CandidateLogic rather than JobOrderLogic, passing an AIMatchQuery instead of an
        /// id, and returns whatever GetQueryListForMatch produces.
        /// </summary>
        public JsonResult shortlistformatchapp(AIMatchQuery query)
        {

            // The placeholder object is replaced by the call result before serialization, so it is
            // never returned.
            object data = new object();
            CandidateLogic cand = new CandidateLogic() { user = GetCurrentUser() };
            data = cand.GetQueryListForMatch(query);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
    }
}
