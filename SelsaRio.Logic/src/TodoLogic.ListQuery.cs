using System;

using System.Data;
using System.Collections.Generic;

using Newtonsoft.Json;

using SelsaRio.Entity.Query;
using SelsaRio.Entity.Basic;
using System.Web;
using SelsaRio.Core;


namespace SelsaRio.Logic
{
    /// <summary>
    /// 任务管理
    /// </summary>
    public partial class TodoLogic : BaseLogic
    {
        /// <summary>
        /// 
        /// 获取 任务详情
        /// 
        /// </summary>
        /// <param name="id">
        /// 任务ID
        /// </param>
        /// <returns>
        /// 任务信息
        /// </returns>
        public object GetTodoDetail(int id)
        {
            // Returns whatever GlobalTodo builds for this id, scoped by the current user's UserID;
            // no query is built here.
            return GlobalTodo.GetBasicTodoByID(id, user.UserID);
        }

        /// <summary>
        /// 任务条件查询service
        ///</summary>
        /// <param name="queryParams">TodoQueryParams</param>
        /// <param name="dv">DataView DataView</param>
        /// <param name="strSqlOld">数据sql语句</param>
        /// <param name="strNowRowCount">快捷找人记录数</param>
        /// <returns>object</returns>
        public object GetTodoQueryList(TodoQueryParams queryParams, ref DataView dv, ref string strSqlOld, ref string strNowRowCount)
        {
            // Holds only the rows of the requested page, while the whole result stays in dv.
            List<basic_todo> Todos = new List<basic_todo>();
            LsDataAccess.TDataAccess dataAccessService = new LsDataAccess.TDataAccess();
            string strSql = "";

            // dv is passed by ref so the caller can keep the result between calls. The SQL runs
            // again only for page 1 or when no view is held. Later pages slice the held view, so
            // rows changed in the database after page 1 are not seen until page 1 is requested
            // again.
            if (dv == null || queryParams.page == 1)
            {
                // isnull turns a NULL OverFlag, UrgencyLevel or Progress into 0 and a NULL
                // FollowUser into an empty string, so the row mapping meets no DBNull in these
                // columns.
                strSql = "select id,title,MainUser,starttime,ExpireTime,isnull(OverFlag,0) OverFlag,isnull(UrgencyLevel,0) UrgencyLevel,isnull(Progress,0) Progress,isnull(FollowUser,'') FollowUser,ModifyTime  from KeyTodo where 1=1";

                string Filter = "";

                Filter = this.GetTodoQuickFilter(queryParams);


                // An empty filter is replaced by 1=1 so the appended " and ( ... )" still forms
                // valid SQL.
                if (Filter.Trim() == "")
                {
                    Filter = "1=1";
                }
                strSql += " and (" + Filter + ") ";


                // Maps ordering to an ORDER BY clause, and a null or unmatched value falls through
                // to ModifyTime descending. "-last_comment_time" sorts by CreTime ascending,
                // "-due_time" sorts by ExpireTime ascending, and "last_comment_time" gives the
                // same order as "last_update_time".
                if (queryParams.ordering != null && queryParams.ordering == "create_time")
                {
                    strSql += " order by CreTime desc";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-last_comment_time")
                {
                    strSql += " order by CreTime ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "due_time")
                {
                    strSql += " order by ExpireTime desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "-due_time")
                {
                    strSql += " order by ExpireTime ";

                }
                else if (queryParams.ordering != null && queryParams.ordering == "last_update_time")
                {
                    strSql += " order by ModifyTime desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "last_comment_time")
                {
                    strSql += " order by ModifyTime desc ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "manager")
                {
//看板面板的排序问题
                    strSql += " order by MainUser ";
                }
                else if (queryParams.ordering != null && queryParams.ordering == "priority")
                {
                    strSql += " order by UrgencyLevel desc ";
                }
                else
                {
                    strSql += " order by ModifyTime desc";
                    
                }

                // Only the first table of the result is used, and its DefaultView keeps the row
                // order given by the ORDER BY.
                dv = dataAccessService.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            }
            
//获取数据结束         
            string strNowSql = dv.Count.ToString();

            int intCurrent = 0;
            int intBegin = 0;
            int intCount = 0;
            // A paginate_by of 0 becomes 10 before it is used, both as the page size and as the
            // divisor for number_of_pages.
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }
            intBegin = queryParams.page * queryParams.paginate_by;
            intCurrent = intBegin - queryParams.paginate_by + 1;
            intCount = 0;

            foreach (DataRowView drv in dv)
            {
                try
                {
                    // intCount rises before the row is mapped. A row whose conversion throws is
                    // dropped by the catch but still takes its slot, so that page returns fewer
                    // than paginate_by items.
                    intCount++;
                    if (intCount < intCurrent)
                    {
                        continue;
                    }

                    if (intCount > intBegin)
                    {
                        break;
                    }

                    // GetBasicTodoByDataRowView builds each item from the row and the current
                    // user's UserID.
                    Todos.Add(GlobalTodo.GetBasicTodoByDataRowView(drv, user.UserID));
                }
                catch (Exception)
                {

                }
                
            }
            if (queryParams.paginate_by == 0)
            {
                queryParams.paginate_by = 10;
            }


            //更新记录数  
            if (dv != null && queryParams.page != 1 || queryParams.QuickResumeFilterMasterID==0)
            {
                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID == 0)
                    {
                        // Each of seven byfilter values writes the total to its own column of the
                        // user's KeyTasksCount row: -8889 to F7, -8888 to F1, -8887 to F5, -8886
                        // to F6, -8885 to F2, -8884 to F4 and -8883 to F3. Any other value writes
                        // nothing.
                        if (queryParams.byfilter == -8889 || queryParams.byfilter == -8888 || queryParams.byfilter == -8887 || queryParams.byfilter == -8886 || queryParams.byfilter == -8885 || queryParams.byfilter == -8884 || queryParams.byfilter == -8883)
                        {
                            if (queryParams.byfilter == -8889)
                            {
                                // The update runs when the total is 0 or differs from the count
                                // the caller passed in strNowRowCount. With a held "12" and 12
                                // rows nothing is written, with 13 rows the column becomes 13, and
                                // a total of 0 is always written. strNowRowCount is then updated
                                // so the caller can pass it back next time.
                                if(dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F7=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();

                                }

                            }
                            else if (queryParams.byfilter == -8888)
                            {
                                // Same rule as for -8889, here writing to F1.
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F1=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else if (queryParams.byfilter == -8887)
                            {
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F5=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else if (queryParams.byfilter == -8886)
                            {
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F6=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else if (queryParams.byfilter == -8885)
                            {
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F2=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else if (queryParams.byfilter == -8884)
                            {
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F4=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }
                            else if (queryParams.byfilter == -8883)
                            {
                                if (dv.Count.ToString() == "0" || strNowRowCount != dv.Count.ToString())
                                {
                                    string strSql1 = "update KeyTasksCount set F3=" + dv.Count.ToString() + " where A0188=" + this.user.UserID.ToString();
                                    dataAccessService.ExecuteNonQuery(strSql1);
                                    strNowRowCount = dv.Count.ToString();
                                }
                            }

                            
                        }
                    }

                }
                // Keeps strNowRowCount equal to the total for byfilter -8888 on the first page,
                // whether or not the update above ran.
                if (dv == null || queryParams.page == 1)
                {
                    if (queryParams.QuickResumeFilterMasterID == 0 && queryParams.byfilter == -8888)
                    {
                        strNowRowCount = dv.Count.ToString();
                    }
                }

            }

            // number_of_pages is the total divided by the page size, rounded up: 23 rows with
            // paginate_by 10 gives Ceiling(2.3) = 3, and 0 rows gives 0. The double is turned into
            // text and parsed back to int.
            var cr = new
            {
                page = queryParams.page,
                count = dv.Count,
                todos = Todos,
                number_of_pages = int.Parse (Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(queryParams.paginate_by)).ToString())
            };

            return cr;
        }



        /// <summary>
        /// 任务条件查询接口
        ///</summary>
        /// <param name="query">TodoQuery查询条件</param>
        /// <returns>object</returns>
        public object GetTodoList(TodoQuery query)
        {
            
            LsDataAccess.TDataAccess dataAccessService = new LsDataAccess.TDataAccess();
            string strSql = "";

            DataView dv = null;
            List<todo_todo> todos = new List<todo_todo>();

            // A non-zero user_id lists the reminders sent to that user and ignores every other
            // filter in query. Otherwise the list is filtered by GetQuickFilter, relative to the
            // current user.
            if (query.user_id != 0)
            {
                // paginate_by 5 selects the user's reminders whose TSTime falls on the current
                // server date. Convert style 120 gives yyyy-mm-dd hh:mi:ss, and varchar(10) cuts
                // it to the date, so both sides compare only the day. Rows with category
                // '项目状态修改提醒' are also left out.
                if (query.paginate_by == 5)
                {
                    strSql = "select OACalendar_Task.*,OACalendar_TS.ReadFlag from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where OACalendar_TS.A0188=" + query.user_id.ToString() + " and  Convert(varchar(10),OACalendar_TS.TSTime,120)=Convert(varchar(10),getdate(),120) and OACalendar_Task.category <> '项目状态修改提醒' and OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51  order by OACalendar_TS.TSTime ";
                }
                else
                {
                    strSql = "select OACalendar_Task.*,OACalendar_TS.ReadFlag from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51 and OACalendar_TS.A0188=" + query.user_id.ToString() + " order by OACalendar_Task.TaskDate desc ";
                }
            }
            else
            {
                

                strSql = "select distinct OACalendar_Task.*,0 ReadFlag from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51 ";

                

                string Filter = "";
                Filter = this.GetQuickFilter(query);


                if (Filter.Trim() == "")
                {
                    Filter = "1=1";
                }
                // The text from GetQuickFilter has no leading and, so it can be wrapped as " and (
                // ... )".
                strSql += " and (" + Filter + ") ";



                strSql += " order by OACalendar_Task.TaskDate desc ";

            }

            // The whole result is loaded, and paging below is done in memory.
            dv = dataAccessService.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            string strNowSql = dv.Count.ToString();

            //如果Page=0
            if (query.page == 0)
            {
                query.page = 1;
            }

            int intCurrent = 0;
            int intBegin = 0;
            int intCount = 0;
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }
            // Same slicing as in GetTodoQueryList: page 2 with paginate_by 5 keeps rows 6 to 10.
            intBegin = query.page * query.paginate_by;
            intCurrent = intBegin - query.paginate_by + 1;
            intCount = 0;
            foreach (DataRowView drv in dv)
            {
                try
                {
                    intCount++;
                    if (intCount < intCurrent)
                    {
                        continue;
                    }

                    if (intCount > intBegin)
                    {
                        break;
                    }

                    todo_todo objtodo_todo = new todo_todo();

                    todo_category category = new todo_category();
                    // code keeps the raw category, while zh_CN and value both hold the text
                    // GlobalTodo.GetCategoryZHCN returns for it.
                    category.code = drv["category"].ToString();
                    category.zh_CN = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    category.value = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    objtodo_todo.category =category;
                    objtodo_todo.allday = false;
                    if (drv["IsAllDay"].ToString() == "1")
                    {
                        objtodo_todo.allday = true;
                    }
                    // TSType decides where the target name comes from. Types 5 and 7 use
                    // GlobalCandidate, 25 uses GlobalProject, and 26, 2 and 23 use three
                    // GlobalCompany lookups. Type 81 uses GlobalTodo, 6 uses the row's own Remark,
                    // and any other type gets an empty name. In every case id is FID parsed as
                    // int, so a non-numeric FID throws and the catch drops the whole row.
                    if (drv["TSType"].ToString() == "5" || drv["TSType"].ToString() == "7")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCandidate.GetResumeA0101ByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "25")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalProject.GetPNameByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "26")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetCNameByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "2")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetKeyConnectCNameByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "23")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetPayTitleByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "81")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalTodo.GetTaskTitleByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "6")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = drv["Remark"].ToString() };
                    }
                    else
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = "" };
                    }
                    // delta is a number of minutes, and a DBNull delta counts as 0.
                    int delta = 0;
                    if (Convert.IsDBNull(drv["delta"]) == false && drv["delta"] != null)
                    {
                        delta = int.Parse(drv["delta"].ToString());
                    }
                    // reminder_date is TaskDate shifted by delta minutes and formatted in the
                    // current culture; a TaskDate at 09:00 with delta -15 gives 08:45. date keeps
                    // the unshifted TaskDate.
                    objtodo_todo.reminder_date = Convert.ToDateTime(drv["TaskDate"]).AddMinutes(delta).ToString();

                    // chineseName and englishName are both filled from GetChineseA0101byA0188.
                    // CreUser must parse as int, or the row is dropped.
                    objtodo_todo.addedBy = new todo_addedBy { chineseName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()), id = int.Parse(drv["CreUser"].ToString()) };
                    objtodo_todo.external_type = GlobalView.TSTypeToexternal_type(drv["TSType"].ToString());
                    objtodo_todo.content = drv["Remark"].ToString();
                    objtodo_todo.dateAdded = drv["CreTime"].ToString();
                    // done is true only when ReadFlag reads "1"; any other value, including
                    // DBNull, whose string is empty, gives false.
                    if (drv["ReadFlag"].ToString() == "1")
                    {
                        objtodo_todo.done = true;
                    }
                    else
                    {
                        objtodo_todo.done = false;
                    }
                    // candidate_id and external_id both take FID, the same id used for target.
                    objtodo_todo.candidate_id = int.Parse(drv["FID"].ToString());
                    objtodo_todo.delta = delta;
                    objtodo_todo.date = drv["TaskDate"].ToString();
                    objtodo_todo.external_id = int.Parse(drv["FID"].ToString());
                    objtodo_todo.id = int.Parse(drv["ID"].ToString());

                    List<todo_users> tousers = new List<todo_users>();
                    string strTousers = drv["ToUsers"].ToString();
                    foreach (string tousr in strTousers.Split(','))
                    {
                        if (tousr.Trim() == "")
                        {
                            continue;
                        }
                        todo_users objtousr = new todo_users();
                        objtousr.id = int.Parse(tousr);
                        objtousr.chineseName = GlobalView.GetChineseA0101byA0188(tousr);
                        objtousr.englishName = objtousr.chineseName;
                        tousers.Add(objtousr);
                    }
                    objtodo_todo.users=tousers;
                    todos.Add(objtodo_todo);

                }
                catch (Exception)
                {

                }
                
            }
            if (query.paginate_by == 0)
            {
                query.paginate_by = 10;
            }

            // Same shape as in GetTodoQueryList; count is the size of the whole result, so 23 rows
            // with paginate_by 10 give number_of_pages 3.
            var p = new
            {
                page = query.page,
                count = dv.Count,
                todos = todos,
                number_of_pages = int.Parse(Math.Ceiling(Convert.ToDouble(dv.Count) / Convert.ToDouble(query.paginate_by)).ToString())
            };

            return p;


        }


        /// <summary>
        /// 个人资料用
        ///</summary>
        /// <returns>object</returns>
        public object GetTodoListBySelf()
        {

            LsDataAccess.TDataAccess dataAccessService = new LsDataAccess.TDataAccess();
            string strSql = "";

            DataView dv = null;
            List<todo_todomorefield> todos = new List<todo_todomorefield>();

            // Takes reminders whose task FID equals the current user's UserID and whose TS row has
            // TSType 5 or 7, newest TaskDate first. No paging is applied.
            strSql = "select OACalendar_Task.*,OACalendar_TS.ReadFlag from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where OACalendar_Task.TSType<>51 and OACalendar_TS.TSType<>51 and OACalendar_TS.TSType in (5,7) and OACalendar_Task.FID=" + user.UserID.ToString() + " order by OACalendar_Task.TaskDate desc ";
            

            dv = dataAccessService.ExecuteWithQuery(strSql).Tables[0].DefaultView;
            string strNowSql = dv.Count.ToString();

            foreach (DataRowView drv in dv)
            {
                try
                {
                    todo_todomorefield objtodo_todo = new todo_todomorefield();

                    todo_category category = new todo_category();
                    category.code = drv["category"].ToString();
                    category.zh_CN = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    category.value = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    objtodo_todo.category = category;
                    objtodo_todo.allday = false;
                    if (drv["IsAllDay"].ToString() == "1")
                    {
                        objtodo_todo.allday = true;
                    }
                    // Same target lookup as GetTodoList, except that only types 5, 7, 25, 26, 2
                    // and 23 are matched; for any other type target is not assigned.
                    if (drv["TSType"].ToString() == "5" || drv["TSType"].ToString() == "7")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCandidate.GetResumeA0101ByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "25")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalProject.GetPNameByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "26")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetCNameByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "2")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetKeyConnectCNameByID(drv["FID"].ToString()) };
                    }
                    else if (drv["TSType"].ToString() == "23")
                    {
                        objtodo_todo.target = new todo_target { id = int.Parse(drv["FID"].ToString()), name = GlobalCompany.GetPayTitleByID(drv["FID"].ToString()) };
                    }
                    int delta = 0;
                    if (Convert.IsDBNull(drv["delta"]) == false && drv["delta"] != null)
                    {
                        delta = int.Parse(drv["delta"].ToString());
                    }
                    objtodo_todo.reminder_date = Convert.ToDateTime(drv["TaskDate"]).AddMinutes(delta).ToString();

                    objtodo_todo.addedBy = new todo_addedBy { chineseName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()), englishName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString()), id = int.Parse(drv["CreUser"].ToString()) };
                    objtodo_todo.external_type = GlobalView.TSTypeToexternal_type(drv["TSType"].ToString());
                    objtodo_todo.content = drv["Remark"].ToString();
                    objtodo_todo.dateAdded = drv["CreTime"].ToString();
                    if (drv["ReadFlag"].ToString() == "1")
                    {
                        objtodo_todo.done = true;
                    }
                    else
                    {
                        objtodo_todo.done = false;
                    }
                    objtodo_todo.candidate_id = int.Parse(drv["FID"].ToString());
                    objtodo_todo.delta = delta;
                    objtodo_todo.date = drv["TaskDate"].ToString();
                    objtodo_todo.external_id = int.Parse(drv["FID"].ToString());
                    objtodo_todo.id = int.Parse(drv["ID"].ToString());

                    List<todo_users> tousers = new List<todo_users>();
                    string strTousers = drv["ToUsers"].ToString();
                    foreach (string tousr in strTousers.Split(','))
                    {
                        try
                        {
                            if (tousr.Trim() == "")
                            {
                                continue;
                            }
                            todo_users objtousr = new todo_users();
                            objtousr.id = int.Parse(tousr);
                            objtousr.chineseName = GlobalView.GetChineseA0101byA0188(tousr);
                            objtousr.englishName = objtousr.chineseName;
                            tousers.Add(objtousr);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    objtodo_todo.users = tousers;

                    // A row is kept only when TSType is "7" and category is exactly "Client
                    // Interview", and then flag is set to 1. Every other row is fully built and
                    // then skipped by continue.
                    if (drv["TSType"].ToString() == "7" && drv["category"].ToString()=="Client Interview")
                    {
                        objtodo_todo.flag = 1;
                    }
                    else
                    {
                        continue;
                    }

                    todos.Add(objtodo_todo);

                }
                catch (Exception)
                {

                }

            }
            

            var p = new
            {
                page = 25,
                count = dv.Count,
                todos = todos,
                number_of_pages = 1
            };

            return p;


        }

        /// <summary>
        /// 根据任务管理-任务查询过滤器
        /// </summary>
        /// <param name="queryParams">TodoQuery查询条件</param>
        /// <returns>condition</returns>
        private string GetQuickFilter(TodoQuery queryParams)
        {
            string condition = "";


            // byfilter -8888 and -8887 return a finished condition at once, without the creator
            // scope or any of the other criteria. -8888 keeps rows sent to the current user; -8887
            // keeps rows sent to that user but created by someone else.
            if (queryParams.byfilter == -8888)
            {
                return " (OACalendar_TS.A0188=" + this.user.UserID.ToString() + ") ";
            }
            else if (queryParams.byfilter == -8887)
            {
                return " (OACalendar_TS.A0188=" + this.user.UserID.ToString() + " and OACalendar_TS.CreUser<>" + this.user.UserID.ToString()+ ") ";
            }
            else
            {
                // Every other byfilter starts with the creator scope: tasks created by the current
                // user, or by anyone in A01 matching the filter TWebUser.GetTableFilter gives for
                // this user. Each clause starts with " and " so clauses chain, and the first
                // prefix is trimmed at the end.
                condition = condition + " and ( OACalendar_Task.CreUser=" + this.user.UserID.ToString() + " or OACalendar_Task.CreUser in (select A0188 from A01 where " + TWebUser.GetTableFilter("", "A01", this.user.UserID) + ") ) ";
                
                //类型
                if (queryParams.category != null && queryParams.category != "")
                {
                    // category must match OACalendar_Task.category exactly.
                    condition = condition + " and ( OACalendar_Task.category='" + SqlEscape(queryParams.category) + "' ) ";
                }

                //状态
                if (queryParams.done__eq != null && queryParams.done__eq != "")
                {
                    // done__eq is compared with ReadFlag on the current user's own TS rows, not on
                    // the rows being listed, so it selects tasks by how the current user has
                    // flagged them.
                    condition = condition + " and ( OACalendar_Task.id in ( select TaskID from OACalendar_TS where A0188=" + this.user.UserID.ToString() + " and OACalendar_TS.ReadFlag='" + SqlEscape(queryParams.done__eq) + "') ) ";
                }

                //创建任务人
                if (queryParams.addedBy__eq != null && queryParams.addedBy__eq != "")
                {
                    // addedBy__eq filters on the TS row's CreUser, while the creator scope above
                    // uses the task's CreUser.
                    condition = condition + " and ( OACalendar_TS.CreUser='" + SqlEscape(queryParams.addedBy__eq) + "' ) ";
                }

                //归属部门
                if (queryParams.team_id != null && queryParams.team_id != "")
                {
                    // team_id is matched as a prefix of Dept_Code, so a code of "01" also takes in
                    // every department whose code begins with 01.
                    condition = condition + " and ( OACalendar_TS.A0188 in (select A0188 from A01 where Dept_Code like '" + SqlEscape(queryParams.team_id) + "%') ) ";
                }

                //任务对应人
                if (queryParams.tsuser_id != 0)
                {
                    // A tsuser_id of 0 means no filter on the receiving user.
                    condition = condition + " and ( OACalendar_TS.A0188=" + queryParams.tsuser_id.ToString() + "  ) ";
                }
              
                //任务时间
                if (queryParams.lastupdate != null && queryParams.lastupdate != "")
                {
                    string taskdategt = "";
                    string taskdatelt = "";
                    //1. 获取当前时间  
                    if (queryParams.lastupdate == "date__today")
                    {
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59") + "' ) ";
                    }
                    else if (queryParams.lastupdate == "昨天")
                    {
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:00") + "' and '" + System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 23:59:59") + "' ) ";
                    }
                    else if (queryParams.lastupdate == "date__this_week")
                    {

                        // The week and month presets get their bounds as strings from GlobalView
                        // through ref parameters and insert them unchanged.
                        GlobalView.GetSundayAndSaturday(ref taskdategt, ref taskdatelt);
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + taskdategt + "' and '" + taskdatelt + "' ) ";
                        
                    }
                    else if (queryParams.lastupdate == "上周")
                    {
                        
                        GlobalView.GetPreSundayAndSaturday(ref taskdategt, ref taskdatelt);
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + taskdategt + "' and '" + taskdatelt + "' ) ";
                       
                    }
                    else if (queryParams.lastupdate == "下周")
                    {
                       
                        GlobalView.GetNextSundayAndSaturday(ref taskdategt, ref taskdatelt);
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + taskdategt + "' and '" + taskdatelt + "' ) ";
                    }
                    else if (queryParams.lastupdate == "date__this_month")
                    {
             
                        GlobalView.GetMonthBeginEndDate(ref taskdategt, ref taskdatelt);
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + taskdategt + "' and '" + taskdatelt + "' ) ";
                        
                    }
                    else if (queryParams.lastupdate == "本年")
                    {
                        // yyyy is the only field filled from the clock, and the fixed month and
                        // day give the first and last moments of the current year.
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + System.DateTime.Now.ToString("yyyy-01-01 00:00:00") + "' and '" + System.DateTime.Now.ToString("yyyy-12-31 23:59:59") + "' ) ";
                        
                    }
                    else if (queryParams.lastupdate == "去年")
                    {
                        
                        condition = condition + " and ( OACalendar_Task.TaskDate between '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-01-01 00:00:00") + "' and '" + System.DateTime.Now.AddYears(-1).ToString("yyyy-12-31 23:59:59") + "' ) ";
                    }
                    else if (queryParams.lastupdate == "自定义")
                    {
                        // The custom range applies only when both lastupdate__gt and
                        // lastupdate__lt are non-blank. They are taken as dates and extended to
                        // 00:00:00 and 23:59:59, so a single bound adds no condition.
                        if (queryParams.lastupdate__gt != null && queryParams.lastupdate__gt != "")
                        {
                            taskdategt = queryParams.lastupdate__gt;
                        }
                        if (queryParams.lastupdate__lt != null && queryParams.lastupdate__lt != "")
                        {
                            taskdatelt = queryParams.lastupdate__lt;
                        }
                        if (taskdategt.Trim() != "" && taskdatelt.Trim() != "")
                        {
                            condition = condition + " and ( OACalendar_Task.TaskDate between '" + SqlEscape(taskdategt.Trim()) + " 00:00:00' and '" + SqlEscape(taskdatelt.Trim()) + " 23:59:59' ) ";
                        }

                    }
                }

                
                
                

                
                
            }

            
            // Substring(4) removes the leading " and" of the first clause, leaving " ( ... ) and (
            // ... )". The early returns for -8888 and -8887 skip this step, since their text has
            // no such prefix.
            if (condition.Trim() != "")
            {
                condition = condition.Substring(4, condition.Length - 4);
            }

            return condition;

        }

       

    }
}
