/*
 * Exposes company-library operations as JSON actions that allow GET. Most actions build a
 * CompanyMapLogic bound to the current user, hand it an id, a query, or a JSON string parsed by
 * JsonParser.FormatJson, and return the logic's result unchanged. Several actions ending in "app"
 * only forward to the action without that suffix, so both routes behave the same. The list action
 * is the one with state: it keeps a sorted DataView, an SQL fragment and per-filter totals in
 * Session, so later pages reuse what an earlier page-1 request stored. checkhropen runs under a
 * fixed user instead of the session user, and mergecandidate goes through CandidateLogic.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.Security;
using System.Collections.Generic;
using log4net;
using SelsaRio.Entity;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.Entity.ConvertModels;
using SelsaRio.Entity.Query;
using Newtonsoft.Json;
using System.Data;

namespace SelsaRio.UI.Controllers.rest
{
    public class companymapController : baseController
    {

        #region 获取列表
        // 公司库搜索 f6:1
        public JsonResult check_existsapp(string name)
        {
            // Forwards unchanged, so check_exists and check_existsapp return identical results for
            // the same name.
            return check_exists(name);
        }


        public JsonResult check_exists(string name)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            // The shape of the returned object is decided entirely by CompanyMapLogic; the
            // controller only serializes it.
            object data = logic.check_exists(name);
            return Json(data, JsonRequestBehavior.AllowGet);
        }


        // 公司库搜索 f6:1
        public JsonResult listapp(ClientQuery query)
        {
            // Forwards to list, including its reads and writes of Session state.
            return list(query);
        }

        //判断HR是否是公开的
        public JsonResult checkhropen(string data)
        {
            // Uses a fixed user with id -99 rather than GetCurrentUser, so the logic sees the same
            // identity whatever the session holds.
            User user = new Entity.User();
            user.UserID = -99;
            user.UserName = "admin";
            // The request carries the Check as a JSON string; malformed JSON makes JsonConvert
            // throw before the logic is called.
            Check check = (Check)JsonConvert.DeserializeObject(data, typeof(Check));
            CompanyMapLogic logic = new CompanyMapLogic() { user = user };
            object result = logic.CheckHROpen(check);
            return Json(result, JsonRequestBehavior.AllowGet);

        }


        /// <summary>
        /// 获取公司库列表
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public JsonResult list(ClientQuery query)
        {
            // A value of 1 takes the simplified list and returns early, so this path neither reads
            // nor writes any of the Session caches used below.
            if (query.allow_new_job == 1)
            {
                CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
                object data1 = logic.GetCompanyListForNewProjectSimple(query);
                return Json(data1, JsonRequestBehavior.AllowGet);               
            }
            else       //微服务原接口
            {
                // The desktop path uses its own session key, so desktop and regular list requests
                // never overwrite each other's cached view.
                if (query.external_type != null && query.external_type == "desktop")
                {
                    DataView cl = null; //DT排好序的Dataview
                    // Unlike the regular path, the cached view is read for every page, page 1
                    // included, and passed by ref so the logic can replace it.
                    if (Session["ClientLogicForDesktop"] != null)
                    {
                        cl = (DataView)Session["ClientLogicForDesktop"];
                    }
                    CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
                    object data1 = logic.GetCompanyListForDesktop(query, ref cl);  //cl has value if page==1
                    // Only a page-1 result is written back; later pages keep reusing the view
                    // stored by the most recent page-1 request.
                    if (query.page == 1)    //第1页码加载时缓存起来，否则翻页时又做排序
                    {
                        Session["ClientLogicForDesktop"] = cl;
                    }
                    return Json(data1, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    DataView cl = null; //DT排好序的Dataview
                    String clSql = ""; //Sql代码片段
                    // Cached state is read only for pages after the first, so page 1 always passes
                    // a null view and an empty SQL fragment and the logic starts fresh.
                    if (query.page > 1)
                    {
                        if (Session["ClientLogic"] != null)
                        {
                            cl = (DataView)Session["ClientLogic"];
                        }
                        if (Session["ClientLogicSql"] != null)
                        {
                            clSql = Session["ClientLogicSql"].ToString();
                        }
                    }
                    CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
                    // Total travels by ref as a string and starts at "0"; for the four recognised
                    // byfilter codes it is seeded from that filter's own session key first. For
                    // example, byfilter -8888 on page 2, after an earlier request stored "120" in
                    // GlobalCompanyCountF1, passes "120" into GetCompanyList.
                    String total = "0";
                    // A byfilter of 0, or any code other than the four below, leaves total at "0"
                    // and skips every session count.
                    if (query.byfilter != 0)//查询我的公司库
                    {
                        //(f7.查看)
                        if (query.byfilter == -8889) //个人库
                        {
                            if (Session["GlobalCompanyCountF3"] != null)
                            {
                                total = Session["GlobalCompanyCountF3"].ToString();
                            }
                        }
                        else if (query.byfilter == -8888)//shared公开库
                        {
                            if (Session["GlobalCompanyCountF1"] != null)
                            {
                                total = Session["GlobalCompanyCountF1"].ToString();
                            }
                        }
                        else if (query.byfilter == -8887)//sharedany团队库
                        {
                            if (Session["GlobalCompanyCountF2"] != null)
                            {
                                total = Session["GlobalCompanyCountF2"].ToString();
                            }
                        }
                        else if (query.byfilter == -8886)//我负责的
                        {
                            if (Session["GlobalCompanyCountF4"] != null)
                            {
                                total = Session["GlobalCompanyCountF4"].ToString();
                            }
                        }
                    }
                    // Set by GetCompanyList through ref; it starts false so it stays false unless
                    // the logic reports a newly saved company.
                    bool comeFromSave = false; //是否是新录入的公司
                    // The view, total, SQL fragment and save flag are all in/out, so the Session
                    // writes below store whatever the logic left in them.
                    object data1 = logic.GetCompanyList(query, ref cl, ref total, ref clSql, ref comeFromSave);
                    // Storing on comeFromSave lets a newly entered company replace the cached view
                    // even when the request is not for page 1.
                    if (query.page == 1 || comeFromSave)    //第1页码加载时缓存起来，否则翻页时又做排序
                    {
                        Session["ClientLogic"] = cl;
                    }
                    // An empty fragment leaves the previous session SQL untouched; on later pages
                    // a non-empty value may just be the one read from Session and written back.
                    if (clSql != "") //如果经常查询时sql发生变化则更新缓存
                    {
                        Session["ClientLogicSql"] = clSql;
                    }
                    // Mirrors the read block above, using the same four codes and keys, so the
                    // next request for the same filter starts from this total.
                    if (query.byfilter != 0)//查询我的公司库更新缓存
                    {
                        if (query.byfilter == -8889) //个人库
                        {
                            Session["GlobalCompanyCountF3"] = total;
                        }
                        else if (query.byfilter == -8888)//shared公开库
                        {
                            Session["GlobalCompanyCountF1"] = total;
                        }
                        else if (query.byfilter == -8887)//sharedany团队库
                        {
                            Session["GlobalCompanyCountF2"] = total;
                        }
                        else if (query.byfilter == -8886)//我负责的
                        {
                            Session["GlobalCompanyCountF4"] = total;
                        }
                    }
                    return Json(data1, JsonRequestBehavior.AllowGet);
                }
            }
        }
        #endregion

        #region 删除
        // 公司库- (7)删除
        public JsonResult delapp(string data)
        {
            return del(data);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public JsonResult del(String data)
        {
            JsonParser.FormatJson(data);
            Object result = new Object();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 获取公司详细信息
        // 公司库详细(2)公司信息
        public JsonResult detailsapp(int id)
        {
            return details(id);
        }

        /// <summary>
        /// 根据公司id获取公司详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public JsonResult details(int id)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            object data = logic.GetCompanyDetailsByID(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 获取公司详细信息

        /// <summary>
        /// Looks the company up by name instead of by numeric id; the result shape comes from
        /// GetCompanyDetailsByName.
        /// </summary>
        public JsonResult detailsbyname(string name)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            object data = logic.GetCompanyDetailsByName(name);
            return Json(data, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The id here is passed to GetCompanyDetailsByConnectID, so it is matched as a connect id,
        /// not as the company id used by details.
        /// </summary>
        public JsonResult detailsbyconnectid(int id)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            object data = logic.GetCompanyDetailsByConnectID(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 获取汇款抬头

        /// <summary>
        /// 获取汇款抬头
        /// </summary>
        /// <param name="projectid"></param>
        public JsonResult getpaytitle(int projectid)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            // Takes a project id, not a company id, and leaves the choice of title to GetPayTitle.
            object data = logic.GetPayTitle(projectid);
            return Json(data, JsonRequestBehavior.AllowGet);
        }
        #endregion

        /// <summary>
        /// 根据公司id获取公司合同信息
        /// </summary>
        #region 获取公司合同
        // 公司库详细(3)合同信息
        public JsonResult contractsapp(int id)
        {
            return contracts(id);
        }

        public JsonResult contracts(int id)
        {

            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            // The id is a company id; the contract list for that company is returned as built by
            // GetContractsByCompanyID.
            object data = logic.GetContractsByCompanyID(id);
            return Json(data, JsonRequestBehavior.AllowGet);
        }



        #endregion

        #region 更新公司资料
        public JsonResult addapp(string data)
        {
            return add(data);
        }

        /// <summary>
        /// 新增公司资料
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>

        public JsonResult add(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            // Because parameter is dynamic, the call to ModifyCompany is bound at run time; if no
            // overload accepts the parsed value's runtime type, a binder exception is thrown here.
            dynamic parameter = JsonParser.FormatJson(data);
            object result = logic.ModifyCompany(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }



        public JsonResult addforelrorenopen(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // Same parse-then-call pattern as add, but routed to ModifyCompanyForElroRenOpen.
            object result = logic.ModifyCompanyForElroRenOpen(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }


        public JsonResult adddeptresume(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // The parsed JSON goes straight to AddDeptResume; any validation of its fields happens
            // in the logic.
            object result = logic.AddDeptResume(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 新建合同
        // 公司库详细(8)保存
        public JsonResult contractaddapp(string data)
        {
            return contractadd(data);
        }

        public JsonResult contractadd(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // AddContract receives the dynamic parsed value, so a mismatch with its parameter type
            // surfaces only at run time.
            object result = logic.AddContract(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 限制录入
        /// <summary>
        /// 获取选中公司必须客户的顾问
        /// </summary>
        /// <param name="client_id"></param>       
        public JsonResult getContractsapp(int client_id)
        {
            return getContracts(client_id);
        }

        public JsonResult getContracts(int client_id)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            // Returns the list of BaseUser entries from GetContractsHaveRight for the given
            // client, serialized as-is.
            List<BaseUser> consultants = logic.GetContractsHaveRight(client_id);
            return Json(consultants, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 删除客户资料
        public JsonResult deleteapp(string data)
        {
            return delete(data);
        }

        /// <summary>
        /// 删除客户资料
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>

        public JsonResult delete(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // Delete receives the parsed value unchanged; what the request must contain is up to
            // the logic.
            object result = logic.Delete(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 删除客户entity_tag
        public JsonResult deletesc(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // Routed to DeleteSC, separate from Delete above, with the same dynamic parameter
            // passing.
            object result = logic.DeleteSC(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 合并客户
        public JsonResult mergecompany(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // MergeCompany gets the whole parsed request, so the ids of the companies involved
            // come from the JSON body.
            object result = logic.MergeCompany(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }



        public JsonResult mergecandidate(string data)
        {
            // Uses CandidateLogic instead of CompanyMapLogic, still bound to the current user,
            // even though it sits in the company controller.
            CandidateLogic logic = new CandidateLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            object result = logic.MergeCandidate(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 单验开头的编辑客户
        public JsonResult matcheditclient(string data)
        {
            CompanyMapLogic logic = new CompanyMapLogic() { user = this.GetCurrentUser() };
            dynamic parameter = JsonParser.FormatJson(data);
            // Same pattern as add: the parsed JSON is bound at run time to MatchEditClient and its
            // result returned as JSON.
            object result = logic.MatchEditClient(parameter);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        #endregion

    }
}
