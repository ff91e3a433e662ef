/*
 * Each action parses a JSON string into a request object, passes it to BasicLogic with the current
 * user to change a cascade table, clears session entries caching folder or department data, and
 * returns the result as JSON that GET requests may read.
 */
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json;
using SelsaRio.UI.Model;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        /// <summary>
        /// 修改部门、院系级联表
        /// </summary>
        public JsonResult modifybmtable(string data)
        {
            // The department folder cache is cleared on every call, before the change and whatever
            // table is named.
            Session["Globalcustom_dept_folder"] = null;
            var dataI = Core.JsonParser.FormatJson(data);
            var result = new BasicLogic() { user = GetCurrentUser() }.ModifyBMTable(dataI);
            // Other cache entries are cleared only on an exact table-name match, so any other
            // table leaves them in place.
            if (dataI.tablename == "ZPListInfoFolder")
            {
                Session["Globalcustom_list_folder"] = null;
                Session["Globaldocument"] = null;
            }
            if (dataI.tablename == "ZPResumeInfoFolder")
            {
                Session["Globalcustom_candidate_folder"] = null;
            }
            if (dataI.tablename == "actor")
            {
                Session["actor_list_folder"] = null;
            }
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 修改部门、职位级联表
        /// </summary>
        public JsonResult modifydeptcompany(string data)
        {
            var dept_id = 0;

            var dataI = Core.JsonParser.FormatJson(data);
            var result = new BasicLogic() { user = GetCurrentUser() }.ModifyDeptCompanyTable(dataI, ref dept_id);
            // The key uses the dept_id the logic call writes back; if it stays 0, the key is
            // Globaldeptcompany0.
            Session["Globaldeptcompany" + dept_id.ToString()] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 修改招聘项目级联表
        /// </summary>
        public JsonResult highdeptproject(string data)
        {
            var dept_id = 0;

            var dataI = Core.JsonParser.FormatJson(data);
            var result = new BasicLogic() { user = GetCurrentUser() }.HighDeptProjectTable(dataI, ref dept_id);
            // As above, e.g. dept_id 7 clears Globaldeptproject7.
            Session["Globaldeptproject" + dept_id.ToString()] =null;
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
