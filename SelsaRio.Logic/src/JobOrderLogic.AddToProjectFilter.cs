/*
 * Builds the text of a SQL filter on KeyProject rows from a JoborderQuery and the current user,
 * for the add-to-project list. The method first checks byfilter and the fromDashboard flag. Each
 * preset byfilter value returns a finished condition at once: a PStatus test, usually joined with
 * a visibility clause. That clause uses KeyProjectGroup membership, the PCreater column, the A01
 * rows picked by TWebUser.GetTableFilter and the Share flag, or only a narrower member-or-creator
 * test when GlobalView.GetMyProjectAreaFlagParam returns "1". Otherwise every filled query field
 * appends its own " and ..." clause, and the leading " and" is cut off at the end. The method
 * reads the inherited user field and several GlobalView settings, and its only output is the
 * returned string.
 */
#region Using Directives
using System;
using System.Data;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Key;
using Newtonsoft.Json.Linq;
using System.Net.Mail;

using System.Web.Services;
using System.Drawing.Imaging;
using Microsoft.VisualBasic.FileIO;
using System.Web;
using Microsoft.VisualBasic;
#endregion


namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {

        #region 招聘快捷过滤
        /// <summary>
        /// Returns a condition without the WHERE keyword. Zero, null and empty query fields count
        /// as not set and add nothing. On the general path every appended clause must begin with "
        /// and ", because the final Substring removes exactly those four characters; a new clause
        /// that breaks this pattern would corrupt the result.
        /// </summary>
        private string GetQuickFilterForAddToProject(JoborderQuery queryParams)
        {
            // Starts empty so that, on the general path, the visibility clause or the first field
            // clause becomes the first text in the string.
            string s_filter = "";

            // This branch is taken for the 我参与的项目 preset, or when fromDashboard is the literal
            // "true", whatever byfilter holds. The IsDBNull and null tests come first so that the
            // string comparison only runs on a real value.
            if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.我参与的项目 || (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
            {
                // With the flag at "1", visibility is limited to projects whose KeyProjectGroup
                // has the user's id in A0188, or whose PCreater is the user. The A01-based and
                // Share conditions used in the other path are not added.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    s_filter = " KeyProject.PStatus in ('0') ";

                    // Any non-null istop value narrows the list to rows whose IsTop is 1, with a
                    // null IsTop treated as 0.
                    if (queryParams.istop != null)
                    {
                        s_filter += " and isnull(KeyProject.IsTop,0)=1 ";
                    }

                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")  or PCreater=" + user.UserID.ToString() + "  )";

                    return s_filter;
                }

                s_filter = " KeyProject.PStatus in ('0') ";

                if (queryParams.istop != null)
                {
                    s_filter += " and isnull(KeyProject.IsTop,0)=1 ";
                }

                // For user id -99 no visibility clause is added, so every project with PStatus '0'
                // is returned. For any other id a project qualifies if the user is in its group or
                // created it, if any A01 row matched by TWebUser.GetTableFilter is in its group or
                // created it, or if Share is 1.
                if (user.UserID != -99)
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                                   + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                }

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.我不参与的项目)
            {
                // Mirrors the 我参与的项目 branch but negates the membership test, so the two presets
                // split the PStatus '0' projects between them.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    s_filter = " KeyProject.PStatus in ('0')" ;

                    // Wraps the member-or-creator test in a "not in" subquery over KeyProject,
                    // which keeps every live project the user neither belongs to nor created.
                    s_filter += " and keyproject.id not in ( select id from keyproject where ( (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")  or PCreater=" + user.UserID.ToString() + "  ))) ";

                    return s_filter;
                }

                s_filter = " KeyProject.PStatus in ('0')" ;

                if (user.UserID != -99)
                {
                    // Uses the same wide visibility test as the 我参与的项目 branch, inside "not in", so
                    // the result is the complement of what that preset shows for the same user.
                    s_filter += " and KeyProject.ID not in (select ID from KeyProject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                                   + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )) ";
                }
                else
                {
                    // In the other preset, id -99 gets no restriction and so sees every project.
                    // Its complement is empty, and the always-false 1=2 produces exactly that.
                    s_filter += " and (1=2)";
                }

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.已完成列表不包含PHLY项目)
            {
                // Same two-path structure as the live presets. Only the PStatus set changes to
                // '8','5','3', and the istop option is not applied here.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    s_filter = " KeyProject.PStatus in ('8','5','3')";

                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")  or PCreater=" + user.UserID.ToString() + "  )";

                    return s_filter;
                }

                s_filter = " KeyProject.PStatus in ('8','5','3')";

                if (user.UserID != -99)
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                                   + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.挂起的)
            {
                // Same structure as above with PStatus '9'. A -99 user gets the bare status test
                // with no visibility clause.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    s_filter = " KeyProject.PStatus in ('9')";

                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")  or PCreater=" + user.UserID.ToString() + "  )";

                    return s_filter;
                }

                s_filter = " KeyProject.PStatus in ('9')";

                if (user.UserID != -99)
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                                  + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.已失败)
            {
                // Same structure with PStatus '7'.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")
                {
                    s_filter = " KeyProject.PStatus in ('7')";

                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")  or PCreater=" + user.UserID.ToString() + "  )";

                    return s_filter;
                }

                s_filter = " KeyProject.PStatus in ('7')";

                if (user.UserID != -99)
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                                   + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.我的关诸件项目)
            {
                // Looks for the user id in the semicolon-separated AttentionedList. Prefixing ';'
                // lets the first entry match too: a list "7;12;" becomes ";7;12;", which matches
                // '%;12;%' for user 12. User 2 does not match, because ";2;" never occurs. No
                // status or visibility clause is added in this branch.
                s_filter = " (';' + isnull(KeyProject.AttentionedList,'')) like '%;"
                + user.UserID.ToString() + ";%'";

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.全部的项目无PHLY)
            {
                // This preset excludes four PStatus values instead of listing the included ones.
                // It then applies the wide visibility clause and does not consult
                // GetMyProjectAreaFlagParam.
                s_filter = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";

                if (user.UserID != -99)
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                                    + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.已获取PHLY的项目)
            {
                // The three HLYPID presets return a status condition alone, with no visibility
                // clause. isnull makes a null HLYPID count as 0, so such rows are left out.
                s_filter = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.未获取PHLY的项目)
            {
                s_filter = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";

                return s_filter;
            }
            else if (queryParams.byfilter == (int)FilterEditForm.EFilterTypeValue.获取不到PHLY的项目)
            {
                s_filter = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";

                return s_filter;
            }

            // final filter
            if (user.UserID != -99)
            {
                // Reached only when byfilter matches no preset and the dashboard flag is not
                // "true". s_filter is still empty here, so this clause, when the user is not -99,
                // is the first and begins with " and ".
                s_filter += " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ")"
                               + " or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
            }

            // 客户编号
            if (queryParams.client__id__eq != 0)
            {
                // Appended to whatever is already in s_filter, which at this point can only be the
                // visibility clause.
                s_filter += " and (PCustomer=" + queryParams.client__id__eq + ") ";

                if (GlobalView.GetCustomerProPageRightFlagParam() == "1")
                {
                    // With this setting at "1" the text built so far, including the visibility
                    // clause, is dropped. The customer condition is then added again, so the
                    // listed projects are limited by customer instead of by the user's visibility.
                    s_filter = "";

                    s_filter += " and (PCustomer=" + queryParams.client__id__eq + ") ";
                }
            }

            // 项目状态
            if (queryParams.status != null && queryParams.status != "")
            {
                // The values are matched exactly and are case-sensitive. Any other value adds
                // nothing. The value "1" is not a status: it reuses the AttentionedList match
                // shown above.
                if (queryParams.status == "Live")
                {
                    s_filter += " and KeyProject.PStatus in ('0')";
                }
                else if (queryParams.status == "Successful")
                {
                    s_filter += " and KeyProject.PStatus in ('8','5','3')";
                }
                else if (queryParams.status == "Failed")
                {
                    s_filter += " and KeyProject.PStatus in ('7')";
                }
                else if (queryParams.status == "Pending")
                {
                    s_filter += " and KeyProject.PStatus in ('9')";
                }
                else if (queryParams.status == "Cancelled")
                {
                    s_filter += " and KeyProject.PStatus in ('6')";
                }
                else if (queryParams.status == "1")
                {
                    s_filter += " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;"
                                 + user.UserID.ToString() + ";%') ";
                }
            }

            // 项目参与情况
            if (queryParams.jobsType != null && queryParams.jobsType != "")
            {
                // "1" keeps projects that have a KeyProjectResume row whose RID equals the user
                // id. Any other non-empty value keeps only projects without such a row.
                if (queryParams.jobsType == "1")
                {
                    s_filter += " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + user.UserID.ToString() + ")";
                }
                else
                {
                    s_filter += " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + user.UserID.ToString() + ")";
                }
            }

            // 快搜类型
            if (queryParams.searchtype != null && queryParams.searchtype != "")
            {
                // Each type ties the list to the user through a different column: creator, main
                // consultant, a KeyProjectResume row whose LastA0188 is the user, or the attention
                // list. Unknown types add nothing.
                if (queryParams.searchtype == "type1")
                {
                    s_filter += " and isnull(KeyProject.PCreater,0)=" + user.UserID.ToString();
                }
                else if (queryParams.searchtype == "type2")
                {
                    s_filter += " and isnull(KeyProject.MainConsultant,0)=" + user.UserID.ToString();
                }
                else if (queryParams.searchtype == "type3")
                {
                    s_filter += " and (KeyProject.ID in (select PID from KeyProjectResume where LastA0188="
                                + user.UserID.ToString() + ")) ";
                }
                else if (queryParams.searchtype == "type4")
                {
                    s_filter += " and (';' + isnull(KeyProject.AttentionedList,'')) like '%;"
                              + user.UserID.ToString() + ";%'";
                }
            }

            // 职位类型
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                // A numeric search text is treated as a project ID in both cases. With a candidate
                // id present, other text is matched as a substring of PName or PCustomerName.
                // Without one, it goes to TZPShareData.FormatQuickFilterItemForAndOr for PName
                // alone.
                if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")
                {
                    if (TWebShareData.IsNum(queryParams.jobTitle__icontains))
                    {
                        // Concatenated without quotes, so it depends on IsNum having accepted the
                        // text as a number.
                        s_filter += " and KeyProject.ID=" + queryParams.jobTitle__icontains;
                    }
                    else
                    {
                        // Single quotes are doubled so the text stays within its SQL string
                        // literal. The other free-text clauses below do the same.
                        s_filter += " and (PName like '%" +
                                 queryParams.jobTitle__icontains.Replace("'", "''") + "%' or PCustomerName like '%" +
                                 queryParams.jobTitle__icontains.Replace("'", "''") + "%' ) ";
                    }
                }
                else
                {
                    if (TWebShareData.IsNum(queryParams.jobTitle__icontains))
                    {
                        s_filter += " and KeyProject.ID=" + queryParams.jobTitle__icontains;
                    }
                    else
                    {
                        s_filter += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", queryParams.jobTitle__icontains.Replace("'", "''"));
                    }
                }
            }

            // 项目编号
            if (queryParams.id != 0)
            {
                // A nonzero id can be combined with the pid and projectidlist filters below. All
                // of them are ANDed, so conflicting values give an empty result.
                s_filter += " and KeyProject.ID=" + queryParams.id;
            }

            // 公司编号
            if (queryParams.customerid != 0)
            {
                if (TWebShareData.IsNum(queryParams.customerid.ToString()))
                {
                    s_filter += " and KeyProject.PCustomer=" + queryParams.customerid;
                }
            }

            // 公司规模
            if (queryParams.scale != null && queryParams.scale != "")
            {
                // CScale is matched as a substring, so a given scale also matches any longer value
                // that contains it.
                s_filter += " and KeyProject.PCustomer in (select ID from KeyCustomer where CScale like '%" + queryParams.scale.Replace("'", "''") + "%')";
            }

            // 更新日期
            if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != ""
                  && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != "")
            {

                // Both bounds must be given, or no date filter is added. SQL BETWEEN includes both
                // ends, and the bounds are passed as text for the database to convert.
                s_filter += " and KeyProject.lastupdatedate between '"
                    + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ";
            }
            // 开始日期
            if (queryParams.startDate__gt != null && queryParams.startDate__gt != ""
                 && queryParams.startDate__lt != null && queryParams.startDate__lt != "")
            {

                // Works like the update-date range, on pbegin, and again needs both bounds.
                s_filter += " and KeyProject.pbegin between '"
                    + queryParams.startDate__gt.Replace("'", "''") + "' and '" + queryParams.startDate__lt.Replace("'", "''") + "' ";
            }

            // 项目联系人
            if (queryParams.contact != null && queryParams.contact != "")
            {
                // The contact name is trimmed, then matched as a substring of KeyConnect.CName,
                // and the matching IDs are compared with PCManagerID.
                s_filter += " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%"
                             + queryParams.contact.Trim().Replace("'", "''") + "%')";
            }

            // 工作地点
            if (queryParams.location_text != null && queryParams.location_text != "")
            {
                string s_search_locaion = "";

                // Blank entries are skipped, and each remaining entry adds an "F2 like" term
                // ending in "or". For "Shanghai, ,Beijing" this builds " and ( F2 like
                // '%Shanghai%' or F2 like '%Beijing%' or".
                foreach (string s_search in queryParams.location_text.Split(','))
                {
                    if (s_search.Trim() != "")
                    {
                        if (s_search_locaion == "")
                        {
                            s_search_locaion = " and ( F2 like '%" + s_search.Trim().Replace("'", "''") + "%' or";
                        }
                        else
                        {
                            s_search_locaion += " F2 like '%" + s_search.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                }

                if (s_search_locaion != "")
                {
                    // Removing the last two characters drops the dangling "or" before the closing
                    // parenthesis is added. The check above skips this when every entry was blank.
                    s_search_locaion = s_search_locaion.Substring(0, s_search_locaion.Length - 2) + ")";

                    s_filter += s_search_locaion;
                }
            }

            // 项目顾问
            if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
            {
                // PResponse__icontains takes precedence. PResponse is used only when it is empty,
                // and then it is matched against A01.A0101 and compared with MainConsultant.
                s_filter += " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
            }
            else if (queryParams.PResponse != null && queryParams.PResponse != "")
            {
                s_filter += " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%"
                           + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
            }

            // 快速搜索关键字
            if (queryParams.keyword != null && queryParams.keyword != "")
            {
                // The trimmed keyword is matched against FullText through the same helper used for
                // titles and tags. The helper's output is appended after " and ".
                s_filter += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.FullText", queryParams.keyword.Trim().Replace("'", "''"));
            }

            //项目状态
            if (queryParams.jobStatus != null)
            {
                // These values map to different PStatus sets than the status field above ("Live"
                // here also includes '3' and '5'). Both clauses are ANDed when both fields are
                // set, and an empty or unknown value adds nothing.
                if (queryParams.jobStatus == "Live")
                {
                    s_filter += " and (KeyProject.PStatus in ('0','3','5')) ";
                }
                else if (queryParams.jobStatus == "Successful")
                {
                    s_filter += " and (KeyProject.PStatus in ('8')) ";
                }
                else if (queryParams.jobStatus == "Pending")
                {
                    s_filter += " and (KeyProject.PStatus in ('9')) ";
                }
                else if (queryParams.jobStatus == "Failed")
                {
                    s_filter += " and (KeyProject.PStatus in ('7')) ";
                }
                else if (queryParams.jobStatus == "NewPHLY")
                {
                    s_filter += " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
                else if (queryParams.jobStatus == "GetPHLY")
                {
                    s_filter += " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
                }
                else if (queryParams.jobStatus == "NoGetPHLY")
                {
                    s_filter += " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
            }

            // 项目Id别转
            if (queryParams.projectidlist != null && queryParams.projectidlist != "")
            {
                string s_projectId = "";

                string s_transign_resume_idlist = queryParams.projectidlist;

                // Only trimmed, numeric entries are kept, but they are appended untrimmed. For
                // "5,abc, 7" the list becomes "5, 7", and the clause is " and KeyProject.id in (5,
                // 7) ". When no entry is numeric, nothing is added.
                foreach (string s_resumeId in s_transign_resume_idlist.Split(','))
                {
                    if (s_resumeId.Trim() != "" && TWebShareData.IsNum(s_resumeId.Trim()))
                    {
                        s_projectId += s_resumeId + ",";
                    }
                }
                if (s_projectId != "")
                {
                    s_projectId = s_projectId.Substring(0, s_projectId.Length - 1);

                    s_filter += " and KeyProject.id in (" + s_projectId + ") ";
                }
            }

            // 快搜同上级项目
            if (queryParams.samepid != 0)
            {
                // Keeps the SPID projects that KeySameProject links to MPID, ignoring rows whose
                // IsDel is 1. A null IsDel counts as 0.
                s_filter += " and (KeyProject.ID in (select SPID from KeySameProject where isnull(IsDel,0)=0 and MPID="
                                + queryParams.samepid + ")) ";
            }

            // 快搜客户
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                s_filter += " and (PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%"
                           + queryParams.client__name__icontains.Replace("'", "''") + "%'))";
            }

            // 文档夹
            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // FolderID is matched by prefix, so any folder id that starts with the given value
                // also matches.
                s_filter += " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '"
                        + queryParams.folder_id.Replace("'", "''") + "%'))";
            }

            // 标签
            if (queryParams.tags != null && queryParams.tags != "")
            {
                // Tags use the same helper as the keyword, applied to KeyProject.Tags.
                s_filter += " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", queryParams.tags.Trim().Replace("'", "''"));
            }

            // 所属公司行业
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                // i_count records whether the opening parenthesis was written, so the closing one
                // is added only after at least one term. For "3,5" the clause reads " and
                // (KeyProject.F1='3'  or KeyProject.F1='5'  )". A whole value of "0" is skipped.
                // Entries are tested trimmed but inserted as given.
                int i_count = 0;
                foreach (string s_quickSearch in queryParams.client__industry__id__eq.Split(','))
                {
                    if (s_quickSearch.Trim() != "")
                    {
                        i_count += 1;
                        if (i_count == 1)
                        {
                            s_filter += " and (KeyProject.F1='" + s_quickSearch.Replace("'", "''") + "' ";
                        }
                        else
                        {
                            s_filter += " or KeyProject.F1='" + s_quickSearch.Replace("'", "''") + "' ";
                        }
                    }
                }
                if (i_count > 0)
                {
                    s_filter += " )";
                }
            }

            // 职位类别
            if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
            {
                // Builds the same parenthesised OR group as the industry filter, but with a prefix
                // LIKE on A0204 for each entry.
                int i_count = 0;
                foreach (string s_quickSearch in queryParams.function_id.ToString().Split(','))
                {
                    if (s_quickSearch.Trim() != "")
                    {
                        i_count += 1;
                        if (i_count == 1)
                        {
                            s_filter += " and (KeyProject.A0204 like '" + s_quickSearch.Replace("'", "''") + "%' ";
                        }
                        else
                        {
                            s_filter += " or KeyProject.A0204 like '" + s_quickSearch.Replace("'", "''") + "%' ";
                        }
                    }
                }
                if (i_count > 0)
                {
                    s_filter += ") ";
                }
            }

            // 操作员Id
            if (queryParams.user_id != 0)
            {
                // Keeps projects that this user id created or is a group member of. This is
                // separate from the logged-in user's visibility clause, and both apply.
                s_filter += " and ((KeyProject.PCreater="
                          + queryParams.user_id.ToString() + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                          + queryParams.user_id.ToString() + " ))) ";
            }

            // 年薪范围
            if (queryParams.annualsalaryfrom != 0 && queryParams.annualsalaryend != 0)
            {
                // Applied only when both bounds are nonzero. The project's own range must lie
                // inside the given one: for 100 and 300, a project with 150 to 250 passes, but 50
                // to 250 does not.
                s_filter += " and (isnull(annualsalaryfrom,0)>="
                            + queryParams.annualsalaryfrom.ToString() + " and  isnull(annualsalaryend,0)<=" + queryParams.annualsalaryend.ToString() + ") ";
            }

            // 项目类型
            if (queryParams.porder != 0)
            {
                s_filter += " and isnull(POrder,0)=" + queryParams.porder;
            }

            // 指定项目编号
            if (queryParams.pid != 0)
            {
                // pid is checked again with IsNum and then ANDed with any id or customer filter
                // above.
                if (TWebShareData.IsNum(queryParams.pid.ToString()))
                {
                    s_filter += " and KeyProject.ID=" + queryParams.pid;
                }
            }

            // 快搜BD
            if (queryParams.bd_id != 0)
            {
                // Restricts to projects where the given id holds the 'BD' group type.
                s_filter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                         + queryParams.bd_id + " and Type='BD')) ";
            }

            // 快搜主要顾问
            if (queryParams.main_consultant_id != 0)
            {
                // Only the first nonzero id in this chain is applied, in this order. For example,
                // main_consultant_id hides pcreater_id and all the ids below it. The main
                // consultant check accepts either spelling of the type.
                s_filter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                    + queryParams.main_consultant_id.ToString() + " and Type in ('Main Consultant','主要顾问'))) ";
            }
            else if (queryParams.pcreater_id != 0)
            {
                s_filter += " and (KeyProject.PCreater=" + queryParams.pcreater_id.ToString() + ") ";
            }
            else if (queryParams.consultant_id != 0)
            {
                s_filter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                 + queryParams.consultant_id.ToString() + " and Type='Consultant')) ";
            }
            else if (queryParams.researcher_id != 0)
            {
                s_filter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                   + queryParams.researcher_id.ToString() + " and Type='Researcher')) ";
            }
            else if (queryParams.account_manager != 0)
            {
                s_filter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                  + queryParams.account_manager.ToString() + " and Type='客户经理')) ";
            }
            else if (queryParams.case_from != 0)
            {
                s_filter += " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188="
                      + queryParams.case_from.ToString() + " and Type='Case from')) ";
            }

            // 团队搜索
            if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
            {
                // When the ProjectFilterFlagParam setting is "1", team_type is ignored and any
                // group member in the department qualifies. Dept_Code is matched by prefix, so
                // sub-departments whose code starts with team_id are included.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%'))  )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "pcreater_id")
                {
                    s_filter += " and ( PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "bd_id")
                {

                    s_filter += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='BD' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "main_consultant_id")
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('主要顾问','Main Consultant') and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "consultant_id")
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Consultant' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "researcher_id")
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Researcher' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "account_manager")
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='客户经理' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "case_from")
                {
                    s_filter += " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Case from' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else
                {
                    // Used when team_type is empty or unrecognised. A project qualifies if a
                    // department member is in its group or created it.
                    s_filter += " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                }
            }

            // An empty string means no clause was added at all. The method then returns the
            // neutral "1=1", so a caller can still use the result as a condition.
            if (s_filter.Trim() != "")
            {
                // Every clause starts with " and ", so dropping the first four characters removes
                // the leading " and" and keeps the rest. For example, " and KeyProject.ID=5"
                // becomes " KeyProject.ID=5".
                s_filter = s_filter.Substring(4, s_filter.Length - 4);
            }
            else
            {
                return "1=1";
            }

            return s_filter;
        }
        #endregion
    }
}
