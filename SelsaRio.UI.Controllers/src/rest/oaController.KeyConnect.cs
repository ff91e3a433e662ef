/*
 * Serves the JSON endpoints for client contacts: changing, deleting, adding, mapping right-side
 * list data, and paging through contact lists. Each action parses its `data` JSON with JsonParser,
 * gives a new KeyConnectLogic or BasicLogic object a user, calls one logic method, and returns the
 * result as JSON that GET requests may also receive. Signed-in actions take the user from
 * GetCurrentUser. The open-form actions build their own User instead. Both list actions share one
 * session entry holding the DataView that later pages reuse.
 */
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.OA;
using SelsaRio.Logic;
using SelsaRio.Logic.OA;
using SelsaRio.UI.Model;
using System.Data;
using System.Web.Mvc;
namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        #region  客户联系

        #region 修改客户联系
        public JsonResult makekeyconnect(string data)
        {
            dynamic argument = JsonParser.FormatJson(data);
            // A new logic object is made on every request, so the only per-user state it holds is
            // the user set here.
            var logic = new KeyConnectLogic{user=base.GetCurrentUser()}; 
            object rst = logic.MakeKeyConnect(argument);
            return Json(rst, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 删除客户联系
        public JsonResult deleteclientls(string data)
        {
            dynamic argument = JsonParser.FormatJson(data);
            var logic = new KeyConnectLogic { user = base.GetCurrentUser() };
            object rst = logic.DeleteClientLS(argument);
            return Json(rst, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 添加客户联系（手机）
       /// <summary>
       /// Passes straight to addkeyconnect, so the phone and web add requests run the same code and
       /// return the same result.
       /// </summary>
       public JsonResult addkeyconnectapp(string data)
        {
            return addkeyconnect(data);
        }
        #endregion
        #region  添加客戶聯繫
        public JsonResult addkeyconnect(string data)
        {
            dynamic argument = JsonParser.FormatJson(data);
            var logic = new KeyConnectLogic { user = base.GetCurrentUser() };
            object rst = logic.Add(argument);
            return Json(rst, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #region  映射customer右侧列表数据
        public JsonResult mappingright(string data)
        {
            dynamic argument = JsonParser.FormatJson(data);
            var logic = new KeyConnectLogic{user=base.GetCurrentUser()};
            object rst = logic.MappingRight(argument);
            return Json(rst, JsonRequestBehavior.AllowGet);
        }

        public JsonResult getmappingright(int companyid)
        {
            var logic = new KeyConnectLogic { user = base.GetCurrentUser() };   
            object rst = logic.GetMappingRight(companyid);
            return Json(rst,JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 公开表单添加客户
        //关联的客戶表為公開表，在公開的表單上添加客户時，登录用户為admin
        public JsonResult addkeyconnectopen(string data)
        {
            //处理user不存在时logic必需的user参数
            User u1 = new User();
            // No signed-in user is read here; the logic object still needs one, so this User with
            // ID -99 and name admin is passed in its place.
            u1.UserID = -99;
            u1.UserName = "admin";

            dynamic argument = JsonParser.FormatJson(data);
            var logic = new KeyConnectLogic {user = u1};
            object rst = logic.AddOpen(argument);
            return Json(rst, JsonRequestBehavior.AllowGet);
        }

        public JsonResult checkfulltextopen()
        {
            //处理user不存在时logic必需的user参数
            User u1 = new User();
            u1.UserID = -99;
            u1.UserName = "admin";

            // BasicLogic does this check, not KeyConnectLogic, and its BaseEntity result is
            // serialized as it is.
            var logic = new BasicLogic { user = u1 };
            BaseEntity<object, string> entity = logic.CheckFullText();
            return Json(entity, JsonRequestBehavior.AllowGet);
        }

        public JsonResult keyconnectcheckopen(string data)
        {
            //处理user不存在时logic必需的user参数
            User u1 = new User();
            u1.UserID = -99;
            u1.UserName = "admin";

            dynamic argument = JsonParser.FormatJson(data);
            var logic = new KeyConnectLogic { user = u1 };
            // CheckOpen runs under the same fixed admin user as addkeyconnectopen.
            object rst = logic.CheckOpen(argument);
            return Json(rst, JsonRequestBehavior.AllowGet);
        }
        #endregion
        #endregion

        #region 客戶聯繫查詢列表
        public JsonResult keyconnectlistapp(KeyConnectQuery query)
        {
            // Passes straight to keyconnectlist, so the phone list uses the same session-cached
            // paging.
            return keyconnectlist(query);
        }
        public JsonResult keyconnectlist(KeyConnectQuery query)
        {
            DataView dv = null;
            // Only pages after the first read the cached view. For example, page 1 stores the
            // DataView and page 3 gets it back from the session. If the session is empty, dv stays
            // null, and GetConnectList receives null by ref.
            if (query.page > 1 && Session["KeyConnectLogic"] != null)
            {
                dv = (DataView)Session["KeyConnectLogic"];
            }
            var logic = new KeyConnectLogic { user = base.GetCurrentUser() };
            var rst = logic.GetConnectList(query, ref dv);
            // Only page 1 writes the session entry, with whatever dv holds after GetConnectList.
            // Page 0 or below neither reads nor writes it.
            if (query.page == 1)
            {
                Session["KeyConnectLogic"] = dv;
            }
            return Json(rst,  JsonRequestBehavior.AllowGet);
        }


        public JsonResult keyconnectlistmorefield(KeyConnectQuery query)
        {
            DataView dv = null;
            // This action uses the same "KeyConnectLogic" session key as keyconnectlist, so a
            // page-1 call to either one replaces the view that the other's later pages read.
            if (query.page > 1 && Session["KeyConnectLogic"] != null)
            {
                dv = (DataView)Session["KeyConnectLogic"];
            }
            var logic = new KeyConnectLogic { user = base.GetCurrentUser() };
            var rst = logic.GetListMoreField(query, ref dv);
            if (query.page == 1)
            {
                Session["KeyConnectLogic"] = dv;
            }
            return Json(rst,JsonRequestBehavior.AllowGet);
        }
        #endregion

        public JsonResult massDeleteKeyconnectapp(string data)
        {
            // Passes straight to massDeleteKeyconnect with the same data string.
            return massDeleteKeyconnect(data);
        }
    }
}
