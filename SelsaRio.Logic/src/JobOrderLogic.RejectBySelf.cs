/*
 * Rejects a batch of shortlist entries named by data.ids, each an ID in KeyProjectResume, for the
 * reason in data.longlist_reject. All SQL statements run through one shared TDataAccess instance.
 * For each ID it reads the row's project (PID), resume (RID) and current Status and, if a system
 * flag asks for it, checks that the user is a main consultant on that project. Rows that resolve
 * to PID and RID "0" only get IsIn set on KeyMatching. Other rows get a rejection note, a new
 * status, resume history and remark updates, and optional cleanup of interview notes and revenue
 * allocation.
 */
using System;
using System.Web;
using BelteRix;
using SelsaRio.Core;
using LsDataAccess;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Newtonsoft.Json;
using SelsaRio.Entity;
using log4net;
using log4net.Config;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using System.Web.UI;
using System.Data.Sql;
using System.Web.UI.WebControls;
using System.Net.NetworkInformation;



namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 职位淘汰
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public BaseEntity<string, string> RejectShortlistBySelf(dynamic data)
        {
            // One data-access object is reused for every ID and every statement below.
            TDataAccess s = new TDataAccess();

            string sql = "";
            // Each element of the dynamic ids collection must convert to int. An empty collection
            // skips the loop and still returns success.
            foreach (int  i  in  data.ids)
            {
                int ID = i;
                string PID = "0";
                string RID = "0";
                string Status = "";

                // If no row matches, PID and RID stay "0" and Status stays empty. If several
                // match, the last row read wins.
                sql = "select PID,RID,Status from KeyProjectResume where ID=" + ID.ToString();
                System.Data.SqlClient.SqlDataReader reader = s.ExecuteReader(sql);

                while (reader.Read())
                {
                    PID = reader["PID"].ToString();
                    RID = reader["RID"].ToString();
                    Status = reader["Status"].ToString();
                }
                reader.Close();
                s.Close();

                // The check runs per ID and returns on the first failure, so changes already made
                // for earlier IDs in the batch stay in place.
                if (GlobalView.GetProjectRejectedRightFlagParam() == "1")
                {
                    sql = "select count(1) from KeyProjectGroup where pid=" + PID.ToString() + " and isnull(Type,'') in ('Main Consultant','主要顾问') and A0188=" + user.UserID.ToString();
                    if (s.ExecuteScalar(sql).ToString() == "0")
                    {
                        return new BaseEntity<string, string>() { status = false, data = "", message = "只有项目主要顾问能操作项目的淘汰。" };
                    }

                 }

                // Both values being "0" also covers an ID with no KeyProjectResume row. That ID is
                // then used as a KeyMatching ID instead.
                if (PID == "0" && RID == "0")
                {
                    sql = "update KeyMatching set IsIn=1 where ID=" + ID.ToString();
                    s.ExecuteNonQuery(sql);
                }
                else
                {
                    string status = "";
                    string note = "";
                    // Maps the reason text to a note and a status code. For example, "Rejected by
                    // Client" gives status "88". "Rejected under requirements" and "Rejected no
                    // fit" share "91". Any other text leaves both status and note empty, so Status
                    // is written as an empty string.
                    if (data.longlist_reject == "Rejected by Candidate")
                    {
                        note = "候选人拒绝";
                        status = "90";
                    }
                    else if (data.longlist_reject == "Rejected by Consultant")
                    {
                        note = "顾问淘汰";
                        status = "92";
                    }
                    else if (data.longlist_reject == "Rejected by Client")
                    {
                        note = "客户淘汰";
                        status = "88";
                    }
                    else if (data.longlist_reject == "Rejected Not contact")
                    {
                        note = "联系不上";
                        status = "8";
                    }
                    else if (data.longlist_reject == "Rejected contacted")
                    {
                        note = "客户已经联系";
                        status = "84";
                    }
                    else if (data.longlist_reject == "Rejected above requirements")
                    {
                        note = "高于要求";
                        status = "89";
                    }
                    else if (data.longlist_reject == "Rejected under requirements")
                    {
                        note = "低于要求";
                        status = "91";
                    }
                    else if (data.longlist_reject == "Rejected no fit")
                    {
                        note = "不合适";
                        status = "91";
                    }
                    // Single quotes are doubled because these values are spliced into SQL string
                    // literals. note and status come only from the fixed values above and are not
                    // escaped.
                    string remark = Convert.ToString((object)data.note).Replace("'", "''");
                    string reject = Convert.ToString((object)data.longlist_reject).Replace("'", "''");
                    string oldStatus = Status.Replace("'", "''");
                    sql = " insert into KeyProjectPRNote (FID,PID,RID,Type,ModifyUser,ModifyDate,Remark,NoteType,NoteContent,OldPRStatus) values  (" + ID.ToString() + "," + PID + "," + RID + ",'Reject'," + user.UserID.ToString() + ",getdate(),'" + remark + "','" + reject + "','" + note + "','" + oldStatus + "')";
                    // Appended to the insert so both statements run as one batch in a single
                    // ExecuteNonQuery call. The note records the old Status before it is
                    // overwritten.
                    sql += " update KeyProjectResume set Status='" + status + "',lastUpdateDate=getdate() where ID=" + ID.ToString();
                    s.ExecuteNonQuery(sql);

                    // Writes a history row of Type 98 for the resume, with the remark in both
                    // NewContent and F1 and the reason note as CVStatus.
                    sql = "insert into zpresumeinfo_r_n (ResumeID,NewContent,LastUser,LastDate,PID,Type,F1,CVStatus) values (" + RID +",'" + remark+"'," + user.UserID.ToString() + ",getdate()," + PID + ",98,'" + remark + "','" + note + "')";
                    s.ExecuteNonQuery(sql);

                    string userName = Convert.ToString((object)user.UserName).Replace("'", "''");
                    // The remark, two dashes, the user name and the local time as yyyy-MM-dd HH:mm
                    // are joined with no separator between the name and the time.
                    sql = "update zpresumeinfo set cvstatus='项目淘汰',LastRemark='" + remark + "--" + userName + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where id=" + RID;
                    s.ExecuteNonQuery(sql);

                    sql = "select paramvalue from ysysparams where paramname='PREliminateCancelTJ'";
                    Object ss = s.ExecuteScalar(sql);

                    // A missing parameter row yields null and a NULL value yields DBNull. Only the
                    // exact value "1" deactivates the pair's ClientInterview notes.
                    if (!Convert.IsDBNull(ss) && ss != null && ss.ToString() == "1")
                    {
                        sql = "update KeyProjectPRNote set active=0 where type='ClientInterview' and pid=" + PID + " and rid=" + RID;
                        s.ExecuteNonQuery(sql);

                    }
                    // Revenue allocation is cancelled only when at least one KeyLYMoneyCash1 row
                    // exists for this project and resume.
                    sql = "select count(1) from KeyLYMoneyCash1 where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                    if (s.ExecuteScalar(sql).ToString() != "0")
                    {
                        GlobalProject.CancelLYRevenueAllocation(PID, RID);

                    }


                }
            }

            // Success is reported only after every ID has been processed without hitting the
            // permission check.
            return new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
        }
    }
}
