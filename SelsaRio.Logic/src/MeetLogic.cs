/*
 * When a parameter switch is "1", finds other users who updated this candidate's project rows in
 * the last 14 days and notifies them. It builds a comma list of those users, inserts one calendar
 * task addressed to the whole list, then inserts one notification row per matching user, linked to
 * that task's new ID.
 */
using System;
using System.Linq;
using SelsaRio.Entity;
using LsDataAccess;

namespace SelsaRio.Logic
{
    public partial class MeetLogic : BaseLogic
    {
        private void OtherPeopleRemarkProjectCandidateTS(string strFID)
        {
            long fid;
            // A non-numeric ID returns silently before any query runs.
            if (!long.TryParse(strFID, out fid))
                return;

            LsDataAccess.TDataAccess oda = new LsDataAccess.TDataAccess();
            string strSql = "";

            //根据Key分支项目参数配置，看一下备注候选人，是否提交考勤给别人
            if (GlobalView.GetCandidateChangeTSParam() == "1")//是否开启，根据自己参数看一下顾问变更时，是否需要提交考勤
            {
                // The current user is excluded.
                strSql = "select distinct LastA0188 from KeyProjectResume where RID=" + strFID.ToString() + " and LastA0188<>" + user.UserID + " and LastUpdateDate>dateadd(day,-14,getdate())";
                string a0188s = "";
                System.Data.SqlClient.SqlDataReader sdr = oda.ExecuteReader(strSql);
                while (sdr.Read())
                {
                    // For example, users 7 and 9 give "7,9,".
                    a0188s = a0188s + sdr["LastA0188"].ToString() + ",";
                }
                sdr.Close();
                oda.Close();

                // An empty list means no other recent updater, so nothing is inserted.
                if (a0188s != "")
                {
                    string strTitle = "候选人：" + GlobalCandidate.GetResumeA0101ByID(strFID.ToString()) + "，别的顾问在项目流程外对这人写了备注。";
                    // "7,9," becomes "7,9", which fills both ToUsers and the IN list.
                    a0188s = a0188s.Substring(0, a0188s.Length - 1);
                    strSql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + strFID.ToString() + ",5,getdate(),0,'项目流程外对候选人写了备注','',0,'" + a0188s + "'," + user.UserID + ",getdate()); SELECT @@IDENTITY ";
                    // SELECT @@IDENTITY returns the new task ID, which the next insert stores as
                    // TaskID.
                    object objTaskID = oda.ExecuteScalar(strSql);
                    // Single quotes in the title are doubled for the SQL literal.
                    strSql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + objTaskID.ToString() + ",'项目流程外对候选人写了备注'," + strFID.ToString() + ",A0188,'" + strTitle.Replace("'", "''") + "',getdate(),5,0," + user.UserID + ",0 from a01 where A0188 in (" + a0188s + ") ";
                    oda.ExecuteNonQuery(strSql);
                }
            }

        }
    }
}
