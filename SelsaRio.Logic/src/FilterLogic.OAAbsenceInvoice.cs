/*
 * Builds the lists of quick-query filters shown for leave records and for invoices, for the
 * current user. Each method first reads the user's stored comma-separated ID order from
 * KeyQueryFilterOrder and emits built-in presets with negative IDs in that order. When no order is
 * stored, it emits a fixed default set instead. It then appends the user's saved filters from a
 * master table, turning each value column whose paired flag column is "1" into a query item. The
 * invoice method also shares per-user counters through GlobalView, loading them from
 * KeyInvoiceCount when GlobalInvoiceCountF1 is zero and inserting an empty counter row when the
 * user has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Entity;
using LsDataAccess;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Entity.PageModels;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 快速查询组件
    /// </summary>
    public partial class FilterLogic : BaseLogic
    {
        /// <summary>
        /// 得到请假的快速查询条件集合，取缓存ORDER中的ID
        /// </summary>
        /// <returns></returns>
        public List<Filter> GetOAAbsenceQueryFileter()
        {
            // cc keeps the current time of day, so both month bounds carry that clock time; only
            // the yyyy-MM-dd form is used later. Example: on the 17th of a 31-day month, AddDays(1
            // - 17) moves back 16 days to the 1st, and AddMonths(1).AddDays(-1) gives the 31st.
            DateTime cc = DateTime.Now;

            //本月第一天
            DateTime dbFirstDateofMonth1 = cc.AddDays(1 - cc.Day);
            //本月最后一天
            DateTime dbLastDateofMonth2 = dbFirstDateofMonth1.AddMonths(1).AddDays(-1);

            DateTime dtNow = DateTime.Now;

            // These placeholder values are overwritten in both branches below, so they never reach
            // a filter.
            DateTime dbMonday = new DateTime(1, 1, 1);

            DateTime dbSunday =  new DateTime(1, 1, 1);

            //本周星期一
            if (dtNow.DayOfWeek == DayOfWeek.Sunday)
            {
                // DayOfWeek.Sunday is 0, so the general formula below would move forward to the
                // next Monday; Sunday is treated as the last day of its week instead. Example:
                // Sunday the 14th gives Monday the 8th and Sunday the 14th.
                dbMonday = dtNow.AddDays(-6);
                dbSunday = dtNow; 
            }
            else
            {
                // Monday is 1 and Saturday is 6 here. Example: Wednesday (3) the 10th gives Monday
                // = 10 - 3 + 1 = 8th and Sunday = 10 + 7 - 3 = 14th; Saturday the 13th gives the
                // 8th and the 14th.
                dbMonday = dtNow.AddDays(-((int)dtNow.DayOfWeek) + 1);
                dbSunday = dtNow.AddDays(7-((int)dtNow.DayOfWeek));
            }

            // Presets are added first and saved filters after them, so the returned order is
            // presets in stored order, then table rows in the order the query returns them.
            List<Filter> fls = new List<Filter>(); 

            TDataAccess tTDataAccess1 = new TDataAccess();

            string qSQL = "";
            // idlist is keyed by the user's numeric ID and the type string; its comma-separated
            // content decides which presets appear and in what order.
            qSQL = "select idlist from KeyQueryFilterOrder where type='absence' and A0188=" + user.UserID.ToString();

            object objdt1 = tTDataAccess1.ExecuteScalar(qSQL);

            // A NULL column gives DBNull, a missing row gives null, and a blank value gives "";
            // any of the three falls through to the default preset set.
            if (!System.Convert.IsDBNull(objdt1) && objdt1 != null && objdt1.ToString() != "")
            {
                string strid = objdt1.ToString();

                // Entries are trimmed only when compared, so " -8887" still matches the -8887
                // preset.
                string[] ids = strid.Split(',');

                foreach (string id in ids)
                {
                    // The break ends the whole loop, not just this entry: "-8888,,-8886" yields
                    // only -8888. A trailing comma is harmless because the empty entry is last.
                    if (id.Trim() == "")
                    {
                        break;
                    }

                    // Each recognised ID adds one preset and unrecognised IDs add nothing. Because
                    // the IDs differ, at most one of these checks matches an entry. A repeated ID
                    // adds the same preset twice.
                    if (id.Trim() == "-8888")
                    {
                        // All three leave presets take their count from
                        // GlobalView.GlobalCustomerCountF1, which this method reads but never
                        // loads.
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalCustomerCountF1;

                        fl.favorite = true;
                        fl.id = -8888;
                        fl.name = "我的请假[本月]";
                        fl.type = "OA";
                        // user_id limits this preset to the current user; the two lastDate keys
                        // bound it to the first and last day of the current month.
                        fl.QueryItem.Add("user_id", user.UserID);
                        fl.QueryItem.Add("lastDate__gt", dbFirstDateofMonth1.ToString("yyyy-MM-dd"));
                        fl.QueryItem.Add("lastDate__lt", dbLastDateofMonth2.ToString("yyyy-MM-dd"));

                        fls.Add(fl);
                    }
                    if (id.Trim() == "-8887")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalCustomerCountF1;

                        fl.favorite = true;
                        fl.id = -8887;
                        fl.name = "所有请假[本周]";
                        fl.type = "OA";
                        // No user_id is added, so this preset spans all users, bounded by the
                        // Monday and Sunday computed above.
                        fl.QueryItem.Add("lastDate__gt", dbMonday.ToString("yyyy-MM-dd"));
                        fl.QueryItem.Add("lastDate__lt", dbSunday.ToString("yyyy-MM-dd"));

                        fls.Add(fl);
                    }
                    if (id.Trim() == "-8886")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalCustomerCountF1;

                        fl.favorite = true;
                        fl.id = -8886;
                        fl.name = "所有请假[本月]";
                        fl.type = "OA";
                        // Same month bounds as -8888 but without user_id, so it covers all users.
                        fl.QueryItem.Add("lastDate__gt", dbFirstDateofMonth1.ToString("yyyy-MM-dd"));
                        fl.QueryItem.Add("lastDate__lt", dbLastDateofMonth2.ToString("yyyy-MM-dd"));

                        fls.Add(fl);
                    }
                }
            }
            else
            {
                // With no stored order, the three presets are added in the fixed order -8888,
                // -8887, -8886, each with the same content as in the loop above.
                Filter fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalCustomerCountF1;

                fl.favorite = true;
                fl.id = -8888;
                fl.name = "我的请假[本月]";
                fl.type = "OA";
                fl.QueryItem.Add("user_id", user.UserID);
                fl.QueryItem.Add("lastDate__gt", dbFirstDateofMonth1.ToString("yyyy-MM-dd"));
                fl.QueryItem.Add("lastDate__lt", dbLastDateofMonth2.ToString("yyyy-MM-dd"));

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalCustomerCountF1;

                fl.favorite = true;
                fl.id = -8887;
                fl.name = "所有请假[本周]";
                fl.type = "OA";
                fl.QueryItem.Add("lastDate__gt", dbMonday.ToString("yyyy-MM-dd"));
                fl.QueryItem.Add("lastDate__lt", dbSunday.ToString("yyyy-MM-dd"));

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalCustomerCountF1;

                fl.favorite = true;
                fl.id = -8886;
                fl.name = "所有请假[本月]";
                fl.type = "OA";
                fl.QueryItem.Add("lastDate__gt", dbFirstDateofMonth1.ToString("yyyy-MM-dd"));
                fl.QueryItem.Add("lastDate__lt", dbLastDateofMonth2.ToString("yyyy-MM-dd"));

                fls.Add(fl);
            }


            // Saved filters are the current user's QType=8 rows with ParentBM 'ROOT'. Each Fn
            // column holds a value and FnC its on/off flag. A NULL CVCount becomes 0 so the
            // int.Parse below does not fail on it.
            qSQL = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C from QuickFilterMaster where QType=8 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT'";

            DataView dataView = tTDataAccess1.ExecuteWithQuery(qSQL).Tables[0].DefaultView;
            foreach (DataRowView drv in dataView)
            {
                // Any exception inside this block, such as int.Parse failing on ID, drops only
                // this row and continues with the next. A NULL flag column becomes "" through
                // ToString and so counts as off.
                try
                {
                    Filter fl = new Filter();

                    fl.count = int.Parse(drv["CVCount"].ToString());

                    // favorite is false for saved filters and true for presets; the ID is the
                    // table's own row ID.
                    fl.favorite = false;
                    fl.id = int.Parse(drv["ID"].ToString());
                    fl.name = drv["QName"].ToString();
                    fl.type = "OA";


                    // Flags F1C through F8C map to the keys status, team_id, user_id,
                    // lastDate__gt, lastDate__lt, costDate, absencetype and team_text. Each value
                    // is passed on as the raw column text.
                    if (drv["F1C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("status", drv["F1"].ToString());
                    }

                    if (drv["F2C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("team_id", drv["F2"].ToString());
                    }

                    if (drv["F3C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("user_id", drv["F3"].ToString());
                    }

                    if (drv["F4C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("lastDate__gt", drv["F4"].ToString());
                    }

                    if (drv["F5C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("lastDate__lt", drv["F5"].ToString());
                    }

                    if (drv["F6C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("costDate", drv["F6"].ToString());
                    }

                    if (drv["F7C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("absencetype", drv["F7"].ToString());
                    }

                    if (drv["F8C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("team_text", drv["F8"].ToString());
                    }

                    // The row ID is added again inside the query items, this time as an int rather
                    // than a string.
                    fl.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));

                    fls.Add(fl);
                }
                catch (Exception)
                {
                }
            }


            // The list may be empty when the stored order holds no recognised IDs and the user has
            // no saved rows.
            return fls;
        }


        /// <summary>
        /// 得到发票的快速查询条件集合，取缓存ORDER中的ID
        /// </summary>
        /// <returns></returns>
        public List<Filter> GetOAInvoiceQueryFileter()
        {
            DateTime cc = DateTime.Now;

            //本月第一天
            DateTime dbFirstDateofMonth1 = cc.AddDays(1 - cc.Day);
            //本月最后一天
            DateTime dbLastDateofMonth2 = dbFirstDateofMonth1.AddMonths(1).AddDays(-1);

            List<Filter> fls = new List<Filter>();

            TDataAccess tTDataAccess1 = new TDataAccess();

            string qSQL = "";
            // Same lookup as for leave, but with type 'invoice'; the loop below follows the same
            // empty-entry and matching rules.
            qSQL = "select idlist from KeyQueryFilterOrder where type='invoice' and A0188=" + user.UserID.ToString();

            object objdt1 = tTDataAccess1.ExecuteScalar(qSQL);

            if (!System.Convert.IsDBNull(objdt1) && objdt1 != null && objdt1.ToString() != "")
            {
                // The GlobalView counters act as a cache and are reloaded only while
                // GlobalInvoiceCountF1 is zero. A user whose stored F1 is 0 therefore triggers
                // this read on every call.
                if (GlobalView.GlobalInvoiceCountF1 == 0)
                {
                    int kk1 = 0;

                    // isnull(...,0) makes each column text "0" instead of "" when NULL, so
                    // int.Parse does not throw on an empty counter.
                    qSQL = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10,isnull(F11,0) F11 from KeyInvoiceCount where A0188=" + user.UserID.ToString();

                    SqlDataReader dp = tTDataAccess1.ExecuteReader(qSQL);

                    while (dp.Read())
                    {
                        // kk1 records that at least one row was read; if several rows match, the
                        // last row's values remain in the counters.
                        kk1 = 1;

                        // F1 to F11 are copied in order to the counters, which the presets below
                        // read by status: F1 applying, F2 chargeing, F3 success, F4 refund
                        // invoice, F5 refund money, F6 reject, F7 success allot, F8 success issue,
                        // F9 all, F10 overdue, F11 refund money1.
                        GlobalView.GlobalInvoiceCountF1 = int.Parse(dp["F1"].ToString());
                        GlobalView.GlobalInvoiceCountF2 = int.Parse(dp["F2"].ToString());
                        GlobalView.GlobalInvoiceCountF3 = int.Parse(dp["F3"].ToString());
                        GlobalView.GlobalInvoiceCountF4 = int.Parse(dp["F4"].ToString());
                        GlobalView.GlobalInvoiceCountF5 = int.Parse(dp["F5"].ToString());
                        GlobalView.GlobalInvoiceCountF6 = int.Parse(dp["F6"].ToString());
                        GlobalView.GlobalInvoiceCountF7 = int.Parse(dp["F7"].ToString());
                        GlobalView.GlobalInvoiceCountF8 = int.Parse(dp["F8"].ToString());
                        GlobalView.GlobalInvoiceCountF9 = int.Parse(dp["F9"].ToString());
                        GlobalView.GlobalInvoiceCountF10 = int.Parse(dp["F10"].ToString());
                        GlobalView.GlobalInvoiceCountF11 = int.Parse(dp["F11"].ToString());
                    }

                    // The reader is closed before the connection is closed and before the insert
                    // runs.
                    dp.Close();

                    tTDataAccess1.Close();

                    // When no counter row exists, a row holding only the user ID is inserted. The
                    // counters stay as they were, so F1 is still zero and the read repeats on the
                    // next call.
                    if (kk1 == 0)
                    {
                        qSQL = "insert into KeyInvoiceCount (A0188) values (" + user.UserID.ToString() + ")";
                        tTDataAccess1.ExecuteNonQuery(qSQL);
                    }
                }

                string strid = objdt1.ToString();

                string[] ids = strid.Split(',');

                foreach (string id in ids)
                {
                    if (id.Trim() == "")
                    {
                        break;
                    }

                    // Each invoice preset filters on a single status value, with favorite set to
                    // true and type "Invoice".
                    if (id.Trim() == "-8888")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF1;

                        fl.favorite = true;
                        fl.id = -8888;
                        fl.name = "申请中发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "applying");

                        fls.Add(fl);
                    }

                    if (id.Trim() == "-8886")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF2;

                        fl.favorite = true;
                        fl.id = -8886;
                        fl.name = "已开出发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "chargeing");

                        fls.Add(fl);
                    }

                    if (id.Trim() == "-8884")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF3;

                        fl.favorite = true;
                        fl.id = -8884;
                        fl.name = "收到款发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "success");

                        fls.Add(fl);
                    }

                    // Counter indexes do not follow ID order: overdue (-8883) reads F10, and
                    // partial refund (-8885) below reads F11.
                    if (id.Trim() == "-8883")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF10;

                        fl.favorite = true;
                        fl.id = -8883;
                        fl.name = "逾期未到款";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "overdue");

                        fls.Add(fl);
                    }

                    if (id.Trim() == "-8885")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF11;

                        fl.favorite = true;
                        fl.id = -8885;
                        fl.name = "部分退款发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "refund money1");

                        fls.Add(fl);
                    }


                    // -8876 and -8874 read counters F7 and F8 with the statuses "success allot"
                    // and "success issue".
                    if (id.Trim() == "-8876")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF7;

                        fl.favorite = true;
                        fl.id = -8876;
                        fl.name = "提成分配发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "success allot");

                        fls.Add(fl);
                    }

                    if (id.Trim() == "-8874")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF8;

                        fl.favorite = true;
                        fl.id = -8874;
                        fl.name = "已发放发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "success issue");

                        fls.Add(fl);
                    }

                    // -8882 and -8880 read F4 and F5, and -8878 below reads F6.
                    if (id.Trim() == "-8882")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF4;

                        fl.favorite = true;
                        fl.id = -8882;
                        fl.name = "退回发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "refund invoice");

                        fls.Add(fl);
                    }

                    if (id.Trim() == "-8880")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF5;

                        fl.favorite = true;
                        fl.id = -8880;
                        fl.name = "退款发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "refund money");

                        fls.Add(fl);
                    }

                    if (id.Trim() == "-8878")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF6;

                        fl.favorite = true;
                        fl.id = -8878;
                        fl.name = "审批驳回发票";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "reject");

                        fls.Add(fl);
                    }


                    // -8889 uses the status "all" and reads F9.
                    if (id.Trim() == "-8889")
                    {
                        Filter fl = new Filter();

                        //总数未知
                        fl.count = GlobalView.GlobalInvoiceCountF9;

                        fl.favorite = true;
                        fl.id = -8889;
                        fl.name = "所有发票[正常]";
                        fl.type = "Invoice";
                        fl.QueryItem.Add("status", "all");

                        fls.Add(fl);
                    }
                }
            }
            else
            {
                // Without a stored order, all eleven presets are added in the fixed order -8888,
                // -8886, -8884, -8883, -8885, -8876, -8874, -8882, -8880, -8878, -8889.
                Filter fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF1;

                fl.favorite = true;
                fl.id = -8888;
                fl.name = "申请中发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "applying");

                fls.Add(fl);

                // The counter load here runs before any of the presets that follow read their
                // counters, so they see values from KeyInvoiceCount when a row was found.
                if (GlobalView.GlobalInvoiceCountF1 == 0)
                {
                    int kk1 = 0;

                    qSQL = "select isnull(F1,0) F1,isnull(F2,0) F2,isnull(F3,0) F3,isnull(F4,0) F4,isnull(F5,0) F5,isnull(F6,0) F6,isnull(F7,0) F7,isnull(F8,0) F8,isnull(F9,0) F9,isnull(F10,0) F10,isnull(F11,0) F11 from KeyInvoiceCount where A0188=" + user.UserID.ToString();

                    SqlDataReader dp = tTDataAccess1.ExecuteReader(qSQL);

                    while (dp.Read())
                    {
                        kk1 = 1;

                        GlobalView.GlobalInvoiceCountF1 = int.Parse(dp["F1"].ToString());
                        GlobalView.GlobalInvoiceCountF2 = int.Parse(dp["F2"].ToString());
                        GlobalView.GlobalInvoiceCountF3 = int.Parse(dp["F3"].ToString());
                        GlobalView.GlobalInvoiceCountF4 = int.Parse(dp["F4"].ToString());
                        GlobalView.GlobalInvoiceCountF5 = int.Parse(dp["F5"].ToString());
                        GlobalView.GlobalInvoiceCountF6 = int.Parse(dp["F6"].ToString());
                        GlobalView.GlobalInvoiceCountF7 = int.Parse(dp["F7"].ToString());
                        GlobalView.GlobalInvoiceCountF8 = int.Parse(dp["F8"].ToString());
                        GlobalView.GlobalInvoiceCountF9 = int.Parse(dp["F9"].ToString());
                        GlobalView.GlobalInvoiceCountF10 = int.Parse(dp["F10"].ToString());
                        GlobalView.GlobalInvoiceCountF11 = int.Parse(dp["F11"].ToString());
                    }

                    dp.Close();

                    tTDataAccess1.Close();

                    if (kk1 == 0)
                    {
                        qSQL = "insert into KeyInvoiceCount (A0188) values (" + user.UserID.ToString() + ")";
                        tTDataAccess1.ExecuteNonQuery(qSQL);
                    }
                }

                // The remaining presets repeat the loop branches above, each with the same ID,
                // status and counter.
                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF2;

                fl.favorite = true;
                fl.id = -8886;
                fl.name = "已开出发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "chargeing");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF3;

                fl.favorite = true;
                fl.id = -8884;
                fl.name = "收到款发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "success");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF10;

                fl.favorite = true;
                fl.id = -8883;
                fl.name = "逾期未到款";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "overdue");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF11;

                fl.favorite = true;
                fl.id = -8885;
                fl.name = "部分退款发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "refund money1");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF7;

                fl.favorite = true;
                fl.id = -8876;
                fl.name = "提成分配发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "success allot");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF8;

                fl.favorite = true;
                fl.id = -8874;
                fl.name = "已发放发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "success issue");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF4;

                fl.favorite = true;
                fl.id = -8882;
                fl.name = "退回发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "refund invoice");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF5;

                fl.favorite = true;
                fl.id = -8880;
                fl.name = "退款发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "refund money");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF6;
                fl.favorite = true;
                fl.id = -8878;
                fl.name = "审批驳回发票";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "reject");

                fls.Add(fl);

                fl = new Filter();

                //总数未知
                fl.count = GlobalView.GlobalInvoiceCountF9;

                fl.favorite = true;
                fl.id = -8889;
                fl.name = "所有发票[正常]";
                fl.type = "Invoice";
                fl.QueryItem.Add("status", "all");

                fls.Add(fl);
            }


            // F19C is wrapped in isnull(...,0) so a NULL flag reads as "0" and the F19 pairs are
            // skipped. CVCount is handled as in the leave query.
            qSQL = "select ID,QName,isnull(CVCount,0) CVCount,F1,F1C,F2,F2C,F3,F3C,F4,F4C,F5,F5C,F6,F6C,F7,F7C,F8,F8C,F9,F9C,F10,F10C,F11,F11C,F12,F12C,F13,F13C,F14,F14C,F15,F15C,F16,F16C,F17,F17C,F19,isnull(F19C,0) F19C from QuickInvoiceFilterMaster where QType=8 and QCreUser=" + user.UserID.ToString() + " and ParentBM='ROOT'";

            DataView dataView = tTDataAccess1.ExecuteWithQuery(qSQL).Tables[0].DefaultView;
            foreach (DataRowView drv in dataView)
            {
                try
                {
                    Filter fl = new Filter();

                    // The count, favorite, ID and name are filled exactly as for saved leave
                    // filters.
                    fl.count = int.Parse(drv["CVCount"].ToString());

                    fl.favorite = false;
                    fl.id = int.Parse(drv["ID"].ToString());
                    fl.name = drv["QName"].ToString();
                    fl.type = "OA";

                    // F1 maps to status, F2–F7 to the lower and upper bounds of three date ranges
                    // (application, make, charge), and F8–F11 to team_id, user_id, type and title.
                    if (drv["F1C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("status", drv["F1"].ToString());
                    }

                    if (drv["F2C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("applicationrangeDate__gt", drv["F2"].ToString());
                    }

                    if (drv["F3C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("applicationrangeDate__lt", drv["F3"].ToString());
                    }

                    if (drv["F4C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("makerangeDate__gt", drv["F4"].ToString());
                    }

                    if (drv["F5C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("makerangeDate__lt", drv["F5"].ToString());
                    }

                    if (drv["F6C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("chargerangeDate__gt", drv["F6"].ToString());
                    }

                    if (drv["F7C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("chargerangeDate__lt", drv["F7"].ToString());
                    }

                    if (drv["F8C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("team_id", drv["F8"].ToString());
                    }

                    if (drv["F9C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("user_id", drv["F9"].ToString());
                    }

                    if (drv["F10C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("type", drv["F10"].ToString());
                    }

                    if (drv["F11C"].ToString() == "1")
                    {
                        fl.QueryItem.Add("title", drv["F11"].ToString());
                    }

                    // F19 holds extra conditions as "key=value" pairs joined by '&'. Example:
                    // "title=abc+def&x=1" adds title "abc def" and x "1".
                    if (drv["F19C"].ToString() == "1")
                    {
                        string st = drv["F19"].ToString();

                        string[] ms = st.Split('&');

                        foreach (string m in ms)
                        {
                            // Each pair has its own try block, so one failing pair is skipped
                            // while the rest of the row and its other pairs still apply.
                            try
                            {
                                if (m.Trim() != "")
                                {
                                    // Requiring i1 > 0 skips entries with no '=' and entries that
                                    // start with '=', since their key would be empty.
                                    int i1 = m.IndexOf("=");

                                    if (i1 > 0)
                                    {
                                        // The split happens at the first '=', so "k=a=b" yields
                                        // key "k" and value "a=b". Pairs whose key or value is
                                        // blank after trimming are dropped.
                                        string a = m.Substring(i1 + 1, m.Length - 1 - i1);

                                        string b = m.Substring(0, i1);

                                        if (a.Trim() != "" && b.Trim() != "")
                                        {
                                            // '+' becomes a space only when the value has no "++".
                                            // Example: "a+b" becomes "a b", while "a++b" stays
                                            // unchanged.
                                            if (a.Trim().IndexOf("++") < 0)
                                            {
                                                a = a.Replace("+", " ");
                                            }

                                            fl.QueryItem.Add(b, a);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    // The row ID is added last as an int, after any F19 pairs.
                    fl.QueryItem.Add("QuickFilterMasterID", int.Parse(drv["ID"].ToString()));

                    fls.Add(fl);
                }
                catch (Exception)
                {
                }
            }


            // Presets come first, then the saved invoice rows in query order.
            return fls;
        }
    }
}
