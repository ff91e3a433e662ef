using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using LsDataAccess;
using System;
using System.Collections.Generic;
using System.Data;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Relies on the inherited user field, whose UserID scopes every query and update in this
    /// class.
    /// </summary>
    public class NotificationLogic : BaseLogic
    {
        /// <summary>
        /// 获取提醒
        /// </summary>
        public BaseEntity<todo_todo, string> GetNotification(DateTime time)
        {
            // The outer try swallows any exception and falls through to return a fresh empty
            // BaseEntity. For example, a non-numeric FID makes int.Parse throw, and the caller
            // gets that empty result instead of an error.
            try
            {
                // result keeps its defaults, with status never set to true, when neither query
                // returns a row.
                BaseEntity<todo_todo, string> result = new BaseEntity<todo_todo, string>();
                TDataAccess da = new TDataAccess();
                string sql = "";
                // sqlUpdate builds up as "update ... where ID in (id1,id2," with a trailing comma
                // that is trimmed after the loop; while it is empty, no row has been processed.
                string sqlUpdate = "";
                // Selects only the newest reminder (top 1 by TaskDate desc) that is addressed to
                // the current user, has TSFlag=0 and has a task date already past by the database
                // clock. So each call delivers at most one calendar reminder, and older due ones
                // come up on later calls.
                sql = "select top 1 OACalendar_Task.FID,OACalendar_Task.TSType,OACalendar_Task.TaskDate,OACalendar_Task.IsAllDay,OACalendar_Task.category,OACalendar_Task.remark,OACalendar_Task.delta,OACalendar_Task.tousers,OACalendar_Task.creuser,OACalendar_Task.cretime ,OACalendar_TS.ReadFlag,OACalendar_TS.ID  from OACalendar_TS inner join OACalendar_Task on OACalendar_TS.taskid=OACalendar_Task.id where OACalendar_TS.A0188=" + user.UserID.ToString() + " and OACalendar_TS.TSFlag=0 and OACalendar_Task.TaskDate<=getdate() order by  OACalendar_Task.TaskDate desc ";
                DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                // Because of top 1, this loop runs zero or one times, but it gathers ids so that
                // the update statement would also cover several rows.
                foreach (DataRowView drv in dv)
                {
                    todo_todo notification = new todo_todo();
                    todo_category category = new todo_category();
                    
                    category.code = drv["category"].ToString();
                    // Both zh_CN and value take the label that GlobalTodo derives from the
                    // category code.
                    category.zh_CN = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());
                    category.value = GlobalTodo.GetCategoryZHCN(drv["category"].ToString());

                    notification.category = category;
                    notification.allday = false;
                    if (drv["IsAllDay"].ToString() == "1")
                    {
                        notification.allday = true;
                    }
                    // TSType decides how the target name is found: 5/7 use the resume name, 25 the
                    // project, 26 the company, 2 the key-contact company, 6/23/85 the remark text,
                    // 81 the task title, and any other type an empty name. For 5/7, a FID of "0"
                    // leaves target unset.
                    if (drv["TSType"].ToString() == "5" || drv["TSType"].ToString() == "7")
                    {
                        if (drv["FID"].ToString() != "0")
                        {
                            notification.target = new todo_target() { id = int.Parse(drv["FID"].ToString())
                                , name = GlobalCandidate.GetResumeA0101ByID(drv["FID"].ToString()) };
                        }
                        
                    }
                    else if (drv["TSType"].ToString() == "25")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = GlobalProject.GetPNameByID(drv["FID"].ToString())
                        };
                    }
                    else if (drv["TSType"].ToString() == "26")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = GlobalCompany.GetCNameByID(drv["FID"].ToString())
                        };
                    }
                    else if (drv["TSType"].ToString() == "2")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = GlobalCompany.GetKeyConnectCNameByID(drv["FID"].ToString())
                        };
                    }
                    else if (drv["TSType"].ToString() == "6")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = drv["Remark"].ToString()
                        };
                    }
                    else if (drv["TSType"].ToString() == "23")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = drv["Remark"].ToString()
                        };
                    }
                    else if (drv["TSType"].ToString() == "85")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = drv["Remark"].ToString()
                        };
                    }
                    else if (drv["TSType"].ToString() == "81")
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = GlobalTodo.GetTaskTitleByID(drv["FID"].ToString())
                        };
                    }
                    else
                    {
                        notification.target = new todo_target()
                        {
                            id = int.Parse(drv["FID"].ToString())
                            ,
                            name = ""
                        };
                    }

                    // reminder_date is TaskDate shifted by delta minutes; for example, TaskDate
                    // 09:00 with delta -15 gives 08:45, formatted by the default DateTime.ToString
                    // of the current culture.
                    notification.reminder_date = Convert.ToDateTime(drv["TaskDate"]).AddMinutes(int.Parse(drv["delta"].ToString())).ToString();
                    // Both name fields come from the same lookup on CreUser, and the id requires
                    // CreUser to be numeric.
                    notification.addedBy = new todo_addedBy()
                    {
                        chineseName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString())
                        ,
                        englishName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString())
                        ,
                        id = int.Parse(drv["CreUser"].ToString())
                    };

                    // external_type comes from mapping TSType through GlobalView; the project
                    // branch below passes a tag of its own to the same mapping.
                    notification.external_type = GlobalView.TSTypeToexternal_type(drv["TSType"].ToString());
                    notification.content = drv["Remark"].ToString();
                    notification.dateAdded = drv["CreTime"].ToString();
                    // done is true only when ReadFlag is "1"; any other value, including empty,
                    // gives false.
                    if (drv["ReadFlag"].ToString() == "1")
                    {
                        notification.done = true;
                    }
                    else
                    {
                        notification.done = false;
                    }
                    // candidate_id and external_id both copy FID whatever the TSType, so for
                    // project or company reminders they hold that entity's id.
                    notification.candidate_id = int.Parse(drv["FID"].ToString());
                    notification.delta = int.Parse(drv["delta"].ToString());
                    notification.date = drv["TaskDate"].ToString();
                    notification.external_id = int.Parse(drv["FID"].ToString());                     
                    // id is the OACalendar_TS row id, the same id that the update below flags as
                    // sent.
                    notification.id = int.Parse(drv["ID"].ToString());

                    List<todo_users> users = new List<todo_users>();
                    // ToUsers is a comma-separated list of user ids. Blank entries, such as the
                    // empty one that "12,34," yields, are skipped, and any other entry that is not
                    // an integer sends the whole method to the outer catch.
                    string[] strTempToUsers = drv["ToUsers"].ToString().Split(',');
                    foreach (string strTempUsersID in strTempToUsers)
                    {
                        if (strTempUsersID.Trim() != "")
                        {
                            todo_users us = new todo_users();
                            us.id = int.Parse(strTempUsersID);
                            us.chineseName = GlobalView.GetChineseA0101byA0188(strTempUsersID);
                            // The English name is simply a copy of the Chinese name lookup.
                            us.englishName = us.chineseName;
                            users.Add(us);
                        }
                    }
                    notification.users = users;

                    // result is overwritten for each row, so if there were several rows the last
                    // one would win.
                    result.data = notification;
                    result.status = true;

                    if (sqlUpdate == "")
                    {
                        // The id joins the update before the push is tried, so the row is flagged
                        // sent even if the push below fails.
                        sqlUpdate = "update OACalendar_TS set TSFlag=1 where ID in (" + drv["ID"].ToString() + ",";
                    }
                    else
                    {
                        sqlUpdate = sqlUpdate + drv["ID"].ToString()+ ",";
                    }

                    // The push is best-effort: the empty catch keeps any messaging failure from
                    // affecting the returned notification or the flag update.
                    try
                    {
                        // TSType 51 is never pushed, and when the TS-center parameter is "1" no
                        // push is sent from this branch.
                        if (drv["TSType"].ToString() != "51")
                        {
                            bool bSend = true;
                            if (GlobalView.GetTSCenterFlagParam() == "1")
                            {
                                bSend = false;
                            }
                            if (bSend)
                            {
                                //发送微信信息:
                                string openid = GlobalView.GetWXOpenID(user.UserID).Trim();
                                // Only a user with a non-empty open id after trimming gets a
                                // message.
                                if (openid != "")
                                {
                                    // The title defaults to the category label; for 5/7, 25, 26
                                    // and 81 it becomes a type label followed by the target name.
                                    string title = category.zh_CN;
                                    if (drv["TSType"].ToString() == "5" || drv["TSType"].ToString() == "7")
                                    {
                                        title = "人才：" + notification.target.name;
                                    }
                                    else if (drv["TSType"].ToString() == "25")
                                    {
                                        title = "项目：" + notification.target.name;
                                    }
                                    else if (drv["TSType"].ToString() == "26")
                                    {
                                        title = "公司：" + notification.target.name;
                                    }
                                    else if (drv["TSType"].ToString() == "81")
                                    {
                                        title = "便签：" + notification.target.name;
                                    }
                                    // result.data refers to this same object, so the returned
                                    // notification's content also becomes the title instead of the
                                    // remark.
                                    notification.content = title;
                                    // The title goes in as the second argument, and content fills
                                    // both of the last two arguments.
                                    WXLogic.SendMSGSelfWX(openid, title, category.zh_CN, notification.content, notification.content);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Drops the trailing comma and closes the list, so "…in (42," becomes "…in (42)".
                // It runs after the loop, so all processed rows are flagged in one statement.
                if(sqlUpdate!="")
                {
                    sqlUpdate = sqlUpdate.Substring(0, sqlUpdate.Length - 1) + ")";
                 
                    da.ExecuteNonQuery(sqlUpdate);
                }

                //=================================================项目的提醒===========================================
                if ( dv.Count == 0 && GlobalView.GetProjectTSFlagParam() == "1")
                {
                    // The project source is consulted only when the calendar query returned no row
                    // and the project reminder setting is "1", so a due calendar reminder always
                    // takes precedence.
                    sqlUpdate = "";
                    string TSIDAll = "";
                    // Fetches one due ProjectTS row for the user that is not yet flagged; this
                    // query has no order by, so the database decides which due row comes back.
                    sql = "select top 1 * from ProjectTS where TSA0188=" + user.UserID.ToString() + " and TSFlag=0 and TSDate<=getdate()";
                    dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    foreach (DataRowView drv in dv)
                    {
                        todo_todo notification = new todo_todo();
                        todo_category category = new todo_category();
                        // StepFlag 235 and 238 get their own invoice category, and every other
                        // step is treated as a candidate-process reminder.
                        if (drv["StepFlag"].ToString() == "235" || drv["StepFlag"].ToString() == "238")
                        {
                            category.code = "预计开票日期超期提醒";
                            category.zh_CN = "预计开票日期超期提醒";
                            category.value = "预计开票日期超期提醒";
                        }
                        else
                        {
                            category.code = "候选人流程到期提醒";
                            category.zh_CN = "候选人流程到期提醒";
                            category.value = "候选人流程到期提醒";
                        }

                        notification.category = category;
                        notification.allday = false;
                        // sendtag is the TSType-style code passed to TSTypeToexternal_type: 25 for
                        // StepFlag 1, the StepFlag itself for 235/238, and 5 for every other step.
                        // Each path replaces the "0" default.
                        string sendtag = "0";
                        // Steps 235/238 leave target unset; their message title takes a company
                        // name looked up from FID instead.
                        if (drv["StepFlag"].ToString() == "1")
                        {
                            notification.target = new todo_target()
                            {
                                id = int.Parse(drv["PID"].ToString())
                                ,
                                name = GlobalProject.GetPNameByID(drv["PID"].ToString())
                            };
                            sendtag = "25";
                        }
                        else if (drv["StepFlag"].ToString() == "235" || drv["StepFlag"].ToString() == "238")
                        {
                            sendtag = drv["StepFlag"].ToString();
                        }
                        else
                        {
                            notification.target = new todo_target()
                            {
                                id = int.Parse(drv["RID"].ToString())
                                ,
                                name = GlobalCandidate.GetResumeA0101ByID(drv["RID"].ToString())
                            };
                            sendtag = "5";
                        }

                        // AddMinutes(0) leaves TSDate unchanged, because project reminders carry
                        // no delta.
                        notification.reminder_date = Convert.ToDateTime(drv["TSDate"]).AddMinutes(0).ToString();
                        notification.addedBy = new todo_addedBy()
                        {
                            chineseName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString())
                            ,
                            englishName = GlobalView.GetChineseA0101byA0188(drv["CreUser"].ToString())
                            ,
                            id = int.Parse(drv["CreUser"].ToString())
                        };

                        notification.external_type = GlobalView.TSTypeToexternal_type(sendtag);
                        string strContent = "";
                        // Content is a fixed text chosen by StepFlag; unlisted steps, 235 and 238
                        // among them, leave content empty.
                        if (drv["StepFlag"].ToString() == "1")
                        {
                            strContent = "新项目创建后，如果长时间项目无人操作";
                        }
                        else if (drv["StepFlag"].ToString() == "5")
                        {
                            strContent = "推荐给企业后,长时间没有下一步操作";
                        }
                        else if (drv["StepFlag"].ToString() == "7")
                        {
                            strContent = "企业初试安排时间过后,长时间没有下一步操作";
                        }
                        else if (drv["StepFlag"].ToString() == "9")
                        {
                            strContent = "企业复试安排时间过后,长时间没有下一步操作";
                        }
                        else if (drv["StepFlag"].ToString() == "17")
                        {
                            strContent = "Offer谈判,长时间没有下一步操作";
                        }
                        else if (drv["StepFlag"].ToString() == "19")
                        {
                            strContent = "预计上班日期当天,如果没有操作(主要指改变状态)";
                        }
                        else if (drv["StepFlag"].ToString() == "25")
                        {
                            strContent = "预订开票日期超级提醒";
                        }
                        else if (drv["StepFlag"].ToString() == "28")
                        {
                            strContent = "预订到款日期超级提醒";
                        }

                        notification.content = strContent;
                        notification.dateAdded = drv["CreTime"].ToString();
                        // Project reminders always come back not done, with zero for candidate_id,
                        // delta and external_id and with an empty user list.
                        notification.done = false;
                        notification.candidate_id = 0;
                        notification.delta = 0;
                        notification.date = drv["TSDate"].ToString();
                        notification.external_id = 0;
                        // id here is the ProjectTS row id, which the update below flags as sent.
                        notification.id = int.Parse(drv["ID"].ToString());
               

                        List<todo_users> users = new List<todo_users>();
                        notification.users = users;

                        result.data = notification;
                        result.status = true;
                        TSIDAll = TSIDAll + drv["ID"].ToString() + ",";

                        // Uses the same trailing-comma build-up as the calendar branch, but aimed
                        // at ProjectTS.
                        if (sqlUpdate == "")
                        {
                            sqlUpdate = "update ProjectTS set TSFlag=1 where ID in (" + drv["ID"].ToString() + ",";
                        }
                        else
                        {
                            sqlUpdate = sqlUpdate + drv["ID"].ToString() + ",";
                        }

                        // Unlike the calendar branch, this push checks neither a type nor the
                        // TS-center parameter; the open id check is the only gate.
                        try
                        {
                            //发送微信信息:
                            string openid = GlobalView.GetWXOpenID(user.UserID).Trim();
                            if (openid != "")
                            {
                                string title = category.zh_CN;
                                if (drv["StepFlag"].ToString() == "1")
                                {
                                    title = "项目：" + notification.target.name;
                                }
                                else if (drv["StepFlag"].ToString() == "235" || drv["StepFlag"].ToString() == "238")
                                {
                                    title = "发票：" + GlobalCompany.GetCNameByPayID(drv["FID"].ToString());
                                }
                                else
                                {
                                    title = "人才：" + notification.target.name;
                                }
                                // Here the fourth argument is the reminder time as yyyy-MM-dd
                                // HH:mm, parsed back from the culture-formatted reminder_date
                                // string.
                                WXLogic.SendMSGSelfWX(openid, title, category.zh_CN, Convert.ToDateTime(notification.reminder_date).ToString("yyyy-MM-dd HH:mm"), notification.content);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Closes the id list and flags the processed ProjectTS rows, in the same way
                    // as the calendar branch.
                    if (sqlUpdate != "")
                    {
                        sqlUpdate = sqlUpdate.Substring(0, sqlUpdate.Length - 1) + ")";

                        da.ExecuteNonQuery(sqlUpdate);
                    }
                }
                // Returns the notification set last by either branch, or the default when neither
                // source had a due row.
                return result;
            }
            catch (Exception)
            {
            }
            // Reached only after a caught exception, and it looks the same to the caller as having
            // no reminder.
            return new BaseEntity<todo_todo, string>();
        }

        /// <summary>
        /// 最近一次登陆时间,用于陆续后台发送"提醒"
        /// </summary>
        public void UpdateAccountLastLoginTime()
        {
            // Failures are swallowed, so the caller never learns whether the update ran; if no row
            // matches A0188, nothing changes.
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                sql = "update KeyOnlineAccount set LastTime=getdate() where A0188=" + user.UserID.ToString();
                da.ExecuteNonQuery(sql);
            }
            catch (Exception)
            {
            }

        }
    }
}
