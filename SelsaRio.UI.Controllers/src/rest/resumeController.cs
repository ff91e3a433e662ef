/*
 * Exposes candidate and resume operations as JSON actions, plus one file download. Each action
 * builds a logic object bound to a user, passes it the request's query parameters or parsed JSON
 * string, and wraps whatever comes back. Actions ending in app forward unchanged to their
 * counterpart, so both share one code path. The list and function-tree actions keep state in the
 * session between requests: the first page stores a DataView, SQL text and per-filter counts for
 * later pages to reuse, and a tree request without function_id stores a company ID that the next
 * tree request reads back.
 */
using System;
using System.Web.Mvc;
using System.Web.Security;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Logic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using SelsaRio.Entity.PageModels;
using log4net;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// Every action except addwx binds its logic object to the user from GetCurrentUser, directly
    /// or through the action it forwards to.
    /// </summary>
    public class resumeController : baseController
    {
        
        //手机获取简历列表
        public JsonResult listapp(QueryParams queryParam)
        {
            // Forwarding unchanged means mobile and web requests in one session read and write the
            // same cached list state.
            return this.list(queryParam);
        }
        /// <summary>
        /// Chooses one of four query paths, tested in this order: paginate_by 9999 with type
        /// contact, paginate_by 10000 with current past, external_type desktop, and otherwise the
        /// general query. Only the first and last paths read or write the session.
        /// </summary>
        public JsonResult list(QueryParams queryParam)
        {
            // Stays an empty object, serialized as {}, when the desktop path matches but neither
            // guarantee nor intendWork is 1.
            object dresult = new object();
            if (queryParam.paginate_by == 9999 && queryParam.type != null && queryParam.type == "contact")
            {
                DataView dv = null;
                // Only later pages hand the cached view to GetQueryListForContact; page 1 passes
                // null in dv.
                if (queryParam.page > 1)
                {
                    if (Session["CandidateLogic"] != null)
                    {
                        dv = (DataView)Session["CandidateLogic"];
                    }
                }

                CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
                dresult = logic.GetQueryListForContact(queryParam, ref dv);

                // Only page 1 stores the view, so pages 2 and later reuse it. The general path
                // uses the same CandidateLogic key, so a view stored by one path can be read by
                // the other.
                if (queryParam.page == 1)
                {
                    Session["CandidateLogic"] = dv;
                }
            }
            else if (queryParam.paginate_by == 10000 && queryParam.current != null && queryParam.current == "past")
            {
                CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
                dresult = logic.GetQueryListForCustomerLSR(queryParam);
            }
            else if (queryParam.external_type != null && queryParam.external_type == "desktop")
            {
                // guarantee and intendWork lead to the same call; guarantee is tested first.
                if (queryParam.guarantee == 1)
                {
                    var logic = new CandidateLogic { user = GetCurrentUser() };
                    dresult = logic.GetQueryListForDesktop(queryParam);
                }
                else if (queryParam.intendWork==1)
                {
                    var logic = new CandidateLogic { user = GetCurrentUser() };
                    dresult = logic.GetQueryListForDesktop(queryParam);
                }
            }
            else
            {
                DataView dv = null;
                String sqlstr = "";
                // Unlike the contact path, a stored SQL string makes even page 1 load the cache,
                // so once CandidateLogicSql is set every later general request passes the cached
                // view and SQL into GetQueryList.
                if (queryParam.page > 1 || Session["CandidateLogicSql"] != null)
                {
                    if (Session["CandidateLogic"] != null)
                    {
                        dv = (DataView)Session["CandidateLogic"];
                    }
                    if (Session["CandidateLogicSql"] != null)
                    {
                        sqlstr = Session["CandidateLogicSql"].ToString();
                    }
                }
                // Both counts default to "0" and are filled from the session only for a matching
                // byfilter. Each of -8886 to -8889 has its own key, but all pass through
                // strCVColdCallCount; for example, byfilter -8887 loads strCVContactCount into it.
                String strCVColdCallCount = "0";
                String strAllRowCount = "0";
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886 && Session["strCVColdCallCount"] != null)
                    {
                        strCVColdCallCount = Session["strCVColdCallCount"].ToString();
                    }
                    else if (queryParam.byfilter == -8887 && Session["strCVContactCount"] != null)
                    {
                        strCVColdCallCount = Session["strCVContactCount"].ToString();
                    }
                    else if (queryParam.byfilter == -8888 && Session["strCV8888"] != null)
                    {
                        strCVColdCallCount = Session["strCV8888"].ToString();
                    }
                    else if (queryParam.byfilter == -8889 && Session["strCV8889"] != null)
                    {
                        strCVColdCallCount = Session["strCV8889"].ToString();
                    }
                    // Only -8889 also carries a total row count.
                    if (queryParam.byfilter == -8889 && Session["strAllRowCount"] != null)
                    {
                        strAllRowCount = Session["strAllRowCount"].ToString();
                    }
                }

                bool bSpecialRange = false;
                CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
                // GetQueryList may rewrite any of the five ref arguments, and the writes below
                // store whatever it returns.
                dresult = logic.GetQueryList(queryParam, ref dv, ref sqlstr, ref strCVColdCallCount, ref strAllRowCount, ref bSpecialRange);

                // Besides page 1, GetQueryList can force the view to be stored again by setting
                // bSpecialRange to true.
                if (queryParam.page == 1 || bSpecialRange)
                {
                    Session["CandidateLogic"] = dv;
                }
                // An empty string never clears the stored SQL, so the previous value stays for
                // later requests.
                if (sqlstr != "")
                {
                    Session["CandidateLogicSql"] = sqlstr;
                }
                // These writes mirror the reads above, so the next request with the same byfilter
                // gets back the count this one produced.
                if (queryParam.byfilter != 0)
                {
                    if (queryParam.byfilter == -8886)
                    {
                        Session["strCVColdCallCount"] = strCVColdCallCount;
                    }
                    else if (queryParam.byfilter == -8887)
                    {
                        Session["strCVContactCount"] = strCVColdCallCount;
                    }
                    else if (queryParam.byfilter == -8888)
                    {
                        Session["strCV8888"] = strCVColdCallCount;
                    }
                    else if (queryParam.byfilter == -8889)
                    {
                        Session["strCV8889"] = strCVColdCallCount;
                    }
                    if(queryParam.byfilter == -8889)
                    {
                        Session["strAllRowCount"] = strAllRowCount;
                    }
                }
            }

            // AllowGet lets these actions answer GET requests; without it, MVC refuses to return
            // JSON to a GET.
            return Json(dresult, JsonRequestBehavior.AllowGet);

        }

        //手机导出简历列表
        public FileResult exportlistapp(QueryParams query)
        {
            return this.exportlist(query);
        }
        public FileResult exportlist(QueryParams query)
        {
            // FileLogic builds the file; res supplies the bytes, MIME type and download name that
            // File sends to the browser.
            FileLogic file = new FileLogic { user = GetCurrentUser() };
            PageFileReturn res = file.GetCandidateListFile(query);
            return File(res.buffer, res.mime, res.filedownloadname);
        }
        public JsonResult addtagapp(int id, string data)
        {
            return this.addtag(id, data);
        }
        public JsonResult addtag(int id, string data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            // AddTag receives data as the raw string, unlike the write actions below, which parse
            // it with FormatJson first.
            var outjson = logic.AddTag(id, data);
            return Json(outjson, JsonRequestBehavior.AllowGet);
        }

        public JsonResult detailsapp(int id)
        {
            return this.details(id);
        }
        //简历详情
        public JsonResult details(int id)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var result = logic.GetDetail(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //获取简历份数
        public JsonResult getresumecnt(int id)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var cnt = logic.GetResumeCnt(id);
            return Json(cnt, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addmerge(String data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            // FormatJson turns the posted string into the object the logic methods accept.
            // addmerge, add, addbyplug, addwx, insertphonelist, saveresumehtmltext, delete and
            // deletesc all follow this parse-then-call pattern.
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var result = logic.AddMergeNew(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //人选录入
        public JsonResult addapp(String data)
        {
            return this.add(data);
        }
        public JsonResult add(String data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            // Entry goes through Modify, the same call addwx makes under a different user.
            var result = logic.Modify(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult addbyplug(String data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var result = logic.AddByPlugCRX(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //微信端人选录入
        public JsonResult addwx(String data)
        {
            // Unlike the other actions, this one does not call GetCurrentUser. It builds a user
            // with ID -99 and name admin, so Modify runs under that identity whatever session the
            // request carries.
            SelsaRio.Entity.User user = new SelsaRio.Entity.User();
            user.UserID = -99;
            user.UserName = "admin";
            CandidateLogic logic = new CandidateLogic { user =user };
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var result = logic.Modify(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //人选录入的时候，联系方式验证
        public JsonResult insertphonelist(String data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var result = logic.InsertPhoneList(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //工作经验
        public JsonResult experienceapp(int id)
        {
            return this.experience(id);
        }
        public JsonResult experience(int id)
        {
            // Experience comes from ColdCallLogic rather than CandidateLogic and is keyed by the
            // same id.
            ColdCallLogic logic = new ColdCallLogic { user = GetCurrentUser() };
            var result = logic.GetExperienceList(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //在线修改简历
        public JsonResult modifyresumehtmltext(int id)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            // The id is passed as a string, together with an empty second argument.
            var result = logic.GetResumeHtmlText(id.ToString(), "");
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// 保存简历
        /// </summary>
        public JsonResult saveresumehtmltext(string data)
        {
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var result = logic.SaveResumeHtmlText(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //录入人选或人脉录入-查重
        public JsonResult checkapp(string data)
        {
            return this.check(data);
        }
        public JsonResult check(string data)
        {
            // check deserializes data straight into the Check model with Json.NET instead of using
            // FormatJson, so the property names in data must match that type.
            SelsaRio.Entity.ConvertModels.Check obj = (SelsaRio.Entity.ConvertModels.Check)JsonConvert.DeserializeObject(data, typeof(SelsaRio.Entity.ConvertModels.Check));
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var result=logic.Check(obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult email_autocompleteapp(string type, string email)
        {
            return this.email_autocomplete(type, email);
        }
        public JsonResult email_autocomplete(string type, string email)
        {
            MailLogic logic = new MailLogic { user = GetCurrentUser() };
            // type and email pass through unchanged; MailLogic decides how matching addresses are
            // found.
            var result = logic.GetSimilaryMailAddress(type, email);
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        public JsonResult function_treeapp(int? company_id, int? function_id, string generateType)
        {
            return this.function_tree(company_id, function_id,generateType);
        }

        /// <summary>
        /// Works in two steps. Without function_id, it loads the company's function list and stores
        /// maxUseCompanyID in the session. With function_id, it loads candidates for that company
        /// and function. In both branches company_id.Value throws InvalidOperationException when
        /// company_id is null.
        /// </summary>
        public JsonResult function_tree(int? company_id,int? function_id, string generateType)
        {
            var result = new object();
            if (function_id!=null)
            {
                var map_id = company_id.Value;
                // An ID above 33333333 is replaced by the company ID the last tree request stored,
                // if there is one. For example, 40000000 with "512" stored queries company 512,
                // while 1200 is used as is, and so is 40000000 when nothing is stored.
                if (map_id > 33333333 && Session["FunctionTreeNewCompanyID"] != null)
                {
                    map_id = int.Parse(Session["FunctionTreeNewCompanyID"].ToString());
                }
                CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
                QueryParams queryParam = new QueryParams();
                queryParam.company_id = map_id;
                queryParam.function_id = function_id.Value.ToString();
                queryParam.generateType = generateType;
                // The function ID is passed as a string, together with the caller's generateType.
                result = logic.GetCandidateListByCompanyAndFunction(queryParam);
            }
            else
            {
                int maxUseCompanyID = 0;
                CompanyLogic clogic = new CompanyLogic { user = GetCurrentUser() };
                result = clogic.GetCompanyFunction(company_id.Value, out maxUseCompanyID, generateType, "");
                // This branch overwrites the stored ID on every call, so the function branch
                // always reads the ID from the most recent tree load.
                Session["FunctionTreeNewCompanyID"] = maxUseCompanyID.ToString();
            }
            
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //手机删除简历
        public JsonResult deleteapp(String data)
        {
            return this.delete(data);
        }
        public JsonResult delete(string data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            // delete and deletesc differ only in calling Delete or DeleteSC on the parsed object.
            var result = logic.Delete(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult deletesc(String data)
        {
            CandidateLogic logic = new CandidateLogic { user = GetCurrentUser() };
            var Obj = SelsaRio.Core.JsonParser.FormatJson(data);
            var result = logic.DeleteSC(Obj);
            return Json(result, JsonRequestBehavior.AllowGet);
        }  
    }
}
