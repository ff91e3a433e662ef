/*
 * Builds the SQL WHERE fragment (without the WHERE keyword) that filters KeyProject rows for the
 * WX project list, using a JoborderQuery and the current user. Several byfilter codes each return
 * a complete fragment at once, and most of them pair a PStatus test with a visibility clause tied
 * to user.UserID. Any other code falls through to a generic visibility clause and then to a long
 * run of optional search conditions, each appended as " and ...". Flags read through GlobalView
 * switch between alternate forms of several conditions. At the end the leading " and" is cut off,
 * or "1=1" is returned when nothing was added, so the result can always follow WHERE.
 */
using System;
using SelsaRio.Entity.Query;
using SelsaRio.Core;

namespace SelsaRio.Logic
{

    public partial class JobOrderLogic: BaseLogic
    {
        #region GetQuickFilterWX 获取查询条件
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        private string GetQuickFilterWX(JoborderQuery queryParams)
        {

            // quickFilter accumulates the fragment. On the fall-through path every appended piece
            // starts with " and ", and the final step relies on that to drop the first four
            // characters.
            String quickFilter = "";

            // The dashboard case is tested in the same condition, so a request with fromDashboard
            // "true" gets this fragment whatever byfilter holds. Like every coded branch below, it
            // returns at once, so none of the later search-box conditions are applied to it.
            if (queryParams.byfilter == -8888 || (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
            { //pit:未分配项目
                // With the project-area flag at "1", visibility narrows to projects where the user
                // is in KeyProjectGroup or is PCreater. This clause is added even when UserID is
                // -99.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    quickFilter = " KeyProject.PStatus in ('0') ";

                    // istop only has to be non-null; its value is never examined.
                    if (queryParams.istop != null)
                    {
                        quickFilter = quickFilter + " and isnull(KeyProject.IsTop,0)=1 ";
                    }
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                }
                else
                {
                    quickFilter = " KeyProject.PStatus in ('0') ";

                    if (queryParams.istop != null)
                    {
                        quickFilter = quickFilter + " and isnull(KeyProject.IsTop,0)=1 ";
                    }

                    // This is the wider visibility clause used by most branches. A project matches
                    // if the user, or anyone in A01 matching TWebUser.GetTableFilter for this
                    // user, is in KeyProjectGroup or is PCreater, or if the project has Share=1.
                    // When UserID is -99 the clause is left out, so only the status test limits
                    // the rows.
                    if (user.UserID != -99)
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                }
                return quickFilter;
            }
            else if (queryParams.byfilter == -8881)
            { //pit:最近访问项目
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    // The inner query takes the 50 ZPSS1_Pro rows with the highest id for the
                    // user. Only those 50 project IDs can match, and older entries drop out.
                    quickFilter = " (KeyProject.ID in (select top 50 ProjectID from ZPSS1_Pro where A0188=" + user.UserID + " order by id desc)) ";

                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                }
                else
                {
                    quickFilter = " (KeyProject.ID in (select top 50 ProjectID from ZPSS1_Pro where A0188=" + user.UserID + " order by id desc)) ";

                    if (user.UserID != -99)
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                }
                return quickFilter;
            }
            else if (queryParams.byfilter == -88881)
            { //pit:推荐中项目
                // These three branches differ only in how they use keyproject_ly. This one
                // excludes projects with any row whose LYStatus is '68', '7' or '77'. The next
                // keeps those with '68' or '7', and the one after keeps those with '77'. All three
                // add the wider visibility clause and ignore the project-area flag.
                quickFilter = " KeyProject.PStatus in ('0') and KeyProject.ID not in (select PID from keyproject_ly where LYStatus in ('68','7','77')) ";
                if (user.UserID != -99)
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                return quickFilter;
            }
            else if (queryParams.byfilter == -88882)
            { //pit:推荐中 试用中 面试中
                quickFilter = " KeyProject.PStatus in ('0') and KeyProject.ID in (select PID from keyproject_ly where LYStatus in ('68','7')) ";
                if (user.UserID != -99)
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                return quickFilter;
            }
            else if (queryParams.byfilter == -88883)
            { //pit:矩阵图分析
                quickFilter = " KeyProject.PStatus in ('0') and KeyProject.ID in (select PID from keyproject_ly where LYStatus in ('77')) ";

                if (user.UserID != -99)
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                return quickFilter;
            }
            else if (queryParams.byfilter == -8880)
            { //pit:机会池
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    quickFilter = " KeyProject.PStatus in ('0')";

                    // This branch is the complement of the visibility rule: it keeps PStatus '0'
                    // projects that are not in the set the user could otherwise see. Under the
                    // area flag the excluded set is the narrow member-or-creator set.
                    quickFilter = quickFilter + " and keyproject.id not in ( select id from keyproject where ( (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  ))) ";
                }
                else
                {
                    quickFilter = " KeyProject.PStatus in ('0')";

                    // Without the flag, UserID -99 gets no visibility clause anywhere, so nothing
                    // lies outside its visible set. The else branch appends "(1=2)", which is
                    // always false and returns no rows.
                    if (user.UserID != -99)
                        quickFilter = quickFilter + " and KeyProject.ID not in (select ID from KeyProject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )) ";
                    else
                        quickFilter = quickFilter + " and (1=2)";
                }
                return quickFilter;
            }
            else if (queryParams.byfilter == -8887)
            { //pit:已关闭
                // The closed, success and failure branches repeat the same two-way visibility
                // structure. They differ only in the PStatus list they test.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    quickFilter = " KeyProject.PStatus in ('8','5','3')";

                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                }
                else
                {
                    quickFilter = " KeyProject.PStatus in ('8','5','3')";

                    if (user.UserID != -99)
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return quickFilter;
            }
            else if (queryParams.byfilter == -8886)
            { //pit:已成功
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    quickFilter = " KeyProject.PStatus in ('9')";

                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                }
                else
                {
                    quickFilter = " KeyProject.PStatus in ('9')";

                    if (user.UserID != -99)
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return quickFilter;
            }
            else if (queryParams.byfilter == -8885)
            { //pit:已失败
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    quickFilter = " KeyProject.PStatus in ('7')";

                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                }
                else
                {
                    quickFilter = " KeyProject.PStatus in ('7')";

                    if (user.UserID != -99)
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return quickFilter;
            }
            else if (queryParams.byfilter == -8884)
            { //pit:关注的项目
                // Prefixing ';' lets the first entry of AttentionedList match the '%;id;%'
                // pattern. For user 12, a list "12;34;" becomes ";12;34;", which contains ";12;",
                // while "112;" becomes ";112;" and does not match. This branch applies no
                // visibility clause.
                return " (';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%'";
            }
            else if (queryParams.byfilter == -8889)
            { //pit:高端项目
                // Here PStatus is filtered by excluding four codes rather than listing allowed
                // ones, so any status outside those four is kept.
                quickFilter = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";
                if (user.UserID != -99)
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                return quickFilter;
            }
            else if (queryParams.byfilter == -7881)
            { //pit:新抢公司
                // These three branches return only a PStatus test plus a non-zero HLYPID. They add
                // no visibility clause and do not depend on the user.
                string qryWhere = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";

                quickFilter = qryWhere;
                return quickFilter;
            }
            else if (queryParams.byfilter == -7882)
            { //pit:已获取公司
                string qryWhere = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";

                quickFilter = qryWhere;
                return quickFilter;
            }
            else if (queryParams.byfilter == -7883)
            { //pit:未获取公司
                string qryWhere = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";

                quickFilter = qryWhere;
                return quickFilter;
            }
            else
            {
                // Every other byfilter value, including 0, gets only the wider visibility clause
                // and continues into the optional conditions below. For UserID -99, quickFilter
                // stays empty here, so the result depends entirely on what follows.
                if (user.UserID != -99)
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";

            }

            /*搜索框条件*/
            if (queryParams.client__id__eq != 0)
            {
                // PCustomer is compared as a number, so the value is spliced in without quotes.
                quickFilter = quickFilter + " and (PCustomer=" + queryParams.client__id__eq + ") ";
                if (GlobalView.GetCustomerProPageRightFlagParam() == "1")
                {
                    // With the customer-page flag at "1", everything built so far (including the
                    // visibility clause) is discarded and only the customer condition is kept.
                    // Visibility then no longer narrows that customer's list.
                    quickFilter = "";
                    quickFilter = quickFilter + " and (PCustomer=" + queryParams.client__id__eq + ") ";
                }
            }

            // 搜索状态
            if (!(queryParams.status == null || queryParams.status == ""))
            {
                // Each recognised status appends a PStatus list, and an unrecognised non-empty
                // value adds nothing. The value "1" selects followed projects with the same
                // AttentionedList pattern as byfilter -8884.
                if (queryParams.status == "Live")
                {
                    quickFilter = quickFilter + " and KeyProject.PStatus in ('0')";
                }
                else if (queryParams.status == "Successful")
                {
                    quickFilter = quickFilter + " and KeyProject.PStatus in ('8','5','3')";
                }
                else if (queryParams.status == "Failed")
                {
                    quickFilter = quickFilter + " and KeyProject.PStatus in ('7')";
                }
                else if (queryParams.status == "Pending")
                {
                    quickFilter = quickFilter + " and KeyProject.PStatus in ('9')";
                }
                else if (queryParams.status == "Cancelled")
                {
                    quickFilter = quickFilter + " and KeyProject.PStatus in ('6')";
                }
                else if (queryParams.status == "1")
                { //Following
                    quickFilter = quickFilter + " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%') ";
                }
            }

            /*前端5个页面已有查询条件*/
            //1.职位名称、个人名称
            //2.客户ID
            //3.客户名称
            //4.业务类型
            //5.职位状态
            if (!(queryParams.jobsType == null || queryParams.jobsType == ""))
            { //1mine 0apply 
                // Any jobsType other than "1" gives the opposite test. The two values therefore
                // split projects into those with a KeyProjectResume row whose RID is the user and
                // those without one.
                if (queryParams.jobsType == "1")
                {
                    quickFilter = quickFilter + " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
                }
                else
                {
                    quickFilter = quickFilter + " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
                }
            }

            //1.1
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                // When candidate_id is present, the title text is matched with plain LIKE, and the
                // flag decides whether customer names in KeyCustomer can also match. Without a
                // candidate, the text goes to TZPShareData.FormatQuickFilterItemForAndOr for
                // KeyProject.PName. Single quotes are doubled each time so the text stays inside
                // its SQL literal.
                if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")
                {
                    if (GlobalView.GetCVAddToProSearchFlagParam() == "1")
                    {
                        quickFilter = quickFilter + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' ) ";
                    }
                    else
                    {
                        quickFilter = quickFilter + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' or PCustomer in (select ID from KeyCustomer where CName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%')) ";
                    }
                }
                else
                {
                    quickFilter = quickFilter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", queryParams.jobTitle__icontains.Replace("'", "''"));
                }
            }

            //2
            if (queryParams.id != 0)
            {
                quickFilter = quickFilter + " and KeyProject.ID=" + queryParams.id;
            }



            //时间筛选
            if (queryParams.newfilter != null && queryParams.newfilter != "")
            {
                if (queryParams.newfilter == "today")
                {
                    // "today" and "yestoday" use a string range covering one calendar day on the
                    // server clock, starting at 00:00:01, so a row created exactly at midnight
                    // falls outside it. The later windows count hours back from the database's
                    // getdate(): 168 is 7 days, 336 is 14 and 720 is 30.
                    quickFilter = quickFilter + " and keyproject.pcreatetime between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' ";
                }
                else if (queryParams.newfilter == "yestoday")
                {
                    quickFilter = quickFilter + " and keyproject.pcreatetime between '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:01") + "' and '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "' ";
                }
                else if (queryParams.newfilter == "week")
                {
                    quickFilter = quickFilter + " and datediff(hour,keyproject.pcreatetime,getdate())<=168 ";
                }
                else if (queryParams.newfilter == "twoWeeks")
                {
                    quickFilter = quickFilter + " and datediff(hour,keyproject.pcreatetime,getdate())<=336 ";
                }
                else if (queryParams.newfilter == "month")
                {
                    quickFilter = quickFilter + " and datediff(hour,keyproject.pcreatetime,getdate())<=720 ";
                }
                else if (queryParams.newfilter == "finalInterview")
                {
                    quickFilter = quickFilter + " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from KeyProjectPRNote where type='ClientInterview' and isnull(NoteStatus,'')='Final') ";
                }
                else if (queryParams.newfilter == "finalPassInterview")
                {
                    quickFilter = quickFilter + " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from KeyProjectPRNote where type='ClientInterview' and isnull(NoteStatus,'')='Final' and isnull(InterviewStatus,'')='pass') ";
                }
                else if (queryParams.newfilter == "offer")
                {
                    quickFilter = quickFilter + " and keyproject.pstatus='0' and keyproject.id in (select distinct PID from keyproject_ly) ";
                }
                else if (queryParams.newfilter == "fifteen")
                {
                    // "fifteen" and "thirty" select PStatus 0 projects older than 360 hours (15
                    // days) with ReCnt 0, or older than 720 hours with IV3Cnt 0. Unknown newfilter
                    // values add nothing.
                    quickFilter = quickFilter + " and datediff(hour,KeyProject.pcreatetime,getdate())>360 and isnull(KeyProject.ReCnt,0)=0 and KeyProject.pstatus=0";
                }
                else if (queryParams.newfilter == "thirty")
                {
                    quickFilter = quickFilter + " and datediff(hour,KeyProject.pcreatetime,getdate())>720 and isnull(KeyProject.IV3Cnt,0)=0 and KeyProject.pstatus=0";
                }
                else if (queryParams.newfilter != null && queryParams.newfilter == "-creationDate")
                {
                    quickFilter = quickFilter + " and keyproject.pstatus='0' ";
                }
            }

            //其他条件
            if (queryParams.others != null && queryParams.others_text != null && queryParams.others != "" && queryParams.others_text != "")
            {
                // others needs both the selector and its text. Only "tags" and the contact-name
                // selector are recognised; any other selector adds nothing.
                if (queryParams.others == "tags")
                {
                    quickFilter = quickFilter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", queryParams.others_text.Trim().Replace("'", "''"));
                }
                else if (queryParams.others == "客户联系人")
                {
                    quickFilter = quickFilter + " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%" + queryParams.others_text.Trim().Replace("'", "''") + "%')";
                }
            }

            //通知
            if (queryParams.timePoint != null && queryParams.timePoint != "")
            {
                // timePoint values are compared with fixed text, so the caller must send exactly
                // these strings. The second case requires that lastupdatedate and pcreatetime fall
                // in the same hour by datediff, giving a difference of zero.
                if (queryParams.timePoint == "新增项目超过48小时无推荐客户")
                {
                    quickFilter = quickFilter + " and datediff(hour,KeyProject.pcreatetime,getdate())>48 and isnull(KeyProject.ReCnt,0)=0 and KeyProject.pstatus=0";
                }
                else if (queryParams.timePoint == "新增项目超过48小时无操作")
                {
                    quickFilter = quickFilter + " and datediff(hour,KeyProject.pcreatetime,getdate())>48 and datediff(hour,KeyProject.pcreatetime,KeyProject.lastupdatedate)=0 and KeyProject.pstatus=0";
                }
                else if (queryParams.timePoint == "进行中项目超过一周无推荐客户")
                {
                    quickFilter = quickFilter + " and datediff(hour,KeyProject.ReTime,getdate())>=168 and KeyProject.pstatus=0";
                }
                else if (queryParams.timePoint == "进行中项目超过一周无操作")
                {
                    quickFilter = quickFilter + " and datediff(hour,KeyProject.lastupdatedate,getdate())>=168 and KeyProject.pstatus=0";
                }
                else if (queryParams.timePoint == "正在回款的项目")
                {
                    quickFilter = quickFilter + " and KeyProject.ID in (select isnull(PID,0) from KeyCusHT_Pay where isnull(PayStatus,'')='04')";
                }
                else if (queryParams.timePoint == "时间超过四周还在进行中的项目")
                {
                    quickFilter = quickFilter + " and datediff(Day,KeyProject.pcreatetime,getdate())>28 and KeyProject.pstatus=0";
                }
                else if (queryParams.timePoint == "30天内未客户面试")
                {
                    quickFilter = quickFilter + " and keyproject.id not in (select pid from keyprojectprnote where type='ClientInterview' and datediff(Day,interviewdate,getdate())<=30) and KeyProject.pstatus=0";
                }

            }

            //客户ID
            if (queryParams.customerid != 0)
            {
                // customerid adds the same kind of PCustomer test as client__id__eq but never
                // resets the string, so both can apply together.
                quickFilter = quickFilter + " and KeyProject.PCustomer=" + queryParams.customerid;

            }
            //职位 规模
            if (queryParams.scale != null && queryParams.scale != "")
            {
                // scale is matched as a substring of CScale on the project's customer in
                // KeyCustomer.
                quickFilter = quickFilter + " and KeyProject.PCustomer in (select ID from KeyCustomer where CScale like '%" + queryParams.scale.Replace("'", "''") + "%')";
            }

            //Absorb in my sector
            if (queryParams.absorbed != 0)
            {
                // absorbed chooses whether the condition text from GetUserIndustryBMList, from
                // GetUserFunctionBMList, or both restrict the project columns F1 and A0204. When a
                // required list comes back blank, the always-false "(1=2)" is added, so the query
                // returns no rows rather than all of them. Values other than 1, 2 or 3 add
                // nothing.
                if (queryParams.absorbed == 1)
                { //pit:Absorb in my industry
                    String K = GlobalView.GetUserIndustryBMList(user.UserID, "keyproject.F1");
                    if (K.Trim() != "")
                    {
                        quickFilter = quickFilter + " and (" + K + ") ";
                    }
                    else
                    {
                        quickFilter = quickFilter + " and (1=2) ";
                    }
                }
                else if (queryParams.absorbed == 2)
                { //pit:Absorb in my function
                    String K = GlobalView.GetUserFunctionBMList(user.UserID, "keyproject.A0204");
                    if (K.Trim() != "")
                    {
                        quickFilter = quickFilter + " and (" + K + ") ";
                    }
                    else
                    {
                        quickFilter = quickFilter + " and (1=2) ";
                    }
                }
                else if (queryParams.absorbed == 3)
                { //pit:Absorb in my industry and function
                    String K = GlobalView.GetUserIndustryBMList(user.UserID, "keyproject.F1");
                    String L = GlobalView.GetUserFunctionBMList(user.UserID, "keyproject.A0204");

                    if (K.Trim() != "" && L.Trim() != "")
                    {
                        quickFilter = quickFilter + " and ((" + K + ") and (" + L + ")) ";
                    }
                    else
                    {
                        quickFilter = quickFilter + " and (1=2) ";
                    }
                        
                }
            }


            //日期范围
            if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != "" && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != "")
            {
                // Both ends of a date range must be present for it to apply; a single bound is
                // ignored. The values are passed as quoted strings for SQL to convert, and BETWEEN
                // includes both ends.
                quickFilter = quickFilter + " and KeyProject.lastupdatedate between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ";
            }

            if (queryParams.startDate__gt != null && queryParams.startDate__gt != "" && queryParams.startDate__lt != null && queryParams.startDate__lt != "")
            {
                quickFilter = quickFilter + " and KeyProject.pbegin between '" + queryParams.startDate__gt.Replace("'", "''") + "' and '" + queryParams.startDate__lt.Replace("'", "''") + "' ";
            }

            //客户经理姓名
            if (queryParams.contact != null && queryParams.contact != "")
            {
                // The contact name is trimmed and matched as a substring of KeyConnect.CName,
                // exactly as the contact option under others does.
                quickFilter = quickFilter + " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%" + queryParams.contact.Trim().Replace("'", "''") + "%')";
            }

            //全局城市表
            if (queryParams.location_text != null && queryParams.location_text != "")
            {
                string cityFilter = "";
                // Each non-blank comma-separated place becomes two alternatives. One is a text
                // match on F2, the other a match of its GetGlobalCityBM code on F2BMList. All of
                // them are joined with "or" inside one parenthesis.
                foreach (String address in queryParams.location_text.Split(new char[] { ',' }))
                {
                    if (address.Trim() != "")
                    {
                        int cityBM = GlobalView.GetGlobalCityBM(address);
                        string strCityBM = cityBM.ToString().Trim();
                        if (strCityBM == "")
                        {
                            strCityBM = "999999";
                        }
                        if (cityFilter == "")
                        {
                            cityFilter = " and ( F2 like '%" + address.Trim().Replace("'", "''") + "%' or F2BMList like '%" + strCityBM + "%' or";
                        }
                        else
                        {
                            cityFilter = cityFilter + " F2 like '%" + address.Trim().Replace("'", "''") + "%' or F2BMList like '%" +  strCityBM + "%' or";
                        }
                    }
                }
                if (cityFilter != "")
                {
                    // The loop leaves a trailing "or". Removing the last two characters and
                    // closing the parenthesis gives, for example, " and ( F2 like '%A%' or
                    // F2BMList like '%3%' or F2 like '%B%' or F2BMList like '%7%' )". If every
                    // entry was blank, nothing is added.
                    cityFilter = cityFilter.Substring(0, cityFilter.Length - 2) + ")";
                    quickFilter = quickFilter + cityFilter;
                }
            }

            //Person In Charge
            if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
            {
                // PResponse__icontains takes precedence when both are given. PResponse instead
                // finds MainConsultant through A0101 of A01 rows.
                quickFilter = quickFilter + " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
            }
            else if (queryParams.PResponse != null && queryParams.PResponse != "")
            {
                quickFilter = quickFilter + " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
            }

            //keyword
            if (queryParams.keyword != null && queryParams.keyword != "")
            {
                // The keyword is trimmed, its quotes doubled, and it is passed to
                // FormatQuickFilterItemForAndOr over KeyProject.FullText. This is the same route
                // tags take and the job title takes without a candidate.
                quickFilter = quickFilter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.FullText", queryParams.keyword.Trim().Replace("'", "''"));
            }

            //pit:职位状态 
            if (queryParams.jobStatus != null)
            {
                // jobStatus has its own mapping, separate from status above. When both are given
                // their conditions are ANDed: status "Live" with jobStatus "Successful" asks for
                // PStatus '0' and '8' together and matches nothing.
                if (queryParams.jobStatus == "Live")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus in ('0','3','5')) ";
                }
                else if (queryParams.jobStatus == "Successful")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus in ('8')) ";
                }
                else if (queryParams.jobStatus == "Pending")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus in ('9')) ";
                }
                else if (queryParams.jobStatus == "Failed")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus in ('7')) ";
                }
                else if (queryParams.jobStatus == "NewPHLY")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
                else if (queryParams.jobStatus == "GetPHLY")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
                }
                else if (queryParams.jobStatus == "NoGetPHLY")
                {
                    quickFilter = quickFilter + " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
            }



            //项目ID串
            if (queryParams.projectidlist != null && queryParams.projectidlist != "")
            {
                string w = "";
                String K = queryParams.projectidlist;
                // Only entries that int.TryParse accepts are kept, so the id list holds numbers
                // only. For example, "12,abc,,34" builds w as "12,34,", which becomes "12,34" once
                // the trailing comma is dropped. If none parse, no condition is added.
                foreach (String L in K.Split(new char[] { ',' }))
                {
                    int projectID;
                    if (L.Trim() != "" && int.TryParse(L, out projectID))
                    {
                        w = w + L + ",";
                    }
                }
                if (w != "")
                {
                    w = w.Substring(0, w.Length - 1);
                    quickFilter = quickFilter + " and KeyProject.id in (" + w + ") ";
                }
            }

            //sameid
            if (queryParams.samepid != 0)
            {
                // This matches projects listed as SPID against the given MPID in KeySameProject,
                // skipping rows whose IsDel is set.
                quickFilter = quickFilter + " and (KeyProject.ID in (select SPID from KeySameProject where isnull(IsDel,0)=0 and MPID=" + queryParams.samepid + ")) ";
            }


            //客户名称
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                // The customer name is matched as a substring of the name stored on the project
                // itself, PCustomerName, not through KeyCustomer.
                quickFilter = quickFilter + " and KeyProject.PCustomerName like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'";
            }

            //selectedFolderID
            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // folder_id is a prefix match, so a folder code also matches every FolderID that
                // begins with it.
                quickFilter = quickFilter + " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
            }

            //标签
            if (queryParams.tags != null && queryParams.tags != "")
            {
                quickFilter = quickFilter + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", queryParams.tags.Trim().Replace("'", "''"));
            }


            //职能行业
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                // tt counts the non-blank entries. The first one opens the parenthesis and later
                // ones add "or", so "3,5" yields " and (KeyProject.F1='3'  or KeyProject.F1='5'
                // )". The closing parenthesis is added only if one was opened, and a whole value
                // of "0" is skipped.
                int tt = 0;
                String K = queryParams.client__industry__id__eq;
                foreach (String L in K.Split(new char[] { ',' }))
                {
                    if (L.Trim() != "")
                    {
                        tt++;
                        if (tt == 1)
                        {
                            quickFilter = quickFilter + " and (KeyProject.F1='" + L.Replace("'", "''") + "' ";
                        }
                        else
                        {
                            quickFilter = quickFilter + " or KeyProject.F1='" + L.Replace("'", "''") + "' ";
                        }
                    }
                }
                if (tt > 0)
                {
                    quickFilter += " )";
                }
            }

            //function_id
            if (!(queryParams.function_id == null || queryParams.function_id.ToString() == "" || queryParams.function_id.ToString() == "0"))
            {
                
                // This follows the same pattern as the industry list, but A0204 is matched as a
                // prefix, so a code also selects every code that starts with it.
                int tt = 0;
                String K = queryParams.function_id;
                foreach (String L in K.Split(new char[] { ',' }))
                {
                    if (L.Trim() != "")
                    {
                        tt++;
                        if (tt == 1)
                        {
                            quickFilter = quickFilter + " and (KeyProject.A0204 like '" + L.Replace("'", "''") + "%' ";
                        }
                        else
                        {
                            quickFilter = quickFilter + " or KeyProject.A0204 like '" + L.Replace("'", "''") + "%' ";
                        }
                    }
                }
                if (tt > 0)
                {
                    quickFilter += ") ";
                }
            }

            //user_id
            if (queryParams.user_id != 0)
            {
                // user_id matches projects the given user created or belongs to in any
                // KeyProjectGroup role.
                quickFilter = quickFilter + " and ((KeyProject.PCreater=" + queryParams.user_id + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id + " ))) ";
            }

            //年薪范围
            if (queryParams.annualsalaryfrom != 0)
            {
                // The salary range applies only when both bounds are non-zero. The project's own
                // range must lie inside it, with missing amounts counted as 0.
                if (queryParams.annualsalaryend != 0)
                {
                    quickFilter = quickFilter + " and (isnull(annualsalaryfrom,0)>=" + queryParams.annualsalaryfrom + " and  isnull(annualsalaryend,0)<=" + queryParams.annualsalaryend + ") ";
                }
            }

            //优先级
            if (queryParams.priority != null && queryParams.priority != "")
            {
                // Each priority is accepted with a space or with '+', the form a space takes in
                // URL-encoded query strings.
                if (queryParams.priority == "High priority" || queryParams.priority == "High+priority")
                {
                    quickFilter = quickFilter + " and isnull(POrder,0) in (4,5)";
                }
                else if (queryParams.priority == "Medium priority" || queryParams.priority == "Medium+priority")
                {
                    quickFilter = quickFilter + " and isnull(POrder,0) in (3)";
                }
                else if (queryParams.priority == "Low priority" || queryParams.priority == "Low+priority")
                {
                    quickFilter = quickFilter + " and isnull(POrder,0) in (2,1)";
                }
            }

            //porder
            if (queryParams.porder != 0)
            {
                // porder is an exact match and is ANDed with the priority band above when both are
                // given.
                quickFilter = quickFilter + " and isnull(POrder,0)=" + queryParams.porder;
            }

            //bd_id
            if (queryParams.bd_id != 0)
            {
                quickFilter = quickFilter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id + " and Type='BD')) ";
            }

            //main_consultant_id
            if (queryParams.main_consultant_id != 0)
            {
                // The role filters form one chain: only the first non-zero value among
                // main_consultant_id, pcreater_id, consultant_id, researcher_id, account_manager
                // and case_from is applied, and the rest are ignored. With the MC-record flag at
                // "1", a project also matches if the id appears as OldMC in KeyProjectMCRecord.
                if (GlobalView.GetMCRecordFlagParam() == "1")
                {
                    quickFilter = quickFilter + " and ((KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type in ('Main Consultant','主要顾问'))) or KeyProject.ID in (select PID from KeyProjectMCRecord where OldMC=" + queryParams.main_consultant_id + ")) ";
                }
                else
                {
                    quickFilter = quickFilter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type in ('Main Consultant','主要顾问'))) ";
                }
            }
            else
            {

                //pcreater_id
                if (queryParams.pcreater_id != 0)
                {
                    quickFilter = quickFilter + " and (KeyProject.PCreater=" + queryParams.pcreater_id + ") ";
                }
                else
                {

                    //consultant_id
                    if (queryParams.consultant_id != 0)
                    {
                        quickFilter = quickFilter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id + " and Type='Consultant')) ";
                    }
                    else
                    {

                        //researcher_id
                        if (queryParams.researcher_id != 0)
                        {
                            quickFilter = quickFilter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id + " and Type='Researcher')) ";
                        }
                        else
                        {

                            //account_manager
                            if (queryParams.account_manager != 0)
                            {
                                quickFilter = quickFilter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.account_manager + " and Type='客户经理')) ";
                            }
                            else
                            {
                                //case_from
                                if (queryParams.case_from != 0)
                                {
                                    quickFilter = quickFilter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.case_from + " and Type='Case from')) ";
                                }
                            }
                        }
                    }
                }

            }


            //team_id
            if (!(queryParams.team_id == null || queryParams.team_id.ToString() == "" || queryParams.team_id.ToString() == "0"))
            {
                // team_id is matched as a Dept_Code prefix. With the project-filter flag at "1",
                // any group member in that department tree qualifies. Otherwise team_type picks
                // which KeyProjectGroup role someone there must hold, or requires the PCreater to
                // be there.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%'))  )";
                }
                else
                {
                    if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "pcreater_id"))
                    {
                        quickFilter = quickFilter + " and ( PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                    }
                    else if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "bd_id"))
                    {
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='BD' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                    }
                    else if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "main_consultant_id"))
                    {
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('主要顾问','Main Consultant') and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                    }
                    else if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "consultant_id"))
                    {
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Consultant' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                    }
                    else if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "researcher_id"))
                    {
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Researcher' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                    }
                    else if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "account_manager"))
                    {
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='客户经理' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                    }
                    else if (queryParams.team_type != null && queryParams.team_type != "" && (queryParams.team_type == "case_from"))
                    {
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Case from' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                    }
                    else
                    {
                        // With no recognised team_type, a project qualifies if any group member or
                        // its creator belongs to a department under the prefix.
                        quickFilter = quickFilter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                    }
                                        
                }
            }


            if (quickFilter.Trim() != "")
            {
                // Every appended condition begins with " and", so dropping the first four
                // characters turns " and KeyProject.ID=5" into " KeyProject.ID=5". Only the
                // fall-through path reaches this point; the coded branches returned earlier
                // without a leading " and".
                quickFilter = quickFilter.Substring(4, quickFilter.Length - 4);
            }
            else
            {
                // When no condition was added, "1=1" is returned so the caller's WHERE still holds
                // a valid, always-true expression.
                return "1=1";
            }

            return quickFilter;
        }
        #endregion
    }
}
