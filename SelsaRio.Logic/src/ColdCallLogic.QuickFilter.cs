/*
 * Turns the quick-filter fields of a QueryParams object into the text of a SQL condition over
 * ZPResumeInfoAutoSave rows, mixing in the current user's ID from the enclosing class's user
 * field. A few byfilter codes short-circuit and return a finished condition at once. Otherwise
 * most populated fields append an independent ' and …' clause, often an in/not in subquery against
 * related tables, to one growing string. Switches read through GlobalView choose between
 * alternative clause shapes, and TZPShareData and TWebUser helpers supply some fragments. At the
 * end the leading connector is stripped, and an empty result may become a match-nothing condition
 * for users lacking a particular right.
 */
using System;

using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    public partial class ColdCallLogic : BaseLogic
    {
        /// <summary>
        /// 快捷筛选
        /// </summary>
        private string GetQuickFilter(QueryParams queryParams)
        {
            // filter accumulates every clause. Each clause built inline starts with ' and', and
            // only the final step removes the first connector, so sections can be appended in any
            // order without tracking whether something came before. The same variable also
            // collects the text-search suffix in the -88861 branch.
            string filter = "";
            // The byfilter codes below return immediately with a self-contained condition that has
            // no leading ' and'. None of the later fields, the final four-character trim or the
            // empty-result replacement apply to them. Only -88861 still reads another field
            // (keyword).
            if (queryParams.byfilter == -8885)//是自己同意的
            {
                // AttentionedList holds user IDs separated by semicolons. Prefixing ';' lets the
                // first ID match the same pattern as the rest. For example, the list '12;34;'
                // becomes ';12;34;', which contains both ';12;' and ';34;'. An ID is found only
                // when a ';' follows it in the stored list. isnull turns a NULL list into '', so
                // such rows simply fail to match.
                return " (';' + isnull(ZPResumeInfoAutoSave.AttentionedList,'') like '%;" + user.UserID + ";%') ";
            }
            else if (queryParams.byfilter == -8811)//是自己笔记的
            {
                // Keeps resumes that have a note row written by this user between midnight three
                // calendar months ago and 23:01:01 today. Both bounds are 'yyyy-MM-dd HH:mm:ss'
                // strings handed to between, so both ends are inclusive. distinct only shortens
                // the subquery list and does not change which rows pass the in test.
                return " (ZPResumeInfoAutoSave.ID in (select distinct ResumeID from ZPResumeInfoAutoSave_R_N where LastUser=" + user.UserID + " and LastDate between '" + DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "')) ";
            }
            else if (queryParams.byfilter == -8888)//项目匹配人选
            {
                // -8888, like -8889 below, returns an empty string, so the caller gets no
                // condition at all from this method for that code, whatever else queryParams
                // holds.
                return "";
            }                
            else if (queryParams.byfilter == -8812)//自己录入的项目
            {
                // KeyProjectResume rows must carry one of the listed status codes and their RID
                // must also appear in keypr_recommend under this user's RA0188. Both tests apply
                // to the same KeyProjectResume row before its RID is used to pick resumes.
                return " (ZPResumeInfoAutoSave.ID in  (select RID from KeyProjectResume where( KeyProjectResume.Status in ('4','45') and KeyProjectResume.RID in (select RID from keypr_recommend where RA0188=" + user.UserID + ")))) ";
            }
            else if (queryParams.byfilter == -8813)//录入的项目
            {
                // InterviewUser is wrapped in isnull(...,0), so rows without an interviewer become
                // 0 and never equal a real user ID. The status codes here are a different set from
                // the -8812 branch.
                return " (ZPResumeInfoAutoSave.ID in (select RID from KeyProjectResume where isnull(KeyProjectResume.InterviewUser,0)=" + user.UserID + " and KeyProjectResume.Status in ('5','53','56','58','59','60'))) ";
            }
            else if (queryParams.byfilter == -8887)//关联人选
            {
                // -8887 and -8886 split the rows on whether A0118 is non-empty. NULL and '' count
                // the same because of isnull, so the two codes select exact complements of each
                // other.
                return " isnull(ZPResumeInfoAutoSave.A0118,'')<>'' ";
            }
            else if (queryParams.byfilter == -8886)//未关联人选
            {
                return " isnull(ZPResumeInfoAutoSave.A0118,'')='' ";
            }
            else if (queryParams.byfilter == -88861)//扫描简历
            {
                // Only -88861 looks at keyword in the short-circuit group. With a keyword, the
                // text-search fragment is appended directly after the closing parenthesis of the
                // base condition, so that fragment must carry its own connector. Without one, the
                // base condition alone is returned.
                if (queryParams.keyword != null)
                {
                    string drive = "";
                    // Plus signs become spaces before the text search, so 'java+sql' is searched
                    // as 'java sql'.
                    string data = queryParams.keyword.Replace("+", " ");
                    // drive is passed by ref to the helper; whatever it is set to is not used
                    // afterwards.
                    filter += TZPShareData.GetQuickFilterFullText(data, ref drive);
                    // Base condition: resumes recommended through KeyPR_Recommend to projects
                    // whose pcustomer is one of the fid values that keyconnect lists for this
                    // user's ID.
                    return " (ZPResumeInfoAutoSave.id IN (select RID from KeyPR_Recommend where pid in (select id from keyproject where pcustomer in (select fid from keyconnect where id=" + user.UserID + ")))) " + filter;
                }
                else
                {
                    // The same base condition as the keyword branch, returned without its outer
                    // parentheses and without any text-search suffix.
                    return " ZPResumeInfoAutoSave.id IN (select RID from KeyPR_Recommend where pid in (select id from keyproject where pcustomer in (select fid from keyconnect where id=" + user.UserID + "))) ";
                }
            }
            else if (queryParams.byfilter == -8889)//其他
            {
                // -8889 also yields no condition. Any other byfilter value, including 0, falls
                // through to the field-by-field build below.
                return "";
            } 

            // type__eq selects a CVType class or a per-user relation. Only one branch can run, and
            // an unrecognised value adds nothing.
            if (queryParams.type__eq != null)
            {
                if (queryParams.type__eq == "contact")
                {
                    // isnull(CVType,0) makes NULL count as 0, so rows with no type never match 2,
                    // 3 or 4 in the contact, coldcall and self branches.
                    filter += " and isnull(ZPResumeInfoAutoSave.CVType,0)=2";
                }
                else if (queryParams.type__eq == "coldcall")
                {
                    filter += " and isnull(ZPResumeInfoAutoSave.CVType,0)=3";
                }
                else if (queryParams.type__eq == "简历")
                {
                    // Here the NULL default is 1, so a row with a NULL CVType becomes 1 and passes
                    // this test together with rows explicitly stored as 1.
                    filter += " and isnull(ZPResumeInfoAutoSave.CVType,1)=1";
                }
                else if (queryParams.type__eq == "1")//已笔记
                {
                    // Unlike byfilter -8811 there is no date window: any note row this user ever
                    // wrote qualifies.
                    filter += " and ((ZPResumeInfoAutoSave.ID in (select distinct ResumeID from ZPResumeInfoAutoSave_R_N where LastUser=" + user.UserID + " ))) ";
                }
                else if (queryParams.type__eq == "2")//我同意
                {
                    // Same semicolon-list membership test as byfilter -8885, but added as one
                    // clause among others instead of replacing the whole filter.
                    filter += " and ( (';' + isnull(ZPResumeInfoAutoSave.AttentionedList,'') like '%;" + user.UserID + ";%')) ";
                }
                else if (queryParams.type__eq == "3")//七天内浏览
                {
                    // Seven-day browse window over this user's ZPSS1_0 click rows. It starts at
                    // midnight of the date seven days before now and ends at 23:01:01 today. For
                    // example, run on day D at any hour, it covers D-7 00:00:00 through D
                    // 23:01:01, eight calendar dates.
                    filter += " and ((ZPResumeInfoAutoSave.ID in (select distinct ResumeID from ZPSS1_0 where A0188=" + user.UserID + " and ClickTime between '" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:01:01") + "'))) ";
                }
                else if (queryParams.type__eq == "4")//录入过的人选
                {
                    // Restricts to resumes whose CreUser is the current user; a NULL CreUser never
                    // matches.
                    filter += " and (ZPResumeInfoAutoSave.CreUser=" + user.UserID + ") ";
                }
                else if (queryParams.type__eq == "self")
                {
                    filter += " and isnull(ZPResumeInfoAutoSave.CVType,0)=4";
                }
            }
            
            // Keyword text search. drive is a ref argument of the helper and its returned value is
            // discarded.
            if (queryParams.keyword != null)
            {
                string drive = "";
                string keyword = queryParams.keyword;
                // Keywords containing 'c++' in any letter case skip the '+'-to-space rule, which
                // would otherwise reduce 'c++' to 'c' followed by blanks.
                if (queryParams.keyword.ToLower().IndexOf("c++") >= 0)
                {
                    // With the GetCSearchFlagParam switch at '1', the spellings 'c++' and 'C++'
                    // are rewritten to 'CCC' before searching. With the switch off, the keyword
                    // reaches the helper unchanged, plus signs included.
                    if (GlobalView.GetCSearchFlagParam() == "1")
                    {
                        keyword = keyword.Replace("c++", "CCC").Replace("C++", "CCC");
                    }
                }
                else
                {
                    // Outside the c++ case every '+' becomes a space, so 'java+python' reaches the
                    // helper as 'java python'.
                    keyword = queryParams.keyword.Replace("+", " ");
                }
                // The fragment from GetQuickFilterFullTextAutoSave is concatenated as-is. It can
                // be the first thing in filter, so it has to begin with the same four-character
                // connector that the final trim removes.
                filter += TZPShareData.GetQuickFilterFullTextAutoSave(keyword, ref drive);
            }

            // exclude hides resumes this user clicked (ZPSS1_0 rows) at or after a cutoff. Each
            // option counts today as one of its days, so the cutoff is midnight of today minus
            // (days − 1). last_one_day starts at today's midnight, last_two_days at yesterday's,
            // last_one_week six days back, last_one_month 29 days back. An unknown value leaves
            // excludeDate empty, and no clause is added.
            if (queryParams.exclude != null)//排除近期看过的
            {
                string excludeDate = "";
                if (queryParams.exclude == "last_one_day")
                {
                    // DateTime.Now.Date drops the time of day, so the HH:mm:ss part formats as
                    // 00:00:00 in every option.
                    excludeDate = DateTime.Now.Date.AddDays(0).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_two_days")
                {
                    excludeDate = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_three_days")
                {
                    excludeDate = DateTime.Now.Date.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_four_days")
                {
                    excludeDate = DateTime.Now.Date.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_five_days")
                {
                    excludeDate = DateTime.Now.Date.AddDays(-4).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_one_week")
                {
                    // One week is 6 days back from today's midnight, so today plus the six
                    // previous dates make seven days; two weeks similarly uses 13.
                    excludeDate = DateTime.Now.Date.AddDays(-6).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_two_weeks")
                {
                    excludeDate = DateTime.Now.Date.AddDays(-13).ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (queryParams.exclude == "last_one_month")
                {
                    // One month is a fixed 30 days counted this way (29 back plus today), not a
                    // calendar month.
                    excludeDate = DateTime.Now.Date.AddDays(-29).ToString("yyyy-MM-dd HH:mm:ss");
                }

                // Only a recognised exclude value produces a cutoff; the Trim check is what skips
                // the clause for anything else.
                if (excludeDate.Trim() != "")
                {
                    // not in against the click subquery: a single qualifying click by this user
                    // drops the resume. Clicks by other users do not count.
                    filter += " and ZPResumeInfoAutoSave.ID not in (select ResumeID from ZPSS1_0 where ZPSS1_0.A0188=" + user.UserID + " and ZPSS1_0.ClickTime>='" + excludeDate + "') ";
                }
            }

            // Searches by resume ID when id is non-empty.
            if (!Convert.IsDBNull(queryParams.id) && queryParams.id != null && queryParams.id != "")//编号搜索
            {
                // A value that TWebShareData.IsNum accepts is appended unquoted as a numeric
                // comparison on ID.
                if (TWebShareData.IsNum(queryParams.id))
                {
                    filter += " and ZPResumeInfoAutoSave.ID=" + queryParams.id;
                }
                else
                {
                    // A non-numeric ID appends ' and 1=2', which no row satisfies, so the search
                    // comes back empty instead of silently ignoring the ID.
                    filter += " and 1=2";
                }
            }

            // another picks a column by its label and matches another_value as a substring with
            // like '%…%'. Both must be non-empty, and an unknown label adds nothing. Doubling
            // single quotes keeps the value inside the SQL string literal. % and _ in the value
            // keep their like wildcard meaning.
            if (queryParams.another != null && queryParams.another != "" && queryParams.another_value != null && queryParams.another_value != "")//其他
            {
                if (queryParams.another == "学校")
                {
                    // Each label maps to one column of the resume row itself; the attachment-name
                    // label further down is the only one using another table.
                    filter += " and ZPResumeInfoAutoSave.School like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
                else if (queryParams.another == "QQ")
                {
                    filter += " and ZPResumeInfoAutoSave.CVQQ like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
                else if (queryParams.another == "微信")
                {
                    filter += " and ZPResumeInfoAutoSave.WeiXin like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
                else if (queryParams.another == "主题")
                {
                    filter += " and ZPResumeInfoAutoSave.Subject like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
                else if (queryParams.another == "户口")
                {
                    filter += " and ZPResumeInfoAutoSave.A0111 like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
                else if (queryParams.another == "部门")
                {
                    filter += " and ZPResumeInfoAutoSave.A0209 like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
                else if (queryParams.another == "附件名称")
                {
                    // The attachment-name label searches the attachment table by file name. It
                    // ties rows back through ZPResumeInfoAutoSave_id, and NULL file names are
                    // excluded explicitly.
                    filter += " and ZPResumeInfoAutoSave.ID in (select ZPResumeInfoAutoSave_id from ZPResumeInfoAutoSave_annex_other where filename is not null and filename like '%" + queryParams.another_value.Replace("'", "''") + "%') ";
                }
                else if (queryParams.another == "地址")
                {
                    filter += " and ZPResumeInfoAutoSave.Address like '%" + queryParams.another_value.Replace("'", "''") + "%' ";
                }
            }

            // Marital status compares A0105 for exact equality, not as a substring.
            if (queryParams.marrysituation != null && queryParams.marrysituation != "")//婚姻状况
            {
                filter += " and ZPResumeInfoAutoSave.A0105='" + queryParams.marrysituation.Replace("'", "''") + "' ";
            }

            //加入项目或部门
            if (queryParams.chooseFor != 0)
            {
                // chooseFor is the target the list is picking candidates for: a department when
                // chooseType is non-zero, a project when it is zero. Resumes already attached to
                // that target are left out.
                if (queryParams.chooseType != 0)//筛选人才库部门
                {
                    // isnull(RID,0) keeps NULL RIDs out of the not in list. One NULL would make
                    // the not in test unknown for every row and so exclude everything.
                    filter += " and ZPResumeInfoAutoSave.ID not in (select isnull(RID,0) from KeyDeptResume where DeptID=" + queryParams.chooseFor + ")";
                }
                else//筛选人才库项目
                {
                    // Same exclusion for projects, keyed by PID in KeyProjectResume.
                    filter += " and ZPResumeInfoAutoSave.ID not in (select isnull(RID,0) from KeyProjectResume where PID=" + queryParams.chooseFor + ")";
                }
            }

            //有无简历附件筛选
            if (queryParams.attachment_relate != 0)
            {
                // attachment_relate is compared with the attachment type, with NULL types read as
                // 0. Since only non-zero values reach here, untyped attachments never match.
                filter += " and ZPResumeInfoAutoSave.ID in ( select ZPResumeInfoAutoSave_id from ZPResumeInfoAutoSave_annex_other where isnull(type,0)=" + queryParams.attachment_relate + ")";
            }

            // job must contain something other than spaces to be used at all.
            if (queryParams.job != null && queryParams.job.Trim() != "")
            {
                string job = "";
                // The text is split on single spaces, and each non-empty word becomes a
                // project-name substring test; the tests are ORed together.
                foreach (string param in queryParams.job.Split(' '))
                {
                    if (param.Trim() != "") job = job + " KeyProject.PName like '%" + param.Replace("'", "''") + "%' or";
                }
                if (job.Trim() != "")
                {
                    // For 'java dev' the loop builds ' KeyProject.PName like '%java%' or
                    // KeyProject.PName like '%dev%' or'. Cutting the last two characters removes
                    // the trailing 'or', leaving a harmless trailing space. Resumes linked through
                    // KeyProjectResume to any project whose PName contains any of the words then
                    // pass.
                    job = job.Substring(0, job.Length - 2);
                    filter = filter + " and ZPResumeInfoAutoSave.ID in (select RID from KeyProjectResume where PID in (select ID from KeyProject where " + job + "))";
                }
            }
             
            // tags goes through FormatQuickFilterItemForAndOr for column A9901, and ' and ' is
            // prefixed here. So that helper returns a bare condition, unlike the keyword helpers
            // above, whose output is appended directly.
            if (queryParams.tags != null && queryParams.tags != null) {
                filter += " and " + TZPShareData.FormatQuickFilterItemForAndOr("ZPResumeInfoAutoSave.A9901", queryParams.tags.Trim());
            }

            // english_level__eq_text is a comma list. The same build-then-cut-'or' pattern as job
            // produces a parenthesised OR of F2 substring matches. For example, 'CET4,CET6' gives
            // (F2 like '%CET4%' or F2 like '%CET6%') on the resume table.
            if (queryParams.english_level__eq_text != null && queryParams.english_level__eq_text != "")
            {
                string course = "";
                foreach (string param in queryParams.english_level__eq_text.Split(','))
                {
                    if (param.Trim() != "") course = course + " ZPResumeInfoAutoSave.F2 like '%" + param.Replace("'", "''") + "%' or";
                }
                if (course.Trim() != "")
                {
                    course = course.Substring(0, course.Length - 2);
                    filter = filter + " and (" + course + ")";
                }
            }

            // Candidate status filter. Four shapes are tried in order: the
            // GetRCStatusSearchFlagParam switch at '1', status_type '所有', status_type '自己操作', and
            // a fallback. In every shape '无状态' matches NULL or empty CVStatus. Other values become
            // a subquery on a per-user or project table, a CVStatus label compared for equality,
            // or both.
            if (queryParams.status__eq != null)
            {
                // With the switch on, Active, Inactive, Need Contact and Unconnected look up this
                // user's own rows in the KeyCVStatus* tables. The pipeline statuses (Shortlist
                // through Formal) need both the matching CVStatus label and a project-side record
                // touched by this user or by anyone in the A01 set that TWebUser.GetTableFilter
                // returns for this user.
                if (GlobalView.GetRCStatusSearchFlagParam() == "1")
                {
                    if (queryParams.status__eq == "无状态")
                    {
                        filter += " and ( CVStatus is null or CVStatus = '' )";
                    }
                    else
                    {
                        // cvstatus collects a plain label for one equality test after the chain.
                        // Branches that already appended their own subquery leave it empty, so no
                        // second test is added for them.
                        string cvstatus = "";
                        // Active reads this user's rows in KeyCVStatusActive rather than the
                        // CVStatus column, so a resume counts as active only for the user who
                        // marked it.
                        if (queryParams.status__eq == "Active")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusActive where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Inactive")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusInactive where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
                        {
                            // 'Need Contract' and 'Need Contact' are accepted as the same value in
                            // every shape.
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusNeedContact where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Block")
                        {
                            cvstatus = "黑名单";
                        }
                        else if (queryParams.status__eq == "Shortlist")
                        {
                            // Shortlist needs the stored label '加入项目' and a KeyProjectResume row
                            // with one of the listed status codes. That row's LastA0188 must be
                            // this user or someone in the GetTableFilter set, so the label and the
                            // project row must agree.
                            filter += " and ZPResumeInfoAutoSave.CVStatus='加入项目' and ZPResumeInfoAutoSave.ID in (select RID from KeyProjectResume where KeyProjectResume.Status in ('0','1','10','12','13','14','15','18') and (LastA0188=" + user.UserID + " or LastA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Recommend")
                        {
                            // Recommend pairs the label '推荐客户' with a KeyPR_Recommend row in
                            // status '4' or '45' whose RA0188 is this user or in the A01 set.
                            filter += " and ZPResumeInfoAutoSave.CVStatus='推荐客户' and ZPResumeInfoAutoSave.ID in (select RID from KeyPR_Recommend where Status in ('4','45') and (RA0188=" + user.UserID + " or RA0188 in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Interview")
                        {
                            // Interview pairs the label '客户面试' with a KeyProjectPRNote of type
                            // 'ClientInterview' modified by this user or the A01 set. NULL types
                            // are read as '' and never match.
                            filter += " and ZPResumeInfoAutoSave.CVStatus='客户面试' and ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where (ModifyUser=" + user.UserID + " or ModifyUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) and isnull(Type,'')='ClientInterview') ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Successful")
                        {
                            // Successful and the two placement statuses read KeyProject_LY.
                            // Successful wants WorkDate2 still NULL, while Onboard and Formal want
                            // a WorkDate2 plus a specific LYStatus code, each alongside its
                            // CVStatus label.
                            filter += " and ZPResumeInfoAutoSave.CVStatus='成功Offer' and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyProject_LY where WorkDate2 is null and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Onboard")
                        {
                            filter += " and ZPResumeInfoAutoSave.CVStatus='保证期中' and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyProject_LY where WorkDate2 is not null and LYStatus='77' and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Formal")
                        {
                            filter += " and ZPResumeInfoAutoSave.CVStatus='过保证期' and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyProject_LY where WorkDate2 is not null and LYStatus='78' and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + "))) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Eliminate")
                        {
                            cvstatus = "项目淘汰";
                        }
                        else if (queryParams.status__eq == "Not consider")
                        {
                            cvstatus = "人选不考虑";
                        }
                        else if (queryParams.status__eq == "Unconnected")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusUnconnected where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Empty")
                        {
                            cvstatus = "空号";
                        }

                        // Only the label-only statuses (Block, Eliminate, Not consider, Empty)
                        // reach this equality in this shape; an unrecognised status adds nothing.
                        if (cvstatus.Trim() != "")
                        {
                            filter += " and ( CVStatus = '" + cvstatus + "' )";
                        }
                    }
                }
                else if (queryParams.status_type != null && queryParams.status_type != "" && queryParams.status_type == "所有")
                {
                    // '所有' spans all users. Shortlist, Recommend, Interview and Successful only
                    // need the resume to appear anywhere in the respective table, with no user or
                    // status restriction. The remaining values compare CVStatus with a label.
                    if (queryParams.status__eq == "无状态")
                    {
                        filter += " and ( CVStatus is null or CVStatus = '' )";
                    }
                    else
                    {
                        string cvstatus = "";
                        if (queryParams.status__eq == "Active")
                        {
                            cvstatus = "想看机会";
                        }
                        else if (queryParams.status__eq == "Inactive")
                        {
                            cvstatus = "现状稳定";
                        }
                        else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
                        {
                            cvstatus = "需要联系";
                        }
                        else if (queryParams.status__eq == "Block")
                        {
                            cvstatus = "黑名单";
                        }
                        else if (queryParams.status__eq == "Shortlist")
                        {
                            // Any KeyProjectResume row for the resume is enough; its status and
                            // the user who added it are not checked.
                            filter += " and ZPResumeInfoAutoSave.ID in (select RID from KeyProjectResume) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Recommend")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select RID from KeyPR_Recommend) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Interview")
                        {
                            // Interview here reads KeyInterviewNew, a different table from the
                            // KeyProjectPRNote used by the other shapes.
                            filter += " and ZPResumeInfoAutoSave.ID in (select RID from KeyInterviewNew) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Successful")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyProject_LY) ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Onboard")
                        {
                            cvstatus = "保证期中";
                        }
                        else if (queryParams.status__eq == "Formal")
                        {
                            cvstatus = "过保证期";
                        }
                        else if (queryParams.status__eq == "Eliminate")
                        {
                            cvstatus = "项目淘汰";
                        }
                        else if (queryParams.status__eq == "Not consider")
                        {
                            cvstatus = "人选不考虑";
                        }
                        else if (queryParams.status__eq == "Unconnected")
                        {
                            cvstatus = "未接通";
                        }
                        else if (queryParams.status__eq == "Empty")
                        {
                            cvstatus = "空号";
                        }

                        // As in the previous shape, an unmatched value leaves cvstatus empty and
                        // nothing is added.
                        if (cvstatus.Trim() != "")
                        {
                            filter += " and ( CVStatus = '" + cvstatus + "' )";
                        }
                    }
                }
                else if (queryParams.status_type != null && queryParams.status_type != "" && queryParams.status_type == "自己操作")
                {
                    // '自己操作' limits the result to records this user made. It uses the same
                    // per-user KeyCVStatus tables as the switch-on shape, plus project,
                    // recommendation, interview-note and KeyProject_LY rows whose user column
                    // equals this user alone. There is no CVStatus label check and no
                    // GetTableFilter set for those; Onboard and Formal fall back to the label.
                    if (queryParams.status__eq == "无状态")
                    {
                        filter += " and ( CVStatus is null or CVStatus = '' )";
                    }
                    else
                    {
                        string cvstatus = "";
                        if (queryParams.status__eq == "Active")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusActive where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Inactive")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusInactive where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusNeedContact where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Block")
                        {
                            cvstatus = "黑名单";
                        }
                        else if (queryParams.status__eq == "Shortlist")
                        {
                            // Shortlist here only requires LastA0188 to be this user, with no
                            // status-code list.
                            filter += " and ZPResumeInfoAutoSave.ID in (select RID from KeyProjectResume where LastA0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Recommend")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select RID from KeyPR_Recommend where RA0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Interview")
                        {
                            // Interview notes must be of type 'ClientInterview' and last modified
                            // by this user.
                            filter += " and ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where ModifyUser=" + user.UserID + " and isnull(Type,'')='ClientInterview') ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Successful")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyProject_LY where LastUser=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Onboard")
                        {
                            cvstatus = "保证期中";
                        }
                        else if (queryParams.status__eq == "Formal")
                        {
                            cvstatus = "过保证期";
                        }
                        else if (queryParams.status__eq == "Eliminate")
                        {
                            cvstatus = "项目淘汰";
                        }
                        else if (queryParams.status__eq == "Not consider")
                        {
                            cvstatus = "人选不考虑";
                        }
                        else if (queryParams.status__eq == "Unconnected")
                        {
                            filter += " and ZPResumeInfoAutoSave.ID in (select ResumeID from KeyCVStatusUnconnected where A0188=" + user.UserID + ") ";
                            cvstatus = "";
                        }
                        else if (queryParams.status__eq == "Empty")
                        {
                            cvstatus = "空号";
                        }

                        if (cvstatus.Trim() != "")
                        {
                            filter += " and ( CVStatus = '" + cvstatus + "' )";
                        }
                    }
                }
                else//自主状态
                {
                    // Fallback shape: every known value maps straight to a CVStatus label, with no
                    // subquery.
                    if (queryParams.status__eq == "无状态")
                    {
                        filter += " and ( CVStatus is null or CVStatus = '' )";
                    }
                    else
                    {
                        string cvstatus = "";
                        // The same English value names are translated into the Chinese labels
                        // stored in CVStatus; the mapping matches the label checks of the
                        // switch-on shape.
                        if (queryParams.status__eq == "Active")
                        {
                            cvstatus = "想看机会";
                        }
                        else if (queryParams.status__eq == "Inactive")
                        {
                            cvstatus = "现状稳定";
                        }
                        else if (queryParams.status__eq == "Need Contract" || queryParams.status__eq == "Need Contact")
                        {
                            cvstatus = "需要联系";
                        }
                        else if (queryParams.status__eq == "Block")
                        {
                            cvstatus = "黑名单";
                        }
                        else if (queryParams.status__eq == "Shortlist")
                        {
                            cvstatus = "加入项目";
                        }
                        else if (queryParams.status__eq == "Recommend")
                        {
                            cvstatus = "推荐客户";
                        }
                        else if (queryParams.status__eq == "Interview")
                        {
                            cvstatus = "客户面试";
                        }
                        else if (queryParams.status__eq == "Successful")
                        {
                            cvstatus = "成功Offer";
                        }
                        else if (queryParams.status__eq == "Onboard")
                        {
                            cvstatus = "保证期中";
                        }
                        else if (queryParams.status__eq == "Formal")
                        {
                            cvstatus = "过保证期";
                        }
                        else if (queryParams.status__eq == "Eliminate")
                        {
                            cvstatus = "项目淘汰";
                        }
                        else if (queryParams.status__eq == "Not consider")
                        {
                            cvstatus = "人选不考虑";
                        }
                        else if (queryParams.status__eq == "Unconnected")
                        {
                            cvstatus = "未接通";
                        }
                        else if (queryParams.status__eq == "Empty")
                        {
                            cvstatus = "空号";
                        }

                        filter += " and ( CVStatus = '" + cvstatus + "' )";
                    }
                }
            }

            // mpc '1' or '0' filters on MPC with NULL read as 0, so unset rows count as not
            // marked. Any other value adds nothing.
            if (queryParams.mpc != null)//优质人才
            {
                if (queryParams.mpc == "1")
                {
                    filter += " and ( isnull(ZPResumeInfoAutoSave.MPC,0)=1 ) ";
                }
                else if (queryParams.mpc == "0")
                {
                    filter += " and ( isnull(ZPResumeInfoAutoSave.MPC,0)=0 ) ";
                }
            }

            // gender '1' and '0' map to the male and female characters stored in A0102; other
            // values add nothing.
            if (queryParams.gender != null)//性别
            {
                if (queryParams.gender == "1")
                {
                    filter += " and ZPResumeInfoAutoSave.A0102='男' ";
                }
                else if (queryParams.gender == "0")
                {
                    filter += " and ZPResumeInfoAutoSave.A0102='女' ";
                }
            }
            
            // There is no empty check here. An empty school__icontains yields like '%%', which
            // keeps every row whose school is not NULL.
            if (queryParams.school__icontains != null)//学校
            {                    
                filter += " and ZPResumeInfoAutoSave.school like '%" + queryParams.school__icontains.Replace("'", "''") + "%' ";
            }

            // nationality is a comma list whose entries are ORed together.
            if (queryParams.nationality != null)//国籍
            {
                string Country = "";
                foreach (string param in queryParams.nationality.Split(','))
                {
                    if (param.Trim() != "")
                    {
                        // The seven English names handled here also match their Chinese spelling
                        // through an in list.
                        if (param == "Hong Kong")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('Hong Kong','香港') or";
                        }
                        else if (param == "Taiwan")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('Taiwan','台湾') or";
                        }
                        else if (param == "Macao")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('Macao','澳门') or";
                        }
                        else if (param == "Japan")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('Japan','日本') or";
                        }
                        else if (param == "USA")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('USA','美国') or";
                        }
                        else if (param == "Germany")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('Germany','德国') or";
                        }
                        else if (param == "China")
                        {
                            Country += " ZPResumeInfoAutoSave.Nationality in ('China','中国') or";
                        }
                        else
                        {
                            // Any other entry must equal Nationality exactly, with quotes doubled.
                            Country += " ZPResumeInfoAutoSave.Nationality='" + param.Replace("'", "''") + "' or";
                        }
                    }
                }
                if (Country.Trim() != "")
                {
                    // For 'Japan,Korea' the loop builds ' … Nationality in ('Japan','日本') or …
                    // Nationality='Korea' or'. Cutting two characters drops the trailing or before
                    // the group is wrapped in parentheses.
                    Country = Country.Substring(0, Country.Length - 2);
                    filter += " and (" + Country + ")";
                }
            }

            // CVSource must equal sourceFrom exactly; NULL sources are compared as ''.
            if (queryParams.sourceFrom != null && queryParams.sourceFrom != "")//来源
            {
                filter += " and isnull(ZPResumeInfoAutoSave.CVSource,'')='" + queryParams.sourceFrom.Replace("'", "''") + "'";
            }

            // Date-range search on one event type. entry_time picks a begin/end pair of
            // 'yyyy-MM-dd HH:mm:ss' strings, and time_type picks the table and date column it
            // applies to. time_search, when non-zero, also ties the event to that user, and
            // user.UserID decides whether visibility limits are added. If entry_time is not a
            // listed value, both strings stay empty and no clause is added.
            if (queryParams.entry_time != null && queryParams.entry_time != "" && queryParams.time_type != null && queryParams.time_type != "")//录入或最近状态时间
            {
                string beginDate = "";
                string endDate = "";
                if (queryParams.entry_time == "今天")
                {
                    // Today covers midnight to 23:59:59 of the current date, both ends inclusive
                    // through between.
                    beginDate = DateTime.Now.ToString("yyyy-MM-dd 00:00:00");
                    endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                }
                else if (queryParams.entry_time == "昨天")
                {
                    // Yesterday uses the same full-day bounds shifted back one date.
                    beginDate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00");
                    endDate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59");
                }
                else if (queryParams.entry_time == "本周")
                {
                    // The GlobalView helpers fill beginDate and endDate by ref with the week or
                    // month bounds; their exact limits come from those helpers.
                    GlobalView.GetSundayAndSaturday(ref beginDate, ref endDate);
                }
                else if (queryParams.entry_time == "上周")
                {
                    GlobalView.GetPreSundayAndSaturday(ref beginDate, ref endDate);
                }
                else if (queryParams.entry_time == "本月")
                {
                    GlobalView.GetMonthBeginEndDate(ref beginDate, ref endDate);
                }
                else if (queryParams.entry_time == "上月")
                {
                    GlobalView.GetPreMonthBeginEndDate(ref beginDate, ref endDate);
                }
                else if (queryParams.entry_time == "本年")
                {
                    // This year and last year run from '-01-01 00:00:00' to '-12-31 00:00:00',
                    // built by concatenating the year number.
                    beginDate = DateTime.Now.Year + "-01-01 00:00:00";
                    endDate = DateTime.Now.Year + "-12-31 00:00:00";
                }
                else if (queryParams.entry_time == "去年")
                {
                    beginDate = Convert.ToString(DateTime.Now.Year - 1) + "-01-01 00:00:00";
                    endDate = Convert.ToString(DateTime.Now.Year - 1) + "-12-31 00:00:00";
                }
                else if (queryParams.entry_time == "1年内")
                {
                    // Within one year runs from midnight on the same date a year ago through the
                    // end of today.
                    beginDate = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd 00:00:00");
                    endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                }
                else if (queryParams.entry_time == "大于1个月")
                {
                    // The older-than options use a fixed early start string and end at midnight on
                    // the date 1, 3, 6 or 12 months before now, so they select events older than
                    // that age. For example, the three-month option run on day D ends at midnight
                    // of day D three months earlier.
                    beginDate = "2001-10-10 00:00:00";
                    endDate = DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd 00:00:00");
                }
                else if (queryParams.entry_time == "大于3个月")
                {
                    beginDate = "2001-10-10 00:00:00";
                    endDate = DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd 00:00:00");
                }
                else if (queryParams.entry_time == "大于6个月")
                {
                    beginDate = "2001-10-10 00:00:00";
                    endDate = DateTime.Now.AddMonths(-6).ToString("yyyy-MM-dd 00:00:00");
                }
                else if (queryParams.entry_time == "大于1年")
                {
                    beginDate = "2001-10-10 00:00:00";
                    endDate = DateTime.Now.AddMonths(-12).ToString("yyyy-MM-dd 00:00:00");
                }
                else if (queryParams.entry_time == "customer")
                {
                    // 'customer' reuses lastUpdateDate__gt and __lt as a custom range, and only
                    // when both are given; otherwise the strings stay empty and no clause follows.
                    // Because the two fields are consumed here, the last-update section further
                    // down skips them whenever entry_time is set.
                    if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__lt != null)
                    {
                        beginDate = queryParams.lastUpdateDate__gt.Replace("'", "''");
                        // A value shorter than 14 characters after trimming is taken as date-only.
                        // A 10-character 'yyyy-MM-dd' start gets ' 00:00:00', and the end below
                        // gets ' 23:59:59', making the whole end day inclusive.
                        if (beginDate.Trim().Length < 14)
                        {
                            beginDate = beginDate.Trim() + " 00:00:00";
                        }

                        endDate = queryParams.lastUpdateDate__lt.Replace("'", "''");
                        if (endDate.Trim().Length < 14)
                        {
                            endDate = endDate.Trim() + " 23:59:59";
                        }
                    }
                } 
                
                // A non-zero time_search also ties the event to that user ID, through CreUser,
                // ModifyUser or LastUser depending on the table.
                if (queryParams.time_search != 0)
                {
                    //按照筛选人选
                    if (user.UserID == -99)//用户
                    {
                        // When user.UserID is -99, the clauses carry no projectFilter and no
                        // GetTableFilter visibility test; other users get those in the else
                        // branch.
                        if (beginDate.Trim() != "" && endDate.Trim() != "")
                        {
                            // Entry events compare the resume's RDate with the range and its
                            // CreUser with time_search.
                            if (queryParams.time_type == "人才录入")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "' and ZPResumeInfoAutoSave.CreUser=" + queryParams.time_search + ")";
                            }
                            else if (queryParams.time_type == "优质人才")
                            {
                                filter += " and ( isnull(ZPResumeInfoAutoSave.MPC,0)=1 and ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "' and ZPResumeInfoAutoSave.CreUser=" + queryParams.time_search + ")";
                            }
                            else if (queryParams.time_type == "附件上传")
                            {
                                // Upload events ignore attachments named '简历原件.html' or '简历正文'.
                                // NULL names are read as '' and so are not excluded by those two
                                // tests.
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ZPResumeInfoAutoSave_ID from ZPResumeInfoAutoSave_annex_other where CreDate between '" + beginDate + "' and '" + endDate + "' and CreUser=" + queryParams.time_search + " and isnull(FileName,'')<>'简历原件.html' and isnull(FileName,'')<>'简历正文'))";
                            }
                            else if (queryParams.time_type == "推荐客户")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='CVSent' and ModifyDate between '" + beginDate + "' and '" + endDate + "' and ModifyUser=" + queryParams.time_search + "))";
                            }
                            else if (queryParams.time_type == "客户面试")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='ClientInterview' and InterviewDate between '" + beginDate + "' and '" + endDate + "' and ModifyUser=" + queryParams.time_search + "))";
                            }
                            else if (queryParams.time_type == "Offer")
                            {
                                // Offer events use LYDate and onboarding uses WorkDate2 in
                                // keyproject_ly; each must be non-NULL and inside the range.
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where LYDate is not null and LYDate between '" + beginDate + "' and '" + endDate + "' and LastUser=" + queryParams.time_search + "))";
                            }
                            else if (queryParams.time_type == "入职")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where WorkDate2 is not null and WorkDate2 between '" + beginDate + "' and '" + endDate + "' and LastUser=" + queryParams.time_search + "))";
                            }
                        }      
                    }
                    else
                    {
                        // Non -99 users: a range must exist before any projectFilter or clause is
                        // built.
                        if (beginDate.Trim() != "" && endDate.Trim() != "")
                        {
                            // projectFilter starts as the no-op ' and (1=1) ' so it can be spliced
                            // into the subqueries unconditionally. It is replaced only for the
                            // four project-based event types.
                            string projectFilter = " and (1=1) ";
                            if (queryParams.time_type == "推荐客户")
                            {
                                // The note's PID must be a KeyProject ID for which any of these
                                // holds: this user is in KeyProjectGroup for it, the note's
                                // ModifyUser is this user, PCreater is this user, or PCreater is
                                // in the GetTableFilter A01 set. With GetKeyStatisticsCustomrParam
                                // at '1', that A01 set is further narrowed by
                                // GlobalView.KeyStatisticsCustomrAssign for this user.
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }
                            else if (queryParams.time_type == "客户面试")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }
                            else if (queryParams.time_type == "Offer")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    // Offer and onboarding build the same project condition on
                                    // KeyProject_LY.PID, with keyproject_ly.LastUser in place of
                                    // ModifyUser.
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }
                            else if (queryParams.time_type == "入职")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }

                            // For entry, quality-talent and upload events,
                            // GetCVCreUserSearchFlagParam at '1' adds that the creator must be
                            // this user or in the GetTableFilter A01 set, on top of equalling
                            // time_search. A time_search outside that set therefore returns
                            // nothing.
                            if (queryParams.time_type == "人才录入")
                            {
                                if (GlobalView.GetCVCreUserSearchFlagParam() == "1")
                                {
                                    filter += " and ( ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "' and ZPResumeInfoAutoSave.CreUser=" + queryParams.time_search + " and (ZPResumeInfoAutoSave.CreUser=" + user.UserID + " or ZPResumeInfoAutoSave.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                                }
                                else
                                {
                                    filter += " and ( ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "' and ZPResumeInfoAutoSave.CreUser=" + queryParams.time_search + ")";
                                }
                            }
                            else if (queryParams.time_type == "优质人才")
                            {
                                if (GlobalView.GetCVCreUserSearchFlagParam() == "1")
                                {
                                    filter += " and (  isnull(ZPResumeInfoAutoSave.MPC,0)=1 and ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "' and ZPResumeInfoAutoSave.CreUser=" + queryParams.time_search + " and (ZPResumeInfoAutoSave.CreUser=" + user.UserID + " or ZPResumeInfoAutoSave.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                                }
                                else
                                {
                                    filter += " and (  isnull(ZPResumeInfoAutoSave.MPC,0)=1 and ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "' and ZPResumeInfoAutoSave.CreUser=" + queryParams.time_search + ")";
                                }
                            }
                            else if (queryParams.time_type == "附件上传")
                            {
                                if (GlobalView.GetCVCreUserSearchFlagParam() == "1")
                                {
                                    filter += " and ( ZPResumeInfoAutoSave.ID in (select ZPResumeInfoAutoSave_ID from ZPResumeInfoAutoSave_annex_other where CreDate between '" + beginDate + "' and '" + endDate + "' and CreUser=" + queryParams.time_search + " and (CreUser=" + user.UserID + " or CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ) and isnull(FileName,'')<>'简历原件.html' and isnull(FileName,'')<>'简历正文'))";
                                }
                                else
                                {
                                    filter += " and ( ZPResumeInfoAutoSave.ID in (select ZPResumeInfoAutoSave_ID from ZPResumeInfoAutoSave_annex_other where CreDate between '" + beginDate + "' and '" + endDate + "' and CreUser=" + queryParams.time_search + " and isnull(FileName,'')<>'简历原件.html' and isnull(FileName,'')<>'简历正文'))";
                                }
                            }
                            else if (queryParams.time_type == "推荐客户")
                            {
                                // projectFilter sits between the Type test and the date test; its
                                // own leading ' and ' joins it into the subquery's where clause.
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='CVSent' " + projectFilter + " and ModifyDate between '" + beginDate + "' and '" + endDate + "' and ModifyUser=" + queryParams.time_search + "))";
                            }
                            else if (queryParams.time_type == "客户面试")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='ClientInterview' " + projectFilter + " and InterviewDate between '" + beginDate + "' and '" + endDate + "' and ModifyUser=" + queryParams.time_search + "))";
                            }
                            else if (queryParams.time_type == "Offer")
                            {
                                // Offer rows must have a LYDate in range, be visible through
                                // projectFilter and have LastUser equal to time_search.
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where LYDate is not null " + projectFilter + " and LYDate between '" + beginDate + "' and '" + endDate + "' and LastUser=" + queryParams.time_search + "))";
                            }
                            else if (queryParams.time_type == "入职")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where WorkDate2 is not null " + projectFilter + " and WorkDate2 between '" + beginDate + "' and '" + endDate + "' and LastUser=" + queryParams.time_search + "))";
                            }
                        }
                    }
                }
                else
                {
                    //未按照筛选人选
                    if (user.UserID == -99)//用户
                    {
                        // Same event tables as the time_search branch without the user tie; -99
                        // again adds no visibility limits.
                        if (beginDate.Trim() != "" && endDate.Trim() != "")
                        {
                            if (queryParams.time_type == "人才录入")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "')";
                            }
                            else if (queryParams.time_type == "优质人才")
                            {
                                filter += " and (  isnull(ZPResumeInfoAutoSave.MPC,0)=1 and ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "')";
                            }
                            else if (queryParams.time_type == "附件上传")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ZPResumeInfoAutoSave_ID from ZPResumeInfoAutoSave_annex_other where CreDate between '" + beginDate + "' and '" + endDate + "' and isnull(FileName,'')<>'简历原件.html' and isnull(FileName,'')<>'简历正文'))";
                            }
                            else if (queryParams.time_type == "推荐客户")
                            {
                                // CVSent notes are dated by ModifyDate, while ClientInterview
                                // notes below use InterviewDate.
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='CVSent' and ModifyDate between '" + beginDate + "' and '" + endDate + "'))";
                            }
                            else if (queryParams.time_type == "客户面试")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='ClientInterview' and InterviewDate between '" + beginDate + "' and '" + endDate + "'))";
                            }
                            else if (queryParams.time_type == "Offer")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where LYDate is not null and LYDate between '" + beginDate + "' and '" + endDate + "'))";
                            }
                            else if (queryParams.time_type == "入职")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where WorkDate2 is not null and WorkDate2 between '" + beginDate + "' and '" + endDate + "'))";
                            }
                        }
                    }
                    else
                    {
                        // Non -99 users without time_search: the four project-based types still
                        // get projectFilter. Entry, quality-talent and upload events here have no
                        // creator visibility test, unlike the time_search branch.
                        if (beginDate.Trim() != "" && endDate.Trim() != "")
                        {
                            string projectFilter = " and (1=1) ";
                            if (queryParams.time_type == "推荐客户")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }
                            else if (queryParams.time_type == "客户面试")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProjectPRNote.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or KeyProjectPRNote.ModifyUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }
                            else if (queryParams.time_type == "Offer")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }
                            else if (queryParams.time_type == "入职")
                            {
                                if (GlobalView.GetKeyStatisticsCustomrParam() == "1")
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + GlobalView.KeyStatisticsCustomrAssign(user.UserID) + " and " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                                else
                                {
                                    projectFilter = " and (KeyProject_LY.PID in (select ID from KeyProject where ID in ( select PID from KeyProjectGroup where A0188=" + user.UserID + ") or keyproject_ly.LastUser=" + user.UserID + " or PCreater=" + user.UserID + " or PCreater in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")))";
                                }
                            }

                            // Entry events without time_search only test RDate against the range.
                            if (queryParams.time_type == "人才录入")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "')";
                            }
                            else if (queryParams.time_type == "优质人才")
                            {
                                filter += " and ( isnull(ZPResumeInfoAutoSave.MPC,0)=1 and ZPResumeInfoAutoSave.RDate between '" + beginDate + "' and '" + endDate + "')";
                            }
                            else if (queryParams.time_type == "附件上传")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ZPResumeInfoAutoSave_ID from ZPResumeInfoAutoSave_annex_other where CreDate between '" + beginDate + "' and '" + endDate + "' and isnull(FileName,'')<>'简历原件.html' and isnull(FileName,'')<>'简历正文'))";
                            }
                            else if (queryParams.time_type == "推荐客户")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='CVSent' " + projectFilter + " and ModifyDate between '" + beginDate + "' and '" + endDate + "'))";
                            }
                            else if (queryParams.time_type == "客户面试")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select RID from KeyProjectPRNote where Type='ClientInterview' " + projectFilter + " and InterviewDate between '" + beginDate + "' and '" + endDate + "'))";
                            }
                            else if (queryParams.time_type == "Offer")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where LYDate is not null " + projectFilter + " and LYDate between '" + beginDate + "' and '" + endDate + "'))";
                            }
                            else if (queryParams.time_type == "入职")
                            {
                                filter += " and ( ZPResumeInfoAutoSave.ID in (select ResumeID from keyproject_ly where WorkDate2 is not null " + projectFilter + " and WorkDate2 between '" + beginDate + "' and '" + endDate + "'))";
                            }
                        }
                    }
                }
            }

            // Explicit last-update bounds, used only when entry_time is empty. Either bound alone
            // is enough.
            if (queryParams.lastUpdateDate__gt != null || queryParams.lastUpdateDate__lt != null)//简历最近更新时间
            {
                // When entry_time is set, the gt/lt fields either fed the 'customer' range above
                // or are ignored, so they are never applied twice.
                if (queryParams.entry_time == null || queryParams.entry_time == "")
                {
                    // lastUpdate_Self at 1 tests this user's note rows (lastdate in
                    // ZPResumeInfoAutoSave_r_n) instead of the resume's A0117 column.
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        // With both bounds, date-only values are widened to whole days exactly as
                        // in the 'customer' range.
                        if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__lt != null)
                        {
                            string dateFrom = queryParams.lastUpdateDate__gt.Replace("'", "''");
                            if (dateFrom.Trim().Length < 14)
                            {
                                dateFrom = dateFrom.Trim() + " 00:00:00";
                            }

                            string dateTo = queryParams.lastUpdateDate__lt.Replace("'", "''");
                            if (dateTo.Trim().Length < 14)
                            {
                                dateTo = dateTo.Trim() + " 23:59:59";
                            }
                            filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + dateFrom + "' and '" + dateTo + "')) ";
                        }
                        else if (queryParams.lastUpdateDate__gt != null)
                        {
                            // With a single bound, the value is used as given, quotes doubled,
                            // without the date-only widening. A date-only '<=' bound therefore
                            // stops at that date's midnight.
                            filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate>='" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' )) ";
                        }
                        else if (queryParams.lastUpdateDate__lt != null)
                        {
                            filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<='" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' )) ";
                        }
                    }
                    else
                    {
                        if (queryParams.lastUpdateDate__gt != null && queryParams.lastUpdateDate__lt != null)
                        {
                            string dateFrom = queryParams.lastUpdateDate__gt.Replace("'", "''");
                            if (dateFrom.Trim().Length < 14)
                            {
                                dateFrom = dateFrom.Trim() + " 00:00:00";
                            }

                            string dateTo = queryParams.lastUpdateDate__lt.Replace("'", "''");
                            if (dateTo.Trim().Length < 14)
                            {
                                dateTo = dateTo.Trim() + " 23:59:59";
                            }
                            // Same widened range applied to A0117 on the resume row.
                            filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + dateFrom + "' and '" + dateTo + "') ";
                        }
                        else if (queryParams.lastUpdateDate__gt != null)
                        {
                            filter += " and ( ZPResumeInfoAutoSave.A0117>='" + queryParams.lastUpdateDate__gt.Replace("'", "''") + "' ) ";
                        }
                        else if (queryParams.lastUpdateDate__lt != null)
                        {
                            filter += " and ( ZPResumeInfoAutoSave.A0117<='" + queryParams.lastUpdateDate__lt.Replace("'", "''") + "' ) ";
                        }
                    }
                }
            }
            else
            {
                // Without explicit bounds, the preset flags are checked in a fixed order and only
                // the first one equal to 1 applies. Setting several presets applies just the
                // earliest in this chain.
                if (queryParams.lastUpdateDate__today == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        // Today covers midnight to 23:59:59, against this user's note dates or
                        // A0117 depending on lastUpdate_Self.
                        filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "')) ";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__yesterday == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "')) ";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00") + "' and '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__last_week == 1)
                {
                    string weekBegin = "";
                    string weekEnd = "";
                    // Last week and last month bounds come from the same GlobalView helpers used
                    // for the entry_time week and month options.
                    GlobalView.GetPreSundayAndSaturday(ref weekBegin, ref weekEnd);
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + weekBegin + "' and '" + weekEnd + "')) ";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + weekBegin + "' and '" + weekEnd + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__last_month == 1)
                {
                    string monthBegin = "";
                    string monthEnd = "";
                    GlobalView.GetPreMonthBeginEndDate(ref monthBegin, ref monthEnd);
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + monthBegin + "' and '" + monthEnd + "')) ";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + monthBegin + "' and '" + monthEnd + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__this_week == 1)
                {
                    // Both arms compute the current week's bounds the same way; only the tested
                    // column differs.
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        string weekBegin = "";
                        string weekEnd = "";
                        GlobalView.GetSundayAndSaturday(ref weekBegin, ref weekEnd);
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + weekBegin + "' and '" + weekEnd + "'))";
                    }
                    else
                    {
                        string weekBegin = "";
                        string weekEnd = "";
                        GlobalView.GetSundayAndSaturday(ref weekBegin, ref weekEnd);
                        filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + weekBegin + "' and '" + weekEnd + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__this_month == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        string monthBegin = "";
                        string monthEnd = "";
                        GlobalView.GetMonthBeginEndDate(ref monthBegin, ref monthEnd);
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate between '" + monthBegin + "' and '" + monthEnd + "'))";
                    }
                    else
                    {
                        string monthBegin = "";
                        string monthEnd = "";
                        GlobalView.GetMonthBeginEndDate(ref monthBegin, ref monthEnd);
                        filter += " and ( ZPResumeInfoAutoSave.A0117 between '" + monthBegin + "' and '" + monthEnd + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__three_days_ago == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        // The 'ago' presets compare strictly before now minus N days and keep the
                        // current time of day. For example, three_days_ago at day D 14:30 selects
                        // values earlier than D-3 14:30.
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117<'" + DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__one_week_ago == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117<'" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__one_month_ago == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        // A month is counted as 30 days; three months, six months and a year below
                        // use 90, 180 and 365 days.
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117<'" + DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__three_months_ago == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117<'" + DateTime.Now.AddDays(-90).ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__six_months_ago == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-180).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117<'" + DateTime.Now.AddDays(-180).ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    }
                }
                else if (queryParams.lastUpdateDate__one_year_ago == 1)
                {
                    if (queryParams.lastUpdate_Self == 1)
                    {
                        filter += " and ( ZPResumeInfoAutoSave.ID in  ( select ResumeID from ZPResumeInfoAutoSave_r_n where lastuser=" + user.UserID + " and lastdate<'" + DateTime.Now.AddDays(-365).ToString("yyyy-MM-dd HH:mm:ss") + "'))";
                    }
                    else
                    {
                        filter += " and ( ZPResumeInfoAutoSave.A0117<'" + DateTime.Now.AddDays(-365).ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    }
                }
            }

            //公司人脉查询
            if (queryParams.company_name != null)
            {
                // Company contact search by name. current 'all', or the word 所有 in the name,
                // searches both the current company F4 and every work-history company. current is
                // tested before the marker words in each branch.
                if (queryParams.current == "all" || queryParams.company_name.IndexOf("所有") >= 0)
                {
                    // The marker word is removed before matching, so '所有abc' searches for 'abc'.
                    string company = queryParams.company_name.Replace("所有", "").Trim();
                    filter += " and (ZPResumeInfoAutoSave.F4 like '%" + company.Replace("'", "''") + "%' or ZPResumeInfoAutoSave.ID in (select ResumeID from zpresumework where Company like '%" + company.Replace("'", "''") + "%'))";
                }
                else if (queryParams.current == "latest" || queryParams.company_name.IndexOf("最近") >= 0)
                {
                    // 'latest', or 最近 in the name, matches only F4.
                    string company = queryParams.company_name.Replace("最近", "").Trim();
                    filter += " and (ZPResumeInfoAutoSave.F4 like '%" + company.Trim().Replace("'", "''") + "%') ";
                }
                else if (queryParams.current == "past" || queryParams.company_name.IndexOf("过往") >= 0)
                {
                    // 'past', or 过往 in the name, matches only work rows whose IsCur is NULL or 0.
                    string company = queryParams.company_name.Replace("过往", "").Trim();
                    filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from zpresumework where isnull(IsCur,0)=0 and Company like '%" + company.Replace("'", "''") + "%'))";
                }
                else if (!TWebShareData.IsV(queryParams.company_name.Replace("+", " ").Trim()))
                {
                    // Without a marker, the result of TWebShareData.IsV on the name (plus signs
                    // turned into spaces) decides. false gives one F4 substring match of the whole
                    // text.
                    filter += " and (ZPResumeInfoAutoSave.F4 like '%" + queryParams.company_name.Replace("+", " ").Trim().Replace("'", "''") + "%') ";
                }
                else
                {
                    // true hands the text to FormatQuickFilterItemSpaceIsOr, whose output is
                    // appended directly with its own connector.
                    filter += TZPShareData.FormatQuickFilterItemSpaceIsOr("F4", queryParams.company_name.Replace("+", " ").Trim());
                }
            }

            if (queryParams.industry_name != null)//行业
            {
                // FormatQuickFilterItem output is appended without an added ' and', so the helper
                // supplies its own connector.
                filter += TZPShareData.FormatQuickFilterItem("A0203", queryParams.industry_name);
            }

            if (queryParams.function_name != null)
            {
                // Function filter. function_name holds comma-separated names and function_id
                // comma-separated codes. With GetCVA0204SearchFlagParam at '1', matching is by
                // code prefix on A0204BM: each code becomes like 'code%', so '01' matches any
                // value starting with 01, such as '0105'.
                if (GlobalView.GetCVA0204SearchFlagParam() == "1")
                {
                    string functionFilter = "";
                    foreach (string param in queryParams.function_name.Split(','))
                    {
                        // This loop only checks for the pair function_id '9999' with name '未填写职能'.
                        // When it holds, it adds a NULL-or-empty A0204 test and stops; otherwise
                        // it adds nothing.
                        if (param.Trim() != "" && queryParams.function_id != null && queryParams.function_id.ToString() == "9999" && queryParams.function_name != null && queryParams.function_name == "未填写职能")
                        {
                            filter += " and (ZPResumeInfoAutoSave.A0204 is null or ZPResumeInfoAutoSave.A0204='')";
                            functionFilter = "";
                            break;
                        }
                    }

                    // Codes are read from function_id in this mode; the names are not matched.
                    foreach (string param in queryParams.function_id.Split(','))//职能
                    {
                        if (param.Trim() != "")
                        {
                            functionFilter = functionFilter + " ZPResumeInfoAutoSave.A0204BM like '" + param.Replace("'", "''") + "%' or";
                        }
                    }
                    if (functionFilter.Trim() != "")
                    {
                        functionFilter = functionFilter.Substring(0, functionFilter.Length - 2);
                        filter = filter + " and (" + functionFilter + ")";
                    }
                }
                else
                {
                    // Switch off: names are matched as substrings of A0204 and ORed.
                    string functionFilter = "";
                    foreach (string param in queryParams.function_name.Split(','))//职能
                    {
                        if (param.Trim() != "")
                        {
                            // For the pair function_id '9999' with name '未填写职能', the loop adds the
                            // NULL-or-empty test, clears the collected terms and stops, so no name
                            // or code terms follow.
                            if (queryParams.function_id != null && queryParams.function_id.ToString() == "9999" && queryParams.function_name != null && queryParams.function_name == "未填写职能")
                            {
                                filter += " and (ZPResumeInfoAutoSave.A0204 is null or ZPResumeInfoAutoSave.A0204='')";
                                functionFilter = "";
                                break;
                            }
                            functionFilter = functionFilter + " ZPResumeInfoAutoSave.A0204 like '%" + param.Replace("'", "''") + "%' or";
                        }
                    }

                    // Codes are added only when at least one name term exists and function_id is
                    // neither empty nor '0'. The A0204BM prefixes then join the same OR group as
                    // the names, so a row passes on either.
                    if (queryParams.function_id != null && queryParams.function_id != "" && queryParams.function_id != "0" && functionFilter.Trim() != "")
                    {
                        foreach (string param in queryParams.function_id.Split(','))//职能
                        {
                            if (param.Trim() != "")
                            {
                                functionFilter = functionFilter + " ZPResumeInfoAutoSave.A0204BM like '" + param.Replace("'", "''") + "%' or";
                            }
                        }
                    }
                    if (functionFilter.Trim() != "")
                    {
                        // Cutting two characters drops the trailing 'or' before the group is
                        // wrapped in parentheses.
                        functionFilter = functionFilter.Substring(0, functionFilter.Length - 2);
                        filter = filter + " and (" + functionFilter + ")";
                    }
                }
            }

            // title__icontains goes to FormatQuickFilterItemSpaceIsOr on A0206, after '+'
            // handling.
            if (queryParams.title__icontains != null)//title
            {
                string title = queryParams.title__icontains.Trim();
                // '+' becomes a space unless the text contains '++', so 'c++' survives while
                // 'sales+manager' becomes 'sales manager'.
                if (title.IndexOf("++") < 0)
                {
                    title = title.Replace("+", " ");
                }
                filter += TZPShareData.FormatQuickFilterItemSpaceIsOr("A0206", title);
            }

            // Title uses the same '+' rule but matches the whole trimmed text as one A0206
            // substring, adding its own ' and'.
            if (queryParams.Title != null)//Title
            {
                string title = queryParams.Title.Trim();
                if (title.IndexOf("++") < 0)
                {
                    title = title.Replace("+", " ");
                }
                filter += " and ( ZPResumeInfoAutoSave.A0206 like '%" + title.Trim().Replace("'", "''") + "%' ) ";
            }

            // city_text entries match A0202 and are ORed together.
            if (queryParams.city_text != null && queryParams.city_text.Trim() != "")//城市
            {
                string CityParam = "";
                foreach (string param in queryParams.city_text.Split(','))
                {
                    if (param.Trim() != "")
                    {
                        // Six province names expand into one parenthesised group: the province
                        // name anywhere in A0202, plus a fixed set of city-name prefixes for that
                        // province.
                        if (param == "广东")
                        {
                            CityParam += " (ZPResumeInfoAutoSave.A0202 like '%" + param + "%' or ZPResumeInfoAutoSave.A0202 like '广州%' or ZPResumeInfoAutoSave.A0202 like '深圳%' or ZPResumeInfoAutoSave.A0202 like '东莞%' or ZPResumeInfoAutoSave.A0202 like '中山%' or ZPResumeInfoAutoSave.A0202 like '佛山%' or ZPResumeInfoAutoSave.A0202 like '珠海%') or";
                        }
                        else if (param == "浙江")
                        {
                            CityParam += " (ZPResumeInfoAutoSave.A0202 like '%" + param + "%' or ZPResumeInfoAutoSave.A0202 like '杭州%' or ZPResumeInfoAutoSave.A0202 like '宁波%' or ZPResumeInfoAutoSave.A0202 like '温州%' or ZPResumeInfoAutoSave.A0202 like '金华%' or ZPResumeInfoAutoSave.A0202 like '绍兴%' or ZPResumeInfoAutoSave.A0202 like '台州%') or";
                        }
                        else if (param == "江苏")
                        {
                            CityParam += " (ZPResumeInfoAutoSave.A0202 like '%" + param + "%' or ZPResumeInfoAutoSave.A0202 like '南京%' or ZPResumeInfoAutoSave.A0202 like '苏州%' or ZPResumeInfoAutoSave.A0202 like '无锡%' or ZPResumeInfoAutoSave.A0202 like '常州%' or ZPResumeInfoAutoSave.A0202 like '连云港%' or ZPResumeInfoAutoSave.A0202 like '徐州%') or";
                        }
                        else if (param == "山东")
                        {
                            CityParam += " (ZPResumeInfoAutoSave.A0202 like '%" + param + "%' or ZPResumeInfoAutoSave.A0202 like '济南%' or ZPResumeInfoAutoSave.A0202 like '青岛%' or ZPResumeInfoAutoSave.A0202 like '淄博%' or ZPResumeInfoAutoSave.A0202 like '烟台%' or ZPResumeInfoAutoSave.A0202 like '枣庄%' or ZPResumeInfoAutoSave.A0202 like '东营%' or ZPResumeInfoAutoSave.A0202 like '潍坊%' or ZPResumeInfoAutoSave.A0202 like '济宁%' or ZPResumeInfoAutoSave.A0202 like '泰安%' or ZPResumeInfoAutoSave.A0202 like '威海%' or ZPResumeInfoAutoSave.A0202 like '日照%' or ZPResumeInfoAutoSave.A0202 like '莱芜%' or ZPResumeInfoAutoSave.A0202 like '临沂%' or ZPResumeInfoAutoSave.A0202 like '德州%' or ZPResumeInfoAutoSave.A0202 like '聊城%' or ZPResumeInfoAutoSave.A0202 like '滨州%' or ZPResumeInfoAutoSave.A0202 like '菏泽%') or";
                        }
                        else if (param == "福建")
                        {
                            CityParam += " (ZPResumeInfoAutoSave.A0202 like '%" + param + "%' or ZPResumeInfoAutoSave.A0202 like '福州%' or ZPResumeInfoAutoSave.A0202 like '厦门%' or ZPResumeInfoAutoSave.A0202 like '泉州%' or ZPResumeInfoAutoSave.A0202 like '龙岩%' or ZPResumeInfoAutoSave.A0202 like '宁德%' or ZPResumeInfoAutoSave.A0202 like '三明%' or ZPResumeInfoAutoSave.A0202 like '南平%' or ZPResumeInfoAutoSave.A0202 like '莆田%' or ZPResumeInfoAutoSave.A0202 like '漳州%') or";
                        }
                        else if (param == "辽宁")
                        {
                            CityParam += " (ZPResumeInfoAutoSave.A0202 like '%" + param + "%' or ZPResumeInfoAutoSave.A0202 like '沈阳%' or ZPResumeInfoAutoSave.A0202 like '大连%' or ZPResumeInfoAutoSave.A0202 like '鞍山%' or ZPResumeInfoAutoSave.A0202 like '抚顺%' or ZPResumeInfoAutoSave.A0202 like '丹东%' or ZPResumeInfoAutoSave.A0202 like '锦州%' or ZPResumeInfoAutoSave.A0202 like '营口%' or ZPResumeInfoAutoSave.A0202 like '阜新%' or ZPResumeInfoAutoSave.A0202 like '辽阳%' or ZPResumeInfoAutoSave.A0202 like '盘锦%' or ZPResumeInfoAutoSave.A0202 like '铁岭%' or ZPResumeInfoAutoSave.A0202 like '葫芦岛%') or";
                        }
                        else
                        {
                            // Other entries are a plain trimmed substring match on A0202.
                            CityParam += " A0202 like '%" + param.Trim().Replace("'", "''") + "%' or";
                        }
                    }
                }
                if (CityParam.Trim() != "")
                {
                    // The trailing 'or' is cut before the group is wrapped and appended.
                    CityParam = CityParam.Substring(0, CityParam.Length - 2);
                    filter += " and (" + CityParam + ")";
                }
            }                

            // folder_id restricts by folder.
            if (queryParams.folder_id != null && queryParams.folder_id != "")//文件夹
            {
                // A value starting with 'F' and longer than two characters after trimming is one
                // FolderID prefix on the resume itself. For example, 'F0012' gives FolderID like
                // '0012%'.
                if (queryParams.folder_id.Trim().Length > 2 && queryParams.folder_id.Substring(0, 1) == "F")//文件夹
                {
                    filter += " and ZPResumeInfoAutoSave.FolderID like '" + queryParams.folder_id.Substring(1, queryParams.folder_id.Length - 1).Replace("'", "''") + "%'";
                }
                else
                {
                    // Any other value, including a two-character 'F1', is read as a comma list of
                    // FolderID prefixes.
                    string folder = "";
                    foreach (string param in queryParams.folder_id.Split(','))
                    {
                        if (param.Trim() != "")
                        {
                            folder = folder + " FolderID like '" + param.Replace("'", "''") + "%' or";
                        }
                    }
                    if (folder.Trim() != "")
                    {
                        folder = folder.Substring(0, folder.Length - 2);
                        // Those prefixes are looked up in ZPResumeInfoAutoSave_sc and ORed, so a
                        // resume in any listed folder passes.
                        filter = filter + " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeInfoAutoSave_sc where " + folder + "))";
                    }
                }
            }

            // Annual salary on A01099; either bound may be given alone.
            if (queryParams.annualSalary__gte != null || queryParams.annualSalary__lte != null)//薪资
            {
                decimal salary;
                // Each given bound is checked with decimal.TryParse. A single unparsable value
                // turns the whole section into ' and 1=2', so no rows return. The parsed number in
                // salary is discarded.
                if ((queryParams.annualSalary__gte != null && !decimal.TryParse(queryParams.annualSalary__gte, out salary)) || (queryParams.annualSalary__lte != null && !decimal.TryParse(queryParams.annualSalary__lte, out salary)))
                {
                    filter += " and 1=2";
                }
                else if (queryParams.annualSalary__gte != null && queryParams.annualSalary__lte != null)
                {
                    // Validated values are inserted unquoted as numbers. For example, gte '50' and
                    // lte '80' gives A01099 between 50 and 80, both ends inclusive.
                    filter += " and ( ZPResumeInfoAutoSave.A01099 between " + queryParams.annualSalary__gte + " and " + queryParams.annualSalary__lte + ") ";
                }
                else if (queryParams.annualSalary__gte != null)
                {
                    filter += " and ( ZPResumeInfoAutoSave.A01099>=" + queryParams.annualSalary__gte + " ) ";
                }
                else if (queryParams.annualSalary__lte != null)
                {
                    filter += " and ( ZPResumeInfoAutoSave.A01099<=" + queryParams.annualSalary__lte + " ) ";
                }
            }

            // Department text goes through FormatQuickFilterItem on A0209.
            if (queryParams.dept != null)
            {
                filter += TZPShareData.FormatQuickFilterItem("A0209", queryParams.dept);
            }

            if (queryParams.name != null)//姓名
            {
                // For names, '+' becomes a space and the SpaceIsAnd helper is used, whereas title
                // and company use the SpaceIsOr variant.
                filter += TZPShareData.FormatQuickFilterItemSpaceIsAnd("A0101", queryParams.name.Trim().Replace("+", " "));
            }

            if (queryParams.mobile != null)//电话
            {
                filter += TZPShareData.FormatQuickFilterItem("A0118", queryParams.mobile);
            }

            if (queryParams.email != null)//电子邮件
            {
                filter += TZPShareData.FormatQuickFilterItem("A0122", queryParams.email);
            }

            // Birthday compares the A0103 text, so only values in a dash-separated year-month-day
            // form can match.
            if (queryParams.birthday != null)//生日
            {
                if (queryParams.birthday == "today")
                {
                    // 'today' needs A0103 to end with '-MM-dd' of the current date.
                    filter += " and ZPResumeInfoAutoSave.A0103 like '%-" + DateTime.Now.ToString("MM-dd") + "'";
                }
                else if (queryParams.birthday == "month")
                {
                    // 'month' needs '-MM-' anywhere; in March, for example, that is '%-03-%'.
                    filter += " and ZPResumeInfoAutoSave.A0103 like '%-" + DateTime.Now.ToString("MM") + "-%'";
                }
            }

            // Age or birth-year range, applied only when both bounds are non-zero.
            if (queryParams.dateOfBirth__year_gt != 0)//年龄
            {
                if (queryParams.dateOfBirth__year_lt != 0)
                {
                    // If the current year minus dateOfBirth__year_gt is at most 20, the bounds are
                    // taken as years and matched against YearB in zpresumework. Empty and NULL
                    // YearB are excluded.
                    if ((DateTime.Now.Year - queryParams.dateOfBirth__year_gt) <= 20)//20岁以下
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from zpresumework where YearB is not null and YearB<>'' and YearB between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "')) ";
                    }
                    else if (queryParams.dateOfBirth__year_gt.ToString().Length == 2)//年龄 → 出生年份
                    {
                        // A two-digit lower bound is read as an age, and the ends swap when
                        // converted to birth years. With current year Y, gt 25 and lt 35 give
                        // between (Y − 35) and (Y − 25) against A0103.
                        filter += " and ( ZPResumeInfoAutoSave.A0103 between '" + (DateTime.Now.Year - queryParams.dateOfBirth__year_lt) + "' and '" + (DateTime.Now.Year - queryParams.dateOfBirth__year_gt) + "') ";
                    }
                    else
                    {
                        // Otherwise both bounds are used directly as birth years, compared with
                        // A0103 as text.
                        filter += " and ( ZPResumeInfoAutoSave.A0103 between '" + queryParams.dateOfBirth__year_gt + "' and '" + queryParams.dateOfBirth__year_lt + "') ";
                    }
                }
            }

            // owner__eq requires CreUser to equal the given ID; unlike addedBy__eq, NULL creators
            // are not mapped to 0.
            if (queryParams.owner__eq != 0)//所有者
            {
                filter += " and ZPResumeInfoAutoSave.CreUser=" + queryParams.owner__eq;
            }

            // addedBy__eq compares CreUser with NULL read as 0.
            if (queryParams.addedBy__eq != 0)//创建人
            {
                filter += " and isnull(ZPResumeInfoAutoSave.CreUser,0)=" + queryParams.addedBy__eq;

                // With GetCVCreUserSearchFlagParam at '1', the creator must also be this user or
                // in the GetTableFilter A01 set, so choosing a creator outside that set returns
                // nothing.
                if (GlobalView.GetCVCreUserSearchFlagParam() == "1")
                {
                    filter += " and (isnull(ZPResumeInfoAutoSave.CreUser,0)=" + user.UserID + " or isnull(ZPResumeInfoAutoSave.CreUser,0) in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ";
                }
            }

            // to_recommend requires the given creator and CVSource exactly '转推荐'.
            if (queryParams.to_recommend != 0)//推荐者
            {
                filter += " and ZPResumeInfoAutoSave.CreUser=" + queryParams.to_recommend + " and CVSource='转推荐'";
            }

            // noted keeps resumes with a note row by the given user.
            if (queryParams.noted != 0)//备注
            {
                // With the creator switch on, that note author must also be this user or in the
                // A01 set.
                if (GlobalView.GetCVCreUserSearchFlagParam() == "1")
                {
                    filter += " and ZPResumeInfoAutoSave.ID in (select resumeid from ZPResumeInfoAutoSave_r_n where (lastuser=" + queryParams.noted + ") and (lastuser=" + user.UserID + " or lastuser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) ) ";
                }
                else
                {
                    filter += " and ZPResumeInfoAutoSave.ID in (select resumeid from ZPResumeInfoAutoSave_r_n where lastuser=" + queryParams.noted + ")";
                }
            }

            // type is a narrower variant of type__eq covering only contact and coldcall. When both
            // are set, their clauses combine with and.
            if (queryParams.type != null)//类别
            {
                if (queryParams.type == "contact")
                {
                    filter += " and isnull(ZPResumeInfoAutoSave.CVType,0)=2";
                }
                else if (queryParams.type == "coldcall")
                {
                    filter += " and isnull(ZPResumeInfoAutoSave.CVType,0)=3";
                }
            }

            // company_id matches work-history rows by CompanyID. The ID column is unqualified
            // here.
            if (queryParams.company_id != 0)//公司人脉查询
            {
                // 'past' wants a work row for that company whose IsCur is NULL or anything but 1,
                // and 'latest' one whose IsCur is 1. Any other current value adds nothing for
                // company_id.
                if (queryParams.current == "past")
                {
                    filter += " and (ID in (select ResumeID from ZPResumeWork where isnull(IsCur,0)<>1 and CompanyID=" + queryParams.company_id + "))";
                }
                else if (queryParams.current == "latest")
                {
                    filter += " and (ID in (select ResumeID from ZPResumeWork where isnull(IsCur,0)=1 and CompanyID=" + queryParams.company_id + "))";
                }
            }

            // location holds comma-separated codes matched against A0112; '0' or empty means no
            // location filter.
            if (queryParams.location != null && queryParams.location != "0" && queryParams.location != "")//城市
            {
                string location = "";
                foreach (string param in queryParams.location.Split(','))
                {
                    if (param.Trim() != "")
                    {
                        // GlobalView.GetGlobalCityMC turns a code into a name; codes that yield ''
                        // are skipped.
                        string cityName = GlobalView.GetGlobalCityMC(param.ToString());
                        if (cityName != "")
                        {
                            if (cityName == "广东")
                            {
                                // A single-code selection (no comma anywhere in location)
                                // delegates to GetAllChildCity. Its text is wrapped in parentheses
                                // as one OR term.
                                if (queryParams.location.IndexOf(",") < 0)
                                {
                                    location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                }
                                else
                                {
                                    // With several codes, each of the six provinces here uses its
                                    // fixed list: the province name anywhere in A0112 or one of
                                    // its city-name prefixes.
                                    location = location + " (ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or ZPResumeInfoAutoSave.A0112 like '广州%' or ZPResumeInfoAutoSave.A0112 like '深圳%' or ZPResumeInfoAutoSave.A0112 like '东莞%' or ZPResumeInfoAutoSave.A0112 like '中山%' or ZPResumeInfoAutoSave.A0112 like '佛山%' or ZPResumeInfoAutoSave.A0112 like '珠海%') or";
                                }
                            }
                            else if (cityName == "浙江")
                            {
                                if (queryParams.location.IndexOf(",") < 0)
                                {
                                    location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                }
                                else
                                {
                                    location = location + " (ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or ZPResumeInfoAutoSave.A0112 like '杭州%' or ZPResumeInfoAutoSave.A0112 like '宁波%' or ZPResumeInfoAutoSave.A0112 like '温州%' or ZPResumeInfoAutoSave.A0112 like '金华%' or ZPResumeInfoAutoSave.A0112 like '绍兴%' or ZPResumeInfoAutoSave.A0112 like '台州%') or";
                                }
                            }
                            else if (cityName == "江苏")
                            {
                                if (queryParams.location.IndexOf(",") < 0)
                                {
                                    location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                }
                                else
                                {
                                    location = location + " (ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or ZPResumeInfoAutoSave.A0112 like '南京%' or ZPResumeInfoAutoSave.A0112 like '苏州%' or ZPResumeInfoAutoSave.A0112 like '无锡%' or ZPResumeInfoAutoSave.A0112 like '常州%' or ZPResumeInfoAutoSave.A0112 like '连云港%' or ZPResumeInfoAutoSave.A0112 like '徐州%') or";
                                }
                            }
                            else if (cityName == "山东")
                            {
                                if (queryParams.location.IndexOf(",") < 0)
                                {
                                    location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                }
                                else
                                {
                                    location = location + " (ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or ZPResumeInfoAutoSave.A0112 like '济南%' or ZPResumeInfoAutoSave.A0112 like '青岛%' or ZPResumeInfoAutoSave.A0112 like '淄博%' or ZPResumeInfoAutoSave.A0112 like '烟台%' or ZPResumeInfoAutoSave.A0112 like '枣庄%' or ZPResumeInfoAutoSave.A0112 like '东营%' or ZPResumeInfoAutoSave.A0112 like '潍坊%' or ZPResumeInfoAutoSave.A0112 like '济宁%' or ZPResumeInfoAutoSave.A0112 like '泰安%' or ZPResumeInfoAutoSave.A0112 like '威海%' or ZPResumeInfoAutoSave.A0112 like '日照%' or ZPResumeInfoAutoSave.A0112 like '莱芜%' or ZPResumeInfoAutoSave.A0112 like '临沂%' or ZPResumeInfoAutoSave.A0112 like '德州%' or ZPResumeInfoAutoSave.A0112 like '聊城%' or ZPResumeInfoAutoSave.A0112 like '滨州%' or ZPResumeInfoAutoSave.A0112 like '菏泽%') or";
                                }
                            }
                            else if (cityName == "福建")
                            {
                                if (queryParams.location.IndexOf(",") < 0)
                                {
                                    location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                }
                                else
                                {
                                    location = location + " (ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or ZPResumeInfoAutoSave.A0112 like '福州%' or ZPResumeInfoAutoSave.A0112 like '厦门%' or ZPResumeInfoAutoSave.A0112 like '泉州%' or ZPResumeInfoAutoSave.A0112 like '龙岩%' or ZPResumeInfoAutoSave.A0112 like '宁德%' or ZPResumeInfoAutoSave.A0112 like '三明%' or ZPResumeInfoAutoSave.A0112 like '南平%' or ZPResumeInfoAutoSave.A0112 like '莆田%' or ZPResumeInfoAutoSave.A0112 like '漳州%') or";
                                }
                            }
                            else if (cityName == "辽宁")
                            {
                                if (queryParams.location.IndexOf(",") < 0)
                                {
                                    location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                }
                                else
                                {
                                    location = location + " (ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or ZPResumeInfoAutoSave.A0112 like '沈阳%' or ZPResumeInfoAutoSave.A0112 like '大连%' or ZPResumeInfoAutoSave.A0112 like '鞍山%' or ZPResumeInfoAutoSave.A0112 like '抚顺%' or ZPResumeInfoAutoSave.A0112 like '丹东%' or ZPResumeInfoAutoSave.A0112 like '锦州%' or ZPResumeInfoAutoSave.A0112 like '营口%' or ZPResumeInfoAutoSave.A0112 like '阜新%' or ZPResumeInfoAutoSave.A0112 like '辽阳%' or ZPResumeInfoAutoSave.A0112 like '盘锦%' or ZPResumeInfoAutoSave.A0112 like '铁岭%' or ZPResumeInfoAutoSave.A0112 like '葫芦岛%') or";
                                }
                            }
                            else
                            {
                                // For these sixteen names, a single-code selection also goes to
                                // GetAllChildCity; with several codes they use the plain substring
                                // test below.
                                if (cityName == "海南" || cityName == "河北" || cityName == "河南" || cityName == "山西" || cityName == "江西" || cityName == "湖南" || cityName == "湖北" || cityName == "安徽" || cityName == "四川" || cityName == "贵州" || cityName == "云南" || cityName == "陕西" || cityName == "甘肃" || cityName == "青海" || cityName == "广西" || cityName == "宁夏")
                                {
                                    if (queryParams.location.IndexOf(",") < 0)
                                    {
                                        location = location + " (" + GetAllChildCity(param, cityName) + ") or";
                                        // continue skips the plain substring test that follows, so
                                        // a single-code province gets only the GetAllChildCity
                                        // group.
                                        continue;
                                    }
                                }
                                // Every other name, and the sixteen above when several codes are
                                // given, matches as a plain A0112 substring.
                                location = location + " ZPResumeInfoAutoSave.A0112 like '%" + cityName + "%' or";
                            }
                        }
                    }
                }
                if (location.Trim() != "")
                {
                    // The trailing 'or' is cut and the group is wrapped in parentheses.
                    location = location.Substring(0, location.Length - 2);
                    filter += " and (" + location + ") ";
                }
            }

            // company_industry_name is a comma list matched as A0203 substrings and ORed. Empty
            // entries are skipped; the others are used untrimmed.
            if (queryParams.company_industry_name != null && queryParams.company_industry_name != "")//公司行业
            {
                string industry = "";

                foreach (string param in queryParams.company_industry_name.Split(','))
                {
                    if (param != "")
                    {
                        // The pair company_industry '9999' with name '未填写行业' instead adds a
                        // NULL-or-empty A0203 test, clears the terms and stops.
                        if (queryParams.company_industry != null && queryParams.company_industry == "9999" && queryParams.company_industry_name != null && queryParams.company_industry_name == "未填写行业")
                        {
                            filter += " and (ZPResumeInfoAutoSave.A0203 is null or ZPResumeInfoAutoSave.A0203='')";
                            industry = "";
                            break;
                        }
                        industry = industry + " ZPResumeInfoAutoSave.A0203 like '%" + param.Replace("'", "''") + "%' or";
                    }
                }
                if (industry.Trim() != "")
                {
                    industry = industry.Substring(0, industry.Length - 2);
                    filter += " and (" + industry + ") ";
                }
            }

            // education__more restricts to ZPResumeEdu rows flagged through F10 ('985'), F11
            // ('211') or either ('985/211'). Flags are compared as the text '1', with NULL read as
            // ''. Any other value adds nothing, and education__eq is then not applied anywhere.
            if (queryParams.education__more != null && queryParams.education__more != "")//学历
            {
                // With education__eq also set, the same edu row must additionally have F2 in the
                // translated level list.
                if (queryParams.education__eq != null && queryParams.education__eq != "")
                {
                    string eduList = "";
                    // Each code is translated by GlobalView.GetEducationChinese; codes that
                    // translate to '' are dropped.
                    foreach (string param in queryParams.education__eq.Trim().Split(','))
                    {
                        if (param.Trim() != "")
                        {
                            string eduName = GlobalView.GetEducationChinese(param.Trim());
                            if (eduName != "")
                            {
                                eduList = eduList + "'" + eduName + "',";
                            }
                        }
                    }

                    if (eduList.Trim() != "")
                    {
                        // Removes the final comma. For example, codes mapping to 本科 and 硕士 give
                        // '本科','硕士', ready for in (...).
                        eduList = eduList.Substring(0, eduList.Length - 1);
                    }

                    // The school flag and the F2 level are tested on the same ZPResumeEdu row, not
                    // on any row of the resume.
                    if (queryParams.education__more == "985/211")
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeEdu where F2 in (" + eduList + ") and (isnull(F10,'')='1' or isnull(F11,'')='1'))) ";
                    }
                    else if (queryParams.education__more == "985")
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeEdu where F2 in (" + eduList + ") and isnull(F10,'')='1')) ";
                    }
                    else if (queryParams.education__more == "211")
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeEdu where F2 in (" + eduList + ") and isnull(F11,'')='1')) ";
                    }
                }
                else
                {
                    // Without education__eq, any edu row carrying the flag qualifies the resume.
                    if (queryParams.education__more == "985/211")
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeEdu where isnull(F10,'')='1' or isnull(F11,'')='1')) ";
                    }
                    else if (queryParams.education__more == "985")
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeEdu where isnull(F10,'')='1')) ";
                    }
                    else if (queryParams.education__more == "211")
                    {
                        filter += " and (ZPResumeInfoAutoSave.ID in (select ResumeID from ZPResumeEdu where isnull(F11,'')='1')) ";
                    }
                }
            }
            else if (queryParams.education__eq != null && queryParams.education__eq != "")//学历
            {
                // education__eq alone. With GetEducationSearchFlagParam at '1', the whole value is
                // translated once without splitting. 本科, 硕士 and 大专 then mean this level or higher
                // through an explicit list of A0124 values.
                if (GlobalView.GetEducationSearchFlagParam() == "1")
                {
                    string education = GlobalView.GetEducationChinese(queryParams.education__eq);
                    if (education != "")
                    {
                        if (education == "本科")
                        {
                            filter += " and (ZPResumeInfoAutoSave.A0124='本科' or ZPResumeInfoAutoSave.A0124='硕士' or ZPResumeInfoAutoSave.A0124='博士' or ZPResumeInfoAutoSave.A0124='MBA') ";
                        }
                        else if (education == "硕士")
                        {
                            // For example, 硕士 accepts 硕士, 博士 and MBA, but not 本科.
                            filter += " and (ZPResumeInfoAutoSave.A0124='硕士' or ZPResumeInfoAutoSave.A0124='博士' or ZPResumeInfoAutoSave.A0124='MBA') ";
                        }
                        else if (education == "大专")
                        {
                            filter += " and (ZPResumeInfoAutoSave.A0124='大专' or ZPResumeInfoAutoSave.A0124='本科' or ZPResumeInfoAutoSave.A0124='硕士' or ZPResumeInfoAutoSave.A0124='博士' or ZPResumeInfoAutoSave.A0124='MBA') ";
                        }
                        else
                        {
                            // Any other translated name is a substring match on A0124; an empty
                            // translation adds nothing.
                            filter = filter + " and ZPResumeInfoAutoSave.A0124 like '%" + education + "%' ";
                        }
                    }
                }
                else
                {
                    // Switch off: education__eq is a comma list, and its terms are ORed.
                    string educationFilter = "";
                    foreach (string param in queryParams.education__eq.Trim().Split(','))
                    {
                        if (param.Trim() != "")
                        {
                            // Known names are compared for exact equality on A0124, with NULL read
                            // as ''.
                            string eduName = GlobalView.GetEducationChinese(param.Trim());
                            if (eduName != "")
                            {
                                if (eduName == "本科")
                                {
                                    educationFilter += " isnull(ZPResumeInfoAutoSave.A0124,'')='本科' or ";
                                }
                                else if (eduName == "硕士")
                                {
                                    educationFilter += " isnull(ZPResumeInfoAutoSave.A0124,'')='硕士' or ";
                                }
                                else if (eduName == "大专")
                                {
                                    educationFilter += " isnull(ZPResumeInfoAutoSave.A0124,'')='大专' or ";
                                }
                                else if (eduName == "博士")
                                {
                                    educationFilter += " isnull(ZPResumeInfoAutoSave.A0124,'')='博士' or ";
                                }
                                else if (eduName == "博士后")
                                {
                                    educationFilter += " isnull(ZPResumeInfoAutoSave.A0124,'')='博士后' or ";
                                }
                                else if (eduName == "MBA")
                                {
                                    educationFilter += " isnull(ZPResumeInfoAutoSave.A0124,'')='MBA' or ";
                                }
                                else
                                {
                                    // Names outside the known six fall back to a substring match.
                                    educationFilter = educationFilter + " isnull(ZPResumeInfoAutoSave.A0124,'') like '%" + eduName + "%' or ";
                                }
                            }
                        }
                    }

                    if (educationFilter.Trim() != "")
                    {
                        // Each term here ends in 'or ', so three characters are cut rather than
                        // the two used for the other lists.
                        educationFilter = educationFilter.Substring(0, educationFilter.Length - 3);
                        filter = filter + " and (" + educationFilter + ")";
                    }
                }
            }
            
            // Every inline clause above begins with ' and', so dropping the first four characters
            // removes the connector in front of the first clause.
            if (filter.Trim() != "")
            {
                // For ' and a=1 and b=2' the result is ' a=1 and b=2', keeping the leading space.
                filter = filter.Substring(4, filter.Length - 4);
            }

            // If no criteria produced a condition, the GetAllCandidateShowFlagParam switch is '1'
            // and TWebUser.HaveRight denies the right checked here, the method returns ' 1=2 '.
            // The list then comes back empty instead of showing every resume.
            if (filter.Trim() == "" && GlobalView.GetAllCandidateShowFlagParam() == "1" && !TWebUser.HaveRight("11050286", user.UserID))
            {
                filter = " 1=2 ";
            }

            // Returned without a leading 'where' or 'and'. An empty string means no condition,
            // which happens only when the switch or right check above lets it through.
            return filter;
        }
    }
}
