/*
 * Adds one or more candidate resumes to a project's shortlist and returns an anonymous object that
 * reports success or a rejection message. The candidate ids from the dynamic payload are joined
 * into one comma-separated list, and that list is spliced into the SQL statements that follow. For
 * requests that come from a match result, the incoming PID is first resolved to the real project
 * id, and the match record is either reverted or consumed. A series of switch-controlled checks
 * can then reject the request before any shortlist row is inserted. After the inserts, resume
 * fields and counters are refreshed and optional reminders are written, all through one
 * TDataAccess instance that is closed after each reader and then used again.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using LsDataAccess;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {

        #region 加入推荐清单
        /// <summary>
        /// 加入推荐清单
        /// </summary>
        /// <param name="data"></param>
        /// <param name="PID"></param>
        /// <returns></returns>
        public object AddShortList(dynamic data, int PID)
        {
            // One data-access object serves every statement below, including the reader loops that
            // call Close before later statements run.
            TDataAccess tda = new TDataAccess();
            string strSql = "";
            string RID = "";
            // The ids are first read as integers; if enumerating them as int throws, the catch
            // rebuilds the list from strings.
            try
            {
                foreach (int item in data.candidate_ids)
                {
                    RID += item + ",";
                }
                // Drops the trailing comma, so ids 12 and 34 give "12,34," and then "12,34". With
                // an empty list, Substring gets a length of -1 and throws here and again in the
                // catch, so the exception leaves the method.
                RID = RID.Substring(0, RID.Length - 1);
            }
            catch (Exception)
            {
                foreach (string item in data.candidate_ids)
                {
                    // "RC" is removed first and then every non-digit, so "RC00123" becomes "00123"
                    // and "RC-45" becomes "45".
                    RID += Regex.Replace(item.ToString().Replace("RC", ""), "[^0-9]", "") + ",";
                }
                RID = RID.Substring(0, RID.Length - 1);
            }
            // Set to 1 for requests from a match result and stored on the new KeyProjectResume
            // row.
            int MatchFlag = 0;
            // is_matchapp is tested for DBNull and null before it is compared with the string
            // "true".
            if ((data.is_match != null && data.is_match) || (Convert.IsDBNull(data.is_matchapp) == false && data.is_matchapp != null && data.is_matchapp == "true"))
            {
                MatchFlag = 1;

                // In match mode, PID is first tried as the id of a KeyProjectResume row that was
                // already added through matching for this resume. A hit means the candidate is
                // being re-added; otherwise PID is treated as a KeyMatching id.
                strSql = "select PID from KeyProjectResume where ID=" + PID + " and isnull(MatchFlag,0)=1 and RID=" + RID;
                object O_Pid = tda.ExecuteScalar(strSql);
                if (!Convert.IsDBNull(O_Pid) && O_Pid != null)
                {
                    // Defaults used when the project has no note for this resume: note id "0" and
                    // status "1".
                    string ppnID = "0";
                    string OldStatus = "1";
                    // Only the newest note is read (top 1, newest id first), so the loop below
                    // runs at most once.
                    DataView EV = tda.ExecuteWithQuery("select top 1 ID,isnull(OldPRStatus,1) OldPRStatus from KeyProjectPRNote where PID=" + O_Pid.ToString() + " and RID=" + RID + " order by id desc").Tables[0].DefaultView;
                    foreach (DataRowView EVR in EV)
                    {
                        ppnID = EVR["ID"].ToString();
                        OldStatus = EVR["OldPRStatus"].ToString();
                    }
                    // Restores the row's previous status and deletes the newest note, both in one
                    // batch. PID is then switched to that row's project id, so every later
                    // statement targets the project.
                    strSql = "update keyprojectresume set Status=" + OldStatus + ",LastA0188=" + user.UserID + ",lastdate=getdate() where id=" + PID;
                    strSql += " delete from KeyProjectPRNote where ID=" + ppnID;
                    tda.ExecuteNonQuery(strSql);
                    PID = int.Parse(O_Pid.ToString());
                }
                else
                {
                    // The KeyMatching row supplies the project id, and its scalar result is parsed
                    // directly into PID.
                    strSql = "select PID from KeyMatching where ID=" + PID;
                    PID = int.Parse(tda.ExecuteScalar(strSql).ToString());

                    strSql = "select creuser from zpresumeinfo where id=" + RID;
                    object oCreUser = tda.ExecuteScalar(strSql);

                    // When the resume was created by someone other than the current user, that
                    // user's MoneyVal is reduced by 20.
                    if (oCreUser.ToString() != user.UserID.ToString())
                    {
                        strSql = "select isnull(MoneyVal,0) from A01 where A0188=" + user.UserID;
                        int my = int.Parse(tda.ExecuteScalar(strSql).ToString());

                        strSql = "update a01 set MoneyVal=MoneyVal-20 where A0188=" + user.UserID;
                        tda.ExecuteNonQuery(strSql);
                    }

                    // Marks the match as taken in and lowers the resume's match_count, treating
                    // null as 0, so a null count becomes -1.
                    strSql = "update KeyMatching set IsIn=1 where PID=" + PID + " and RID=" + RID;
                    strSql += " update zpresumeinfo set match_count=isnull(match_count,0)-1 where id=" + RID;
                    tda.ExecuteNonQuery(strSql);
                }
            }

            // With this switch on, a comma in the list means more than one candidate and the
            // request is rejected. This check runs after the match-mode updates above, so those
            // updates are already written when it returns.
            if (GlobalView.GetOneCVAddToProFlagParam() == "1" && RID.IndexOf(",") > 0)
            {
                return new { success = false, msg = "一次只能选择一个人才加入项目" };
            }
            else
            {
                // An active block held by another user (BlockDate still in the future) on any
                // listed resume rejects the whole request. Blocks held by the current user are
                // ignored.
                if (GlobalView.GetLockAddtoProjectFlagParam() == "1")
                {
                    strSql = "select count(ID) from ZPResumeInfo_Block where ResumeID in (" + RID + ") and BlockDate>getdate() and BlockUser<>" + user.UserID;
                    if (int.Parse(tda.ExecuteScalar(strSql).ToString()) > 0)
                    {
                        return new { success = false, msg = "简历被锁定，不能再加入项目候选人中，请联系锁定人。" };
                    }
                }

                #region 加入简历时要参数的点

                //审核中和审核拒绝的简历不能加入项目
                if (GlobalView.GetCVSPFlagParam() == "1")
                {
                    strSql = "select count(ID) from ZPResumeInfo where ID in (" + RID + ") and isnull(SPFlag,1) in (2,3)";
                    if (int.Parse(tda.ExecuteScalar(strSql).ToString()) > 0)
                    {
                        return new { success = false, msg = "审核中或驳回的简历不能再加入项目候选人中，请审核人。" };
                    }
                }

                //offer中的人不能加入新项目，需先在原来项目中修改流程
                if (GlobalView.GetOfferCVLockFlagParam() == "1")
                {
                    // A process record for any listed resume whose lystatus is in this set rejects
                    // the request.
                    strSql = "select count(*) from keyproject_ly where resumeid IN (" + RID + ") and isnull(lystatus,'') in ('68','7','74','77','79')";
                    if (int.Parse(tda.ExecuteScalar(strSql).ToString()) > 0)
                    {
                        return new { success = false, msg = "目前人选处于Offer中，如果要加入新项目，请到这人选加入过的项目，作相应流程操作，改成不处于Offer状态。" };
                    }
                }

                //不让电话位数不对的或没有的人加入项目
                if (GlobalView.GetInProjectPhoneFlagParam() == "1")
                {
                    // A0118 must be present and at least 11 characters long, so a 10-character
                    // value fails the check.
                    strSql = "select count(*) from zpresumeinfo where id IN (" + RID + ") and (A0118 is null or A0118='' or len(A0118)<11)";
                    if (int.Parse(tda.ExecuteScalar(strSql).ToString()) > 0)
                    {
                        return new { success = false, msg = "简历无手机或手机位数不对，不能加入项目，需要把手机补充完整才能加入项目" };
                    }
                }

                //不让黑名单的人才加入项目
                if (GlobalView.GetBlackCVInProFlagParam() == "1")
                {
                    strSql = "select count(*) from zpresumeinfo where id IN (" + RID + ") and isnull(CVStatus,'')='黑名单'";
                    if (int.Parse(tda.ExecuteScalar(strSql).ToString()) > 0)
                    {
                        return new { success = false, msg = "状态是“黑名单”的人才不能加入项目，可以修改人才状态后再加入。" };
                    }

                }

                //只让项目组成员加入人才
                if (GlobalView.GetAllowRCAddToProRightFlagParam() == "1")
                {
                    // Group membership is checked against the resolved project id, which in match
                    // mode is the id looked up above.
                    strSql = "select count(1) from keyprojectgroup where pid=" + PID + " and A0188=" + user.UserID;
                    if (tda.ExecuteScalar(strSql).ToString() == "0")
                    {
                        return new { success = false, msg = "只有项目组成员才能把人加入项目" };
                    }
                }

                //加入项目时简历的职能、行业，手机，职位、公司、备注必须有内容
                if (GlobalView.GetAddProjectFieldFlagParam() == "1")
                {
                    // Every listed column must be non-empty after isnull; one resume that fails
                    // rejects all of them.
                    strSql = "select count(1) from zpresumeinfo where (isnull(A0203,'')='' or isnull(A0204,'')='' or isnull(A0118,'')='' or isnull(F4,'')='' or isnull(A0206,'')='' or isnull(LastRemark,'')='') and ID in (" + RID + ")";
                    if (tda.ExecuteScalar(strSql).ToString() != "0")
                    {
                        return new { success = false, msg = "加入项目时简历的职能、行业、手机、职位、公司、备注必须有内容" };
                    }
                }

                #endregion
                // Once the checks pass, the old blocks on these resumes are deleted and replaced
                // by one block each, owned by the current user for this project. The block lasts
                // LockFlag1() hours, so a value of 48 sets BlockDate two days ahead.
                if (GlobalView.GetLockAddtoProjectFlagParam() == "1" && GlobalView.LockFlag1() > 0)
                {
                    strSql = " delete from ZPResumeInfo_Block where ResumeID in (" + RID + ")";
                    strSql += " insert into ZPResumeInfo_Block (BlockProject,ResumeID,BlockUser,BlockDate) select " + PID.ToString() + ",ID," + user.UserID + ",dateadd(hour," + GlobalView.LockFlag1().ToString() + ",getdate()) from ZPResumeInfo where ID in ( " + RID + ")";
                    tda.ExecuteNonQuery(strSql);
                }
                // The highest existing row id for the project is captured before inserting, so ids
                // above it later identify the rows this call added.
                strSql = "select max(id) from KeyProjectResume where PID=" + PID;
                object oID = tda.ExecuteScalar(strSql);

                // Both inserts skip resumes that are already linked to the project, so adding a
                // duplicate creates no second row and no second note. The batch is only built
                // here; it runs at the ExecuteNonQuery call below.
                strSql = " insert into KeyProjectResume (MatchFlag,PID,RID,Status,LastDate,LastA0188,HighLightString,lastUpdateDate) select " + MatchFlag + "," + PID + ",ID,1,getdate()," + user.UserID + ",'',getdate() from ZPResumeInfo where id IN (" + RID + ") and not exists(select * from KeyProjectResume where PID=" + PID + " and RID=ZPResumeInfo.ID)";
                strSql += " insert into KeyProjectPRNote (Flag,PID,RID,Type,ModifyUser,ModifyDate) select 1," + PID + ",ID,'Shortlist'," + user.UserID + ",getdate() from zpresumeinfo where ID in (" + RID + ") and not exists(select * from KeyProjectPRNote where PID=" + PID + " and RID=ZPResumeInfo.ID)";
                // These reminders run before the batched insert, so lasta0188 still comes from the
                // resume's newest existing project entry (newest id first) and not from the entry
                // being added.
                if (GlobalView.GetCVAddProjectSendTSFlagParam() == "1")
                {
                    string A0188 = "";
                    foreach (string p1 in RID.Split(','))
                    {
                        if (p1.Trim() != "")
                        {
                            A0188 = "select lasta0188 from keyprojectresume where rid=" + p1 + " order by id desc";
                            object O_A0188 = tda.ExecuteScalar(A0188);

                            if (!Convert.IsDBNull(O_A0188) && O_A0188 != null)
                            {
                                // Only a different user gets the reminder; adding a resume you
                                // added last time raises nothing.
                                if (O_A0188.ToString() != user.UserID.ToString())
                                {
                                    A0188 = "insert into OACalendar_TS (FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag) " +
                                        " select " + p1 + "," + O_A0188.ToString() + ",'简历被加入新项目，因为这个人最近您加入过项目,给您一个提醒',getdate(),5,0," + user.UserID + ",0 ";
                                    tda.ExecuteNonQuery(A0188);
                                }
                            }
                        }
                    }
                }

                // The follow-up updates run only when the insert batch reports success.
                if (tda.ExecuteNonQuery(strSql))
                {
                    // Each listed resume is marked as added to a project, and the project's
                    // LastUpdateDate is touched.
                    strSql = "update zpresumeinfo set ResumeFlag='A',cvstatus='加入项目' where ID in (" + RID + ")";
                    strSql += " update KeyProject set LastUpdateDate=getdate() where ID=" + PID;
                    tda.ExecuteNonQuery(strSql);

                    // The project's candidate count is recalculated once the new rows exist.
                    CandidateLogic.RefreshProjectCVCnt(PID.ToString());

                    foreach (string p1 in RID.Split(','))
                    {
                        if (p1.Trim() != "")
                        {
                            // ProCnt is recomputed for each resume as the number of project rows
                            // it has, and that scalar is concatenated into the update.
                            strSql = "update zpresumeinfo set ProCnt=" + tda.ExecuteScalar("select count(ID) from KeyProjectResume where RID=" + p1.ToString()) + " where ID=" + p1.ToString();
                            tda.ExecuteNonQuery(strSql);
                        }
                    }
                }

                // RIDs collects the ids of the KeyProjectResume rows this call inserted and is
                // returned as data.
                string RIDs = "";
                // Any exception in the steps below is caught and ignored, so the method still
                // reaches the success return.
                try
                {
                    // When the project had no rows, max(id) is DBNull, so "0" makes every matching
                    // row count as new.
                    if (Convert.IsDBNull(oID) || oID == null)
                    {
                        oID = "0";
                    }
                    // Example: if the old maximum was 500 and two rows were inserted as 501 and
                    // 502, RIDs becomes "501,502," and keeps its trailing comma.
                    strSql = "select id from keyprojectresume where rid in (" + RID + ") and PID=" + PID + " and ID>" + oID.ToString() + "";
                    SqlDataReader SqlDr = tda.ExecuteReader(strSql);
                    while (SqlDr.Read())
                    {
                        RIDs += SqlDr["ID"].ToString() + ",";

                    }
                    SqlDr.Close();
                    tda.Close();

                    #region 通知项目的主要顾问，有新人选加入
                    // One task row is created and its identity is read back through SELECT
                    // @@IDENTITY. One reminder row per main consultant is then linked to that
                    // task.
                    if (GlobalView.GetCVInProjectTSMCFlagParam() == "1")
                    {
                        string MC = "";

                        // Main consultants are group members whose Type holds either the English
                        // or the Chinese label.
                        strSql = "select distinct A0188 from KeyProjectGroup where pid=" + PID + " and isnull(Type,'') in ('Main Consultant','主要顾问')";

                        SqlDr = tda.ExecuteReader(strSql);
                        while (SqlDr.Read())
                        {
                            MC += SqlDr["A0188"].ToString() + ",";

                        }
                        SqlDr.Close();
                        tda.Close();

                        if (MC != "")
                        {
                            // After the trailing comma is trimmed, MC is stored as the task's
                            // ToUsers text and also serves as the IN list for the reminder rows.
                            MC = MC.Substring(0, MC.Length - 1);

                            strSql = "select PName from KeyProject where ID=" + PID;
                            object oPName = tda.ExecuteScalar(strSql);
                            if (Convert.IsDBNull(oPName) || oPName == null)
                            {
                                oPName = "";
                            }

                            strSql = "select CName from KeyCustomer where ID in (select PCustomer from KeyProject where ID=" + PID + ")";
                            object oCName = tda.ExecuteScalar(strSql);
                            if (Convert.IsDBNull(oCName) || oCName == null)
                            {
                                oCName = "";
                            }

                            // The title puts the customer name and the project name in brackets; a
                            // missing name leaves an empty pair. Single quotes are doubled so the
                            // text stays a valid SQL literal.
                            string TSTitle = "[" + oCName.ToString() + "][" + oPName.ToString() + "]加入了新的候选人";
                            strSql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + PID.ToString() + ",25,getdate(),0,'项目加入新候选人提醒','" + TSTitle.Replace("'", "''") + "',0,'" + MC + "'," + user.UserID + ",getdate()); SELECT @@IDENTITY ";
                            object oTaskID = tda.ExecuteScalar(strSql);

                            strSql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + oTaskID.ToString() + ",'项目加入新候选人提醒'," + PID.ToString() + ",A0188,'" + TSTitle.Replace("'", "''") + "',getdate(),25,0," + user.UserID + ",0 from a01 where A0188 in (" + MC + ")";
                            tda.ExecuteNonQuery(strSql);
                        }
                    }
                    #endregion

                    #region 两周内别的顾问加过这个人才时，提醒他们
                    if (GlobalView.GetCandidateChangeTSParam() == "1")
                    {
                        // For each resume, other users who updated one of its project rows in the
                        // last 14 days each get a reminder. The rows just inserted carry the
                        // current user, so they are excluded.
                        foreach (string p1 in RID.Split(','))
                        {
                            // The 14-day window means an update made 10 days ago counts and one
                            // made 15 days ago does not.
                            strSql = "select distinct LastA0188 from KeyProjectResume where RID in (" + p1 + ") and LastA0188<>" + user.UserID + " and LastUpdateDate>dateadd(day,-14,getdate())";

                            string LastA0188 = "";

                            SqlDr = tda.ExecuteReader(strSql);
                            while (SqlDr.Read())
                            {
                                LastA0188 += SqlDr["LastA0188"].ToString() + ",";

                            }
                            SqlDr.Close();
                            tda.Close();

                            if (LastA0188 != "")
                            {
                                // The candidate's name comes from GlobalCandidate and goes into
                                // the reminder title.
                                string TSTitle = "候选人：" + GlobalCandidate.GetResumeA0101ByID(p1.ToString()) + "，别的顾问在项目流程外把这人加入别的项目。";

                                LastA0188 = LastA0188.Substring(0, LastA0188.Length - 1);

                                // Unlike the consultant task, this task's FID is the resume id,
                                // and its Remark is left empty.
                                strSql = "insert into OACalendar_Task (FID,TSType,TaskDate,IsAllDay,category,Remark,delta,ToUsers,CreUser,CreTime)  values (" + p1.ToString() + ",5,getdate(),0,'项目流程外把候选人加入别的项目','',0,'" + LastA0188 + "'," + user.UserID + ",getdate()); SELECT @@IDENTITY ";
                                object oTaskID = tda.ExecuteScalar(strSql);

                                strSql = "insert into OACalendar_TS (TaskID,category,FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " + oTaskID.ToString() + ",'项目流程外把候选人加入别的项目'," + p1.ToString() + ",A0188,'" + TSTitle.Replace("'", "''") + "',getdate(),5,0," + user.UserID + ",0 from a01 where A0188 in (" + LastA0188 + ") ";
                                tda.ExecuteNonQuery(strSql);

                            }
                        }
                    }

                    #endregion

                    // Removes this project's ProjectTS rows with StepFlag 1 whose TSFlag is 0 or
                    // null.
                    if (GlobalView.GetProjectTSFlagParam() == "1")
                    {
                        strSql = "delete from ProjectTS where PID=" + PID.ToString() + " and StepFlag=1 and isnull(TSFlag,0)=0";
                        tda.ExecuteNonQuery(strSql);
                    }
                    // Delete then insert keeps a single ZPSS1_Pro row per project and user,
                    // stamped with the current time.
                    strSql = "delete from ZPSS1_Pro where ProjectID=" + PID.ToString() + " and A0188=" + user.UserID;
                    strSql += " insert into ZPSS1_Pro (ProjectID,A0188,ClickTime) values (" + PID.ToString() + "," + user.UserID + ",getdate())";
                    tda.ExecuteNonQuery(strSql);
                }
                catch (Exception)
                {
                }


                // Returned once every check has passed; data holds the comma-terminated list of
                // new row ids, and extra asks the client to refresh.
                return new { success = true, msg = "加入项目成功", data = RIDs, extra = new { url = "", refresh = true } };
            }
        }

        #endregion

    }
}
