/*
 * Exposes client and company operations as MVC actions that answer with JSON. Each action builds a
 * fresh CompanyLogic (in two actions, CompanyMapLogic or CandidateLogic), gives it the requesting
 * user, and returns whatever the logic method yields. String payloads named data are first turned
 * into dynamic values by JsonParser.FormatJson. The list-style actions page through results by
 * keeping a DataView, a SQL string and per-filter customer counts in the ASP.NET session between
 * requests, so page 1 must run before later pages can reuse that state. Actions whose names end in
 * app only forward to the action without that suffix, and the open actions run under a user object
 * built in code.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Web.Mvc;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.UI.Controllers;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// Derives from baseController, whose GetCurrentUser supplies the user for most actions here.
    /// Every public method is an action returning a JsonResult.
    /// </summary>
    public class clientController : baseController
    {
        /// <summary>
        /// Forwards unchanged to check_exists, so both routes give the same answer and any change
        /// there applies here too.
        /// </summary>
        public JsonResult check_existsapp(string name) {
			return check_exists(name);
		
		}
		

		
		/// <summary>
		/// The logic object receives the current user before the call, and whatever check_exists
		/// returns for the name is serialized as is. A null or empty name is passed on without any
		/// check here.
		/// </summary>
		public JsonResult check_exists(string name) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object list = logic.check_exists(name);
            return Json(list);
			
		}
		

		/// <summary>
		/// Forwards to list, so it shares list's branches and session paging state.
		/// </summary>
		public JsonResult listapp(ClientQuery query) {
			return list(query);
		
		}
		

		/// <summary>
		/// Runs CheckHROpen under a User built here with UserID -99 and UserName admin instead of
		/// the session user. The data string is read as JSON text with Newtonsoft.Json rather than
		/// JsonParser.
		/// </summary>
		public JsonResult checkhropen(string data) {
			
            User currentUser = new User();
            currentUser.UserID = -99;
            currentUser.UserName = "admin";
            // The non-generic DeserializeObject returns object, which is why the result is cast
            // with as to the Check model.
            SelsaRio.Entity.ConvertModels.Check check = Newtonsoft.Json.JsonConvert.DeserializeObject(data,typeof(SelsaRio.Entity.ConvertModels.Check)) as SelsaRio.Entity.ConvertModels.Check;
			CompanyLogic logic = new CompanyLogic();
			logic.user = currentUser;
			object list = logic.CheckHROpen(check);
            return Json(list);
			
		}
		

		/// <summary>
		/// Takes no arguments; the result depends only on the current user given to the logic.
		/// </summary>
		public JsonResult getlastaddprojectcustomer() {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object list = logic.GetLastAddProjectCustomer();
            return Json(list);
			
		}
		

		/// <summary>
		/// Passes the numeric id straight to GetListSheetRemark and serializes its result.
		/// </summary>
		public JsonResult getlistsheetremark(int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object list = logic.GetListSheetRemark(id);
            return Json(list);
			
		}
		

		/// <summary>
		/// Sends the id to WorkNameSetColor; worknamecancelcolor below has the same shape and calls
		/// WorkNameCancelColor.
		/// </summary>
		public JsonResult worknamesetcolor(int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object list = logic.WorkNameSetColor(id);
            return Json(list);
			
		}
		

		public JsonResult worknamecancelcolor(int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object list = logic.WorkNameCancelColor(id);
            return Json(list);
			
		}
		

		/// <summary>
		/// Chooses one of three paths. allow_new_job equal to 1 is checked first and reads no
		/// session state. Otherwise external_type "desktop" uses its own cached view. Anything else
		/// runs the general paged listing. Example: {allow_new_job:1, external_type:"desktop"}
		/// takes the first path and never touches the desktop cache.
		/// </summary>
		public JsonResult list(ClientQuery query) {

            if(query.allow_new_job == 1)
            {
                CompanyLogic logic2 = new CompanyLogic();
			    logic2.user = GetCurrentUser();
                object list2 = logic2.GetCompanyListForNewProjectSimple(query);
                return Json(list2);
            }
            else if (query.external_type != null && query.external_type == "desktop") {
                DataView view2 = null;
                // The desktop cache is read on every page, page 1 included, so a first page still
                // receives the view left by the previous desktop listing in this session.
                if (Session["ClientLogicForDesktop"] != null)
                {
                    view2 = ((DataView)Session["ClientLogicForDesktop"]);
                }
                CompanyLogic logic3 = new CompanyLogic();
                logic3.user = GetCurrentUser();
                // view2 goes by ref, so GetCompanyListForDesktop can both use the cached view and
                // hand back a replacement.
                object list3 = logic3.GetCompanyListForDesktop(query,ref view2);
                // Only page 1 writes the view back. Whatever the logic puts into view2 on later
                // pages is dropped when the request ends.
                if (query.page == 1)
                {
                    Session["ClientLogicForDesktop"] = view2;
                }
                return Json(list3);
            }
            else
            {
                // Page 1 starts with a null view and an empty SQL string, so the logic builds them
                // fresh; later pages pick them up from the session.
                DataView view = null;
                string sql = "";
                // On page 2 after page 1, the view and SQL saved by page 1 are reused. If the
                // session lost them or page 1 never ran, view stays null and sql stays empty, just
                // as on page 1.
                if (query.page > 1)
                {
                    if (Session["ClientLogic"] != null)
                    {
                        view = ((DataView)Session["ClientLogic"]);
                    }
                    if (Session["ClientLogicSql"] != null)
                    {
                        sql = Session["ClientLogicSql"].ToString();
                    }
                }
			    CompanyLogic logic = new CompanyLogic();
			    logic.user = GetCurrentUser();
                // Defaults to "0" and is replaced only when byfilter matches one of four known
                // filters that already have a stored count. byfilter 0, or any other value, leaves
                // "0".
                string globalCustomerCount = "0";
                if (query.byfilter != 0)
                {
                    // Each filter has its own session slot, and the suffixes do not follow the
                    // order checked: SR_ME_JOIN_MR uses F3, MR_ME_INPUT_MR uses F1,
                    // MR_OTHER_INPUT_MR uses F2 and SR_OTHER_JOIN_MR uses F4. Keep this mapping
                    // identical in the write-back block below and in the other listing actions.
                    if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR && Session["GlobalCustomerCountF3"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF3"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR && Session["GlobalCustomerCountF1"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF1"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR && Session["GlobalCustomerCountF2"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF2"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR && Session["GlobalCustomerCountF4"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF4"].ToString();
                    }
                }
                // GetCompanyList sets this through ref. When it comes back true, the view is
                // stored even on a page after the first.
                bool checkReloadSchema = false;
                // view, globalCustomerCount, sql and checkReloadSchema are all ref arguments. The
                // logic can read the cached values and return replacements, which the lines below
                // save.
                object list = logic.GetCompanyList(query, ref view, ref globalCustomerCount, ref sql,ref checkReloadSchema);
                // Example: page 1 always stores the returned view. Page 3 stores it only if
                // checkReloadSchema became true; otherwise the view saved by page 1 stays cached.
                if (query.page == 1 || checkReloadSchema)
                {
                    Session["ClientLogic"] = view;
                }
                // An empty string never overwrites a stored query, so a call that returns no SQL
                // keeps the previous one in the session.
                if (sql != "")
                {
                    Session["ClientLogicSql"] = sql;
                }
                // Writes the count, possibly updated by the logic, back into the slot it was read
                // from, so the next page of the same filter reuses it. Filters outside the four
                // get no slot and nothing is stored.
                if (query.byfilter != 0)
                {
                    if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR)
                    {
                        Session["GlobalCustomerCountF3"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR)
                    {
                        Session["GlobalCustomerCountF1"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR)
                    {
                        Session["GlobalCustomerCountF2"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR)
                    {
                        Session["GlobalCustomerCountF4"] = globalCustomerCount;
                    }
                }
			    return Json(list);
			}
		}
		

		/// <summary>
		/// Follows list's general path without the new-job and desktop branches, calling GetBDList
		/// instead. It reads and writes the same ClientLogic, ClientLogicSql and
		/// GlobalCustomerCount keys. So a page 2 here after a page 1 of list or listmorefield
		/// reuses the view and SQL that action saved.
		/// </summary>
		public JsonResult bdlist(ClientQuery query) {
			
            DataView view = null;
            string sql = "";
            if (query.page > 1)
            {
                if (Session["ClientLogic"] != null)
                {
                    view = ((DataView)Session["ClientLogic"]);
                }
                if (Session["ClientLogicSql"] != null)
                {
                    sql = Session["ClientLogicSql"].ToString();
                }
            }
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
            string globalCustomerCount = "0";
            // Same filter-to-slot mapping as in list: F3, F1, F2 and F4 in this order of checks.
            if (query.byfilter != 0)
            {
                if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR && Session["GlobalCustomerCountF3"] != null)
                {
                    globalCustomerCount = Session["GlobalCustomerCountF3"].ToString();
                }
                else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR && Session["GlobalCustomerCountF1"] != null)
                {
                    globalCustomerCount = Session["GlobalCustomerCountF1"].ToString();
                }
                else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR && Session["GlobalCustomerCountF2"] != null)
                {
                    globalCustomerCount = Session["GlobalCustomerCountF2"].ToString();
                }
                else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR && Session["GlobalCustomerCountF4"] != null)
                {
                    globalCustomerCount = Session["GlobalCustomerCountF4"].ToString();
                }
            }
            bool checkReloadSchema = false;
			object list = logic.GetBDList(query, ref view, ref globalCustomerCount, ref sql,ref checkReloadSchema);
            // Same storing rules as list: page 1 or a schema reload replaces the cached view, and
            // a non-empty SQL string replaces the stored one.
            if (query.page == 1 || checkReloadSchema)
            {
                Session["ClientLogic"] = view;
            }
            if (sql != "")
            {
                Session["ClientLogicSql"] = sql;
            }
            if (query.byfilter != 0)
            {
                if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR)
                {
                    Session["GlobalCustomerCountF3"] = globalCustomerCount;
                }
                else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR)
                {
                    Session["GlobalCustomerCountF1"] = globalCustomerCount;
                }
                else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR)
                {
                    Session["GlobalCustomerCountF2"] = globalCustomerCount;
                }
                else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR)
                {
                    Session["GlobalCustomerCountF4"] = globalCustomerCount;
                }
            }
            return Json(list);
			
		}
		

		/// <summary>
		/// Mirrors list branch for branch. Only the general path differs, calling
		/// GetCompanyListMoreField; the new-job and desktop branches call the same logic methods as
		/// list.
		/// </summary>
		public JsonResult listmorefield(ClientQuery query) {
            if (query.allow_new_job == 1)
            {
                CompanyLogic logic2 = new CompanyLogic();
                logic2.user = GetCurrentUser();
                object list2 = logic2.GetCompanyListForNewProjectSimple(query);
                return Json(list2);
            }
            else if (query.external_type != null && query.external_type == "desktop")
            {
                DataView view2 = null;
                if (Session["ClientLogicForDesktop"] != null)
                {
                    view2 = ((DataView)Session["ClientLogicForDesktop"]);
                }
                CompanyLogic logic3 = new CompanyLogic();
                logic3.user = GetCurrentUser();
                object list3 = logic3.GetCompanyListForDesktop(query, ref view2);
                if (query.page == 1)
                {
                    Session["ClientLogicForDesktop"] = view2;
                }
                return Json(list3);
            }
            else
            {
                DataView view = null;
                string sql = "";
                // Only pages after the first reuse the cached view and SQL, exactly as in list.
                if (query.page > 1)
                {
                    if (Session["ClientLogic"] != null)
                    {
                        view = ((DataView)Session["ClientLogic"]);
                    }
                    if (Session["ClientLogicSql"] != null)
                    {
                        sql = Session["ClientLogicSql"].ToString();
                    }
                }
                CompanyLogic logic = new CompanyLogic();
                logic.user = GetCurrentUser();
                string globalCustomerCount = "0";
                if (query.byfilter != 0)
                {
                    if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR && Session["GlobalCustomerCountF3"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF3"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR && Session["GlobalCustomerCountF1"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF1"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR && Session["GlobalCustomerCountF2"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF2"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR && Session["GlobalCustomerCountF4"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF4"].ToString();
                    }
                }
                bool checkReloadSchema = false;
                // Shares its session keys with list and bdlist. Moving between these actions on a
                // page after the first reuses the other action's cached view unless page 1 is
                // requested again or the logic reports a schema reload.
                object list = logic.GetCompanyListMoreField(query, ref view, ref globalCustomerCount, ref sql,ref checkReloadSchema);
                if (query.page == 1 || checkReloadSchema)
                {
                    Session["ClientLogic"] = view;
                }
                if (sql != "")
                {
                    Session["ClientLogicSql"] = sql;
                }
                if (query.byfilter != 0)
                {
                    if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR)
                    {
                        Session["GlobalCustomerCountF3"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR)
                    {
                        Session["GlobalCustomerCountF1"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR)
                    {
                        Session["GlobalCustomerCountF2"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR)
                    {
                        Session["GlobalCustomerCountF4"] = globalCustomerCount;
                    }
                }
                return Json(list);
			}
		}
		

		/// <summary>
		/// Answers null JSON for the new-job and desktop cases, so only the general path produces a
		/// listing. That path still reads and writes this session's cached view, SQL and filter
		/// counts.
		/// </summary>
		public JsonResult listmorefieldopen(ClientQuery query) {
            if (query.allow_new_job == 1)
            {
                return Json(null);
            }
            else if (query.external_type != null && query.external_type == "desktop")
            {
                return Json(null);
            }
            else
            {
                DataView view = null;
                string sql = "";
                if (query.page > 1)
                {
                    if (Session["ClientLogic"] != null)
                    {
                        view = ((DataView)Session["ClientLogic"]);
                    }
                    if (Session["ClientLogicSql"] != null)
                    {
                        sql = Session["ClientLogicSql"].ToString();
                    }
                }
                // GetCurrentUser is not consulted here; the logic runs under this User built in
                // code with UserID -99 and UserName admin.
                User currentUser = new User();
                currentUser.UserID = -99;
                currentUser.UserName = "admin";
                CompanyLogic logic = new CompanyLogic();
                logic.user = currentUser;
                string globalCustomerCount = "0";
                if (query.byfilter != 0)
                {
                    if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR && Session["GlobalCustomerCountF3"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF3"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR && Session["GlobalCustomerCountF1"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF1"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR && Session["GlobalCustomerCountF2"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF2"].ToString();
                    }
                    else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR && Session["GlobalCustomerCountF4"] != null)
                    {
                        globalCustomerCount = Session["GlobalCustomerCountF4"].ToString();
                    }
                }
                bool checkReloadSchema = false;
                // Same ref contract as GetCompanyList in list: the four ref values come back
                // possibly replaced and are saved below under the same rules.
                object list = logic.GetCompanyListMoreFieldOpen(query, ref view, ref globalCustomerCount, ref sql,ref checkReloadSchema);
                if (query.page == 1 || checkReloadSchema)
                {
                    Session["ClientLogic"] = view;
                }
                if (sql != "")
                {
                    Session["ClientLogicSql"] = sql;
                }
                if (query.byfilter != 0)
                {
                    if (query.byfilter == FilterQuery.FILTER_SR_ME_JOIN_MR)
                    {
                        Session["GlobalCustomerCountF3"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_ME_INPUT_MR)
                    {
                        Session["GlobalCustomerCountF1"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_MR_OTHER_INPUT_MR)
                    {
                        Session["GlobalCustomerCountF2"] = globalCustomerCount;
                    }
                    else if (query.byfilter == FilterQuery.FILTER_SR_OTHER_JOIN_MR)
                    {
                        Session["GlobalCustomerCountF4"] = globalCustomerCount;
                    }
                }
                return Json(list);
			}
		}
		

		/// <summary>
		/// Forwards unchanged to del.
		/// </summary>
		public JsonResult delapp(string data) {
			return del(data);
		
		}
		

		/// <summary>
		/// Passes the raw data string, which is not parsed by JsonParser here, together with the id
		/// to AddTags.
		/// </summary>
		public JsonResult addtag(string data, int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object result = logic.AddTags(data, id);
            return Json(result);
			
		}
		

		public JsonResult del(string data){
			
			JsonParser.FormatJson(data);
			object result = new object();
            return Json(result);
			
		}
		

		/// <summary>
		/// RefreshDeptCompany returns a BaseEntity&lt;string, string&gt;, and that typed value is
		/// serialized as is.
		/// </summary>
		public JsonResult refreshdeptcompany(int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			BaseEntity<string, string> result = logic.RefreshDeptCompany(id);
            return Json(result);
			
		}
		

		/// <summary>
		/// The data string is converted by JsonParser.FormatJson and handed to DeleteCustomerList.
		/// Because the argument is dynamic, the call binds at run time, so a payload shape no
		/// overload accepts fails as a runtime binder error rather than at compile time.
		/// </summary>
		public JsonResult deletecustomerlist(string data) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.DeleteCustomerList(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Forwards unchanged to details.
		/// </summary>
		public JsonResult detailsapp(int id) {
			return details(id);
		
		}
		

		/// <summary>
		/// Looks up one company by numeric id under the current user and returns the logic's result
		/// as JSON.
		/// </summary>
		public JsonResult details(int id) {
				
				CompanyLogic logic = new CompanyLogic();
				logic.user = GetCurrentUser();
				object result = logic.GetCompanyDetailsByID(id);
				return Json(result);
			
		}
		

		/// <summary>
		/// Hands both the name and an id to GetIDByName and serializes whatever it returns.
		/// </summary>
		public JsonResult getidbyname(string name, int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object companyid = logic.GetIDByName(name,id);
			return Json(companyid);

		}

        /// <summary>
        /// Both id and type are passed unchanged to GetTicket; this action does no range checking
        /// of its own.
        /// </summary>
        public JsonResult getticket(int id, int type)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            object ticket = logic.GetTicket(id,type);
            return Json(ticket);

        }

        /// <summary>
        /// Like addtag, sends the raw data string and the id to the logic without parsing them
        /// first.
        /// </summary>
        public JsonResult addanothername(string data, int id)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            object result = logic.AddAnotherNames(data, id);
            return Json(result);

        }
		

		/// <summary>
		/// Runs GetCompanyDetailsByIDMoreFieldOpen under the same constructed user as
		/// listmorefieldopen, with UserID -99 and UserName admin.
		/// </summary>
		public JsonResult detailsmorefieldopen(int id) {
				
				User currentUser = new User();
                currentUser.UserID = -99;
                currentUser.UserName = "admin";
                CompanyLogic logic = new CompanyLogic();
				logic.user = currentUser;
                object result = logic.GetCompanyDetailsByIDMoreFieldOpen(id);
				return Json(result);
			
		}
		

        /// <summary>
        /// Keyed by a project id rather than a company id, under the same constructed user as
        /// detailsmorefieldopen.
        /// </summary>
        public JsonResult detailsmorefieldbypidopen(int pid)
        {

            User currentUser = new User();
            currentUser.UserID = -99;
            currentUser.UserName = "admin";
            CompanyLogic logic = new CompanyLogic();
            logic.user = currentUser;
            object result = logic.GetCompanyDetailsByProjectIDMoreFieldOpen(pid);
            return Json(result);

        }

        /// <summary>
        /// Counterpart of detailsmorefieldopen that uses the session user from GetCurrentUser.
        /// </summary>
        public JsonResult detailsmorefield(int id) {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
			object result = logic.GetCompanyDetailsByIDMoreField(id);
            return Json(result);

        }


        /// <summary>
        /// Looks a company up by name instead of id. The name reaches the logic unchecked, so empty
        /// or null input is handled only there.
        /// </summary>
        public JsonResult detailsbyname(string name)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            object result = logic.GetCompanyDetailsByName(name);
            return Json(result);

        }

        /// <summary>
        /// The only lookup here that uses CompanyMapLogic. detailsbyconnectidmorefield below takes
        /// the same kind of id but goes through CompanyLogic.
        /// </summary>
        public JsonResult detailsbyconnectid(int id) {

            CompanyMapLogic logic = new CompanyMapLogic();
            logic.user = GetCurrentUser();
            object result = logic.GetCompanyDetailsByConnectID(id);
            return Json(result);

        
		}


        public JsonResult detailsbyconnectidmorefield(int id)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            object result = logic.GetCompanyDetailsByConnectIDMoreField(id);
            return Json(result);


        }

        /// <summary>
        /// Takes a project id, not a company id, and returns GetPayTitle's result.
        /// </summary>
        public JsonResult getpaytitle(int projectid) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object result = logic.GetPayTitle(projectid);
            return Json(result);
			
		}


		/// <summary>
		/// Forwards unchanged to contracts.
		/// </summary>
		public JsonResult contractsapp(int id) {
			return contracts(id);
		
		}
		

		/// <summary>
		/// Returns GetContractsByCompanyID's result for the given company id.
		/// </summary>
		public JsonResult contracts(int id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object result = logic.GetContractsByCompanyID(id);
            return Json(result);
			
		}
		

		/// <summary>
		/// Forwards unchanged to add.
		/// </summary>
		public JsonResult addapp(string data){
			return add(data);
		
		}
		

		/// <summary>
		/// Parses data and hands it to ModifyCompany. The action itself does not distinguish adding
		/// from changing a company.
		/// </summary>
		public JsonResult add(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.ModifyCompany(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Same parse-and-forward shape as add, calling AddBD.
		/// </summary>
		public JsonResult addbd(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.AddBD(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Parses data and passes the dynamic result to AddToMapping.
		/// </summary>
		public JsonResult addtomapping(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.AddToMapping(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Parses data for HRWriteCVRemark; gethrwritecvremark below reads remarks back by resume
		/// id.
		/// </summary>
		public JsonResult hrwritecvremark(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.HRWriteCVRemark(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Takes a resume id and passes it straight to GetHRWriteCVRemark.
		/// </summary>
		public JsonResult gethrwritecvremark(int resumeid) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			object list = logic.GetHRWriteCVRemark(resumeid);
            return Json(list);
		
		}
		

		/// <summary>
		/// Parses data and passes it to ModifyCompanyMoreField, the companion of add for the
		/// more-field form.
		/// </summary>
		public JsonResult addmorefield(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.ModifyCompanyMoreField(ids);
            return Json(result);
			
		}
		
        /// <summary>
        /// Same as addmorefield, but calls ModifyCompanyMoreFieldByConnectID.
        /// </summary>
        public JsonResult addmorefieldbyconnectid(string data)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.ModifyCompanyMoreFieldByConnectID(ids);
            return Json(result);

        }

        /// <summary>
        /// Parses data and hands it to ModifyConnectInfo under the current user.
        /// </summary>
        public JsonResult modifyconnectinfo(string data)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.ModifyConnectInfo(ids);
            return Json(result);

        }


        /// <summary>
        /// Unlike the other open actions, this one uses GetCurrentUser rather than a constructed
        /// user.
        /// </summary>
        public JsonResult addforelrorenopen(string data)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.ModifyCompanyForElroRenOpen(ids);
            return Json(result);

        }

		/// <summary>
		/// Parses data and passes it to AddDeptResume.
		/// </summary>
		public JsonResult adddeptresume(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.AddDeptResume(ids);
            return Json(result);
			
		}

        /// <summary>
        /// Forwards unchanged to contractadd.
        /// </summary>
        public JsonResult contractaddapp(string data)
        {
            return contractadd(data);

        }



        /// <summary>
        /// Parses data and hands the dynamic value to AddContract.
        /// </summary>
        public JsonResult contractadd(string data)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.AddContract(ids);
            return Json(result);

        }
        

		/// <summary>
		/// Forwards unchanged to getContracts.
		/// </summary>
		public JsonResult getContractsapp(int client_id) {
			return getContracts(client_id);
		
		}
		

		/// <summary>
		/// GetContractsHaveRight returns a List&lt;BaseUser&gt;, which is serialized as a JSON
		/// array.
		/// </summary>
		public JsonResult getContracts(int client_id) {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			List<BaseUser> list = logic.GetContractsHaveRight(client_id);
            return Json(list);
			
		}


        /// <summary>
        /// Same as getContracts, but calls GetContractsHaveRightMoreField.
        /// </summary>
        public JsonResult getContractsMoreField(int client_id)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            List<BaseUser> list = logic.GetContractsHaveRightMoreField(client_id);
            return Json(list);

        }


		/// <summary>
		/// Forwards unchanged to delete.
		/// </summary>
		public JsonResult deleteapp(string data) {
			return delete(data);
		
		}
		

		/// <summary>
		/// Parses data and passes it to CompanyLogic.Delete, which is separate from
		/// deletecustomerlist's DeleteCustomerList.
		/// </summary>
		public JsonResult delete(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.Delete(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Parses data and passes it to MoveLSR.
		/// </summary>
		public JsonResult movelsr(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.MoveLSR(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Parses data and passes it to DelTarget.
		/// </summary>
		public JsonResult deltarget(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.DelTarget(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Parses data and passes it to DeleteSC.
		/// </summary>
		public JsonResult deletesc(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.DeleteSC(ids);
            return Json(result);
			
		}
        

        /// <summary>
        /// Parses data and passes it to MergeProject on CompanyLogic.
        /// </summary>
        public JsonResult mergeproject(string data)
        {
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.MergeProject(ids);
            return Json(result);
			
		}
		

		/// <summary>
		/// Parses data and passes it to MergeCompany.
		/// </summary>
		public JsonResult mergecompany(string data){
			
			CompanyLogic logic = new CompanyLogic();
			logic.user = GetCurrentUser();
			dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.MergeCompany(ids);
            return Json(result);
			
		}

        /// <summary>
        /// The only action here that uses CandidateLogic, so candidate merges do not go through
        /// CompanyLogic.
        /// </summary>
        public JsonResult mergecandidate(string data)
        {

            CandidateLogic logic = new CandidateLogic();
            logic.user = GetCurrentUser();
            dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.MergeCandidate(ids);
            return Json(result);

        }


        /// <summary>
        /// Parses data and passes it to MatchEditClient; like every other parse-and-forward action,
        /// it returns the logic's result without inspecting it.
        /// </summary>
        public JsonResult matcheditclient(string data)
        {

            CompanyLogic logic = new CompanyLogic();
            logic.user = GetCurrentUser();
            dynamic ids = JsonParser.FormatJson(data);
            dynamic result = logic.MatchEditClient(ids);
            return Json(result);

        }
	}
}
