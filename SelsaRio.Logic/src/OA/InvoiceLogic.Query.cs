/*
 * Builds and pages the invoice list that is stored in KeyCusHT_Pay, loads one invoice by id, and
 * returns a tax-rate tip. GetList assembles a SQL string from the current user's visibility rules,
 * from the WHERE fragment produced by GetQuickFilter, and optionally from a customer-specific
 * override. It runs the query into a DataView passed by ref. Callers keep that view between
 * requests, so later pages reuse it without querying again. Each row on the requested page is
 * mapped through GlobalInvoice.GetInvoiceByDataRowView. On a first-page load, the total count is
 * also written back to a saved-filter record or to per-user counter columns.
 */
using System;
using LsDataAccess;
using System.Data;
using SelsaRio.Entity.OA;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Data.SqlTypes;
using ThoughtWorks.QRCode.Codec;
using SelsaRio.Entity;
using System.Data.SqlClient;
using SelsaRio.Core;


namespace SelsaRio.Logic.OA
{
    public partial class InvoiceLogic : BaseLogic
    {
        //查询开票列表
        public object GetList(InvoiceQuery query, ref DataView dv)
        {
            //标签云访问管理员页面返回null
            if (GlobalView.GetInvoiceAdminFlagParam() == "1" && user.UserID!=-99)
            {
                return null;
            }
            List<Invoice> InvoiceList = new List<Invoice>();
            TDataAccess ls = new TDataAccess();
            String Sql = "";

            String IAdditionalsql;
            // A page of 0 is treated as page 1, which also forces the view to be rebuilt below.
            if (query.page == 0)
            {
                query.page = 1;
            }

            //开始，判断是否需要重建DVIEW,如果页数较小，有可能是切换了查询方法，要重建VIEW
            if (dv == null || query.page == 1)
            {
                // "where 1=1" lets every later condition be appended uniformly as " and ...".
                Sql = "select * from KeyCusHT_Pay where 1=1  ";


                #region 特殊业务拼接条件

                //加投递人A0188
                if (user.UserID != -99)
                {

                    // For a project-scoped query, the upload restriction is added only when the
                    // finance-list flag is "1" and the page type is "project". Otherwise a project
                    // query gets no per-user restriction.
                    if (query.project_id != 0)
                    {
                        if (GlobalView.GetFinanceListFlagParam() == "1" && query.pagetype != null && query.pagetype == "project")
                        {
                            // Without page right "2310", the " and 1=2" condition makes the query
                            // return no rows at all.
                            if (!TWebUser.HavePageRight("2310", user.UserID))
                            {
                                Sql += " and 1=2 ";
                            }
                            else
                            {
                                Sql += " and ( KeyCusHT_Pay.UpA0188=" + user.UserID.ToString() + " or  (KeyCusHT_Pay.UpA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            }
                        }
                    }
                    else
                    {
                        // Outside a project, the finance-list flag decides only whether page right
                        // "2310" is checked first. The uploader restriction itself is applied in
                        // both branches.
                        if (GlobalView.GetFinanceListFlagParam() == "1")
                        {
                            if (!TWebUser.HavePageRight("2310", user.UserID))
                            {
                                Sql += " and 1=2 ";
                            }
                            else
                            {
                                Sql += " and ( KeyCusHT_Pay.UpA0188=" + user.UserID.ToString() + " or  (KeyCusHT_Pay.UpA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            }
                        }
                        else
                        {
                            Sql += " and ( KeyCusHT_Pay.UpA0188=" + user.UserID.ToString() + " or  (KeyCusHT_Pay.UpA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                        }
                            
                    }

                }

                //加快速过滤
                IAdditionalsql = "";
                // GetQuickFilter returns its conditions without the leading "and", so the result
                // can be wrapped in parentheses here. An empty result becomes "1=1" to keep the
                // SQL valid.
                IAdditionalsql = IAdditionalsql + GetQuickFilter(query);
                if (IAdditionalsql.Trim() == "")
                {
                    IAdditionalsql = "1=1";
                }
                Sql = Sql + " and (" + IAdditionalsql + ") ";

                #endregion

                // When customer page rights use mode "2" and the list is opened from a customer
                // page, the business-development user assigned to that customer gets a different
                // query. That query replaces the whole SQL built above, dropping the uploader
                // restriction and every quick filter except the status condition.
                if (GlobalView.GetCustomerProPageRightFlagParam() == "2" && user.UserID != -99 && query.pagetype != null && query.pagetype == "customer")   //如果从客户列表进入的，客户的开票记录，按客户的开票问题     
                {
                    if (query.company_id != 0)
                    {
                        if (GlobalCompany.GetCustomerBDUser(query.company_id.ToString()) == user.UserID) //是商务人员可以看此客户的开票信息
                        {
                            IAdditionalsql = "";
                            // These status names map to the same PayStatus codes that
                            // GetQuickFilter uses; an unknown status adds no condition.
                            if (query.status != null)
                            {
                                if (query.status == "applying")  //申请中
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='02'"; //2
                                }
                                else if (query.status == "chargeing") //收费中
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='04'"; //3
                                }
                                else if (query.status == "success") //开票成功
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('10')";//ok //4
                                }
                                else if (query.status == "overdue") //已逾期
                                {
                                    // Before listing overdue invoices, rows still in status '04'
                                    // whose collectionDate is set and earlier than today are moved
                                    // to '06'. The dates are compared as "yyyy-MM-dd" strings.
                                    // GetQuickFilter has already run the same update earlier in
                                    // this call.
                                    Sql = "update KeyCusHT_Pay set PayStatus='06' where PayStatus='04' and isnull(collectionDate,'')<>''"
                                        + " and isnull(collectionDate,'')<'" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                                    ls.ExecuteNonQuery(Sql);


                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('06')";//5
                                }
                                else if (query.status == "refund money1" || query.status == "partRefund" )
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('11')";//ok //6
                                }
                                else if (query.status == "success allot")
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('22')"; //7
                                }
                                else if (query.status == "success issue") //等候出票
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='32'";//8
                                }
                                else if (query.status == "refund invoice") //5申请退票
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='07'"; //ok
                                }
                                else if (query.status == "refund money") //退款成功
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='12'"; //ok
                                }
                                else if (query.status == "reject") //退票
                                {
                                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='14'"; //ok
                                }
                                //已收款
                                else if (query.status == "all")//已收款
                                {
                                    // "all" matches the set of codes the comments call received
                                    // payment, and a NULL status is compared as an empty string so
                                    // that it is excluded.
                                    IAdditionalsql += " and isnull(KeyCusHT_Pay.PayStatus,'') in ('04','06','08','10','11','22','32') ";
                                }
                            }
                            // This replaces the SQL text entirely; the status fragment above
                            // starts with " and", so it can be appended directly after the
                            // CustomerID condition.
                            Sql = "select * from KeyCusHT_Pay where CustomerID=" + query.company_id.ToString();

                            //过滤
                            if (IAdditionalsql.Trim() != "")
                            {
                                Sql += IAdditionalsql;
                            }
                        }
                    }
                }
                if (query.ordering != null && query.ordering == "-starttime")
                {
                    Sql += " order by KeyTravel.BeginTime desc ";
                }
                else if (query.ordering != null && query.ordering == "starttime")
                {
                    Sql += " order by KeyTravel.BeginTime ";
                }
                else if (query.ordering != null && query.ordering == "-traveltype")
                {
                    Sql += " order by KeyTravel.Type desc   ";
                }
                else if (query.ordering != null && query.ordering == "traveltype")
                {
                    Sql += " order by KeyTravel.Type ";
                }
                else if (query.ordering != null && query.ordering == "-users")
                {
                    Sql += " order by KeyTravel.TRY desc ";
                }
                else if (query.ordering != null && query.ordering == "users")
                {
                    Sql += " order by KeyTravel.TRY ";
                }
                else if (query.ordering != null && query.ordering == "-approver")
                {
                    Sql += " order by KeyTravel.SPRY desc ";
                }
                else if (query.ordering != null && query.ordering == "approver")
                {
                    Sql += " order by KeyTravel.SPRY ";
                }
                else if (query.ordering != null && query.ordering == "-team")
                {
                    Sql += " order by KeyTravel.Dept_Content desc ";
                }
                else if (query.ordering != null && query.ordering == "team")
                {
                    Sql += " order by KeyTravel.Dept_Content ";
                }
                else if (query.ordering != null && query.ordering == "-campany")
                {
                    Sql += " order by KeyTravel.TargetCompany desc ";
                }
                else if (query.ordering != null && query.ordering == "campany")
                {
                    Sql += " order by KeyTravel.TargetCompany ";
                }
                else if (query.ordering != null && query.ordering == "-address")
                {
                    Sql += " order by KeyTravel.TargetAdd desc ";
                }
                else if (query.ordering != null && query.ordering == "address")
                {
                    Sql += " order by KeyTravel.TargetAdd ";
                }
                else if (query.ordering != null && query.ordering == "-returntime")
                {
                    Sql += " order by KeyTravel.EndTime desc ";
                }
                else if (query.ordering != null && query.ordering == "returntime")
                {
                    Sql += " order by KeyTravel.EndTime ";
                }
                else if (query.ordering != null && query.ordering == "-reason")
                {
                    Sql += " order by KeyTravel.Remark desc ";
                }
                else if (query.ordering != null && query.ordering == "reason")
                {
                    Sql += " order by KeyTravel.Remark ";
                }
                else if (query.byfilter != 0)
                {
                    // With a quick filter selected, -8886 sorts by LastDate and -8884 by
                    // MoneyTime, both newest first; any other filter, or no filter, sorts by
                    // upload time, newest first.
                    if (query.byfilter == -8886)
                    {
                        Sql += " order by KeyCusHT_Pay.LastDate desc";
                    }
                    else if (query.byfilter == -8884)
                    {
                        Sql += " order by KeyCusHT_Pay.MoneyTime desc";
                    }

                    else
                        Sql += " order by KeyCusHT_Pay.UpTime desc";
                }
                else
                {
                    Sql += " order by KeyCusHT_Pay.UpTime desc";
                }
                // The view is returned to the caller through the ref parameter and reused for
                // later pages.
                dv = ls.ExecuteWithQuery(Sql).Tables[0].DefaultView;

            }

            // The count is taken from the full view, not from the page, so it reflects every
            // matching row.
            int count = dv.Count;



            // A page size of 0 falls back to 10 rows.
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            int firstpagecount = 0; int lastpagecount = 0, k_1 = 0;
            // This gives the 1-based row positions of the page. For example, page 3 with 10 rows
            // gives lastpagecount 30 and firstpagecount 21, so rows 21 through 30 are kept.
            lastpagecount = query.page * query.paginate_by;
            firstpagecount = lastpagecount - query.paginate_by + 1;
            k_1 = 0;


            //开始，判断是否能看联系方式的修改
            bool IsShowKeyInvoiceCVContactEdit = true;
            // User -99 can always see contact-editing; other users need right "26011402". The flag
            // is passed to every row mapping.
            if (user.UserID != -99)
            {
                IsShowKeyInvoiceCVContactEdit = TWebUser.HaveRight("26011402",user.UserID);
            }



            foreach (DataRowView row in dv)
            {
                try
                {
                    // The counter advances before the row is mapped, so a row whose mapping throws
                    // still uses its position, and that page returns one item fewer.
                    k_1 = k_1 + 1;
                    if (k_1 < firstpagecount) //小于第一个,舍弃是基于快速的翻页的考虑
                    {
                        continue;
                    }
                    if (k_1 > lastpagecount) //大于最后一个,舍弃是基于快速的翻页的考虑
                    {
                        // The loop stops at the end of the page instead of walking the rest of the
                        // view.
                        break;
                    }
                    InvoiceList.Add(GlobalInvoice.GetInvoiceByDataRowView(row, true, true, IsShowKeyInvoiceCVContactEdit));
                }
                catch (Exception)
                {
                    continue;
                }
            }


            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }

            //更新KeyInvoiceCount
            if (dv == null || query.page == 1)
            {
                // A saved filter scheme (QuickResumeFilterMasterID) stores its total in
                // QuickInvoiceFilterMaster.CVCount. The built-in quick filters store theirs in the
                // current user's KeyInvoiceCount row.
                if (query.QuickResumeFilterMasterID != 0 ) //查询方案更新   支持查询方案更新
                {
                    Sql = "update QuickInvoiceFilterMaster set CVCount=" + dv.Count.ToString()
                        + " where ID=" + query.QuickResumeFilterMasterID.ToString();
                    ls.ExecuteNonQuery(Sql);
                }
                else if (query.QuickResumeFilterMasterID == 0 && (query.byfilter == -8888 || query.byfilter == -8886 || query.byfilter == -8884 || query.byfilter == -8882 || query.byfilter == -8880 || query.byfilter == -8878 || query.byfilter == -8876 || query.byfilter == -8874 || query.byfilter == -8883 || query.byfilter == -8885)) 
                { 
                    //更新数量
                    if (query.byfilter == -8888 && GlobalView.GlobalInvoiceCountF1!=dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F1=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF1 = dv.Count;
                    }
                    if (query.byfilter == -8886 && GlobalView.GlobalInvoiceCountF2 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F2=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF2 = dv.Count;
                    }
                    if (query.byfilter == -8884 && GlobalView.GlobalInvoiceCountF3 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F3=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF3 = dv.Count;
                    }
                    if (query.byfilter == -8882 && GlobalView.GlobalInvoiceCountF4 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F4=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF4 = dv.Count;
                    }
                    if (query.byfilter == -8880 && GlobalView.GlobalInvoiceCountF5 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F5=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF5 = dv.Count;
                    }
                    if (query.byfilter == -8878 && GlobalView.GlobalInvoiceCountF6 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F6=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF6 = dv.Count;
                    }
                    if (query.byfilter == -8876 && GlobalView.GlobalInvoiceCountF7 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F7=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF7 = dv.Count;
                    }
                    if (query.byfilter == -8874 && GlobalView.GlobalInvoiceCountF8 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F8=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF8 = dv.Count;
                    }
                    if (query.byfilter == -8889 && GlobalView.GlobalInvoiceCountF9 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F9=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF9 = dv.Count;
                    }
                    if (query.byfilter == -8883 && GlobalView.GlobalInvoiceCountF10 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F10=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF10 = dv.Count;
                    }
                    if (query.byfilter == -8885 && GlobalView.GlobalInvoiceCountF11 != dv.Count)
                    {
                        Sql = "update KeyInvoiceCount set F11=" + dv.Count.ToString() + " where A0188=" + user.UserID.ToString();
                        ls.ExecuteNonQuery(Sql);
                        GlobalView.GlobalInvoiceCountF11 = dv.Count;
                    }
                }

            }
            else if (dv == null || query.page == 1)
            {
                if (query.QuickResumeFilterMasterID == 0
                    && query.byfilter == -8888
                    )
                {
                    GlobalView.GlobalInvoiceCountF1 = dv.Count;
                }

            }

            {
                // total_pages rounds up: 25 rows at 10 per page gives ceil(2.5) = 3, and 0 rows
                // gives 0.
                var pagedResult = new
                {
                    page = query.page,
                    count = dv.Count,
                    items = InvoiceList,
                    total_pages = int.Parse(System.Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by)).ToString())
                };

                return pagedResult;
            }
        }

        /// <summary>
        /// Returns the first row with this id that maps successfully to an Invoice. It returns null
        /// when no row exists, when every mapping throws, or when the query itself fails.
        /// </summary>
        public object GetOneDetails(int id)
        {
                try
                {
                    TDataAccess ls = new TDataAccess();
                    string MySql = "";
                    {

                        MySql = "select * from KeyCusHT_Pay where id=" + id.ToString(); 

                        DataView mydv = ls.ExecuteWithQuery(MySql).Tables[0].DefaultView;

                        //开始，判断是否能看联系方式的修改
                        bool IsShowKeyInvoiceCVContactEdit = true;
                        // This applies the same contact-edit right rule as GetList, so a single
                        // record shows the same fields as in the list.
                        if (user.UserID != -99)
                        {
                            IsShowKeyInvoiceCVContactEdit = TWebUser.HaveRight("26011402", user.UserID);
                        }

                        foreach (DataRowView row in mydv)
                        {
                            {
                                // Because of the return inside the loop, at most one invoice is
                                // ever returned; a row that fails to map is skipped in favour of
                                // the next.
                                try
                                {
                                    Invoice tempquery = GlobalInvoice.GetInvoiceByDataRowView(row, true, true, IsShowKeyInvoiceCVContactEdit);
                                    return tempquery;
                                }
                                catch (Exception)
                                {
                                    continue;
                                }
                            }
                        }
                        return null;
                    }

                }
                catch (Exception)
                {
                    return null;
                }

        }

        //SQL文本转义
        private static string SqlText(string value)
        {
            // Doubles each single quote so that a value can sit inside a SQL string literal; for
            // example, O'Neil becomes O''Neil. A null passes through, and null concatenates as an
            // empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        //快速过滤
        private string GetQuickFilter(InvoiceQuery query)
        {
            string IAdditionalsql = "";
            // Status names map to PayStatus codes, and an unrecognised name adds nothing; this
            // mapping is repeated in the customer branch of GetList.
            if (query.status != null)
            {
                if (query.status == "applying")  //申请中 
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='02'"; //2
                }
                else if (query.status == "chargeing") //收费中 
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='04'"; //3
                }
                else if (query.status == "success") //开票成功 
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('10')";//ok //4
                }
                else if (query.status == "overdue") //已逾期 
                {
                    // Selecting "overdue" changes data: rows in status '04' whose collectionDate
                    // has passed are moved to '06' before they are filtered.
                    TDataAccess ls = new TDataAccess();
                    string Sql = "";
                    Sql = "update KeyCusHT_Pay set PayStatus='06' where PayStatus='04' and isnull(collectionDate,'')<>''"
                        + " and isnull(collectionDate,'')<'" + DateTime.Now.ToString("yyyy-MM-dd") + "'";
                    ls.ExecuteNonQuery(Sql);

                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('06')";//5
                }
                else if (query.status == "refund money1" || query.status == "partRefund")
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('11')";//ok //6
                }
                else if (query.status == "success allot")
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus in ('22')"; //7
                }
                else if (query.status == "success issue") //等候出票
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='32'";//8
                }
                else if (query.status == "refund invoice") //5申请退票 
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='07'"; //ok
                }
                else if (query.status == "refund money") //退款成功 
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='12'"; //ok
                }
                else if (query.status == "reject") //退票
                {
                    IAdditionalsql += " and KeyCusHT_Pay.PayStatus='14'"; //ok
                }
                //已收款
                else if (query.status == "all")//已收款
                {
                    IAdditionalsql += " and isnull(KeyCusHT_Pay.PayStatus,'') in ('04','06','08','10','11','22','32') ";
                }
            }
            // An open-ended range is closed automatically. With only the lower bound, the range
            // runs to today at 23:59:59. With only the upper bound, it starts ten years before
            // now. Each bound covers its whole day, from 00:00:00 to 23:59:59.
            if (query.applicationrangeDate__gt != null || query.applicationrangeDate__lt != null)
            {
                if (query.applicationrangeDate__gt != null && query.applicationrangeDate__lt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.UpTime between '" + SqlText(query.applicationrangeDate__gt) + " 00:00:00' and '" + SqlText(query.applicationrangeDate__lt) + " 23:59:59'";
                }
                else if (query.applicationrangeDate__gt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.UpTime between '" + SqlText(query.applicationrangeDate__gt) + " 00:00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59'";
                }
                else if (query.applicationrangeDate__lt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.UpTime between '" + DateTime.Now.AddYears(-10).ToString("yyyy-MM-dd") + " 00:00:00' and '" + SqlText(query.applicationrangeDate__lt) + " 23:59:59'";
                }
            }

            if (query.makerangeDate__gt != null || query.makerangeDate__lt != null)
            {
                if (query.makerangeDate__gt != null && query.makerangeDate__lt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.LastDate between '" + SqlText(query.makerangeDate__gt) + " 00:00:00' and '" + SqlText(query.makerangeDate__lt) + " 23:59:59'";
                }
                else if (query.makerangeDate__gt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.LastDate between '" + SqlText(query.makerangeDate__gt) + " 00:00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59'";
                }
                else if (query.makerangeDate__lt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.LastDate between '" + DateTime.Now.AddYears(-10).ToString("yyyy-MM-dd") + " 00:00:00' and '" + SqlText(query.makerangeDate__lt) + " 23:59:59'";
                }
            }
            // The expected invoicing and collection dates filter only when both bounds are given,
            // and they are used as passed, without time-of-day suffixes.
            if (query.expectedMakerangeDate__gt != null && query.expectedMakerangeDate__lt != null)
            {
                IAdditionalsql += " and KeyCusHT_Pay.expectTime between '" + SqlText(query.expectedMakerangeDate__gt.Trim()) + "' and '" + SqlText(query.expectedMakerangeDate__lt.Trim()) + "'";
            }
            if (query.expectedChargerangeDate__gt != null && query.expectedChargerangeDate__lt != null)
            {
                IAdditionalsql += " and KeyCusHT_Pay.collectionDate between '" + SqlText(query.expectedChargerangeDate__gt.Trim()) + "' and '" + SqlText(query.expectedChargerangeDate__lt.Trim()) + "'";
            }
            // The amount range applies only when the upper bound is non-zero; the lower bound is
            // taken from getmoney__gte as is, so an unset value of 0 means "up to getmoney__lte".
            if (query.getmoney__lte != 0)
            {
                IAdditionalsql += " and KeyCusHT_Pay.PayMoney between " + query.getmoney__gte.ToString() + " and " + query.getmoney__lte.ToString();
            }
            if (query.chargerangeDate__gt != null || query.chargerangeDate__lt != null)
            {
                if (query.chargerangeDate__gt != null && query.chargerangeDate__lt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.MoneyTime between '" + SqlText(query.chargerangeDate__gt) + " 00:00:00' and '" + SqlText(query.chargerangeDate__lt) + " 23:59:59'";
                }
                else if (query.chargerangeDate__gt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.MoneyTime between '" + SqlText(query.chargerangeDate__gt) + " 00:00:00' and '" + DateTime.Now.ToString("yyyy-MM-dd ") + "23:59:59'";
                }
                else if (query.chargerangeDate__lt != null)
                {
                    IAdditionalsql += " and KeyCusHT_Pay.MoneyTime between '" + DateTime.Now.AddYears(-10).ToString("yyyy-MM-dd") + " 00:00:00' and '" + SqlText(query.chargerangeDate__lt) + " 23:59:59'";
                }
            }


            if (query.team_id != null&&query.team_id!="")
            {
                // A team ID matches by prefix on dept_code, so a parent department code also
                // includes the departments whose codes start with it.
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.UpA0188 in (select a0188 from a01 where dept_code like '" + SqlText(query.team_id.ToString()) + "%')";
            }
            if (query.invoiceid != 0)
            {
                // Both invoiceid and id filter on the same column; if both are set with different
                // values, no row can match.
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.id=" + query.invoiceid.ToString();
            }


            if (query.company_id != 0)
            {
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.CustomerID=" + query.company_id.ToString();
            }
            if (query.project_id != 0)
            {
                IAdditionalsql = IAdditionalsql + " and isnull(KeyCusHT_Pay.PID,0)=" + query.project_id.ToString();
            }
            if (query.user_id != 0)
            {
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.UpA0188=" + query.user_id.ToString();
            }
            if (query.type != null)
            {
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.Type='" + SqlText(query.type) + "'";
            }
            if (query.title != null)
            {
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.PayTitle like '%" + SqlText(query.title) + "%'";
            }
            if (query.id != 0)
            {
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.id=" + query.id.ToString();
            }


            if (query.a0101 != null)
            {
                IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.ResumeID in (select id from zpresumeinfo where a0101 like '%" + SqlText(query.a0101) + "%')";
            }


            //another
            if (query.another != null && query.another_value != null)
            {
                if (query.another != "" && query.another_value != "")
                {
                    if (query.another == "候选人")
                    {
                        IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.ResumeID in (select id from zpresumeinfo where a0101 like '%" + SqlText(query.another_value) + "%')";
                    }
                    else if (query.another == "简历ID")
                    {
                        if (TWebShareData.IsNum(query.another_value))
                        {
                            IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.ResumeID=" + query.another_value;
                        }
                    }
                    else if (query.another == "项目名称")
                    {
                        IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.PID in (select id from keyproject where pname like '%" + SqlText(query.another_value) + "%')";
                    }
                    else if (query.another == "项目ID")
                    {
                        if (TWebShareData.IsNum(query.another_value))
                        {
                            IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.PID=" + query.another_value;
                        }
                    }
                    else if (query.another == "客户名称")
                    {
                        IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.CustomerID in (select id from keycustomer where cname like '%" + SqlText(query.another_value) + "%')";
                    }
                    else if (query.another == "客户ID")
                    {
                        if (TWebShareData.IsNum(query.another_value))
                        {
                            IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.CustomerID=" + query.another_value;
                        }
                    }

                }
            }

            if (query.getmoney != null)
            {
                decimal moneyValue;
                // The amount is added only when its text parses as a decimal, so a non-numeric
                // value is ignored rather than breaking the query.
                if (decimal.TryParse(query.getmoney.ToString(), out moneyValue))
                {
                    IAdditionalsql = IAdditionalsql + " and KeyCusHT_Pay.PayMoney=" + query.getmoney;
                }
            }

            if (IAdditionalsql.Trim() != "")
            {
                // Every fragment begins with " and", so removing the first four characters drops
                // the leading connective. For example, " and KeyCusHT_Pay.PayStatus='02'" becomes
                // " KeyCusHT_Pay.PayStatus='02'".
                IAdditionalsql = IAdditionalsql.Substring(4, IAdditionalsql.Length - 4);
            }
            return IAdditionalsql;
        }

        #region 开票相关Logic

        /// <summary>
        /// 开票提示
        /// </summary>
        public object getinvoicetip()
        {
            // Returns the fixed tax-rate tip text only when the tip flag is "1"; otherwise data is
            // empty. success is true in both cases, so callers decide whether to show the tip by
            // checking for empty data.
            if (GlobalView.GetInvoiceTipFlagParam() == "1")
            {
                return new { success = true, data = "我司开票税率：1、甲公司、乙公司 均选6%；2、丙公司可选1%或3% ", message = "" };
            }
            else
            {
                return new { success = true, data = "", message = "" };
            }
        }

        #endregion
    }
}
