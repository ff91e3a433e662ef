/*
 * Builds the desktop's recent-notes feed from the five newest rows of the note table that the
 * current user wrote last. Each row becomes a note_note whose shape depends on the row's Type
 * column. For every row, the candidate's display name comes from GlobalCandidate, the author's
 * name from the view returned by GlobalView.GetGlobalA01, and the CVStatus text is paired with a
 * second code that also picks the status color. Each handled Type selects a fixed category label
 * and how many of the F1–F8 columns become note items and entries in the category's ext JSON. Rows
 * with any other Type are dropped, so fewer than five notes can come back. The other two methods
 * return new, empty objects without querying anything.
 */
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class NoteLogic : BaseLogic
    {
        /// <summary>
        /// Returns a List&lt;Object&gt; typed as Object, holding at most five note_note entries in
        /// the order the query returns them. Neither argument filters the query: type is
        /// overwritten before use, and external_id is reassigned per row from ResumeID.
        /// </summary>
        public Object GetNoteListForDesktop(string type, int external_id)
        {
            // The result list collects one note per row whose Type is handled. Its length is 0
            // when the user has no notes or no row's Type matches a branch.
            var rs = new List<Object>();
            // A new data-access object is created for each call and runs the single query below.
            TDataAccess tda = new TDataAccess();
            string sql = "";

            // Every note in the result is tagged external_type "candidate" regardless of the value
            // passed in. This includes Type 98 rows, whose status and category use jobsubmission
            // types.
            type = "candidate";
            // a01item is a DataView used as a lookup table. Its RowFilter is set once per row
            // below to find the note author's name.
            var a01item = GlobalView.GetGlobalA01();
            //获取备注信息列表
            sql = "select top 5 ID,ResumeID,NewContent,LastUser,LastDate,Type,F1,F2,F3,CVStatus,F4,F5,F6,F7,F8 "
                + "from zpresumeinfo_r_n "
                + " where lastuser=" + user.UserID.ToString()
                + " order by ID desc ";
            // The SQL keeps only rows whose lastuser equals the user member's UserID, orders them
            // by ID descending and takes the top 5. For example, if that user has notes with IDs
            // 3, 8, 12, 20, 21 and 40, the view holds 40, 21, 20, 12 and 8, in that order. Only
            // the first of the returned tables is read.
            DataView dta02 = tda.ExecuteWithQuery(sql).Tables[0].DefaultView;
            // Each row is handled independently. An exception from any row, such as a failed
            // int.Parse, aborts the whole method, and no partial list is returned.
            foreach (DataRowView drv in dta02)
            {
                // The target identifies the candidate the note is about. The same target instance
                // is attached to whichever note this row produces.
                var note_target = new noet_target();

                // int.Parse throws a FormatException when ResumeID is empty, which is what a
                // database null turns into through ToString.
                note_target.id = int.Parse(drv["ResumeID"].ToString());
                // The candidate's display name is looked up by the same ResumeID, passed as a
                // string.
                note_target.chineseName = GlobalCandidate.GetResumeA0101ByID(drv["ResumeID"].ToString());

                // This overwrites the parameter on every pass, so each note's external_id equals
                // its own ResumeID rather than the caller's value.
                external_id = int.Parse(drv["ResumeID"].ToString());
                // This is reset per row, so when the author lookup finds nothing the note gets
                // empty English and Chinese names instead of the previous row's name.
                var dtname = "";
                // The filter is replaced rather than combined on each pass, so the view matches
                // only rows whose A0188 equals this note's LastUser. With LastUser 17, the filter
                // is "A0188=17".
                a01item.RowFilter = "A0188=" + drv["LastUser"].ToString();
                // When several rows match, only the first one's A0101 is used as the author name.
                if (a01item.Count > 0)
                {
                    dtname = a01item[0]["A0101"].ToString();
                }

                // CVStatus is stored as text. Some values are Chinese and some are English, and
                // each comparison below is an exact, case-sensitive string match.
                var scode = drv["CVStatus"].ToString();
                // This stays empty when CVStatus matches none of the listed values. The empty code
                // is then passed to GetStatusColor and used as the status code and en_US.
                var code = "";
                // The first five cases pair Chinese status text with an English code; for example,
                // 想看机会 yields Active. The remaining four go the other way: an English CVStatus
                // such as Screening yields the Chinese label 人才筛选.
                if (scode == "想看机会")  //想看机会
                {
                    code = "Active";
                }
                else if (scode == "现状稳定") //现状稳定
                {
                    code = "Inactive";
                }
                else if (scode == "需要联系") //需要联系
                {
                    code = "Need Contact";
                }
                else if (scode == "黑名单") //黑名单
                {
                    code = "Block";
                }
                else if (scode == "成功Offer") //成功offer
                {
                    code = "Successful";
                }
                else if (scode == "Screening") //人才筛选
                {
                    code = "人才筛选";
                }
                else if (scode == "Interview Feedback") //面试反馈
                {
                    code = "面试反馈";
                }
                else if (scode == "Reference Check") //背景调查
                {
                    code = "背景调查";
                }
                else if (scode == "Other") //其他
                {
                    code = "其他";
                }

                // The items list is created per row. Each branch fills it with one entry per form
                // field before the note is built around it.
                var items = new List<note_item>();
                // Type selects the note category. Types 1, 10, 15, 98 and 99 carry one free-text
                // item from F1, Type 5 carries F1–F3 and Type 6 carries F1–F8. Any other Type
                // value creates no note for this row.
                if (drv["Type"].ToString() == "1")
                {
                    // A single item with an empty field label holds the whole note text from F1.
                    items.Add(new note_item { field = "", value = drv["F1"].ToString() });
                    // Unlike the other single-field branches, the ext JSON here is built from
                    // NewContent instead of F1. The status Option is built the same way in every
                    // branch except Type 98.
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = code,
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = drv["CVStatus"].ToString(),
                            en_US = code,
                            type = "candidate_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Candidate Call",
                            zh_CN = "候选人电话",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "候选人电话",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["NewContent"].ToString()) + "\",\"required\":true}]",
                            en_US = "Candidate Call",
                            type = "candidate_note_category"
                        }
                    };
                    // Notes are appended in query order, so the list stays newest-first by ID.
                    rs.Add(note);
                }
                else if (drv["Type"].ToString() == "5")
                {
                    // The three labels are fixed for Type 5. Item order follows F1, F2, F3, the
                    // same order used in ext.
                    items.Add(new note_item { field = "候选人基本情况", value = drv["F1"].ToString() });
                    items.Add(new note_item { field = "求职方向及离职原因", value = drv["F2"].ToString() });
                    items.Add(new note_item { field = "薪资架构", value = drv["F3"].ToString() });
                    // The ext string is a JSON array with one object per F column, each marked
                    // required. JavaScriptStringEncode escapes quotes and backslashes, so text
                    // such as say "hi" becomes say \"hi\" and stays inside its JSON string.
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = code,
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = drv["CVStatus"].ToString(),
                            en_US = code,
                            type = "candidate_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Candidate Interview",
                            zh_CN = "顾问面试",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "顾问面试",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F1"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F2"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F3"].ToString()) + "\",\"required\":true}]",
                            en_US = "Candidate Interview",
                            type = "candidate_note_category"
                        }
                    };
                    rs.Add(note);
                }
                else if (drv["Type"].ToString() == "6")
                {
                    // Type 6 maps F1 through F8 one-to-one onto eight numbered labels. A ninth
                    // field would need a new column in the query's select list.
                    items.Add(new note_item { field = "1. 动机--考虑外部机会或离职的原因", value = drv["F1"].ToString() });
                    items.Add(new note_item { field = "2. 期望--对行业/上司/职位/薪资等期望", value = drv["F2"].ToString() });
                    items.Add(new note_item { field = "3. 是否胜任--哪些工作能力/经历/成绩符合客户的要求", value = drv["F3"].ToString() });
                    items.Add(new note_item { field = "4. 是否合适--哪些性格特征是否符合直接上司或团队的期望", value = drv["F4"].ToString() });
                    items.Add(new note_item { field = "5. 组织架构--汇报对象/下属/同级别", value = drv["F5"].ToString() });
                    items.Add(new note_item { field = "6. 薪资架构--现金和福利的具体组成", value = drv["F6"].ToString() });
                    items.Add(new note_item { field = "7. 外部机会--是否有其他机会在同时进行/如有，是什么公司，并进展到什么阶段", value = drv["F7"].ToString() });
                    items.Add(new note_item { field = "8. 兴趣程度--对推荐职位兴趣的强烈程度/如有其他机会，如何排序", value = drv["F8"].ToString() });
                    // The ext array here has eight entries, F1 to F8, matching the eight items
                    // above.
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = code,
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = drv["CVStatus"].ToString(),
                            en_US = code,
                            type = "candidate_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Candidate Interview 2",
                            zh_CN = "顾问面试 更多",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "顾问面试 更多",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F1"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F2"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F3"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F4"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F5"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F6"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F7"].ToString()) + "\",\"required\":true},{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F8"].ToString()) + "\",\"required\":true}]",
                            en_US = "Candidate Interview 2",
                            type = "candidate_note_category"
                        }
                    };
                    rs.Add(note);
                }
                else if (drv["Type"].ToString() == "10")
                {
                    // Type 10 shares the single-item layout of Type 1. Only the category code and
                    // label differ, and ext is built from F1.
                    items.Add(new note_item { field = "", value = drv["F1"].ToString() });
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = code,
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = drv["CVStatus"].ToString(),
                            en_US = code,
                            type = "candidate_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Contact Call",
                            zh_CN = "客户电话",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "客户电话",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F1"].ToString()) + "\",\"required\":true}]",
                            en_US = "Contact Call",
                            type = "candidate_note_category"
                        }
                    };
                    rs.Add(note);
                }
                else if (drv["Type"].ToString() == "15")
                {
                    // Type 15 uses the same single-item layout, under the Contact Meeting
                    // category.
                    items.Add(new note_item { field = "", value = drv["F1"].ToString() });
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = code,
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = drv["CVStatus"].ToString(),
                            en_US = code,
                            type = "candidate_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Contact Meeting",
                            zh_CN = "客户拜访",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "客户拜访",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F1"].ToString()) + "\",\"required\":true}]",
                            en_US = "Contact Meeting",
                            type = "candidate_note_category"
                        }
                    };
                    rs.Add(note);
                }
                else if (drv["Type"].ToString() == "98")
                {
                    items.Add(new note_item { field = "", value = drv["F1"].ToString() });
                    // For Type 98, the status code and zh_CN are the raw CVStatus text, while
                    // value and en_US hold the mapped code. The status type and category type use
                    // the jobsubmission names instead of the candidate ones.
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = drv["CVStatus"].ToString(),
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = code,
                            en_US = code,
                            type = "jobsubmission_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Other",
                            zh_CN = "项目备注",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "项目备注",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F1"].ToString()) + "\",\"required\":true}]",
                            en_US = "Other",
                            type = "jobsubmission_note_category"
                        }
                    };
                    rs.Add(note);
                }
                else if (drv["Type"].ToString() == "99")
                {
                    // Type 99 uses the single-item layout under code Other with the Chinese label
                    // 其他. It shares code Other with Type 98, but its category type is the
                    // candidate one.
                    items.Add(new note_item { field = "", value = drv["F1"].ToString() });
                    var note = new note_note
                    {
                        target = note_target,
                        id = int.Parse(drv["ID"].ToString()),
                        items = items,
                        external_type = type,
                        external_id = external_id,
                        status = new Option
                        {
                            code = code,
                            zh_CN = drv["CVStatus"].ToString(),
                            color = GlobalCandidate.GetStatusColor(code),
                            is_buildin = true,
                            value = drv["CVStatus"].ToString(),
                            en_US = code,
                            type = "candidate_status",
                            id = 46
                        },
                        dateAdded = drv["LastDate"].ToString(),
                        user = new note_user { englishName = dtname, chineseName = dtname, id = int.Parse(drv["LastUser"].ToString()) },
                        date = drv["LastDate"].ToString(),
                        category = new note_category
                        {
                            code = "Other",
                            zh_CN = "其他",
                            color = "#86a7ff",
                            is_buildin = false,
                            value = "其他",
                            order = 1,
                            ext = "[{\"field\":\"" + HttpUtility.JavaScriptStringEncode(drv["F1"].ToString()) + "\",\"required\":true}]",
                            en_US = "Other",
                            type = "candidate_note_category"
                        }
                    };
                    rs.Add(note);
                }
            }
            // The list holds only notes from handled Types, so its count can be anywhere from 0 to
            // 5.
            return rs;
        }

        /// <summary>
        /// This ignores external_id and performs no lookup.
        /// </summary>
        public Object GetJobOrderNoteList(int external_id)
        {
            // A plain Object has no members, so callers get no note data from it.
            return new Object();
        }

        public Object GetCompanyNoteList()
        {
            // This always returns a new empty list of note_note, so callers can enumerate the
            // result without a null check.
            return new List<note_note>();
        }
    }
}
