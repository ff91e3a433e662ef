/*
 * Records recommendation feedback for each link ID in data.ids. For each ID it reads the link's
 * PID and RID, then writes data.reason and data.note into the note, recommendation and
 * KeyProjectResume tables. The reason decides the status: elimination reasons also set the
 * resume's CVStatus and store the reason as RejectStatus, and any other reason clears
 * RejectStatus. When data.users yields valid integer IDs, each user gets a calendar task and a
 * matching reminder. One TDataAccess instance runs every statement in sequence.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Xml.Serialization;
using LsDataAccess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelsaRio.UI.Model;
using System.Net.NetworkInformation;
using BelteRix;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 推荐人反馈
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> Recommendfeedback(dynamic data)
        {
            LsDataAccess.TDataAccess da = new LsDataAccess.TDataAccess();
            string s = "";
            string s1 = "";
            // data.users is optional. Only entries that parse as integers are kept, so ["12"," 7
            // ","x"] becomes s1 = "12,7,".
            if (data.users != null)
            {
                foreach (var item in data.users)
                {
                    string d = (string)item;
                    int uid;
                    if (d.Trim() != "" && int.TryParse(d.Trim(), out uid))
                    {
                        s1 = s1 + uid.ToString() + ",";
                    }
                }
                if (s1.Trim() != "")
                {
                    // Removes the trailing comma, so "12,7," becomes "12,7". If no entry was
                    // valid, s1 stays empty and no tasks are created.
                    s1 = s1.Substring(0, s1.Length - 1);
                }
            }
            // Each item in data.ids must cast to int. The feedback is applied to every listed
            // KeyProjectResume row.
            foreach (var item in data.ids)
            {
                int i = (int)item;

                // If no row has this ID, the statements below run with PID=0 and RID=0.
                string pid = "0";
                string rid = "0";
                s = "select PID,RID,Status from KeyProjectResume where ID=" + i;
                SqlDataReader sqlDataReader = da.ExecuteReader(s);
                // If several rows match, the values from the last row read are kept.
                while (sqlDataReader.Read())
                {
                    pid = sqlDataReader["PID"].ToString();
                    rid = sqlDataReader["RID"].ToString();
                    sqlDataReader["Status"].ToString();
                }
                // The reader and connection are closed here because da is reused for the
                // statements that follow.
                sqlDataReader.Close();
                da.Close();
                string status = "";


                // Reasons outside these three groups leave status empty. Only "项目淘汰" is tested
                // later.
                if (data.reason == "简历通过等待面试" || data.reason == "通过等待面试")
                {
                    status = "等待面试";
                }
                else if (data.reason == "客户淘汰" || data.reason == "候选人拒绝" || data.reason == "候选人放弃" || data.reason == "对接人淘汰")
                {
                    //反馈项目淘汰
                    status = "项目淘汰";
                }
                else if (data.reason == "邀请面试")
                {
                    status = "邀请面试";
                }

                string c = "";
                if (data.note != null)
                {
                    c = data.note.ToString();
                }
                // Single quotes are doubled so the reason can sit inside SQL string literals. The
                // note gets the same treatment where it is used.
                string reason = Convert.ToString(data.reason).Replace("'", "''");

                s = "update KeyProjectPRNote set NoteStatus='" + reason + "',NoteContent='" + c.Replace("'", "''") + "' where PID=" + pid + " and RID=" + rid + " and Type='CVSent'";
                da.ExecuteNonQuery(s);

                s = "update keypr_recommend set FeedBackDate=getdate(),FeedBackStatus='" + reason + "',FeedBackContent='" + c.Replace("'", "''") + "' where PID=" + pid + " and RID=" + rid;
                da.ExecuteNonQuery(s);

                // Existing follow-up rows (StepFlag 5, TSFlag null or 0) are deleted only when the
                // project setting returns "1".
                if (GlobalView.GetProjectTSFlagParam() == "1") //项目关注点打开
                {
                    //清除已有的跟进提醒
                    s = "delete from ProjectTS where PID=" + pid + " and RID=" + rid + " and StepFlag=5 and isnull(TSFlag,0)=0";
                    da.ExecuteNonQuery(s);
                }

                if (status == "项目淘汰")
                {
                    s = "update zpresumeinfo set CVStatus='项目淘汰' where id=" + rid;
                    da.ExecuteNonQuery(s);
                }

                // These are the same four reasons that produce "项目淘汰" above. All other reasons
                // reset RejectStatus to null.
                if (data.reason == "候选人放弃" || data.reason == "客户淘汰" || data.reason == "对接人淘汰" || data.reason == "候选人拒绝")
                {
                    s = "update keyprojectresume set RejectStatus='" + reason + "' where PID=" + pid + " and RID=" + rid;
                    da.ExecuteNonQuery(s);
                }
                else
                {
                    s = "update keyprojectresume set RejectStatus=null where PID=" + pid + " and RID=" + rid;
                    da.ExecuteNonQuery(s);
                }

                //保存信息反馈
                if (s1.Trim() != "")
                {
                    // The customer name, project name and candidate name are looked up once per
                    // link and reused for every user's task.
                    string pname = "";
                    s = "select isnull(PCustomerName,'') from KeyProject where ID=" + pid;
                    pname = da.ExecuteScalar(s).ToString();

                    string ppname = GlobalProject.GetPNameByID(pid);
                    string hs = GlobalCandidate.GetResumeA0101ByID(rid);

                    foreach (string uid in s1.Split(','))
                    {
                        // Inserts one task per matching A01 row, with ToUsers taken from A0188.
                        // The trailing SELECT @@IDENTITY returns the new task ID.
                        s = " insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,remark,delta,ToUsers,CreUser,CreTime)  select " + rid.ToString() + ",86,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0,'推荐反馈(" + reason + ")','" + pname.Replace("'", "''") + "-" + ppname.Replace("'", "''") + "“" + hs.Replace("'", "''") + "”  原因：" + reason + "',0," + user.UserID.ToString() + ",A0188,getdate() from A01 where A0188 in (" + uid + ") ; SELECT   @@IDENTITY";
                        object taskid = da.ExecuteScalar(s);

                        // Adds the reminder tied to that task ID. Its title uses the same text as
                        // the task remark.
                        s = "insert into OACalendar_TS (TaskID,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + taskid.ToString() + "," + rid.ToString() + ",A0188,'" + pname.Replace("'", "''") + "-" + ppname.Replace("'", "''") + "“" + hs.Replace("'", "''") + "” 原因：" + reason + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',85,0," + user.UserID.ToString() + ",0 from A01 where A0188 in (" + uid + ")";
                        da.ExecuteNonQuery(s);
                    }
                }
            }
            // This result is returned once every ID has been processed. Failed statements throw
            // rather than produce a false status.
            return new BaseEntity<string, string>()
            {
                status = true,
                data = "",
                message = "操作成功"
            };
        }

    }
}
