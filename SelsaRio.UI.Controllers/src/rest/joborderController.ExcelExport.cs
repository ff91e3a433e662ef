/*
 * Handles candidate onboarding, rejection and recommendation feedback as JSON actions, and exports
 * job order and candidate lists as .xls downloads. Each JSON action builds a JobOrderLogic for the
 * current user, parses the posted data string with JsonParser.FormatJson, passes the resulting
 * dynamic object to one logic method, and returns that result as JSON, with GET requests allowed.
 * Each export builds a FileLogic for the current user, takes the byte array it produces and
 * returns it with the application/ms-excel type. Actions ending in "app" only forward to another
 * action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.Logic;
using SelsaRio.Entity.Query;
namespace SelsaRio.UI.Controllers.rest
{
    public partial class joborderController : baseController
    {
        /// <summary>
        /// 人才Onboard
        /// </summary>
        /// <param name="data">数据</param>
        public JsonResult onboard(string data, int shortlist)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic() { user = base.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            // The shortlist value from the request goes straight to Onboard; onboardbatch calls
            // the same method with a fixed 1, so the two actions differ only in that argument.
            dynamic result = joborderlogic.Onboard(obj, shortlist);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 批量Onboard
        /// </summary>
        public JsonResult onboardbatch(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic() { user = base.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            dynamic result = joborderlogic.Onboard(obj, 1);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 项目导出Excel
        /// </summary>
        public FileResult exportlistapp(JoborderQuery query)
        {
            // Forwards the same query, so both actions return the same file under the same name.
            return exportlist(query);
        }
        /// <summary>
        /// 项目导出Excel
        /// </summary>
        public FileResult exportlist(JoborderQuery query)
        {
            FileLogic logic = new FileLogic() { user = base.GetCurrentUser() };
            Byte[] file = logic.GetJobOrderListFile(query);
            // The download name ends in an eight-digit year, month and day stamp taken from the
            // server's local clock, so exports made on the same day share a name.
            return File(file, "application/ms-excel", "项目列表" + System.DateTime.Now.ToString("yyyyMMdd") + ".xls");
        }
        /// <summary>
        /// 项目候选人导出Excel
        /// </summary>
        public FileResult exportcandidatelistapp(int id)
        {
            // Passes the literal "all" as the id list, so the rows exported are whatever
            // GetJobOrderCandidateListFile returns for that value.
            return exportcandidatelist(id, "all");
        }
        /// <summary>
        /// 筛选出来的项目列表导出Excel
        /// </summary>
        public FileResult exportprojectlist()
        {
            // The query text comes from the session, not from the request, so this export follows
            // whatever was last stored under ProjectLogicSql in this session; if nothing is
            // stored, an empty string is passed to GetProjectListFile.
            String ProjectLogicSql = "";
            if (Session["ProjectLogicSql"] != null)
            {
                ProjectLogicSql = Session["ProjectLogicSql"].ToString();
            }
            
            FileLogic logic = new FileLogic() { user = base.GetCurrentUser() };
            Byte[] file = logic.GetProjectListFile(ProjectLogicSql);
            return File(file, "application/ms-excel", "项目列表" + System.DateTime.Now.ToString("yyyyMMdd") + ".xls");
        }
        /// <summary>
        /// 筛选出来的项目列表导出Excel
        /// </summary>
        public FileResult exportselectprojectlist(String idlist)
        {

            FileLogic logic = new FileLogic() { user = base.GetCurrentUser() };
            // The id list is passed on as received, with no parsing or checking here.
            Byte[] file = logic.GetSelectProjectListFile(idlist);
            return File(file, "application/ms-excel", "项目列表" + System.DateTime.Now.ToString("yyyyMMdd") + ".xls");
        }

        /// <summary>
        /// 项目候选人导出Excel
        /// </summary>
        /// <param name="id">项目ID</param>
        public FileResult exportcandidatelist(int id, String idlist)
        {
            String projectname = "";
            FileLogic logic = new FileLogic() { user = base.GetCurrentUser() };
            // GetJobOrderCandidateListFile fills projectname through the ref parameter, and that
            // value becomes the download name.
            Byte[] file = logic.GetJobOrderCandidateListFile(id, idlist,ref projectname);
            // A blank or whitespace-only name falls back to a fixed default, so the file never
            // gets a name of just ".xls".
            if (projectname.Trim() == "")
            {
                projectname = "项目候选人";
            }
            return File(file, "application/ms-excel", projectname + ".xls");
        }
       


        /// <summary>
        /// 项目候选人导出Excel
        /// </summary>
        public FileResult exportcandidatelist1(String idlist)
        {

            FileLogic logic = new FileLogic() { user = base.GetCurrentUser() };
            Byte[] file = logic.GetJobOrderCandidateListFile1(idlist);
            // This export always uses the fixed name Pipeline.xls, with no date stamp.
            return File(file, "application/ms-excel", "Pipeline.xls");
        }
        /// <summary>
        /// 拒绝候选人
        /// </summary>
        /// <param name="data">数据</param>
        public JsonResult rejectShortlistapp(string data)
        {
            return rejectShortlist(data);
        }
        public JsonResult rejectShortlist(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic() { user = base.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            dynamic result = joborderlogic.RejectShortlist(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 客户拒绝人材
        /// </summary>
        /// <param name="data">数据</param>
        public JsonResult rejectShortlistbyself(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic() { user = base.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            // Same flow as rejectShortlist, except that it calls RejectShortlistBySelf.
            dynamic result = joborderlogic.RejectShortlistBySelf(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }




        /// <summary>
        /// 推荐反馈
        /// </summary>
        /// <param name="data">数据</param>
        public JsonResult recommendfeedback(string data)
        {
            JobOrderLogic joborderlogic = new JobOrderLogic() { user = base.GetCurrentUser() };
            dynamic obj = JsonParser.FormatJson(data);
            dynamic result = joborderlogic.Recommendfeedback(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 推荐反馈
        /// </summary>
        /// <param name="data">数据</param>
        public JsonResult recommendfeedbackopen(string data)
        {
            // Unlike the other actions, this one does not call GetCurrentUser. JobOrderLogic gets
            // a User built here with UserID -99 and UserName "admin", so RecommendfeedbackOpen
            // runs under that identity whoever sends the request.
            User user = new User();
            user.UserID = -99;
            user.UserName = "admin";
            JobOrderLogic joborderlogic = new JobOrderLogic() { user = user };
            dynamic obj = JsonParser.FormatJson(data);
            dynamic result = joborderlogic.RecommendfeedbackOpen(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

    }
}
