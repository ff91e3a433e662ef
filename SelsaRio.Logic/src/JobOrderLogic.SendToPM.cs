/*
 * Recommends each listed project candidate to project contacts and writes the related records for
 * each one. For each KeyProjectResume ID in data.sids it looks up the resume ID and applies the
 * report-attachment rules that configuration switches on. It rejects a project and resume pair
 * that was already recommended, then inserts the KeyPR_ToPM row. The key returned by that insert
 * drives the rest: the note, the follow-up entry, the lock, status and count updates, the to-do
 * items for the resume creator and the chosen contacts, and the note history. Every statement goes
 * through one TDataAccess instance, and the method returns an anonymous result and message object.
 */
using System;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 推荐对接人
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <param name="data">sids:项目简历ID集合,users:对接人列表,note:备注,kpiuser:业绩归属人</param>
        public object SendCVSToPM(int id, dynamic data)
        {
            // 数据库连接
            LsDataAccess.TDataAccess dbAccess = new LsDataAccess.TDataAccess();
            // One string holds every SQL statement in turn, and for a short time it also holds the
            // shortened note used as the timeline title.
            string strSql = "";

            // 项目简历ID集合
            var sids = data.sids;

            // Each entry is one KeyProjectResume ID. A failure inside the try, like a rule check
            // that returns, ends the whole batch, and candidates already processed stay written.
            foreach (var t in sids)
            {
                // 项目简历ID
                var pid = (int)t;

                // An exception anywhere in this block becomes a failure result that carries
                // ex.Message, and that result stops the loop.
                try
                {
                    // 用户
                    string strUser = user.UserID.ToString();
                    // strUser becomes the user recorded on the note and on the lock row. The
                    // recommendation row and the to-do items always use the current user.
                    if (data.kpiuser != null)
                    {
                        strUser = data.kpiuser.ToString();
                        // Example: a kpiuser of "0" falls back to the current user, and so does
                        // any value that IsNum rejects. "-99" is kept whether or not IsNum accepts
                        // it, and a valid ID such as "42" is kept.
                        if (strUser.Trim() == "0" || !TWebShareData.IsNum(strUser.Trim()))
                        {
                            if (strUser.Trim() != "-99")
                            {
                                strUser = user.UserID.ToString();
                            }
                        }
                    }
                    pid.ToString();

                    // 主键
                    string strRID = "";

                    // 判断推荐报告标志
                    strSql =
                        "select RID from KeyProjectResume where ID=" +
                        pid.ToString();
                    // If no KeyProjectResume row matches, ExecuteScalar gives null and ToString
                    // throws. The outer catch then reports the failure.
                    strRID = dbAccess.ExecuteScalar(strSql).ToString();

                    // When this switch is "1", the resume needs at least one attachment of Type 2,
                    // with NULL counted as 0. Otherwise the whole call ends with this message.
                    if (GlobalView.GetToPMRecordFlagParam() == "1")
                    {
                        strSql =
                            "select count(1) from zpresumeinfo_annex_other where zpresumeinfo_id=" +
                            strRID + " and isnull(Type,0)=2";

                        if (dbAccess.ExecuteScalar(strSql).ToString() == "0")
                        {
                            return new { result = false, data = "", message = "附件中要有推荐报告才能推荐给对接人,请在附件中选择推荐报告上传。" };
                        }
                    }

                    // When this switch is on, the Type 2 attachment must also have been created on
                    // the same calendar day, because datediff in days must be 0. Both checks can
                    // apply at once.
                    if (GlobalView.GetReCVFlagParam() == "1")
                    {
                        strSql =
                            "select count(1) from zpresumeinfo_annex_other where zpresumeinfo_id=" +
                            strRID + " and isnull(Type,0)=2 and datediff(day,CreDate,getdate())=0";

                        if (dbAccess.ExecuteScalar(strSql).ToString() == "0")
                        {
                            return new
                                {
                                    result = false,
                                    data = "",
                                    message = "操作推荐对接人时，这份简历当天必须有上传推荐报告附件。"
                                };
                        }
                    }



                    // 1-判断推荐是否存在
                    strSql =
                        "select count(1) from KeyPR_ToPM where PID=" + id.ToString() + " and RID=" + strRID.ToString() +
                        "";
                    // Duplicates are checked per project and resume pair, not per KeyProjectResume
                    // ID. A repeat ends the call for this candidate and for every candidate after
                    // it.
                    if (int.Parse(dbAccess.ExecuteScalar(strSql).ToString()) > 0)
                    {
                        return new { result = false, data = "", message = "不能重复推荐对接人" };
                    }

                    // 2-更新简历流程状态
                    strSql = "update ZPResumeInfo set cvstatus='推荐对接人' where ID in (" + strRID.ToString() + ")";
                    // The status is set before the insert, so it stays even if the insert then
                    // adds no row.
                    dbAccess.ExecuteNonQuery(strSql);

                    // 项目推荐
                    strSql = "insert into KeyPR_ToPM (PID,RID,Remark,A0101,ToUser,ToTime) select " +
                             id.ToString() + "," + strRID.ToString() + ",'" + Convert.ToString((object)data.note).Replace("'", "''") +
                             "',A0101," +
                             user.UserID.ToString() + ",getdate() from zpresumeinfo where id=" + strRID + " ; SELECT   @@IDENTITY";
                    // INSERT ... SELECT copies A0101 from the resume and adds a row only when the
                    // resume exists. @@IDENTITY returns the new key, and that key becomes FID for
                    // the note and the follow-up entry.
                    object PTPMID = dbAccess.ExecuteScalar(strSql);

                    // 推荐备注
                    if (!Convert.IsDBNull(PTPMID) && PTPMID != null)
                    {
                        // Note stays empty when data.note is null or an empty string.
                        string Note = "";
                        if (data.note != null && data.note != "")
                        {
                            Note = data.note;
                        }
                        // Flag 1 and type 'CVPM' tag the note. ProjectResumeID links it back to
                        // the KeyProjectResume row being processed.
                        strSql =
                            "insert into KeyProjectPRNote(FID,Flag,PID,RID,Type,ModifyUser,ModifyDate,Remark,ProjectResumeID) values (" +
                            PTPMID.ToString() + ",1," + id.ToString() + "," + strRID + ",'CVPM'," + strUser.ToString() +
                            ",getdate(),'" + Note.Replace("'", "''") + "'," + pid.ToString() + ")";
                        dbAccess.ExecuteNonQuery(strSql);


                        //更新项目跟进信息
                        if (GlobalView.GetProjectTSFlagParam() == "1")
                        {
                            // UpdateProjectTS receives the project, the resume, the new
                            // recommendation key, the code "3" and the current time as text.
                            UpdateProjectTS(
                                id.ToString(),
                                strRID,
                                PTPMID.ToString(),
                                "3",
                                System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            );
                        }

                        if (GlobalView.GetLockAddtoProjectFlagParam() == "1")
                        {
                            // LockFlag3 gives a number of hours, and zero means no lock is
                            // written.
                            if (GlobalView.LockFlag3() != 0)
                            {
                                strSql = " delete from ZPResumeInfo_Block where ResumeID=" + strRID.ToString();
                                string strSqlT = strSql;

                                // The delete and the insert run as one batch, which replaces any
                                // block row this resume had. Example: if LockFlag3 is 72,
                                // BlockDate becomes 72 hours from now.
                                strSql = strSqlT +
                                         " insert into ZPResumeInfo_Block (ResumeID,BlockProject,BlockUser,BlockDate) values(" +
                                         strRID.ToString() + "," +
                                         id.ToString() + "," +
                                         strUser.ToString() + ",dateadd(hour," + GlobalView.LockFlag3().ToString() +
                                         ",getdate()) )";
                                dbAccess.ExecuteNonQuery(strSql);
                            }
                        }

                        // 3-更新项目简历状态
                        strSql =
                            "update KeyProjectResume set lastupdatedate=getdate(),status='18' where (status<'4' or status>'8') and ID=" +
                            pid.ToString() + "";
                        // A row whose status lies between '4' and '8' keeps its status and last
                        // update date.
                        dbAccess.ExecuteNonQuery(strSql);

                        // 4-项目人数
                        strSql = " update KeyProject set LastUpdateDate=getdate(),PMCnt=" +
                                 dbAccess.ExecuteScalar("select count(1) from KeyPR_ToPM where PID=" + id.ToString())
                                         .ToString() + " where ID=" + id.ToString();
                        // PMCnt is counted again from KeyPR_ToPM, including the row just inserted,
                        // rather than incremented. This keeps it in line with the table.
                        dbAccess.ExecuteNonQuery(strSql);


                        // The creator is notified only when someone other than the current user
                        // created the resume.
                        if (GlobalView.GetTjTsCVCreUserFlagParam() == "1")
                        {
                            // 5-通知创建人
                            strSql = "select CreUser from ZPResumeInfo where ID=" + strRID.ToString() + "";
                            var CreUser = dbAccess.ExecuteScalar(strSql);
                            if (!Convert.IsDBNull(CreUser) && CreUser != null)
                            {
                                if (CreUser.ToString() != user.UserID.ToString() &&
                                    GlobalView.GetTjTsCVCreUserFlagParam() == "1")
                                {
                                    // 生成待办任务
                                    strSql =
                                        "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" +
                                        strRID.ToString() + ",5,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                        "',0,'Other','您入库的简历被别的用户推荐给客户',0,'" + CreUser.ToString() + "'," +
                                        user.UserID.ToString() + ",getdate()); SELECT @@IDENTITY ";
                                    // taskid is the new task's identity, and it links the timeline
                                    // rows below to this task.
                                    var taskid = dbAccess.ExecuteScalar(strSql);
                                    // 发送时间线
                                    strSql =
                                        "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)   select " +
                                        taskid.ToString() + ",'Other'," + strRID.ToString() + ",A0188,'您入库的简历被别的用户推荐给对接人','" +
                                        System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',5,0," + user.UserID.ToString() +
                                        ",0 from a01 where A0188 in (" + CreUser.ToString() + ")";
                                    // One timeline row is written for each a01 row whose A0188
                                    // matches the creator.
                                    dbAccess.ExecuteNonQuery(strSql);
                                    // 更新代办事项数
                                    strSql = "update zpresumeinfo set todocnt=isnull(todocnt,0)+1 where id=" + strRID.ToString();
                                    // isnull makes a NULL count start at 0, so the first to-do
                                    // item sets it to 1.
                                    dbAccess.ExecuteNonQuery(strSql);

                                }
                            }
                        }


                        // Errors while notifying contacts are swallowed here, so the note history
                        // below still runs.
                        try
                        {
                            // 6-项目也推荐候选人时，待办通知对接人
                            string strPerson = "";

                            // Entries that do not parse as integers are skipped. Example: "5", " 7
                            // " and "x" build "5,7," from the list.
                            foreach (var userInfo in data.users)
                            {
                                int toUserID;
                                if (int.TryParse(userInfo.ToString().Trim(), out toUserID))
                                {
                                    strPerson = strPerson + toUserID.ToString() + ",";
                                }
                            }
                            if (strPerson != "")
                            {
                                // The trailing comma is dropped, so "5,7," becomes "5,7" for the
                                // ToUsers field and the IN list.
                                strPerson = strPerson.Substring(0, strPerson.Length - 1);

                                // 生成待办任务
                                strSql =
                                    "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime) values (" +
                                    strRID.ToString() + ",5,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") +
                                    "',0,'推荐对接人【" + Convert.ToString(GlobalProject.GetPNameByID(id.ToString())).Replace("'", "''") + "】','" +
                                    Convert.ToString((object)data.note).Replace("'", "''") + "',0,'" + strPerson + "'," + user.UserID.ToString() +
                                    ",getdate()); SELECT @@IDENTITY ";
                                // The task title carries the project name, and TaskDate is given
                                // only to the minute.
                                var taskid = dbAccess.ExecuteScalar(strSql);

                                // Convert.ToString of a null object gives "", so a missing note
                                // leaves an empty title suffix here.
                                strSql = Convert.ToString((object)data.note);
                                if (strSql.Length > 30)
                                {
                                    // Only the first 30 characters of the note go into the
                                    // timeline title. The task itself stores the full note.
                                    strSql = strSql.Substring(0, 30);
                                }

                                // 发送时间线
                                strSql =
                                    "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " +
                                    taskid.ToString() + ",'推荐对接人【" + Convert.ToString(GlobalProject.GetPNameByID(id.ToString())).Replace("'", "''") +
                                    "】'," + strRID.ToString() + ",A0188,'推荐对接人：" +
                                    strSql.Replace("'", "''") + "','" +
                                    System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',5,0," + user.UserID.ToString() +
                                    ",0 from a01 where A0188 in (" + strPerson + ")";
                                // Listed IDs that match no a01 row simply get no timeline row.
                                dbAccess.ExecuteNonQuery(strSql);
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // 记录推荐备注
                        if (data.note != null && data.note != "")
                        {
                            // The note is written into both NewContent and F1, tagged with type 98
                            // and the recommendation status text.
                            strSql =
                                "insert into zpresumeinfo_r_n (ResumeID,NewContent,LastUser,LastDate,PID,Type,F1,CVStatus)  values (" +
                                strRID + ",'" + data.note.ToString().Replace("'", "''") + "'," + user.UserID.ToString() +
                                ",getdate()," + id.ToString() + ",98,'" + data.note.ToString().Replace("'", "''") +
                                "','推荐对接人')";
                            dbAccess.ExecuteNonQuery(strSql);
                        }
                    }


                    // This push sits outside the key check, so it also runs when the insert
                    // returned no key.
                    if (GlobalView.GetWXTSFlagParam() == "1")
                    {
                        // 推送微信
                        strSql =
                            "select WXOpenID from A01 where A0188 in (select isnull(MainConsultant,0) from keyproject where id=" +
                            id.ToString() + ")";
                        // The main consultant's WeChat OpenID is looked up, and a NULL
                        // MainConsultant is treated as 0.
                        var WXID = dbAccess.ExecuteScalar(strSql);

                        if (!Convert.IsDBNull(WXID) && WXID != null)
                        {
                            // A blank OpenID sends nothing.
                            if (WXID.ToString().Trim() != "")
                            {
                                string openId = GlobalView.GetWXOpenID(user.UserID);
                                // The link passes the resume, the project and the sending user's
                                // own OpenID.
                                WXLogic.SendMSGSelfWX(WXID.ToString(), "YOUR_WX_TEMPLATE_ID",
                                    "http://wechat.example/webapp/wechatIndex.html#/candidate_detail?id=" +
                                    strRID.ToString() + "&pid=" + id.ToString() + "&" + "openid=" + openId,
                                    "您好，推荐候选人应聘职位，详情如下:",
                                    GlobalCandidate.GetResumeA0101ByID(strRID),
                                    GlobalProject.GetPNameByID(id.ToString()),
                                    System.DateTime.Now.ToString("yyyy-MM-dd"), "谢谢。");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message text of the exception reaches the caller.
                    return new { result = false, data = "", message = "操作失败:" + ex.Message };
                }
            }

            // Success is returned only after every ID has passed through the loop. An empty sids
            // list returns success without writing anything.
            return new { result = true, message = "" };
        }
    }
}
