/*
 * Exposes reporting, chart, export, desktop and work-plan endpoints as MVC actions that mostly
 * return JSON or an Excel-typed file. Most actions follow one path: they build a logic object tied
 * to the current user, turn the raw `data` string into a dynamic entity with JsonParser.FormatJson
 * or take a bound ReportQuery, call one logic method, and wrap its result. Actions ending in "app"
 * forward to the action of the same name without the suffix, so both routes behave the same. The
 * kpi and list actions share the session key "strOldQuery", which each reads before and writes
 * back after calling the logic layer.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Reoprt;
using SelsaRio.Logic;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using System.Web.Script.Serialization;


namespace SelsaRio.UI.Controllers.rest
{
    /// <summary>
    /// Controller for report endpoints; it inherits GetCurrentUser and the Session, Json and File
    /// helpers through baseController and Controller.
    /// </summary>
    public class reportController : baseController
    {
        /// <summary>
        /// Handles the KPI recommendation chart. The user set on the logic object lets the logic
        /// layer scope its results to that user. Passing JsonRequestBehavior.AllowGet matters:
        /// without it, MVC throws when a JsonResult answers a GET request.
        /// </summary>
        public JsonResult kpirecommendtu(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.KPIRecommendTu(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Calls KPIRecommendInterviewLYTu even though the action name differs, so the response is
        /// whatever that logic method builds.
        /// </summary>
        public JsonResult kpirecommendinterviewoffertu(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.KPIRecommendInterviewLYTu(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult kpilytu(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.KPILYTu(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Same shape as the other KPI chart actions: parse `data`, call one logic method, and
        /// return its result as JSON.
        /// </summary>
        public JsonResult kpionboardtu(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.KPIOnboardTu(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Builds a download file name from the request, then streams the bytes that
        /// GetExportFileTemp returns as an .xls attachment. The return type is dynamic because the
        /// result is a FileContentResult rather than JSON.
        /// </summary>
        public dynamic export(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            // Default file name; it is used when the request has no name or the name is blank.
            var name = "导出报表";
            // entity is dynamic, so the explicit string cast below fails at runtime if the client
            // sends a non-string name.
            if (entity.name != null)
            {
                name = (string)(entity.name);
            }

            // A name made only of whitespace falls back to the default, so the file never ends up
            // as just ".xls" plus dates.
            if (name.Trim() == "")
            {
                name = "导出报表";
            }
            // The substring is removed only from names whose trimmed length is at least 7. Shorter
            // names keep it, and the length test happens before the mapping below.
            if (name.Trim().Length >= 7)
            {
                name = name.Replace("汇总", "");
            }
            // These comparisons use the trimmed name after the removal above, so each listed long
            // title is swapped for its shorter form.
            if (name.Trim() == "业绩分配未申请发票")
            {
                name = "业绩未申请发票";
            }
            else if (name.Trim() == "Offer入职开票到账")
            {
                name = "Offer开票";
            }
            else if (name.Trim() == "员工指标月度完成情况")
            {
                name = "指标月度完成";
            }
            else if (name.Trim() == "员工指标季度完成情况")
            {
                name = "指标季度完成";
            }
            // The date range is appended only when both start and end are present and non-empty.
            // If either one is missing, the name carries no dates at all.
            if (entity.startdate != null && entity.startdate != "" && entity.enddate != null && entity.enddate != "")
            {
                string start = ((string)(entity.startdate)).Trim();
                // Values longer than four characters lose their first two characters. For example,
                // a yyyy-MM-dd value becomes yy-MM-dd. A value of four or fewer characters is kept
                // whole.
                if (start.Length > 4)
                {
                    start = start.Substring(2, start.Length - 2);
                }
                string end = ((string)(entity.enddate)).Trim();
                if (end.Length > 4)
                {
                    end = end.Substring(2, end.Length - 2);
                }
                // There is no separator between the name and the start date, and one space between
                // the two dates. A name N with yyyy-MM-dd dates gives "Nyy-MM-dd yy-MM-dd.xls".
                name = name + start + " " + end;
            }

            var result = logic.GetExportFileTemp(entity);
            // The name is used exactly as built, with ".xls" appended. The content type tells the
            // browser to treat the bytes as an Excel file.
            return File(result, "application/ms-excel", name + ".xls");
        }
        public JsonResult kpifirstinterviewtu(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.KPIFirstInterviewTu(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult kpinewcvtu(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.KPINewCVTu(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Mobile or alternate route; it returns exactly what revenue_chart returns.
        /// </summary>
        public JsonResult revenue_chartapp(ReportQuery query)
        {
            return revenue_chart(query);
        }
        /// <summary>
        /// Returns the Chart object from RevenueChart, serialized as JSON for the client to plot.
        /// </summary>
        public JsonResult revenue_chart(ReportQuery query)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            Chart result = logic.RevenueChart(query);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult revenueapp(ReportQuery query)
        {
            return revenue(query);
        }
        /// <summary>
        /// Wraps the revenue list in a "results" property, so clients read response.results rather
        /// than a bare array.
        /// </summary>
        public JsonResult revenue(ReportQuery query)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var result = logic.RevenueList(query);
            return Json(new { results = result }, JsonRequestBehavior.AllowGet);
        }

        public JsonResult kpitopapp(ReportQuery query)
        {
            return kpitop(query);
        }
        /// <summary>
        /// Returns company and team rankings together in one object with "companyresult" and
        /// "teamresult" properties. Each comes from a separate logic call with the same query.
        /// </summary>
        public JsonResult kpitop(ReportQuery query)
        {
            ReportLogic logic = new ReportLogic();
            var companyresult = logic.GetCompanyTop(query);
            var teamresult = logic.GetTeamTop(query);
            var result = new { companyresult = companyresult, teamresult = teamresult };
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult fieldsapp(string table_type)
        {
            return fields(table_type);
        }
        /// <summary>
        /// Returns the selectable field options for the given table type as a list of Option
        /// objects.
        /// </summary>
        public JsonResult fields(string table_type)
        {
            List<Option> reslut = new List<Option>();
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            reslut = logic.GetTableFields(table_type);
            return Json(reslut, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns grouped resume counts for one field name. The return type is dynamic, but the
        /// value is always a JsonResult.
        /// </summary>
        public dynamic getresumegroupcnt(string fieldname)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            dynamic reslut = null;
            reslut = logic.GetResumeGroupCnt(fieldname);
            return Json(reslut, JsonRequestBehavior.AllowGet);
        }
        public JsonResult filterfieldsapp(string table_type)
        {
            return filterfields(table_type);
        }
        /// <summary>
        /// Returns the filter field configuration for the given table type; the logic layer decides
        /// its shape.
        /// </summary>
        public JsonResult filterfields(string table_type)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            dynamic reslut = null;
            reslut = logic.GetFilterFields(table_type);
            return Json(reslut, JsonRequestBehavior.AllowGet);
        }
        public JsonResult updatefilterfieldsapp(string data)
        {
            return updatefilterfields(data);
        }
        /// <summary>
        /// Parses the posted JSON and passes it to UpdateFilterFields, returning that method's
        /// result. It pairs with filterfields, which reads the same configuration.
        /// </summary>
        public JsonResult updatefilterfields(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.UpdateFilterFields(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public dynamic kpiapp(ReportQuery query)
        {
            return kpi(query);
        }
        /// <summary>
        /// A dual-mode endpoint: when output is "csv" it returns an .xls download, and otherwise it
        /// returns the KPI rows as JSON.
        /// </summary>
        public dynamic kpi(ReportQuery query)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            // Despite the "csv" value, the response is the bytes from GetExportFile with an Excel
            // content type and an .xls name.
            if (query.output == "csv")
            {
                string name = "导出报表";
                // Only "table1" gets a specific file name. Every other table type downloads under
                // the default name.
                if (query.table_type == "table1")
                {
                    name = "员工业务统计报表";
                }

                var result = logic.GetExportFile(query);
                return File(result, "application/ms-excel", name + ".xls");
            }
            else
            {
                // strOldQuery carries state between requests in the session. It is passed by ref,
                // so GetKPI can read the previous value and replace it. It is an empty string on
                // the first call in a session.
                string strOldQuery = "";
                if (Session["strOldQuery"] != null)
                {
                    strOldQuery = Session["strOldQuery"].ToString();
                }
                List<dynamic> list = logic.GetKPI(query, ref strOldQuery);
                // The value is stored back after every JSON request. list reads and writes the
                // same key, so the two actions affect each other's stored value.
                Session["strOldQuery"] = strOldQuery;

                var page = new { results = list };
                // Serializes by hand with MaxJsonLength set to Int32.MaxValue, so large result
                // sets are not cut off by the default JSON length limit that Json() applies.
                return new ContentResult
                {
                    Content = new JavaScriptSerializer()
                    {
                        MaxJsonLength = Int32.MaxValue
                    }.Serialize(page), 

                    ContentType = "application/json"
                };
            }

        }
        //获取默认选中桌面
        public JsonResult getlistfordesktop(string classify, int showall)
        {
            // Returns the report list for the desktop view of the given classify value. showall is
            // passed through unchanged for the logic layer to interpret.
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var result = logic.GetListForDesktop(classify, showall);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //客户拜访情况
        public JsonResult getlistfordesktopclientzp(int id)
        {
            // Uses ReportLogicOther rather than ReportLogic, so desktop client data comes from a
            // separate logic class keyed by id.
            ReportLogicOther logic = new ReportLogicOther() { user = GetCurrentUser() };
            var result = logic.GetListForDesktopForClientZP(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //客户回款情况
        public JsonResult getlistfordesktopclientpay(int id)
        {
            ReportLogicOther logic = new ReportLogicOther() { user = GetCurrentUser() };
            var result = logic.GetListForDesktopForClientPay(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Runs ExeOneUserTotalPoints for the given id and returns its result as JSON.
        /// </summary>
        public JsonResult exeoneusertotalpoints(int id)
        {
            ReportLogicOther logic = new ReportLogicOther() { user = GetCurrentUser() };
            var result = logic.ExeOneUserTotalPoints(id);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Returns one desktop report item chosen by type, datetype and classify.
        /// </summary>
        public JsonResult getlistfordesktopone(string type, int datetype, string classify)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var result = logic.GetListForDesktopOne(type, datetype, classify);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //工作计划
        public JsonResult getplanfordesktopone(string type, int datetype)
        {
            // Calls GetPlanForDesktopOne with empty start and end and project id 0.
            // getplanforprojectone passes a project id instead, and getplanforreport passes a date
            // range.
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var result = logic.GetPlanForDesktopOne("", "", 0);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //项目工作计划
        public JsonResult getplanforprojectone(int pid)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var result = logic.GetPlanForDesktopOne("", "", pid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //修改okr备注
        public JsonResult modifyokrremark(string data)
        {
            // The OKR remark update goes through JobOrderLogic, not ReportLogic. The posted JSON
            // is passed to ModifyOKRRemark as is.
            JobOrderLogic logic = new JobOrderLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.ModifyOKRRemark(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult getplanforreport(string start, string end)
        {
            // Project id 0 with a date range selects plans by start and end rather than by
            // project.
            int pid = 0;
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            dynamic result = logic.GetPlanForDesktopOne(start, end, pid);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //项目工作计划全
        public JsonResult getplanforprojectall(ReportQuery query)
        {
            // Returns all plans that match the bound query. It differs from the "One" actions,
            // which take a project id or date range.
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var result = logic.GetPlanForDesktopAll(query);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        //工作计划权限
        public JsonResult getokrright()
        {
            // Returns the current user's OKR permission information from UserLogic.
            UserLogic logic = new UserLogic() { user = GetCurrentUser() };
            var result = logic.GetOKRRight();
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Desktop plans and project plans are saved through the same logic method, so the posted
        /// entity decides what is stored.
        /// </summary>
        public JsonResult saveplanfordesktopone(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.SavePlanForDesktopOne(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult saveplanforprojectone(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.SavePlanForDesktopOne(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Locks a plan; cancellockplanforprojectone reverses it, and each takes the same JSON
        /// entity shape.
        /// </summary>
        public JsonResult lockplanforprojectone(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.LockPlanForDesktopOne(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public JsonResult cancellockplanforprojectone(string data)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.CancelLockPlanForDesktopOne(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        /// <summary>
        /// Deletes the plan described by the posted JSON and returns the logic layer's result.
        /// </summary>
        public JsonResult deleteplanforprojectone(string data)
        {

            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var entity = JsonParser.FormatJson(data);
            var result = logic.DeletePlanForDesktopOne(entity);
            return Json(result, JsonRequestBehavior.AllowGet);
        }
        public dynamic listapp(ReportQuery query)
        {
            return list(query);
        }
        /// <summary>
        /// Paged report list; when output is "csv", it returns the whole query as an .xls download
        /// instead.
        /// </summary>
        public dynamic list(ReportQuery query)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            if (query.output == "csv")
            {
                string name = "导出报表";
                // Maps four known table types to specific file names. Any other type uses the
                // default name.
                if (query.table_type == "ProjectResumeTable")
                {
                    name = "项目候选人汇总报表";
                }
                else if (query.table_type == "LYTable")
                {
                    name = "录用汇总报表";
                }
                else if (query.table_type == "table4")
                {
                    name = "员工业绩明细报表";
                }
                else if (query.table_type == "RecommendTable")
                {
                    name = "推荐人选汇总报表";
                }
                var result = logic.GetExportFile(query);
                return File(result, "application/ms-excel", name + ".xls");
            }
            else
            {
                string strOldQuery = "";
                if (Session["strOldQuery"] != null)
                {
                    strOldQuery = Session["strOldQuery"].ToString();
                }
                // A page size of 0 is replaced with 10. This keeps the page count below from
                // dividing by zero, and GetList receives the adjusted value.
                if (query.paginate_by == 0)
                {
                    query.paginate_by = 10;
                }
                int count = 0;
                // GetList fills count with the total number of matching rows and may update
                // strOldQuery, which is saved back to the shared session key.
                List<dynamic> list = logic.GetList(query, ref count, ref strOldQuery);
                Session["strOldQuery"] = strOldQuery;

                // pages rounds up count divided by page size. For example, count 23 with page size
                // 10 gives 2.3, which becomes 3, and count 0 gives 0 pages. page is echoed back
                // from the query.
                var page = new { page = query.page, results = list, count = count, pages = int.Parse(Math.Ceiling(Convert.ToDouble(count) / Convert.ToDouble(query.paginate_by)).ToString()) };

                return new ContentResult
                {
                    Content = new JavaScriptSerializer()
                    {
                        MaxJsonLength = Int32.MaxValue
                    }.Serialize(page),
                    ContentType = "application/json"
                };
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException if GetListOther returns anything other than a
        /// List&lt;dynamic&gt;.
        /// </summary>
        public JsonResult listother(string type)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            var res = logic.GetListOther(type);
            var result = (List<dynamic>)res;
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        //客户视角数据
        public dynamic listbyhr(ReportQuery query)
        {
            // Follows the same export naming as list. The JSON branch is not paged, does not use
            // the session key, and is returned through Json() with its default length limit.
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            if (query.output == "csv")
            {
                string name = "导出报表";
                if (query.table_type == "ProjectResumeTable")
                {
                    name = "项目候选人汇总报表";
                }
                else if (query.table_type == "LYTable")
                {
                    name = "录用汇总报表";
                }
                else if (query.table_type == "table4")
                {
                    name = "员工业绩明细报表";
                }
                else if (query.table_type == "RecommendTable")
                {
                    name = "推荐人选汇总报表";
                }
                var result = logic.GetExportFile(query);
                return File(result, "application/ms-excel", name + ".xls");
            }
            else
            {
                List<dynamic> list = logic.GetListByHr(query);
                var result = list;
                var page = new { results = result };
                return Json(page, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// 客户视角图表
        /// </summary>
        public JsonResult kpi_d3app(ReportQuery query)
        {
            return kpi_d3(query);
        }

        /// <summary>
        /// Returns the Chart built by GetChart for the query; kpi_d3app forwards here.
        /// </summary>
        public JsonResult kpi_d3(ReportQuery query)
        {
            ReportLogic logic = new ReportLogic() { user = GetCurrentUser() };
            Chart res = logic.GetChart(query);
            return Json(res, JsonRequestBehavior.AllowGet);
        }
        public JsonResult tableapp()
        {
            return table();
        }
        /// <summary>
        /// Returns a fixed sample table with no logic call. body holds four rows, each with four
        /// items data1 to data4, because the same row list is added four times.
        /// </summary>
        public JsonResult table()
        {
            var columns = new List<Column>();
            columns.Add(new Column { text = "column1", style = "width:100px" });
            columns.Add(new Column { text = "column2", style = "width:100px" });
            columns.Add(new Column { text = "column3", style = "width:100px" });
            columns.Add(new Column { text = "column4", style = "width:100px" });

            var body = new List<List<Item>>();

            var list = new List<Item>();
            list.Add(new Item { text = "data1" });
            list.Add(new Item { text = "data2" });
            list.Add(new Item { text = "data3" });
            list.Add(new Item { text = "data4" });

            body.Add(list);
            body.Add(list);
            body.Add(list);
            body.Add(list);

            var obj = new
            {
                columns = new List<Column>(),
                body = body
            };

            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        public JsonResult table1app()
        {
            return table1();
        }
        /// <summary>
        /// Returns the same fixed sample payload as table; no request data is read.
        /// </summary>
        public JsonResult table1()
        {
            var columns = new List<Column>();
            columns.Add(new Column { text = "column1", style = "width:100px" });
            columns.Add(new Column { text = "column2", style = "width:100px" });
            columns.Add(new Column { text = "column3", style = "width:100px" });
            columns.Add(new Column { text = "column4", style = "width:100px" });

            var body = new List<List<Item>>();

            var list = new List<Item>();
            list.Add(new Item { text = "data1" });
            list.Add(new Item { text = "data2" });
            list.Add(new Item { text = "data3" });
            list.Add(new Item { text = "data4" });

            body.Add(list);
            body.Add(list);
            body.Add(list);
            body.Add(list);

            var obj = new
            {
                columns = new List<Column>(),
                body = body
            };

            return Json(obj, JsonRequestBehavior.AllowGet);
        }

        public JsonResult table2app()
        {
            return table2();
        }
        /// <summary>
        /// Returns the same fixed sample payload as table and table1.
        /// </summary>
        public JsonResult table2()
        {
            var columns = new List<Column>();
            columns.Add(new Column { text = "column1", style = "width:100px" });
            columns.Add(new Column { text = "column2", style = "width:100px" });
            columns.Add(new Column { text = "column3", style = "width:100px" });
            columns.Add(new Column { text = "column4", style = "width:100px" });

            var body = new List<List<Item>>();

            var list = new List<Item>();
            list.Add(new Item { text = "data1" });
            list.Add(new Item { text = "data2" });
            list.Add(new Item { text = "data3" });
            list.Add(new Item { text = "data4" });

            body.Add(list);
            body.Add(list);
            body.Add(list);
            body.Add(list);

            var obj = new
            {
                columns = new List<Column>(),
                body = body
            };

            return Json(obj, JsonRequestBehavior.AllowGet);
        }

    }
}
