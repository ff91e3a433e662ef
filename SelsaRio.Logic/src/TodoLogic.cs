using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SelsaRio.Entity;
using SelsaRio.Entity.Query;
using SelsaRio.Entity.Basic;

namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {
        /// <summary>
        /// 获取指定候选人的日程记录
        /// </summary>
        /// <param name="candidate_id">关联对象ID</param>
        public object GetCandidateTodoList(int candidate_id, string strTSType)
        {
            // A fresh data-access object is made on each call and is not shared between the two
            // methods.
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            int tsType;
            // When strTSType does not parse, tsType stays 0, so the query asks for TSType=0 rather
            // than failing.
            int.TryParse(strTSType, out tsType);
            // Rows come newest first by TaskDate, and that order carries over into the returned
            // list.
            strSql = "select * from OACalendar_Task where TSType=" + tsType.ToString() + " and FID=" + candidate_id.ToString() + " order by TaskDate desc";
            DataView dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            List<todo_todo> todos = new List<todo_todo>();

            foreach (DataRowView drv in dv)
            {
                try
                {
                    todo_todo todo = new todo_todo();
                    todo_category category = new todo_category();
                    category.code = drv["category"].ToString();
                    category.zh_CN = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    // value holds the same Chinese label as zh_CN, not the raw code.
                    category.value = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    todo.category = category;
                    todo.allday = false;
                    // Only the text "1" marks an all-day task; any other value, including null,
                    // leaves allday false.
                    if (drv["IsAllDay"].ToString() == "1")
                    {
                        todo.allday = true;
                    }
                    // The target branch compares the raw string, not the parsed tsType, so " 5"
                    // queries type 5 but matches no branch, and target stays unset.
                    if (strTSType == "5")
                    {
                        todo.target = new todo_target() { id = int.Parse(drv["FID"].ToString()), name = GlobalCandidate.GetResumeA0101ByID(drv["FID"].ToString()) };
                    }
                    else if (strTSType == "25")
                    {
                        todo.target = new todo_target() { id = int.Parse(drv["FID"].ToString()), name = GlobalProject.GetPNameByID(drv["FID"].ToString()) };
                    }
                    else if (strTSType == "26")
                    {
                        todo.target = new todo_target() { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetCNameByID(drv["FID"].ToString()) };
                    }

                    int delta = 0;
                    // A missing delta counts as zero minutes.
                    if (!Convert.IsDBNull(drv["delta"]) && drv["delta"] != null)
                    {
                        delta = int.Parse(drv["delta"].ToString());
                    }
                    // The reminder is TaskDate shifted by delta minutes, for example 10:00 with
                    // delta -15 gives 09:45.
                    todo.reminder_date = Convert.ToDateTime(drv["TaskDate"]).AddMinutes(delta).ToString();
                    // englishName is filled with the same Chinese name lookup as chineseName.
                    todo.addedBy = new todo_addedBy() { chineseName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()), id = int.Parse(drv["CreUser"].ToString()) };
                    todo.external_type = GlobalView.TSTypeToexternal_type(drv["TSType"].ToString());
                    todo.content = drv["Remark"].ToString();
                    todo.dateAdded = drv["CreTime"].ToString();
                    // candidate_id and external_id both come from FID, so for project or company
                    // types they hold that id too.
                    todo.candidate_id = int.Parse(drv["FID"].ToString());
                    todo.delta = delta;
                    todo.date = drv["TaskDate"].ToString();
                    todo.external_id = int.Parse(drv["FID"].ToString());
                    todo.id = int.Parse(drv["ID"].ToString());
                    List<todo_users> users = new List<todo_users>();
                    foreach (string strA0188 in drv["ToUsers"].ToString().Split(','))
                    {
                        if (strA0188.Trim() == "")
                        {
                            continue;
                        }
                        todo_users user = new todo_users();
                        user.id = int.Parse(strA0188);
                        user.chineseName = GlobalView.GetChineseA0101byA0188(strA0188);
                        user.englishName = user.chineseName;

                        users.Add(user);
                    }
                    todo.users = users;
                    todos.Add(todo);
                }
                catch (Exception ex)
                {
                }
            }
            var obj = new { results = 1, code = 33, todos = todos };

            return obj;
        }
        /// <summary>
        /// 获取指定时间段内的会议室预定记录
        /// </summary>
        /// <param name="query">start/end:起止时间(秒)</param>
        public object GetMeetList(TodoQuery query)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string strSql = "";
            strSql = "select ID,HName from KeyHYS";
            // The room table is read once and filtered again for each booking below, which avoids
            // one query per row.
            DataView dvType = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            // query.start and query.end are seconds counted from 1970-01-01, added with no
            // time-zone conversion.
            DateTime dtBeginTime = DateTime.Parse("1970-01-01");
            dtBeginTime = dtBeginTime.AddSeconds(query.start);
            DateTime dtEndTime = DateTime.Parse("1970-01-01");
            dtEndTime = dtEndTime.AddSeconds(query.end);
            // Both bounds are widened to whole days, so a start of 90000 seconds (1970-01-02
            // 01:00) searches from 1970-01-02 00:00:00. Rows are grouped by room, then by start
            // time.
            strSql = "select * from KeyHYS_YD where YDBeginTime between '" + dtBeginTime.ToString("yyyy-MM-dd 00:00:00") + "' and '" + dtEndTime.ToString("yyyy-MM-dd 23:59:59") + "' order by hysid,ydbegintime ";
            DataView dv = da.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            List<todo_todo> todos = new List<todo_todo>();
            string strType;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    strType = "";
                    // The RowFilter is replaced on every row, so dvType shows only the current
                    // room's record at that moment.
                    dvType.RowFilter = "id=" + drv["HYSID"].ToString();
                    // When a booking's HYSID has no room row, the category label stays empty.
                    if (dvType.Count > 0)
                    {
                        strType = dvType[0]["HName"].ToString();
                    }

                    todo_todo todo = new todo_todo();
                    todo_category category = new todo_category();
                    // Rooms 1 to 12 each get a fixed colour, and any other HYSID falls back to one
                    // shared colour.
                    if (drv["HYSID"].ToString() == "1")
                    {
                        category.color = "#36628B";
                    }
                    else if (drv["HYSID"].ToString() == "2")
                    {
                        category.color = "#5B7355";
                    }
                    else if (drv["HYSID"].ToString() == "3")
                    {
                        category.color = "#8B7355";
                    }
                    else if (drv["HYSID"].ToString() == "4")
                    {
                        category.color = "#32CD32";
                    }
                    else if (drv["HYSID"].ToString() == "5")
                    {
                        category.color = "#42CD32";
                    }
                    else if (drv["HYSID"].ToString() == "6")
                    {
                        category.color = "#DDA0DD";
                    }
                    else if (drv["HYSID"].ToString() == "7")
                    {
                        category.color = "#9370DB";
                    }
                    else if (drv["HYSID"].ToString() == "8")
                    {
                        category.color = "#A52A2A";
                    }
                    else if (drv["HYSID"].ToString() == "9")
                    {
                        category.color = "#20FFFF";
                    }
                    else if (drv["HYSID"].ToString() == "10")
                    {
                        category.color = "#008080";
                    }
                    else if (drv["HYSID"].ToString() == "11")
                    {
                        category.color = "#50FF00";
                    }
                    else if (drv["HYSID"].ToString() == "12")
                    {
                        category.color = "#6B8E23";
                    }
                    else
                    {
                        category.color = "#990033";
                    }
                    category.code = strType;
                    category.zh_CN = strType;
                    category.value = strType;
                    todo.category = category;
                    todo.allday = false;

                    // The target uses the booking id with an empty name, since a booking has no
                    // separate target record.
                    todo.target = new todo_target() { id = int.Parse(drv["ID"].ToString()), name = "" };

                    int delta = 0;
                    // delta is always 0 here, so the reminder time equals the booking start.
                    todo.reminder_date = Convert.ToDateTime(drv["YDBeginTime"]).AddMinutes(delta).ToString();
                    todo.addedBy = new todo_addedBy() { chineseName = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drv["A0188"].ToString()), id = int.Parse(drv["A0188"].ToString()) };
                    // Content joins the end time as HH:mm with the booking remark, and a missing
                    // end time throws and drops the row.
                    todo.content = "结束时间:" + Convert.ToDateTime(drv["YDEndTime"]).ToString("HH:mm") + "备注:" + drv["YDRemark"].ToString();
                    todo.dateAdded = drv["YDBeginTime"].ToString();
                    todo.done = false;
                    // candidate_id, external_id and id all hold the booking ID.
                    todo.candidate_id = int.Parse(drv["ID"].ToString());
                    todo.delta = delta;
                    todo.date = drv["YDBeginTime"].ToString();
                    todo.external_id = int.Parse(drv["ID"].ToString());
                    todo.id = int.Parse(drv["ID"].ToString());
                    // When TSRYList is null or empty, users is left unassigned rather than set to
                    // an empty list.
                    if (!Convert.IsDBNull(drv["TSRYList"]) && drv["TSRYList"] != null && drv["TSRYList"].ToString() != "")
                    {
                        List<todo_users> users = new List<todo_users>();
                        foreach (string strA0188 in drv["TSRYList"].ToString().Split(','))
                        {
                            if (strA0188.Trim() == "")
                            {
                                continue;
                            }
                            todo_users user = new todo_users();
                            user.id = int.Parse(strA0188);
                            user.chineseName = GlobalView.GetChineseA0101byA0188(strA0188);
                            user.englishName = user.chineseName;

                            users.Add(user);
                        }
                        todo.users = users;
                    }
                    todos.Add(todo);
                }
                catch (Exception ex)
                {
                }
            }
            // The same envelope as GetCandidateTodoList is returned, so callers can read both
            // results the same way.
            var obj = new { results = 1, code = 33, todos = todos };

            return obj;
        }
    }
}
