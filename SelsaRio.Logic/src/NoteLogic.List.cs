/*
 * Reads the note history attached to one record and turns each stored row into an anonymous
 * object, returning them together in a List<object>. GetNoteList picks a note table from the type
 * string and selects the rows whose owner column equals external_id. For each row it finds the
 * author's name by filtering the A01 view from GlobalView.GetGlobalA01 on A0188. The numeric Type
 * column then picks a category shape. Fixed categories get hard-coded labels for the F columns,
 * and Type values above 100 are resolved through KeyNoteCategory and KeyNoteCategoryItem.
 * Candidate, client and joborder read GetRemarkItemSelfFlagParam to choose between two sets of
 * branches.
 */
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
  public	partial class NoteLogic : BaseLogic
    {
        /// <summary>
        /// Returns a list of anonymous objects with id, kvpairs, external_type, external_id,
        /// add_date, add_user, display_date and type members. Candidate and coldcall entries also
        /// carry status, and candidate project notes carry jobs. type is compared case-sensitively
        /// with literal strings such as "candidate" or "invoice", so an unrecognised value skips
        /// every branch and returns an empty list. external_id is an int, so the text appended to
        /// each WHERE clause is always a plain integer.
        /// </summary>
        public object GetNoteList(string type,int external_id)
        {
            // Collects at most one entry per note row. A row whose Type has no matching case in
            // the active set of branches adds nothing, so the list can be shorter than the query
            // result.
            List<object> results = new List<object>();
                // One data-access object serves the main query for the chosen table and any
                // further lookups made inside the row loop, such as the KeyNoteCategory and
                // KeyNoteCategoryItem queries for custom types.
                TDataAccess hd = new TDataAccess();
                // sql is reassigned before every query, including the category lookups inside the
                // loops, so its text after the main query has already run is never read again for
                // that query.
                string sql = "";
            // Candidate notes come from zpresumeinfo_r_n keyed by ResumeID. The column list wraps
            // LastUser and PID in isnull so they arrive as 0 instead of DBNull, which keeps the
            // author RowFilter expression well formed and makes the PID != "0" tests below
            // reliable.
            if (type == "candidate")
            {
                // When this parameter is "1", the query can be limited to notes by the current
                // user or a related group, custom categories above 100 are resolved, and the
                // status mapping lacks the Recommend BD case. Any other value lists every note for
                // the resume through the second set of branches.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    // The author lookup works by setting RowFilter on this view and reading the
                    // first visible row. Each row sets the filter just before reading it, so
                    // lookups never depend on a filter left over from an earlier row.
                    System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                        // The four query variants are checked in a fixed order: department
                        // visibility, then LastDate ordering, then the table filter, then the
                        // plain list. Only the first match applies, so with both the department
                        // and ordering flags on, results are still ordered by ID. A UserID of -99
                        // skips the department variant and falls through to the later checks.
                        if (GlobalView.GetNoteDeptLookFlagParam() == "1" && user.UserID != -99)
                        {
                            // Keeps notes written by the current user, or by any A01 person whose
                            // Dept_Code equals the code returned by GetUserDeptCode for that user.
                            // The WHERE clause compares the raw LastUser column, so rows with a
                            // NULL LastUser match neither condition and are left out, even though
                            // the select list turns such a value into 0.
                            sql = "select ID,ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID,isnull(PName,'') PName from zpresumeinfo_r_n where ResumeID=" + external_id.ToString() + " and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where Dept_Code='" + GlobalView.GetUserDeptCode(user.UserID.ToString()) + "'))  order by ID desc ";
                        }
                        else if (GlobalView.GetNoteOrderFlagParam() == "1")
                        {
                            // Lists every note for the resume with no author restriction, ordered
                            // by LastDate, latest first, instead of by ID.
                            sql = "select ID,ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID,isnull(PName,'') PName from zpresumeinfo_r_n where ResumeID=" + external_id.ToString() + " order by LastDate desc ";
                        }
                        else if (GlobalView.GetCVSPFlagParam() == "1")
                        {
                            // Restricts authors to the current user plus the A0188 values of the
                            // A01 rows that match the fragment from TWebUser.GetTableFilter. The
                            // fragment is placed directly after WHERE inside the subquery, so it
                            // must be a complete boolean condition on A01.
                            sql = "select ID,ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID,isnull(PName,'') PName from zpresumeinfo_r_n where ResumeID=" + external_id.ToString() + " and (LastUser=" + user.UserID + " or LastUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ")) order by ID desc ";
                        }
                        else
                        {
                            // Default when no visibility or ordering flag is set: every note for
                            // the resume, highest ID first.
                            sql = "select ID,ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID,isnull(PName,'') PName from zpresumeinfo_r_n where ResumeID=" + external_id.ToString() + " order by ID desc ";
                        }
                        // Only the first table of the returned DataSet is read. Its DefaultView
                        // keeps the SQL ordering because no Sort is set, so the result list
                        // follows the ORDER BY chosen above.
                        System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // Each row yields at most one result. Any exception in the body, for example
                    // int.Parse on a non-numeric ID, is caught at the end of the loop and skips
                    // just that row.
                    foreach (System.Data.DataRowView drv in dv)
                        {
                        // The try covers the whole body of the row, including the author lookup,
                        // the status mapping, every int.Parse, the helper calls and the
                        // custom-category queries. A failure anywhere skips the row without
                        // touching results.
                        try
                        {
                            // Author display name. It stays empty when no A01 person matches
                            // LastUser, which includes the isnull default of 0 unless A01 actually
                            // holds a row with A0188 = 0.
                            string Lastcaller = "";
                            // RowFilter takes an expression string, so LastUser must render as a
                            // number. Because the select list coalesces it to 0, a missing author
                            // gives "A0188=0" rather than a malformed expression that would throw
                            // and skip the row.
                            dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                            // Count reflects the filter set on the line above. Zero means no A01
                            // row carries this A0188, and the note is still listed, with an empty
                            // author name.
                            if (dvA01.Count > 0)
                            {
                                // Only the first matching A01 row is read. If several rows share
                                // the same A0188, the one that comes first in the view's order
                                // supplies A0101.
                                Lastcaller = dvA01[0]["A0101"].ToString();
                            }
                            // PID arrives as text. "0" is the isnull default and is the value the
                            // 95–98 branches test to decide whether a project reference and its
                            // name are attached.
                            string PID = drv["PID"].ToString();
                            // The raw CVStatus is used twice: it is echoed into the status object
                            // as stored, and it is the input to the translation below.
                            string CVStatus = drv["CVStatus"].ToString();
                            // CVStatusNew holds a translated status. The first five cases map
                            // Chinese stored values to English keys such as Active, Inactive,
                            // NeedContact, Block and Successful. Later cases map English stored
                            // values to Chinese labels. For example, a stored 黑名单 becomes "Block",
                            // while a stored "Screening" becomes a Chinese label. Anything else is
                            // kept unchanged by the final else.
                            string CVStatusNew = "";
                            // Comparisons are exact string equality, so a stored value that
                            // differs by case or by a trailing space matches none of these cases
                            // and passes through unchanged.
                            if (CVStatus == "想看机会")
                            {
                                CVStatusNew = "Active";
                            }
                            else if (CVStatus == "现状稳定")
                            {
                                CVStatusNew = "Inactive";
                            }
                            else if (CVStatus == "需要联系")
                            {
                                CVStatusNew = "NeedContact";
                            }
                            else if (CVStatus == "黑名单")
                            {
                                CVStatusNew = "Block";
                            }
                            else if (CVStatus == "成功Offer")
                            {
                                CVStatusNew = "Successful";
                            }
                            else if (CVStatus == "Interview Feedback")
                            {
                                // From this case on the direction reverses: English stored codes
                                // produce Chinese text, and that Chinese text is what
                                // GetStatusColor receives as its argument.
                                CVStatusNew = "面试反馈";
                            }
                            else if (CVStatus == "Remark")
                            {
                                CVStatusNew = "备注";
                            }
                            else if (CVStatus == "Screening")
                            {
                                CVStatusNew = "人才筛选";
                            }
                            else if (CVStatus == "Recommend Consultant")
                            {
                                CVStatusNew = "推荐顾问";
                            }
                            else if (CVStatus == "Consultant Interview")
                            {
                                CVStatusNew = "顾问电话面试";
                            }
                            else if (CVStatus == "Consultant F2F")
                            {
                                CVStatusNew = "顾问见面面试";
                            }
                            else if (CVStatus == "CVSent Feedback")
                            {
                                CVStatusNew = "推荐客户反馈";
                            }
                            else if (CVStatus == "Reference Check")
                            {
                                CVStatusNew = "背景调查";
                            }
                            else if (CVStatus == "Other")
                            {
                                CVStatusNew = "其他";
                            }
                            else
                            {
                                // Unmatched statuses, including an empty CVStatus, pass through as
                                // stored. GetStatusColor can therefore receive arbitrary text or
                                // an empty string, and status.key and txt repeat that same text.
                                CVStatusNew = CVStatus;
                            }
                            // A fresh pair list per row keeps each result's kvpairs separate.
                            // Branches append labelled F column values in display order, and each
                            // pair holds a key label and a value string.
                            List<object> pairs = new List<object>();
                            // Type is compared as text. "1", "5", "6", "10", "15", "95"–"99" and
                            // numbers above 100 have their own shapes. Every other value,
                            // including "100", an empty string or non-numeric text, ends in the
                            // final Other branch, which uses NewContent.
                            if (drv["Type"].ToString() == "1")
                            {
                                        // Type 1 carries one unlabelled pair holding F1. The
                                        // fields string further down is built from NewContent
                                        // instead, so the two members can show different text for
                                        // the same note.
                                        pairs.Add(new{key="",value=drv["F1"].ToString()});
                                        // Every candidate-status result here uses one layout.
                                        // status puts CVStatusNew in key and txt, the raw CVStatus
                                        // in value and v, and the constant 46 in id. add_date is
                                        // the raw LastDate text, and display_date is the same text
                                        // passed through FormatDateToYYYYMMDDHHMM. Both int.Parse
                                        // calls can throw and end in the row's catch.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Candidate Call",
                                                Name = "候选人电话",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "候选人电话",

                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                        Code = "Candidate Call",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Reaching this Add means both int.Parse calls succeeded. A failure
                            // earlier in the initializer leaves the row out entirely rather than
                            // adding a partial object.
                            results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "5")
                            {                                
                                        // Type 5 maps F1, F2 and F3 to three fixed Chinese labels.
                                        // The fields string below lists the same three columns in
                                        // the same order, each flagged required.
                                        pairs.Add(new { key = "候选人基本情况", value = drv["F1"].ToString() });
                                        pairs.Add(new { key = "求职方向及离职原因", value = drv["F2"].ToString() });
                                        pairs.Add(new { key = "薪资架构", value = drv["F3"].ToString() });
                                        // Status and author members match the type 1 result. Only
                                        // the type descriptor, which uses the Candidate Interview
                                        // key, and the number of pairs differ.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Candidate Interview",
                                                Name = "顾问面试",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "顾问面试",

                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true}]",
                                        Code = "Candidate Interview",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Results are appended in query order, so the list order follows the
                            // ORDER BY chosen above.
                            results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "6")
                            {
                                        // Type 6 uses all eight F columns selected by the
                                        // candidate query, one numbered Chinese question per
                                        // column from F1 to F8. The query selects no F9, so no
                                        // fixed candidate layout can read beyond eight columns.
                                        pairs.Add(new { key = "1. 动机--考虑外部机会或离职的原因", value = drv["F1"].ToString() });
                                        pairs.Add(new { key = "2. 期望--对行业/上司/职位/薪资等期望", value = drv["F2"].ToString() });
                                        pairs.Add(new { key = "3. 是否胜任--哪些工作能力/经历/成绩符合客户的要求", value = drv["F3"].ToString() });
                                        pairs.Add(new { key = "4. 是否合适--哪些性格特征是否符合直接上司或团队的期望", value = drv["F4"].ToString() });
                                        pairs.Add(new { key = "5. 组织架构--汇报对象/下属/同级别", value = drv["F5"].ToString() });
                                        pairs.Add(new { key = "6. 薪资架构--现金和福利的具体组成", value = drv["F6"].ToString() });
                                        pairs.Add(new { key = "7. 外部机会--是否有其他机会在同时进行/如有，是什么公司，并进展到什么阶段", value = drv["F7"].ToString() });
                                        pairs.Add(new { key = "8. 兴趣程度--对推荐职位兴趣的强烈程度/如有其他机会，如何排序", value = drv["F8"].ToString() });
                                        // Here fields is one string built by joining eight objects
                                        // in F1..F8 order, not a list. Custom categories above 100
                                        // pass a List object under the same name, so the fields
                                        // member has two different runtime types across results.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Candidate Interview 2",
                                                Name = "顾问面试 更多",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "顾问面试 更多",
                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true}]",
                                        Code = "Candidate Interview 2",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Appended like the other fixed types. The Candidate Interview 2
                            // descriptor is what tells this eight-question layout apart from the
                            // three-question type 5.
                            results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "10")
                            {
                                        // Type 10 is a one-column note whose only unlabelled value
                                        // is F1.
                                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                        // Apart from its Contact Call descriptor, this result
                                        // matches the type 1 layout. Unlike type 1, its fields
                                        // string is built from F1 rather than NewContent.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Contact Call",
                                                Name = "客户电话",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "客户电话",

                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Contact Call",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Type 10 results keep the candidate_status sign even though the
                            // descriptor names a contact call.
                            results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "15")
                            {
                                        // Type 15 mirrors type 10 and differs only in the
                                        // descriptor key, Contact Meeting, and its Chinese label.
                                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                        // Same status and author members as the other
                                        // candidate-status results. The fields string again holds
                                        // only F1.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Contact Meeting",
                                                Name = "客户拜访",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "客户拜访",

                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Contact Meeting",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Appended in the same way. An exception from int.Parse on ID or
                            // LastUser would already have ended the row in the catch.
                            results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "95" || drv["Type"].ToString() == "96" || drv["Type"].ToString() == "97")
                            {
                                // Types 95, 96 and 97 share this branch. A nonzero PID attaches a
                                // jobs object naming the project. Because PID was coalesced to 0
                                // in SQL, a NULL PID takes the else path.
                                if (PID != "0")
                                {
                                            // The stored PName column is used first.
                                            // GlobalProject.GetPNameByID is called only when that
                                            // column is empty, so rows that already carry a name
                                            // skip the lookup.
                                            string PName = drv["PName"].ToString();
                                            if (PName == "")
                                            {
                                                // Called with PID as text. Whatever it returns is
                                                // placed in jobs.job.name unchecked, and an
                                                // exception here is caught by the row's catch.
                                                PName = GlobalProject.GetPNameByID(PID);
                                            }
                                            // Project notes carry F1 as their single unlabelled
                                            // pair.
                                            pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                            // Job-submission results set the status fields
                                            // differently from candidate notes: key and value both
                                            // hold the raw CVStatus, v and txt hold CVStatusNew,
                                            // and sign is jobsubmission_status. jobs.job.id keeps
                                            // the PID string rather than a number. The descriptor
                                            // has an empty Name and introStr.
                                            var result = new
                                            {
                                                id = int.Parse(drv["ID"].ToString()),
                                                kvpairs = pairs,

                                                external_type = type,
                                                external_id = external_id,
                                                jobs = new { job = new { id = PID, name = PName } },
                                                status = new
                                                {
                                                    key = drv["CVStatus"].ToString(),
                                                    value = drv["CVStatus"].ToString(),
                                                    color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                    con = true,
                                                    v = CVStatusNew,
                                                    def = NULL,
                                                    rel = NULL,
                                                    txt = CVStatusNew,
                                                    sign = "jobsubmission_status",
                                                    id = 46,
                                                },
                                                add_date = drv["LastDate"].ToString(),
                                                add_user = new
                                                {
                                                    key = Lastcaller,
                                                    Name = Lastcaller,
                                                    id = int.Parse(drv["LastUser"].ToString())
                                                },
                                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                                type = new
                                                {
                                                    key = "Other",
                                                    Name = "",
                                                    color = "#86a7ff",
                                                    intro = false,
                                                    introStr = "",

                                                    id = 1,
                                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                            };
                                // Only rows with a project get the jobs member. The two arms build
                                // different anonymous types, so code reading results must allow
                                // for jobs being absent.
                                results.Add(result);
                                }
                                else
                                {
                                            // Without a project, the same note is labelled with a
                                            // fixed project-remark Chinese label and has no jobs
                                            // member.
                                            pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                            // Same job-submission status layout as the PID arm
                                            // above, including the constant 46 as the status id.
                                            var result = new
                                            {
                                                id = int.Parse(drv["ID"].ToString()),
                                                kvpairs = pairs,

                                                external_type = type,
                                                external_id = external_id,
                                                status = new
                                                {
                                                    key = drv["CVStatus"].ToString(),
                                                    value = drv["CVStatus"].ToString(),
                                                    color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                    con = true,
                                                    v = CVStatusNew,
                                                    def = NULL,
                                                    rel = NULL,
                                                    txt = CVStatusNew,
                                                    sign = "jobsubmission_status",
                                                    id = 46,
                                                },
                                                add_date = drv["LastDate"].ToString(),
                                                add_user = new
                                                {
                                                    key = Lastcaller,
                                                    Name = Lastcaller,
                                                    id = int.Parse(drv["LastUser"].ToString())
                                                },
                                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                                type = new
                                                {
                                                    key = "Other",
                                                    Name = "项目备注",
                                                    color = "#86a7ff",
                                                    intro = false,
                                                    introStr = "项目备注",

                                                    id = 1,
                                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                            };
                                // Appended like the PID arm, so types 95–97 always produce exactly
                                // one result when the row parses.
                                results.Add(result);
                                }
                            }
                            else if (drv["Type"].ToString() == "98")
                            {
                                // Type 98 also splits on PID but always fetches the project name
                                // through GetPNameByID. It never reads the PName column, so a
                                // stored name is ignored for this type.
                                if (PID != "0")
                                {
                                            // F1 is the only pair, as in the 95–97 branch.
                                            pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                            // The descriptor uses a process-remark Chinese label
                                            // with the Other key and the
                                            // jobsubmission_note_category sign. The only
                                            // difference from the else arm is the jobs member.
                                            var result = new
                                            {
                                                id = int.Parse(drv["ID"].ToString()),
                                                kvpairs = pairs,

                                                external_type = type,
                                                external_id = external_id,
                                                jobs = new { job = new { id = PID, name = GlobalProject.GetPNameByID(PID) } },
                                                status = new
                                                {
                                                    key = drv["CVStatus"].ToString(),
                                                    value = drv["CVStatus"].ToString(),
                                                    color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                    con = true,
                                                    v = CVStatusNew,
                                                    def = NULL,
                                                    rel = NULL,
                                                    txt = CVStatusNew,
                                                    sign = "jobsubmission_status",
                                                    id = 46,
                                                },
                                                add_date = drv["LastDate"].ToString(),
                                                add_user = new
                                                {
                                                    key = Lastcaller,
                                                    Name = Lastcaller,
                                                    id = int.Parse(drv["LastUser"].ToString())
                                                },
                                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                                type = new
                                                {
                                                    key = "Other",
                                                    Name = "流程备注",
                                                    color = "#86a7ff",
                                                    intro = false,
                                                    introStr = "流程备注",

                                                    id = 1,
                                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                            };
                                // Type 98 with a project always calls GetPNameByID once per row,
                                // and there is no caching between rows.
                                results.Add(result);
                                }
                                else
                                {
                                            // Without a project, type 98 produces the same
                                            // descriptor but omits jobs.
                                            pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                            // Status fields follow the job-submission layout: the
                                            // raw status in key and value, the translated status
                                            // in v and txt.
                                            var result = new
                                            {
                                                id = int.Parse(drv["ID"].ToString()),
                                                kvpairs = pairs,

                                                external_type = type,
                                                external_id = external_id,
                                                status = new
                                                {
                                                    key = drv["CVStatus"].ToString(),
                                                    value = drv["CVStatus"].ToString(),
                                                    color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                    con = true,
                                                    v = CVStatusNew,
                                                    def = NULL,
                                                    rel = NULL,
                                                    txt = CVStatusNew,
                                                    sign = "jobsubmission_status",
                                                    id = 46,
                                                },
                                                add_date = drv["LastDate"].ToString(),
                                                add_user = new
                                                {
                                                    key = Lastcaller,
                                                    Name = Lastcaller,
                                                    id = int.Parse(drv["LastUser"].ToString())
                                                },
                                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                                type = new
                                                {
                                                    key = "Other",
                                                    Name = "流程备注",
                                                    color = "#86a7ff",
                                                    intro = false,
                                                    introStr = "流程备注",

                                                    id = 1,
                                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                            };
                                // Each arm of type 98 adds exactly one result per parsed row.
                                results.Add(result);
                                }
                            }
                            else if (drv["Type"].ToString() == "99")
                            {
                                        // Type 99 uses F1 with the generic Other descriptor and a
                                        // Chinese label, keeping the candidate status layout.
                                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                        // The status sign is candidate_status here, although the
                                        // type key Other is shared with the job-submission types.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Other",
                                                Name = "其他",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "其他",

                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Type 99 is the last fixed code. Larger values are tested next as
                            // custom categories.
                            results.Add(result);
                            }
                            else if (TWebShareData.IsNum(drv["Type"].ToString()) && int.Parse(drv["Type"].ToString()) > 100)
                            {
                                // Types above 100 are user-defined categories, and subtracting 100
                                // gives the KeyNoteCategory id. For example, Type "107" gives
                                // category_id 7, which is looked up where id=7. IsNum guards the
                                // int.Parse of the same text, and 100 itself is not greater than
                                // 100, so it falls to the final else.
                                int category_id = int.Parse(drv["Type"].ToString()) - 100;
                                // The category code becomes the type key, Name, introStr and Code
                                // of the result.
                                sql = "select code from KeyNoteCategory where id=" + category_id.ToString();
                                // The scalar is kept as object so it can be tested for null and
                                // DBNull before any ToString call.
                                object type_name = hd.ExecuteScalar(sql);
                                // Both checks are needed because a missing category can surface
                                // either as null or as DBNull. Either one sends the row to the
                                // NewContent fallback in the else arm.
                                if (!Convert.IsDBNull(type_name) && type_name != null)
                                {
                                    // This fields is a real list of {field, required} objects
                                    // built alongside pairs, so the nth entry of each list refers
                                    // to column Fn.
                                    List<object> fields = new List<object>();
                                    // Items are read without ORDER BY, so which item lands on
                                    // which F column depends on the order in which the database
                                    // returns them. Required is coalesced to 0.
                                    sql = "select Field,isnull(Required,0) Required from KeyNoteCategoryItem where FID=" + category_id.ToString();
                                    // Runs once per custom-category row. Notes that share a
                                    // category repeat both lookups because nothing is cached
                                    // between rows.
                                    System.Data.DataView dvNote = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    // count is 1-based: after its first increment it names F1.
                                    int count = 0;
                                    // dr2 walks the category items, while drv stays the note row
                                    // that supplies the F column values.
                                    foreach (System.Data.DataRowView dr2 in dvNote)
                                    {
                                        // A failure on one item is swallowed and the loop goes on.
                                        // count has already advanced, so later items still line up
                                        // with their own F columns.
                                        try
                                        {
                                            // Incremented before the column name is built, so the
                                            // first item reads F1, the second F2, and so on.
                                            count += 1;
                                            // For example, with three items A, B and C, the pairs
                                            // are A with F1, B with F2 and C with F3, each
                                            // labelled by the item's Field text.
                                            pairs.Add(new { key = dr2["Field"].ToString(), value = drv["F" + count.ToString()].ToString() });
                                            // required is reset to false for each item before its
                                            // stored flag is checked.
                                            bool required = false;
                                            // Required was coalesced to 0 in SQL, so only a stored
                                            // 1 marks the field required. Zero, NULL or any other
                                            // text means optional.
                                            if (dr2["Required"].ToString() == "1")
                                            {
                                                required = true;
                                            }
                                            // fields mirrors pairs without the label, carrying the
                                            // same Fn value plus the required flag.
                                            fields.Add(new
                                            {
                                                field = drv["F" + count.ToString()].ToString(),
                                                required = required
                                            });
                                            // Stopping after the eighth item keeps the lookup
                                            // within F1..F8, the only F columns the candidate
                                            // query selects. Items after the eighth are ignored.
                                            if (count == 8)
                                            {
                                                break;
                                            }
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                    // A category with no items still yields one required field
                                    // taken from F1, so the result always holds at least one pair
                                    // and one field.
                                    if (dvNote.Count == 0)
                                    {
                                        // The fallback pair has an empty key, like the fixed
                                        // one-column types.
                                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                        bool required = true;
                                        fields.Add(new
                                        {
                                            field = drv["F1"].ToString(),
                                            required = required
                                        });
                                    }
                                    // type.fields receives the List built above. The id inside
                                    // type is the constant 1 rather than category_id, so the
                                    // category is identified only by its code strings.
                                    var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = type_name.ToString(),
                                                Name = type_name.ToString(),
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = type_name.ToString(),
                                                id = 1,
                                                fields = fields,
                                        Code = type_name.ToString(),
                                        sign = "candidate_note_category"
                                    }
                                        };
                                    // One result per custom-category row, appended after both
                                    // lookups have run.
                                    results.Add(result);

                                }
                                else
                                {
                                    // When the category code is missing, the row is shown as Other
                                    // using NewContent. This inner try catches its own failure, so
                                    // the row is dropped here without reaching the outer catch.
                                    try
                                    {
                                        // NewContent, not F1, supplies the content here, as in the
                                        // final else.
                                        pairs.Add(new { key = "", value = drv["NewContent"].ToString() });
                                        // Same candidate-status layout as the fixed types. The
                                        // fields string wraps NewContent as a single required
                                        // entry.
                                        var result = new
                                            {
                                                id = int.Parse(drv["ID"].ToString()),
                                                kvpairs = pairs,
                                                external_type = type,
                                                external_id = external_id,
                                                status = new
                                                {
                                                    key = CVStatusNew,
                                                    value = drv["CVStatus"].ToString(),
                                                    color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                    con = true,
                                                    v = drv["CVStatus"].ToString(),
                                                    def = NULL,
                                                    rel = NULL,
                                                    txt = CVStatusNew,
                                                    sign = "candidate_status",
                                                    id = 46,
                                                },
                                                add_date = drv["LastDate"].ToString(),
                                                add_user = new
                                                {
                                                    key = Lastcaller,
                                                    Name = Lastcaller,
                                                    id = int.Parse(drv["LastUser"].ToString())
                                                },
                                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                                type = new
                                                {
                                                    key = "Other",
                                                    Name = "其他",
                                                    color = "#86a7ff",
                                                    intro = false,
                                                    introStr = "其他",


                                                    id = 1,
                                                    fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "candidate_note_category"
                                    }
                                            };
                                        // This Add runs only when int.Parse succeeded on both ID
                                        // and LastUser.
                                        results.Add(result);
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                            else
                            {
                                        // Fallback for any Type not handled above, such as 2–4,
                                        // 7–9, 11–14, 100 or non-numeric text. The note's
                                        // NewContent becomes the single pair, and the Other
                                        // descriptor with a Chinese label is used.
                                        pairs.Add(new { key = "", value = drv["NewContent"].ToString() });
                                        // The fields string wraps NewContent. Status again uses
                                        // the candidate layout with the translated key.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                            external_type = type,
                                            external_id = external_id,
                                            status = new
                                            {
                                                key = CVStatusNew,
                                                value = drv["CVStatus"].ToString(),
                                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                                con = true,
                                                v = drv["CVStatus"].ToString(),
                                                def = NULL,
                                                rel = NULL,
                                                txt = CVStatusNew,
                                                sign = "candidate_status",
                                                id = 46,
                                            },
                                            add_date = drv["LastDate"].ToString(),
                                            add_user = new
                                            {
                                                key = Lastcaller,
                                                Name = Lastcaller,
                                                id = int.Parse(drv["LastUser"].ToString())
                                            },
                                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                            type = new
                                            {
                                                key = "Other",
                                                Name = "其他",
                                                color = "#86a7ff",
                                                intro = false,
                                                introStr = "其他",
                                                id = 1,
                                                fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "candidate_note_category"
                                    }
                                        };
                            // Every Type therefore yields exactly one result in this set of
                            // branches when the row parses, except a missing category whose inner
                            // try fails.
                            results.Add(result);
                            }
                        }
                        catch (Exception)
                        {
                            // Skipping instead of rethrowing means one malformed row does not
                            // empty the whole list. The caller has no signal that a row was
                            // dropped.
                            continue;
                        }
                    }
                }
                else
                {   
		 // Candidate branch without the self flag: all notes for the resume are listed, with no
		 // author restriction and no custom-category resolution.
		 System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                        // Default ordering is highest ID first, with the same column list and
                        // isnull defaults as the other variant.
                        sql = "select ID,ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID,isnull(PName,'') PName from zpresumeinfo_r_n where ResumeID=" + external_id.ToString() + " order by ID desc ";
                        // Only the ordering flag is considered here. The department and
                        // table-filter flags have no effect in this path.
                        if (GlobalView.GetNoteOrderFlagParam() == "1")
                        {
                            sql = "select ID,ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8,isnull(PID,0) PID,isnull(PName,'') PName from zpresumeinfo_r_n where ResumeID=" + external_id.ToString() + " order by LastDate desc ";
                        }            

                     // First table only. Its DefaultView keeps the chosen ORDER BY.
                     System.Data.DataView dv=  hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        // Same per-row try and continue as the self-restricted branch, so one bad
                        // row is skipped rather than ending the call.
                        foreach(System.Data.DataRowView drv in dv)
                        {
                            // Covers the author lookup, the status mapping and every int.Parse for
                            // this row.
                            try
                            {
                                string Lastcaller="";
                                // The same RowFilter lookup as above. The coalesced LastUser keeps
                                // the expression numeric.
                                dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                                if (dvA01.Count > 0)
                                {
                                    Lastcaller = dvA01[0]["A0101"].ToString();
                                }
                                string PID = drv["PID"].ToString();
                                string CVStatus = drv["CVStatus"].ToString();
                                string CVStatusNew = "";
                                // Same two-way translation as the self-restricted branch: Chinese
                                // stored values map to English keys, and English stored values map
                                // to Chinese labels.
                                if (CVStatus == "想看机会")
                                {
                                    CVStatusNew = "Active";
                                }
                                else if (CVStatus == "现状稳定")
                                {
                                    CVStatusNew = "Inactive";
                                }
                                else if (CVStatus == "需要联系")
                                {
                                    CVStatusNew = "NeedContact";
                                }
                                else if (CVStatus == "黑名单")
                                {
                                    CVStatusNew = "Block";
                                }
                                else if (CVStatus == "成功Offer")
                                {
                                    CVStatusNew = "Successful";
                                }
                                else if (CVStatus == "Interview Feedback")
                                {
                                    // Again the English-to-Chinese direction starts here, and
                                    // GetStatusColor receives the Chinese result.
                                    CVStatusNew = "面试反馈";
                                }
                                else if (CVStatus == "Remark")
                                {
                                    CVStatusNew = "备注";
                                }
                                else if (CVStatus == "Screening")
                                {
                                    CVStatusNew = "人才筛选";
                                }
                                else if (CVStatus == "Recommend Consultant")
                                {
                                    CVStatusNew = "推荐顾问";
                                }
                                else if (CVStatus == "Consultant Interview")
                                {
                                    CVStatusNew = "顾问电话面试";
                                }
                                else if (CVStatus == "Consultant F2F")
                                {
                                    CVStatusNew = "顾问见面面试";
                                }
                                else if (CVStatus == "CVSent Feedback")
                                {
                                    CVStatusNew = "推荐客户反馈";
                                }
                                else if (CVStatus == "Reference Check")
                                {
                                    CVStatusNew = "背景调查";
                                }
                                else if (CVStatus == "Other")
                                {
                                    CVStatusNew = "其他";
                                }
                                else if (CVStatus == "Recommend BD")
                                {
                                    // This mapping adds Recommend BD, which the self-restricted
                                    // branch lacks. There, the same stored value passes through
                                    // untranslated.
                                    CVStatusNew = "推荐BD";
                                }
                                else
                                {
                                    // Unmatched or empty statuses pass through unchanged, as in
                                    // the other branch.
                                    CVStatusNew = CVStatus;
                                }
                                // A new pair list per row, as in the self-restricted branch.
                                List<object> pairs = new List<object>();
                            // This set has no case for Types above 100, so custom-category notes
                            // land in the final else and show NewContent under the Other
                            // descriptor.
                            if(drv["Type"].ToString()=="1")
                                {
                                    // As in the other set, type 1 shows F1 in kvpairs while fields
                                    // is built from NewContent.
                                    pairs.Add(new{key="",value=drv["F1"].ToString()});
                                     // Same candidate-status layout: translated status in key and
                                     // txt, raw status in value and v, 46 as id.
                                     var result = new
                                    {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,
                                        status = new
                                        {
                                            key = CVStatusNew,
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = drv["CVStatus"].ToString(),
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "candidate_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Candidate Call",
                                            Name = "候选人电话",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "候选人电话",

                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                        Code = "Candidate Call",
                                        sign = "candidate_note_category"
                                    }
                                    };
                                    // Appended once per type 1 row that parses.
                                    results.Add(result);
                                }
                            else  if(drv["Type"].ToString()=="5")
                                {                           
                                     // Type 5 uses the same three Chinese labels for F1–F3 as the
                                     // self-restricted branch.
                                     pairs.Add(new{key="候选人基本情况",value=drv["F1"].ToString()});
                                      pairs.Add(new{key="求职方向及离职原因",value=drv["F2"].ToString()});
                                       pairs.Add(new{key="薪资架构",value=drv["F3"].ToString()});
                                     // The fields string lists F1, F2 and F3, each required.
                                     var result = new
                                    {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,
                                        status = new
                                        {
                                            key = CVStatusNew,
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = drv["CVStatus"].ToString(),
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "candidate_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Candidate Interview",
                                            Name = "顾问面试",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "顾问面试",

                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true}]",
                                        Code = "Candidate Interview",
                                        sign = "candidate_note_category"
                                    }
                                    };
                                    // One result per parsed type 5 row.
                                    results.Add(result);
                                }
                            else  if(drv["Type"].ToString()=="6")
                                {
                                    // Type 6 uses the same eight numbered questions for F1–F8 as
                                    // the self-restricted branch.
                                    pairs.Add(new{key="1. 动机--考虑外部机会或离职的原因",value=drv["F1"].ToString()});
                                      pairs.Add(new{key="2. 期望--对行业/上司/职位/薪资等期望",value=drv["F2"].ToString()});
                                       pairs.Add(new{key="3. 是否胜任--哪些工作能力/经历/成绩符合客户的要求",value=drv["F3"].ToString()});
                                        pairs.Add(new{key="4. 是否合适--哪些性格特征是否符合直接上司或团队的期望",value=drv["F4"].ToString()});
                                         pairs.Add(new{key="5. 组织架构--汇报对象/下属/同级别",value=drv["F5"].ToString()});
                                          pairs.Add(new{key="6. 薪资架构--现金和福利的具体组成",value=drv["F6"].ToString()});
                                           pairs.Add(new{key="7. 外部机会--是否有其他机会在同时进行/如有，是什么公司，并进展到什么阶段",value=drv["F7"].ToString()});
                                            pairs.Add(new{key="8. 兴趣程度--对推荐职位兴趣的强烈程度/如有其他机会，如何排序",value=drv["F8"].ToString()});
                                     // The fields string concatenates all eight F columns in
                                     // order, each marked required.
                                     var result = new
                                    {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,
                                        status = new
                                        {
                                            key = CVStatusNew,
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = drv["CVStatus"].ToString(),
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "candidate_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Candidate Interview 2",
                                            Name = "顾问面试 更多",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "顾问面试 更多",
                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true}]",
                                        Code = "Candidate Interview 2",
                                        sign = "candidate_note_category"
                                    }
                                    };
                                    // One result per parsed type 6 row.
                                    results.Add(result);
                                }
                            else  if(drv["Type"].ToString()=="10")
                                {
                                    // Type 10 takes F1 as its single unlabelled pair.
                                    pairs.Add(new{key="",value=drv["F1"].ToString()});
                                     // This initializer is written compactly but builds the same
                                     // members as the other candidate-status results, with the
                                     // Contact Call descriptor.
                                     var result= new {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,
                                        status= new{
                                            key=CVStatusNew,value=drv["CVStatus"].ToString(),color=GlobalCandidate.GetStatusColor(CVStatusNew),con=true,v=drv["CVStatus"].ToString(),def=NULL,rel=NULL,txt=CVStatusNew,sign="candidate_status",id=46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new{
                                            key=Lastcaller,Name=Lastcaller,id=int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date =  GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type= new{
                                        key="Contact Call",Name="客户电话",color="#86a7ff",intro=false,introStr="客户电话",
                                                        
                                                        id=1,fields="[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Contact Call",
                                        sign = "candidate_note_category"
                                    }
                                };
                                // Appended inside the same block that built it.
                                results.Add(result);}
                                else  if(drv["Type"].ToString()=="15")
                                {
                                    // Type 15 mirrors type 10 with the Contact Meeting descriptor.
                                    pairs.Add(new{key="",value=drv["F1"].ToString()});
                                     var result= new {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,

                                        status= new{
                                            key=CVStatusNew,value=drv["CVStatus"].ToString(),color=GlobalCandidate.GetStatusColor(CVStatusNew),con=true,v=drv["CVStatus"].ToString(),def=NULL,rel=NULL,txt=CVStatusNew,sign="candidate_status",id=46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new{
                                            key=Lastcaller,Name=Lastcaller,id=int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date =  GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type= new{
                                        key="Contact Meeting",Name="客户拜访",color="#86a7ff",intro=false,introStr="客户拜访",
                                                        
                                                        id=1,fields="[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Contact Meeting",
                                        sign = "candidate_note_category"
                                    }
                                };
                                // One result per parsed type 15 row.
                                results.Add(result);}
                                
                                else if(drv["Type"].ToString()=="95" || drv["Type"].ToString()=="96"||drv["Type"].ToString()=="97")
                                {
                                    // Types 95–97 split on PID exactly as in the self-restricted
                                    // branch. The coalesced "0" means no project.
                                    if(PID!="0")
                                    {
                                        // The stored PName is preferred, and the lookup runs only
                                        // when it is empty.
                                        string PName=drv["PName"].ToString();
                                        if(PName==""){
                                            PName=GlobalProject.GetPNameByID(PID);
                                        }
                                         // F1 is the single pair for project notes.
                                         pairs.Add(new{key="",value=drv["F1"].ToString()});
                                        // The status layout is the job-submission one: the raw
                                        // status in key and value, the translated status in v and
                                        // txt. jobs.job.id keeps PID as a string.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                           
                                                        external_type = type,
                                                         external_id = external_id,
                                                        jobs = new { job = new { id = PID, name = PName } },
                                                        status = new
                                        {
                                            key = drv["CVStatus"].ToString(),
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = CVStatusNew,
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "jobsubmission_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Other",
                                            Name = "",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "",

                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                        };
                                    // Only this arm adds the jobs member.
                                    results.Add(result); 
                                    }
                                    else
                                    {
                                         // Without a project, the note is labelled with the
                                         // project-remark label and carries no jobs member.
                                         pairs.Add(new{key="",value=drv["F1"].ToString()});
                                        // The descriptor uses the Other key with the
                                        // jobsubmission_note_category sign.
                                        var result = new
                                        {
                                            id = int.Parse(drv["ID"].ToString()),
                                            kvpairs = pairs,
                                             
                                                        external_type = type,
                                                         external_id = external_id,
                                                        status = new
                                        {
                                            key = drv["CVStatus"].ToString(),
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = CVStatusNew,
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "jobsubmission_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Other",
                                            Name = "项目备注",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "项目备注",

                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                        };
                                    // Exactly one result per parsed 95–97 row.
                                    results.Add(result);   
                                    }
                                } 
                                 else  if(drv["Type"].ToString()=="98")
                                {
                                   // Type 98 always calls GetPNameByID for a nonzero PID and
                                   // ignores the PName column.
                                   if(PID!="0")
                                   {
                                        pairs.Add(new{key="",value=drv["F1"].ToString()});
                                          // Same process-remark descriptor in both arms. Only jobs
                                          // differs.
                                          var result= new {
                                id = int.Parse(drv["ID"].ToString()),
                                         kvpairs = pairs,
                                        
                                                         external_type = type,
                                                         external_id = external_id,
                                                         jobs = new { job = new { id = PID, name = GlobalProject.GetPNameByID(PID) } },
                                        status = new
                                        {
                                            key = drv["CVStatus"].ToString(),
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = CVStatusNew,
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "jobsubmission_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Other",
                                            Name = "流程备注",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "流程备注",

                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                        };
                                // One result per parsed type 98 row that has a project.
                                results.Add(result); 
                                }
                                    else
                                    {
                                         // Without a project, type 98 keeps the descriptor and
                                         // drops jobs.
                                         pairs.Add(new{key="",value=drv["F1"].ToString()});
                                          var result= new {
                                id = int.Parse(drv["ID"].ToString()),
                                         kvpairs = pairs,
                                         
                                                         external_type = type,
                                                         external_id = external_id,
                                        status = new
                                        {
                                            key = drv["CVStatus"].ToString(),
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = CVStatusNew,
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "jobsubmission_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Other",
                                            Name = "流程备注",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "流程备注",

                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "jobsubmission_note_category"
                                    }
                                        };
                                results.Add(result); 
                                    }
                                } 
                              else   if(drv["Type"].ToString()=="99")
                                {
                                    // Type 99 uses F1 with the Other descriptor and the candidate
                                    // status layout.
                                    pairs.Add(new{key="",value=drv["F1"].ToString()});
                                     var result= new {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,
                                        status= new{
                                            key=CVStatusNew,value=drv["CVStatus"].ToString(),color=GlobalCandidate.GetStatusColor(CVStatusNew),con=true,v=drv["CVStatus"].ToString(),def=NULL,rel=NULL,txt=CVStatusNew,sign="candidate_status",id=46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new{
                                            key=Lastcaller,Name=Lastcaller,id=int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date =  GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type= new{
                                        key="Other",Name="其他",color="#86a7ff",intro=false,introStr="其他",
                                                        
                                                        id=1,fields="[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "candidate_note_category"
                                    }
                                };
                                // One result per parsed type 99 row.
                                results.Add(result);
                                }
                                 else
                                 { 
                                    // Unmatched types, including custom categories above 100 in
                                    // this set, show NewContent under Other.
                                    pairs.Add(new{key="",value=drv["NewContent"].ToString()});
                                     var result= new {
                                id = int.Parse(drv["ID"].ToString()),
                                         kvpairs = pairs,
                                        
                                                         external_type = type,
                                                         external_id = external_id,
                                         status = new
                                        {
                                            key = CVStatusNew,
                                            value = drv["CVStatus"].ToString(),
                                            color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                            con = true,
                                            v = drv["CVStatus"].ToString(),
                                            def = NULL,
                                            rel = NULL,
                                            txt = CVStatusNew,
                                            sign = "candidate_status",
                                            id = 46,
                                        },
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = "Other",
                                            Name = "其他",
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = "其他",
                                            id = 1,
                                            fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "candidate_note_category"
                                    }
                                        };
                                // Every parsed row in this set yields one result.
                                results.Add(result); 
                                 }
                            }
                            catch(Exception)
                            {
                                // A failing row is skipped, and later rows are still processed.
                                continue;
                            }
                        }
                }
            }
            else if (type == "coldcall")
            {
                // Cold-call notes come from keyproject_cc_r_n. CCID and CCStatus are aliased to
                // ResumeID and CVStatus so the row is read under the candidate column names. There
                // is no PID column and no try around the loop, so an exception in any row ends the
                // whole call.
                System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                // Always ordered by highest ID first. No visibility or ordering flag is consulted
                // for this type.
                sql = "select ID,CCID ResumeID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CCStatus CVStatus,F4,F5,F6,F7,F8 from keyproject_cc_r_n where CCID=" + external_id.ToString() + " order by ID desc ";
                System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // Without a try, a non-numeric ID or LastUser in any row throws out of
                // GetNoteList, and results built so far are not returned.
                foreach (System.Data.DataRowView drv in dv)
                {
                    // The author lookup is the same RowFilter pattern as the candidate branches.
                    string Lastcaller = "";
                    dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                    if (dvA01.Count > 0)
                    {
                        Lastcaller = dvA01[0]["A0101"].ToString();
                    }
                    // This mapping has no final else, so an unmatched status leaves CVStatusNew
                    // empty. key and txt are then empty, and GetStatusColor receives an empty
                    // string.
                    string CVStatus = drv["CVStatus"].ToString();
                    string CVStatusNew = "";
                    if (CVStatus == "想看机会")
                    {
                        CVStatusNew = "Active";
                    }
                    else if (CVStatus == "现状稳定")
                    {
                        CVStatusNew = "Inactive";
                    }
                    else if (CVStatus == "需要联系")
                    {
                        // Cold-call notes produce "Need Contact" with a space, whereas the
                        // candidate mappings produce "NeedContact". The two keys differ as
                        // strings.
                        CVStatusNew = "Need Contact";
                    }
                    else if (CVStatus == "黑名单")
                    {
                        CVStatusNew = "Block";
                    }
                    else if (CVStatus == "成功Offer")
                    {
                        CVStatusNew = "Successful";
                    }
                    else if (CVStatus == "Screening")
                    {
                        CVStatusNew = "人才筛选";
                    }
                    else if (CVStatus == "Interview Feedback")
                    {
                        CVStatusNew = "面试反馈";
                    }
                    else if (CVStatus == "Reference Check")
                    {
                        CVStatusNew = "背景调查";
                    }
                    else if (CVStatus == "Other")
                    {
                        CVStatusNew = "其他";
                    }
                    // One pair list per row, filled by the Type branches below.
                    List<object> pairs = new List<object>();
                    // Cold-call Type codes follow the candidate layouts for 1, 5, 6, 10, 15, 98
                    // and 99. There is no custom-category or PID handling.
                    if (drv["Type"].ToString() == "1")
                    {
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        // display_date here is the raw LastDate text, not passed through
                        // FormatDateToYYYYMMDDHHMM, so it equals add_date.
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Candidate Call",
                                Name = "候选人电话",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "候选人电话",

                                id = 1,
                                fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                Code = "Candidate Call",
                                sign = "candidate_note_category"
                            }
                        };
                        // One result per type 1 row.
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "5")
                    {
                        // The same three labelled F columns as candidate type 5.
                        pairs.Add(new { key = "候选人基本情况", value = drv["F1"].ToString() });
                        pairs.Add(new { key = "求职方向及离职原因", value = drv["F2"].ToString() });
                        pairs.Add(new { key = "薪资架构", value = drv["F3"].ToString() });
                        // The candidate-status layout with the Candidate Interview descriptor and
                        // raw display_date.
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Candidate Interview",
                                Name = "顾问面试",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "顾问面试",

                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true}]",
                                Code = "Candidate Interview",
                                sign = "candidate_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "6")
                    {
                        // The same eight numbered questions as candidate type 6, reading F1–F8
                        // from the cold-call table.
                        pairs.Add(new { key = "1. 动机--考虑外部机会或离职的原因", value = drv["F1"].ToString() });
                        pairs.Add(new { key = "2. 期望--对行业/上司/职位/薪资等期望", value = drv["F2"].ToString() });
                        pairs.Add(new { key = "3. 是否胜任--哪些工作能力/经历/成绩符合客户的要求", value = drv["F3"].ToString() });
                        pairs.Add(new { key = "4. 是否合适--哪些性格特征是否符合直接上司或团队的期望", value = drv["F4"].ToString() });
                        pairs.Add(new { key = "5. 组织架构--汇报对象/下属/同级别", value = drv["F5"].ToString() });
                        pairs.Add(new { key = "6. 薪资架构--现金和福利的具体组成", value = drv["F6"].ToString() });
                        pairs.Add(new { key = "7. 外部机会--是否有其他机会在同时进行/如有，是什么公司，并进展到什么阶段", value = drv["F7"].ToString() });
                        pairs.Add(new { key = "8. 兴趣程度--对推荐职位兴趣的强烈程度/如有其他机会，如何排序", value = drv["F8"].ToString() });
                        // fields is again a concatenated string of eight required entries.
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,

                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Candidate Interview 2",
                                Name = "顾问面试 更多",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "顾问面试 更多",
                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true}]",
                                Code = "Candidate Interview 2",
                                sign = "candidate_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "10")
                    {
                        // Type 10 takes F1 as its only pair under the Contact Call descriptor.
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Contact Call",
                                Name = "客户电话",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "客户电话",

                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Contact Call",
                                sign = "candidate_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "15")
                    {
                        // Type 15 takes F1 under the Contact Meeting descriptor.
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Contact Meeting",
                                Name = "客户拜访",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "客户拜访",

                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Contact Meeting",
                                sign = "candidate_note_category",
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "98")
                    {
                        // Cold-call type 98 has no PID split and no jobs member. It takes the
                        // project-remark label and the job-submission status layout.
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        // status puts the raw CCStatus in key and value and the translated value,
                        // possibly empty, in v and txt.
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = drv["CVStatus"].ToString(),
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = CVStatusNew,
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "jobsubmission_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Other",
                                Name = "项目备注",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "项目备注",

                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Other",
                                sign = "jobsubmission_note_category",
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "99")
                    {
                        // Type 99 uses F1 under Other with the candidate status layout.
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Other",
                                Name = "其他",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "其他",

                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Other",
                                sign = "candidate_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else
                    {
                        // Every other Type falls here and uses NewContent, since this table has no
                        // custom-category handling.
                        pairs.Add(new { key = "", value = drv["NewContent"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            status = new
                            {
                                key = CVStatusNew,
                                value = drv["CVStatus"].ToString(),
                                color = GlobalCandidate.GetStatusColor(CVStatusNew),
                                con = true,
                                v = drv["CVStatus"].ToString(),
                                def = NULL,
                                rel = NULL,
                                txt = CVStatusNew,
                                sign = "candidate_status",
                                id = 46,
                            },
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = drv["LastDate"].ToString(),
                            type = new
                            {
                                key = "Other",
                                Name = "其他",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "其他",
                                id = 1,
                                fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                Code = "Other",
                                sign = "candidate_note_category"
                            }
                };
                        // One result per row. Only an exception stops the loop early.
                        results.Add(result);
                    }
                }
            }
            else if (type == "client")
            {
                // Client notes split on the same self flag as candidates. Both arms read the same
                // query. This arm wraps each row in try, resolves custom categories and has an
                // Other fallback, while the else arm handles only the fixed types.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                // Client notes come from KeyCustomer_r_n keyed by CustomerID, latest ID first.
                // Client results have no status member.
                sql = "select ID,CustomerID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8 from KeyCustomer_r_n where CustomerID=" + external_id.ToString() + " order by ID desc ";
                System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // Each row yields at most one result. A failure in the body is caught at the
                // bottom and the row is skipped.
                foreach (System.Data.DataRowView drv in dv)
                {
                    // Covers the author lookup, the int.Parse calls and the custom-category
                    // queries.
                    try
                    {
                        string Lastcaller = "";
                        // The same RowFilter author lookup, relying on the coalesced LastUser.
                        dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                        if (dvA01.Count > 0)
                        {
                            Lastcaller = dvA01[0]["A0101"].ToString();
                        }
                        // A new pair list per row keeps the kvpairs of each result separate.
                        List<object> pairs = new List<object>();
                        // Client type 1 reads five fixed Chinese-labelled columns, F1–F5.
                        if (drv["Type"].ToString() == "1")
                        {
                            pairs.Add(new { key = "1. 成立时间", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 业务布局", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 人员规模", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 销售业绩", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5. 公司性质（外资/合资/本土）", value = drv["F5"].ToString() });
                            // The descriptor's id is 1 and its sign is client_note_category.
                            // fields concatenates F1–F5 as required entries.
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Brief",
                                    Name = "基本情况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "基本情况",
                                    id = 1,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true}]",
                                    Code = "Brief",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "2")
                        {
                            // Type 2 reads five other labelled columns and uses the Brief1
                            // descriptor with id 2.
                            pairs.Add(new { key = "1. 公司介绍", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 公司组织架构", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 公司吸引人才的优势", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 公司的发展战略", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5. 公司高层背景介绍", value = drv["F5"].ToString() });
                            // Apart from its descriptor and labels, this result has the same shape
                            // as type 1.
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Brief1",
                                    Name = "公司概况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "公司概况",
                                    id = 2,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true}]",
                                    Code = "Brief1",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "5")
                        {
                            // Type 5 has three labelled columns and the Product descriptor with id
                            // 5.
                            pairs.Add(new { key = "1. 主要的产品或服务", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 主要的应用领域", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 主要的竞争对手", value = drv["F3"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Product",
                                    Name = "产品情况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "产品情况",
                                    id = 5,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true}]",
                                    Code = "Product",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "10")
                        {
                            // Type 10 has four labelled columns and the Salary descriptor with id
                            // 10.
                            pairs.Add(new { key = "1. 每年固定多少个月的工资", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 目标奖金的范围", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 每月的补贴（不包含在工资内的）", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 额外的福利政策", value = drv["F4"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Salary",
                                    Name = "薪资福利",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "薪资福利",
                                    id = 10,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true}]",
                                    Code = "Salary",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "15")
                        {
                            // Type 15 has five labelled survey questions. Its descriptor id is 1,
                            // not 15.
                            pairs.Add(new { key = "1.在整个猎头合作的进程中，您对于我们在猎头流程运作方面的评价？", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2．在提供人选的速度方面，您有何评价？", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3．在提供人选的匹配度方面，您有何评价？", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4．您对于我们的顾问能力的评价？", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5．在猎头服务的其他方面，您认为需要改进的方面是：", value = drv["F5"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Satisfaction",
                                    Name = "满意度调查",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "满意度调查",
                                    id = 1,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true}]",
                                    Code = "Satisfaction",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "20")
                        {
                            // Type 20 is a one-column remark from F1 with descriptor id 20. Of the
                            // fixed client types, 2, 5, 10 and 20 carry their own number as id,
                            // while 1 and 15 both use 1.
                            pairs.Add(new { key = "", value = drv["F1"].ToString() });
                            // The same client layout with a single unlabelled pair.
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,

                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Remark",
                                    Name = "备注",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "备注",

                                    id = 20,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                    Code = "Remark",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (TWebShareData.IsNum(drv["Type"].ToString()) && int.Parse(drv["Type"].ToString()) > 100)
                        {
                            // Custom categories work as in the candidate branch: Type minus 100
                            // gives the KeyNoteCategory id. For example, Type "112" looks up id
                            // 12.
                            int category_id = int.Parse(drv["Type"].ToString()) - 100;
                            sql = "select code from KeyNoteCategory where id=" + category_id.ToString();
                            // The code read here names the result's type. It is checked for null
                            // and DBNull below.
                            object type_name = hd.ExecuteScalar(sql);
                            // A missing code does not lead to the NewContent fallback here. The
                            // else arm builds an F1 note that still reads type_name.
                            if (!Convert.IsDBNull(type_name) && type_name != null)
                            {
                                // fields is a list of {field, required} entries, filled in step
                                // with pairs.
                                List<object> fields = new List<object>();
                                sql = "select Field,isnull(Required,0) Required from KeyNoteCategoryItem where FID=" + category_id.ToString();
                                System.Data.DataView dvNote = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                int count = 0;
                                // Items map to F columns in the order the database returns them,
                                // with no ORDER BY.
                                foreach (System.Data.DataRowView dr2 in dvNote)
                                {
                                    try
                                    {
                                        count += 1;
                                        // The nth item labels column Fn, so the item order decides
                                        // which stored column appears under which label.
                                        pairs.Add(new { key = dr2["Field"].ToString(), value = drv["F" + count.ToString()].ToString() });
                                        bool required = false;
                                        if (dr2["Required"].ToString() == "1")
                                        {
                                            required = true;
                                        }
                                        fields.Add(new
                                        {
                                            field = drv["F" + count.ToString()].ToString(),
                                            required = required
                                        });
                                        // The loop stops at eight items, matching the F1–F8
                                        // columns the client query selects.
                                        if (count == 8)
                                        {
                                            break;
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                // With no items configured, the note shows F1 as one required
                                // unlabelled field.
                                if (dvNote.Count == 0)
                                {
                                    pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                    bool required = true;
                                    fields.Add(new
                                    {
                                        field = drv["F1"].ToString(),
                                        required = required
                                    });
                                }
                                // type.fields takes the List, and type.id is the constant 1.
                                var result = new
                                {
                                    id = int.Parse(drv["ID"].ToString()),
                                    kvpairs = pairs,
                                    external_type = type,
                                    external_id = external_id,
                                    add_date = drv["LastDate"].ToString(),
                                    add_user = new
                                    {
                                        key = Lastcaller,
                                        Name = Lastcaller,
                                        id = int.Parse(drv["LastUser"].ToString())
                                    },
                                    display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                    type = new
                                    {
                                        key = type_name.ToString(),
                                        Name = type_name.ToString(),
                                        color = "#86a7ff",
                                        intro = false,
                                        introStr = type_name.ToString(),
                                        id = 1,
                                        fields = fields,
                                        Code = type_name.ToString(),
                                        sign = "client_note_category"
                                    }
                                };
                                results.Add(result);
                            }
                            else
                            {
                                // Missing category in the client branch. The fallback still reads
                                // type_name: if it is DBNull, ToString gives an empty string, so
                                // key, Name, introStr and Code are blank; if it is null, the call
                                // throws and the outer catch drops the row.
                                List<object> fields = new List<object>();
                                pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                bool required = true;
                                fields.Add(new
                                {
                                    field = drv["F1"].ToString(),
                                    required = required
                                });
                                // The single F1 field is marked required, matching the no-items
                                // case above.
                                var result = new
                                {
                                    id = int.Parse(drv["ID"].ToString()),
                                    kvpairs = pairs,
                                    external_type = type,
                                    external_id = external_id,
                                    add_date = drv["LastDate"].ToString(),
                                    add_user = new
                                    {
                                        key = Lastcaller,
                                        Name = Lastcaller,
                                        id = int.Parse(drv["LastUser"].ToString())
                                    },
                                    display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                    type = new
                                    {
                                        key = type_name.ToString(),
                                        Name = type_name.ToString(),
                                        color = "#86a7ff",
                                        intro = false,
                                        introStr = type_name.ToString(),
                                        id = 1,
                                        fields = fields,
                                        Code = type_name.ToString(),
                                        sign = "client_note_category"
                                    }
                                };
                                results.Add(result);
                            }
                        }
                        else
                        {
                            // Any other client Type shows NewContent under the Other descriptor.
                            pairs.Add(new { key = "", value = drv["NewContent"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Other",
                                    Name = "其他",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "其他",
                                    id = 1,
                                    fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                    Code = "Other",
                                    sign = "client_note_category"
                                }
                            };
                            // One result per parsed client row in this arm.
                            results.Add(result);
                        }
                    }
                    catch(Exception)
                    {

                    }
                }
            }
                else
                {
                    // Client branch without the self flag. There is no try, so one bad row aborts
                    // the call. Only types 1, 2, 5, 10, 15 and 20 produce results, and every other
                    // Type, including custom ones, is left out silently.
                    System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                    sql = "select ID,CustomerID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8 from KeyCustomer_r_n where CustomerID=" + external_id.ToString() + " order by ID desc ";
                    // Same query as the other arm, latest ID first.
                    System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // The row body below runs with no exception handling.
                    foreach (System.Data.DataRowView drv in dv)
                    {
                        string Lastcaller = "";
                        dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                        if (dvA01.Count > 0)
                        {
                            Lastcaller = dvA01[0]["A0101"].ToString();
                        }
                        List<object> pairs = new List<object>();
                        // Types 1, 2, 5, 10, 15 and 20 mirror the self-flag arm field for field.
                        if (drv["Type"].ToString() == "1")
                        {
                            pairs.Add(new { key = "1. 成立时间", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 业务布局", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 人员规模", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 销售业绩", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5. 公司性质（外资/合资/本土）", value = drv["F5"].ToString() });
                            // Same Brief layout with five required entries from F1–F5.
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Brief",
                                    Name = "基本情况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "基本情况",
                                    id = 1,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true}]",
                                    Code = "Brief",
                                    sign = "client_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "2")
                        {
                            // Brief1 with five labelled columns and descriptor id 2.
                            pairs.Add(new { key = "1. 公司介绍", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 公司组织架构", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 公司吸引人才的优势", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 公司的发展战略", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5. 公司高层背景介绍", value = drv["F5"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Brief1",
                                    Name = "公司概况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "公司概况",
                                    id = 2,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true}]",
                                    Code = "Brief1",
                                    sign = "client_note_category",
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "5")
                        {
                            // Product with three labelled columns and id 5.
                            pairs.Add(new { key = "1. 主要的产品或服务", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 主要的应用领域", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 主要的竞争对手", value = drv["F3"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Product",
                                    Name = "产品情况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "产品情况",
                                    id = 5,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true}]",
                                    Code = "Product",
                                    sign = "client_note_category",
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "10")
                        {
                            // Salary with four labelled columns and id 10.
                            pairs.Add(new { key = "1. 每年固定多少个月的工资", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 目标奖金的范围", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 每月的补贴（不包含在工资内的）", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 额外的福利政策", value = drv["F4"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Salary",
                                    Name = "薪资福利",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "薪资福利",
                                    id = 10,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true}]",
                                    Code = "Salary",
                                    sign = "client_note_category",
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "15")
                        {
                            // Satisfaction with five labelled questions and descriptor id 1.
                            pairs.Add(new { key = "1.在整个猎头合作的进程中，您对于我们在猎头流程运作方面的评价？", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2．在提供人选的速度方面，您有何评价？", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3．在提供人选的匹配度方面，您有何评价？", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4．您对于我们的顾问能力的评价？", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5．在猎头服务的其他方面，您认为需要改进的方面是：", value = drv["F5"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Satisfaction",
                                    Name = "满意度调查",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "满意度调查",
                                    id = 1,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true}]",
                                    Code = "Satisfaction",
                                    sign = "client_note_category",
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "20")
                        {
                            // Remark from F1 with descriptor id 20. This is the last client type
                            // handled in this arm.
                            pairs.Add(new { key = "", value = drv["F1"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Remark",
                                    Name = "备注",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "备注",
                                    id = 20,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                    Code = "Remark",
                                    sign = "client_note_category",
                                }
                            };
                            results.Add(result);
                        }
                    }
                }
            }
            else if (type == "document")
            {
                // Document notes come from ZPListInfo_R_N keyed by ListID, latest ID first. Only
                // F1 is selected, and only Type 1 produces a result.
                System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                // external_id matches ListID. The single F1 column is enough because the only
                // layout handled has one field.
                sql = "select ID,ListID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1 from ZPListInfo_R_N where ListID=" + external_id.ToString() + " order by ID desc ";
                System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // No try here. A non-numeric ID or LastUser in any row ends the call.
                foreach (System.Data.DataRowView drv in dv)
                {
                    string Lastcaller = "";
                    dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                    if (dvA01.Count > 0)
                    {
                        Lastcaller = dvA01[0]["A0101"].ToString();
                    }
                    List<object> pairs = new List<object>();
                    // Rows with any other Type are skipped without adding anything.
                    if (drv["Type"].ToString() == "1")
                    {
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        // The descriptor key is lowercase "remark" while Code is "Remark", and the
                        // sign is document_note_category.
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "remark",
                                Name = "备注",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "备注",
                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Remark",
                                sign = "document_note_category"
                            }
                        };
                        results.Add(result);
                    }
                }
            }
            else if (type == "knowledge")
            {
                // Knowledge notes come from ZPZSInfo_R_N keyed by ZSID, with the same single-F1
                // layout and Type 1 filter as documents.
                System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                // Latest ID first. No flag changes the query.
                sql = "select ID,ZSID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1 from ZPZSInfo_R_N where ZSID=" + external_id.ToString() + " order by ID desc ";
                System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (System.Data.DataRowView drv in dv)
                {
                    string Lastcaller = "";
                    dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                    if (dvA01.Count > 0)
                    {
                        Lastcaller = dvA01[0]["A0101"].ToString();
                    }
                    List<object> pairs = new List<object>();
                    // Only Type 1 is handled. Other rows are skipped.
                    if (drv["Type"].ToString() == "1")
                    {
                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "remark",
                                Name = "备注",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "备注",
                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Remark",
                                sign = "knowledge_note_category"
                            }
                        };
                        results.Add(result);
                    }
                }
            }
            else if (type == "joborder")
            {
                // Job order notes split on the self flag. This arm has a try per row, custom
                // categories and an Other fallback. The else arm handles only types 1, 2 and 3.
                if (GlobalView.GetRemarkItemSelfFlagParam() == "1")
                {
                    System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                    // KeyProject_r_n is read by PID, selecting F1 through F12 because type 3 uses
                    // twelve columns.
                    sql = "select ID,PID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12 from KeyProject_r_n where PID=" + external_id.ToString() + " order by ID desc ";
                    System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // One result per row at most, with failures skipped by the catch at the
                    // bottom.
                    foreach (System.Data.DataRowView drv in dv)
                    {
                        // Covers the author lookup, int.Parse and the category queries.
                        try
                        {
                            string Lastcaller = "";
                            dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                            if (dvA01.Count > 0)
                            {
                                Lastcaller = dvA01[0]["A0101"].ToString();
                            }
                            List<object> pairs = new List<object>();
                            // Type 1 is one labelled remark from F1 under the Job Brief
                            // descriptor.
                            if (drv["Type"].ToString() == "1")
                            {
                                // The single pair uses a fixed Chinese label rather than an empty
                                // key.
                                pairs.Add(new { key = "备注", value = drv["F1"].ToString() });
                                var result = new
                                {
                                    id = int.Parse(drv["ID"].ToString()),
                                    kvpairs = pairs,
                                    external_type = type,
                                    external_id = external_id,
                                    add_date = drv["LastDate"].ToString(),
                                    add_user = new
                                    {
                                        key = Lastcaller,
                                        Name = Lastcaller,
                                        id = int.Parse(drv["LastUser"].ToString())
                                    },
                                    display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                    type = new
                                    {
                                        key = "Job Brief",
                                        Name = "基本情况",
                                        color = "#86a7ff",
                                        intro = false,
                                        introStr = "基本情况",
                                        id = 1,
                                        fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                        Code = "Job Brief",
                                        sign = "joborder_note_category"
                                    }
                                };
                                results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "2")
                            {
                                // Type 2 has four labelled columns and descriptor id 10 under Job
                                // Search.
                                pairs.Add(new { key = "1. 关键要求", value = drv["F1"].ToString() });
                                pairs.Add(new { key = "2. 搜索策略", value = drv["F2"].ToString() });
                                pairs.Add(new { key = "3. 面试方案(能力，个性，文化适应性考察)", value = drv["F3"].ToString() });
                                pairs.Add(new { key = "4. 卖点和其他要求", value = drv["F4"].ToString() });
                                var result = new
                                {
                                    id = int.Parse(drv["ID"].ToString()),
                                    kvpairs = pairs,
                                    external_type = type,
                                    external_id = external_id,
                                    add_date = drv["LastDate"].ToString(),
                                    add_user = new
                                    {
                                        key = Lastcaller,
                                        Name = Lastcaller,
                                        id = int.Parse(drv["LastUser"].ToString())
                                    },
                                    display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                    type = new
                                    {
                                        key = "Job Search",
                                        Name = "搜索策略",
                                        color = "#86a7ff",
                                        intro = false,
                                        introStr = "搜索策略",

                                        id = 10,
                                        fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true}]",
                                        Code = "Job Search",
                                        sign = "joborder_note_category"
                                    }
                                };
                                results.Add(result);
                            }
                            else if (drv["Type"].ToString() == "3")
                            {
                                // Type 3 has twelve numbered questions, F1–F12, the widest fixed
                                // layout in this method.
                                pairs.Add(new { key = "1. 该职位招聘原因（新开、补充、晋升）", value = drv["F1"].ToString() });
                                pairs.Add(new { key = "2. 该职位已招聘时间", value = drv["F2"].ToString() });
                                pairs.Add(new { key = "3. 需到岗确切时间", value = drv["F3"].ToString() });
                                pairs.Add(new { key = "4. 是否有明确JD", value = drv["F4"].ToString() });
                                pairs.Add(new { key = "5. 面试流程", value = drv["F5"].ToString() });
                                pairs.Add(new { key = "6. 是否有候选人在流程中，在什么阶段", value = drv["F6"].ToString() });
                                pairs.Add(new { key = "7. 未招聘到的主要原因和难度", value = drv["F7"].ToString() });
                                pairs.Add(new { key = "8. 该职位前任离职的主要原因是什么", value = drv["F8"].ToString() });
                                pairs.Add(new { key = "9. 该职位需要候选人解决什么主要问题", value = drv["F9"].ToString() });
                                pairs.Add(new { key = "10. 该职位对候选人的吸引力是什么", value = drv["F10"].ToString() });
                                pairs.Add(new { key = "11. 该职位的发展计划", value = drv["F11"].ToString() });
                                pairs.Add(new { key = "12. 对该职位最重要的要求和条件（3至5条）", value = drv["F12"].ToString() });
                                // The descriptor id is 10, shared with type 2. Only the key Job
                                // Search1 tells the two apart.
                                var result = new
                                {
                                    id = int.Parse(drv["ID"].ToString()),
                                    kvpairs = pairs,
                                    external_type = type,
                                    external_id = external_id,
                                    add_date = drv["LastDate"].ToString(),
                                    add_user = new
                                    {
                                        key = Lastcaller,
                                        Name = Lastcaller,
                                        id = int.Parse(drv["LastUser"].ToString())
                                    },
                                    display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                    type = new
                                    {
                                        key = "Job Search1",
                                        Name = "客户沟通",
                                        color = "#86a7ff",
                                        intro = false,
                                        introStr = "客户沟通",

                                        id = 10,
                                        fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F9"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F10"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F11"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F12"].ToString() + "\",\"required\":true}]",
                                        Code = "Job Search1",
                                        sign = "joborder_note_category"
                                    }
                                };
                                results.Add(result);
                            }
                            else if (TWebShareData.IsNum(drv["Type"].ToString()) && int.Parse(drv["Type"].ToString()) > 100)
                            {
                                // Custom categories: Type minus 100 gives the category id, as in
                                // the other branches. If no code is found, nothing is added for
                                // the row because this arm has no else.
                                int category_id = int.Parse(drv["Type"].ToString()) - 100;
                                sql = "select code from KeyNoteCategory where id=" + category_id.ToString();
                                // A null or DBNull code skips the whole result for this row.
                                object type_name = hd.ExecuteScalar(sql);
                                if (!Convert.IsDBNull(type_name) && type_name != null)
                                {
                                    List<object> fields = new List<object>();
                                    sql = "select Field,isnull(Required,0) Required from KeyNoteCategoryItem where FID=" + category_id.ToString();
                                    System.Data.DataView dvNote = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                    int count = 0;
                                    // This item loop has no inner try. A failure on an item
                                    // reaches the outer catch and drops the whole note.
                                    foreach (System.Data.DataRowView dr2 in dvNote)
                                    {
                                        // count maps the nth item to column Fn.
                                        count += 1;
                                        pairs.Add(new { key = dr2["Field"].ToString(), value = drv["F" + count.ToString()].ToString() });
                                        bool required = false;
                                        if (dr2["Required"].ToString() == "1")
                                        {
                                            required = true;
                                        }
                                        fields.Add(new { field = drv["F" + count.ToString()].ToString(), required = required });
                                        // The loop still stops at eight even though this table
                                        // selects F9–F12, so items after the eighth are ignored.
                                        if (count == 8)
                                        {
                                            break;
                                        }
                                    }
                                    // With no items, a single required field from F1 is used.
                                    if (dvNote.Count == 0)
                                    {
                                        pairs.Add(new { key = "", value = drv["F1"].ToString() });
                                        bool required = true;
                                        fields.Add(new { field = drv["F1"].ToString(), required = required });
                                    }
                                    // The custom result with joborder_note_category sign and type
                                    // id 1.
                                    var result = new
                                    {
                                        id = int.Parse(drv["ID"].ToString()),
                                        kvpairs = pairs,
                                        external_type = type,
                                        external_id = external_id,
                                        add_date = drv["LastDate"].ToString(),
                                        add_user = new
                                        {
                                            key = Lastcaller,
                                            Name = Lastcaller,
                                            id = int.Parse(drv["LastUser"].ToString())
                                        },
                                        display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                        type = new
                                        {
                                            key = type_name.ToString(),
                                            Name = type_name.ToString(),
                                            color = "#86a7ff",
                                            intro = false,
                                            introStr = type_name.ToString(),
                                            id = 1,
                                            fields = fields,
                                            Code = type_name.ToString(),
                                            sign = "joborder_note_category"
                                        }
                                    };
                                    results.Add(result);

                                }
                            }
                            else
                            {
                                // Any other job order Type shows NewContent under Other.
                                pairs.Add(new { key = "", value = drv["NewContent"].ToString() });
                                var result = new
                                {
                                    id = int.Parse(drv["ID"].ToString()),
                                    kvpairs = pairs,
                                    external_type = type,
                                    external_id = external_id,
                                    add_date = drv["LastDate"].ToString(),
                                    add_user = new
                                    {
                                        key = Lastcaller,
                                        Name = Lastcaller,
                                        id = int.Parse(drv["LastUser"].ToString())
                                    },
                                    display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                    type = new
                                    {
                                        key = "Other",
                                        Name = "其他",
                                        color = "#86a7ff",
                                        intro = false,
                                        introStr = "其他",
                                        id = 1,
                                        fields = "[{\"field\":\"" + drv["NewContent"].ToString() + "\",\"required\":true}]",
                                        Code = "Other",
                                        sign = "joborder_note_category"
                                    }
                                };
                                results.Add(result);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else
                {
                    // Job order branch without the self flag. There is no try, and only types 1, 2
                    // and 3 are handled, so other rows are skipped and an exception ends the call.
                    System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                    // Same twelve-column query as the self-flag arm.
                    sql = "select ID,PID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12 from KeyProject_r_n where PID=" + external_id.ToString() + " order by ID desc ";
                    System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    // No exception handling per row.
                    foreach (System.Data.DataRowView drv in dv)
                    {
                        string Lastcaller = "";
                        dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                        if (dvA01.Count > 0)
                        {
                            Lastcaller = dvA01[0]["A0101"].ToString();
                        }
                        List<object> pairs = new List<object>();
                        // The three fixed job order layouts repeat the self-flag arm exactly.
                        if (drv["Type"].ToString() == "1")
                        {
                            pairs.Add(new { key = "备注", value = drv["F1"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Job Brief",
                                    Name = "基本情况",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "基本情况",
                                    id = 1,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                    Code = "Job Brief",
                                    sign = "joborder_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "2")
                        {
                            // Type 2 uses four labelled columns under Job Search, id 10.
                            pairs.Add(new { key = "1. 关键要求", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 搜索策略", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 面试方案(能力，个性，文化适应性考察)", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 卖点和其他要求", value = drv["F4"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Job Search",
                                    Name = "搜索策略",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "搜索策略",

                                    id = 10,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true}]",
                                    Code = "Job Search",
                                    sign = "joborder_note_category"
                                }
                            };
                            results.Add(result);
                        }
                        else if (drv["Type"].ToString() == "3")
                        {
                            // Type 3 uses twelve labelled columns under Job Search1, id 10.
                            pairs.Add(new { key = "1. 该职位招聘原因（新开、补充、晋升）", value = drv["F1"].ToString() });
                            pairs.Add(new { key = "2. 该职位已招聘时间", value = drv["F2"].ToString() });
                            pairs.Add(new { key = "3. 需到岗确切时间", value = drv["F3"].ToString() });
                            pairs.Add(new { key = "4. 是否有明确JD", value = drv["F4"].ToString() });
                            pairs.Add(new { key = "5. 面试流程", value = drv["F5"].ToString() });
                            pairs.Add(new { key = "6. 是否有候选人在流程中，在什么阶段", value = drv["F6"].ToString() });
                            pairs.Add(new { key = "7. 未招聘到的主要原因和难度", value = drv["F7"].ToString() });
                            pairs.Add(new { key = "8. 该职位前任离职的主要原因是什么", value = drv["F8"].ToString() });
                            pairs.Add(new { key = "9. 该职位需要候选人解决什么主要问题", value = drv["F9"].ToString() });
                            pairs.Add(new { key = "10. 该职位对候选人的吸引力是什么", value = drv["F10"].ToString() });
                            pairs.Add(new { key = "11. 该职位的发展计划", value = drv["F11"].ToString() });
                            pairs.Add(new { key = "12. 对该职位最重要的要求和条件（3至5条）", value = drv["F12"].ToString() });
                            var result = new
                            {
                                id = int.Parse(drv["ID"].ToString()),
                                kvpairs = pairs,
                                external_type = type,
                                external_id = external_id,
                                add_date = drv["LastDate"].ToString(),
                                add_user = new
                                {
                                    key = Lastcaller,
                                    Name = Lastcaller,
                                    id = int.Parse(drv["LastUser"].ToString())
                                },
                                display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                                type = new
                                {
                                    key = "Job Search1",
                                    Name = "客户沟通",
                                    color = "#86a7ff",
                                    intro = false,
                                    introStr = "客户沟通",

                                    id = 10,
                                    fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F9"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F10"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F11"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F12"].ToString() + "\",\"required\":true}]",
                                    Code = "Job Search1",
                                    sign = "joborder_note_category"
                                }
                            };
                            results.Add(result);
                        }
                    }
                }
            }
            else if (type == "invoice")
            {
                // Invoice notes come from KeyPay_R_N keyed by PayID. Only types 1, 2 and 3 are
                // handled, and there is no try around the loop.
                System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                // Selects F1–F12 because types 2 and 3 reuse the job order layouts.
                sql = "select ID,PayID,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12 from KeyPay_R_N where PayID=" + external_id.ToString() + " order by ID desc ";
                System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (System.Data.DataRowView drv in dv)
                {
                    string Lastcaller = "";
                    dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                    if (dvA01.Count > 0)
                    {
                        Lastcaller = dvA01[0]["A0101"].ToString();
                    }
                    List<object> pairs = new List<object>();
                    // Type 1 is a labelled remark under the Notes descriptor with the
                    // invoice_note_category sign.
                    if (drv["Type"].ToString() == "1")
                    {
                        pairs.Add(new { key = "备注", value = drv["F1"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "Notes",
                                Name = "备注",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "备注",
                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Notes",
                                sign = "invoice_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "2")
                    {
                        // Types 2 and 3 here reuse the job order labels, descriptors and
                        // joborder_note_category sign, not an invoice sign.
                        pairs.Add(new { key = "1. 关键要求", value = drv["F1"].ToString() });
                        pairs.Add(new { key = "2. 搜索策略", value = drv["F2"].ToString() });
                        pairs.Add(new { key = "3. 面试方案(能力，个性，文化适应性考察)", value = drv["F3"].ToString() });
                        pairs.Add(new { key = "4. 卖点和其他要求", value = drv["F4"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "Job Search",
                                Name = "搜索策略",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "搜索策略",

                                id = 10,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true}]",
                                Code = "Job Search",
                                sign = "joborder_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "3")
                    {
                        // Twelve labelled columns, F1–F12, as in job order type 3.
                        pairs.Add(new { key = "1. 该职位招聘原因（新开、补充、晋升）", value = drv["F1"].ToString() });
                        pairs.Add(new { key = "2. 该职位已招聘时间", value = drv["F2"].ToString() });
                        pairs.Add(new { key = "3. 需到岗确切时间", value = drv["F3"].ToString() });
                        pairs.Add(new { key = "4. 是否有明确JD", value = drv["F4"].ToString() });
                        pairs.Add(new { key = "5. 面试流程", value = drv["F5"].ToString() });
                        pairs.Add(new { key = "6. 是否有候选人在流程中，在什么阶段", value = drv["F6"].ToString() });
                        pairs.Add(new { key = "7. 未招聘到的主要原因和难度", value = drv["F7"].ToString() });
                        pairs.Add(new { key = "8. 该职位前任离职的主要原因是什么", value = drv["F8"].ToString() });
                        pairs.Add(new { key = "9. 该职位需要候选人解决什么主要问题", value = drv["F9"].ToString() });
                        pairs.Add(new { key = "10. 该职位对候选人的吸引力是什么", value = drv["F10"].ToString() });
                        pairs.Add(new { key = "11. 该职位的发展计划", value = drv["F11"].ToString() });
                        pairs.Add(new { key = "12. 对该职位最重要的要求和条件（3至5条）", value = drv["F12"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "Job Search1",
                                Name = "客户沟通",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "客户沟通",

                                id = 10,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F9"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F10"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F11"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F12"].ToString() + "\",\"required\":true}]",
                                Code = "Job Search1",
                                sign = "joborder_note_category",
                            }
                        };
                        results.Add(result);
                    }
                }
            }
            else if (type == "user")
            {
                // User notes come from KeyA01_R_N keyed by A0188, so external_id is a person id in
                // the same key space the author lookup filters on.
                System.Data.DataView dvA01 = GlobalView.GetGlobalA01();
                // Latest ID first, selecting F1–F12 for the reused job order layouts.
                sql = "select ID,A0188,NewContent,isnull(LastUser,0) LastUser,LastDate,Type,F1,F2,F3,F4,F5,F6,F7,F8,F9,F10,F11,F12 from KeyA01_R_N where A0188=" + external_id.ToString() + " order by ID desc ";
                System.Data.DataView dv = hd.ExecuteWithQuery(sql).Tables[0].DefaultView;
                foreach (System.Data.DataRowView drv in dv)
                {
                    string Lastcaller = "";
                    dvA01.RowFilter = "A0188=" + drv["LastUser"].ToString();
                    if (dvA01.Count > 0)
                    {
                        Lastcaller = dvA01[0]["A0101"].ToString();
                    }
                    List<object> pairs = new List<object>();
                    // Type 1 is a labelled remark under Notes with the user_note_category sign.
                    if (drv["Type"].ToString() == "1")
                    {
                        pairs.Add(new { key = "备注", value = drv["F1"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,

                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "Notes",
                                Name = "备注",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "备注",
                                id = 1,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true}]",
                                Code = "Notes",
                                sign = "user_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "2")
                    {
                        // Types 2 and 3 reuse the job order layouts and sign, as in the invoice
                        // branch.
                        pairs.Add(new { key = "1. 关键要求", value = drv["F1"].ToString() });
                        pairs.Add(new { key = "2. 搜索策略", value = drv["F2"].ToString() });
                        pairs.Add(new { key = "3. 面试方案(能力，个性，文化适应性考察)", value = drv["F3"].ToString() });
                        pairs.Add(new { key = "4. 卖点和其他要求", value = drv["F4"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "Job Search",
                                Name = "搜索策略",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "搜索策略",

                                id = 10,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true}]",
                                Code = "Job Search",
                                sign = "joborder_note_category"
                            }
                        };
                        results.Add(result);
                    }
                    else if (drv["Type"].ToString() == "3")
                    {
                        // Twelve labelled columns, F1–F12, under Job Search1.
                        pairs.Add(new { key = "1. 该职位招聘原因（新开、补充、晋升）", value = drv["F1"].ToString() });
                        pairs.Add(new { key = "2. 该职位已招聘时间", value = drv["F2"].ToString() });
                        pairs.Add(new { key = "3. 需到岗确切时间", value = drv["F3"].ToString() });
                        pairs.Add(new { key = "4. 是否有明确JD", value = drv["F4"].ToString() });
                        pairs.Add(new { key = "5. 面试流程", value = drv["F5"].ToString() });
                        pairs.Add(new { key = "6. 是否有候选人在流程中，在什么阶段", value = drv["F6"].ToString() });
                        pairs.Add(new { key = "7. 未招聘到的主要原因和难度", value = drv["F7"].ToString() });
                        pairs.Add(new { key = "8. 该职位前任离职的主要原因是什么", value = drv["F8"].ToString() });
                        pairs.Add(new { key = "9. 该职位需要候选人解决什么主要问题", value = drv["F9"].ToString() });
                        pairs.Add(new { key = "10. 该职位对候选人的吸引力是什么", value = drv["F10"].ToString() });
                        pairs.Add(new { key = "11. 该职位的发展计划", value = drv["F11"].ToString() });
                        pairs.Add(new { key = "12. 对该职位最重要的要求和条件（3至5条）", value = drv["F12"].ToString() });
                        var result = new
                        {
                            id = int.Parse(drv["ID"].ToString()),
                            kvpairs = pairs,
                            external_type = type,
                            external_id = external_id,
                            add_date = drv["LastDate"].ToString(),
                            add_user = new
                            {
                                key = Lastcaller,
                                Name = Lastcaller,
                                id = int.Parse(drv["LastUser"].ToString())
                            },
                            display_date = GlobalView.FormatDateToYYYYMMDDHHMM(drv["LastDate"].ToString()),
                            type = new
                            {
                                key = "Job Search1",
                                Name = "客户沟通",
                                color = "#86a7ff",
                                intro = false,
                                introStr = "客户沟通",

                                id = 10,
                                fields = "[{\"field\":\"" + drv["F1"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F2"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F3"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F4"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F5"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F6"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F7"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F8"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F9"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F10"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F11"].ToString() + "\",\"required\":true},{\"field\":\"" + drv["F12"].ToString() + "\",\"required\":true}]",
                                Code = "Job Search1",
                                sign = "joborder_note_category"
                            }
                        };
                        results.Add(result);
                    }
                }
            }
            
            // The list is returned as object. It is empty when type matched no branch or no row
            // produced a result.
            return results;
        }
    }
}
