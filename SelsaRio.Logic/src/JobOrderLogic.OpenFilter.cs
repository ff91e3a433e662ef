/*
 * Builds the SQL condition text that limits KeyProject rows for a project list, based on
 * queryParams.byfilter, the other request fields and the current user. Each fixed byfilter code,
 * and the dashboard flag, returns a finished condition at once. Most of these pair a PStatus set
 * with a visibility clause whose shape depends on GlobalView.GetMyProjectAreaFlagParam(). One code
 * runs its own query to pick project IDs. Every other byfilter value falls to a chain that appends
 * one " and …" fragment per filled request field, then removes the leading " and" or returns "1=1"
 * when nothing was added.
 */
using System;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using System.Data;
using SelsaRio.Core;
using Newtonsoft.Json;
using System.Globalization;
namespace SelsaRio.Logic
{
    public  partial  class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Returns a bare boolean SQL expression with no leading "where" or "and", so the caller
        /// can join it to other conditions. The branches are tried in order and each returns, so
        /// only one of them shapes the result.
        /// </summary>
        private string GetQuickFilterOpen(JoborderQueryMoreField queryParams)
        {
            // Starts empty; the fall-through branch relies on this, since its first appended
            // fragment then begins with " and" and is trimmed at the end.
            string queryItem = "";

            // The dashboard branch is taken when byfilter is -8888 or when fromDashboard is the
            // exact string "true", whatever byfilter holds.
            if (queryParams.byfilter == -8888 || (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
            {
                // With the area flag set to "1", visibility is narrowed to projects where the user
                // is in KeyProjectGroup (A0188) or is PCreater. Otherwise the wider clause below
                // applies.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    queryItem = " KeyProject.PStatus in ('0') ";
                    // The IsTop condition is added whenever istop is non-null; its value is never
                    // read.
                    if (queryParams.istop != null) queryItem += " and isnull(KeyProject.IsTop,0)=1 ";
                    queryItem += " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")  or PCreater=" + this.user.UserID + "  )";
                    return queryItem;
                }
                else
                {
                    queryItem = " KeyProject.PStatus in ('0') ";
                    if (queryParams.istop != null) queryItem += " and isnull(KeyProject.IsTop,0)=1 ";
                    // User -99 gets no visibility clause here, so every project with PStatus '0'
                    // is returned for that user.
                    if (user.UserID != -99)
                    {
                        // The visibility clause ORs five cases: the user is a group member; a
                        // member is an A01 row (other than -99) admitted by
                        // TWebUser.GetTableFilter for this user; the user created the project;
                        // such an A01 row created it; or Share is 1. The same clause appears in
                        // several branches below, so a change to it must be copied to each.
                        queryItem +=
                        " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                        + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                        " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                    }
                    return queryItem;
                }

            }
            else if (queryParams.byfilter == -8880)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    queryItem = " KeyProject.PStatus in ('0')";
                    // Inverse of the narrow clause: open projects where the user is neither a
                    // group member nor the creator.
                    queryItem += " and keyproject.id not in ( select id from keyproject where ( (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")  or PCreater=" + this.user.UserID + "  ))) ";
                    return queryItem;
                }
                else
                {
                    queryItem = " KeyProject.PStatus in ('0')";
                    // Unlike the other branches, user -99 gets "1=2" here, so this filter returns
                    // no rows for that user instead of all rows.
                    if (user.UserID != -99)
                    {
                        // Wraps the full five-way visibility clause in "not in", leaving the open
                        // projects this user could not otherwise see.
                        queryItem +=
                        " and KeyProject.ID not in (select ID from KeyProject where (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                        + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                        " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1 )) ";
                    }
                    else
                    {
                        queryItem += " and (1=2)";
                    }
                    return queryItem;
                }
            }
            else if (queryParams.byfilter == -8887)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    // Same pattern as the dashboard branch but over the PStatus set '8','5','3'.
                    // That is the set the status filter below maps to "Successful". IsTop is not
                    // considered in this branch.
                    queryItem = " KeyProject.PStatus in ('8','5','3')";
                    queryItem += " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")  or PCreater=" + this.user.UserID + "  )";
                    return queryItem;
                }
                else
                {
                    queryItem = " KeyProject.PStatus in ('8','5','3')";
                    if (user.UserID != -99)
                    {
                        queryItem +=
                        " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                        + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                        " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                    }
                    return queryItem;
                }
            }
            else if (queryParams.byfilter == -8886)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    // Same pattern for PStatus '9', the code that status "Pending" maps to below.
                    queryItem = " KeyProject.PStatus in ('9')";
                    queryItem += " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")  or PCreater=" + this.user.UserID + "  )";
                    return queryItem;
                }
                else
                {
                    queryItem = " KeyProject.PStatus in ('9')";
                    if (user.UserID != -99)
                    {
                        queryItem +=
                        " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                        + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                        " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                    }
                    return queryItem;
                }
            }
            else if (queryParams.byfilter == -8885)
            {
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    // Same pattern for PStatus '7', the code that status "Failed" maps to below.
                    queryItem = " KeyProject.PStatus in ('7')";
                    queryItem += " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")  or PCreater=" + this.user.UserID + "  )";
                    return queryItem;
                }
                else
                {
                    queryItem = " KeyProject.PStatus in ('7')";
                    if (user.UserID != -99)
                    {
                        queryItem +=
                        " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                        + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                        " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                    }
                    return queryItem;
                }
            }
            else if (queryParams.byfilter == -8884)
            {
                // A ';' is put in front of AttentionedList so the user ID can be matched between
                // two semicolons. For example, a stored list "5;12;" becomes ";5;12;", which
                // matches '%;12;%' for user 12 but not '%;2;%' for user 2. A null list becomes ";"
                // and matches nobody.
                return " (';' + isnull(KeyProject.AttentionedList,'')) like '%;" + this.user.UserID + ";%'";
            }
            else if (queryParams.byfilter == -8889)
            {
                // This branch excludes four PStatus codes instead of listing the ones to keep. Its
                // visibility clause is the wide one for every user except -99 and does not consult
                // the area flag.
                queryItem = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";
                if (user.UserID != -99)
                    queryItem +=
                    " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                    + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                    " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                return queryItem;
            }
            else if (queryParams.byfilter == -7881)//新分配 PHLY
            {
                // The next three codes ignore the user entirely. They only require a non-zero
                // HLYPID, with null counted as 0, plus a PStatus test.
                queryItem = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";
                return queryItem;
            }
            else if (queryParams.byfilter == -7882)//已领取 PHLY
            {

                queryItem = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";
                return queryItem;
            }
            else if (queryParams.byfilter == -7883)//超时未领取 PHLY
            {
                queryItem = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";
                return queryItem;
            }
            else if (queryParams.byfilter == -7884)//待分析
            {
                // This is the only branch that queries the database itself. It uses a TDataAccess
                // created here and not shared with the caller.
                LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
                string sql = "";
                string nl = "";
                string nl_pid = "";
                // Takes at most 200 open projects with a non-empty F1, with the highest
                // annualSalaryFrom first (null counted as 0).
                sql = "select top 200 ID,F1,isnull(annualSalaryFrom,0) annualSalaryFrom from keyproject where f1 is not null and f1<>'' and pstatus='0' order by annualSalaryFrom desc";
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // Keeps the ID of the first row for each F1 value met in that order, so each F1
                // value contributes only its best-paid open project. For example, rows (10,"IT"),
                // (11,"HR"), (12,"IT") leave nl as "IT,HR," and nl_pid as "10,11".
                foreach (DataRowView drv in dv)
                {
                    // The seen test searches nl for the value followed by a comma. nl therefore
                    // grows as a comma-terminated list.
                    if (nl.IndexOf(drv["F1"].ToString() + ",") < 0)
                    {
                        nl = nl + drv["F1"].ToString() + ",";
                        // A comma is added only before the second and later IDs, so nl_pid never
                        // needs trimming.
                        if (nl_pid == "")
                        {
                            nl_pid += drv["ID"].ToString();
                        }
                        else
                        {
                            nl_pid = nl_pid + "," + drv["ID"].ToString();
                        }
                    }
                }
                // With no qualifying rows, "in (0)" keeps the SQL valid and matches only a project
                // whose ID is 0.
                if (nl_pid.Trim() == "")
                {
                    queryItem = " (KeyProject.PStatus='0') and KeyProject.ID in (0)";
                }
                else
                {
                    queryItem = " (KeyProject.PStatus='0') and KeyProject.ID in (" + nl_pid + ")";
                }
                return queryItem;
            }
            else
            {
                // queryItem is empty here, so this clause, when added, opens the string with " and
                // (". Every later fragment also begins with " and". Step 595 depends on that
                // prefix, so any new fragment must follow it.
                if (user.UserID != -99)
                    queryItem +=
                    " and (ID in (select PID from KeyProjectGroup where A0188=" + this.user.UserID + ")"
                    + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) or PCreater=" + this.user.UserID +
                    " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") or isnull(KeyProject.Share,0)=1)";

                // The customer filter runs only for a non-zero client__id__eq.
                if (queryParams.client__id__eq != 0)
                {
                    queryItem += " and (PCustomer=" + queryParams.client__id__eq + ") ";
                    // When the customer-page flag is "1", the visibility clause built just above
                    // is discarded. Only the customer condition remains, and later fragments are
                    // appended to it.
                    if (GlobalView.GetCustomerProPageRightFlagParam() == "1")
                    {
                        queryItem = "";
                        queryItem += " and (PCustomer=" + queryParams.client__id__eq + ") ";
                    }
                }

                // Maps the status name to a PStatus set. "1" selects the projects the user
                // follows, using the same semicolon match as the -8884 code. Any other value adds
                // nothing.
                if (queryParams.status != null && queryParams.status != "")
                {
                    if (queryParams.status == "Live")
                    {
                        queryItem += " and KeyProject.PStatus in ('0')";
                    }
                    else if (queryParams.status == "Successful")
                    {
                        queryItem += " and KeyProject.PStatus in ('8','5','3')";
                    }
                    else if (queryParams.status == "Failed")
                    {
                        queryItem += " and KeyProject.PStatus in ('7')";
                    }
                    else if (queryParams.status == "Pending")
                    {
                        queryItem += " and KeyProject.PStatus in ('9')";
                    }
                    else if (queryParams.status == "Cancelled")
                    {
                        queryItem += " and KeyProject.PStatus in ('6')";
                    }
                    else if (queryParams.status == "1")
                    {
                        queryItem += " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%') ";
                    }
                }

                // "1" keeps projects with a KeyProjectResume row whose RID is the current user's
                // ID. Any other non-empty value keeps projects without one.
                if (queryParams.jobsType != null && queryParams.jobsType != "")
                {
                    if (queryParams.jobsType == "1")
                    {
                        queryItem += " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
                    }
                    else
                    {
                        queryItem += " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
                    }
                }

                if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
                {
                    // A non-empty candidate_id marks the search as coming from a candidate's page.
                    // Its title text is then matched against PName and, unless the flag below is
                    // "1", also against the customer's CName.
                    if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")//如果查询是来自候选人简历-添加到项目也要查询客户和项目名称两个字段
                    {
                        if (GlobalView.GetCVAddToProSearchFlagParam() == "1")//简历-添加到项目只查询项目名称
                        {
                            queryItem += " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' ) ";
                        }
                        else
                        {
                            queryItem += " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' or PCustomer in (select ID from KeyCustomer where CName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%')) ";
                        }
                    }
                    else
                        queryItem += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", queryParams.jobTitle__icontains.Replace("'", "''"));
                }
                //按最紧密联系时间 过滤
                if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != ""
                    && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != ""
                    )
                {
                    // Both dates must be given; if either is empty, no date range is applied. The
                    // values are put in as quoted text and left for SQL Server to convert.
                    queryItem += " and KeyProject.lastupdatedate between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ";
                }

                //查询方式：联系人
                if (queryParams.contact != null && queryParams.contact != "")
                {
                    // Matches PCManagerID against KeyConnect contacts whose CName contains the
                    // trimmed text.
                    queryItem += " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%" + queryParams.contact.Trim().Replace("'", "''") + "%')";
                }


                // Builds one OR group over F2 from a comma list, skipping blank items. For
                // example, "Beijing, ,Shanghai" yields " and ( F2 like '%Beijing%' or F2 like
                // '%Shanghai%' or". Step 296 then cuts the final "or" and closes the group.
                if (queryParams.location_text != null && queryParams.location_text != "")
                {
                    string locationFilter = "";
                    foreach (string loc in queryParams.location_text.Split(','))
                    {
                        if (loc.Trim() != "")
                        {
                            if (locationFilter == "")
                                locationFilter += " and ( F2 like '%" + loc.Trim().Replace("'", "''") + "%' or";
                            else
                                locationFilter += " F2 like '%" + loc.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                    // If every item was blank, locationFilter stays empty and no condition is
                    // added, which avoids an empty "( )".
                    if (locationFilter != "")
                    {
                        locationFilter = locationFilter.Substring(0, locationFilter.Length - 2) + ")";
                        queryItem += locationFilter;
                    }
                }

                if (queryParams.clientmoref2 != null && queryParams.clientmoref2 != "")
                {
                    queryItem += " and (keyproject.pcustomer in (select id from keycustomer where moref2 like '%" + queryParams.clientmoref2.Replace("'", "''") + "%')) ";
                }
                if (queryParams.clientcscale != null && queryParams.clientcscale != "")
                {
                    queryItem += " and (keyproject.pcustomer in (select id from keycustomer where cscale like '%" + queryParams.clientcscale.Replace("'", "''") + "%')) ";
                }

                if (queryParams.clientindustry_name != null && queryParams.clientindustry_name != "")
                {
                    // Builds "KeyCustomer.CScope='x' or …" for each non-blank industry name. Items
                    // are tested with Trim but compared untrimmed, so " Finance" after a comma
                    // keeps its leading space.
                    string test = "";
                    foreach (string indu in queryParams.clientindustry_name.Split(','))
                    {
                        if (indu.Trim() != "")
                        {
                            test += " KeyCustomer.CScope='" + indu.Replace("'", "''") + "' or";
                        }
                    }
                    if (test.Trim() != "")
                    {
                        // Removes the trailing "or", leaving a trailing space, before the list is
                        // put in the customer subquery.
                        test = test.Substring(0, test.Length - 2);
                        queryItem += " and (keyproject.pcustomer in (select id from keycustomer where " + test + ")) ";
                    }
                }


                // Each of the eight moref fields adds its own contains-match on the column of the
                // same name. Several filled fields are ANDed together.
                if (queryParams.moref1 != null && queryParams.moref1 != "")
                {
                    queryItem += " and (moref1 like '%" + queryParams.moref1.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref2 != null && queryParams.moref2 != "")
                {
                    queryItem += " and (moref2 like '%" + queryParams.moref2.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref3 != null && queryParams.moref3 != "")
                {
                    queryItem += " and (moref3 like '%" + queryParams.moref3.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref4 != null && queryParams.moref4 != "")
                {
                    queryItem += " and (moref4 like '%" + queryParams.moref4.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref5 != null && queryParams.moref5 != "")
                {
                    queryItem += " and (moref5 like '%" + queryParams.moref5.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref6 != null && queryParams.moref6 != "")
                {
                    queryItem += " and (moref6 like '%" + queryParams.moref6.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref7 != null && queryParams.moref7 != "")
                {
                    queryItem += " and (moref7 like '%" + queryParams.moref7.Replace("'", "''") + "%') ";
                }
                if (queryParams.moref8 != null && queryParams.moref8 != "")
                {
                    queryItem += " and (moref8 like '%" + queryParams.moref8.Replace("'", "''") + "%') ";
                }
                // A filled PResponse__icontains wins. PResponse is used only when it is empty, and
                // then matches MainConsultant against A01 names (A0101) containing the text.
                if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
                {
                    queryItem += " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
                }
                else
                    if (queryParams.PResponse != null && queryParams.PResponse != "")
                        queryItem += " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
                // This filter is separate from status above and uses different sets. "Live" here
                // also takes '3' and '5', and "Successful" only '8'. When both fields are filled,
                // the two sets are ANDed.
                if (queryParams.jobStatus != null)//职位状态
                {
                    if (queryParams.jobStatus == "Live")
                        queryItem += " and (KeyProject.PStatus in ('0','3','5')) ";
                    if (queryParams.jobStatus == "Successful")
                        queryItem += " and (KeyProject.PStatus in ('8')) ";
                    if (queryParams.jobStatus == "Pending")
                        queryItem += " and (KeyProject.PStatus in ('9')) ";
                    if (queryParams.jobStatus == "Failed")
                        queryItem += " and (KeyProject.PStatus in ('7')) ";
                    // Two of these three codes test IsHaoLieYou, while "GetPHLY" tests HLYPID,
                    // like the -7882 code.
                    if (queryParams.jobStatus == "NewPHLY")
                        queryItem += " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                    else if (queryParams.jobStatus == "GetPHLY")
                        queryItem += " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
                    else if (queryParams.jobStatus == "NoGetPHLY")
                        queryItem += " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }


                // Only entries that parse as int are kept, so the ID list holds digits only. For
                // example, "12, x,7" becomes "in (12,7)". A list with no valid entries adds
                // nothing.
                if (queryParams.projectidlist != null && queryParams.projectidlist != "")
                {
                    string idlist = "";
                    foreach (string id in queryParams.projectidlist.Split(','))
                    {
                        int projectId;
                        if (id.Trim() != "" && int.TryParse(id.Trim(), out projectId))
                        {
                            idlist += projectId + ",";
                        }
                    }
                    if (idlist != "")
                    {
                        // Removes the trailing comma left by the loop.
                        idlist = idlist.Substring(0, idlist.Length - 1);
                        queryItem += " and KeyProject.id in (" + idlist + ") ";
                    }
                }
                if (queryParams.samepid != 0)//相似项目
                {
                    // Keeps projects listed as SPID for the given MPID in KeySameProject, skipping
                    // rows flagged IsDel.
                    queryItem += " and (KeyProject.ID in (select SPID from KeySameProject where isnull(IsDel,0)=0 and MPID=" + queryParams.samepid + ")) ";
                }



                if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
                {
                    // Matches the text against the customer's trimmed cname or callname.
                    queryItem += " and (PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%' or ltrim(rtrim(callname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'))";
                }

                if (queryParams.folder_id != null && queryParams.folder_id != "")
                {
                    // FolderID is matched by prefix only, so a folder code also selects every
                    // folder whose code starts with it.
                    queryItem += " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
                }

                if (queryParams.tags != null && queryParams.tags != "")
                {
                    // Commas in the tag list are replaced with the " 并 " separator before the list
                    // goes to TZPShareData.FormatQuickFilterItem. Its result is appended as
                    // returned, without an " and" added here.
                    string sql = queryParams.tags.Replace(",", " 并 ");
                    queryItem += TZPShareData.FormatQuickFilterItem("Tags", sql);
                }
                // "0" and empty both mean no industry filter. Each non-blank item adds an exact F1
                // match. The counter opens the group on the first item and closes it only if at
                // least one was added, for example " and (KeyProject.F1='a'  or KeyProject.F1='b'
                // )". Items are not trimmed.
                if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
                {
                    int i = 0;
                    foreach (string indestry in queryParams.client__industry__id__eq.Split(','))
                    {
                        if (indestry.Trim() != "")
                        {
                            i++;
                            if (i == 1)
                            {
                                queryItem += " and (KeyProject.F1='" + indestry.Replace("'", "''") + "' ";
                            }
                            else
                            {
                                queryItem += " or KeyProject.F1='" + indestry.Replace("'", "''") + "' ";
                            }
                        }
                    }
                    if (i > 0)
                    {
                        queryItem += " )";
                    }
                }

                // Same grouping as the industry list, but each item is a prefix match on A0204.
                if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
                {
                    int i = 0;
                    foreach (string func in queryParams.function_id.Split(','))
                    {
                        if (func.Trim() != "")
                        {
                            i++;
                            if (i == 1)
                            {
                                queryItem += " and (KeyProject.A0204 like '" + func.Replace("'", "''") + "%' ";
                            }
                            else
                            {
                                queryItem += " or KeyProject.A0204 like '" + func.Replace("'", "''") + "%' ";
                            }
                        }
                    }
                    if (i > 0)
                    {
                        queryItem += ") ";
                    }
                }


                // Selects projects the given user created or belongs to in KeyProjectGroup,
                // independent of the current user.
                if (queryParams.user_id != 0)//有我参与的项目
                {
                    queryItem += " and ((KeyProject.PCreater=" + queryParams.user_id + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id + " ))) ";
                }
                // Applies only when both salary bounds are non-zero. A zero on either side
                // disables this range, and the same check repeats at step 540.
                if (queryParams.annualsalaryfrom != 0)//年薪上限
                {
                    if (queryParams.annualsalaryend != 0)
                        queryItem += " and (isnull(annualsalaryfrom,0)>=" + queryParams.annualsalaryfrom + " and  isnull(annualsalaryend,0)<=" + queryParams.annualsalaryend + ") ";
                }
                //项目重要程度
                if (queryParams.porder != 0)
                {
                    // A null POrder counts as 0, so porder 0 means no filter.
                    queryItem += " and isnull(POrder,0)=" + queryParams.porder;

                }
                // The BD filter is independent and is ANDed with whichever role filter below
                // applies.
                if (queryParams.bd_id != 0)//BD负责人
                {
                    queryItem += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id + " and Type='BD')) ";

                }
                // Only the first non-zero ID in this order is used: main consultant, creator,
                // consultant, researcher, account manager, case from. For example, with
                // main_consultant_id 0 and both pcreater_id and researcher_id set, only the
                // creator condition is added.
                if (queryParams.main_consultant_id != 0)//主要顾问
                {
                    // Matches either of the two Type spellings stored for the main consultant
                    // role.
                    queryItem += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type in ('Main Consultant','主要顾问'))) ";
                }
                else
                {
                    if (queryParams.pcreater_id != 0)//项目创建人
                    {
                        queryItem += " and (KeyProject.PCreater=" + queryParams.pcreater_id + ") ";
                    }
                    else
                    {
                        if (queryParams.consultant_id != 0)//顾问
                        {
                            queryItem += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id + " and Type='Consultant')) ";
                        }
                        else
                        {
                            if (queryParams.researcher_id != 0)//研究员
                            {
                                queryItem += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id + " and Type='Researcher')) ";
                            }
                            else
                            {
                                if (queryParams.account_manager != 0)//客户经理
                                {
                                    queryItem += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.account_manager + " and Type='客户经理')) ";
                                }
                                else
                                {
                                    if (queryParams.case_from != 0)//Case from
                                    {
                                        queryItem += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.case_from + " and Type='Case from')) ";
                                    }
                                }
                            }
                        }
                    }
                }
                // Both bounds must be non-empty and parse with the invariant culture, otherwise
                // the range is skipped. NumberStyles.Number accepts thousands separators, so
                // "1,000.5" parses and is written back as "1000.5". A value with a comma as the
                // decimal mark is not read that way.
                decimal basicFrom, basicEnd;
                if (queryParams.basicSalaryFrom != null && queryParams.basicSalaryEnd != null && queryParams.basicSalaryFrom != "" && queryParams.basicSalaryEnd != ""
                    && decimal.TryParse(queryParams.basicSalaryFrom.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out basicFrom)
                    && decimal.TryParse(queryParams.basicSalaryEnd.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out basicEnd))
                {
                    queryItem += " and (basicSalaryFrom >= " + basicFrom.ToString(CultureInfo.InvariantCulture) + " and " + "basicSalaryEnd <=" + basicEnd.ToString(CultureInfo.InvariantCulture) + ") ";
                }
                // Both bounds must be non-zero for this range to be added.
                if (queryParams.annualsalaryfrom != 0 && queryParams.annualsalaryend != 0)
                {
                    queryItem += " and (annualSalaryFrom >= " + queryParams.annualsalaryfrom + " and annualSalaryEnd <=" + queryParams.annualsalaryend + ") ";
                }

                if (queryParams.education != null && queryParams.education != "")
                {
                    // Education is matched exactly, not as a contains-match.
                    queryItem += " and (Education='" + queryParams.education.ToString().Replace("'", "''") + "') ";
                }

                // Team filters match Dept_Code by prefix, so a parent department code also covers
                // its sub-departments. "0" and empty mean no team filter.
                if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")//团队
                {
                    string teamCode = queryParams.team_id.ToString().Replace("'", "''");
                    // With the project filter flag "1", only group membership is checked and
                    // team_type is ignored.
                    if (GlobalView.GetProjectFilterFlagParam() == "1")
                    {
                        queryItem += " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%'))  )";
                    }
                    else
                    {
                        // team_type picks the role to check: the creator, or a KeyProjectGroup
                        // member of one Type. An unknown or empty team_type falls to the last
                        // case, which accepts any group member or the creator.
                        if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "pcreater_id")//项目创建人 
                        {
                            queryItem += " and ( PCreater in (select A0188 from A01 where Dept_Code like '" + teamCode + "%') )";
                        }
                        else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "bd_id")//BD负责人 
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='BD' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) )";
                        }
                        else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "main_consultant_id")//主要顾问 
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('主要顾问','Main Consultant') and A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) )";
                        }
                        else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "consultant_id")//顾问 
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Consultant' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) )";
                        }
                        else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "researcher_id")//研究员 
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Researcher' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) )";
                        }
                        else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "account_manager")//客户经理 
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='客户经理' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) )";
                        }
                        else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "case_from")//Case from 
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Case from' and A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) )";
                        }
                        else
                        {
                            queryItem += " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + teamCode + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + teamCode + "%') )";
                        }
                    }
                }
                // Every fragment above starts with " and", so removing the first four characters
                // leaves a bare condition. For example, " and (PCustomer=5) " becomes "
                // (PCustomer=5) ".
                if (queryItem.Trim() != "")
                {
                    queryItem = queryItem.Substring(4, queryItem.Length - 4);
                }
                else
                {
                    // When no field added a condition, the always-true "1=1" is returned so the
                    // caller still gets a usable expression.
                    return "1=1";
                }
                return queryItem;
            }

        }


    }
}
