/*
 * Builds the SQL WHERE condition for searches over KeyProject rows from a JoborderQuery and the
 * current user held in the inherited user field. A set of reserved negative byfilter values each
 * returns a finished condition at once, with no further filters applied. Otherwise, when the user
 * ID is not -99, it starts with a visibility clause, then adds one " and ..." clause for each
 * query field that has a value. Several branches switch their SQL on GlobalView flag parameters,
 * and TWebUser.GetTableFilter and TZPShareData.FormatQuickFilterItemForAndOr supply inner
 * fragments. The leading " and" is cut off before returning, and "1=1" is returned when nothing
 * was added.
 */
#region using

using System;
using System.Data;
using System.Data.Sql;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.UI.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ThoughtWorks.QRCode.Codec;
using BelteRix;
using System.Web;

using System.Security.Cryptography;
using Aspose.Cells;
using System.Linq;
using System;
using Aspose.Words;
using SelsaRio.Core;

#endregion using

namespace SelsaRio.Logic
{
    /// <summary>
    /// 职位检索模块控制逻辑
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 快速搜索高级搜索生成的where的从句
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        private string GetQuickFilterMoreField(JoborderQuery queryParams)
        {
            // Each branch below either returns a complete condition or appends a fragment that
            // begins with " and", because the final step strips exactly four leading characters.
            string where = "";

            #region 常用页面的过滤

            //首页中当前用户的项目
            if (queryParams.byfilter == -8888 || (!Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
            {
                // When this flag is "1", the dashboard list keeps only projects where the user is
                // a group member (KeyProjectGroup.A0188) or the creator. It drops the wider rule
                // that also admits colleagues matched by TWebUser.GetTableFilter and shared
                // projects.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")     //20230410 新增参数 设置成1 将我的职位处理为跟进职位
                {
                        where = " KeyProject.PStatus in ('0') ";
                        // Any non-null istop, whatever its value, narrows the list to projects
                        // whose IsTop is 1. A NULL IsTop is read as 0.
                        if (queryParams.istop != null)
                        {
                            where = where + " and isnull(KeyProject.IsTop,0)=1 ";
                        }

                        where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    // This early return bypasses every field filter further down, so only the
                    // status, the optional IsTop test and ownership apply.
                    return where;
                }
                
                where = " KeyProject.PStatus in ('0') ";

                // The IsTop test comes before the ownership clause, but both are joined by "and",
                // so their order does not change the result.
                if (queryParams.istop != null)
                {
                    where = where + " and isnull(KeyProject.IsTop,0)=1 ";
                }

                // For user ID -99 no ownership clause is added, so every project with status '0'
                // matches. For any other user, a project is visible if the user or someone passing
                // the A01 table filter is in its group or created it, or if its Share flag is 1.
                if (user.UserID != -99)
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                }

                // This returned string starts with " KeyProject...", not " and", so the
                // four-character strip at the end is never applied to it.
                return where;
            }

            //首页移动端不属于当前用户的进行中职位
            if (queryParams.byfilter == -8880)
            {
                // This is the inverse of the -8888 flag branch: status-'0' projects whose ID is
                // not among those where the user is a group member or the creator.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")     //20230410 新增参数 设置成1 将我的职位处理为跟进职位
                {
                    where = " KeyProject.PStatus in ('0') and keyproject.id not in ( select id from keyproject where ( (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  ))) ";
                    // Returns straight away, so even user ID -99 gets this narrow exclusion rather
                    // than the "1=2" used below.
                    return where;
                }

                where = " KeyProject.PStatus in ('0')";

                // The exclusion subquery repeats the full visibility rule from the -8888 branch. A
                // project therefore shows here only when that rule would hide it from this user.
                if (user.UserID != -99)
                {
                    where = where + " and KeyProject.ID not in (select ID from KeyProject where (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )) ";
                }
                else
                {
                    where = where + " and (1=2)";
                }

                // For user ID -99 the "(1=2)" term makes the condition always false, so the list
                // comes back empty.
                return where;
            }

            //首页中当前用户的成功项目
            if (queryParams.byfilter == -8887)
            {
                // Same shape as the -8888 flag branch, but it takes status codes '8', '5' and '3'
                // together and has no IsTop test.
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")     //20230410 新增参数 设置成1 将我的职位处理为跟进职位
                {
                    where = " KeyProject.PStatus in ('8','5','3')";
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return where;
                }

                where = " KeyProject.PStatus in ('8','5','3')";
                // Without the flag, the usual visibility clause applies, and user ID -99 sees
                // every project with these statuses.
                if (user.UserID != -99)
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return where;
            }

            //首页中当前用户的失败项目
            if (queryParams.byfilter == -8885)
            {
                // Status '7' only, limited to group membership or creator when the flag is "1".
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")     //20230410 新增参数 设置成1 将我的职位处理为跟进职位
                {
                    where = " KeyProject.PStatus in ('7')";
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return where;
                }

                where = " KeyProject.PStatus in ('7')";
                // Same visibility clause as the other dashboard branches. It is skipped for user
                // ID -99.
                if (user.UserID != -99)
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return where;
            }

            //首页中当前用户的悬空项目
            if (queryParams.byfilter == -8886)
            {
                // Status '9' only, limited to group membership or creator when the flag is "1".
                if (GlobalView.GetMyProjectAreaFlagParam() == "1")     //20230410 新增参数 设置成1 将我的职位处理为跟进职位
                {
                    where = " KeyProject.PStatus in ('9')";
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ")  or PCreater=" + user.UserID + "  )";
                    return where;
                }

                where = " KeyProject.PStatus in ('9')";
                // Same visibility clause again. It is skipped for user ID -99.
                if (user.UserID != -99)
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return where;
            }

                        //我的作业
            if (queryParams.byfilter == -8884)
            {
                where = " (';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%'";
                // AttentionedList is prefixed with ';' and searched for ";<id>;". A list such as
                // "5;12;" becomes ";5;12;" and matches user 12, but an id not followed by a
                // semicolon in the stored text does not match.
                return where;
            }

            //查询未删除的职位
            if (queryParams.byfilter == -8889)
            {
                where = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";
                // Excludes status codes '-1', '93', '95' and '97', then applies the standard
                // visibility clause unless the user ID is -99.
                if (user.UserID != -99)
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                            TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return where;
            }

            // This branch and the two after it test only status and a non-zero HLYPID (NULL counts
            // as 0). They apply no user visibility clause, even for users other than -99.
            if (queryParams.byfilter == -7881)
            {
                where = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";
                return where;
            }

            //查询已授权的职位
            if (queryParams.byfilter == -7882)
            {
                where = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";
                // Every status except '93' and '97' is accepted here, still requiring a non-zero
                // HLYPID.
                return where;
            }

            //查询未授权的职位
            if (queryParams.byfilter == -7883)
            {
                where = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";
                return where;
            }

            // This is the first fragment on the general path. Because where is still empty, it
            // begins with " and", and the final strip removes that " and".
            if (user.UserID != -99)
            {
                where = where + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID + ") or ID in (select PID from KeyProjectGroup  where A0188 in (select A0188 from A01 where A0188!=-99 and " +
                        TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where A0188!=-99 and " +
                        TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
            }

            #endregion 常用页面的过滤

            // When the customer-page flag is "1", where is reset before the customer clause is
            // added. That drops the visibility clause built above, so every project of that
            // customer matches.
            if (queryParams.client__id__eq != 0)
            {
                where = where + " and (PCustomer=" + queryParams.client__id__eq + ") ";

                //客户页面作业Tab的查询条件
                if (GlobalView.GetCustomerProPageRightFlagParam() =="1")
                {
                    where = "";
                    where = where + " and (PCustomer=" + queryParams.client__id__eq + ") ";
                }
            }

            //状态
            if (queryParams.status != null && queryParams.status != "")
            {
                // An unrecognised status string adds nothing. Status "1" means the current user is
                // in AttentionedList, using the same semicolon rule as the -8884 branch.
                if (queryParams.status == "Live")
                    where = where + " and KeyProject.PStatus in ('0')";
                else if (queryParams.status == "Successful")
                    where = where + " and KeyProject.PStatus in ('8','5','3')";
                else if (queryParams.status == "Failed")
                    where = where + " and KeyProject.PStatus in ('7')";
                else if (queryParams.status == "Pending")
                    where = where + " and KeyProject.PStatus in ('9')";
                else if (queryParams.status == "Cancelled")
                    where = where + " and KeyProject.PStatus in ('6')";
                else if (queryParams.status == "1")
                    where = where + " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID + ";%') ";
            }

            // The test uses KeyProjectResume.RID against the current user ID.
            if (queryParams.jobsType != null && queryParams.jobsType != "")
            {
                // jobsType "1" keeps projects that have such a row, and any other non-empty value
                // keeps projects that have none.
                if (queryParams.jobsType == "1")
                {
                    where = where + " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
                }
                else
                    where = where + " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + user.UserID + ")";
            }

            //职位名称
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                // With a candidate_id, the title text is matched as a plain substring. Without
                // one, the whole text goes to FormatQuickFilterItemForAndOr, which builds the
                // condition for KeyProject.PName.
                if (!Convert.IsDBNull(queryParams.candidate_id) && queryParams.candidate_id != null && queryParams.candidate_id != "")
                {
                    // When this flag is "1", only PName is searched. Otherwise a project also
                    // matches when its customer's CName contains the text.
                    if (GlobalView.GetCVAddToProSearchFlagParam() == "1")      //20230524 将新增项目的简历的匹配搜索改为默认只匹配项目名称，
                    {
                        where = where + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'","''") + "%' ) ";
                    }
                    else
                    {
                        where = where + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%' or PCustomer in (select ID from KeyCustomer where CName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%')) ";
                    }
                }
                else
                {

                    where = where + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.PName", queryParams.jobTitle__icontains.Replace("'","''"));
                }
            }

            //moref1
            if (queryParams.moref1 != null && queryParams.moref1 != "")
            {
                where = where + " and KeyProject.moref1 like '%" + queryParams.moref1.ToString().Replace("'", "''") + "%'";
            }

            //moref2
            if (queryParams.moref2 != null && queryParams.moref2 != "")
            {
                where = where + " and KeyProject.moref2 like '%" + queryParams.moref2.ToString().Replace("'", "''") + "%'";
            }

            //moref3
            if (queryParams.moref3 != null && queryParams.moref3 != "")
            {
                where = where + " and KeyProject.moref3 like '%" + queryParams.moref3.ToString().Replace("'", "''") + "%'";
            }

            //moref4
            if (queryParams.moref4 != null && queryParams.moref4 != "")
            {
                where = where + " and KeyProject.moref4 like '%" + queryParams.moref4.ToString().Replace("'", "''") + "%'";
            }

            //moref5
            if (queryParams.moref5 != null && queryParams.moref5 != "")
            {
                where = where + " and KeyProject.moref5 like '%" + queryParams.moref5.ToString().Replace("'", "''") + "%'";
            }

            //moref6
            if (queryParams.moref6 != null && queryParams.moref6 != "")
            {
                where = where + " and KeyProject.moref6 like '%" + queryParams.moref6.ToString().Replace("'", "''") + "%'";
            }

            //moref7
            if (queryParams.moref7 != null && queryParams.moref7 != "")
            {
                where = where + " and KeyProject.moref7 like '%" + queryParams.moref7.ToString().Replace("'", "''") + "%'";
            }

            //职位Id
            if (queryParams.id != 0)
            {
                where = where + " and KeyProject.ID=" + queryParams.id;
            }

            //客户Id
            if (queryParams.customerid != 0)
            {
                where = where + " and KeyProject.PCustomer=" + queryParams.customerid;
            }

            //客户规模
            if (queryParams.scale != null && queryParams.scale != "")
            {
                where = where + " and KeyProject.PCustomer in (select ID from KeyCustomer where CScale like '%" + queryParams.scale.Replace("'", "''") + "%')";
            }

            //更新时间
            if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__gt != "" && queryParams.lastUpdateDate__lt != null && queryParams.lastUpdateDate__lt != "")
            {
                where = where + " and KeyProject.lastupdatedate between '" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' and '" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ";
            }

            //开始时间
            if (queryParams.startDate__gt != null && queryParams.startDate__gt != "" && queryParams.startDate__lt != null && queryParams.startDate__lt != "")
            {
                where = where + " and KeyProject.pbegin between '" + queryParams.startDate__gt.Replace("'", "''") + "' and '" + queryParams.startDate__lt.Replace("'", "''") + "' ";
            }

            //联系人
            if (queryParams.contact != null && queryParams.contact != "")
            {
                where = where + " and KeyProject.PCManagerID in (select ID from KeyConnect where CName like '%" + queryParams.contact.Trim().Replace("'", "''") + "%')";
            }

            //工作地点
            if (queryParams.location_text != null && queryParams.location_text != "")
            {
                // Collects one "F2 like" test per comma-separated location and joins them with
                // "or" inside a single parenthesis.
                string strLocation = "";
                // Example: "Beijing,,Shanghai" gives " and ( F2 like '%Beijing%' or F2 like
                // '%Shanghai%' or". The empty middle item is skipped.
                foreach (string item in queryParams.location_text.Split(','))
                {
                    // Blank or whitespace-only items add no test, so input made only of commas
                    // leaves strLocation empty and adds no clause.
                    if (item.Trim() != "")
                    {
                        if (strLocation == "")
                        {
                            // Only the first real item writes the " and (" opener. Later items
                            // append to it.
                            strLocation = " and ( F2 like '%" + item.Trim().Replace("'", "''") + "%' or";
                        }
                        else
                        {
                            strLocation = strLocation + " F2 like '%" + item.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                }

                // This guard keeps the substring call below from running on an empty string.
                if (strLocation != "")
                {
                    // Drops the last two characters, the trailing "or", and closes the
                    // parenthesis. The example becomes "... like '%Shanghai%' )".
                    strLocation = strLocation.Substring(0, strLocation.Length - 2) + ")";
                    where = where + strLocation;
                }
            }
            //顾问
            if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
            {
                where = where + " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
            }
            else if (queryParams.PResponse != null && queryParams.PResponse != "")
            {
                where = where + " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
            }

            //全文检索
            if (queryParams.keyword != null && queryParams.keyword != "")
            {
                where = where + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.FullText", queryParams.keyword.Trim().Replace("'", "''"));
            }

            //职位状态
            if (queryParams.jobStatus != null)
            {
                // jobStatus is checked separately from status, and both clauses can apply at once.
                // "Live" here takes '0', '3' and '5', while status "Live" takes only '0'. An
                // unrecognised value adds nothing.
                if (queryParams.jobStatus == "Live") //进行中
                {
                    where = where + " and (KeyProject.PStatus in ('0','3','5')) ";
                }
                else if (queryParams.jobStatus == "Successful") //成功
                {
                    where = where + " and (KeyProject.PStatus in ('8')) ";
                }
                else if (queryParams.jobStatus == "Pending") //悬空
                {
                    where = where + " and (KeyProject.PStatus in ('9')) ";
                }
                else if (queryParams.jobStatus == "Failed") //失败
                {
                    where = where + " and (KeyProject.PStatus in ('7')) ";
                }
                else if (queryParams.jobStatus == "NewPHLY") //新增猎你也职位状态
                {
                    where = where + " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
                else if (queryParams.jobStatus == "GetPHLY") //已授权猎你也职位
                {
                    where = where + " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
                }
                else if (queryParams.jobStatus == "NoGetPHLY") //未授权职位
                {
                    where = where + " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
            }

            // Builds an IN list from the comma-separated IDs and keeps only the items that parse
            // as int.
            if (queryParams.projectidlist != null && queryParams.projectidlist != "")
            {
                string strp = "";
                string[] arrp = queryParams.projectidlist.Split(',');
                int pjtNum;
                foreach (string pjtID in arrp)
                {
                    // Example: "12, x,34" keeps "12" and "34" but drops " x". int.TryParse with
                    // default styles allows surrounding whitespace, so " 34" would also pass.
                    if (pjtID.Trim() != "" && int.TryParse(pjtID, out pjtNum))
                    {
                        // The original item text is appended, not the parsed number, so any
                        // surrounding spaces carry into the SQL list.
                        strp = strp + pjtID + ",";
                    }
                }

                // If no item parsed, no IN clause is added, which avoids an empty "in ()".
                if (strp != "")
                {
                    // Removes the trailing comma, so "12,34," becomes "12,34".
                    strp = strp.Substring(0, strp.Length - 1);
                    where = where + " and KeyProject.id in (" + strp + ") ";
                }
            }

            // Keeps projects listed as SPID against the given MPID in KeySameProject, skipping
            // rows whose IsDel is set.
            if (queryParams.samepid != 0)
            {
                where = where + " and (KeyProject.ID in (select SPID from KeySameProject where isnull(IsDel,0)=0 and MPID=" + queryParams.samepid + ")) ";
            }

            //客户名称
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                where = where + " and (PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%' or ltrim(rtrim(callname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'))";
            }

            //文件夹ID
            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                where = where + " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
            }

            //职位标签
            if (queryParams.tags != null && queryParams.tags != "")
            {
                where = where + " and " + TZPShareData.FormatQuickFilterItemForAndOr("KeyProject.Tags", queryParams.tags.Trim().Replace("'", "''"));
            }

            //客户所属行业
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                // The counter skips blank items, so the first non-blank item writes the "(" opener;
                // the closing ")" is appended only when one was written.
                int i = 0;
                // Each non-blank industry code becomes an exact equality test on KeyProject.F1,
                // and the tests are joined with "or".
                foreach (string item in queryParams.client__industry__id__eq.Split(','))
                {
                    if (item.Trim() == "")
                        continue;
                    // The counter moves only past non-blank items. For "A,,B" the first test opens
                    // the parenthesis, the second adds " or ...", and i ends at 2.
                    i += 1;
                    if (i == 1)
                    {
                        where = where + " and (KeyProject.F1='" + item.Replace("'", "''") + "' ";
                    }
                    else
                    {
                        where = where + " or KeyProject.F1='" + item.Replace("'", "''") + "' ";
                    }
                }

                // With an input such as "," every item is blank and i stays 0, so neither the
                // opener nor the closer is written.
                if (i > 0)
                {
                    where = where + " )";
                }
            }

            //工作职能
            if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
            {
                // The same counter rule applies here. Each code is matched as a prefix of A0204.
                int i = 0;
                // Function codes are split the same way as industry codes, but each is matched
                // with a trailing % wildcard.
                foreach (string item in queryParams.function_id.Split(','))
                {
                    if (item.Trim() == "")
                        continue;
                    i += 1;
                    if (i == 1)
                    {
                        where = where + " and (KeyProject.A0204 like '" + item.Replace("'", "''") + "%' ";
                    }
                    else
                    {
                        where = where + " or KeyProject.A0204 like '" + item.Replace("'", "''") + "%' ";
                    }
                }

                // Closes the parenthesis only when at least one non-blank code opened it.
                if (i > 0)
                {
                    where = where + ") ";
                }
            }

            //用户ID
            if (queryParams.user_id != 0)
            {
                where = where + " and ((KeyProject.PCreater=" + queryParams.user_id + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id + " ))) ";
            }

            //年薪范围
            if (queryParams.annualsalaryfrom != 0)
            {
                // A salary filter applies only when both bounds are non-zero. Stored values are
                // scaled by 10000/12 before comparing, so a stored from-value of 24 compares as
                // 20000 against annualsalaryfrom.
                if (queryParams.annualsalaryend != 0)
                {
                    where = where + " and (isnull(annualsalaryfrom,0)*10000/12>=" + queryParams.annualsalaryfrom + " and  isnull(annualsalaryend,0)*10000/12<=" + queryParams.annualsalaryend + ") ";
                }
            }

            //默认排序
            if (queryParams.porder != 0)
            {
                where = where + " and isnull(POrder,0)=" + queryParams.porder;
            }

            //BD
            if (queryParams.bd_id != 0)
            {
                where = where + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id + " and Type='BD')) ";
            }

            //猎头顾问(主要顾问)
            if (queryParams.main_consultant_id != 0)
            {
                where = where + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id + " and Type in ('Main Consultant','主要顾问'))) ";
            }

            //创建人
            else if (queryParams.pcreater_id != 0)
            {
                where = where + " and (KeyProject.PCreater=" + queryParams.pcreater_id + ") ";
            }

            //顾问
            else if (queryParams.consultant_id != 0)
            {
                where = where + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id + " and Type='Consultant')) ";
            }

            //调研顾问
            else if (queryParams.researcher_id != 0)
            {
                where = where + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id + " and Type='Researcher')) ";
            }

            //客户经理
            else if (queryParams.account_manager != 0)
            {
                where = where + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.account_manager + " and Type='客户经理')) ";
            }

            //BD/猎头顾问
            else if (queryParams.case_from != 0)
            {
                where = where + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.case_from + " and Type='Case from')) ";
            }

            //团队
            if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
            {
                // When this flag is "1", team_type is ignored and projects match on any group
                // member whose Dept_Code starts with team_id. Otherwise team_type picks the group
                // Type to match. An unknown or empty team_type matches on either group membership
                // or creator by department prefix.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%'))  )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "pcreater_id")
                {
                    where = where + " and ( PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "bd_id")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='BD' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "main_consultant_id")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'') in ('主要顾问','Main Consultant') and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "consultant_id")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Consultant' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "researcher_id")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Researcher' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "account_manager")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='客户经理' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else if (queryParams.team_type != null && queryParams.team_type != "" && queryParams.team_type == "case_from")
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where isnull(Type,'')='Case from' and A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) )";
                }
                else
                {
                    where = where + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                }
            }

            // Every fragment on this path starts with " and", so removing the first four
            // characters leaves a condition beginning with its first real test. If nothing was
            // appended, "1=1" is returned so the result is still a valid condition that matches
            // every row.
            if (where.Trim() != "")
            {
                where = where.Substring(4, where.Length - 4);
            }
            else
                return "1=1";
            // This return is reached only on the general path. The byfilter branches have returned
            // earlier without the strip.
            return where;
        }
    }
}
