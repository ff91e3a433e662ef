/*
 * Rejects candidates from job shortlists. For each id in data.ids it reads the shortlist row, may
 * require the current user to be a main consultant, and then takes one of two paths: it restores a
 * talent-pool match, or it writes a reject note and updates the status across the project,
 * recommendation and resume tables. Optional follow-ups depend on system parameters read through
 * GlobalView or the ysysparams table: deactivating client-interview notes, cancelling revenue
 * allocation, deleting pending ProjectTS rows and removing a project block. If data.users holds
 * numeric ids, each project rejection also creates calendar tasks and reminders for those users.
 * One TDataAccess instance runs every statement in sequence.
 */
using System;
using System.Data;

using LsDataAccess;//AddInfo\\KeyDA\\General\\LsDataAccess.cs

namespace SelsaRio.Logic
{
    using SelsaRio.Entity;

    /// <summary>
    /// JobOrder 的摘要说明
    /// </summary>
    public partial class JobOrderLogic : SelsaRio.Logic.BaseLogic//使用BaseLogic来继承方法.
    {


        /// <summary>
        /// 职位-拒绝候选人(新)
        /// </summary>
        /// <param name="data">候选简历的ID集合</param>
        /// <returns></returns>
        public SelsaRio.Entity.BaseEntity<string, string> RejectShortlist(dynamic data)
        {
            // Rejects each shortlisted entry in data.ids; a failure on one entry returns failure
            // at once, and entries already processed stay rejected.
            LsDataAccess.TDataAccess ta = new LsDataAccess.TDataAccess();
            // sql is reused for every statement below. idstr becomes the comma-separated user list
            // that the reminder step uses.
            string sql = "";
            string idstr = "";
            // The user list is optional. An entry is kept only if its trimmed text parses as an
            // int, but it is appended untrimmed. For example, users "5", " 7" and "x" give "5, 7,"
            // here, which becomes "5, 7" after the trailing comma is cut.
            if (data.users != null)
            {
                foreach (var item in data.users)
                {
                    string _news = (string)item;
                    int _userid = 0;
                    if (_news.Trim() != "" && int.TryParse(_news.Trim(), out _userid))
                    {
                        idstr = idstr + _news.ToString() + ",";
                    }
                }
                // If no entry was kept, idstr stays empty and the reminder block at the end is
                // skipped.
                if (idstr.Trim() != "")
                {
                    idstr = idstr.Substring(0, idstr.Length - 1);
                }
            }

            // The foreach converts each element of data.ids to int.
            foreach (int item in data.ids)
            {
                int rid = item;
                try
                {
                    // The "0" defaults are what the branch below tests. An id with no
                    // KeyProjectResume row, or with PID and RID both 0, is treated as a
                    // talent-pool match.
                    string pid = "0"; string resumeid = "0";
                    string status = "";
                    sql = "select PID,RID,Status from KeyProjectResume where ID=" + rid.ToString();//处理候选人
                    System.Data.SqlClient.SqlDataReader dr = ta.ExecuteReader(sql);//返回一个数据阅读器
                    // If several rows came back, the last one read would win. ID is used as a
                    // single-row key.
                    while (dr.Read())
                    {
                        pid = dr["PID"].ToString();
                        resumeid = dr["RID"].ToString();
                        status = dr["Status"].ToString();
                    }
                    // The reader is closed before the next query runs on the same TDataAccess
                    // instance.
                    dr.Close();
                    ta.Close();
                    string pname = "";
                    sql = "select isnull(PName,'') from KeyProject where ID=" + pid;
                    // pname is used later in the resume history row and in the task and reminder
                    // text.
                    pname = Convert.ToString(ta.ExecuteScalar(sql));
                    // The check runs only when the parameter is "1". It counts KeyProjectGroup
                    // rows where the current user has either main-consultant label. A count of "0"
                    // returns failure before anything is written for this entry.
                    if (GlobalView.GetProjectRejectedRightFlagParam() == "1")
                    {
                        sql = "select count(1) from KeyProjectGroup where pid=" + pid.ToString() + " and isnull(Type,'') in ('Main Consultant','主要顾问') and A0188=" + user.UserID.ToString();
                        if (ta.ExecuteScalar(sql).ToString() == "0")
                        {
                            BaseEntity<string, string> result = new BaseEntity<string, string>()
                            {
                                status = false,
                                data = "",
                                message = "只有项目主要顾问能操作项目的淘汰。"
                            };
                            return result;
                        }
                    }
                    if (pid == "0" && resumeid == "0")//推荐人才库候选人，将状态还原
                    {
                        sql = "update KeyMatching set IsIn=1 where ID=" + rid.ToString();
                        ta.ExecuteNonQuery(sql);
                    }
                    else//项目中的候选人
                    {
                        string status1 = "";
                        string cvstatus1 = "";
                        // Maps the reject reason to a display status (cvstatus1) and a status code
                        // (status1). Several reasons share "91". An unmatched reason leaves both
                        // empty, and the updates below still run with those empty values.
                        if (data.longlist_reject == "Rejected by Candidate")
                        {
                            cvstatus1 = "候选人拒绝";
                            status1 = "90";
                        }
                        else if (data.longlist_reject == "Rejected by Consultant")
                        {
                            cvstatus1 = "顾问淘汰";
                            status1 = "92";
                        }
                        else if (data.longlist_reject == "Rejected by Client")
                        {
                            cvstatus1 = "客户淘汰";
                            status1 = "88";
                        }
                        else if (data.longlist_reject == "Rejected Not contact")
                        {
                            cvstatus1 = "联系不上";
                            status1 = "8";
                        }
                        else if (data.longlist_reject == "Rejected contacted")
                        {
                            cvstatus1 = "客户已经联系";
                            status1 = "84";
                        }
                        else if (data.longlist_reject == "Rejected above requirements")
                        {
                            cvstatus1 = "高于要求";
                            status1 = "89";
                        }
                        else if (data.longlist_reject == "Rejected under requirements")
                        {
                            cvstatus1 = "低于要求";
                            status1 = "91";
                        }
                        else if (data.longlist_reject == "Rejected no fit")
                        {
                            cvstatus1 = "不合适";
                            status1 = "91";
                        }
                        else if (data.longlist_reject == "Has quited")
                        {
                            cvstatus1 = "已离职";
                            status1 = "91";
                        }
                        else if (data.longlist_reject == "候选人已投递简历")
                        {
                            cvstatus1 = "候选人已投递简历";
                            status1 = "91";
                        }
                        else if (data.longlist_reject == "其他猎头已推荐")
                        {
                            cvstatus1 = "其他猎头已推荐";
                            status1 = "91";
                        }
                        else if (data.longlist_reject == "现状稳定")
                        {
                            cvstatus1 = "现状稳定";
                            status1 = "91";
                        }
                        // Any earlier Reject note for this project and resume is deleted first, so
                        // the pair ends with one Reject note from this method.
                        sql = "delete from KeyProjectPRNote where type='Reject' and pid=" + pid + " and rid=" + resumeid;
                        ta.ExecuteNonQuery(sql);
                        // OldPRStatus keeps the status read before the change. @@IDENTITY returns
                        // the new note id into newobj, which the history row and the
                        // interview-round update reference.
                        sql = " insert into KeyProjectPRNote (FID,PID,RID,Type,ModifyUser,ModifyDate,Remark,NoteType,NoteContent,OldPRStatus) values  (" + rid.ToString() + "," + pid + "," + resumeid + ",'Reject'," + user.UserID.ToString() + ",getdate(),'" + Convert.ToString((object)data.note).Replace("'", "''") + "','" + Convert.ToString((object)data.longlist_reject).Replace("'", "''") + "','" + cvstatus1 + "','" + status + "') ; SELECT   @@IDENTITY";
                        object newobj = ta.ExecuteScalar(sql);
                        sql = " update KeyProjectResume set Status='" + status1 + "',lastUpdateDate=getdate(),RejectStatus='" + cvstatus1 + "' where ID=" + rid.ToString();
                        ta.ExecuteNonQuery(sql);
                        // OldStatus must be copied before Status is overwritten on the next
                        // statement. Reversing the two would lose the previous recommendation
                        // status.
                        sql = " update KeyPR_Recommend set OldStatus=Status where PID=" + pid.ToString() + " and RID=" + resumeid;
                        ta.ExecuteNonQuery(sql);
                        sql = " update KeyPR_Recommend set Status='" + status1 + "' where PID=" + pid.ToString() + " and RID=" + resumeid;
                        ta.ExecuteNonQuery(sql);

                        // A non-empty note adds a history row linked to the reject note through
                        // FID. It also sets LastRemark to the note, then "--", then the user name
                        // followed directly by a "yyyy-MM-dd HH:mm" timestamp with no separator.
                        if (data.note != null && data.note != "")
                        {
                            sql = "insert into zpresumeinfo_r_n (FID,ResumeID,NewContent,LastUser,LastDate,PID,Type,F1,CVStatus,PName) values (" + newobj.ToString() + "," + resumeid + ",'"
                                + (data.note.ToString()).Replace("'", "''") + "',"
                                + user.UserID.ToString() + ",getdate()," + pid + ",95,'"
                                + (data.note.ToString()).Replace("'", "''") + "','项目淘汰 " + cvstatus1 + "','"
                                + pname.Replace("'", "''") + "')";
                            ta.ExecuteNonQuery(sql);
                            sql = "update zpresumeinfo set cvstatus='项目淘汰',LastRemark='" + (data.note.ToString()).Replace("'", "''") + "--" + user.UserName + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where id=" + resumeid;
                            ta.ExecuteNonQuery(sql);
                        }
                        else
                        {
                            sql = "update zpresumeinfo set cvstatus='项目淘汰' where id=" + resumeid;
                            ta.ExecuteNonQuery(sql);
                        }
                        // The ClientInterview notes are deactivated only when this parameter is
                        // exactly "1". A missing row or a DBNull value is skipped.
                        sql = "select paramvalue from ysysparams where paramname='PREliminateCancelTJ'";
                        object delobj = ta.ExecuteScalar(sql);
                        if (!System.Convert.IsDBNull(delobj) && delobj != null && delobj.ToString() == "1")
                        {
                            sql = "update KeyProjectPRNote set active=0 where type='ClientInterview' and pid=" + pid + " and rid=" + resumeid;
                            ta.ExecuteNonQuery(sql);
                        }
                        sql = "select count(1) from KeyLYMoneyCash1 where PID=" + pid.ToString() + " and RID=" + resumeid.ToString();
                        // Runs only when cash rows exist for this project and resume and the
                        // parameter is "0". The cvstatus is then cleared, overwriting the value
                        // just set above.
                        if (ta.ExecuteScalar(sql).ToString() != "0")
                        {
                            if (GlobalView.GetCancelLYRevenueFlagParam() == "0")
                            {
                                GlobalProject.CancelLYRevenueAllocation(pid, resumeid);
                                sql = "update zpresumeinfo set cvstatus='' where id=" + resumeid;
                                ta.ExecuteNonQuery(sql);
                            }
                        }
                        // Deletes only ProjectTS rows whose TSFlag is 0 or null.
                        if (GlobalView.GetProjectTSFlagParam() == "1")
                        {
                            sql = "delete from ProjectTS where PID=" + pid + " and RID=" + resumeid + " and isnull(TSFlag,0)=0";
                            ta.ExecuteNonQuery(sql);
                        }

                        // The client name and candidate name are looked up once per rejected entry
                        // and shared by every user's task and reminder.
                        if (idstr.Trim() != "")
                        {
                            string clientname = "";
                            sql = "select isnull(PCustomerName,'') from KeyProject where ID=" + pid;
                            clientname = ta.ExecuteScalar(sql).ToString();
                            string rname = GlobalCandidate.GetResumeA0101ByID(resumeid);
                            // One task row is inserted per listed user found in A01, and each
                            // user's reminder row points to that user's own task.
                            foreach (string uid in idstr.Split(','))
                            {
                                sql = " insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,remark,delta,ToUsers,CreUser,CreTime) "
                                + " select " + resumeid.ToString() + ",85,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0,'项目淘汰(" + cvstatus1 + ")','" + clientname.Replace("'", "''") + "-" + pname.Replace("'", "''") + "“" + rname.Replace("'", "''") + "”  淘汰原因：" + cvstatus1 + "',0," + user.UserID.ToString() + ",A0188,getdate() from A01 where A0188 in (" + uid + ") ; SELECT   @@IDENTITY";
                                // taskid is the identity of the task just inserted. The reminder
                                // insert uses it, so the two statements must stay in this order.
                                object taskid = ta.ExecuteScalar(sql);
                                sql = "insert into OACalendar_TS (TaskID,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) "
                                    + " select " + taskid.ToString() + "," + resumeid.ToString() + ",A0188,'" + clientname.Replace("'", "''") + "-" + pname.Replace("'", "''") + "“" + rname.Replace("'", "''") + "” 淘汰原因：" + cvstatus1 + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',85,0," + user.UserID.ToString() + ",0 from A01 where A0188 in (" + uid + ")"; ta.ExecuteNonQuery(sql);
                            }
                        }

                        // A numeric data.connection is stored as the interview round on the new
                        // Reject note.
                        if (data.connection != null && data.connection != "" && TWebShareData.IsNum(data.connection))
                        {
                            sql = "update KeyProjectPRNote set interviewround=" + data.connection + " where ID=" + newobj.ToString();
                            ta.ExecuteNonQuery(sql);
                            // Moves the user's id to the end of AttentionedList. For user 3 and
                            // "3;5;", prefixing ";" gives ";3;5;". Replacing ";3;" gives ";5;",
                            // the substring from position 2 gives "5;", and appending gives
                            // "5;3;". An empty list ends up as "3;".
                            if (data.connection == "1")
                            {
                                sql = "update ZPResumeInfo set AttentionedList=substring(replace(';'+isnull(AttentionedList,''),';" + user.UserID.ToString() + ";',';'),2,len(isnull(AttentionedList,'')))+'" + user.UserID.ToString() + ";' where ID=" + resumeid;
                                ta.ExecuteNonQuery(sql);
                            }
                        }
                        // When the lock parameter is "1", the candidate's block on this project is
                        // removed.
                        if (GlobalView.GetLockAddtoProjectFlagParam() == "1")
                        {
                            sql = "delete from ZPResumeInfo_Block where ResumeID=" + resumeid + " and BlockProject=" + pid;
                            ta.ExecuteNonQuery(sql);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in this entry returns failure carrying the exception message,
                    // and the remaining ids are not processed.
                    return new BaseEntity<string, string>() { status = false, data = "", message = "操作失败:" + ex.Message };
                }
            }
            // Success is returned only after every id is processed. An empty data.ids returns
            // success without any change.
            BaseEntity<string, string> result_f = new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
            return result_f;
        }






    }
}
