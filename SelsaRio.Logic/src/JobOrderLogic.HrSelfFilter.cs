/*
 * Turns job-order query parameters into a SQL condition string and runs direct SQL against
 * KeyProject and related tables. GetQuickFilterByHRAndSelf either returns a preset condition
 * picked by byfilter or joins one " and ..." clause for each filled parameter, then strips the
 * leading " and". The other methods read KeyProjectCompany rows into anonymous objects, store
 * tags, or remove candidates from a job. The two removal methods delete rows in a fixed order and
 * then recount KeyProject's cached counter columns from the remaining rows. Each method builds SQL
 * by concatenating strings and runs it through its own new TDataAccess instance.
 */
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.PageModels;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// Some byfilter values return a finished condition at once, so no other parameter is
        /// applied to them. Otherwise each filled parameter appends a clause that starts with "
        /// and", and the first four characters are removed at the end. For example, if only
        /// jobTitle__icontains = "dev" is set, " and (PName like '%dev%') " becomes " (PName like
        /// '%dev%') ". If nothing applies, the result is "1=1".
        /// </summary>
        private string GetQuickFilterByHRAndSelf(JoborderQuery queryParams)
        {
            string _filter = "";
            // Either byfilter -8888 or a fromDashboard value of exactly "true" selects this preset
            // with PStatus '0'.
            if (queryParams.byfilter == -8888 || (!System.Convert.IsDBNull(queryParams.fromDashboard) && queryParams.fromDashboard != null && queryParams.fromDashboard == "true"))
            {
                _filter = " KeyProject.PStatus in ('0')";
                // For any user ID other than -99, rows are limited to five cases: the user is in
                // KeyProjectGroup, a group member passes TWebUser.GetTableFilter on A01, the user
                // is PCreater, the creator passes that same filter, or Share is 1. For -99, only
                // the status condition is returned.
                if (user.UserID != -99)
                {
                    _filter = _filter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup " +
                       " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1 )";
                }

                // Returning here means status, client, location and the other parameters below are
                // ignored for this preset.
                return _filter;
            }

            //全部
            if (queryParams.byfilter == -8889)
            {
                // Unlike the other status presets, this one adds no visibility clause for the
                // current user. Every status other than -1, 93, 95 and 97 is kept.
                _filter = " (KeyProject.PStatus<>'-1' and KeyProject.PStatus<>'93' and KeyProject.PStatus<>'95' and KeyProject.PStatus<>'97')";
                return _filter;
            }
            if (queryParams.byfilter == -8887)
            {
                // This has the same shape as the -8888 preset but uses status set 8, 5, 3. The
                // visibility clause is the same text, so a change to one copy needs the same
                // change in the others.
                _filter = " KeyProject.PStatus in ('8','5','3')";
                if (user.UserID != -99)
                {

                    _filter = _filter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup " +
               " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return _filter;

            }
            if (queryParams.byfilter == -8886)
            {
                // This preset matches status 9 and applies the same visibility clause for users
                // other than -99.
                _filter = " KeyProject.PStatus in ('9')";
                if (user.UserID != -99)
                {
                    _filter = _filter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup " +
               " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return _filter;
            }
            if (queryParams.byfilter == -8885)
            {
                // This preset matches status 7 and applies the same visibility clause for users
                // other than -99.
                _filter = " KeyProject.PStatus in ('7')";
                if (user.UserID != -99)
                {

                    _filter = _filter + " and (ID in (select PID from KeyProjectGroup where A0188=" + user.UserID.ToString() + ") or ID in (select PID from KeyProjectGroup " +
               " where A0188 in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) or PCreater=" + user.UserID.ToString() + " or PCreater in (select A0188 from A01 where A0188!=-99 and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") or isnull(KeyProject.Share,0)=1)";
                }

                return _filter;

            }
            if (queryParams.byfilter == -8884)
            {
                // Adding ';' in front lets the first entry match too. For example, AttentionedList
                // "12;34;" becomes ";12;34;", which matches '%;12;%' for user 12. An entry only
                // matches if a ';' follows it.
                return " ';' + isnull(KeyProject.AttentionedList,'') like '%;" + user.UserID.ToString() + ";%'";
            }

            //猎头伙伴发布的新职位
            if (queryParams.byfilter == -7881)
            {
                // isnull turns a null HLYPID into 0, so only rows with a nonzero HLYPID and status
                // 93 match.
                _filter = " KeyProject.PStatus='93' and isnull(HLYPID,0)<>0 ";
                return _filter;
            }

            //已获取
            if (queryParams.byfilter == -7882)
            {
                // This matches rows with a nonzero HLYPID whose status is neither 93 nor 97.
                _filter = " (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97') and isnull(HLYPID,0)<>0 ";
                return _filter;
            }
            //未获取
            if (queryParams.byfilter == -7883)
            {
                // This matches rows with a nonzero HLYPID and status 97.
                _filter = " (KeyProject.PStatus='97') and isnull(HLYPID,0)<>0 ";
                return _filter;
            }


            //状态
            if (queryParams.status != null && queryParams.status != "")
            {
                // A status text not listed here adds nothing. This status filter is ANDed with the
                // jobStatus filter below. For example, status "Live" with jobStatus "Successful"
                // requires PStatus to be both '0' and '8', so no row can match.
                if (queryParams.status == "Live")
                {
                    _filter += " and KeyProject.PStatus in ('0')";
                }
                else if (queryParams.status == "Successful")
                {
                    _filter += " and KeyProject.PStatus in ('8','5','3')";
                }
                else if (queryParams.status == "Failed")
                {
                    _filter += " and KeyProject.PStatus in ('7')";
                }
                else if (queryParams.status == "Pending")
                {
                    _filter += " and KeyProject.PStatus in ('9')";
                }
                else if (queryParams.status == "1")
                {
                    // Status "1" uses the same AttentionedList match as the -8884 preset, applied
                    // to the current user.
                    _filter = _filter + " and ((';' + isnull(KeyProject.AttentionedList,'')) like '%;" + user.UserID.ToString() + ";%') ";
                }
            }

            //职位类型
            if (queryParams.jobsType != null && queryParams.jobsType != "")
            {
                // The current user's ID is compared with KeyProjectResume.RID. "1" keeps projects
                // that have such a row, and any other non-empty value keeps projects without one.
                if (queryParams.jobsType == "1")
                {
                    _filter = _filter + " and KeyProject.ID in (select PID from KeyProjectResume where RID=" + user.UserID.ToString() + ")";
                }
                else
                {
                    _filter = _filter + " and KeyProject.ID not in (select PID from KeyProjectResume where RID=" + user.UserID.ToString() + ")";
                }
            }

            //职位名称
            if (queryParams.jobTitle__icontains != null && queryParams.jobTitle__icontains != "")
            {
                // Doubling each single quote keeps a quote in the input inside the SQL string
                // literal instead of ending it.
                _filter = _filter + " and (PName like '%" + queryParams.jobTitle__icontains.Replace("'", "''") + "%') ";
            }

            // This is a contains match on the moref1 column, with quotes doubled the same way.
            if (queryParams.moref1 != null && queryParams.moref1 != "")
            {
                _filter = _filter + " and (moref1 like '%" + queryParams.moref1.Replace("'", "''") + "%') ";
            }

            // PResponse__icontains takes priority. PResponse is read only when it is empty, and it
            // then matches MainConsultant through a name pattern on A01.A0101 after trimming.
            if (queryParams.PResponse__icontains != null && queryParams.PResponse__icontains != "")
            {
                _filter = _filter + " and (PResponse like '%" + queryParams.PResponse__icontains.Replace("'", "''") + "%') ";
            }
            else if (queryParams.PResponse != null && queryParams.PResponse != "")
            {
                _filter = _filter + " and (KeyProject.MainConsultant in (select A0188 from A01 where A0101 like '%" + queryParams.PResponse.ToString().Trim().Replace("'", "''") + "%')) ";
            }

            //职位状态
            if (queryParams.jobStatus != null)
            {
                // Only null skips this block. An empty string passes the check but matches no
                // branch, so it adds nothing.
                if (queryParams.jobStatus == "Live")
                {
                    _filter += " and (KeyProject.PStatus in ('0','3','5')) ";
                }
                else if (queryParams.jobStatus == "Successful")
                {
                    _filter += " and (KeyProject.PStatus in ('8')) ";
                }
                else if (queryParams.jobStatus == "Pending")
                {
                    _filter += " and (KeyProject.PStatus in ('9')) ";
                }
                else if (queryParams.jobStatus == "Failed")
                {
                    _filter += " and (KeyProject.PStatus in ('7')) ";
                }
                else if(queryParams.jobStatus == "NewPHLY")
                {
                    // NewPHLY and NoGetPHLY test IsHaoLieYou = 1. GetPHLY tests a nonzero HLYPID
                    // instead.
                    _filter += " and (KeyProject.PStatus='93' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
                else if(queryParams.jobStatus == "GetPHLY")
                {
                    _filter += " and (KeyProject.PStatus<>'93' and KeyProject.PStatus<>'97' and isnull(HLYPID,0)<>0) ";
                }
                else if(queryParams.jobStatus == "NoGetPHLY")
                {
                    _filter += " and (KeyProject.PStatus='97' and isnull(KeyProject.IsHaoLieYou,0)=1) ";
                }
            }

            //客户
            if (queryParams.client__id__eq != 0)
            {
                _filter = _filter + " and (PCustomer=" + queryParams.client__id__eq.ToString() + ") ";
            }
            if (queryParams.client__name__icontains != null && queryParams.client__name__icontains != "")
            {
                // The customer name is matched after trimming cname on both sides, so leading or
                // trailing spaces stored in the column do not block a match.
                _filter = _filter + " and (PCustomer in (select id from keycustomer where ltrim(rtrim(cname)) like '%" + queryParams.client__name__icontains.Replace("'", "''") + "%'))";
            }

            //文件夹
            if (queryParams.folder_id != null && queryParams.folder_id != "")
            {
                // With a trailing % and no leading one, any FolderID that begins with the given
                // value matches.
                _filter = _filter + " and (KeyProject.ID in (select ProjectID from KeyProject_SC where FolderID like '" + queryParams.folder_id.Replace("'", "''") + "%'))";
            }

            if (queryParams.tags != null && queryParams.tags != "")
            {
                // Commas are replaced with a separator text before the tags go to
                // TZPShareData.FormatQuickFilterItem. The fragment it returns is appended
                // unchanged.
                string tags = queryParams.tags.Replace(",", " 并 ");
                _filter += TZPShareData.FormatQuickFilterItem("Tags", tags);
            }

            //行业
            if (queryParams.client__industry__id__eq != null && queryParams.client__industry__id__eq != "" && queryParams.client__industry__id__eq != "0")
            {
                // Non-blank items are joined into one bracketed OR group. index counts only
                // non-blank items, so the opening "(" is written once. For example, "3,,5" gives "
                // and (KeyProject.F1='3'  or KeyProject.F1='5'  )". A lone "0" is excluded by the
                // guard above.
                string[] items = queryParams.client__industry__id__eq.Split(',');
                int index = 0;
                foreach (string value in items)
                {
                    if (value.Trim() != "")
                    {
                        index = index + 1;
                        if (index == 1)
                        {
                            _filter = _filter + " and (KeyProject.F1='" + value.Replace("'", "''") + "' ";
                        }
                        else
                        {
                            _filter = _filter + " or KeyProject.F1='" + value.Replace("'", "''") + "' ";
                        }
                    }
                }
                // The group is closed only if it was opened. Input such as " , " opens nothing and
                // adds nothing.
                if (index > 0)
                {
                    _filter = _filter + " )";
                }

            }

            //职能
            if (queryParams.function_id != null && queryParams.function_id.ToString() != "" && queryParams.function_id.ToString() != "0")
            {
                // This works like the F1 group, but each item is a prefix LIKE on A0204, so "01"
                // also matches "0102".
                string[] items = queryParams.function_id.Split(',');
                int index = 0;
                foreach (string value in items)
                {
                    if (value.Trim() != "")
                    {
                        index = index + 1;
                        if (index == 1)
                        {
                            _filter = _filter + " and (KeyProject.A0204 like '" + value.Replace("'", "''") + "%' ";
                        }
                        else
                        {
                            _filter = _filter + " or KeyProject.A0204 like '" + value.Replace("'", "''") + "%' ";
                        }
                    }
                }
                if (index > 0)
                {
                    _filter = _filter + ") ";
                }
            }

            //地点
            if (queryParams.location_text != null && queryParams.location_text != "")
            {
                // Each non-blank location adds "... like '%x%' or", and only the first one carries
                // the opening " and (".
                string tmpstr = "";
                string[] items = queryParams.location_text.Split(',');
                foreach (string value in items)
                {
                    if (value.Trim() != "")
                    {
                        if (tmpstr == "")
                        {
                            tmpstr = " and ( KeyProject.F2 like '%" + value.Trim().Replace("'", "''") + "%' or";
                        }
                        else
                        {
                            tmpstr = tmpstr + " KeyProject.F2 like '%" + value.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                }
                if (tmpstr != "")
                {

                    // Dropping the last two characters removes the trailing "or" before the ")" is
                    // added. For example, "a, b" ends as " and ( KeyProject.F2 like '%a%' or
                    // KeyProject.F2 like '%b%' )".
                    tmpstr = tmpstr.Substring(0, tmpstr.Length - 2) + ")";
                    _filter = _filter + tmpstr;
                }
            }

            //我负责的 (创建者，组员包含我)
            if (queryParams.user_id != 0)
            {
                // user_id matches a project if that user created it or has any row in
                // KeyProjectGroup for it.
                _filter = _filter + " and ((KeyProject.PCreater=" + queryParams.user_id.ToString() + " or KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.user_id.ToString() + " ))) ";
            }
            //我是客户经理
            if (queryParams.bd_id != 0)
            {
                // The bd_id check stands alone, so it can combine with any one of the role filters
                // below.
                _filter = _filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.bd_id.ToString() + " and Type='BD')) ";
            }

            //我是主管
            if (queryParams.main_consultant_id != 0)
            {
                // The role IDs form an else-if chain, so only the first nonzero one applies. For
                // example, main_consultant_id 5 with pcreater_id 7 filters on the 'Main
                // Consultant' type only.
                _filter = _filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.main_consultant_id.ToString() + " and Type='Main Consultant')) ";
            }
            //我创建的
            else if (queryParams.pcreater_id != 0)
            {
                _filter = _filter + " and (KeyProject.PCreater=" + queryParams.pcreater_id.ToString() + ") ";
            }
            //我是合作猎头
            else if (queryParams.consultant_id != 0)
            {
                _filter = _filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.consultant_id.ToString() + " and Type='Consultant')) ";
            }
            //我是研究员
            else if (queryParams.researcher_id != 0)
            {
                _filter = _filter + " and (KeyProject.ID in (select PID from KeyProjectGroup where A0188=" + queryParams.researcher_id.ToString() + " and Type='Researcher')) ";
            }

            //团队成员的职位
            if (queryParams.team_id != null && queryParams.team_id.ToString() != "" && queryParams.team_id.ToString() != "0")
            {
                // When GetProjectFilterFlagParam returns "1", a team matches only through group
                // membership. Otherwise, projects created by anyone whose Dept_Code starts with
                // team_id also match.
                if (GlobalView.GetProjectFilterFlagParam() == "1")
                {
                    _filter = _filter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%'))  )";
                }
                else
                {
                    _filter = _filter + " and (ID in (select PID from KeyProjectGroup where A0188 in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%')) or PCreater in (select A0188 from A01 where Dept_Code like '" + queryParams.team_id.ToString().Replace("'", "''") + "%') )";
                }
            }

            // Every clause above starts with " and", so Substring(4) leaves a valid expression. A
            // filter that is empty after trimming becomes "1=1", which matches every row.
            if (_filter.Trim() != "")
            {
                _filter = _filter.Substring(4, _filter.Length - 4);
            }
            else
            {
                return "1=1";
            }

            return _filter;

        }

        /// <summary>
        /// The inner joins drop any KeyProjectCompany row whose project, that project's customer,
        /// or CreUser has no matching row in KeyProject, KeyCustomer or A01. If no rows remain, the
        /// result is an empty list.
        /// </summary>
        public Object GetJobOrderListByCompanyID(int CustomerID)
        {
            TDataAccess DA = new TDataAccess();
            string sql = "";
            sql = "select A01.A0188,KeyProjectCompany.ID,KeyProjectCompany.CreDate,KeyProjectCompany.PID,KeyProject.PName,KeyProject.PCustomer,KeyCustomer.CName,A01.A0101 from KeyProjectCompany " +
                "inner join KeyProject on KeyProjectCompany.PID=KeyProject.ID inner join KeyCustomer on KeyProject.PCustomer=KeyCustomer.ID inner join A01 on A01.A0188=KeyProjectCompany.CreUser where KeyProjectCompany.CID=" + CustomerID.ToString();
            DataView dv = DA.ExecuteWithQuery(sql).Tables[0].DefaultView;
            List<object> liobj = new List<object>();
            object obj;

            foreach (DataRowView drv in dv)
            {
                // Each row becomes a nested object: the job holds its client with type "client",
                // and sender comes from A01. The ID columns are parsed to int from their text
                // form.
                obj = new
                {
                    didcontact = drv["CreDate"].ToString(),
                    job = new { id = int.Parse(drv["PID"].ToString()), name = drv["PName"].ToString(), client = new { type = "client", name = drv["CName"].ToString(), id = int.Parse(drv["PCustomer"].ToString()) } },
                    company_id = CustomerID,
                    sender = new { name = drv["A0101"].ToString(), id = int.Parse(drv["A0188"].ToString()) },
                    id = int.Parse(drv["ID"].ToString())
                };

                liobj.Add(obj);
            }
            return liobj;
        }

        public Object AddTags(string tags, int id)
        {
            TDataAccess DA = new TDataAccess();
            string sql = "";
            // Commas are stored as semicolons, so "a,b" is saved as "a;b". LastUpdateDate is set
            // in the same statement.
            sql = "update KeyProject set Tags='" + tags.Replace(",", ";").Replace("'", "''") + "',LastUpdateDate=getdate() where id=" + id.ToString();
            DA.ExecuteNonQuery(sql);

            List<Tag> list = new List<Tag>();

            // The response always says ok with an empty Tag list. It does not depend on the
            // update's outcome and does not reread the saved tags.
            return new
            {
                ok = true,
                tags = list
            };
        }

        public object GetLiveJobs()
        {
            // This always returns an empty joborder_livejobs list.
            return new List<joborder_livejobs>();
        }

        /// <summary>
        /// post.candidate_ids holds resume IDs for job PID. Those with no KeyProjectResume row only
        /// lose their keymatching row. The others are removed from the job in one batch, together
        /// with their dependent rows, and then the counters are recounted. Any exception is caught
        /// and returned as ok false with poolnocv "0".
        /// </summary>
        public Object DelShortList(dynamic post, int PID)
        {

            try
            {
                // User -99 skips both permission checks. Everyone else needs right "24010208" for
                // any removal at all.
                if (user.UserID != -99)
                {
                    if (!TWebUser.HaveRight("24010208", user.UserID))
                    {
                        return new
                        {
                            ok = false,
                            error_code = "0",
                            error_message = "没有权限操作，请联系系统管理员授权"
                        };
                    }
                }

                TDataAccess DA = new TDataAccess();
                string sql = "";
                string sids = "";
                int sidslength = 0;
                // Because post is dynamic, the foreach converts each element of candidate_ids to
                // int at run time.
                foreach (int RID in post.candidate_ids)
                {

                    sql = "select count(1) from keyprojectresume where rid=" + RID + " and PID=" + PID.ToString();
                    // A candidate who is only in keymatching loses that row, and MatchCnt drops by
                    // one for each such candidate. The count is not recomputed from the table.
                    if (int.Parse(DA.ExecuteScalar(sql).ToString()) == 0)
                    {
                        sql = "delete from keymatching where PID=" + PID.ToString() + " and RID=" + RID;
                        sql = sql + " update KeyProject set MatchCnt=isnull(MatchCnt,0)-1 where ID=" + PID.ToString();
                        DA.ExecuteNonQuery(sql);
                        continue;
                    }
                    else
                    {
                        // Each candidate on the list is collected into a comma list for the IN
                        // clauses below, and sidslength counts them.
                        sids = sids + RID.ToString() + ",";
                        sidslength++;
                    }


                }

                // When every candidate was keymatching-only, poolnocv is the boolean true, not a
                // count.
                if (sidslength == 0)
                {
                    return new
                    {
                        ok = true,
                        poolnocv = true
                    };
                }

                // This drops the trailing comma, so "12,15," becomes "12,15".
                sids = sids.Substring(0, sids.Length - 1);

                ////批量移出时，要验证权限
                if (sidslength > 1)
                {
                    if (user.UserID != -99)
                    {
                        if (!TWebUser.HaveRight("24010209", user.UserID))
                        {
                            return new
                            {
                                ok = false,
                                error_code = "0",
                                error_message = "没有权限操作，请联系系统管理员授权"
                            };
                        }
                    }
                }

                // KeyProjectLink is deleted first because its subquery finds PRID values through
                // KeyProjectResume rows that the last statement of the batch removes.
                sql = "delete from KeyProjectLink where PRID in (select ID from KeyProjectResume where PID=" + PID.ToString() + " and RID in (" + sids + "))";
                if (GlobalView.GetProjectTSFlagParam() == "1")
                {
                    sql = sql + " delete from ProjectTS where PID=" + PID.ToString() + " and RID in (" + sids + ")";
                }
                // The ZPResumeInfo_Block delete filters on ResumeID only, so it is not limited to
                // this PID.
                if (GlobalView.LockFlag1() > 0)
                {
                    sql = sql + " delete from ZPResumeInfo_Block where ResumeID in (" + sids + ")";
                }
                sql = sql + " delete from KeyProjectResume where PID=" + PID.ToString() + " and RID in (" + sids + ")";
                // All statements in this batch go to the database in one ExecuteNonQuery call. Its
                // boolean result decides between the cleanup path and the ok false reply.
                if (DA.ExecuteNonQuery(sql))
                {
                    string total;
                    sql = "select count(1) from KeyProjectResume where PID=" + PID.ToString();
                    // The new count of listed candidates is written to CVCnt and also returned as
                    // poolnocv.
                    total = DA.ExecuteScalar(sql).ToString();

                    sql = "update KeyProject set CVCnt=" + total + " where id=" + PID.ToString();
                    DA.ExecuteNonQuery(sql);

                    // This loop runs over every entry in candidate_ids, including the
                    // keymatching-only ones, because the deletes are scoped by PID and RID.
                    foreach (int RID in post.candidate_ids)
                    {
                        //删除备注，推荐，顾问面谈
                        try
                        {
                            sql = "delete from KeyProjectPRNote where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            sql = "delete from  KeyPR_ToPM where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            sql = "delete from  KeyPR_Recommend where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            sql = "delete from KeyInterviewNew where Type=1 and PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            //猎头伙伴的处理
                            sql = "delete from KeyProject_LY where PID=" + PID.ToString() + " and ResumeID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            //已经客户确认的职位 的删除
                            sql = "select count(1) from KeyLYMoneyCash1 where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            if (DA.ExecuteScalar(sql).ToString() != "0")
                            {
                                GlobalProject.CancelLYRevenueAllocation(PID.ToString(), RID.ToString());
                            }
                        }
                        catch (Exception e)
                        {

                        }

                    }

                    // CVCnt, ReCnt, IV3Cnt and LYCnt are rebuilt from full counts in one batch.
                    // Because each subquery always returns one row, a count of 0 is written when
                    // nothing remains.
                    sql = "update keyproject set CVCnt=t2.f1 from (select count(*) f1 from keyprojectresume where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString() +
                        " update keyproject set ReCnt=t2.f1 from (select count(*) f1 from KeyPR_Recommend where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString() +
                        " update keyproject set IV3Cnt=t2.f1 from (select count(*) f1 from KeyInterviewnew where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString() +
                        " update keyproject set LYCnt=t2.f1 from (select count(*) f1 from KeyProject_LY where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString();
                    DA.ExecuteNonQuery(sql);

                    // Because of the group by, no row comes back when no Onboard notes remain. The
                    // join then finds nothing, so OnboardCnt keeps its old value instead of
                    // becoming 0.
                    sql = "update keyproject set OnboardCnt=t2.f1 from (select count(*) f1,pid from keyprojectprnote where  PID=" + PID.ToString() + " and type='Onboard' group by pid) t2 where t2.pid=keyproject.id";
                    DA.ExecuteNonQuery(sql);

                    return new
                    {
                        ok = true,
                        poolnocv = total
                    };
                }
                else
                {
                    // This is reached when the delete batch reports false. In that case no
                    // dependent rows are removed and no counters are recounted.
                    return new
                    {
                        ok = false,
                        poolnocv = "0"
                    };
                }
            }
            catch (Exception e)
            {
                return new
                {
                    ok = false,
                    poolnocv = "0"
                };
            }
        }

        /// <summary>
        /// post.sids holds KeyProjectResume row IDs rather than resume IDs. Each one is resolved to
        /// its RID and PID and removed separately, so a single call can touch several jobs. Right
        /// "24010209" is required before any removal, except for user -99.
        /// </summary>
        public Object PipelineDelShortList(dynamic post)
        {
            try
            {
                if (user.UserID != -99)
                {
                    if (!TWebUser.HaveRight("24010209", user.UserID))
                    {
                        return new
                        {
                            ok = false,
                            error_code = "0",
                            error_message = "没有权限操作，请联系系统管理员授权"
                        };
                    }
                }

                TDataAccess DA = new TDataAccess();
                string sql = "";
                int total = 0;


                foreach (int sid in post.sids)
                {
                    int RID = 0;
                    int PID = 0;

                    // total counts every sid processed, even when its delete reports false, and
                    // the method returns that number as poolnocv.
                    total++;
                    sql = "select RID,PID from KeyProjectResume where ID=" + sid.ToString();
                    // If no row has this ID, RID and PID stay 0, and the statements below then run
                    // with PID=0 and RID=0.
                    SqlDataReader dr = DA.ExecuteReader(sql);
                    while (dr.Read())
                    {
                        RID = int.Parse(dr["RID"].ToString());
                        PID = int.Parse(dr["PID"].ToString());

                    }
                    // The reader and the connection are closed before the next call on DA.
                    dr.Close();
                    DA.Close();
                    sql = "delete from KeyProjectLink where PRID in (select ID from KeyProjectResume where PID=" + PID.ToString() + " and RID=" + RID.ToString() + ")";
                    if (GlobalView.GetProjectTSFlagParam() == "1")
                    {
                        sql = sql + " delete from ProjectTS where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                    }
                    if (GlobalView.LockFlag1() >0)
                    {
                        sql = sql + " delete from ZPResumeInfo_Block where ResumeID in (" + RID.ToString() + ")";
                    }
                    // Each sid gets its own batch, deleting KeyProjectLink first and
                    // KeyProjectResume last, for the same reason as in DelShortList.
                    sql = sql + " delete from KeyProjectResume where PID=" + PID.ToString() + " and RID in (" + RID.ToString() + ")";
                    if (DA.ExecuteNonQuery(sql))
                    {
                        string cvcnt;
                        sql = "select count(1) from KeyProjectResume where PID=" + PID.ToString();
                        cvcnt = DA.ExecuteScalar(sql).ToString();

                        sql = "update KeyProject set CVCnt=" + cvcnt + " where id=" + PID.ToString();
                        DA.ExecuteNonQuery(sql);

                        //删除备注，推荐，顾问面谈
                        try
                        {
                            // Unlike DelShortList, this cleanup does not delete KeyPR_ToPM rows.
                            sql = "delete from KeyProjectPRNote where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            sql = "delete from  KeyPR_Recommend where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            sql = "delete from KeyInterviewNew where Type=1 and PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);


                            //猎头伙伴的处理
                            sql = "delete from KeyProject_LY where PID=" + PID.ToString() + " and ResumeID=" + RID.ToString();
                            DA.ExecuteNonQuery(sql);

                            //已经客户确认的职位 的删除
                            sql = "select count(1) from KeyLYMoneyCash1 where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                            // As in DelShortList, revenue allocation is cancelled only when
                            // KeyLYMoneyCash1 has rows for this pair.
                            if (DA.ExecuteScalar(sql).ToString() != "0")
                            {
                                GlobalProject.CancelLYRevenueAllocation(PID.ToString(), RID.ToString());
                            }
                        }
                        catch (Exception e)
                        {

                        }

                        // The counters are recounted for this sid's PID. OnboardCnt has no group
                        // by here, so it becomes 0 when no Onboard notes remain.
                        sql = "update keyproject set ReCnt=t2.f1 from (select count(*) f1 from KeyPR_Recommend where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString() +
                            " update keyproject set IV3Cnt=t2.f1 from (select count(*) f1 from KeyInterviewnew where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString() +
                            " update keyproject set LYCnt=t2.f1 from (select count(*) f1 from KeyProject_LY where PID=" + PID.ToString() + ") t2 where keyproject.id=" + PID.ToString() +
                            " update keyproject set OnboardCnt=t2.f1 from (select count(*) f1 from keyprojectprnote where PID=" + PID.ToString() + " and type='Onboard') t2 where keyproject.id=" + PID.ToString();
                        DA.ExecuteNonQuery(sql);
                    }
                }



                // poolnocv carries the number of sids processed as a string, not the number of
                // candidates left on a job.
                return new
                {
                    ok = true,
                    poolnocv = total.ToString()
                };
            }
            catch (Exception e)
            {
                return new
                {
                    ok = false,
                    poolnocv = "0"
                };
            }
        }


    }
}
