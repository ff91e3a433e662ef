/*
 * Answers paged JSON searches for people and companies. Each handler binds its query from the
 * request, builds a fresh DataCenterLogic, sets its user from GetCurrentUser, and serialises the
 * result. The app endpoints forward to the same handlers, so both routes return identical data.
 */
using SelsaRio.Entity.Query;
using SelsaRio.Logic;


using System.Web;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// linkedin 搜索控制器
    /// </summary>
    public class linkedin_searchController : baseController
    {
        /// <summary>
        /// 获取职业圈的人员  分页查询 
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <returns></returns>
        public JsonResult listapp(LinkedQuery query)
        {
            return this.list(query);
        }


        public JsonResult list(LinkedQuery query)
        {


            DataCenterLogic logic = new DataCenterLogic();
            logic.user = this.GetCurrentUser();
            // AllowGet is required because MVC refuses to return JSON to GET requests by default.
            return Json(logic.GetPeopleList(query), JsonRequestBehavior.AllowGet);


        }

        /// <summary>
        /// 获取职业圈公司列表  分页查询
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <returns>Json数据</returns>
        public JsonResult company_listapp(LinkedCompanyQuery query)
        {
            return this.company_list(query);
        }


        public JsonResult company_list(LinkedCompanyQuery query)
        {


            DataCenterLogic logic = new DataCenterLogic();
            logic.user = this.GetCurrentUser();
            // Same pattern as list, with a new logic instance per request so no user state carries
            // over between callers.
            return Json(logic.GetCompanyList(query), JsonRequestBehavior.AllowGet);


        }
    }
}
