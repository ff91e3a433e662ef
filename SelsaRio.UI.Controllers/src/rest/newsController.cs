/*
 * Serves news listing, detail and deletion as JSON, each action building a NewsLogic bound to the
 * current user. The app-suffixed actions forward to their plain counterparts. Non-desktop listing
 * shares a DataView through the session key "NewsLogic": page 1 stores it and later pages read it
 * back, so page 1 must be requested first for the cached view to exist.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Logic;
using System.Data;
using System.Web.Mvc;

namespace SelsaRio.UI.Controllers.rest
{
    public class newsController : baseController
    {
        /// <summary>
        /// 手机app列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public JsonResult listapp(CommonQuery query)
        {
            return this.list(query);
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public JsonResult list(CommonQuery query)
        {
            // Only the exact, case-sensitive value "desktop" takes the GetList path without the
            // session; any other value, including null, uses the session-cached branch.
            if (query.external_type != null && query.external_type == "desktop")
            {
                NewsLogic service = new NewsLogic { user = GetCurrentUser() };
                var data = service.GetList(query);
                return this.Json(data, JsonRequestBehavior.AllowGet);
            }
            else
            {
                DataView dataview = null;
                // Pages above 1 reuse the stored view when present; otherwise dataview stays null
                // when passed to GetNewsList.
                if (query.page > 1 && Session["NewsLogic"] != null)
                {
                    dataview = (DataView)Session["NewsLogic"];
                }
                NewsLogic service = new NewsLogic { user = GetCurrentUser() };
                var rt = service.GetNewsList(query, ref dataview);
                // Only page 1 writes the session, so page 0, or page 3 with an empty session,
                // neither reads nor stores a view.
                if (query.page == 1)
                {
                    Session["NewsLogic"] = dataview;
                }
                return this.Json(rt, JsonRequestBehavior.AllowGet);
            }
            
        }

         /// <summary>
        /// 手机app详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
         public JsonResult previewapp(int id)
         {
             return this.preview(id);
         }

        /// <summary>
        /// 详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult preview(int id)
        {
            NewsLogic service = new NewsLogic { user = GetCurrentUser() };
            var data = service.GetDetail(id);
            return this.Json(data, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 手机app删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult delapp(string data)
        {
            return this.del(data);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult del(string data)
        {
            NewsLogic service = new NewsLogic { user = GetCurrentUser() };
            // The posted string is parsed into a dynamic object that Del consumes, and the result
            // is returned as JSON even to GET requests.
            dynamic json = JsonParser.FormatJson(data);
            dynamic result = service.Del(json);
            return this.Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
