/*
 * JSON endpoints for department documents, company maps, resumes, network-drive status and BM
 * tables, each delegating to a BasicLogic instance created per request and bound to the current
 * user. Most actions parse the data string with JsonParser.FormatJson, pass the result to one
 * BasicLogic method and return its result as JSON, with GET requests allowed. Actions that change
 * cached data also clear "Global…" session entries so later reads rebuild them. For the
 * ref-identity actions, the cleared key is known only after the logic call.
 */
using SelsaRio.UI.Model;
using System.Web;
using SelsaRio.Core;
using System.Web.Mvc;
using SelsaRio.Entity;
using Newtonsoft.Json;
using SelsaRio.Logic;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class dataController : baseController
    {
        /// <summary>
        /// 维护文件规范树
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult associationdocumentmap(string data)
        {
            // The logic call sets identity through ref; if it leaves identity unchanged, the
            // cleared key becomes "Globaldocumentmap0".
            int identity = 0;
            var para = JsonParser.FormatJson(data);//得到对象
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.AssociationDocumentMapTable(para, ref identity);
            // Nulling the session entry drops the cached map for this identity. This must come
            // after the call, because the key depends on the identity it returns.
            Session["Globaldocumentmap" + identity] = null;
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 得到CRX链接
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult crxurl(string data)
        {
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.CRXUrl();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 表格修改记录沟通
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult modifydeptcompanymap(string data)
        {
            int identity = 0;
            var para = JsonParser.FormatJson(data);//得到对象
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.ModifyDeptCompanyTable(para, ref identity);

            // If identity comes back as 12, the entry "Globaldeptcompany12" is cleared and every
            // other identity's cache stays in place.
            Session["Globaldeptcompany" + identity] = null;//清除缓存
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 得到网盘状态
        /// </summary>
        /// <returns></returns>
        public JsonResult getchecknet()
        {
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.GetCheckNet();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 保存网盘状态
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult savechecknet(string data)
        {
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var para = JsonParser.FormatJson(data);//得到对象
            // SaveCheckNet's return value is sent back as is.
            var identity = logic.SaveCheckNet(para);
            return Json(identity, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 移动BM表格
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult movebmtable(string data)
        {

            // These six fixed keys are cleared before the move runs and no matter how MoveBMTable
            // turns out, so the caches are dropped even if the move fails.
            Session["Globalcustom_dept_folder"] = null;
            Session["Globalcandidate"] = null;
            Session["Globalclient"] = null;
            Session["Globalproject"] = null;
            Session["Globaldocument"] = null;
            Session["Globaltag"] = null;

            var para = JsonParser.FormatJson(data);//得到对象
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.MoveBMTable(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 表格修改记录简历
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult modifydeptresume(string data)
        {
            int identity = 0;
            var para = JsonParser.FormatJson(data);//得到对象
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.ModifyDeptResumeTable(para, ref identity);

            // This is cleared only after ModifyDeptResumeTable returns, so an exception in that
            // call leaves the cached entry in place.
            Session["Globaldeptresume" + identity] = null;//清除缓存
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 动态树形加载简历档案（明细）
        /// </summary>
        /// <returns></returns>
        public JsonResult deptresumemore(int id,int presumeid)
        {
            // id and presumeid are non-nullable ints, so MVC model binding throws if either is
            // missing from the request, before this body runs.
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            var result = logic.GetDeptResumeTreeMore(id,presumeid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 表格修改记录简历
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult modifydeptresumenote(string data)
        {            
            var para = JsonParser.FormatJson(data);//得到对象
            var logic = new BasicLogic() { user = this.GetCurrentUser() };
            // Unlike modifydeptresume, this action clears no session entry after the change.
            var result = logic.ModifyDeptResumeNote(para);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
