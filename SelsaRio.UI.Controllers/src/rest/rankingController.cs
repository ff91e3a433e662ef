/*
 * Serves ranking rows as JSON by giving a new RankingLogic the current user and then querying it
 * with the request's CommonQuery.
 */
using SelsaRio.Logic;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using log4net;

namespace SelsaRio.UI.Controllers.rest
{
    public class rankingController : baseController
    {
        /// <summary>
        /// Returns the same result as list for the same query.
        /// </summary>
        public JsonResult listapp(CommonQuery query)
        {
            return list(query);
        }

        public JsonResult list(CommonQuery query)
        {
            RankingLogic m_logic=new RankingLogic();
            m_logic.user = GetCurrentUser();
            BaseList<SelsaRio.Entity.Reoprt.Ranking> list = m_logic.GetList(query);
            // AllowGet lets the JSON go back to GET requests, which MVC refuses by default.
            return Json(list, JsonRequestBehavior.AllowGet);
        }
    }
}
