/*
 * Builds the SQL condition text that filters KeyProject rows for a job-order list from the fields
 * of a JoborderQueryMoreField. Certain byfilter codes, and the dashboard flag, each return a
 * finished condition at once, pairing a PStatus set with a visibility clause tied to the current
 * user. Otherwise the method appends one " and ..." fragment per filled-in field to a single
 * string and strips the leading " and" at the end. Several branches depend on switches read from
 * GlobalView, and the visibility clauses call TWebUser.GetTableFilter to limit the A01 rows
 * involved. Field values are written into the text as literals, with single quotes doubled in
 * string values.
 */
using System;

using SelsaRio.Logic;
using SelsaRio.Entity;

using SelsaRio.Entity.Query;


using System.Data;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic: BaseLogic
    {
        /// <summary>
        /// Returns one of three shapes: a complete quick-filter condition returned early (it never
        /// starts with " and", so it skips the final strip); the AND-joined field filters with the
        /// leading " and" removed; or "1=1" when nothing was added, so the caller always gets a
        /// usable condition.
        /// </summary>
        private string GetQuickFilterOpenMoreField(JoborderQueryMoreField queryParams)
        {
            // Starts empty, and every fragment appended below begins with " and ". The final
            // Substring(4) relies on that to drop exactly the first connector.
            string sql = "";

            //Open职位
            if (queryParams.byfilter == -8888 || (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
            {
                // With this switch set to "1", visibility is limited to projects where the user is
                // in KeyProjectGroup or is PCreater. This path has no -99 exception and ignores
                // shared projects.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    sql = " KeyProject.PStatus in ('0') ";
                    // Any non-null istop value, not only a true one, restricts the list to rows
                    // whose IsTop is 1.
                    if (queryParams.istop != null)
                    {
                        sql += " and isnull(KeyProject.IsTop,0)=1 ";
                    }
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return sql;
                }

                sql = " KeyProject.PStatus in ('0') ";
                if (queryParams.istop != null)
                {
                    sql += " and isnull(KeyProject.IsTop,0)=1 ";
                }
                // Wider visibility: projects of the user or of any A01 person passing
                // TWebUser.GetTableFilter (as group member or creator), plus any project with
                // Share = 1. When UserID is -99, no clause is added and every PStatus '0' row
                // qualifies.
                if (user.UserID != -99)
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                           ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                           + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                           " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                }
                return sql;
            }

            // Complement of the open-project view: PStatus '0' projects that are not in the
            // visibility set used by the -8888 branch.
            if (queryParams.byfilter == -8880)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    sql = " KeyProject.PStatus in ('0')";
                    // Same ownership test as the switched -8888 branch, but negated through "not
                    // in", so only open projects the user neither belongs to nor created remain.
                    sql += " and keyproject.id not in ( select id from keyproject where ( (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  ))) ";
                    return sql;
                }

                sql = " KeyProject.PStatus in ('0')";
                if (user.UserID != -99)
                {
                    sql += " and KeyProject.ID not in (select ID from KeyProject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                           ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                           + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                           " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )) ";
                }
                else
                {
                    // For UserID -99 the condition 1=2 is never true, so this code returns no rows
                    // for that user.
                    sql += " and (1=2)";
                }
                return sql;
            }

            // Codes -8887, -8886 and -8885 repeat the -8888 structure with PStatus sets
            // ('8','5','3'), ('9') and ('7'). The switched path returns before the -99 check, so
            // the narrow clause applies even to UserID -99.
            if (queryParams.byfilter == -8887)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    sql = " KeyProject.PStatus in ('8','5','3')";
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return sql;
                }

                sql = " KeyProject.PStatus in ('8','5','3')";
                if (user.UserID != -99)
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                           ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                           + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                           " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return sql;
            }

            if (queryParams.byfilter == -8886)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    sql = " KeyProject.PStatus in ('9')";
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return sql;
                }

                sql = " KeyProject.PStatus in ('9')";
                if (user.UserID != -99)
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                           ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                           + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                           " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return sql;
            }

            if (queryParams.byfilter == -8885)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    sql = " KeyProject.PStatus in ('7')";
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return sql;
                }

                sql = " KeyProject.PStatus in ('7')";
                if (user.UserID != -99)
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                           ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                           + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                           " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return sql;
            }

            // Projects the current user follows. The stored list is prefixed with ';' so a first
            // entry also has a leading separator. For example, "42;57;" becomes ";42;57;" and
            // matches "%;57;%" for user 57. An id only matches when a ';' follows it in the stored
            // list.
            if (queryParams.byfilter == -8884)
            {
                return " (';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%'";
            }

            // All statuses except '-1', '93', '95' and '97', with the same visibility clause. This
            // code has no GlobalView switch branch.
            if (queryParams.byfilter == -8889)
            {
                sql = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";
                if (user.UserID != -99)
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                           ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                           + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                           " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }
                return sql;
            }

            // Codes -7881, -7882 and -7883 select rows with a nonzero HLYPID by status ('93',
            // neither '93' nor '97', and '97') and apply no user visibility clause.
            if (queryParams.byfilter == -7881)
            {
                sql = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";
                return sql;
            }

            if (queryParams.byfilter == -7882)
            {
                sql = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";
                return sql;
            }

            if (queryParams.byfilter == -7883)
            {
                sql = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";
                return sql;
            }

            // Default path. sql is still empty here, so this clause becomes the leading " and"
            // fragment, and it is skipped for UserID -99.
            if (user.UserID != -99)
            {
                sql += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID +
                       ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and "
                       + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID +
                       " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
            }

            //客户
            if (queryParams.client__id__eq != 0)
            {
                // A client id of 0 means no client filter.
                sql += " and (PCustomer=" + queryParams.client__id__eq + ") ";
                if (GlobalView.GetCustomerProPageRightFlagParam() == "1")
                {
                    // With the customer-page switch on, everything gathered so far, including the
                    // visibility clause, is discarded. Only the client condition remains, and
                    // later filters append to it.
                    sql = "";
                    sql += " and (PCustomer=" + queryParams.client__id__eq + ") ";
                }
            }

            if (queryParams.status != null && queryParams.status != "")
            {
                // Maps status names to PStatus sets. "1" instead selects followed projects using
                // the same AttentionedList test as code -8884. An unrecognised value adds nothing.
                if (queryParams.status == "Live")
                    sql += " and KeyProject.PStatus in ('0')";
                else if (queryParams.status == "Successful")
                    sql += " and KeyProject.PStatus in ('8','5','3')";
                else if (queryParams.status == "Failed")
                    sql += " and KeyProject.PStatus in ('7')";
                else if (queryParams.status == "Pending")
                    sql += " and KeyProject.PStatus in ('9')";
                else if (queryParams.status == "Cancelled")
                    sql += " and KeyProject.PStatus in ('6')";
                else if (queryParams.status == "1")
                    sql += " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%') ";
            }


            //岗位类型
            if (queryParams.jobsType != null && queryParams.jobsType != "")
            {
                // "1" keeps projects that have a KeyProjectResume row whose RID equals the current
                // user id. Any other non-empty value keeps the projects without one.
                if (queryParams.jobsType == "1")
                    sql += " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
                else
                    sql += " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
            }

            //岗位标题
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                // When a candidate id is present, the title is a plain substring match on PName.
                // If the CV-search switch is not "1", a customer whose CName contains the text
                // also matches.
                if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")//岗位搜索候选人PDF解析带岗位名称
                {
                    if (GlobalView.GetCVAddToProSearchFlagParam() == "1")
                    {
                        // Doubling single quotes keeps the value inside the SQL string literal.
                        // The same escaping is used for every string field below.
                        sql += " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' ) ";
                    }
                    else
                    {
                        sql += " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' " +
                                  " or PCustomer in (select ID from KeyCustomer where CName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%')" +
                                        ") ";
                    }
                }
                else
                {
                    // Without a candidate, the escaped title goes to
                    // TZPShareData.FormatQuickFilterItemForAndOr, which builds the condition on
                    // KeyProject.PName; " and " is added here before it.
                    sql += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", queryParams.jobTitle__icontains.Replace("'", "''"));
                }
            }

            //最近更新时间
            if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != ""
                && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != "")
            {
                // The filter applies only when both bounds are given. SQL BETWEEN includes both
                // ends, and the strings are compared as written, with no date parsing here.
                sql += " and KeyProject.lastupdatedate between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ";
            }


            //客户联系人
            if (queryParams.contact != null && queryParams.contact != "")
            {
                // The contact text is trimmed and matched against KeyConnect.CName. Matching rows
                // are linked through PCManagerID.
                sql += " and KeyProject.PCManagerID in (select ID from KeyConnect where " +
                        "CName like '%" + queryParams.contact.Trim().Replace("'", "''") + "%')";
            }

            //岗位地点
            if (queryParams.location_text != null && queryParams.location_text != "")
            {
                // Builds an OR group over the comma-separated locations, skipping blank entries.
                // For example, "Paris, ,Lyon" gives " and ( F2 like '%Paris%' or F2 like '%Lyon%'
                // or".
                string whereStr1 = "";
                foreach (string l1 in queryParams.location_text.Split(','))
                {
                    if (l1.Trim() != "")
                    {
                        if (whereStr1 == "")
                            whereStr1 = " and ( F2 like '%" + l1.Trim().Replace("'", "''") + "%' or";
                        else
                            whereStr1 += " F2 like '%" + l1.Trim().Replace("'", "''") + "%' or";
                    }
                }
                if (whereStr1 != "")
                {
                    // Cuts the trailing "or" (two characters) and closes the group. The result is
                    // "... F2 like '%Lyon%' )". If every entry was blank, nothing is added.
                    whereStr1 = whereStr1.Substring(0, whereStr1.Length - 2) + ")";
                    sql += whereStr1;
                }
            }

            //我方职位编号 moref1
            if (queryParams.moref1 != null && queryParams.moref1 != "")
            {
                // The moref1 to moref8 filters are independent substring matches on the project
                // column of the same name, and each is added only when its value is non-empty.
                sql += " and (moref1 like '%" + queryParams.moref1.Replace("'", "''") + "%') ";
            }

            //客户职位编号moref2
            if (queryParams.moref2 != null && queryParams.moref2 != "")
            {
                sql += " and (moref2 like '%" + queryParams.moref2.Replace("'", "''") + "%') ";
            }

            //来源渠道moref3
            if (queryParams.moref3 != null && queryParams.moref3 != "")
            {
                sql += " and (moref3 like '%" + queryParams.moref3.Replace("'", "''") + "%') ";
            }

            //Challenge or Concern moref4
            if (queryParams.moref4 != null && queryParams.moref4 != "")
            {
                sql += " and (moref4 like '%" + queryParams.moref4.Replace("'", "''") + "%') ";
            }

            //Search tips moref5
            if (queryParams.moref5 != null && queryParams.moref5 != "")
            {
                sql += " and (moref5 like '%" + queryParams.moref5.Replace("'", "''") + "%') ";
            }

            //Client Justification moref6
            if (queryParams.moref6 != null && queryParams.moref6 != "")
            {
                sql += " and (moref6 like '%" + queryParams.moref6.Replace("'", "''") + "%') ";
            }

            //History moref7
            if (queryParams.moref7 != null && queryParams.moref7 != "")
            {
                sql += " and (moref7 like '%" + queryParams.moref7.Replace("'", "''") + "%') ";
            }

            //moref8 MissionStatus
            if (queryParams.moref8 != null && queryParams.moref8 != "")
            {
                sql += " and (moref8 like '%" + queryParams.moref8.Replace("'", "''") + "%') ";
            }

            //公司 History
            if (queryParams.clientmoref7 != null && queryParams.clientmoref7 != "")
            {
                // Unlike the moref fields, these customer-level filters need an exact match on
                // KeyCustomer.moref7, moref2 or cscale.
                sql += " and (keyproject.pcustomer in (select id from keycustomer where moref7='" + queryParams.clientmoref7.Replace("'", "''") + "'))";
            }

            //Level
            if (queryParams.clientmoref2 != null && queryParams.clientmoref2 != "")
            {
                sql += " and (keyproject.pcustomer in (select id from keycustomer where moref2='" + queryParams.clientmoref2.Replace("'", "''") + "'))";
            }

            //公司 规模
            if (queryParams.clientcscale != null && queryParams.clientcscale != "")
            {
                sql += " and (keyproject.pcustomer in (select id from keycustomer where cscale='" + queryParams.clientcscale.Replace("'", "''") + "'))";
            }

            //Biz Owner
            if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
            {
                // PResponse__icontains takes precedence. PResponse is used only when it is empty,
                // matching MainConsultant against A01.A0101 by substring.
                sql += " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
            }else if(queryParams.PResponse != null && queryParams.PResponse != "")
            {
                sql += " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
            }

            //岗位状态
            if (queryParams.jobStatus != null)
            {
                // Uses different PStatus sets from the status filter above; here "Live" covers
                // '0', '3' and '5'. Only null is excluded, so an empty or unknown value adds
                // nothing.
                if (queryParams.jobStatus == "Live")
                    sql += " and (KeyProject.PStatus in ('0','3','5')) ";
                else if (queryParams.jobStatus == "Successful")
                    sql += " and (KeyProject.PStatus in ('8')) ";
                else if (queryParams.jobStatus == "Pending")
                    sql += " and (KeyProject.PStatus in ('9')) ";
                else if (queryParams.jobStatus == "Failed")
                    sql += " and (KeyProject.PStatus in ('7')) ";
                else if (queryParams.jobStatus == "NewPHLY")
                    sql += " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                else if (queryParams.jobStatus == "GetPHLY")
                    sql += " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
                else if (queryParams.jobStatus == "NoGetPHLY")
                    sql += " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";


            }

            //projectidlist
            if (queryParams.projectidlist != null && queryParams.projectidlist != "")
            {
                string sidlist = "";
                string tempidlist = queryParams.projectidlist;
                // Entries that are blank or not valid longs are dropped, so "3, x,7" becomes "3,7"
                // and adds "KeyProject.id in (3,7)". If no entry parses, no filter is added.
                foreach (string id in tempidlist.Split(','))
                {
                    long numericId;
                    if (id.Trim() != "" && long.TryParse(id.Trim(), out numericId))
                        sidlist += numericId + ",";
                }
                if (sidlist != "")
                {
                    // Removes the trailing comma left by the loop.
                    sidlist = sidlist.Substring(0, sidlist.Length - 1);
                    sql += " and KeyProject.id in (" + sidlist + ") ";
                }
            }
            

            //相似岗位_主岗位
            if (queryParams.samepid != 0)
            {
                // Projects listed as SPID for this MPID in KeySameProject, ignoring rows whose
                // IsDel is set to a nonzero value.
                sql += " and (KeyProject.ID in (select SPID from KeySameProject where isnull(IsDel,0)=0 and MPID=" + queryParams.samepid + ")) ";
            }

            //客户名称
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                // Matches the text against either the trimmed cname or the trimmed callname of the
                // customer.
                sql += " and (PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%' or ltrim(rtrim(callname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'))";
            }

            //职位文件夹
            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // Prefix match on FolderID, so a folder id also matches every FolderID that begins
                // with it.
                sql += " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
            }


            if (queryParams.tags != null && queryParams.tags != "")
            {
                // Commas in the tag list become " 并 " before the text goes to
                // TZPShareData.FormatQuickFilterItem. No " and " is added here, so the returned
                // fragment is appended as-is.
                var w1 = queryParams.tags.Replace(",", " 并 ");
                sql += TZPShareData.FormatQuickFilterItem("Tags", w1);
            }

            //行业
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                var s1 = 0;
                // Each non-blank entry adds one F1 equality to an OR group, and s1 counts them so
                // the first opens the parenthesis. Entries are checked with Trim but inserted as
                // split, so spaces around an id stay in the literal.
                foreach (string id in queryParams.client__industry__id__eq.Split(','))
                {
                    if (id.Trim() != "")
                    {
                        s1 += 1;
                        if (s1 == 1)
                            sql += " and (KeyProject.F1='" + id.Replace("'", "''") + "' ";
                        else
                            sql += " or KeyProject.F1='" + id.Replace("'", "''") + "' ";
                    }
                }
                // The group is closed only if it was opened, which keeps the parentheses balanced
                // when every entry was blank.
                if (s1 > 0)
                {
                    sql += " )";
                }
            }

            //细分行业
            if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0") 
            {
                // Same grouping as the industry filter, but each id is a prefix match on A0204, so
                // "12" also matches "1203".
                var s1 = 0;
                foreach (string id in queryParams.function_id.ToString().Split(','))
                {
                    if (id.Trim() != "")
                    {
                        s1 += 1;
                        if (s1 == 1)
                        {
                            sql += " and (KeyProject.A0204 like '" + id.Replace("'", "''") + "%' ";
                        }
                        else
                        {
                            sql += " or KeyProject.A0204 like '" + id.Replace("'", "''") + "%' ";
                        }
                    }
                }
                if (s1 > 0)
                {
                    sql += ") ";
                }
            }

            //创建者
            if (queryParams.user_id != 0)
            {
                // Keeps projects this user created or belongs to through KeyProjectGroup.
                sql += " and ((KeyProject.PCreater=" + queryParams.user_id + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id + " ))) " ;
            }

            //月薪范围
            if (queryParams.annualsalaryfrom != 0)
            {
                // Applied only when both bounds are nonzero. Stored values are scaled by 10000/12
                // before being compared with the parameters; for example, a stored 36 becomes
                // 30000.
                if (queryParams.annualsalaryend != 0)
                {
                    sql += " and (isnull(annualsalaryfrom,0)*10000/12>=" + queryParams.annualsalaryfrom +
                          " and  isnull(annualsalaryend,0)*10000/12<=" + queryParams.annualsalaryend +
                          ") ";
                }
            }

            if (queryParams.porder != 0)
            {
                sql += " and isnull(POrder,0)=" + queryParams.porder;
            }

            if (queryParams.bd_id != 0)
            {
                sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id + " and Type='BD')) ";//BD
            }

            // Only the first nonzero id in this chain applies, in the order main consultant,
            // creator, consultant, researcher, account manager, case from. The bd_id filter above
            // is independent of it.
            if (queryParams.main_consultant_id != 0)
            {
                sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type in ('Main Consultant','主要顾问'))) ";//主要顾问
            }else if (queryParams.pcreater_id != 0)
            {
                sql += " and (KeyProject.PCreater=" + queryParams.pcreater_id + ") ";//创建者
            }
            else if (queryParams.consultant_id != 0)
            {
                sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id + " and Type='Consultant')) ";//顾问
            }
            else if (queryParams.researcher_id != 0)
            {
                sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id + " and Type='Researcher')) ";//研究员
            }
            else if (queryParams.account_manager != 0)
            {
                sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.account_manager + " and Type='客户经理')) ";//客户经理
            }
            else if (queryParams.case_from != 0)
            {
                sql += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.case_from + " and Type='Case from')) ";//Case from
            }


            // Every team filter matches Dept_Code by prefix, so people in any department code
            // starting with teamId are included.
            if (queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
            {
                string teamId = queryParams.team_id.ToString().Replace("'", "''");
                // When the project-filter switch is "1", team_type is ignored and any group member
                // in the team qualifies.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%'))  )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type=="pcreater_id")
                {
                    sql += " and ( PCreater in (select A0188 from A01 where Dept_Code like '" + teamId + "%') )";//创建者
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "bd_id")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='BD' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) )";//BD
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "main_consultant_id")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('主要顾问','Main Consultant') and A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) )";//主要顾问
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "consultant_id")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Consultant' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) )";//顾问
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "researcher_id")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Researcher' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) )";//研究员
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "account_manager")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='客户经理' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) )";//客户经理
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "case_from")
                {
                    sql += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Case from' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) )";//Case from
                }
                else
                {
                    // With no recognised team_type, a project qualifies through any team member in
                    // its group or a team member as its creator.
                    sql += " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + teamId + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + teamId + "%') )";
                }
                
            }

            // Removes the first four characters, " and". For example, " and (PCustomer=5) "
            // becomes " (PCustomer=5) ". If nothing was appended, "1=1" is returned so the
            // condition still matches all rows.
            if (sql.Trim() != "")
                sql = sql.Substring(4, sql.Length - 4);
            else
                return "1=1";                

            return sql;
        }
    }


}
