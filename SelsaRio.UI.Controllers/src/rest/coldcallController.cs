/*
 * Exposes candidate cold-call operations as JSON and file endpoints; each one builds a logic
 * object for the current user and passes the request data straight through to it. Actions ending
 * in app call their unsuffixed twin, so both routes share one code path and one set of session
 * state. The list action picks a query from paginate_by, type, company_id, external_type and
 * related fields. It keeps the data view, SQL text and count strings in session slots that later
 * page requests read back. function_tree needs a call order: a call without function_id stores a
 * company ID in session, and a later call with function_id may substitute it.
 */
namespace SelsaRio.UI.Controllers.rest
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.Mvc;
    using Entity;
    using ConvertModels = Entity.ConvertModels;
    using SelsaRio.Core;
    using SelsaRio.Entity.PageModels;
    using SelsaRio.Logic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// 冷呼管理
    /// </summary>
    public class coldcallController : baseController
    {
        /// <summary>
        /// app软件冷呼列表获取
        /// </summary>
        /// <param name="queryParam">查询参数</param>
        /// <returns></returns>
        public JsonResult listapp(QueryParams queryParam)
        {
            // Shares the whole of list's path, including its session slots, so app and web calls
            // in one session read and overwrite the same cached state.
            return list(queryParam);
        }

        /// <summary>
        /// 冷呼列表获取
        /// </summary>
        /// <param name="queryParam">查询参数</param>
        /// <returns>返回列表 JsonResult</returns>
        public JsonResult list(QueryParams queryParam)
        {
            // Stays an empty object, serialized as {}, when a branch below matches but its inner
            // condition does not; for example, paginate_by 10000 with no company_id and current
            // other than "past".
            object result = new object();
            //auto select contact page info
            if (queryParam.paginate_by == 9999 && queryParam.type != null && queryParam.type == "contact")
            {
                DataView dv = null;
                // Page 1 starts without a cached view, so the logic builds a fresh one; later
                // pages reuse the view saved at page 1. The key is shared with the default branch
                // below, so either branch can replace the view the other one stored.
                if (queryParam.page > 1 && Session["CandidateLogicAutoSave"] != null)
                {
                    dv = (DataView)Session["CandidateLogicAutoSave"];
                }

                CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                // dv is passed by ref so that the view the logic ends with is visible here for
                // caching.
                result = logic.GetQueryListForContact(queryParam, ref dv);
                if (queryParam.page == 1)
                {
                    // Only page 1 writes the cache, so a request that jumps straight to page 2
                    // reads whichever view was stored last, or null.
                    Session["CandidateLogicAutoSave"] = dv;
                }
            }
            else if ((queryParam.paginate_by == 10000) && (queryParam.company_id == null))
            {
                // No other value of current is handled, so the response is the empty object.
                if (queryParam.current != null && queryParam.current == "past")
                {
                    CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                    result = logic.GetQueryListForCustomerLSR(queryParam);
                }
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop")
            {
                // guarantee and intendWork lead to the same logic call; guarantee is checked
                // first, and when neither equals 1 the empty object is returned.
                if (queryParam.guarantee == 1)
                {
                    CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                    result = logic.GetQueryListForDesktop(queryParam);
                }
                else if (queryParam.intendWork == 1)
                {
                    CandidateLogic logic = new CandidateLogic() { user = GetCurrentUser() };
                    result = logic.GetQueryListForDesktop(queryParam);
                }
            }
            else
            {
                DataView dv = null;
                string strSql = "";
                // Unlike the contact branch, this one also reads cached state on page 1 once a SQL
                // string has been saved, so the logic receives the previous view and SQL whenever
                // that slot is filled.
                if (queryParam.page > 1|| Session["CandidateLogicSqlAutoSave"] != null)
                {
                    if(Session["CandidateLogicAutoSave"] != null)
                    {
                        dv = (DataView)Session["CandidateLogicAutoSave"];
                    }
                    if (Session["CandidateLogicSqlAutoSave"] != null)
                    {
                        strSql = Session["CandidateLogicSqlAutoSave"].ToString();
                    }

                }

                // Both counts start as "0" and are replaced from session only for the four
                // byfilter values below; any other non-zero byfilter passes "0" to the logic and
                // saves nothing afterwards.
                string strCV = "0";
                string strAllRowCount = "0";
                if (queryParam.byfilter != 0)
                {
                    // Each of -8886, -8887, -8888 and -8889 owns one session slot, so a count
                    // cached for one filter is never handed to another; a saved -8886 count is
                    // ignored when byfilter is -8887.
                    if (queryParam.byfilter == -8886 && Session["strCVColdCallCountAutoSave"] != null)
                    {
                        strCV = Session["strCVColdCallCountAutoSave"].ToString();
                    }
                    else if (queryParam.byfilter == -8887 && Session["strCVContactCountAutoSave"] != null)
                    {
                        strCV = Session["strCVContactCountAutoSave"].ToString();
                    }
                    else if (queryParam.byfilter == -8888 && Session["strCV8888AutoSave"] != null)
                    {
                        strCV = Session["strCV8888AutoSave"].ToString();
                    }
                    else if (queryParam.byfilter == -8889 && Session["strCV8889AutoSave"] != null)
                    {
                        strCV = Session["strCV8889AutoSave"].ToString();
                    }

                    // The total row count is cached for -8889 alone, alongside that filter's own
                    // count.
                    if (queryParam.byfilter == -8889 && Session["strAllRowCountAutoSave"] != null)
                    {
                        strAllRowCount = Session["strAllRowCountAutoSave"].ToString();
                    }

                }

                // The logic may set this through ref to have the view stored again even on a later
                // page.
                bool isReAllPageCount = false;
                ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
                // All five ref arguments can come back changed; the writes that follow persist
                // them so the next page request can reuse them.
                result = logic.GetQueryList(queryParam, ref dv, ref strSql, ref strCV, ref strAllRowCount, ref isReAllPageCount);
                if (queryParam.folder_id != null && queryParam.folder_id != "")
                {
                    // Any non-empty folder_id clears the GlobalcandidateAutoSave slot; this method
                    // does not otherwise read or write that key.
                    Session["GlobalcandidateAutoSave"] = null;
                }

                // Example: page 3 with isReAllPageCount false leaves the stored view untouched,
                // while page 3 with it true replaces the view.
                if (queryParam.page == 1 || isReAllPageCount == true)
                {
                    Session["CandidateLogicAutoSave"] = dv;
                }

                // An empty SQL string never clears the slot, so a previously stored SQL stays in
                // session and keeps triggering the cached read above.
                if (strSql != "")
                {
                    Session["CandidateLogicSqlAutoSave"] = strSql;
                }

                // Mirrors the read block: each filter's count is written back under the key it was
                // read from, so a value computed once carries over to later pages.
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886)
                    {
                        Session["strCVColdCallCountAutoSave"] = strCV;
                    }
                    else if (queryParam.byfilter == -8887)
                    {
                        Session["strCVContactCountAutoSave"] = strCV;
                    }
                    else if (queryParam.byfilter == -8888)
                    {
                        Session["strCV8888AutoSave"] = strCV;
                    }
                    else if (queryParam.byfilter == -8889)
                    {
                        Session["strCV8889AutoSave"] = strCV;
                    }

                    if (queryParam.byfilter == -8889)
                    {
                        Session["strAllRowCountAutoSave"] = strAllRowCount;
                    }
                }
            }

            // AllowGet is needed because MVC's Json rejects GET requests by default, and this
            // route can be reached by GET.
            return Json(result, JsonRequestBehavior.AllowGet);

        }

        /// <summary>
        /// 冷呼列表获取
        /// </summary>
        /// <param name="queryParam">查询参数</param>
        /// <returns>返回列表 JsonResult</returns>
        public JsonResult listopen(QueryParams queryParam)
        {
            DateTime now = System.DateTime.Now;
            DateTime dt = new DateTime(2018, 6, 20);
            // Subtracting now from the fixed date gives the time left. Days truncates toward zero,
            // so with 23 hours left it is 0; once less than one whole day remains, or the date has
            // passed, a failure object is returned instead of data.
            TimeSpan inSpan = dt - now;
            if (inSpan.Days < 1)
            {
                return Json(new { success = false, data = "", message = "软件需要更新，请联系软件供应商。" }, JsonRequestBehavior.AllowGet);
            }

            // A fixed user object is built instead of calling GetCurrentUser, so the logic runs
            // under UserID -99 whoever is signed in.
            Entity.User user = new Entity.User() { UserID = -99, UserName = "admin" };
            object result = new object();

            //默认不重新计算总数
            DataView dv2 = null;
            string strSql2 = "";
            string strCV2 = "0";
            string strAllRowCount2 = "0";
            bool isReAllPageCount = false;
            ColdCallLogic logic = new ColdCallLogic() { user = user };
            // Only the view and SQL are passed by ref, and what comes back is not saved to
            // session, so every call starts from null and an empty string.
            result = logic.GetQueryListOpen(queryParam, ref dv2, ref strSql2);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 冷呼列表excel导出(为app软件）
        /// </summary>
        /// <param name="query">查询条件；如若首页的搜索等 </param>
        /// <returns>文件流</returns>
        public FileResult exportlistapp(QueryParams query)
        {
            // Shares exportlist's path, so both routes produce the same file for the same query.
            return exportlist(query);
        }

        /// <summary>
        /// 冷呼列表excel导出
        /// </summary>
        /// <param name="query">查询条件；如若首页的搜索等 </param>
        /// <returns>文件流</returns>
        public FileResult exportlist(QueryParams query)
        {
            // The logic builds the whole file in memory; its buffer, MIME type and download name
            // go straight into File, which sends the response as a named download.
            FileLogic logic = new FileLogic() { user = GetCurrentUser() };
            PageFileReturn file = logic.GetCandidateListFile(query);
            return File(file.buffer, file.mime, file.filedownloadname);
        }

        /// <summary>
        /// 添加候选人标签
        /// </summary>
        /// <param name="id">候选人ID</param>
        /// <param name="data">标签ID组成的json数组</param>
        /// <returns>返回表 IEnumerable<Tag></returns>
        [HttpGet]
        public JsonResult addtagapp(int id, string data)
        {
            return addtag(id, data);
        }

        /// <summary>
        /// 添加候选人标签
        /// </summary>
        /// <param name="id">候选人ID</param>
        /// <param name="data">标签ID组成的json数组</param>
        /// <returns>返回表 IEnumerable<Tag></returns>
        [HttpGet]
        public JsonResult addtag(int id, string data)
        {
            // data is passed on as the raw JSON string; the tag ID array is parsed inside AddTag.
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            object result = logic.AddTag(id, data);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 冷呼详情
        /// </summary>
        /// <param name="id">候选人主表ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult detailsapp(int id)
        {
            return details(id);
        }

        /// <summary>
        /// 冷呼详情
        /// </summary>
        /// <param name="id">候选人主表ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult details(int id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            object result = logic.GetDetail(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 完整简历
        /// </summary>
        /// <param name="md5id">候选人主表md5ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult detailsallnet(string md5id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            // md5id is passed on as given, with no check here for null or empty values.
            object result = logic.GetDetailAllNet(md5id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 完整简历(安全加固版本)
        /// </summary>
        /// <param name="md5id">候选人主表md5ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult detailsallnetfornew(string md5id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            // Unlike detailsallnet, the result is typed as a list of GusseCandidate, so it is
            // serialized as a JSON array.
            List<GusseCandidate> data = logic.GetDetailAllNetForNew(md5id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }



        /// <summary>
        /// 下载完整简历word
        /// </summary>
        /// <param name="md5id">候选人主表md5ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult htmlfileautoallnet(string md5id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            object result = logic.HtmlFileAutoAllNet(md5id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 保存完整简历redis
        /// </summary>
        /// <param name="md5id">候选人主表md5ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult saveallnet(string md5id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            // Makes the same HtmlFileAutoAllNet call as htmlfileautoallnet, so the two actions
            // differ only in route name.
            object result = logic.HtmlFileAutoAllNet(md5id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }




        /// <summary>
        /// 完整简历
        /// </summary>
        /// <param name="md5id">候选人主表md5ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public JsonResult detailsallnetopen(string md5id)
        {
            // Runs under the same fixed user object as listopen rather than the session user.
            Entity.User user = new Entity.User() { UserID = -99, UserName = "admin" };

            ColdCallLogic logic = new ColdCallLogic() { user = user };
            object result = logic.GetDetailAllNetOpen(md5id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 冷呼等级
        /// </summary>
        /// <param name="md5id">候选人主表md5ID</param>
        /// <returns>返回候选人详情 Entity.Candidatemain</returns>
        public object getallnetphone(string md5id)
        {
            // Because the return type is object rather than ActionResult, MVC writes the value's
            // string form as plain content instead of serializing it as JSON.
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            object result = logic.GetAllNetPhone(md5id);
            return result;
        }

        /// <summary>
        /// 添加候选人
        /// </summary>
        /// <param name="data">候选人信息对象 Entity.Candidatemain</param>
        /// <returns>候选人主表ID</returns>
        public JsonResult addapp(string data)
        {
            // Calling add directly skips action selection, so add's HttpPost attribute does not
            // restrict this route.
            return this.add(data);
        }

        /// <summary>
        /// 添加候选人
        /// </summary>
        /// <param name="data">候选人信息对象 Entity.Candidatemain</param>
        /// <returns>候选人主表ID</returns>
        [HttpPost]
        public JsonResult add(string data)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            // FormatJson returns a dynamic value, so member access inside Modify is bound at run
            // time rather than checked at compile time.
            dynamic obj = SelsaRio.Core.JsonParser.FormatJson(data);
            object id = logic.Modify(obj);
            return this.Json(id, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 根据简历判断候选人是否存在
        /// fills[0].FileList.filestream
        /// </summary>
        /// <param name="data">候选人信息对象 Entity.Candidatemain</param>
        /// <returns>候选人主表ID</returns>
        [HttpPost]
        public JsonResult inputcv(string data)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            dynamic obj = SelsaRio.Core.JsonParser.FormatJson(data);
            // The parsed object goes to InputCV, and whatever it returns is serialized unchanged.
            object result = logic.InputCV(obj);
            return this.Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 删除冷呼候选人信息(将删除状态改为1)
        /// </summary>
        /// <param name="data">候选人信息对象 Entity.Candidatemain</param>
        /// <returns>从删除的候选人主表ID</returns>
        [HttpPost]
        public JsonResult delete(string data)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            dynamic obj = SelsaRio.Core.JsonParser.FormatJson(data);
            // Returns whatever Delete yields, serialized as JSON.
            object id = logic.Delete(obj);
            return this.Json(id, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// app获取所有冷呼状态数据
        /// </summary>
        /// <returns>对象object</returns>
        public JsonResult getcvcount()
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            // Takes no input; the counts depend only on the current user given to the logic.
            object result = logic.GetCVCount();
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// app经历
        /// </summary>
        /// <param name="id">候选人主表Id</param>
        /// <returns>返回JsonRel<List<Entity.Workexperience>></returns>
        public JsonResult experienceapp(int id)
        {
            return experience(id);
        }

        /// <summary>
        /// 经历
        /// </summary>
        /// <param name="id">候选人主表Id</param>
        /// <returns>返回JsonRel<List<Entity.Workexperience>></returns>
        public JsonResult experience(int id)
        {
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            object result = logic.GetExperienceList(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 检查候选人
        /// </summary>
        /// <param name="data">候选人信息对象：Entity.ConvertModels.</param>
        /// <returns>候选人主表ID</returns>
        public JsonResult checkapp(string data)
        {
            return check(data);
        }

        /// <summary>
        /// 检查候选人
        /// </summary>
        /// <param name="data">候选人信息对象：Entity.ConvertModels.</param>
        /// <returns>候选人主表ID</returns>
        [HttpPost]
        public JsonResult check(string data)
        {
            // Json.NET maps the posted string onto the typed Check model, unlike add and delete,
            // which keep a dynamic object; properties absent from data keep their default values.
            ConvertModels.Check check = (ConvertModels.Check)JsonConvert.DeserializeObject(data, typeof(ConvertModels.Check));
            ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
            object result = logic.Check(check);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// 自动匹配邮箱，输入密码前面部分，会让你选择后缀，比如输入abc 会出现不同类型的邮箱地址
        /// </summary>
        /// <param name="type">类型，0是输入前缀，不会包含@，1是输入后缀，不会包含前缀</param>
        /// <param name="email">前缀或者后缀</param>
        /// <returns>返回JsonResult</returns>
        public JsonResult email_autocompleteapp(string type, string email)
        {
            return email_autocomplete(type, email);
        }

        /// <summary>
        /// 自动匹配邮箱，输入密码前面部分，会让你选择后缀，比如输入abc 会出现不同类型的邮箱地址
        /// </summary>
        /// <param name="type">类型，0是输入前缀，不会包含@，1是输入后缀，不会包含前缀</param>
        /// <param name="email">前缀或者后缀</param>
        /// <returns>返回JsonResult</returns>
        public JsonResult email_autocomplete(string type, string email)
        {
            MailLogic logic = new MailLogic() { user = GetCurrentUser() };
            // type and email pass through unchanged, and the suggestion list comes from
            // GetSimilaryMailAddress.
            object result = logic.GetSimilaryMailAddress(type, email);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 返回JsonResult企业对应职能对应冷呼列表
        /// </summary>
        /// <param name="company_id">企业ID</param>
        /// <param name="function_id">职能ID</param>
        /// <param name="generateType">代表属性 1代表职能</param>
        /// <returns>responseText</returns>
        public JsonResult function_treeapp(int? company_id, int? function_id, string generateType)
        {
            return function_tree(company_id, function_id, generateType);
        }

        /// <summary>
        /// 返回JsonResult企业对应职能对应冷呼列表
        /// </summary>
        /// <param name="company_id">企业ID</param>
        /// <param name="function_id">职能ID</param>
        /// <param name="generateType">代表属性 1代表职能</param>
        /// <returns>responseText</returns>
        public JsonResult function_tree(int? company_id, int? function_id, string generateType)
        {
            object result = new object();
            // A function_id selects the cold-call list for that company and function. Without one,
            // the company's function tree is returned and a resolved company ID is stored for
            // later calls.
            if (function_id != null)
            {
                // company_id must be non-null on both paths, because casting a null int? throws
                // InvalidOperationException.
                int company_id_int = (int)company_id;
                // IDs above 33333333 are swapped for the ID saved by an earlier tree call; for
                // example, 40000000 with "123" in session queries company 123. With no saved
                // value, the original ID is used.
                if (company_id_int > 33333333 && Session["ColdCallFunctionTreeNewCompanyID"] != null)
                {
                    // The stored value was written from an int's ToString, so it parses back to
                    // the same number.
                    company_id_int = int.Parse(Session["ColdCallFunctionTreeNewCompanyID"].ToString());
                }

                ColdCallLogic logic = new ColdCallLogic() { user = GetCurrentUser() };
                // function_id is converted to a string because that is the form this QueryParams
                // field is assigned.
                QueryParams query = new QueryParams() { company_id = company_id_int, function_id = function_id.ToString(), generateType = generateType };
                result = logic.GetColdCallListByCompanyAndFunction(query);
            }
            else
            {
                int company_id_int = 0;
                CompanyLogic logic = new CompanyLogic() { user = GetCurrentUser() };
                // company_id_int comes back through out and is saved as a string, overwriting any
                // earlier value, for the next call that passes a function_id.
                result = logic.GetCompanyFunction((int)company_id, out company_id_int, generateType);
                Session["ColdCallFunctionTreeNewCompanyID"] = company_id_int.ToString();
            }

            return Json(result, JsonRequestBehavior.AllowGet);
        }
    }
}
