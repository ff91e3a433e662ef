/*
 * Exposes JSON endpoints for panel queries, company, candidate and phone lookups, merges, saved
 * searches and tag management. Each one hands its work to a logic class (DataPanel, CompanyLogic,
 * CandidateLogic, PhoneLogic, BasicLogic). Every action wraps its outcome in a BaseEntity with
 * status, message and data. An exception raised inside an action's try becomes status false with a
 * message, so callers find failures in the body rather than as HTTP errors. Query actions turn
 * missing paging numbers into plain ints and pass the row count by reference. Tag edits resolve
 * the caller from the "token" cookie through AuthLogic and write an audit entry with
 * LogPermissionClass after the change returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Data;
using System.Data.Common;
using System.Web.Configuration;
using SelsaRio.Core;
using Newtonsoft.Json;
using SelsaRio.Entity;
using SelsaRio.UI.Controllers;

using SelsaRio.Core.Cache;
using SelsaRio.Logic;

using System.Web;
using SelsaRio.UI.Controllers.filter;
using SelsaRio.Core.Security;

namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// 数据交互
    /// </summary>
    public partial class dataController : baseController
    {
        /// <summary>
        /// 通用数据接口
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "通用")]
        public JsonResult GetData(
            [size(description = "值最大长度")]
            [rule(description = "查询类型")]
            string ct,
            [size(min = 1, max = 10, description = "值最大长度")]
            [rule(description = "PanelName")]
            string panel,
            [rule(description = "search参数")]
            object search,
            [rule(type = ruleType.IsInt, description = "查询长度", count = 2)]
            [rule(description = "查询长度")]
            int? rowCount = null, 
            [rule(type = ruleType.IsInt, description = "查询记录", count = 7)]
            [rule(description = "查询记录")]
            int? recordCount = null)
        {
            var outParam = new BaseEntity<object, string>();
            // Missing paging values become -1 so the logic layer always gets a plain int;
            // _rowCount goes by ref, so the logic layer may write a count back into it.
            int _rowCount = rowCount ?? -1;
            int _recordCount = recordCount ?? -1;
            try {
                // The bool argument is derived from the record count: recordCount 20 gives true
                // with 20, while a missing value gives -1 and false. The empty string and the
                // client IP from UserHostAddress are passed as the remaining context arguments.
                var result = new DataPanel().GetData(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount > 0, _recordCount);
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误："+ex.Message;
                outParam.data = null;
            }
            // AllowGet lets MVC serialize the reply even when the request is a GET; with DenyGet a
            // GET would make JsonResult throw.
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 客户通用数据接口(customer)
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "客户通用")]
        public JsonResult GetCompanyData(
            [color(description = "值最大长度")]
            [rule(description = "查询类型")]
            string ct,
            [size(min = 1, max = 10, description = "值最大长度")]
            [rule(description = "PanelName")]
            string panel,
            [rule(description = "search参数")]
            object search,
            [rule(type = ruleType.IsInt, description = "查询长度", count = 2)]
            [rule(description = "查询长度")]
            int? rowCount = null,
            [rule(type = ruleType.IsInt, description = "查询记录", count = 7)]
            [rule(description = "查询记录")]
            int? recordCount = null)
        {
            var outParam = new BaseEntity<object, string>();
            int _rowCount = rowCount ?? -1;
            int _recordCount = recordCount ?? -1;
            try
            {
                // status is set true up front and only the catch sets it false, so the
                // no-permission branch below still reports success and carries its meaning in
                // message and null data.
                outParam.status = true;

                // For the list query with no record limit (a missing recordCount gives -1), a null
                // or empty result is read as the account lacking rights rather than as an empty
                // list. For example, ct "won.c.list" with recordCount 5 skips this check.
                if (ct == "won.c.list" && _recordCount <= 0)
                {
                    var result2 = new CompanyLogic().GetCompany(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount);
                    if (result2 != null && result2.Count > 0)
                    {


                        outParam.message = "查询成功";
                        outParam.data = result2;
                    }
                    else
                    {
                        outParam.message = "该账号暂无权限查看客户信息，请联系管理员";
                        outParam.data = null;
                    }
                }
                else
                {
                    // Any other ct, or a positive record count, returns the result as it comes
                    // back, even when it is null or empty.
                    var result = new CompanyLogic().GetCompany(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount);
                    outParam.message = "查询成功";
                    outParam.data = result;
                }

            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }


        /// <summary>
        /// 客户合并
        /// </summary>
        /// <returns></returns>
        [httpAuthLogic]
        [httpAuthLogin]
        [fileAuth]
        [HttpPostRequest]
        [rule(description = "客户合并")]
        public JsonResult GetCompanyCombining(
            [size(min = 1, max = 10, description = "合并值")]
            [rule(description = "合并对象")]
            string value, [size(min = 1, max = 10, description = "被合并值")]
                string oldValue)
        {
            var outParam = new BaseEntity<object, string>();
            try
            {
                // The caller is resolved from the "token" cookie through the AuthLogic store and
                // given to CompanyLogic as user before the merge runs.
                string tokenid = SelsaRio.Core.HttpHelper.GetCookieCookie("token");
                var EntityToken = AuthLogic.GetEntity().Get(tokenid);

                // The merge reports a bool: false gives status false with a fixed failure text,
                // while an exception gives the error message instead.
                if (new CompanyLogic() { user = EntityToken }.GetCompanyCombining(value, oldValue)) {
                    outParam.status = true;
                    outParam.message = "合并成功";
                    outParam.data = "合并成功";
                } else {
                    outParam.status = false;
                    outParam.message = "失败";
                    outParam.data = "失败";
                }
            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
            
        }

        /// <summary>
        /// 客户通查对应子公司)
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "客户查对应子公司")]
        public JsonResult GetCompanyToSub(
            [size(min = 1, max = 10, description = "合并值")]
            [rule(description = "合并对象")]
            string value)
        {
            var outParam = new BaseEntity<object, string>();
            try
            {
                // A null lookup result is reported as failure; an empty but non-null result still
                // counts as success.
                var ret = new CompanyLogic().GetCompanyToSub(value);

                if (ret != null)
                {
                    outParam.status = true;
                    outParam.message = "查询成功";
                    outParam.data = ret;
                }
                else
                {
                    outParam.status = false;
                    outParam.message = "失败";
                    outParam.data = null;
                }
            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;

        }

        /// <summary>
        /// 候选人通用数据接口
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "候选人通用")]
        public JsonResult GetCandidateData(
            [color(description = "值最大长度")]
            [rule(description = "查询类型")]
            string ct,
            [size(min = 1, max = 10, description = "值最大长度")]
            [rule(description = "PanelName")]
            string panel,
            [rule(description = "search参数")]
            object search,
            [rule(type = ruleType.IsInt, description = "查询长度", count = 2)]
            [rule(description = "查询长度")]
            int? rowCount = null,
            [rule(type = ruleType.IsInt, description = "查询记录", count = 7)]
            [rule(description = "查询记录")]
            int? recordCount = null)
        {
            var outParam = new BaseEntity<object, string>();
            int _rowCount = rowCount ?? -1;
            int _recordCount = recordCount ?? -1;
            try
            {
                // Unlike the DataPanel and phone queries, the record count goes to GetCandidate as
                // it stands, with no derived bool.
                var result = new CandidateLogic().GetCandidate(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount);
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 合并候选人
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "合并候选人")]
        public JsonResult mergeCandidate(
            [rule(type = ruleType.Array, description = "合并候选人id数组", count = 2)]
            [rule(description = "合并候选人id")]
            List<string> pidsList,
            [size(min = 0, max = 10, description = "合并候选人id")]
            [rule(description = "合并候选人id")]
            string pid,
            [rule(type = ruleType.IsInt, description = "合并候选人id", count = 7)]
            [rule(description = "合并候选人id")]
            int? candidateID = null
            )
        {
            var outParam = new BaseEntity<object, string>();
            try {
                // The merge returns nothing that is checked here, so success means only that no
                // exception was thrown; on failure the exception text is appended to the failure
                // message.
                new CandidateLogic().mergeCandidate(pidsList, pid, candidateID);
                outParam.status = true;
                outParam.message = "合并候选人成功";
                outParam.data = null;
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "合并候选人失败，失败原因：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// phone通用数据接口
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "phone通用")]
        public JsonResult GetPhoneData(
            [size(description = "值最大长度")]
            [rule(description = "查询类型")]
            string ct,
            [size(min = 1, max = 10, description = "值最大长度")]
            [rule(description = "PanelName")]
            string panel,
            [rule(description = "search参数")]
            object search,
            [rule(type = ruleType.IsInt, description = "查询长度", count = 2)]
            [rule(description = "查询长度")]
            int? rowCount = null,
            [rule(type = ruleType.IsInt, description = "查询记录", count = 7)]
            [rule(description = "查询记录")]
            int? recordCount = null)
        {
            var outParam = new BaseEntity<object, string>();
            int _rowCount = rowCount ?? -1;
            int _recordCount = recordCount ?? -1;
            try
            {
                // Same derivation as GetData: recordCount 20 gives true with 20, while a missing
                // value gives -1 and false.
                var result = new PhoneLogic().GetPhone(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount > 0, _recordCount);
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 候选人获取服务端当前列表数据
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "候选人搜索")]
        public JsonResult Search(
            [rule(description = "查询类型")]
            string ct,
            [rule(description = "PanelSearchKey")]
            string panel,
            [rule(type = ruleType.JsonText, description = "search参数")]
            object search,
            [rule(type = ruleType.IsInt, description = "查询长度", count = 2)]
            [rule(description = "查询长度")]
            int? rowCount = null,
            [rule(type = ruleType.IsInt, description = "查询记录", count = 7)]
            [rule(description = "查询记录")]
            int? recordCount = null)
        {
            var outParam = new BaseEntity<object, string>();
            int _rowCount = rowCount ?? -1;
            int _recordCount = recordCount ?? -1;
            try
            {
                // Runs the same DataPanel query with the same arguments as GetData; the two
                // actions differ only in their declared rules, where search is tagged as JSON text
                // here.
                var result = new DataPanel().GetData(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount > 0, _recordCount);
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            }
            catch (Exception ex)
            {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 收藏搜索条件
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "收藏搜索条件")]
        public JsonResult FavorSearch(
            [size(min = 1, max = 255, description = "收藏名称")]
            [rule(description = "收藏名称")]
            string favorName,
            [rule(type = ruleType.JsonText, description = "search参数")]
            object favorOption,
            [rule(description = "面板", type = ruleType.JsonText)]
            object panel)
        {
            var outParam = new BaseEntity<object, string>();
            try {
                // Without a current user the reply still has status true, with the login prompt as
                // message and null data. A client must read message to tell this apart from a
                // saved search.
                if (this.GetCurrentUser() != null) {
                    new DataPanel().UserCollection(this.GetCurrentUser().UserID, favorName, favorOption, panel);
                    outParam.status = true;
                    outParam.message = "查询成功";
                    outParam.data = null;
                } else {
                    outParam.status = true;
                    outParam.message = "请先登录";
                    outParam.data = null;
                }
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 获取收藏搜索条件
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "获取收藏搜索条件")]
        public JsonResult FavorSearchList(
            [rule(description = "面板", type = ruleType.JsonText)]
            object panel)
        {
            var outParam = new BaseEntity<object, string>();
            try {
                if (this.GetCurrentUser() != null) {
                    // Saved searches are looked up by the current user's ID and the panel; the
                    // not-logged-in case again returns status true with the login prompt.
                    var result = new DataPanel().GetUserCollection(this.GetCurrentUser().UserID, panel);
                    outParam.status = true;
                    outParam.message = "查询成功";
                    outParam.data = result;
                } else {
                    outParam.status = true;
                    outParam.message = "请先登录";
                    outParam.data = null;
                }
                
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 获取面板配置
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "获取面板配置")]
        public JsonResult PanelConfig(
            [size(min = 1, max = 255, description = "获取面板配置")]
            [rule(description = "收藏名称")]
            string panelName,
            [rule(type=ruleType.Equal,description="指定类型",constraint="common|page|popup|browse|advance|select")]
            [rule(description = "指定类型")]
            string kind)
        {
            var outParam = new BaseEntity<object, string>();
            try {
                // An empty kind falls back to "common". A null kind is not replaced and reaches
                // GetPanelConfig as null.
                if(kind=="") {
                    kind = "common";
                }
                var result = new DataPanel().GetPanelConfig(panelName, kind);
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 获取字段排序
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "获取字段排序")]
        public JsonResult GetCombotree(
            [size(min = 1, max = 255, description = "获取字段排序")]
            [rule(description = "ID")]
            string tname,
            [size(min = 1, max = 255, description = "获取字段排序")]
            [rule(description = "ID")]
            string order,
            [rule(type = ruleType.JsonText, description = "search参数")]
            object search)
        {
            var outParam = new BaseEntity<object, string>();
            try {
                // The search object is turned back into text with ToString and parsed as a
                // PageParameter of Tag. Its jsonFilter string is then parsed again into the filter
                // array, so search must carry valid JSON for both steps; malformed JSON throws
                // into the catch.
                SelsaRio.Entity.PageParameter<SelsaRio.Entity.PageModels.Tag> pageEntity = JsonConvert.DeserializeObject<SelsaRio.Entity.PageParameter<SelsaRio.Entity.PageModels.Tag>>(search.ToString());
                SelsaRio.Entity.FilterList[] list = Newtonsoft.Json.JsonConvert.DeserializeObject<SelsaRio.Entity.FilterList[]>(pageEntity.jsonFilter);
                // The query values all come from the parsed search: its search data, order-by
                // field and pager record count, with false as the fourth argument and the parsed
                // filters last.
                var result = DataPanel.GetManyByKey<SelsaRio.Entity.PageModels.Tag>(pageEntity.searchArea.jsonData, pageEntity.orderArea.orderBy, pageEntity.pagerInfo.recordCount, false, list);

                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 插入字段
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "插入字段")]
        public JsonResult InsertCombotree(
            [size(min = 1, max = 255, description = "字段必填")]
            [rule(description = "類別名稱")]
            string InformaticalName,
            string panel,
            [rule(description = "tanName")]
            string tanName)
        {
            var outParam = new BaseEntity<object, string>();
            // The token lookup happens before the try, so an exception there escapes the action
            // instead of becoming the JSON failure reply.
            string tokenid = SelsaRio.Core.HttpHelper.GetCookieCookie("token");
            var EntityToken = AuthLogic.GetEntity().Get(tokenid);
            try {
                // panel arrives as JSON text and is parsed like the search object in GetCombotree;
                // CreateTag receives the new name, the parsed searchArea.jsonData and tanName.
                SelsaRio.Entity.PageParameter<SelsaRio.Entity.PageModels.Tag> pageEntity = Newtonsoft.Json.JsonConvert.DeserializeObject<SelsaRio.Entity.PageParameter<SelsaRio.Entity.PageModels.Tag>>(panel);
                SelsaRio.Entity.FilterList[] list = Newtonsoft.Json.JsonConvert.DeserializeObject<SelsaRio.Entity.FilterList[]>(pageEntity.jsonFilter);
                var result = new BasicLogic().CreateTag<SelsaRio.Entity.PageModels.Tag>(InformaticalName, pageEntity.searchArea.jsonData, tanName);

                PermissionClass pc = new PermissionClass();

                // The audit entry is written only after CreateTag returns, so a failed insert
                // leaves no log entry. The entry records the token's user, the page, the create
                // action and the tag name.
                LogPermissionClass lp = new LogPermissionClass();
                lp.UserInfo = EntityToken;
                lp.currentPage = "标签管理";
                lp.pageTyep = pType.page;
                lp.actionType = actionType.create;
                lp.actionName = "插入标签：" + InformaticalName;
                lp.Start();

                outParam.status = true;
                outParam.message = "插入成功";
                outParam.data = "插入成功";
            } catch (Exception ex) {
                // The exception text is dropped here; the client sees only the fixed failure
                // message.
                outParam.status = false;
                outParam.message = "插入失败";
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 更新字段
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "更新字段")]
        public JsonResult UpdateCombotree(
            [rule(type = ruleType.IsInt, description = "更新字段", count = 7)]
            [rule(description = "更新字段")]
            int tagId,
            [size(min = 1, max = 255, description = "字段")]
            [rule(description = "類別名稱")]
            string label,
            [rule(type = ruleType.JsonText, description = "pagesize", count = 7)]
            [rule(description = "表名")]
            object tableName)
        {
            var outParam = new BaseEntity<object, string>();
            // Every posted form key is scanned. Only keys containing "properties" become update
            // arguments, each as a dictionary with a name and a value.
            var Allparams = this.Request.Form.AllKeys;
            string tokenid = SelsaRio.Core.HttpHelper.GetCookieCookie("token");
            var EntityToken = AuthLogic.GetEntity().Get(tokenid);
            var arguments = new List<Dictionary<string, object>>();
            // This loop runs before the try, so a color value that ToInt cannot parse throws out
            // of the action instead of producing the JSON failure reply.
            foreach (var item in Allparams) {


                if (item.Contains("properties") == true) {
                    var tempDict = new Dictionary<string, object>();
                    tempDict.Add("name", item);
                    //将颜色转换为int存储
                    if (item.Contains("color") == true) {
                        if (!string.IsNullOrWhiteSpace(this.Request.Form[item])) {
                            tempDict.Add("value", dataController.ToInt(this.Request.Form[item]));
                        } else {
                            continue;
                        }
                    } else {
                        // Property keys without "color" keep the raw posted string as their value.
                        tempDict.Add("value", this.Request.Form[item]);
                    }

                    arguments.Add(tempDict);
                }


            }
            try {
                // UpdateTag gets the tag id, the new label, the collected name/value pairs as an
                // array, and tableName as the object it arrived as.
                var result = new BasicLogic().UpdateTag<SelsaRio.Entity.PageModels.Tag>(tagId, label, arguments.ToArray(), tableName);

                PermissionClass pc = new PermissionClass();


                LogPermissionClass lp = new LogPermissionClass();
                // As in the insert, the audit entry follows a successful update and records the
                // token's user, the edit action and the new label.
                lp.UserInfo = EntityToken;
                lp.currentPage = "标签管理";
                lp.pageTyep = pType.page;
                lp.actionType = actionType.edit;
                lp.actionName = "更新标签：" + label;
                lp.Start();

                outParam.status = true;
                outParam.message = "插入成功";
                outParam.data = "插入成功";
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "插入失败";
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);

            return json;
        }

        /// <summary>
        /// 删除字段
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "删除字段")]
        public JsonResult DeleteCombotree(
            [rule(type = ruleType.IsInt, description = "删除字段", count = 7)]
            [rule(description = "删除字段")]
            int tagId,
            [size(min = 1, max = 255, description = "字段")]
            [rule(description = "類別名稱")]
            string label,
            [rule(type = ruleType.JsonText, description = "pagesize", count = 7)]
            [rule(description = "表名")]
            object tableName)
        {
            var outParam = new BaseEntity<object, string>();
            try {
                string tokenid = SelsaRio.Core.HttpHelper.GetCookieCookie("token");
                var EntityToken = AuthLogic.GetEntity().Get(tokenid);
                // The tag is deleted by id; in this method label appears only in the audit text
                // written afterwards.
                var result = new BasicLogic().DeleteTag(tagId);

                LogPermissionClass lp = new LogPermissionClass();
                lp.UserInfo = EntityToken;
                lp.currentPage = "标签管理";
                lp.pageTyep = pType.page;
                lp.actionType = actionType.delete;
                lp.actionName = "删除标签：" + label;
                lp.Start();

                outParam.status = true;
                outParam.message = "插入成功";
                outParam.data = "插入成功";
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "插入失败";
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);

            return json;
        }



        /// <summary>
        /// 获取电话数据
        /// </summary>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "电话")]
        public JsonResult GetPhone(
            [rule(type = ruleType.IsInt, description = "ID", count = 7)]
            [rule(description = "ID")]
            List<int> ids
            )
        {
            var outParam = new BaseEntity<object, string>();
            try {
                // A null ids list throws inside the try and yields the failure reply. The lookup
                // result is turned into an array before it is placed in data.
                var result = new CandidateLogic().GetPhone(ids.ToArray());
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result.ToArray();
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 移动客户或者候选人标签
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="kind"></param>
        /// <param name="extend"></param>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "移动客户或者候选人标签")]
        public JsonResult MoveTag(
            [rule(type = ruleType.Array, description = "移动数组", count = 2)]
            [rule(description = "移动数组")]
            List<int> idList,
            [rule(description = "池类型")]
            string kind,
            [rule(type = ruleType.JsonText, description = "extend")]
            [rule(description = "移动标签")]
            object extend
            ) {
            var outParam = new BaseEntity<object, string>();
            try {
                // The move returns nothing that is checked here; success means only that no
                // exception was thrown.
                new BasicLogic().MoveCompanyTag(idList, kind, extend);
                outParam.status = true;
                outParam.message = "移动成功";
                outParam.data = "移动成功";
            } catch(Exception ex){
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 创建客户标签
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="name"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "创建客户标签")]
        public JsonResult CreateCompanyTag(
            [rule(description = "客户id")]
            int id,
            [rule(description = "标签id集合")]
            List<int> idList,
            [rule(description = "标签名")]
            string name,
            [rule(description = "查询类型")]
            string ct
            ) {
            var outParam = new BaseEntity<object, string>();
            try {
                // On success only status is set, so message and data keep whatever values a new
                // BaseEntity starts with.
                new BasicLogic().CreateTag(id, idList.ToArray(),name, ct);
                outParam.status = true;
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 获取标签
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ct"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "获取标签")]
        public JsonResult GetTagList(
            [rule(description = "池类型ID")]
            int id,
            [rule(description = "查询类型")]
            string ct,
            [rule(description = "池类型")]
            string parent
            ) {
            var outParam = new BaseEntity<object, string>();
            try {

                // Note the argument order: GetTagList takes ct first and id second, the reverse of
                // this action's parameter order.
                var result = new BasicLogic().GetTagList(ct,id);
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = result;
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 添加客户标签
        /// </summary>
        /// <param name="param1">标签ID</param>
        /// <param name="param2">公司ID</param>
        /// <returns></returns>
        [HttpPostRequest]
        [rule(description = "添加客户标签")]
        public JsonResult AddCompanyTag(
            [rule(description = "添加客户标签")]
            int param1,
            [rule(description = "添加客户标签公司ID")]
            int param2) {
            var outParam = new BaseEntity<object, string>();
            try {
                // Unlike most actions here, the failure reply carries the raw exception message
                // without the "异常错误：" prefix.
                var result = new BasicLogic().AddTagCompany(param1, param2);
                outParam.status = true;
                outParam.message = "添加成功";
                outParam.data = null;
            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }


        /// <summary>
        /// 客户交往 (筛选客户)
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="panel"></param>
        /// <param name="search"></param>
        /// <param name="rowCount"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        [httpAuthLogic]
        [httpAuthLogin]
        [fileAuth]
        [HttpPostRequest]
        [rule(description = "客户通用")]
        public JsonResult GetCompanyDataByLogo(
            [color(description = "值最大长度")]
            [rule(description = "查询类型")]
            string ct,
            [size(min = 1, max = 10, description = "值最大长度")]
            [rule(description = "PanelName")]
            string panel,
            [size(min = 1, max = 10, description = "值最大长度")]
            string logo,
            [rule(description = "search参数")]
            object search,
            [rule(type = ruleType.IsInt, description = "查询长度", count = 2)]
            [rule(description = "查询长度")]
            int? rowCount = null,
            [rule(type = ruleType.IsInt, description = "查询记录", count = 7)]
            [rule(description = "查询记录")]
            int? recordCount = null)
        {
            var outParam = new BaseEntity<object, string>();
            // Missing paging values become 0 here, not -1 as in the other query actions. The
            // record count goes to the logic layer as a plain int, along with logo.
            int _rowCount = rowCount ?? 0;
            int _recordCount = recordCount ?? 0;
            try {
                // status and the success message are set before the query; the catch overwrites
                // them if the query throws.
                outParam.status = true;
                outParam.message = "查询成功";
                outParam.data = null;

                    var result = new CompanyLogic().GetCompanyDataByLogo(search, ref _rowCount, ct, "", this.Request.UserHostAddress, panel, _recordCount,logo);
                    outParam.message = "查询成功";
                    outParam.data = result;

            } catch (Exception ex) {
                outParam.status = false;
                outParam.message = "异常错误：" + ex.Message;
                outParam.data = null;
            }
            var json = Json(outParam, JsonRequestBehavior.AllowGet);
            //内容太多，图片转换。
            json.MaxJsonLength = 2147483644;
            return json;
        }

        /// <summary>
        /// 字符串转换为整型
        /// </summary>
        /// <param name="c">字符串</param>
        /// <returns>整型</returns>
        public static int ToInt(object c) {
            // The first character is dropped and the rest is parsed as hexadecimal, so "#FF8000"
            // becomes FF8000, which is 16744448. Eight hex digits wrap into negatives, so
            // "#FFFFFFFF" gives -1. An empty string makes Substring throw, a single character
            // leaves nothing to parse and throws a FormatException, and a null argument throws on
            // ToString.
            string s = c.ToString();
            return int.Parse(s.Substring(1, s.Length - 1), System.Globalization.NumberStyles.HexNumber);
        }

    }
}
