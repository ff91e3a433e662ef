/*
 * Builds, for the signed-in user, the list of extra report shortcuts for five report areas:
 * pipeline, project, customer, invoice and user. Each public method reads one saved
 * comma-separated id list from KeyQueryFilterOrder, keyed by a fixed type string and
 * this.user.UserID. It turns every recognised id into a joborder_filter whose QueryItem holds a
 * "report" entry naming a kpi?type=... target. The saved list decides which shortcuts appear and
 * in what order; when nothing usable is stored, the method returns its full built-in set in
 * ascending id order. The methods share no state: each opens its own TDataAccess and returns a new
 * list typed as object.
 */
using SelsaRio.Core;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
namespace SelsaRio.Logic
{
    /// <summary>
    /// 支持查询器增加组件 跳转对应的报表
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {

        #region 报表-查询条件模块添加更多
        /// <summary>
        /// Returns the pipeline shortcuts, of which seven are known (-88831 to -88837). The output
        /// follows the saved order, so a saved value of "-88833,-88831" yields 已入职未开票人选 first and
        /// 已收款人选 second. An id matching none of the seven, such as "5", adds nothing. A repeated id
        /// adds the same shortcut twice.
        /// </summary>
        public object GetPipelineReportMore()
        {
            List<joborder_filter> lst = new List<joborder_filter>();
            // A new data access object is created per call, and nothing is cached between calls,
            // so every request reads the current saved order.
            TDataAccess dac = new TDataAccess();
            string sql = "";
            // The type literal must match the value stored with the user's saved order. Changing
            // it here without changing the stored rows makes every user fall back to the default
            // list.
            sql = "select idlist from KeyQueryFilterOrder where type='pipelinereportmore' and A0188=" + this.user.UserID;
            // ExecuteScalar yields the first column of the first row. With no row for this user
            // and type the result is null, and a NULL column gives DBNull.
            object o = dac.ExecuteScalar(sql);
            // Null, DBNull and an empty string all go to the else branch, so a user with no saved
            // row, a NULL idlist or an empty idlist all get the full default set.
            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {

                string sidlist = o.ToString();
                // Split keeps empty pieces, so "-88831,,-88832" becomes three items with an empty
                // middle one, and a trailing comma adds a trailing empty item.
                string[] idarr = sidlist.Split(',');

                foreach (string id in idarr)
                {
                    // This is break, not continue: the first blank or whitespace-only piece ends
                    // the loop. For "-88831,,-88835" only 已收款人选 is returned, because everything
                    // after the gap is dropped.
                    if (id.Trim() == "") break;


                    // Each id is trimmed before comparing, so " -88831" still matches. The seven
                    // checks are separate ifs rather than else-if, but the ids are distinct, so at
                    // most one block runs per piece.
                    if (id.Trim() == "-88831")//收款人选
                    {
                        // Every entry gets count 0 and favorite true. The int id repeats the
                        // matched saved id, which lets the entry be traced back to its place in
                        // the saved list.
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88831;
                        jf.name = "已收款人选";
                        // The "report" key in QueryItem carries the kpi report type that this
                        // shortcut opens. The other six blocks differ only in this value, the id
                        // and the label.
                        jf.QueryItem.Add("report", "kpi?type=PainRY");
                        // The type is the same string used in the SQL filter, which ties each
                        // entry back to the saved-order row it came from.
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88832")//开票未到款人选
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88832;
                        jf.name = "已开票未到款人选";
                        jf.QueryItem.Add("report", "kpi?type=PainRY1");
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88833")//入职未开票人选
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88833;
                        jf.name = "已入职未开票人选";
                        jf.QueryItem.Add("report", "kpi?type=PainRY2");
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88834")//录用未入职人选
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88834;
                        jf.name = "已录用未入职人选";
                        jf.QueryItem.Add("report", "kpi?type=PainRY3");
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88835")//终试人选的项目
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88835;
                        jf.name = "有终试人选的项目";
                        jf.QueryItem.Add("report", "kpi?type=ProjectNew2");
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88836")//有面试中的项目
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88836;
                        jf.name = "有面试中人选的项目";
                        jf.QueryItem.Add("report", "kpi?type=ProjectNew1");
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88837")//新开项目
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88837;
                        jf.name = "新开项目";
                        jf.QueryItem.Add("report", "kpi?type=ProjectNew");
                        jf.type = "pipelinereportmore";
                        lst.Add(jf);

                    }



                }

            }
            else
            {
                // Default set used when no order is saved. It contains the same seven entries as
                // the loop, in ascending id order from -88831 to -88837. To keep the two paths
                // consistent, any shortcut added above must also be added here.
                joborder_filter jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88831;
                jf.name = "已收款人选";
                jf.QueryItem.Add("report", "kpi?type=PainRY");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
                // The variable is re-pointed at a fresh joborder_filter before each block is
                // filled, so each lst.Add receives its own entry instead of overwriting the
                // previous one.
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88832;
                jf.name = "已开票未到款人选";
                jf.QueryItem.Add("report", "kpi?type=PainRY1");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88833;
                jf.name = "已入职未开票人选";
                jf.QueryItem.Add("report", "kpi?type=PainRY2");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88834;
                jf.name = "已录用未入职人选";
                jf.QueryItem.Add("report", "kpi?type=PainRY3");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88835;
                jf.name = "有终试人选的项目";
                jf.QueryItem.Add("report", "kpi?type=ProjectNew2");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88836;
                jf.name = "有面试中人选的项目";
                jf.QueryItem.Add("report", "kpi?type=ProjectNew1");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88837;
                jf.name = "新开项目";
                jf.QueryItem.Add("report", "kpi?type=ProjectNew");
                jf.type = "pipelinereportmore";
                lst.Add(jf);
            }
            // The list is returned as object. It is empty when a saved list exists but its first
            // piece is blank or no piece matches a known id.
            return lst;
        }
        /// <summary>
        /// Returns the project shortcuts (three entries: project statistics, function efficiency
        /// and rejection analysis). It uses the same read, split, break-on-blank and fallback steps
        /// as the pipeline method. Ids -88831 to -88833 are reused here with different meanings, so
        /// an id is only meaningful together with the type string.
        /// </summary>
        public object GetProjectReportMore()
        {
            List<joborder_filter> lst = new List<joborder_filter>();
            TDataAccess dac = new TDataAccess();
            string sql = "";
            // Reads the project area's saved order under the type 'projectreportmore', separately
            // from the pipeline order, so each area keeps its own arrangement for the same user.
            sql = "select idlist from KeyQueryFilterOrder where type='projectreportmore' and A0188=" + this.user.UserID;
            object o = dac.ExecuteScalar(sql);
            // Missing row, DBNull or empty value all go to the default branch below.
            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {

                string sidlist = o.ToString();
                string[] idarr = sidlist.Split(',');

                foreach (string id in idarr)
                {
                    // The first empty piece stops the scan, so ids after a double or trailing
                    // comma are ignored.
                    if (id.Trim() == "") break;


                    // Matching is on the trimmed text. An id such as "-88834", valid for pipeline
                    // or customer, matches nothing here and adds no entry.
                    if (id.Trim() == "-88831")//项目统计
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88831;
                        jf.name = "项目统计";
                        jf.QueryItem.Add("report", "kpi?type=ProjectTJ");
                        jf.type = "projectreportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88832")//项目职能效率分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88832;
                        jf.name = "项目职能效率分析";
                        jf.QueryItem.Add("report", "kpi?type=functionefficiencytz");
                        jf.type = "projectreportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88833")//项目淘汰原因分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88833;
                        jf.name = "项目淘汰原因分析";
                        jf.QueryItem.Add("report", "kpi?type=rejecttz");
                        jf.type = "projectreportmore";
                        lst.Add(jf);

                    }


                }

            }
            else
            {
                // Fallback: all three project shortcuts in ascending id order, with the same
                // labels and report targets as the loop.
                joborder_filter jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88831;
                jf.name = "项目统计";
                jf.QueryItem.Add("report", "kpi?type=ProjectTJ");
                jf.type = "projectreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88832;
                jf.name = "项目职能效率分析";
                jf.QueryItem.Add("report", "kpi?type=functionefficiencytz");
                jf.type = "projectreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88833;
                jf.name = "项目淘汰原因分析";
                jf.QueryItem.Add("report", "kpi?type=rejecttz");
                jf.type = "projectreportmore";
                lst.Add(jf);

            }
            // The result can hold fewer than three entries, or duplicates, depending on the saved
            // text.
            return lst;
        }
        /// <summary>
        /// Returns the customer shortcuts, four in all: business statistics, performance,
        /// efficiency and BD clues. It follows the same read, split, break-on-blank and fallback
        /// flow as the methods above.
        /// </summary>
        public object GetCustomerReportMore() {
            List<joborder_filter> lst = new List<joborder_filter>();
            TDataAccess dac = new TDataAccess();
            string sql = "";
            // The key is the type 'customerreportmore' plus the current user's id, so each user's
            // saved order per area is read independently.
            sql = "select idlist from KeyQueryFilterOrder where type='customerreportmore' and A0188=" + this.user.UserID;
            object o = dac.ExecuteScalar(sql);
            // Any of null, DBNull or "" selects the full default list.
            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {

                string sidlist = o.ToString();
                string[] idarr = sidlist.Split(',');

                foreach (string id in idarr)
                {
                    // Blank pieces end the loop instead of being skipped.
                    if (id.Trim() == "") break;


                    if (id.Trim() == "-88831")//客户业务统计
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88831;
                        jf.name = "客户业务统计";
                        jf.QueryItem.Add("report", "kpi?type=CustomerTJ");
                        jf.type = "customerreportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88832")//客户业绩分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88832;
                        jf.name = "客户业绩分析";
                        jf.QueryItem.Add("report", "kpi?type=customerlytz");
                        jf.type = "customerreportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88833")//客户效率分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88833;
                        jf.name = "客户效率分析";
                        jf.QueryItem.Add("report", "kpi?type=customerefficiencytz");
                        jf.type = "customerreportmore";
                        lst.Add(jf);

                    }
                    // -88834 is recognised in this area, unlike the project, invoice and user
                    // areas.
                    if (id.Trim() == "-88834")//BD线索
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88834;
                        jf.name = "BD线索";
                        jf.QueryItem.Add("report", "kpi?type=BDClue");
                        jf.type = "customerreportmore";
                        lst.Add(jf);

                    }


                }

            }
            else
            {
                // The default order is -88831, -88832, -88833, -88834. It holds the same four
                // entries the loop can produce.
                joborder_filter jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88831;
                jf.name = "客户业务统计";
                jf.QueryItem.Add("report", "kpi?type=CustomerTJ");
                jf.type = "customerreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88832;
                jf.name = "客户业绩分析";
                jf.QueryItem.Add("report", "kpi?type=customerlytz");
                jf.type = "customerreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88833;
                jf.name = "客户效率分析";
                jf.QueryItem.Add("report", "kpi?type=customerefficiencytz");
                jf.type = "customerreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88834;
                jf.name = "BD线索";
                jf.QueryItem.Add("report", "kpi?type=BDClue");
                jf.type = "customerreportmore";
                lst.Add(jf);

            }
            // Returns the built list, which may be empty if the saved text starts with a comma.
            return lst;
        }
        /// <summary>
        /// Returns the invoice area's shortcuts. They use the same three labels and kpi targets as
        /// the first three customer entries but carry type "invoicereportmore". Their order comes
        /// from a separate saved list, so the customer and invoice orders are independent.
        /// </summary>
        public object GetInvoiceReportMore()
        {
            List<joborder_filter> lst = new List<joborder_filter>();
            TDataAccess dac = new TDataAccess();
            string sql = "";
            // Reads the saved order stored under 'invoicereportmore', separate from the customer
            // area's row.
            sql = "select idlist from KeyQueryFilterOrder where type='invoicereportmore' and A0188=" + this.user.UserID;
            object o = dac.ExecuteScalar(sql);
            // No saved value, DBNull or an empty string leads to the three-entry default.
            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {

                string sidlist = o.ToString();
                string[] idarr = sidlist.Split(',');

                foreach (string id in idarr)
                {
                    // The first empty piece stops processing of the remaining ids.
                    if (id.Trim() == "") break;


                    // Only -88831 to -88833 are matched here. A saved "-88834" (BD clues in the
                    // customer area) is silently ignored in this area.
                    if (id.Trim() == "-88831")//客户业务统计
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88831;
                        jf.name = "客户业务统计";
                        jf.QueryItem.Add("report", "kpi?type=CustomerTJ");
                        jf.type = "invoicereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88832")//客户业绩分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88832;
                        jf.name = "客户业绩分析";
                        jf.QueryItem.Add("report", "kpi?type=customerlytz");
                        jf.type = "invoicereportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88833")//客户效率分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88833;
                        jf.name = "客户效率分析";
                        jf.QueryItem.Add("report", "kpi?type=customerefficiencytz");
                        jf.type = "invoicereportmore";
                        lst.Add(jf);

                    }


                }

            }
            else
            {
                // The default list repeats the three loop entries in ascending id order, each
                // tagged with the invoice type.
                joborder_filter jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88831;
                jf.name = "客户业务统计";
                jf.QueryItem.Add("report", "kpi?type=CustomerTJ");
                jf.type = "invoicereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88832;
                jf.name = "客户业绩分析";
                jf.QueryItem.Add("report", "kpi?type=customerlytz");
                jf.type = "invoicereportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88833;
                jf.name = "客户效率分析";
                jf.QueryItem.Add("report", "kpi?type=customerefficiencytz");
                jf.type = "invoicereportmore";
                lst.Add(jf);

            }
            // The caller receives this area's list; its entries point to the customer kpi reports.
            return lst;
        }
        /// <summary>
        /// Returns the user area's three shortcuts: consultant efficiency, information-view
        /// statistics and new-talent compliance. The flow is the same as in the other four methods.
        /// </summary>
        public object GetUserReportMore()
        {
            List<joborder_filter> lst = new List<joborder_filter>();
            TDataAccess dac = new TDataAccess();
            string sql = "";
            // The saved order is looked up under 'userreportmore' for the current user.
            sql = "select idlist from KeyQueryFilterOrder where type='userreportmore' and A0188=" + this.user.UserID;
            object o = dac.ExecuteScalar(sql);
            // Null, DBNull and "" all fall back to the full list.
            if (!Convert.IsDBNull(o) && o != null && o.ToString() != "")
            {

                string sidlist = o.ToString();
                string[] idarr = sidlist.Split(',');

                foreach (string id in idarr)
                {
                    // A blank piece ends the scan, as in the other areas.
                    if (id.Trim() == "") break;


                    // Ids are compared as trimmed strings against the three known values; anything
                    // else is skipped.
                    if (id.Trim() == "-88831")//顾问效率分析
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88831;
                        jf.name = "顾问效率分析";
                        jf.QueryItem.Add("report", "kpi?type=ryefficiencytz");
                        jf.type = "userreportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88832")//查看信息统计
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88832;
                        jf.name = "查看信息统计";
                        jf.QueryItem.Add("report", "kpi?type=RYMonitorTZ");
                        jf.type = "userreportmore";
                        lst.Add(jf);

                    }
                    if (id.Trim() == "-88833")//新增人才合规报表
                    {
                        joborder_filter jf = new joborder_filter();
                        jf.count = 0;
                        jf.favorite = true;
                        jf.id = -88833;
                        jf.name = "新增人才合规报表";
                        jf.QueryItem.Add("report", "kpi?type=rycompliancetz");
                        jf.type = "userreportmore";
                        lst.Add(jf);

                    }


                }

            }
            else
            {
                // Fallback: all three user shortcuts, ids -88831 to -88833 in ascending order.
                joborder_filter jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88831;
                jf.name = "顾问效率分析";
                jf.QueryItem.Add("report", "kpi?type=ryefficiencytz");
                jf.type = "userreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88832;
                jf.name = "查看信息统计";
                jf.QueryItem.Add("report", "kpi?type=RYMonitorTZ");
                jf.type = "userreportmore";
                lst.Add(jf);
                jf = new joborder_filter();
                jf.count = 0;
                jf.favorite = true;
                jf.id = -88833;
                jf.name = "新增人才合规报表";
                jf.QueryItem.Add("report", "kpi?type=rycompliancetz");
                jf.type = "userreportmore";
                lst.Add(jf);

            }
            // The returned list reflects the saved order, or the defaults when nothing usable is
            // stored.
            return lst;
        }

        #endregion




    }
}
