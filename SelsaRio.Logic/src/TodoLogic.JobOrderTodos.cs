using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Query;
using SelsaRio.Logic.Qdrant;
using SelsaRio.UI.Model;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using SelsaRio.Core;
using SelsaRio.KeyWinControl;
using Point = System.Drawing.Point;

namespace SelsaRio.Logic
{
    public partial class TodoLogic : BaseLogic
    {

        /// <summary>
        /// 获取职位待办列表
        /// </summary>
        /// <param name="joborderid"></param>
        /// <returns></returns>
        public Object GetJobOrderTodoList(int joborderid)
        {
            LsDataAccess.TDataAccess dal = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Only rows with TSType 25 whose FID equals the given joborderid are returned; an id
            // with no rows yields total 0 and an empty data list.
            strSql = "select * from OACalendar_Task where TSType=25 and FID=" + joborderid.ToString();
            DataView dv = dal.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            List<todo_todo> list_todo = new List<todo_todo>();
            todo_todo item_todo;
            todo_category item_todo_category;
            int delta = 0;

            List<todo_users> users;
            todo_users tmp_users;
            foreach (DataRowView item in dv)
            {
                item_todo = new todo_todo();

                item_todo_category = new todo_category();
                item_todo_category.code = item["category"].ToString();
                item_todo_category.zh_CN = GlobalTodo.GetCategoryZHCN(item["category"].ToString());
                item_todo_category.value = GlobalTodo.GetCategoryZHCN(item["category"].ToString());
                item_todo.category = item_todo_category;
                item_todo.allday = false;
                if (item["IsAllDay"].ToString() == "1")
                {
                    item_todo.allday = true;
                }
                // FID supplies the target id and its name, and is reused below as candidate_id and
                // external_id.
                item_todo.target = new todo_target
                {
                    id = int.Parse(item["FID"].ToString()),
                    name = GlobalProject.GetPNameByID(item["FID"].ToString())
                };
                // Reset on every row so that a row with no delta does not keep the previous row's
                // offset.
                delta = 0;
                // A DBNull or null delta leaves the offset at 0, so reminder_date then equals
                // TaskDate.
                if (!Convert.IsDBNull(item["delta"]) && item["delta"] != null)
                {
                    delta = int.Parse(item["delta"].ToString());
                }
                // The reminder is TaskDate shifted by delta minutes, for example 10:00 with delta
                // -30 gives 9:30, then formatted with DateTime.ToString.
                item_todo.reminder_date = Convert.ToDateTime(item["TaskDate"]).AddMinutes(delta).ToString();
                // Both name fields come from the same lookup on CreUser, and id is CreUser parsed
                // as an int.
                item_todo.addedBy = new todo_addedBy
                {
                    chineseName = GlobalView.GetChineseA0101byA0188(item["CreUser"].ToString()),
                    englishName = GlobalView.GetChineseA0101byA0188(item["CreUser"].ToString()),
                    id = int.Parse(item["CreUser"].ToString())
                };
                item_todo.external_type = GlobalView.TSTypeToexternal_type(item["TSType"].ToString());
                item_todo.content = item["Remark"].ToString();
                item_todo.dateAdded = item["CreTime"].ToString();
                item_todo.candidate_id = int.Parse(item["FID"].ToString());
                item_todo.delta = delta;
                item_todo.date = item["TaskDate"].ToString();
                item_todo.external_id = int.Parse(item["FID"].ToString());
                item_todo.id = int.Parse(item["ID"].ToString());

                users = new List<todo_users>();
                var toUsers = item["ToUsers"].ToString();
                // ToUsers is comma-separated; blank pieces such as the one after a trailing comma
                // in "3,7," are skipped, so that value yields two users, and a non-numeric piece
                // makes int.Parse throw.
                foreach (var toUser in toUsers.Split(','))
                {
                    if (toUser.Trim() == "")
                    {
                        continue;
                    }

                    tmp_users = new todo_users();
                    tmp_users.id = int.Parse(toUser);
                    tmp_users.chineseName = GlobalView.GetChineseA0101byA0188(toUser);
                    tmp_users.englishName = tmp_users.chineseName;
                    users.Add(tmp_users);
                }
                item_todo.users = users;
                list_todo.Add(item_todo);
            }

            // total is the number of mapped rows, so it always equals data.Count.
            return new
            {
                state = 1,
                total = list_todo.Count,
                data = list_todo
            };
        }

        public Object SetAllDone()
        {
            LsDataAccess.TDataAccess dal = new LsDataAccess.TDataAccess();
            string strSql = "";
            // Sets ReadFlag to 1 on every OACalendar_TS row whose A0188 equals the current UserID,
            // whatever the task; the reply reports true without looking at the ExecuteNonQuery
            // result.
            strSql = "update OACalendar_TS set ReadFlag=1 where A0188=" + user.UserID.ToString();
            dal.ExecuteNonQuery(strSql);
            return new
            {
                status = true,
                data = true
            };
        }


        /// <summary>
        /// 完成待办
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Object FinishTod(dynamic data)
        {
            LsDataAccess.TDataAccess dal = new LsDataAccess.TDataAccess();
            string strSql = "";

            int id;
            Object RS;
            // Each element of data.ids is cast to int, and each id is handled on its own with one
            // read and at most one update.
            foreach (var item in data.ids)
            {
                id = (int)item;

                // isnull turns a NULL ReadFlag into 0, so a never-set flag counts as unread.
                strSql = "select isnull(ReadFlag,0) from OACalendar_TS where TaskID=" + id.ToString() +
                        " and A0188=" + user.UserID.ToString();
                RS = dal.ExecuteScalar(strSql);
                // When the lookup gives null or DBNull, no update runs for that id.
                if (!Convert.IsDBNull(RS) && RS != null)
                {
                    // Flips the flag, 0 to 1 and 1 to 0, so calling this twice on one task
                    // restores it; any other value is written back unchanged.
                    if (RS.ToString() == "0")
                    {
                        RS = "1";
                    }
                    else if (RS.ToString() == "1")
                    {
                        RS = "0";
                    }
                    strSql = "update OACalendar_TS set ReadFlag=" + RS.ToString() + " where TaskID=" + id.ToString()
                        + " and A0188=" + user.UserID.ToString();
                    dal.ExecuteNonQuery(strSql);
                }
            }
            return new
            {
                status = true,
                data = true
            };
        }

        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the text stays inside a quoted SQL literal, for example
            // O'Neil becomes O''Neil; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// A recognised byfilter value returns its own complete fragment at once and ignores every
        /// other parameter. Otherwise each set parameter appends a clause starting with " and ",
        /// and the first one is stripped before returning.
        /// </summary>
        private string GetTodoQuickFilter(TodoQueryParams queryParams)
        {
            string strSql = "";
            if (queryParams.byfilter == -8888) //随时跟踪
            {
                // OtherUser, FollowUser and ShareUser store ";"-terminated id lists, so prefixing
                // ";" and testing "like '%;<id>;%'" tests membership. An entry for user 15 does not match user 5.
                return " ( MainUser=" + user.UserID.ToString() + " or ';' + isnull(OtherUser,'') like '%;" + user.UserID.ToString() + ";%') and isnull(OverFlag,0)=0 ";
            }
            if (queryParams.byfilter == -8885) //我关注的记录
            {
                return " isnull(OverFlag,0)=0 and ';' + isnull(FollowUser,'') like '%;" + user.UserID.ToString() + ";%' ";
            }
            if (queryParams.byfilter == -8883)//下属
            {
                // Keeps rows whose MainUser is among the A01 rows allowed by
                // TWebUser.GetTableFilter, but drops rows where the current user is MainUser or
                // CreUser.
                return " MainUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") and MainUser<>" + user.UserID.ToString() + " and CreUser<>" + user.UserID.ToString() + " and isnull(OverFlag,0)=0 ";
            }
            if (queryParams.byfilter == -8887) //我创建的记录
            {
                return " CreUser=" + user.UserID.ToString() + " and isnull(OverFlag,0)=0   ";
            }
            if (queryParams.byfilter == -8886)//已完成
            {
                return " (CreUser=" + user.UserID.ToString() + " or MainUser=" + user.UserID.ToString() + " or ';' + isnull(OtherUser,'') like '%;" + user.UserID.ToString() + ";%') and isnull(OverFlag,0)=1 ";
            }
            if (queryParams.byfilter == -8889) //我相关的
            {
                // A UserID of -99 gets an empty fragment, so this filter adds no condition.
                if (user.UserID == -99)
                {
                    return "";
                }
                // The final "or CreUser in (...)" sits outside the parentheses and carries no
                // OverFlag test, so any row from a creator in the filtered A01 set matches.
                return " (CreUser=" + user.UserID.ToString() + " or MainUser=" + user.UserID.ToString() + " or ';' + isnull(OtherUser,'') like '%;" +
                    user.UserID.ToString() + ";%' or ';' + isnull(ShareUser,'') like '%;" +
                    user.UserID.ToString() + ";%') or CreUser in (select a0188 from a01 where " + TWebUser.GetTableFilter("", "A01", user.UserID) + ") ";
            }

            if (queryParams.byfilter == -8884) //我共享的
            {
                return "  ';' + isnull(ShareUser,'') like '%;" + user.UserID.ToString() + ";%' and isnull(OverFlag,0)=0 ";
            }

            if (queryParams.principal != null && queryParams.principal != "")
            {
                // Matches principals by substring of A0101, so one search text can select several
                // MainUser ids.
                strSql = strSql + " and KeyTodo.MainUser in (select A0188 from A01 where A0101 like '%" + SqlEscape(queryParams.principal) + "%')";
            }

            if (queryParams.creator != null && queryParams.creator != "")
            {
                strSql = strSql + " and KeyTodo.CreUser in (select A0188 from A01 where A0101 like '%" + SqlEscape(queryParams.creator) + "%')";
            }

            // A CreTime range is applied only when both bounds are non-empty, and between includes
            // both ends.
            if (queryParams.StartTime__gt != null && queryParams.StartTime__gt != "" &&
                queryParams.StartTime__lt != null && queryParams.StartTime__lt != "")
            {
                strSql = strSql + " and ( KeyTodo.CreTime between '" + SqlEscape(queryParams.StartTime__gt) +
                    "' and '" + SqlEscape(queryParams.StartTime__lt) + "') ";
            }

            if (queryParams.ExpireTime__gt != null && queryParams.ExpireTime__gt != "" &&
                queryParams.ExpireTime__lt != null && queryParams.ExpireTime__lt != "")
            {
                strSql = strSql + " and ( KeyTodo.ExpireTime between '" + SqlEscape(queryParams.ExpireTime__gt) +
                    "' and '" + SqlEscape(queryParams.ExpireTime__lt) + "') ";
            }

            // An emergency value of 0 adds no urgency condition.
            if (queryParams.emergency != 0)
            {
                strSql = strSql + " and isnull(KeyTodo.UrgencyLevel,0)=" + queryParams.emergency.ToString();
            }

            // taskName, title and searchTitle all test Title, so when several are set a row must
            // contain each of them.
            if (queryParams.taskName != null && queryParams.taskName != "")
            {
                strSql = strSql + " and KeyTodo.Title like '%" + SqlEscape(queryParams.taskName) + "%'";
            }

            if (queryParams.title != null && queryParams.title != "")
            {
                strSql = strSql + " and KeyTodo.Title like '%" + SqlEscape(queryParams.title) + "%'";
            }

            if (queryParams.searchTitle != null && queryParams.searchTitle != "")
            {
                strSql = strSql + " and KeyTodo.Title like '%" + SqlEscape(queryParams.searchTitle) + "%'";
            }

            int FinishFlag;
            if (queryParams.isFinish != null && queryParams.isFinish != "")
            {
                FinishFlag = 0;
                // Only the exact value 完成 selects OverFlag 1; any other non-empty text selects 0.
                if (queryParams.isFinish == "完成")
                {
                    FinishFlag = 1;
                }
                strSql = strSql + " and isnull(KeyTodo.OverFlag,0)=" + FinishFlag.ToString();
            }

            if (strSql.Trim() != "")
            {
                // Removes the leading " and" (four characters), so " and A and B" becomes " A and
                // B"; an all-blank result is returned as it is.
                strSql = strSql.Substring(4, strSql.Length - 4);
            }

            return strSql;
        }

        // 相似的人才
        public List<ListItemClassEx> GetSimilarTalents(int iID, int iType)
        {
            // When this flag is "0" the search is skipped and an empty list is returned.
            if (GlobalView.GetAIQdrantRightFlagParam() == "0")
            {
                return new List<ListItemClassEx>();
            }

            LsDataAccess.TDataAccess dal = new LsDataAccess.TDataAccess();
            string strSql = "";

            Object RS = GlobalQdrant.GetResumeInfoContent(iID.ToString(), iType);

            string strID = "";

            GlobalQdrant objQ = new GlobalQdrant();
            // The resume content is cleaned by CleanStringHelper before the search; each hit's
            // Text is used as a zpresumeinfo ID and its Value is kept as Tag below.
            System.Collections.ArrayList al = objQ.QdrantSearch(CleanStringHelper.KeepOnlyChineseEnglishNumbersToLowerRemovePatterns(RS.ToString()), "", null, 0);

            foreach (ListItemClass item in al)
            {
                strID = strID + item.Text + ",";
            }

            // Trims the trailing comma left by the loop, so ids 12 and 34 give "12,34". When the
            // search returns nothing, an empty list is returned and no query is run.
            if (strID.Trim() != "")
            {
                strID = strID.Substring(0, strID.Length - 1);
            }
            else
            {
                return new List<ListItemClassEx>();
            }

            // All hit ids go into one IN query instead of one query per hit.
            strSql = "select ID,A0101,F4,A0206 from zpresumeinfo where id in (" + strID + ")";

            DataView dv = dal.ExecuteWithQuery(strSql).Tables[0].DefaultView;

            List<ListItemClassEx> RSList = new List<ListItemClassEx>();
            ListItemClassEx qq;
            // Loops over the search hits rather than the query rows, so results keep search order,
            // hits with no zpresumeinfo row are dropped, and a repeated hit gives a repeated
            // entry.
            foreach (ListItemClass item in al)
            {
                // RowFilter narrows the view to the one matching ID, and dv[0] then reads that
                // row.
                dv.RowFilter = "ID=" + item.Text;
                if (dv.Count > 0)
                {
                    qq = new ListItemClassEx();

                    qq.Text = dv[0]["A0101"].ToString();
                    qq.Value = dv[0]["ID"].ToString();
                    qq.Tag = item.Value;
                    qq.Tag1 = dv[0]["F4"].ToString();
                    qq.Tag2 = dv[0]["A0206"].ToString();

                    RSList.Add(qq);
                }
            }
            return RSList;
        }

        /// <summary>
        /// 删除待办
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> DeleteTodo(dynamic data)
        {
            // Without right 26010805 the call returns a failed entity with a message and runs no
            // SQL.
            if (!TWebUser.HaveRight("26010805", user.UserID))
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "没有权限操作,请联系管理员授权。"
                };
            }
            LsDataAccess.TDataAccess dal = new LsDataAccess.TDataAccess();
            string strSql = "";

            string keys = "";
            int id;
            // Builds a comma list with a trailing comma, for example ids 3 and 8 give "3,8,"
            // before trimming.
            foreach (var item in data.ids)
            {
                id = (int)item;
                keys = keys + id.ToString() + ",";
            }
            // Removes the trailing comma; with no ids keys is empty and Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            keys = keys.Substring(0, keys.Length - 1);


            strSql = "delete from KeyTodo where ID in (" + keys + ")";
            // Success or failure is decided only by the boolean from ExecuteNonQuery.
            if (dal.ExecuteNonQuery(strSql))
            {
                return new BaseEntity<string, string>
                {
                    status = true,
                    data = "",
                    message = "操作成功"
                };
            }

            return new BaseEntity<string, string>
            {
                status = false,
                data = "",
                message = "操作失败"
            };
        }
    }
}
