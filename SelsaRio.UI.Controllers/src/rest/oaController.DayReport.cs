using System.Web;
using System.Web.Mvc;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;

namespace SelsaRio.UI.Controllers.rest
{
    public partial class oaController : baseController
    {
        /// <summary>
        /// 记录个人日报信息（日报生成）
        /// </summary>
        /// <param name="data">产品、业务、行业、竞争分析等信息</param>
        /// <returns></returns>
        public JsonResult getdayreport(string data)
        {
            dynamic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic myData = JsonParser.FormatJson(data);
            dynamic result = logic.GetDayReport(myData);
            // Json without JsonRequestBehavior.AllowGet throws InvalidOperationException for GET
            // requests, so these actions answer only non-GET calls.
            return Json(result);
        }

        /// <summary>
        /// 获取桌面TO DO信息
        /// </summary>
        /// <returns></returns>
        public JsonResult getdesktoptips()
        {
            dynamic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic result = logic.GetDesktopTips();
            return Json(result);
        }

        public JsonResult refreshindufunc()
        {
            dynamic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic result = logic.RefreshInduFunc();
            return Json(result);
        }

        /// <summary>
        /// 刷新搜索历史
        /// </summary>
        /// <returns></returns>
        public JsonResult refreshsearchhis()
        {
            dynamic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic result = logic.RefreshSearchHis();
            return Json(result);
        }

        /// <summary>
        /// 保存日报
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult savedayrepor(string data)
        {
            dynamic logic = new TodoLogic() { user = GetCurrentUser() };
            // The data string reaches FormatJson with no null or empty check here.
            dynamic myData = JsonParser.FormatJson(data);
            dynamic result = logic.SaveDayReport(myData);
            return Json(result);
        }

        /// <summary>
        /// 删除日程
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult deletetodo(string data)
        {
            dynamic logic = new TodoLogic() { user = GetCurrentUser() };
            dynamic myData = JsonParser.FormatJson(data);
            dynamic result = logic.DeleteOACalendar(myData);
            return Json(result);
        }
    }
}
