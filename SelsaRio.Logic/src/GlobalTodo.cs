using System;
using System.Collections.Generic;
using System.Data;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Tasks (KeyTodo with their linked records in KeyTodoDetails) and calendar reminders
    /// (OACalendar_Task) as the todo pages show them.
    /// </summary>
    class GlobalTodo
    {
        /// <summary>
        /// Keys match case-insensitively, so "Call", "call" and "CALL" give the same name. Several
        /// codes share one name: call and phone, meeting and meet, email and mail.
        /// </summary>
        private static readonly Dictionary<string, string> Categories = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "call", "电话" }, { "phone", "电话" }, { "meeting", "会议" }, { "meet", "会议" }, { "interview", "面试" },
            { "email", "邮件" }, { "mail", "邮件" }, { "visit", "拜访" }, { "task", "任务" }, { "other", "其他" }
        };

        /// <summary>The Chinese name of a reminder category code; a code without one is shown as it is.</summary>
        public static string GetCategoryZHCN(string code)
        {
            string name;
            // The code is trimmed only for the lookup. An unmatched code comes back untrimmed, and
            // a null code returns null.
            return code != null && Categories.TryGetValue(code.Trim(), out name) ? name : code;
        }

        private static DataView Query(string sql, int id)
        {
            return ParamSql.Table(ParamSql.Cmd(sql, "@id", id)).DefaultView;
        }

        public static string GetTaskTitleByID(string id)
        {
            // id must parse as an int, or int.Parse throws. An unknown id returns "".
            DataView dv = Query("select isnull(title,'') from KeyTodo where id=@id", int.Parse(id));
            return dv.Count == 0 ? "" : dv[0][0].ToString();
        }

        private static string Text(DataRowView row, string column)
        {
            // A column missing from the result set and a NULL value both read as "". Through
            // Number that becomes 0, and through Date it becomes "".
            return row.DataView.Table.Columns.Contains(column) && !Convert.IsDBNull(row[column]) ? row[column].ToString() : "";
        }

        private static int Number(DataRowView row, string column)
        {
            int value;
            return int.TryParse(Text(row, column), out value) ? value : 0;
        }

        private static string Date(DataRowView row, string column)
        {
            string text = Text(row, column);
            // Non-empty text must convert to a date, or Convert.ToDateTime throws. Output is
            // 24-hour, e.g. "2020-03-05 14:07".
            return text == "" ? "" : Convert.ToDateTime(text).ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>A KeyTodo row; FollowFlag tells whether iUserID is in its ";"-ended FollowUser list.</summary>
        public static basic_todo GetBasicTodoByDataRowView(DataRowView row, int iUserID)
        {
            basic_todo todo = new basic_todo();
            todo.id = Number(row, "id");
            todo.Title = Text(row, "title");
            todo.Progress = Number(row, "Progress");
            todo.MainUser = Number(row, "MainUser");
            // A MainUser of 0 gives an empty name without a lookup.
            todo.MainUserA0101 = todo.MainUser == 0 ? "" : GlobalView.GetChineseA0101byA0188(todo.MainUser.ToString());
            todo.OverFlag = Number(row, "OverFlag");
            todo.ExpireTime = Date(row, "ExpireTime");
            todo.starttime = Date(row, "starttime");
            todo.UrgencyLevel = Number(row, "UrgencyLevel");
            todo.CreUser = Number(row, "CreUser");
            todo.OtherUser = Text(row, "OtherUser");
            List<string> names = new List<string>();
            // Entries may be separated by ';' or ','. Empty entries are dropped, so "3;5;" yields
            // two names joined as "name3,name5".
            foreach (string a0188 in todo.OtherUser.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                names.Add(GlobalView.GetChineseA0101byA0188(a0188.Trim()));
            }
            todo.OtherUserA0101 = string.Join(",", names);
            todo.ShareUser = Text(row, "ShareUser");
            todo.ModifyTime = Date(row, "ModifyTime");
            todo.CreTime = Date(row, "CreTime");
            todo.ReadUser = Text(row, "ReadUser");
            todo.FollowUser = Text(row, "FollowUser");
            // The leading ";" lets the first entry match too. User 5 with "5;12;" tests ";5;12;",
            // which contains ";5;". User 15 is not matched by "5;". A last entry without its
            // trailing ";" is not found.
            todo.FollowFlag = (";" + todo.FollowUser).Contains(";" + iUserID + ";") ? 1 : 0;
            todo.DelFlag = Number(row, "DelFlag");
            todo.Remark = Text(row, "Remark");
            return todo;
        }

        /// <summary>One task with its linked records and attachment count.</summary>
        public static basic_todo GetBasicTodoByID(int iID, int iUserID)
        {
            DataView dv = Query("select * from KeyTodo where id=@id", iID);
            if (dv.Count == 0)
            {
                // An unknown id yields an object with only the id and an empty detail list, never
                // null, so callers need no null check.
                return new basic_todo { id = iID, experiences = new List<basic_tododetails>() };
            }
            basic_todo todo = GetBasicTodoByDataRowView(dv[0], iUserID);
            todo.experiences = new List<basic_tododetails>();
            foreach (DataRowView row in Query("select Todoid,FID,type,fname from KeyTodoDetails where Todoid=@id", iID))
            {
                todo.experiences.Add(new basic_tododetails { todoid = iID, fid = Number(row, "FID"), type = Number(row, "type"), fname = Text(row, "fname") });
            }
            // count(1) always returns exactly one row, so [0][0] needs no row check.
            todo.attachment_count = Convert.ToInt32(Query("select count(1) from KeyTodo_Annex where FID=@id", iID)[0][0]);
            return todo;
        }

        /// <summary>A calendar reminder (OACalendar_Task) as the calendar shows it.</summary>
        public static todo_todo GetToDoByTaskID(string taskID)
        {
            // Unlike GetBasicTodoByID, an unknown reminder returns null. taskID must be numeric,
            // or int.Parse throws.
            DataView dv = Query("select * from OACalendar_Task where id=@id", int.Parse(taskID));
            if (dv.Count == 0)
            {
                return null;
            }
            DataRowView row = dv[0];
            int delta = Number(row, "delta");
            string category = Text(row, "category");
            // FID fills external_id, candidate_id and target.id alike. allday is true only when
            // IsAllDay reads exactly "1". reminder_date is TaskDate shifted by delta minutes:
            // 09:00 with delta -15 gives 08:45. It uses the current culture's default format,
            // unlike the other dates, which stay raw text.
            todo_todo todo = new todo_todo
            {
                id = Number(row, "id"),
                category = new todo_category { code = category, zh_CN = GetCategoryZHCN(category), value = GetCategoryZHCN(category) },
                allday = Text(row, "IsAllDay") == "1",
                external_type = GlobalView.TSTypeToexternal_type(Text(row, "TSType")),
                external_id = Number(row, "FID"),
                candidate_id = Number(row, "FID"),
                target = new todo_target { id = Number(row, "FID"), name = "" },
                content = Text(row, "Remark"),
                dateAdded = Text(row, "CreTime"),
                date = Text(row, "TaskDate"),
                delta = delta,
                reminder_date = Text(row, "TaskDate") == "" ? "" : Convert.ToDateTime(row["TaskDate"]).AddMinutes(delta).ToString(),
                addedBy = new todo_addedBy { id = Number(row, "CreUser"), chineseName = GlobalView.GetChineseA0101byA0188(Text(row, "CreUser")), englishName = GlobalView.GetChineseA0101byA0188(Text(row, "CreUser")) },
                users = new List<todo_users>()
            };
            // ToUsers is split on ',' only. Each entry must parse as an int, or int.Parse throws.
            foreach (string a0188 in Text(row, "ToUsers").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = GlobalView.GetChineseA0101byA0188(a0188.Trim());
                todo.users.Add(new todo_users { id = int.Parse(a0188), chineseName = name, englishName = name });
            }
            return todo;
        }
    }
}
