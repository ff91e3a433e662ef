/*
 * Builds the home-desktop statistic tiles for the current user by running one SQL query after
 * another and adding one constructed tile object per metric to a single list. With classify
 * "warning" it returns six warning counts and stops. Otherwise it works through monthly money,
 * onboarding, offer and interview tiles, then weekly candidate, project, customer and resume
 * tiles, several of them switched on or off by GlobalView flags. Each non-warning metric builds an
 * owner filter from user.UserID and TWebUser.GetTableFilter and runs a shown value, a to-date
 * slice, a prior-period slice and a year or today total. It then derives a percentage and tooltip
 * text from the two slices. Each block has its own try with an empty catch, so a failing query
 * drops only that tile and the rest still follow in code order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;

using SelsaRio.UI.Model;
using System.Web.Script.Serialization;
using System.Data;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Data.SqlClient;

using ThoughtWorks.QRCode.Codec;

namespace SelsaRio.Logic
{
    public partial class ReportLogic : BaseLogic
    {
        #region 首页的统计指标
        /// <summary>
        /// classify picks the mode: "warning" gives only the warning counts, "personal" limits
        /// every metric to the user's own id column, and any other value, null included, widens it
        /// to the user plus the A01 rows matched by GetTableFilter. The one exception is UserID
        /// -99, which gets no owner filter in that case. In warning mode iShowAll 0 limits rows to
        /// the user's own; elsewhere iShowAll 1 is one of three switches that let the gated tiles
        /// appear. The list is returned as Object.
        /// </summary>
        public Object GetListForDesktop( string classify,int iShowAll) 
        {
            // One data-access object serves every query in the method, including the two UPDATE
            // statements that run before the new-project counts.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            // sql is overwritten at the start of every query; only the warning queries extend it
            // afterwards with += to add their owner filter.
            String sql = "";
            // Tiles are appended in the order the regions appear below. A block that is gated off
            // or throws adds nothing, so the list length varies with the flags and with query
            // failures.
            List<Object> list = new List<Object>();
            // This check runs before classify is read. When the flag is "1", every user other than
            // UserID -99 gets an empty list, in warning mode as well.
            if (GlobalView.GetDesktopTZShowFlagParam() == "1" && user.UserID!=-99) 
            {
                return list;
            }
            String monthBegin = "";
            String monthEnd = "";
            // monthEnd, as filled here, is the upper bound of the shown value for the monthly
            // tiles. It is also the upper bound of the shown value for the weekly candidate,
            // customer and resume tiles. It must parse with Convert.ToDateTime, because each tile
            // link reformats it.
            GlobalView.GetMonthBeginEndDate(ref monthBegin, ref monthEnd);
            #region 预警
            // Warning mode builds six Int32 count tiles and returns early, so none of the
            // statistics regions below run for this classify value.
            if (classify != null && classify == "warning")
            {
                // All six warning queries share this one try. If, say, the fourth query throws,
                // the first three tiles are already in the list and are returned without the rest.
                try
                {
                    // warnCount is reused. Each of the six queries overwrites it just before its
                    // tile is added, so each tile carries its own count.
                    Int32 warnCount = 0;
                    // Counts projects created after midnight of the day three months back
                    // (computed on the application side), more than 72 hours old by datediff(hour,
                    // ...), with a null or zero CVCnt and a pstatus of '0'. A null pstatus becomes
                    // '' and is not counted. 72 hours is three days, matching the other two age
                    // thresholds of 360 and 720 hours.
                    sql = "select count(*)  from KeyProject where pcreatetime>'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + "' and ( datediff(hour,KeyProject.pcreatetime,getdate())>72 and isnull(KeyProject.CVCnt,0)=0 and isnull(KeyProject.pstatus,'')='0') ";
                    // The owner scope has three cases. iShowAll 0 keeps only rows whose
                    // MainConsultant is the user. Any other iShowAll value keeps the user plus the
                    // A01 rows matched by GetTableFilter, unless UserID is -99. With iShowAll
                    // non-zero, UserID -99 gets no MainConsultant restriction at all.
                    if (iShowAll == 0)
                    {
                        sql += " and MainConsultant=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        // GetTableFilter's text is appended straight after "where" with no space
                        // added here. Unlike the later blocks, which write "where ", this depends
                        // on the returned filter starting with whitespace or a parenthesis.
                        sql += " and (MainConsultant=" + user.UserID.ToString() + " or MainConsultant in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    // count(*) returns one number even when no rows match, so the scalar is parsed
                    // without a DBNull check. A parse failure jumps to the catch and ends the
                    // warning list.
                    warnCount = Int32.Parse(da.ExecuteScalar(sql).ToString());
                    // The count goes in as the Int32 argument. The link is pipe-separated: detail
                    // type, user id, today's date twice, then iShowAll rather than classify, so
                    // the detail page receives the same scope switch. All six warning tiles pass
                    // the same colour and an empty second link.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("3天内未加人选新项目", true, "3天内未加人选新项目", "", 1, warnCount, "", "", "", 0, "#f88359", "/table#?type=WarningNewProjectDetail1|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + iShowAll.ToString(), ""));

                    // Same shape as the first warning with a 360-hour threshold (15 days) on
                    // ReCnt. A project three months old can be counted in both lists if both
                    // counters are still zero.
                    sql = "select count(*)  from KeyProject where  pcreatetime>'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + "' and ( datediff(hour,KeyProject.pcreatetime,getdate())>360 and isnull(KeyProject.ReCnt,0)=0 and isnull(KeyProject.pstatus,'')='0')  ";
                    // The same three-way scope rule as the first warning applies to each following
                    // query; only the threshold, the counter column and the detail type change.
                    if (iShowAll == 0)
                    {
                        sql += " and MainConsultant=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        sql += " and (MainConsultant=" + user.UserID.ToString() + " or MainConsultant in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    warnCount = Int32.Parse(da.ExecuteScalar(sql).ToString());
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("15天内未推荐新项目", true, "15天内未推荐新项目", "", 1, warnCount, "", "", "", 0, "#f88359", "/table#?type=WarningNewProjectDetail2|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + iShowAll.ToString(), ""));

                    // A 720-hour threshold (30 days) on IV3Cnt. The three-month creation window
                    // still applies, so only projects between 30 days and about three months old
                    // can qualify.
                    sql = "select count(*)  from KeyProject where pcreatetime>'" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + "' and ( datediff(hour,KeyProject.pcreatetime,getdate())>720 and isnull(KeyProject.IV3Cnt,0)=0 and isnull(KeyProject.pstatus,'')='0') ";
                    if (iShowAll == 0)
                    {
                        sql += " and MainConsultant=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        sql += " and (MainConsultant=" + user.UserID.ToString() + " or MainConsultant in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    warnCount = Int32.Parse(da.ExecuteScalar(sql).ToString());
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("30天内未客户面试新项目", true, "30天内未客户面试新项目", "", 1, warnCount, "", "", "", 0, "#f88359", "/table#?type=WarningNewProjectDetail3|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + iShowAll.ToString(), ""));

                    // Moves to KeyProjectResume rows whose lastUpdateDate is after midnight one
                    // year back, with no RejectStatus, LYUser set, ProjectStatus 0 and Status '68'
                    // or '7'. Scope now keys on LYUser instead of MainConsultant.
                    sql = "select count(*) F1 from KeyProjectResume where lastUpdateDate>'" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "' and RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('68','7') ";
                    if (iShowAll == 0)
                    {
                        // Same scope switch as the project warnings, applied to the LYUser column.
                        sql += " and LYUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        sql += " and (LYUser=" + user.UserID.ToString() + " or LYUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    warnCount = Int32.Parse(da.ExecuteScalar(sql).ToString());
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("待入职", true, "待入职", "", 1, warnCount, "", "", "", 0, "#f88359", "/table#?type=WarningLYTableDetail1|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + iShowAll.ToString(), ""));

                    // The base of the previous count plus an overdue test: workdate1 is set and
                    // earlier than today's midnight while workdate2 is still null. For example, a
                    // workdate1 of yesterday with no workdate2 is counted, and a workdate1 of
                    // today is not yet.
                    sql = "select count(*) F1 from KeyProjectResume where lastUpdateDate>'" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "' and RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('68','7') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + "' ";
                    if (iShowAll == 0)
                    {
                        sql += " and LYUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        sql += " and (LYUser=" + user.UserID.ToString() + " or LYUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    warnCount = Int32.Parse(da.ExecuteScalar(sql).ToString());
                    // Every row counted here also meets the previous query's conditions, so this
                    // count never exceeds the one before it.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("逾期未入职", true, "逾期未入职", "", 1, warnCount, "", "", "", 0, "#f88359", "/table#?type=WarningLYTableDetail2|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + iShowAll.ToString(), ""));

                    // Status '77' with both workdate1 and workdate2 filled. Unlike the two
                    // previous counts, there is no comparison with today.
                    sql = "select count(*) F1 from KeyProjectResume where lastUpdateDate>'" + DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd") + "' and RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('77') and workdate2 is not null and workdate1 is not null ";
                    if (iShowAll == 0)
                    {
                        sql += " and LYUser=" + user.UserID.ToString();
                    }
                    else if (user.UserID != -99)
                    {
                        sql += " and (LYUser=" + user.UserID.ToString() + " or LYUser in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                    warnCount = Int32.Parse(da.ExecuteScalar(sql).ToString());
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("入职保证期中", true, "入职保证期中", "", 1, warnCount, "", "", "", 0, "#f88359", "/table#?type=WarningLYTableDetail3|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + iShowAll.ToString(), ""));
                }
                catch (Exception ex) {
                }
                // Reached whether or not a warning query threw. The list holds whichever warning
                // tiles were added before any failure.
                return list;
            }
            #endregion
            #region 已到款
            // The three money regions (已到款, 应收款, 未开票) share one structure: an invoice flag of "0"
            // is required, then the step1 flag "1", iShowAll 1 or the demo flag "1". Each sums
            // Revenue from KeyLYMoneyCash1 under a different PayStep condition and date column.
            try
            {
                if (GlobalView.GetDestopInvoiceFlagParam() == "0")
                {
                    // Any one of the three conditions is enough. With the step1 flag off, the tile
                    // still appears when the caller passes iShowAll 1 or the system is in demo
                    // mode.
                    if (GlobalView.GetDeskTopStep1ShowParam() == "1" || iShowAll == 1 || GlobalView.GetDemoSystemFlagParam()=="1")
                    {
                        String t1 = "";
                        // The format string hard-codes day 01 and midnight, so t1 is always the
                        // first of the current month whatever today's day is. On the 15th it still
                        // gives the 1st at 00:00:00.
                        t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                        // AddMonths(-1) clamps to the previous month's last day when today's day
                        // does not exist there. The format then forces day 01, so t1_tb is the
                        // first of the previous month either way.
                        String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                        // (1=1) is kept only for UserID -99 outside personal mode, where the
                        // queries then have no owner restriction.
                        String where = " (1=1) ";
                        // Personal mode restricts to the user's own A0188 even when UserID is -99,
                        // because this branch is chosen before the -99 check.
                        if (classify == "personal")
                        {
                            where = " A0188=" + user.UserID.ToString();
                        }
                        else
                        {
                            if ((user.UserID != -99))
                            {
                                String pby = "";
                                // With the part-time flag "1", A01 rows whose A0191 is 2 are left
                                // out of the subordinate subquery. The user's own id still matches
                                // through the first half of the OR.
                                if (GlobalView.GetPartTimeLTFlagParam() == "1")
                                {
                                    pby = " (A0191<>2) and ";
                                }
                                where = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                            }
                        }

                        // defValue stays 0 when the sum comes back NULL. In SQL, sum over zero
                        // matching rows is NULL, not 0.
                        float defValue = 0;


                        Object o;
                        // Paid amounts: active rows (a null active counts as 1) with PayStep 3, 4
                        // or 5 and a PayStep3Date from t1 through monthEnd. A null PayStep counts
                        // as 1, so unset rows are not paid. Between is inclusive at both ends.
                        sql = "select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + t1 + "' and '" + monthEnd + "' and "+where;
                        o = da.ExecuteScalar(sql);
                        // The DBNull test covers the empty-sum case above; the null test covers a
                        // null scalar. Either way defValue keeps its 0.
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue = float.Parse(o.ToString());

                        }
                        float defValue_a = 0;
                        // The to-date slice ends at the current second. Comparing it with the
                        // same-length slice of last month, rather than with last month's full
                        // total, keeps a partly elapsed month from always looking like a drop.
                        sql = "select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_a = float.Parse(o.ToString());

                        }
                        float defValue_b = 0;
                        // Last month's matching slice runs from the previous month's first to this
                        // moment minus one month. At 10:30 on the 15th it covers the previous
                        // month's 1st 00:00 to 15th 10:30. On the 31st, AddMonths shortens the end
                        // to the previous month's last day.
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_b = float.Parse(o.ToString());

                        }
                        String defValue_t = "";
                        // The year total spans 1 January 00:00:00 to 31 December 23:59:59 of the
                        // current year, inclusive. It is kept as the sum's own ToString text
                        // rather than as a float.
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and PayStep3Date is not null and PayStep3Date Between '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00' and '" + DateTime.Now.Year.ToString()+"-12-31 23:59:59' and "+where+"";
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_t = o.ToString();

                        }
                        else
                        {
                            // No matching rows in the year gives "0", so the year text never reads
                            // as empty.
                            defValue_t = "0";
                        }
                        String Membercnt = "";
                        String tip = "";
                        // A percentage only appears when last month's slice is non-zero. The money
                        // blocks have no separate branch for a zero prior slice, so Membercnt
                        // stays "" and the tip omits the percentage.
                        if (defValue_b != 0)
                        {
                            if (defValue_a > defValue_b)
                            {
                                // Growth relative to last month's slice, truncated toward zero by
                                // the int cast. For example, a=1500, b=1000 gives 500/1000*100 =
                                // 50, so "50%". With a=1000, b=300 the result is 233.33, shown as
                                // "233%".
                                float fl = (float)(defValue_a - defValue_b) / (float)defValue_b * 100;
                                int fint = (int)fl;
                                Membercnt = fint.ToString() + "%";
                                tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                            }
                            else
                            {
                                // A drop is also shown as a positive percentage; the text label,
                                // not a minus sign, marks the direction. With a=300, b=1000 the
                                // result is 70, so "70%". Equal slices land here too and show "0%"
                                // with the drop label.
                                float fl = (float)(defValue_b - defValue_a) / (float)defValue_b * 100;
                                int fint = (int)fl;
                                Membercnt = fint.ToString() + "%";
                                tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                            }
                        }
                        else
                        {
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                        }
                        // tb is 1 only when this month's slice is strictly greater than last
                        // month's. Equal or lower gives 0.
                        int tb = 0;
                        if (defValue_a > defValue_b) tb = 1;
                        // In demo mode the second link is "", so only the monthly detail link is
                        // passed. Otherwise a second link covers the whole current year.
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            // The arguments passed are the key "alreadypaid", the label, the
                            // period text, the float sum, the year text, the percentage, the tip,
                            // tb, a colour and the links. Dates are reformatted to yyyy-MM-dd
                            // through Convert.ToDateTime, so an unparseable monthEnd throws and
                            // the catch drops this tile.
                            list.Add(new mi<String, Boolean, String, String, int, float, String, String, String, int, String, String, String>("alreadypaid", true, "已到款", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#1c84c6", "/table#?type=DesktopKeyLYMoneyCash1PayStep3|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, ""));
                        }
                        else
                        {
                            list.Add(new mi<String, Boolean, String, String, int, float, String, String, String, int, String, String, String>("alreadypaid", true, "已到款", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb,"#1c84c6", "/table#?type=DesktopKeyLYMoneyCash1PayStep3|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopKeyLYMoneyCash1PayStep3|" + user.UserID.ToString() + "|" + DateTime.Now.Year.ToString() + "-01-01|" + DateTime.Now.Year.ToString() + "-12-31|" + classify));
                        }

                    }
                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 应收款
            // The receivables region uses the same two-level gate and the same owner filter built
            // on A0188 as the paid block.
            try
            {
                if (GlobalView.GetDestopInvoiceFlagParam() == "0")
                {
                    if (GlobalView.GetDeskTopStep1ShowParam() == "1" || iShowAll == 1 || GlobalView.GetDemoSystemFlagParam()=="1")
                    {
                        String t1 = "";
                        t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                        String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                        String where = " (1=1) ";
                        if (classify == "personal")
                        {
                            where = " A0188=" + user.UserID.ToString();
                        }
                        else
                        {
                            if ((user.UserID != -99))
                            {
                                String pby = "";
                                if (GlobalView.GetPartTimeLTFlagParam() == "1")
                                {
                                    pby = " (A0191<>2) and ";
                                }
                                where = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                            }
                        }

                        float defValue = 0;


                        Object o;
                        // Counts rows with PayStep exactly 2 (a null PayStep counts as 1 and is
                        // excluded), dated by PayStep2Date. A row that moves on to step 3 leaves
                        // this sum and can enter the paid one.
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + t1 + "' and '" + monthEnd + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue = float.Parse(o.ToString());

                        }
                        float defValue_a = 0;
                        // To-date slice on PayStep2Date, cut at the current second like the paid
                        // block.
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_a = float.Parse(o.ToString());

                        }
                        float defValue_b = 0;
                        // The prior slice ends exactly one month before now, so both slices cover
                        // the same number of elapsed days where the month lengths allow.
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_b = float.Parse(o.ToString());

                        }
                        String defValue_t = "";
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1)=2 and PayStep2Date is not null and PayStep2Date Between '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00' and '" + DateTime.Now.Year.ToString()+"-12-31 23:59:59' and "+where+"";
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_t = o.ToString();

                        }
                        else
                        {
                            defValue_t = "0";
                        }
                        String Membercnt = "";
                        String tip = "";
                        // The percentage rules match the paid block: nothing is shown when last
                        // month's slice is 0, and the value is truncated toward zero otherwise.
                        if (defValue_b != 0)
                        {
                            if (defValue_a > defValue_b)
                            {
                                float fl = (float)(defValue_a - defValue_b) / (float)defValue_b * 100;
                                int fint = (int)fl;
                                Membercnt = fint.ToString() + "%";
                                tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                            }
                            else
                            {
                                float fl = (float)(defValue_b - defValue_a) / (float)defValue_b * 100;
                                int fint = (int)fl;
                                Membercnt = fint.ToString() + "%";
                                tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                            }
                        }
                        else
                        {
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                        }
                        int tb = 0;
                        if (defValue_a > defValue_b) tb = 1;
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            // The key "receivables" and its own colour tell this tile apart. The
                            // detail type PayStep2 matches the PayStep filter used above.
                            list.Add(new mi<String, Boolean, String, String, int, float, String, String, String, int, String, String, String>("receivables", true, "应收款", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#23c6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep2|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, ""));
                        }
                        else
                        {
                            list.Add(new mi<String, Boolean, String, String, int, float, String, String, String, int, String, String, String>("receivables", true, "应收款", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#23c6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep2|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopKeyLYMoneyCash1PayStep2|" + user.UserID.ToString() + "|" + DateTime.Now.Year.ToString() + "-01-01|" + DateTime.Now.Year.ToString() + "-12-31|" + classify));
                        }
                    }
                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 未开票
            // The not-invoiced region is gated exactly like the two money regions before it.
            try
            {
                if (GlobalView.GetDestopInvoiceFlagParam() == "0")
                {
                    if (GlobalView.GetDeskTopStep1ShowParam() == "1" || iShowAll == 1 || GlobalView.GetDemoSystemFlagParam()=="1")
                    {
                        String t1 = "";
                        t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                        String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                        String where = " (1=1) ";
                        if (classify == "personal")
                        {
                            where = " A0188=" + user.UserID.ToString();
                        }
                        else
                        {
                            if ((user.UserID != -99))
                            {
                                String pby = "";
                                if (GlobalView.GetPartTimeLTFlagParam() == "1")
                                {
                                    pby = " (A0191<>2) and ";
                                }
                                where = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where "+pby + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                            }
                        }
                        // fee_plan is a column name spliced into all four queries below, so
                        // changing it moves every date condition in this block to another column
                        // at once.
                        String fee_plan = "AllotDate";

                        float defValue = 0;


                        Object o;
                        // PayStep 0 or 1, with a null PayStep counted as 0. Rows that have never
                        // been given a PayStep therefore fall here, while the paid and receivable
                        // blocks treat null as 1 and leave them out. The rows are dated by
                        // AllotDate.
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + fee_plan + " is not null and " + fee_plan + " Between '" + t1 + "' and '" + monthEnd + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue = float.Parse(o.ToString());

                        }
                        float defValue_a = 0;
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + fee_plan + " is not null and " + fee_plan + " Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_a = float.Parse(o.ToString());

                        }
                        float defValue_b = 0;
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + fee_plan + " is not null and " + fee_plan + " Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_b = float.Parse(o.ToString());

                        }
                        String defValue_t = "";
                        sql = " select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + fee_plan + " is not null and " + fee_plan + " Between '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00' and '" + DateTime.Now.Year.ToString()+"-12-31 23:59:59' and "+where+"";
                        o = da.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(o) && o != null)
                        {
                            defValue_t = o.ToString();

                        }
                        else
                        {
                            defValue_t = "0";
                        }
                        String Membercnt = "";
                        String tip = "";
                        // Same percentage and tip rules as the other money tiles, including no
                        // percentage when last month's slice is 0.
                        if (defValue_b != 0)
                        {
                            if (defValue_a > defValue_b)
                            {
                                float fl = (float)(defValue_a - defValue_b) / (float)defValue_b * 100;
                                int fint = (int)fl;
                                Membercnt = fint.ToString() + "%";
                                tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                            }
                            else
                            {
                                float fl = (float)(defValue_b - defValue_a) / (float)defValue_b * 100;
                                int fint = (int)fl;
                                Membercnt = fint.ToString() + "%";
                                tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                            }
                        }
                        else
                        {
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                        }
                        int tb = 0;
                        if (defValue_a > defValue_b) tb = 1;

                        // The same demo rule applies: one link in demo mode, a monthly and a
                        // yearly link otherwise.
                        if (GlobalView.GetDemoSystemFlagParam() == "1")
                        {
                            list.Add(new mi<String, Boolean, String, String, int, float, String, String, String, int, String, String, String>("notinvoiced", true, "未开票", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#23b6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep1|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, ""));
                        }
                        else
                        {
                            list.Add(new mi<String, Boolean, String, String, int, float, String, String, String, int, String, String, String>("notinvoiced", true, "未开票", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#23b6c8", "/table#?type=DesktopKeyLYMoneyCash1PayStep1|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopKeyLYMoneyCash1PayStep1|" + user.UserID.ToString() + "|" + DateTime.Now.Year.ToString() + "-01-01|" + DateTime.Now.Year.ToString() + "-12-31|" + classify));
                        }

                    }
                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 入职
            // The onboarding region has no flag gate, so it runs for every caller outside warning
            // mode.
            try
            {
                String t1 = "";
                t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                String where = " (1=1) ";
                // Onboarding keys on LastUser rather than A0188. Personal mode again ignores the
                // -99 exception.
                if (classify == "personal")
                {
                    where = " LastUser=" + user.UserID.ToString();
                }
                else
                {
                    if ((user.UserID != -99))
                    {
                        String pby = "";
                        if (GlobalView.GetPartTimeLTFlagParam() == "1")
                        {
                            pby = " (A0191<>2) and ";
                        }
                        where = " (LastUser=" + user.UserID.ToString() + " or LastUser in (select A0188 from A01 where " + pby + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                }
                Int32 defValue = 0;


                Object o;
                // Counts KeyProject_LY rows whose WorkDate2 falls in the month and whose LYStatus
                // is one of the listed codes. Because count(*) never returns NULL, no DBNull check
                // is needed.
                sql = " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + t1 + "' and '" + monthEnd + "' and  LYStatus in ('7','74','77','78','79') and " + where;
                o = da.ExecuteScalar(sql);
                defValue = Int32.Parse(o.ToString());
                Int32 defValue_a = 0;
                sql = " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and  LYStatus in ('7','74','77','78','79') and " + where;
                o = da.ExecuteScalar(sql);
                defValue_a = Int32.Parse(o.ToString());
                Int32 defValue_b = 0;
                sql = " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and  LYStatus in ('7','74','77','78','79') and " + where;
                o = da.ExecuteScalar(sql);
                defValue_b = Int32.Parse(o.ToString());
                // The year count is an Int32 here, unlike the text kept by the money tiles, and is
                // shown after "本年：".
                sql = " select count(*) F1 from KeyProject_LY where WorkDate2 Between '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00' and '" + DateTime.Now.Year.ToString()+"-12-31 23:59:59' and  LYStatus in ('7','74','77','78','79') and "+where+"";
                o = da.ExecuteScalar(sql);
                Int32 defValue_t = Int32.Parse(o.ToString());
                String Membercnt = "";
                String tip = "";
                // The count tiles add a third case that the money tiles lack, for a zero prior
                // slice with a non-zero current one.
                if (defValue_b != 0)
                {
                    if (defValue_a > defValue_b)
                    {
                        // The subtraction is done in integers before the float division. For
                        // example, a=12, b=8 gives 4/8*100 = 50, so "50%".
                        float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                    }
                }
                else if (defValue_a != 0)
                {
                    // When last month's slice is 0 but this month has some, the percentage is
                    // simply a times 100 with the growth label. For example, a=3, b=0 gives
                    // "300%".
                    Membercnt = Convert.ToString(defValue_a * 100) + "%";
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                }
                else
                {
                    // Both slices zero: the tip shows the two zeros and Membercnt stays "".
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                }
                // tb rule as elsewhere: 1 only when the current slice is strictly larger.
                int tb = 0;
                if (defValue_a > defValue_b) tb = 1;
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    // Demo mode passes "" as the yearly link; both branches pass the same monthly
                    // link for DesktopLYOnboardTableDetail.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("entry", true, "入职人数", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#1ab394", "/table#?type=DesktopLYOnboardTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, ""));

                }
                else
                {
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("entry", true, "入职人数", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#1ab394", "/table#?type=DesktopLYOnboardTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopLYOnboardTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.Year.ToString() + "-01-01|" + DateTime.Now.Year.ToString() + "-12-31|" + classify));
                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region offer
            // The offer-amount tile needs the TJ flag "1". The candidate tile near the end needs
            // "0", so at most one of the two is built, and neither when the flag has another
            // value.
            if (GlobalView.GetDeskTopTJFlagParam() == "1")
            {
                try
                {
                    String t1 = "";
                    t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                    String where = " (1=1) ";
                    // Offer tiles scope on LastUser, like onboarding.
                    if (classify == "personal")
                    {
                        where = " LastUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        if ((user.UserID != -99))
                        {
                            String pby = "";
                            if (GlobalView.GetPartTimeLTFlagParam() == "1")
                            {
                                pby = " (A0191<>2) and ";
                            }
                            where = " (LastUser=" + user.UserID.ToString() + " or LastUser in (select A0188 from A01 where " + pby + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                        }
                    }
                    // The status codes are quoted text spliced straight into an IN list. With the
                    // LY table flag "1", '99' is added, for example "'68',...,'79','99'". Both
                    // offer regions build this list separately, so a change must be made in both.
                    String uids = "'68','7','74','77','78','79'";
                    if (GlobalView.GetLYTableFlagParam() == "1")
                    {
                        uids = "'68','7','74','77','78','79','99'";
                    }
                    Int32 defValue = 0;


                    Object o;
                    // Offer amount is the sum of YearMoney by LYDate. isnull around the sum means
                    // no rows gives 0, never DBNull. A fractional sum is rounded; one beyond Int32
                    // range throws, and the catch then leaves this tile out.
                    sql = " select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + t1 + "' and '" + monthEnd + "' and LYStatus in (" + uids + ") and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue = Convert.ToInt32(o);
                    Int32 defValue_a = 0;
                    sql = " select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in (" + uids + ") and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue_a = Convert.ToInt32(o);
                    Int32 defValue_b = 0;
                    // The prior slice uses LYDate from the previous month's first to now minus one
                    // month, mirroring the money tiles.
                    sql = " select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in (" + uids + ") and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue_b = Convert.ToInt32(o);

                    // The year sum covers the whole calendar year on LYDate; isnull around the sum
                    // makes an empty year come back as 0.
                    sql = " select isnull(sum(isnull(YearMoney,0)),0) F1 from KeyProject_LY where LYDate Between '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00' and '" + DateTime.Now.Year.ToString()+"-12-31 23:59:59' and LYStatus in (" + uids + ") and "+where+"";
                    o = da.ExecuteScalar(sql);
                    Int32 defValue_t = Convert.ToInt32(o);
                    String Membercnt = "";
                    String tip = "";
                    if (defValue_b != 0)
                    {
                        if (defValue_a > defValue_b)
                        {
                            float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                        }
                        else
                        {
                            float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                        }
                    }
                    else if (defValue_a != 0)
                    {
                        // With amounts, a zero prior slice gives a times 100. For example, a
                        // current amount of 5000 gives "500000%".
                        Membercnt = Convert.ToString(defValue_a * 100) + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                    }
                    int tb = 0;
                    if (defValue_a > defValue_b) tb = 1;
                    if (GlobalView.GetDemoSystemFlagParam() == "1")
                    {
                        // The key "offer金额" shares the DesktopLYTableDetail detail type with the
                        // offer-count tile below, so both link to the same detail view with the
                        // same dates.
                        list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("offer金额", true, "Offer金额", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, ""));

                    }
                    else
                    {
                        list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("offer金额", true, "Offer金额", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb,"#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.Year.ToString() + "-01-01|" + DateTime.Now.Year.ToString() + "-12-31|" + classify));
                    }
                }
                catch (Exception ex) { 
                }
            }
            #endregion
            #region offer人数
            // The offer-count region has no flag gate and counts the same rows whose YearMoney the
            // amount tile sums.
            try
            {
                String t1 = "";
                t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                String where = " (1=1) ";
                if (classify == "personal")
                {
                    where = " LastUser=" + user.UserID.ToString();
                }
                else
                {
                    if ((user.UserID != -99))
                    {
                        String pby = "";
                        if (GlobalView.GetPartTimeLTFlagParam() == "1")
                        {
                            pby = " (A0191<>2) and ";
                        }
                        where = " (LastUser=" + user.UserID.ToString() + " or LastUser in (select A0188 from A01 where " + pby + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                }
                // The same status list as the amount tile, rebuilt here with the same '99' rule.
                String uids = "'68','7','74','77','78','79'";
                if (GlobalView.GetLYTableFlagParam() == "1")
                {
                    uids = "'68','7','74','77','78','79','99'";
                }
                Int32 defValue = 0;


                Object o;
                // count(*) over LYDate in the month. Unlike the amount tile, rows with a null
                // YearMoney are counted too.
                sql = " select count(*) F1 from KeyProject_LY where LYDate Between '" + t1 + "' and '" + monthEnd + "' and LYStatus in (" + uids + ") and " + where;
                o = da.ExecuteScalar(sql);
                defValue = Int32.Parse(o.ToString());
                Int32 defValue_a = 0;
                sql = " select count(*) F1 from KeyProject_LY where LYDate Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in (" + uids + ") and " + where;
                o = da.ExecuteScalar(sql);
                defValue_a = Int32.Parse(o.ToString());
                Int32 defValue_b = 0;
                sql = " select count(*) F1 from KeyProject_LY where LYDate Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and LYStatus in (" + uids + ") and " + where;
                o = da.ExecuteScalar(sql);
                defValue_b = Int32.Parse(o.ToString());
                sql = " select count(*) F1 from KeyProject_LY where LYDate Between '" + DateTime.Now.Year.ToString() + "-01-01 00:00:00' and '" + DateTime.Now.Year.ToString() + "-12-31 23:59:59' and LYStatus in (" + uids + ") and "+where+"";
                o = da.ExecuteScalar(sql);
                Int32 defValue_t = Int32.Parse(o.ToString());
                String Membercnt = "";
                String tip = "";
                // Standard count percentage rules, including the a-times-100 case when the prior
                // slice is 0.
                if (defValue_b != 0)
                {
                    if (defValue_a > defValue_b)
                    {
                        float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                    }
                }
                else if (defValue_a != 0)
                {
                    Membercnt = Convert.ToString(defValue_a * 100) + "%";
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                }
                else
                {
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                }
                int tb = 0;
                if (defValue_a > defValue_b) tb = 1;
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    // The key "offer" and the label 人数 separate this count from the amount tile,
                    // though both pass the same colour.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("offer", true, "Offer人数", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb, "#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, ""));

                }
                else
                {
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("offer", true, "Offer人数", "本月", 1, defValue, "本年：" + defValue_t, Membercnt, tip, tb,"#ed5565", "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopLYTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.Year.ToString() + "-01-01|" + DateTime.Now.Year.ToString() + "-12-31|" + classify));
                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 终试
            // The final-interview region uses the step1, iShowAll or demo gate but not the invoice
            // flag, so it can appear while the money tiles are hidden.
            try
            {
                if (GlobalView.GetDeskTopStep1ShowParam() == "1" || iShowAll == 1 || GlobalView.GetDemoSystemFlagParam()=="1")
                {
                    String t1 = "";
                    t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                    String where = " (1=1) ";
                    // Interview notes scope on ModifyUser.
                    if (classify == "personal")
                    {
                        where = " ModifyUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        if ((user.UserID != -99))
                        {
                            String pby = "";
                            if (GlobalView.GetPartTimeLTFlagParam() == "1")
                            {
                                pby = " (A0191<>2) and ";
                            }
                            where = " (ModifyUser=" + user.UserID.ToString() + " or ModifyUser in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                        }
                    }
                    Int32 defValue = 0;


                    Object o;
                    // Active ClientInterview notes (a null Type becomes '' and does not match)
                    // whose NoteStatus is 'Final' (null becomes '' and is excluded), dated by
                    // Interviewdate within the month.
                    sql = "  select count(*) F1 from KeyProjectPRNote where  isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + t1 + "' and '" + monthEnd + "' and "+where;
                    o = da.ExecuteScalar(sql);
                    defValue = Int32.Parse(o.ToString());
                    Int32 defValue_a = 0;
                    sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                    o = da.ExecuteScalar(sql);
                    defValue_a = Int32.Parse(o.ToString());
                    Int32 defValue_b = 0;
                    // Prior slice: previous month's first to now minus one month, on
                    // Interviewdate.
                    sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                    o = da.ExecuteScalar(sql);
                    defValue_b = Int32.Parse(o.ToString());
                 
                    // Instead of a year total, this tile's extra value is today's count, from
                    // today's 00:00:00 to 23:59:59. It is shown after "今天：".
                    sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and Interviewdate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and "+where;
                    o = da.ExecuteScalar(sql);
                    Int32 defValue_t = Int32.Parse(o.ToString());
                    String Membercnt = "";
                    String tip = "";
                    if (defValue_b != 0)
                    {
                        if (defValue_a > defValue_b)
                        {
                            float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                        }
                        else
                        {
                            float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                        }
                    }
                    else if (defValue_a != 0)
                    {
                        Membercnt = Convert.ToString(defValue_a * 100) + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                    }
                    int tb = 0;
                    if (defValue_a > defValue_b) tb = 1;
                    // There is no demo branch here: both links are always passed, and the second
                    // covers today only, with today's date as start and end.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("overinterview", true, "客户终试数", "本月", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#f88359", "/table#?type=DesktopOverInterviewTotalDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopOverInterviewTotalDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 客户面试
            // The client-interview region has no gate and counts the same notes as the
            // final-interview tile without the NoteStatus test. Its counts therefore include the
            // final interviews.
            try
            {
                String t1 = "";
                t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                String where = " (1=1) ";
                if (classify == "personal")
                {
                    where = " ModifyUser=" + user.UserID.ToString();
                }
                else
                {
                    if ((user.UserID != -99))
                    {
                        String pby = "";
                        if (GlobalView.GetPartTimeLTFlagParam() == "1")
                        {
                            pby = " (A0191<>2) and ";
                        }
                        where = " (ModifyUser=" + user.UserID.ToString() + " or ModifyUser in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                }
                Int32 defValue = 0;


                Object o;

                // The shown value covers the month from t1 through monthEnd for active
                // ClientInterview notes of any status.
                sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + t1 + "' and '" + monthEnd + "' and "+where;
                o = da.ExecuteScalar(sql);
                defValue = Int32.Parse(o.ToString());
                Int32 defValue_a = 0;
                sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                o = da.ExecuteScalar(sql);
                defValue_a = Int32.Parse(o.ToString());
                Int32 defValue_b = 0;

                sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                o = da.ExecuteScalar(sql);
                defValue_b = Int32.Parse(o.ToString());

                // Today's count, shown after "今天：", on the same day bounds as the final-interview
                // tile.
                sql = "  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and Interviewdate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and "+where;
                o = da.ExecuteScalar(sql);
                Int32 defValue_t = Int32.Parse(o.ToString());
                String Membercnt = "";
                String tip = "";
                if (defValue_b != 0)
                {
                    if (defValue_a > defValue_b)
                    {
                        float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                    }
                }
                else if (defValue_a != 0)
                {
                    Membercnt = Convert.ToString(defValue_a * 100) + "%";
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                }
                else
                {
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                }
                int tb = 0;
                if (defValue_a > defValue_b) tb = 1;
                // As with the final-interview tile, both the monthly and the today link are always
                // passed.
                list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("customerinterview", true, "客户面试数", "本月", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#f8ac59", "/table#?type=DesktopInterviewTotalDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopInterviewTotalDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 推荐
            // The recommendation region has no gate; it counts KeyPR_Recommend rows by RDate and
            // scopes on RA0188.
            try
            {
                String t1 = "";
                t1 = DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                String t1_tb = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                String where = " (1=1) ";
                if (classify == "personal")
                {
                    where = " RA0188=" + user.UserID.ToString();
                }
                else
                {
                    if ((user.UserID != -99))
                    {
                        String pby = "";
                        if (GlobalView.GetPartTimeLTFlagParam() == "1")
                        {
                            pby = " (A0191<>2) and ";
                        }
                        where = " (RA0188=" + user.UserID.ToString() + " or RA0188 in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                }
                Int32 defValue = 0;


                Object o;
                // Monthly recommendations from t1 through monthEnd. Each row counts once, so one
                // candidate recommended twice counts twice.
                sql = "select count(*) F1 from KeyPR_Recommend where RDate Between '" + t1 + "' and '" + monthEnd + "' and " + where;
                o = da.ExecuteScalar(sql);
                defValue = Int32.Parse(o.ToString());
                Int32 defValue_a = 0;
                sql = "select count(*) F1 from KeyPR_Recommend where RDate Between '" + t1 + "' and '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                o = da.ExecuteScalar(sql);
                defValue_a = Int32.Parse(o.ToString());
                Int32 defValue_b = 0;
                sql = "select count(*) F1 from KeyPR_Recommend where RDate Between '" + t1_tb + "' and '" + DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                o = da.ExecuteScalar(sql);
                defValue_b = Int32.Parse(o.ToString());
                // Today's recommendations for the "今天：" text.
                sql = "select count(*) F1 from KeyPR_Recommend where RDate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + where;
                o = da.ExecuteScalar(sql);
                Int32 defValue_t = Int32.Parse(o.ToString());
                String Membercnt = "";
                String tip = "";
                if (defValue_b != 0)
                {
                    if (defValue_a > defValue_b)
                    {
                        float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比下降:" + Membercnt;
                    }
                }
                else if (defValue_a != 0)
                {
                    Membercnt = Convert.ToString(defValue_a * 100) + "%";
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b + "环比增长:" + Membercnt;
                }
                else
                {
                    tip = "本月至今:" + defValue_a.ToString() + "上月同期:" + defValue_b;
                }
                int tb = 0;
                if (defValue_a > defValue_b) tb = 1;
                // Both links are always passed; the second covers today only.
                list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("recommend", true, "推荐客户数", "本月", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#B5B9CF", "/table#?type=DesktopRecommendTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(monthEnd).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopRecommendTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

            }
            catch (Exception ex) { 
            }
            #endregion
            #region 人选
            // The candidate tile only appears when the TJ flag is "0", the opposite of the
            // offer-amount tile.
            if (GlobalView.GetDeskTopTJFlagParam() == "0")
            {
                try
                {
                    String t1 = "";
                    String t1_end = "";
                    String t1_tb = "";
                    String t1_tb_end = "";
                    // The week bounds come from GlobalView and fill t1/t1_end for this week and
                    // t1_tb/t1_tb_end for last week. The prior slice below ends at exactly seven
                    // days before now rather than at t1_tb_end, so it mirrors only the elapsed
                    // part of this week.
                    GlobalView.GetSundayAndSaturday(ref t1, ref t1_end);
                    GlobalView.GetPreSundayAndSaturday(ref t1_tb, ref t1_tb_end);
                    String where = " (1=1) ";
                    // Candidate rows scope on LastA0188.
                    if (classify == "personal")
                    {
                        where = " LastA0188=" + user.UserID.ToString();
                    }
                    else
                    {
                        if ((user.UserID != -99))
                        {
                            String pby = "";
                            if (GlobalView.GetPartTimeLTFlagParam() == "1")
                            {
                                pby = " (A0191<>2) and ";
                            }
                            where = " (LastA0188=" + user.UserID.ToString() + " or LastA0188 in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                        }
                    }
                    Int32 defValue = 0;


                    Object o;
                    // The shown value runs from this week's start through monthEnd. When the week
                    // began in the previous month, that range reaches back before the month's
                    // first day.
                    sql = "select count(*) F1 from KeyProjectResume where LastDate Between '" + t1 + "' and '" + monthEnd + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue = Int32.Parse(o.ToString());
                    Int32 defValue_a = 0;
                    // The current slice covers the whole current week, t1 to t1_end, rather than
                    // stopping at now.
                    sql = "select count(*) F1 from KeyProjectResume where LastDate Between '" + t1 + "' and '" + t1_end + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue_a = Int32.Parse(o.ToString());
                    Int32 defValue_b = 0;
                    // Last week's slice runs from t1_tb to now minus seven days. On a Wednesday at
                    // 09:00 it ends at last Wednesday 09:00.
                    sql = "select count(*) F1 from KeyProjectResume where LastDate Between '" + t1_tb + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                    o = da.ExecuteScalar(sql);
                    defValue_b = Int32.Parse(o.ToString());
                    sql = "select count(*) F1 from KeyProjectResume where LastDate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    Int32 defValue_t = Int32.Parse(o.ToString());
                    String Membercnt = "";
                    String tip = "";
                    if (defValue_b != 0)
                    {
                        if (defValue_a > defValue_b)
                        {
                            float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            // Weekly tiles use the 本周/上周 wording in the tip instead of the monthly
                            // 本月/上月 wording.
                            tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                        }
                        else
                        {
                            float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比下降:" + Membercnt;
                        }
                    }
                    else if (defValue_a != 0)
                    {
                        Membercnt = Convert.ToString(defValue_a * 100) + "%";
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b;
                    }
                    int tb = 0;
                    if (defValue_a > defValue_b) tb = 1;
                    // The monthly-style link carries the week dates t1 and t1_end; the second link
                    // is today only. The period text passed is "本周".
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("newprojectresume", true, "项目人选数", "本周", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#A3B68F", "/table#?type=DesktopProjectResumeTableDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(t1_end).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopProjectResumeTableDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

                }
                catch (Exception ex) { 
                }
            }
            #endregion
            #region 新增项目
            // The new-project region uses the step1, iShowAll or demo gate and is the only block
            // that writes to the database.
            try
            {
                if (GlobalView.GetDeskTopStep1ShowParam() == "1" || iShowAll == 1 || GlobalView.GetDemoSystemFlagParam()=="1")
                {
                    // Before counting, BDUser is overwritten for every project that has a
                    // keyprojectgroup row of type 'bd'. This write runs on each call that passes
                    // the gate, in every scope mode.
                    sql = "update keyproject set BDUser=t2.a0188 from keyprojectgroup t2 where t2.pid=keyproject.id and t2.type='bd'";
                    da.ExecuteNonQuery(sql);
                    // Projects still without a BDUser take their pcreater, so projects with no
                    // 'bd' group row are attributed to their creator when the BDUser filter below
                    // is applied.
                    sql = "update keyproject set bduser=pcreater where bduser is null";
                    da.ExecuteNonQuery(sql);
                    String t1 = "";
                    String t1_end = "";
                    String t1_tb = "";
                    String t1_tb_end = "";
                    GlobalView.GetSundayAndSaturday(ref t1, ref t1_end);
                    GlobalView.GetPreSundayAndSaturday(ref t1_tb, ref t1_tb_end);
                    String where = " (1=1) ";
                    // Projects scope on the BDUser just written, so personal mode counts the
                    // projects where the user is the BD or, without one, the creator.
                    if (classify == "personal")
                    {
                        where = " BDUser=" + user.UserID.ToString();
                    }
                    else
                    {
                        if ((user.UserID != -99))
                        {
                            String pby = "";
                            if (GlobalView.GetPartTimeLTFlagParam() == "1")
                            {
                                pby = " (A0191<>2) and ";
                            }
                            where = " (BDUser=" + user.UserID.ToString() + " or BDUser in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                        }
                    }
                    Int32 defValue = 0;


                    Object o;
                    // Projects whose pstatus is not '-1' (null counts as '0' and is included),
                    // created within this week. This range matches the next query's, so the shown
                    // value equals the current slice.
                    sql = "select count(*) F1 from KeyProject where isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + t1 + "' and '" + t1_end + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue = Int32.Parse(o.ToString());
                    Int32 defValue_a = 0;
                    sql = "select count(*) F1 from KeyProject where  isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + t1 + "' and '" + t1_end + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue_a = Int32.Parse(o.ToString());
                    Int32 defValue_b = 0;
                    // Last week's slice, from t1_tb to seven days before now, on PCreateTime.
                    sql = "select count(*) F1 from KeyProject where  isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + t1_tb + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue_b = Int32.Parse(o.ToString());
                    // Today's new projects for the "今天：" text.
                    sql = "select count(*) F1 from KeyProject where  isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    Int32 defValue_t = Int32.Parse(o.ToString());
                    String Membercnt = "";
                    String tip = "";
                    if (defValue_b != 0)
                    {
                        if (defValue_a > defValue_b)
                        {
                            float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                        }
                        else
                        {
                            float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比下降:" + Membercnt;
                        }
                    }
                    else if (defValue_a != 0)
                    {
                        Membercnt = Convert.ToString(defValue_a * 100) + "%";
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b;
                    }
                    int tb = 0;
                    if (defValue_a > defValue_b) tb = 1;
                    // The key "newproject", with the week dates in the first link and today in the
                    // second.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("newproject", true, "新增项目数", "本周", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#A3B4CF", "/table#?type=DesktopNewProjectDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(t1_end).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopNewProjectDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

                }
            }
            catch (Exception ex) { 
            }
            #endregion
            #region 新增客户

            // The new-customer region uses the same step1, iShowAll or demo gate.
            try
            {
                if (GlobalView.GetDeskTopStep1ShowParam() == "1" || iShowAll == 1 || GlobalView.GetDemoSystemFlagParam()=="1")
                {
                    String t1 = "";
                    String t1_end = "";
                    String t1_tb = "";
                    String t1_tb_end = "";
                    GlobalView.GetSundayAndSaturday(ref t1, ref t1_end);
                    GlobalView.GetPreSundayAndSaturday(ref t1_tb, ref t1_tb_end);
                    String where = " (1=1) ";
                    // Customers scope on CCreater.
                    if (classify == "personal")
                    {
                        where = " CCreater=" + user.UserID.ToString();
                    }
                    else
                    {
                        if ((user.UserID != -99))
                        {
                            String pby = "";
                            if (GlobalView.GetPartTimeLTFlagParam() == "1")
                            {
                                pby = " (A0191<>2) and ";
                            }
                            where = " (CCreater=" + user.UserID.ToString() + " or CCreater in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                        }
                    }
                    Int32 defValue = 0;


                    Object o;
                    // Customers of type 1 or 2 (a null type counts as 0 and is excluded) that have
                    // a FolderID other than '-1', created from this week's start through monthEnd.
                    sql = "select count(*) F1 from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + t1 + "' and '" + monthEnd + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue = Int32.Parse(o.ToString());
                    Int32 defValue_a = 0;
                    // The current slice covers the whole current week on CTime.
                    sql = "select count(*) F1 from KeyCustomer where  isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + t1 + "' and '" + t1_end + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    defValue_a = Int32.Parse(o.ToString());
                    Int32 defValue_b = 0;
                    // Last week's slice ends seven days before now, mirroring the elapsed part of
                    // this week.
                    sql = "select count(*) F1 from KeyCustomer where  isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + t1_tb + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                    o = da.ExecuteScalar(sql);
                    defValue_b = Int32.Parse(o.ToString());
                    // Today's new customers under the same type and folder conditions.
                    sql = "select count(*) F1 from KeyCustomer where  isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CTime Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and " + where;
                    o = da.ExecuteScalar(sql);
                    Int32 defValue_t = Int32.Parse(o.ToString());
                    String Membercnt = "";
                    String tip = "";
                    if (defValue_b != 0)
                    {
                        if (defValue_a > defValue_b)
                        {
                            float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                        }
                        else
                        {
                            float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                            int fint = (int)fl;
                            Membercnt = fint.ToString() + "%";
                            tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比下降:" + Membercnt;
                        }
                    }
                    else if (defValue_a != 0)
                    {
                        Membercnt = Convert.ToString(defValue_a * 100) + "%";
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b;
                    }
                    int tb = 0;
                    if (defValue_a > defValue_b) tb = 1;
                    // The key "newcustomer"; the week dates go in the first link and today in the
                    // second.
                    list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("newcustomer", true, "新增客户数", "本周", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#A394CF", "/table#?type=DesktopNewCustomerDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(t1_end).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopNewCustomerDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

                }

            }
            catch (Exception ex) { 
            }
            #endregion
            #region 新增个人库
            // The new-resume region has no gate and runs for every caller outside warning mode.
            try
            {
                String t1 = "";
                String t1_end = "";
                String t1_tb = "";
                String t1_tb_end = "";
                GlobalView.GetSundayAndSaturday(ref t1, ref t1_end);
                GlobalView.GetPreSundayAndSaturday(ref t1_tb, ref t1_tb_end);
                String where = " (1=1) ";
                // Resumes scope on CreUser.
                if (classify == "personal")
                {
                    where = " CreUser=" + user.UserID.ToString();
                }
                else
                {
                    if ((user.UserID != -99))
                    {
                        String pby = "";
                        if (GlobalView.GetPartTimeLTFlagParam() == "1")
                        {
                            pby = " (A0191<>2) and ";
                        }
                        where = " (CreUser=" + user.UserID.ToString() + " or CreUser in (select A0188 from A01 where " + pby +TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }
                }
                Int32 defValue = 0;


                Object o;
                // Active ZPResumeInfo rows (a null active counts as 1) by rdate, from this week's
                // start through monthEnd.
                sql = "select count(*) F1 from ZPResumeInfo where isnull(active,1)=1 and rdate Between '" + t1 + "' and '" + monthEnd + "' and " + where;
                o = da.ExecuteScalar(sql);
                defValue = Int32.Parse(o.ToString());
                Int32 defValue_a = 0;
                // Current slice: the whole current week on rdate.
                sql = "select count(*) F1 from ZPResumeInfo where  isnull(active,1)=1 and  rdate Between '" + t1 + "' and '" + t1_end + "' and " + where;
                o = da.ExecuteScalar(sql);
                defValue_a = Int32.Parse(o.ToString());
                Int32 defValue_b = 0;
                // Last week's slice, up to seven days before now.
                sql = "select count(*) F1 from ZPResumeInfo where  isnull(active,1)=1 and  rdate Between '" + t1_tb + "' and '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "' and "+where;
                o = da.ExecuteScalar(sql);
                defValue_b = Int32.Parse(o.ToString());
                // Today's new resumes for the "今天：" text.
                sql = "select count(*) F1 from ZPResumeInfo where  isnull(active,1)=1 and rdate Between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and "+where;
                o = da.ExecuteScalar(sql);
                Int32 defValue_t = Int32.Parse(o.ToString());
                String Membercnt = "";
                String tip = "";
                if (defValue_b != 0)
                {
                    if (defValue_a > defValue_b)
                    {
                        float fl = (defValue_a - defValue_b) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                    }
                    else
                    {
                        float fl = (defValue_b - defValue_a) / (float)defValue_b * 100;
                        int fint = (int)fl;
                        Membercnt = fint.ToString() + "%";
                        tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比下降:" + Membercnt;
                    }
                }
                else if (defValue_a != 0)
                {
                    Membercnt = Convert.ToString(defValue_a * 100) + "%";
                    tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b + "环比增长:" + Membercnt;
                }
                else
                {
                    tip = "本周至今:" + defValue_a.ToString() + "上周同期:" + defValue_b;
                }
                int tb = 0;
                if (defValue_a > defValue_b) tb = 1;
                // The key "newrc", with the week link first and the today link second, like the
                // other weekly tiles.
                list.Add(new mi<String, Boolean, String, String, int, Int32, String, String, String, int, String, String, String>("newrc", true, "新增人才数", "本周", 1, defValue, "今天：" + defValue_t, Membercnt, tip, tb, "#B5B9eF", "/table#?type=DesktopNewCVDetail|" + user.UserID.ToString() + "|" + Convert.ToDateTime(t1).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(t1_end).ToString("yyyy-MM-dd") + "|" + classify, "/table#?type=DesktopNewCVDetail|" + user.UserID.ToString() + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + classify));

            }
            catch (Exception ex) { 
            }

            #endregion




            // The result holds only the tiles whose gates passed and whose queries all succeeded,
            // in code order. It is empty only when every block was gated off or failed.
            return list;
        }
        #endregion
    }
}
