/*
 * Builds dashboard figures and per-person and per-plan statistics for a recruitment system by
 * running SQL Server queries through TDataAccess, with feature switches read from GlobalView. Two
 * methods return lists of anonymous tile objects for one customer: one with project, candidate and
 * interview counts, the other with revenue sums split by PayStep. ExeOneUserTotalPoints walks the
 * KPI items tied to a person's kpitype and adds count-times-weight scores. Along the way it
 * refreshes month-to-date columns of the KeyRYResultTZ rows owned by the current user.
 * ExeOKRProjectTJ writes per-project counts into chosen KeyDesktopPlan rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Base;
using SelsaRio.Core;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.KeyWinControl;
using SelsaRio.UI.Model;
using Tesseract;
using Aspose.Words;


namespace SelsaRio.Logic
{
    /// <summary>
    /// ReportLogicOther derives from BaseLogic and declares no fields of its own. Each method opens
    /// its own TDataAccess and builds its SQL by string concatenation, so no method here depends on
    /// another having run first.
    /// </summary>
    public class ReportLogicOther:BaseLogic
    {    
        //工作台 for客户端
        public Object GetListForDesktopForClientZP(int iCustomerID)
        {
            // Returns 12 tiles for customer iCustomerID in a fixed order: six warning counts
            // first, which carry icon, unit, tips, sort and remark fields, then six activity
            // counts over trailing 180-, 90- or 30-day windows. Each count comes from one
            // ExecuteScalar on a count(*) query, so a row always comes back. Nothing here catches
            // exceptions, so any failure from the data layer or from int.Parse reaches the caller.
            TDataAccess dataAccess = new TDataAccess();
            string strSQL = "";

            // iStatus becomes the last pipe-separated field of most "more" links. It never changes
            // in this method, so those links always end in "|1".
            int iStatus = 1;//1未、2处理
            // strIsSendResumeStatus fills the same last link field, but only for the 180-day
            // onboarding tile. Its value also makes that link end in "|1".
            string strIsSendResumeStatus="1";

            // The list is returned typed as Object and its items are anonymous types, so callers
            // can reach the name, result and more properties only through reflection, not through
            // a named type.
            List<Object> aryCollection = new List<Object>();

            // When the desktop tile flag is "1" and the current UserID is anything other than -99,
            // the empty list is returned before the database is touched. Under that flag, only
            // UserID -99 still gets the tiles.
            if ((GlobalView.GetDesktopTZShowFlagParam() == "1") && (user.UserID != -99)) return aryCollection;  

           
    
            string strMonthBegin = "";
            string strMonthEnd = "";
            GlobalView.GetMonthBeginEndDate(ref strMonthBegin, ref strMonthEnd);


            // The first three warnings count projects of this customer whose pstatus is '0' that
            // are past an age threshold while a counter is still zero. A null pstatus becomes ''
            // and is not counted. datediff(hour, pcreatetime, getdate()) > 72 means more than
            // three days old. A project created 80 hours ago with a null CVCnt is counted; one
            // created 70 hours ago is not.
            strSQL = "select count(*)  from KeyProject where PCustomer=" + iCustomerID.ToString() + " and  ( datediff(hour,KeyProject.pcreatetime,getdate())>72 and isnull(KeyProject.CVCnt,0)=0 and isnull(KeyProject.pstatus,'')='0') ";
            // count(*) yields a single integer, which ToString and int.Parse turn into the tile's
            // result.
            int iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            // The "more" link packs a detail type, the customer ID, a from date, a to date and the
            // status into one pipe-separated value after "type=". For customer 42 it reads
            // "/table#?type=WarningNewProjectDetail1Customer|42|", then today twice in yyyy-MM-dd
            // form, then "|1". Every warning tile passes today as both its from and to date.
            aryCollection.Add(new { name = "3天内未加人选新项目", show = true, text = "3天内未加人选新项目", value = "", id = 1, result = iFlag1, icon = "", unit = "", tips = "", sort = 0, color = "#f88359", more = "/table#?type=WarningNewProjectDetail1Customer|" + iCustomerID.ToString()+"|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString(), remark = "" });

            // Same shape as the previous query with a longer threshold and another counter. 360
            // hours is 15 days, and ReCnt must still be zero or null.
            strSQL = "select count(*)  from KeyProject where PCustomer=" + iCustomerID.ToString() + " and  ( datediff(hour,KeyProject.pcreatetime,getdate())>360 and isnull(KeyProject.ReCnt,0)=0 and isnull(KeyProject.pstatus,'')='0')  ";
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "15天内未推荐新项目", show = true, text = "15天内未推荐新项目", value = "", id = 1, result = iFlag1, icon = "", unit = "", tips = "", sort = 0, color = "#f88359", more = "/table#?type=WarningNewProjectDetail2Customer|" + iCustomerID.ToString()+"|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString(), remark = "" });
   
            // 720 hours is 30 days. Here IV3Cnt is the counter that must still be zero or null.
            strSQL = "select count(*)  from KeyProject where PCustomer=" + iCustomerID.ToString() + " and  ( datediff(hour,KeyProject.pcreatetime,getdate())>720 and isnull(KeyProject.IV3Cnt,0)=0 and isnull(KeyProject.pstatus,'')='0') ";
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "30天内未客户面试新项目", show = true, text = "30天内未客户面试新项目", value = "", id = 1, result = iFlag1, icon = "", unit = "", tips = "", sort = 0, color = "#f88359", more = "/table#?type=WarningNewProjectDetail3Customer|" + iCustomerID.ToString()+"|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString(), remark = "" });

            // Candidate warnings read KeyProjectResume rows whose PID belongs to one of the
            // customer's projects, which the subquery on KeyProject.PCustomer selects. A row must
            // have no RejectStatus, a non-null LYUser, ProjectStatus 0 and a Status in the listed
            // pair of codes.
            strSQL = "select count(*) F1 from KeyProjectResume where PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ") and RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('68','7') ";
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "待入职", show = true, text = "待入职", value = "", id = 1, result = iFlag1, icon = "", unit = "", tips = "", sort = 0, color = "#f88359", more = "/table#?type=WarningLYTableDetail1Customer|" + iCustomerID.ToString()+"|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString(), remark = "" });

            // Narrows the previous set to rows with workdate1 set, workdate2 still null and
            // workdate1 earlier than today's date string. The bound is today at midnight, so a
            // workdate1 of yesterday qualifies but one at any time today does not.
            strSQL = @"select count(*) F1 from KeyProjectResume where PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ") and  RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('68','7') and workdate2 is null and workdate1 is not null and workdate1<'" + DateTime.Now.ToString("yyyy-MM-dd") + @"' ";
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "逾期未入职", show = true, text = "逾期未入职", value = "", id = 1, result = iFlag1, icon = "", unit = "", tips = "", sort = 0, color = "#f88359", more = "/table#?type=WarningLYTableDetail2Customer|" + iCustomerID.ToString()+"|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString(), remark = "" });

            //入职保证期中
            strSQL = "select count(*) F1 from KeyProjectResume where PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ") and  RejectStatus is null and LYUser is not null and ProjectStatus=0 and Status in ('77') and workdate2 is not null and workdate1 is not null ";
            // Status '77' with both work dates filled. Unlike the two queries before it, no date
            // comparison applies, so every such row of the customer counts however old its dates
            // are.
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "入职保证期中", show = true, text = "入职保证期中", value = "", id = 1, result = iFlag1, icon = "", unit = "", tips = "", sort = 0, color = "#f88359", more = "/table#?type=WarningLYTableDetail3Customer|" + iCustomerID.ToString()+"|" + DateTime.Now.ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString(), remark = "" });

            
            

            string strDateBegin = "";
            string strDateEnd = "";
            string strPreDateBegin = "";
            string strPreDateEnd = "";
            // The format strings hard-code the day and time. On the 17th of a month, strDateBegin
            // is the 1st at 00:00:00 and strDateEnd is the 17th at 23:59:59. The Pre pair applies
            // AddMonths(-1) first, which keeps the day, or clamps it to the last day of a shorter
            // month.
            strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
            strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");
            // strWhere7 is the neutral " (1=1) " here, so appending "and " + strWhere7 to the
            // queries below adds no restriction.
            string strWhere7 = " (1=1) ";

            // Counts KeyProject_LY rows of the customer's projects whose WorkDate2 lies between
            // 180 days ago at 00:00:00 and today at 23:59:59, and whose LYStatus is one of five
            // listed codes.
            strSQL = @" select count(*) F1 from KeyProject_LY where PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ") and WorkDate2 Between '" + System.DateTime.Now.AddDays(-180).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and  LYStatus in ('7','74','77','78','79') and " + strWhere7;
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            // Unlike the warning tiles, this link's from date is 180 days back, and its last field
            // comes from strIsSendResumeStatus rather than iStatus.
            aryCollection.Add(new { name = "entry", show = true, text = "180天入职人数", value = "180天", id = 1, result = iFlag1, color = "#1ab394", more = "/table#?type=DesktopLYOnboardTableDetailCustomer|" + iCustomerID.ToString()+"|" + System.DateTime.Now.AddDays(-180).ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + strIsSendResumeStatus });     

            

            
            strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
            strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");
            strWhere7 = " (1=1) ";

            // The status list is spliced into the SQL as quoted literals. When
            // GetLYTableFlagParam() returns "1", code '99' joins the list, so under that flag the
            // 90-day count can only grow.
            string strStatusList="'68','7','74','77','78','79'";
            if (GlobalView.GetLYTableFlagParam() == "1")
            {
                strStatusList = "'68','7','74','77','78','79','99'";
            }

            // The window here is LYDate over the last 90 days, ending today at 23:59:59. The
            // strStatusList chosen above decides which rows qualify.
            strSQL = @" select count(*) F1 from KeyProject_LY where PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ") and LYDate Between '" + System.DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' and LYStatus in (" + strStatusList + ") and " + strWhere7;
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "offer", show = true, text = "90天offer人数", value = "本月", id = 1, result = iFlag1, color = "#ed5565", more = "/table#?type=DesktopLYTableDetailCustomer|" + iCustomerID.ToString()+"|" + System.DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString() });

            
            strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
            strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");

            // Counts first-round client interviews: Type 'ClientInterview', Interviewround 1 and
            // active 1. A null active is treated as 1, so such notes count. Interviewdate must
            // fall between 30 days ago at 00:00:00 and today at 23:59:59, since AddDays(-0) is
            // simply today.
            strSQL = @"  select count(*) F1 from KeyProjectPRNote where isnull(Type,'')='ClientInterview'  and isnull(Interviewround,0)=1 and isnull(active,1)=1 and Interviewdate Between '" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.AddDays(-0).ToString("yyyy-MM-dd 23:59:59") + "'  and PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ")";
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "customerinterview", show = true, text = "30天新增一面人数", value = "本月", id = 1, result = iFlag1, color = "#f8ac59", more = "/table#?type=DesktopInterviewTotalDetailCustomer|" + iCustomerID.ToString()+"|" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString() });
            

            strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
            strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
            strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
            strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");
            strWhere7 = " (1=1) ";

            // Counts KeyPR_Recommend rows of the customer's projects with RDate in the last 30
            // days, using the same bounds as the interview tile.
            strSQL = @"select count(*) F1 from KeyPR_Recommend where RDate Between '" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.AddDays(0).ToString("yyyy-MM-dd 23:59:59") + "'  and PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ")" ;
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "recommend", show = true, text = "30天推荐人数", value = "本月", id = 1, result = iFlag1, color = "#B5B9CF", more = "/table#?type=DesktopRecommendTableDetailCustomer|" + iCustomerID.ToString() +"|" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString() });
            
            //加入项目人选
            GlobalView.GetSundayAndSaturday(ref strDateBegin, ref strDateEnd);
            GlobalView.GetPreSundayAndSaturday(ref strPreDateBegin, ref strPreDateEnd);
            strWhere7 = " (1=1) ";

            // Counts KeyProjectResume rows by LastDate. The upper bound is today at 00:00:00
            // rather than 23:59:59, so a row whose LastDate falls later today stays outside the
            // window until the next day.
            strSQL = @"select count(*) F1 from KeyProjectResume where LastDate Between '" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.AddDays(0).ToString("yyyy-MM-dd 00:00:00") + "'  and PID in (select ID from KeyProject where PCustomer=" + iCustomerID.ToString() + ")";
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            aryCollection.Add(new { name = "newprojectresume", show = true, text = "30天加入项目人选数", value = "本周", id = 1, result = iFlag1, color = "#A3B68F", more = "/table#?type=DesktopProjectResumeTableDetailCustomer|" + iCustomerID.ToString() +"|" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString() });

            //新增项目数
            GlobalView.GetSundayAndSaturday(ref strDateBegin, ref strDateEnd);
            GlobalView.GetPreSundayAndSaturday(ref strPreDateBegin, ref strPreDateEnd);
            strWhere7 = " (1=1) ";

            

            // Counts the customer's projects created in the last 30 days. isnull(pstatus,'0') lets
            // a null status count, so only projects with pstatus '-1' are left out.
            strSQL = @"select count(*) F1 from KeyProject where PCustomer=" + iCustomerID.ToString() + " and isnull(pstatus,'0')<>'-1' and PCreateTime Between '" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.AddDays(0).ToString("yyyy-MM-dd 23:59:59") + "' and " + strWhere7;
            iFlag1 = int.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
            // Last tile. After it the list holds exactly 12 entries, every one with id 1 and show
            // true.
            aryCollection.Add(new { name = "newproject", show =true, text = "30天新增项目数", value = "本周", id = 1, result = iFlag1, color = "#A3B4CF", more = "/table#?type=DesktopNewProjectDetailCustomer|" + iCustomerID.ToString() +"|" + System.DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd") + "|" + DateTime.Now.ToString("yyyy-MM-dd")+ "|" + iStatus.ToString() });
           

             
            
            return aryCollection;
        }


        //工作台 for客户端
        public Object GetListForDesktopForClientPay(int iCustomerID)
        {
            // Returns up to three money tiles for customer iCustomerID, each summing
            // KeyLYMoneyCash1.Revenue over active rows in one PayStep group. Each tile sits in its
            // own try block, so a failure while building one tile drops only that tile and the
            // others are still added. Exceptions raised inside those blocks do not leave the
            // method.
            TDataAccess dataAccess = new TDataAccess();
            string strSQL = "";

            // strBDUser is fixed to "all", so the "personal" branches below are not taken and the
            // else branch sets the row filter. The value also ends every "more" link.
            string strBDUser = "all";

            List<Object> aryCollection = new List<Object>();

            // Same early exit as the other desktop method: flag "1" with a UserID other than -99
            // gives an empty list.
            if ((GlobalView.GetDesktopTZShowFlagParam() == "1") && (user.UserID != -99)) return aryCollection;  

          

            string strMonthBegin = "";
            string strMonthEnd = "";
            // GetMonthBeginEndDate fills strMonthEnd, which goes through Convert.ToDateTime into
            // the to date of each link, so that string has to parse as a date.
            GlobalView.GetMonthBeginEndDate(ref strMonthBegin, ref strMonthEnd);

            try
            {
                // A tile is produced only when GetDestopInvoiceFlagParam() returns "0"; for any
                // other value the list stays empty. Each block reads the flag again.
                if (GlobalView.GetDestopInvoiceFlagParam() == "0")
                {
                    string strDateBegin = "";
                    string strDateEnd = "";
                    string strPreDateBegin = "";
                    string strPreDateEnd = "";
                    // Of these four strings, only strDateBegin is used later, as the from date of
                    // the link: the 1st of the current month.
                    strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                    strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");
                    string strWhere7 = " (1=1) ";
                    if (strBDUser == "personal")
                    {
                        strWhere7 = " A0188=" + user.UserID.ToString();
                    }
                    else
                    {
                        // For UserID -99 the filter stays " (1=1) " and every row of the customer
                        // is summed. For any other user, a row's A0188 must equal the user's ID,
                        // or be an A0188 picked from A01 by the condition that
                        // TWebUser.GetTableFilter returns. That condition is appended straight
                        // after "where", with no space added here.
                        if (user.UserID != -99) strWhere7 = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    // iFlag1 is a float, which keeps about seven significant digits, so a sum of
                    // 12345678.90 is held as 12345679.
                    float iFlag1 = 0;
                    // This tile's PayStep group is 3, 4 or 5. A null PayStep is mapped to 1 and so
                    // falls outside the group. isnull(active,1)=1 keeps rows whose active is null.
                    strSQL = @"select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where CustomerID=" + iCustomerID.ToString() + " and isnull(active,1)=1 and isnull(PayStep,1) in (3,4,5) and " + strWhere7;
                    object oFlag1 = dataAccess.ExecuteScalar(strSQL);
                    // sum() over zero matching rows yields NULL, which arrives as DBNull, and
                    // iFlag1 then keeps 0. Two rows with Revenue 1000 and null give 1000, because
                    // a null Revenue is summed as 0.
                    if (!Convert.IsDBNull(oFlag1) && oFlag1 != null)
                    {
                        iFlag1 = float.Parse(oFlag1.ToString());
                    }
                    // This tile has no color property, unlike the other two money tiles. Its link
                    // runs from the 1st of the month to strMonthEnd and ends with "all".
                    aryCollection.Add(new { name = "alreadypaid", show = true, text = "已到款", value = "本月", id = 1, result = iFlag1, more = "/table#?type=DesktopKeyLYMoneyCash1PayStep3Customer|" + iCustomerID.ToString() +"|" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(strMonthEnd).ToString("yyyy-MM-dd") + "|" + strBDUser });
                }
            }
            catch(Exception e)
            {

            }


            try
            {
                if (GlobalView.GetDestopInvoiceFlagParam() == "0")
                {
                    string strDateBegin = "";
                    string strDateEnd = "";
                    string strPreDateBegin = "";
                    string strPreDateEnd = "";
                    strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                    strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");
                    string strWhere7 = " (1=1) ";
                    if (strBDUser == "personal")
                    {
                        strWhere7 = " A0188=" + user.UserID.ToString();
                    }
                    else
                    {
                        if (user.UserID != -99) strWhere7 = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    float iFlag1 =  0;
                    // PayStep must be exactly 2. A null PayStep becomes 1 and is excluded, so rows
                    // without a step do not reach this tile either.
                    strSQL = @" select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where CustomerID=" + iCustomerID.ToString() + " and isnull(active,1)=1 and isnull(PayStep,1)=2 and " + strWhere7;
                    object oFlag1 = dataAccess.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(oFlag1) && oFlag1 != null)
                    {
                        iFlag1 = float.Parse(oFlag1.ToString());
                    }

                    // This tile and the next both carry a color. Their detail types differ only in
                    // the PayStep number in the name.
                    aryCollection.Add(new { name = "receivables", show = true, text = "应收款", value = "本月", id = 1, result = iFlag1, color = "#23c6c8", more = "/table#?type=DesktopKeyLYMoneyCash1PayStep2Customer|" + iCustomerID.ToString() + "|" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(strMonthEnd).ToString("yyyy-MM-dd") + "|" + strBDUser });
                }
            }
            catch(Exception err)
            {

            }

            try
            {
                if (GlobalView.GetDestopInvoiceFlagParam() == "0")
                {
                    string strDateBegin = "";
                    string strDateEnd = "";
                    string strPreDateBegin = "";
                    string strPreDateEnd = "";
                    strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                    strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                    strPreDateBegin = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01 00:00:00");
                    strPreDateEnd = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 23:59:59");
                    string strWhere7 = " (1=1) ";
                    if (strBDUser== "personal")
                    {
                        strWhere7 = " A0188=" + user.UserID.ToString();
                    }
                    else
                    {
                        if (user.UserID != -99) strWhere7 = " (A0188=" + user.UserID.ToString() + " or A0188 in (select A0188 from A01 where" + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                    }

                    float iFlag1 = 0;
                    // Here a null PayStep becomes 0, which is in (0,1). Rows with no PayStep are
                    // therefore summed in this tile, together with steps 0 and 1, and in neither
                    // of the other two.
                    strSQL = @" select sum(isnull(Revenue,0)) F1 from KeyLYMoneyCash1 where CustomerID=" + iCustomerID.ToString() + " and  isnull(active,1)=1 and isnull(PayStep,0) in (0,1) and " + strWhere7;
                    object oFlag1 = dataAccess.ExecuteScalar(strSQL);
                    if (!Convert.IsDBNull(oFlag1) && oFlag1 != null)
                    {
                        iFlag1 = float.Parse(oFlag1.ToString());
                    }


                    aryCollection.Add(new { name = "notinvoiced", show = true, text = "未开票", value = "本月", id = 1, result = iFlag1, color = "#23b6c8", more = "/table#?type=DesktopKeyLYMoneyCash1PayStep1Customer|" + iCustomerID.ToString() + "|" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "|" + Convert.ToDateTime(strMonthEnd).ToString("yyyy-MM-dd") + "|" + strBDUser});

                    
                }
            }
            catch (Exception e)
            {

            }

            // The list holds 0 to 3 entries, in the order they were attempted.
            return aryCollection;

        }



        /// <summary>
        /// Computes a KPI score for person iA0188 and, as a side effect, refreshes month-to-date
        /// columns of the KeyRYResultTZ rows whose CreUser is the current user. The score sums,
        /// over the person's KPI items whose ItemName is one of the handled codes, a lifetime count
        /// multiplied by the item's OneValue. Any exception during the run is caught and turns the
        /// result into 0.
        /// </summary>
        public float ExeOneUserTotalPoints(int iA0188)
        {
            try
            {
                TDataAccess dataAccess = new TDataAccess();
                string strSQL = "";
                object oFlag1;

                strSQL = "";
                // Reads the RYWorkResultLookArea parameter into oFlag1 and falls back to "0" when
                // the row or its value is missing. oFlag1 is later reused for NewCVTJFlag inside
                // the loop.
                strSQL = "select isnull(paramvalue,'0') from ysysparams where paramname='RYWorkResultLookArea'";
                oFlag1 = dataAccess.ExecuteScalar(strSQL);
                if (Convert.IsDBNull(oFlag1) || oFlag1 == null)
                {
                    oFlag1 = "0";
                }
                string strTableItem = "";
                // strTableItem is empty on both paths, so every guard of the form strTableItem ==
                // "" || IndexOf("COLUMNn;") below is true and each of those updates runs.
                if (GlobalView.GetDemoSystemFlagParam() == "1")
                {
                    strTableItem = "";
                }

                // Month-to-date window shared by all the KeyRYResultTZ updates, from the 1st at
                // 00:00:00 to today at 23:59:59. The fScore counts do not use it and count all
                // time.
                string strDateBegin = System.DateTime.Now.ToString("yyyy-MM-01 00:00:00");
                string strDateEnd = System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59");

             

                // The KPI items are the KeyKPIItem rows whose ItemType matches the kpitype of
                // person iA0188. If that person has no items, the loop never runs, fScore stays 0,
                // and none of the KeyRYResultTZ updates inside the loop execute.
                strSQL = "select * from KeyKPIItem where ItemType in (select  kpitype from a01 where a0188=" + iA0188.ToString() + " )";
                DataView dvRYItemKPI = dataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;

                // fScore grows across items. Each matching item adds count × OneValue, and the
                // multiplication is done in SQL.
                float fScore = 0;
                // The loop body mixes two kinds of step. Blocks keyed on row["ItemName"] add to
                // fScore. Blocks keyed on strTableItem, on flags or on ySysColumns ignore the row,
                // so they repeat the same update once per KPI item. With four KPI items, the F2
                // update below runs four times.
                foreach (DataRowView row in dvRYItemKPI)
                {
                    if (row["ItemName"].ToString() == "F1")
                    {
                        // For item F1, NewCVTJFlag is read directly from ysysparams, and a missing
                        // value counts as "0". The code then tries NewCVTJFlag "5", GlobalView
                        // NewCVTJFlag "10" and CVSPFlag "1" in that order. F1 adds to fScore only
                        // when none of them applies.
                        strSQL = "select ParamValue from ysysparams where ParamName='NewCVTJFlag'";
                        oFlag1 = dataAccess.ExecuteScalar(strSQL);
                        if (Convert.IsDBNull(oFlag1) || oFlag1 == null)
                        {
                            oFlag1 = "0";
                        }
                        if (oFlag1.ToString() == "5")
                        {
                            // Under NewCVTJFlag "5", the item writes column F1 of KeyRYResultTZ
                            // instead of scoring. The value per CreUser is the count of annex rows
                            // with type 1, a credate in the window and ZPResumeInfo_ID below
                            // 60000000. The update joins on A0188 = creuser, so people with no
                            // such rows keep their previous F1.
                            strSQL = @"update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,( select count(*) F1,zpresumeinfo_annex_other.CreUser from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 and zpresumeinfo_annex_other.credate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by zpresumeinfo_annex_other.creuser) T1 where KeyRYResultTZ.A0188=T1.creuser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else if (GlobalView.GetNewCVTJFlagParam() == "10")
                        {
                            // Under GlobalView NewCVTJFlag "10", F1 counts zpresumeinfo rows with
                            // IsValid 1 and a non-empty rdate in the window, grouped by CreUser.
                            strSQL = @"update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,( select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(IsValid,0)=1 and rdate is not null and rdate<>'' and rdate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by CreUser) T1 where KeyRYResultTZ.A0188=T1.CreUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else if (GlobalView.GetCVSPFlagParam() == "1")
                        {
                            // Under CVSPFlag "1", F1 counts rows with SPFlag 1 (a null counts as
                            // 1) and a CVType other than 3, again within the window.
                            strSQL = @"update KeyRYResultTZ set F1=T1.F1 from KeyRYResultTZ,( select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(SPFlag,1)=1 and isnull(CVType,0)<>3 and rdate is not null and rdate<>'' and rdate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by CreUser) T1 where KeyRYResultTZ.A0188=T1.CreUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            // Otherwise the item scores. OneValue is spliced into the SQL as a
                            // multiplier: with OneValue 2 and 15 active resumes of CVType other
                            // than 3 created by iA0188, the query returns 30 and fScore grows by
                            // 30. OneValue must therefore be text SQL accepts as a number. A count
                            // over no rows gives 0.
                            strSQL = "select count(*)*" + row["OneValue"].ToString() + " from zpresumeinfo where isnull(active,1)=1 and isnull(CVType,0)<>3 and CreUser=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN4;") >= 0)
                    {
                        if (GlobalView.GetNewCVTJFlagParam() == "10")
                        {
                            // Under flag "10", F2 counts resumes with IsValid 2 in the window;
                            // otherwise it counts resumes of CVType 3. Both forms group by
                            // CreUser.
                            strSQL = @"update KeyRYResultTZ set F2=T1.F1 from KeyRYResultTZ,( select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(IsValid,0)=2 and rdate is not null and rdate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by CreUser) T1 where KeyRYResultTZ.A0188=T1.CreUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            strSQL = @"update KeyRYResultTZ set F2=T1.F1 from KeyRYResultTZ,( select count(*) F1,CreUser from zpresumeinfo where isnull(active,1)=1 and isnull(ZPResumeInfo.CVType,0)=3 and rdate is not null and rdate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by CreUser) T1 where KeyRYResultTZ.A0188=T1.CreUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                    }

                    if (row["ItemName"].ToString() == "F8")
                    {
                        // F8 scores every KeyProjectResume row whose LastA0188 is the person, with
                        // no date limit.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyProjectResume where  LastA0188=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F17")
                    {
                        // F17 scores the KeyPR_ToPM rows whose ToUser is the person.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyPR_ToPM where  ToUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F3")
                    {
                        // F3 scores the KeyPR_Recommend rows whose RA0188 is the person.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyPR_Recommend where RA0188=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F20")
                    {
                        // F20 scores active client interview notes marked Final that the person
                        // last modified. F21 below is the same set narrowed to InterviewStatus
                        // 'pass', so when both items are configured, a passed final interview adds
                        // to both.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + "  from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and  ModifyUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F21")
                    {
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='pass' and  ModifyUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN24;") >= 0)
                    {
                        // F22 receives per-person counts of final client interviews with
                        // InterviewStatus 'eliminate' dated in the window.
                        strSQL = "update KeyRYResultTZ set F22=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')='eliminate' and (KeyProjectPRNote.Interviewdate Between '" + strDateBegin + "' and '" + strDateEnd + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (row["ItemName"].ToString() == "F16_5")
                    {
                        // F16_5 scores notes of Type 'Note' whose NoteType equals the listed
                        // value, counted by ModifyUser.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyProjectPRNote where NoteType='Offer谈判' and Type='Note' and  ModifyUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());

                    }

                    // Picks which KeyLYMoneyCash1 date column the F76 revenue sum filters on.
                    // AssignComputeDateFlag values "1" to "5" choose OfferDate, WorkDate,
                    // PayStep2Date, onboardDate and PayStep3Date, and any other value keeps
                    // AllotDate. The chosen name is spliced into the SQL as a column name.
                    string strDateType = "AllotDate";
                    if (GlobalView.GetAssignComputeDateFlagParam() == "1")
                    {
                        strDateType = "OfferDate";
                    }
                    else if (GlobalView.GetAssignComputeDateFlagParam() == "2")
                    {
                        strDateType = "WorkDate";
                    }
                    else if (GlobalView.GetAssignComputeDateFlagParam() == "3")
                    {
                        strDateType = "PayStep2Date";
                    }
                    else if (GlobalView.GetAssignComputeDateFlagParam() == "4")
                    {
                        strDateType = "onboardDate";
                    }
                    else if (GlobalView.GetAssignComputeDateFlagParam() == "5")
                    {
                        strDateType = "PayStep3Date";
                    }
                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN45;") >= 0)
                    {
                        // When rylytzLookFlag is "1", F76 is refreshed only for UserID -99. For
                        // any other flag value it is refreshed for every caller.
                        if (GlobalView.GetrylytzLookFlagParam() == "1")
                        {
                            if (user.UserID == -99)
                            {
                                // F76 sums Revenue per A0188 over active rows with PayStep 0 to 5
                                // (a null counts as 1) whose chosen date column falls in the
                                // window.
                                strSQL = "update KeyRYResultTZ set F76=T1.F1 from KeyRYResultTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + strDateType + " is not null and " + strDateType + " Between '" + strDateBegin + "' and '" + strDateEnd + "'  group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                                dataAccess.ExecuteNonQuery(strSQL);
                            }
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F76=T1.F1 from KeyRYResultTZ,( select sum(isnull(Revenue,0)) F1,A0188 from KeyLYMoneyCash1 where isnull(active,1)=1 and isnull(PayStep,1) in (0,1,2,3,4,5) and " + strDateType + " is not null and " + strDateType + " Between '" + strDateBegin + "' and '" + strDateEnd + "'  group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN27;") >= 0)
                    {
                        // F16_6 and F16_7 count the KeyProject_LY rows each person last touched in
                        // the window, with LYStatus '75' and '87' respectively.
                        strSQL = "update KeyRYResultTZ set F16_6=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from KeyProject_LY where LastTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('75') group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN28;") >= 0)
                    {
                        strSQL = "update KeyRYResultTZ set F16_7=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from KeyProject_LY where LastTime Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('87') group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (row["ItemName"].ToString() == "F4")
                    {
                        // F4 scores KeyProject_LY rows whose LastUser is the person and whose
                        // LYStatus is one of six listed codes. F16_1 below uses the same codes and
                        // also requires WorkDate2.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyProject_LY where LYStatus in ('68','7','74','77','78','79') and LastUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());

                    }

                    if (row["ItemName"].ToString() == "F16_1")
                    {
                        strSQL = "select count(*) *" + row["OneValue"].ToString() + " from KeyProject_LY where WorkDate2 is not null and LYStatus in ('68','7','74','77','78','79') and LastUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());

                    }

                    if (row["ItemName"].ToString() == "F161_1")
                    {
                        // F161_1 scores KeyCusHT_Pay rows joined to KeyProject_LY rows on both PID
                        // and ResumeID. If several LY rows share those keys, each pairing counts
                        // once.
                        strSQL = "select count(1) *" + row["OneValue"].ToString() + "  from  KeyCusHT_Pay inner join KeyProject_LY on  KeyCusHT_Pay.PID=KeyProject_LY.PID and KeyCusHT_Pay.ResumeID=KeyProject_LY.ResumeID  where KeyProject_LY.LastUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());

                    }

                    if (row["ItemName"].ToString() == "F5")
                    {
                        // With NewProCntFlag "1", F5 counts by MainConsultant. The first update
                        // copies pcreater into every KeyProject row whose MainConsultant is null,
                        // and that write stays in the table. Projects without a consultant are
                        // therefore counted for their creator, here and in any later read.
                        if (GlobalView.GetNewProCntFlagParam() == "1")
                        {
                            strSQL = "update keyproject set MainConsultant=pcreater where MainConsultant is null";
                            dataAccess.ExecuteNonQuery(strSQL);
                            strSQL = " select count(*)*" + row["OneValue"].ToString() + " from KeyProject where isnull(pstatus,'0')<>'-1' and MainConsultant=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }
                        else
                        {
                            // Otherwise, BDUser is first set from each project's keyprojectgroup
                            // entry of type 'bd', and only then are still-null values filled from
                            // pcreater. This order lets a 'bd' entry win over the creator. If a
                            // project has several 'bd' entries, this statement does not fix which
                            // one is used.
                            strSQL = "update keyproject set BDUser=t2.a0188 from keyprojectgroup t2 where t2.pid=keyproject.id and t2.type='bd'";
                             dataAccess.ExecuteNonQuery(strSQL);
                            strSQL = "update keyproject set bduser=pcreater where bduser is null";
                            dataAccess.ExecuteNonQuery(strSQL);
                            // Projects with pstatus '-1' are left out. A null pstatus counts as
                            // '0' and is included.
                            strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyProject where isnull(pstatus,'0')<>'-1' and BDUser=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }

                    }

                    if (row["ItemName"].ToString() == "F6")
                    {
                        // F6 scores customers the person created that have CustomerType 1 or 2 and
                        // a FolderID that is set and not '-1'. A null CustomerType becomes 0 and
                        // is excluded.
                        strSQL = " select count(*)*" + row["OneValue"].ToString() + " from KeyCustomer where isnull(CustomerType,0) in (1,2) and FolderID is not null and FolderID<>'-1' and CCreater=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN35;") >= 0)
                    {

                        // F5_0 counts Final notes with an InterviewDate in the window, per
                        // ModifyUser, with no filter on note Type.
                        strSQL = "update KeyRYResultTZ set F5_0=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where isnull(notestatus,'')='Final' and InterviewDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN34;") >= 0)
                    {
                        // F5_1 and F162 below follow LineProjectCntFlag. With "1" they cover every
                        // project in PStatus '0'; otherwise only those created in the window.
                        // Projects without a main consultant are grouped under 0, so they land
                        // only in a KeyRYResultTZ row whose A0188 is 0.
                        if (GlobalView.GetLineProjectCntFlagParam() == "1")
                        {
                            strSQL = "update KeyRYResultTZ set F5_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' group by mainconsultant) T1 where KeyRYResultTZ.A0188=T1.mainconsultant and KeyRYResultTZ.CreUser=" + user.UserID;
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F5_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' and PCreateTime Between '" + strDateBegin + "' and '" + strDateEnd + "' group by mainconsultant) T1 where KeyRYResultTZ.A0188=T1.mainconsultant and KeyRYResultTZ.CreUser=" + user.UserID;
                        }
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (row["ItemName"].ToString() == "F6_1")
                    {
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyConnect where CreUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F6_3")
                    {
                        strSQL = " select count(*)*" + row["OneValue"].ToString() + " from KeyCustomer_LS where  LSA0188=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F7")
                    {
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from ZPResumeInfo_R_N where LastUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN21;") >= 0)
                    {
                        if (GlobalView.GetLineProjectCntFlagParam() == "1")
                        {
                            // F162 sums PNumber per main consultant and treats a null PNumber as
                            // 1. A project with PNumber 3 adds 3; one with no PNumber adds 1.
                            strSQL = "update KeyRYResultTZ set F162=T1.F1 from KeyRYResultTZ,( select sum(cast(isnull(PNumber,1) as int)) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' group by mainconsultant) T1 where KeyRYResultTZ.A0188=T1.mainconsultant and KeyRYResultTZ.CreUser=" + user.UserID;
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F162=T1.F1 from KeyRYResultTZ,( select sum(cast(isnull(PNumber,1) as int)) F1,isnull(mainconsultant,0) mainconsultant from keyproject where PStatus='0' and PCreateTime Between '" + strDateBegin + "' and '" + strDateEnd + "' group by mainconsultant) T1 where KeyRYResultTZ.A0188=T1.mainconsultant and KeyRYResultTZ.CreUser=" + user.UserID;
                        }
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN41;") >= 0)
                    {
                        // F7_1 is refreshed only when one of the phone flags holds: NetPhoneType
                        // "4", CVShowPhoneAnnex "1", or a YinPhoneType of "1", "2", "3" or "33"
                        // for the current user. Otherwise F7_1 keeps its old value.
                        if (GlobalView.GetNetPhoneTypeFlagParam() == "4" || GlobalView.GetCVShowPhoneAnnexFlagParam() == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "1" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "2" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "3" || GlobalView.GetYinPhoneTypeFlagParam(user.UserID) == "33")
                        {
                            if (GlobalView.GetYinPhoneTJFlagParam() == "1")
                            {
                                // With YinPhoneTJFlag "1", only calls lasting at least 60 seconds
                                // with fwdAnswerTime in the window count; a null duration becomes
                                // 0 and is excluded. The else branch counts every answered call in
                                // the window.
                                strSQL = "update KeyRYResultTZ set F7_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,isnull(userid,0) UserID from huaweirecord where isnull(duration,0)>=60 and fwdAnswerTime is not null and fwdAnswerTime Between '" + strDateBegin + "' and '" + strDateEnd + "' group by UserID) T1 where KeyRYResultTZ.A0188=T1.UserID and KeyRYResultTZ.CreUser=" + user.UserID;
                                dataAccess.ExecuteNonQuery(strSQL);
                            }
                            else
                            {
                                strSQL = "update KeyRYResultTZ set F7_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,isnull(userid,0) UserID from huaweirecord where fwdAnswerTime is not null and fwdAnswerTime Between '" + strDateBegin + "' and '" + strDateEnd + "' group by UserID) T1 where KeyRYResultTZ.A0188=T1.UserID and KeyRYResultTZ.CreUser=" + user.UserID;
                                dataAccess.ExecuteNonQuery(strSQL);
                            }
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN9;") >= 0)
                    {
                        // F9_1 has three sources, tried in order: 'Recommend BD' notes when
                        // RYTZF91Flag is "1", KeyCVPhoneCnt rows when CVPhoneCntFlag is "1", and
                        // ZPResumeInfo_R_N rows of Type 1 otherwise. Only the first matching
                        // branch runs.
                        if(GlobalView.GetRYTZF91FlagParam()=="1")
                        {
                            strSQL = "update KeyRYResultTZ set F9_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where isnull(NoteType,'') in ('Recommend BD') and ModifyDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else if (GlobalView.GetCVPhoneCntFlagParam() == "1")
                        {
                            strSQL = "update KeyRYResultTZ set F9_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,A0188 from KeyCVPhoneCnt where CreDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F9_1=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from ZPResumeInfo_R_N where isnull(Type,0)=1 and LastDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        
                    }

                    if (row["ItemName"].ToString() == "F9_2")
                    {
                        // F9_2 scores notes of Type 'Note' with NoteType 'Consultant F2F' that the
                        // person last modified.
                        strSQL = "select count(*)*" + row["OneValue"].ToString() + " from KeyProjectPRNote where NoteType='Consultant F2F' and Type='Note' and  ModifyUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());

                    }

                    if (row["ItemName"].ToString() == "F9")
                    {
                        // F9 scores ZPResumeInfo_R_N rows last touched by the person that are of
                        // type 5 or 6 or have either consultant cvstatus. A row meeting both
                        // conditions counts once.
                        strSQL = "select count(*) *" + row["OneValue"].ToString() + " from zpresumeinfo_r_n where (isnull(type,0) in (5,6) or isnull(cvstatus,'') in ('Consultant Interview','Consultant F2F')) and lastuser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F14")
                    {
                        // With RYTJF14Flag "1", first-round client interviews whose
                        // InterviewStatus is 'not present' are left out of F14. A null status is
                        // compared as '' and still counts.
                        if(GlobalView.GetRYTJF14FlagParam()=="1")
                        {
                            strSQL = "select count(*)  *" + row["OneValue"].ToString() + " from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and ModifyUser=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }
                        else
                        {
                            strSQL = "select count(*)  *" + row["OneValue"].ToString() + " from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and ModifyUser=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN17;") >= 0)
                    {
                        // F14_2 counts first-round interviews with interviewstatus 'pass' in the
                        // window. F16 and F161 below count all active second- and third-round
                        // interviews in the same window.
                        strSQL = "update KeyRYResultTZ set F14_2=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and KeyProjectPRNote.interviewstatus='pass' and (KeyProjectPRNote.Interviewdate Between '" + strDateBegin + "' and '" + strDateEnd + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN18;") >= 0)
                    {
                        strSQL = "update KeyRYResultTZ set F16=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + strDateBegin + "' and '" + strDateEnd + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }


                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN19;") >= 0)
                    {
                        // F16_2 comes from floating KeyMailNote rows when RYTZF16_2Flag is "1",
                        // and otherwise from 'PassLine' notes dated by ModifyDate.
                        if (GlobalView.GetRYTZF16_2FlagParam() == "1")
                        {
                            strSQL = "update KeyRYResultTZ set F16_2=T1.F1 from KeyRYResultTZ,( select count(*) F1,A0188 from KeyMailNote where isnull(KeyMailNote.Floating,0)=1 and KeyMailNote.Date Between '" + strDateBegin + "' and '" + strDateEnd + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F16_2=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='Note' and KeyProjectPRNote.NoteType='PassLine' and KeyProjectPRNote.ModifyDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN20;") >= 0)
                    {
                        strSQL = "update KeyRYResultTZ set F161=T1.F1 from KeyRYResultTZ,( select count(*) F1,ModifyUser from KeyProjectPRNote where KeyProjectPRNote.Type='ClientInterview' and isnull(KeyProjectPRNote.Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1 and (KeyProjectPRNote.Interviewdate Between '" + strDateBegin + "' and '" + strDateEnd + "') group by ModifyUser) T1 where KeyRYResultTZ.A0188=T1.ModifyUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN3;") >= 0)
                    {
                        // When ListTJTypeFlag is "1", F10 counts type-1 annex rows with the same
                        // query as the F1 variant under NewCVTJFlag "5". Otherwise it counts
                        // ZPListInfo rows by A0188.
                        if (GlobalView.GetListTJTypeFlagParam() == "1")
                        {
                            strSQL = "update KeyRYResultTZ set F10=T1.F1 from KeyRYResultTZ,( select count(*) F1,zpresumeinfo_annex_other.CreUser from zpresumeinfo_annex_other where isnull(zpresumeinfo_annex_other.type,0)=1 and zpresumeinfo_annex_other.credate is not null and ZPResumeInfo_Annex_Other.ZPResumeInfo_ID<60000000 and zpresumeinfo_annex_other.credate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by zpresumeinfo_annex_other.creuser) T1 where KeyRYResultTZ.A0188=T1.creuser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F10=T1.F1 from KeyRYResultTZ,( select count(*) F1,A0188 from ZPListInfo where CreDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN42;") >= 0)
                    {
                        // F11 is a sum of YearMoney rather than a row count. It covers
                        // KeyProject_LY rows with four listed LYStatus codes and LYDate in the
                        // window, per LastUser.
                        strSQL = "update KeyRYResultTZ set F11=T1.F1 from KeyRYResultTZ,( select sum(isnull(YearMoney,0)) F1,LastUser from KeyProject_LY where KeyProject_LY.LYStatus in ('68','7','77','78') and LYDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN7;") >= 0)
                    {
                        // F13 counts ZPResumeInfo_R_N rows of Type 15 when F13TJFlag is "1".
                        // Otherwise it counts any row tied to a project (PID not null) in the
                        // window.
                        if (GlobalView.GetF13TJFlagParam() == "1")
                        {
                            strSQL = "update KeyRYResultTZ set F13=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from ZPResumeInfo_R_N where isnull(Type,0)=15 and LastDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                        else
                        {
                            strSQL = "update KeyRYResultTZ set F13=T1.F1 from KeyRYResultTZ,( select count(*) F1,LastUser from ZPResumeInfo_R_N where PID is not null and LastDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by LastUser) T1 where KeyRYResultTZ.A0188=T1.LastUser and KeyRYResultTZ.CreUser=" + user.UserID;
                            dataAccess.ExecuteNonQuery(strSQL);
                        }

                    }

                    // This update is gated on configuration, not on strTableItem. F17_2 is written
                    // only when ySysColumns lists it as a visible column of KeyRYResultTZ. It
                    // counts KeyPR_Recommend rows with one of four status codes, grouped by RTC
                    // and filtered on RTCDate.
                    strSQL = "select count(columnid) from ySysColumns where tablename='KeyRYResultTZ' and colname='F17_2' and colvisible=1";
                    if (int.Parse(dataAccess.ExecuteScalar(strSQL).ToString()) > 0)
                    {
                        strSQL = "update KeyRYResultTZ set F17_2=T1.F1 from KeyRYResultTZ,( select count(*) F1,RTC from KeyPR_Recommend where KeyPR_Recommend.Status in ('18','2' ,'24','3') and RTCDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by RTC) T1 where KeyRYResultTZ.A0188=T1.RTC and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }


                    strSQL = "select count(columnid) from ySysColumns where tablename='KeyRYResultTZ' and colname='F995' and colvisible=1";
                    if (int.Parse(dataAccess.ExecuteScalar(strSQL).ToString()) > 0)
                    {
                        // F995 is worked out in memory. For each result row, the interview rows
                        // whose IVA01881 holds the row's A0188 as a whole token are counted.
                        strSQL = "select ID,A0188 from KeyRYResultTZ where CreUser=" + user.UserID;
                        // Only the KeyRYResultTZ rows owned by the current user are loaded. The
                        // interview rows with IVDate1 in the window are loaded once, so the
                        // per-row filtering happens in memory.
                        DataView dvRYTZ = dataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                        strSQL = "select IVA01881 from KeyInterviewNew where IVDate1 Between '" + strDateBegin + "' and '" + strDateEnd + "'";
                        DataView dvIV = dataAccess.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                        // strSQL is reset so the loop can gather one update per result row into a
                        // single batch.
                        strSQL = "";
                        foreach (DataRowView rowTZ in dvRYTZ)
                        {

                            // The substring match narrows the rows; the count keeps whole-token matches.
                            dvIV.RowFilter = "IVA01881 like '%" + rowTZ["A0188"].ToString() + "%'";
                            // Each result row gets its own update by ID, even when its count is 0.
                            // Unlike the join-based updates above, F995 is therefore overwritten
                            // for every owned row.
                            strSQL = strSQL + " update KeyRYResultTZ set F995=" + ReportLogic.CountIdMatches(dvIV, rowTZ["A0188"].ToString()) + " where ID=" + rowTZ["ID"].ToString();
                        }
                        // With no owned result rows the batch stays empty and nothing is sent.
                        if (strSQL.Trim() != "")
                        {
                            dataAccess.ExecuteNonQuery(strSQL);
                        }
                    }

                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN2;") >= 0)
                    {
                        // F0 counts ZPSS1_0 rows by ClickTime in the window, per A0188.
                        strSQL = "update KeyRYResultTZ set F0=T1.F1 from KeyRYResultTZ,( select count(*) F1,A0188 from ZPSS1_0 where ClickTime Between '" + strDateBegin + "' and '" + strDateEnd + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (row["ItemName"].ToString() == "F23")
                    {
                        // F23 applies the same 'not present' exclusion as F14 under RYTJF14Flag
                        // "1", but across all interview rounds.
                        if (GlobalView.GetRYTJF14FlagParam() == "1")
                        {
                            strSQL = " select count(*)*" + row["OneValue"].ToString() + " from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present' and  ModifyUser=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }
                        else
                        {
                            strSQL = "select count(*) *" + row["OneValue"].ToString() + "  from KeyProjectPRNote where isnull(Type,'')='ClientInterview' and isnull(active,1)=1 and ModifyUser=" + iA0188.ToString();
                            fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                        }

                    }


                    if (strTableItem == "" || strTableItem.IndexOf("COLUMN32;") >= 0)
                    {
                        // F26 counts ZPResume_M_Note rows in which at least one of the four
                        // old/new column pairs differs. A pair with a null on either side compares
                        // as unknown, so it cannot make a row count on its own.
                        strSQL = "update KeyRYResultTZ set F26=T1.F1 from KeyRYResultTZ,( select count(*) F1,lastuser from ZPResume_M_Note where (oldf4<>newf4 or olda0206<>newa0206 or NewA0118<>oldA0118 or NewA0122<>OldA0122) and lastDate Between '" + strDateBegin + "' and '" + strDateEnd + "' group by lastuser) T1 where KeyRYResultTZ.A0188=T1.lastuser and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                    if (row["ItemName"].ToString() == "F6_0")
                    {
                        // F6_0 scores KeyCustomer_HT rows with an htbegin date, by CreUser.
                        strSQL = " select count(*)*" + row["OneValue"].ToString() + " from KeyCustomer_HT where htbegin is not null and CreUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F55")
                    {
                        // F55 and F56 score annex rows of type 3 and type 2 respectively that have
                        // a CreDate set, by CreUser.
                        strSQL = "select count(*) *" + row["OneValue"].ToString() + " from ZPResumeInfo_Annex_Other where isnull(Type,0)=3 and CreDate is not null and CreUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    if (row["ItemName"].ToString() == "F56")
                    {
                        strSQL = "select count(*) *" + row["OneValue"].ToString() + " from ZPResumeInfo_Annex_Other where isnull(Type,0)=2 and CreDate is not null and CreUser=" + iA0188.ToString();
                        fScore = fScore + float.Parse(dataAccess.ExecuteScalar(strSQL).ToString());
                    }

                    //是否显示OKR
                    if (GlobalView.GetRYTJShowOKRFlagParam() == "1")
                    {
                        strSQL = "update KeyRYResultTZ set FOKR1=T1.F1 from KeyRYResultTZ,( select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=1 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(strDateEnd).ToString("yyyy-MM-dd") + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                        strSQL = "update KeyRYResultTZ set FOKR2=T1.F1 from KeyRYResultTZ,( select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=2 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(strDateEnd).ToString("yyyy-MM-dd") + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                        strSQL = "update KeyRYResultTZ set FOKR4=T1.F1 from KeyRYResultTZ,( select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=4 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(strDateEnd).ToString("yyyy-MM-dd") + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                        strSQL = "update KeyRYResultTZ set FOKR11=T1.F1 from KeyRYResultTZ,( select sum(isnull(PlanValue,0)) F1,A0188 from KeyDesktopPlan where isnull(PlanType,0)=11 and A0188 is not null and DateBegin >= '" + Convert.ToDateTime(strDateBegin).ToString("yyyy-MM-dd") + "' and  DateEnd <='" + Convert.ToDateTime(strDateEnd).ToString("yyyy-MM-dd") + "' group by A0188) T1 where KeyRYResultTZ.A0188=T1.A0188 and KeyRYResultTZ.CreUser=" + user.UserID;
                        dataAccess.ExecuteNonQuery(strSQL);
                    }

                }

                // Returns the accumulated score. The KeyRYResultTZ writes made along the way stay
                // in place whatever the score is.
                return fScore;
            }
            catch (Exception e)
            {
                // Any exception, such as a SQL error from one of the updates or a float.Parse
                // failure, ends the loop and returns 0. Statements already executed before the
                // failure are not undone here.
                return 0;
            }

        }

        /// <summary>
        /// Refreshes counters F1 to F10 of the KeyDesktopPlan rows whose IDs are listed in
        /// strIDList, keyed on each row's PID, plus A0188 for F10. Only F1, F2, F8 and F9 are
        /// limited to the window from query.start to query.end; F3 to F7 count over all dates. A
        /// row whose PID has no matching data keeps its previous values, because each update joins
        /// on an aggregate with no row for that PID.
        /// </summary>
        public void ExeOKRProjectTJ(ReportQuery query,string strIDList)
        {

            TDataAccess dataAccess = new TDataAccess();
            string strSQL = "";
           
            string strDateBegin = "";
            string strDateEnd = "";
           
            // query.start and query.end must be strings that Convert.ToDateTime still accepts
            // after a time is appended. Otherwise a FormatException is thrown, and this method
            // does not catch it.
            strDateBegin = Convert.ToDateTime(query.start + " 00:00:00").ToString("yyyy-MM-dd 00:00:00");
            strDateEnd = Convert.ToDateTime(query.end + " 23:59:59").ToString("yyyy-MM-dd 23:59:59");

            // The ID list is normalised before use. It is split on commas, each piece is trimmed
            // of spaces and single quotes, and only pieces that parse as long are kept. For
            // example, " 12,'7', abc,," becomes "12,7".
            strIDList = string.Join(",", (strIDList ?? "").Split(',')
                .Select(s => s.Trim().Trim('\''))
                .Where(s => { long lID; return long.TryParse(s, out lID); }));
            // If no ID survives, the method returns before any update, because an empty IN () list
            // is not valid SQL.
            if (strIDList == "") return;

            // F1 counts KeyProjectResume rows per PID with LastDate in the window. F2 below counts
            // KeyPR_Recommend rows per PID with RDate in the window.
            strSQL = "update KeyDesktopPlan set F1=T1.F1 from KeyDesktopPlan,(select count(*) F1,PID from keyprojectresume where LastDate between '" + strDateBegin + "' and '" + strDateEnd + "'  group by PID ) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
            dataAccess.ExecuteNonQuery(strSQL);

            strSQL = "update KeyDesktopPlan set F2=T1.F1 from KeyDesktopPlan,(select count(*) F1,PID from KeyPR_Recommend where RDate between '" + strDateBegin + "' and '" + strDateEnd + "' group by PID ) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
            dataAccess.ExecuteNonQuery(strSQL);

            // RYTJF14Flag is read afresh for each of F3 to F6. When it is "1", each of them leaves
            // out interviews whose InterviewStatus is 'not present'.
            if(GlobalView.GetRYTJF14FlagParam()=="1")
            {
                // F3, F4 and F5 count active client interviews of rounds 1, 2 and 3 per PID. A
                // null Interviewround becomes 0 and falls in none of them.
                strSQL = "update KeyDesktopPlan set F3=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present'  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "update KeyDesktopPlan set F3=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=1 and isnull(KeyProjectPRNote.active,1)=1  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }

            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                strSQL = "update KeyDesktopPlan set F4=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present'  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "update KeyDesktopPlan set F4=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=2 and isnull(KeyProjectPRNote.active,1)=1  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }

            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                strSQL = "update KeyDesktopPlan set F5=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present'  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "update KeyDesktopPlan set F5=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(Interviewround,0)=3 and isnull(KeyProjectPRNote.active,1)=1  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }

            if (GlobalView.GetRYTJF14FlagParam() == "1")
            {
                // F6 counts Final client interviews of any round per PID.
                strSQL = "update KeyDesktopPlan set F6=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'')<>'not present'  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }
            else
            {
                strSQL = "update KeyDesktopPlan set F6=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
                dataAccess.ExecuteNonQuery(strSQL);
            }

            // F7 narrows F6's set to InterviewStatus 'pass' or 'higgle'. It has no 'not present'
            // filter, since those two statuses already exclude it.
            strSQL = "update KeyDesktopPlan set F7=T1.F1 from KeyDesktopPlan,(select PID,count(1) F1 from KeyProjectPRNote where isnull(type,'')='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(KeyProjectPRNote.active,1)=1 and isnull(KeyProjectPRNote.InterviewStatus,'') in ('pass','higgle')  group by PID) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
            dataAccess.ExecuteNonQuery(strSQL);

            // F8 counts KeyProject_LY rows per PID with LYDate in the window and one of six status
            // codes. F9 below uses WorkDate2 instead, with five of those codes.
            strSQL = "update KeyDesktopPlan set F8=T1.F1 from KeyDesktopPlan,(select count(*) F1,PID from KeyProject_LY where LYDate between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('68','7','74','77','78','79')  group by PID ) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
            dataAccess.ExecuteNonQuery(strSQL);
           
            strSQL = "update KeyDesktopPlan set F9=T1.F1 from KeyDesktopPlan,(select count(*) F1,PID from KeyProject_LY where WorkDate2 Between '" + strDateBegin + "' and '" + strDateEnd + "' and LYStatus in ('7','74','77','78','79')  group by PID ) T1 where T1.PID=KeyDesktopPlan.PID and KeyDesktopPlan.ID in (" + strIDList + ")";
            dataAccess.ExecuteNonQuery(strSQL);
           

            // F10 counts every KeyDesktopPlan row in the whole table that shares this row's PID
            // and A0188. Three plans for the same project and person give each listed one an F10
            // of 3. A plan with a null PID or A0188 fails the join and keeps its old F10.
            strSQL = "update KeyDesktopPlan set F10=T1.F1 from KeyDesktopPlan,(select count(*) F1,PID,A0188 from KeyDesktopPlan    group by PID ,A0188) T1 where T1.PID=KeyDesktopPlan.PID and T1.A0188=KeyDesktopPlan.A0188 and KeyDesktopPlan.ID in (" + strIDList + ")";
            dataAccess.ExecuteNonQuery(strSQL);

        }
       
    }
}
