/*
 * Undoes the most recent recorded step for one resume in one project. It reads the two newest
 * KeyProjectPRNote rows for the project/resume pair and branches on the newest row's Type. Each
 * branch deletes that note, usually also the row its FID points to, and sets keyprojectresume and
 * related tables back. For Reject and the two revenue-allocation types, the second-newest note
 * chooses the status to restore. When no branch returns early, it recounts the ReCnt, IV3Cnt and
 * LYCnt counters on keyproject and then calls RefreshRejectStatus. All commands go through one
 * TDataAccess instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;
namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        #region Deletelast
        /// <summary>
        /// PID is the project ID and post.candidate_ids supplies the resume ID. The result has
        /// status true on success, and also when the pair has no notes. It has status false with a
        /// message when a permission rule, ownership rule or step rule refuses the undo.
        /// </summary>
        public SelsaRio.Entity.BaseEntity<string, string> Deletelast(dynamic post, int PID)
        {
            // When the delete-last control parameter is "2" or "3", the user must hold right
            // "2401021506" or the method returns before touching the database. Under "1" this
            // right is not checked; the note-ownership check further down applies instead. Other
            // values apply neither check.
            if (GlobalView.GetDelProLastCtroleFlagParam() == "2" || GlobalView.GetDelProLastCtroleFlagParam() == "3")
            {
                if (!TWebUser.HaveRight("2401021506",this.user.UserID))
                {
                    return new SelsaRio.Entity.BaseEntity<string, string>() {status = false,data ="" , message = "没有权限操作，请联系系统管理员授权。" };
                }
            }

            #region 初始化

            TDataAccess objAccess = new TDataAccess();
            string sql = "";
            string Tid = "";

            // The loop breaks after its first pass, so only the first candidate ID is used.
            // Selecting several resumes still undoes one step for one resume per call.
            foreach (dynamic e in post.candidate_ids)
            {
                int id = e;
                Tid = id.ToString();
                break;
                //单次删除
            }

            string RID;
            #endregion

            #region 根据 Projectid 和 ResumeID 查询出记录

            RID = "0";
            sql = "select ID from KeyProjectResume where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
            // RID is the keyprojectresume row ID for this project/resume pair. Every later status
            // update targets this row with "where id=RID".
            RID = objAccess.ExecuteScalar(sql).ToString();

            #endregion

            #region 验证是否允许删除当前操作

            // Under parameter "1", every user except ID -99 may only undo a step whose newest note
            // they last modified. If there is no note, or ModifyUser is null, the check passes.
            // Example: the newest note has ModifyUser 12 and the current user is 15, so the method
            // returns a failure.
            if (GlobalView.GetDelProLastCtroleFlagParam() == "1")
            {
                if (this.user.UserID != -99)
                {
                    sql = "select top 1 ModifyUser from KeyProjectPRNote where PID=" + PID.ToString() + " and RID=" + Tid.ToString() + " order by id desc";
                    object cu = objAccess.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(cu) && cu != null)
                    {
                        if (cu.ToString() != this.user.UserID.ToString())
                        {
                            return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = "", message = "项目“删除上一步操作”只能本人操作" };
                        }
                    }
                }
            }

            #endregion

            #region 拿到上面一步

            // Notes are ordered by descending ID, so R1[0] is the step being undone. R1[1], when
            // present, is the step before it and is read by the Reject and allocation branches.
            // The isnull defaults give Interviewround 0, InterviewStatus '' and OldPRStatus 0 for
            // nulls, so later int.Parse calls and comparisons always see a value.
            sql = "select top 2 ID,FID,Type,isnull(Interviewround,0) Interviewround,isnull(InterviewStatus,'') InterviewStatus,isnull(OldPRStatus,0) OldPRStatus from KeyProjectPRNote where PID=" + PID + " and RID=" + Tid + " order by ID desc";

            var R1 = objAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;

            #endregion

            // With no notes, nothing changes and success is returned. If the newest note's Type
            // matches none of the branches, no note is deleted, but the counters below are still
            // recomputed and RefreshRejectStatus still runs.
            if (R1.Count > 0)
            {
                #region 操作为Onboard

                if (R1[0]["Type"].ToString() == "Onboard")
                {
                    // The three Onboard statements go out as one batch, and the trailing comment
                    // says their order must stay as is. The batch removes the note, puts the
                    // resume status back to '7', and clears the onboard dates and fields on the
                    // matching keyproject_ly row.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " update keyprojectresume set status='7' where id=" + RID.ToString();
                    sql += " update keyproject_ly set onborndnotpassDate=null,TSDate2=null,WorkDate2=null,TSA01882=null,TSA01012=null,TSRemark2='' where PID=" + PID.ToString() + " and ResumeID=" + Tid.ToString(); //该顺序不能变化
                    objAccess.ExecuteNonQuery(sql);

                    // Only the KeyPR_Recommend row with Type=1 for this pair is set back to '7'.
                    sql = " update KeyPR_Recommend set Status='7' where PID=" + PID.ToString() + " and RID=" + Tid.ToString() + " and Type=1";
                    objAccess.ExecuteNonQuery(sql);

                    sql = "select ID from KeyProject_ly where PID=" + PID + " and ResumeID=" + Tid.ToString();
                    // The keyproject_ly ID is needed to clear onboardDate on its KeyLYMoneyCash1
                    // rows. When no such row exists, that update is skipped.
                    var DT1 = objAccess.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(DT1) && DT1 != null)
                    {
                        sql = "update KeyLYMoneyCash1 set onboardDate=null where LYID=" + DT1.ToString();
                        objAccess.ExecuteNonQuery(sql);
                    }

                    // This grouped update only touches keyproject when the subquery returns a
                    // group. When no Onboard notes remain for the project, OnboardCnt keeps its
                    // previous value. Example: one Onboard note is deleted and none remain, so no
                    // group exists and no update happens.
                    sql = "update keyproject set OnboardCnt=t2.f1 from (select count(*) f1,pid from keyprojectprnote where pid=" + PID.ToString() + " and type='Onboard' group by pid) t2 where t2.pid=keyproject.id";
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为发票
                else if (R1[0]["Type"].ToString() == "Invoice")
                {
                    // Invoice undo removes the note and the keyproject_bj row named by the note's
                    // FID, then sets the resume status to '60'.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from keyproject_bj where ID=" + R1[0]["FID"].ToString();
                    sql += " update keyprojectresume set status='60' where id=" + RID.ToString();
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为签Offer
                else if (R1[0]["Type"].ToString() == "OfferSign")
                {
                    // OfferSign undo deletes the KeyProject_LY row named by FID. It also sets the
                    // status to '5' and clears WorkDate1, WorkDate2 and LYUser on the resume row.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from KeyProject_LY where ID=" + R1[0]["FID"].ToString();
                    sql += " update keyprojectresume set status='5',WorkDate1=null,WorkDate2=null,LYUser=null where id=" + RID.ToString();
                    objAccess.ExecuteNonQuery(sql);

                    sql = "select count(1) from keyprojectprnote where pid=" + PID + " and rid=" + Tid + " and type='ClientInterview'";
                    // The number of remaining ClientInterview notes picks the KeyPR_Recommend
                    // status. More than one gives "56" and exactly one gives "5". With zero, pp
                    // stays empty and the row is left unchanged; the ClientInterview branch
                    // instead writes "4" in that case. Example: three interview notes give "56".
                    int ccCount = int.Parse(objAccess.ExecuteScalar(sql).ToString());
                    string pp = "";
                    if (ccCount > 1)
                    {
                        pp = "56";
                    }
                    else if (ccCount == 1)
                    {
                        pp = "5";
                    }
                    if (pp != "")
                    {
                        sql = "update KeyPR_Recommend set status=" + pp + " where pid=" + PID + " and rid=" + Tid;
                        objAccess.ExecuteNonQuery(sql);
                    }

                    // This is the same grouped recount pattern as OnboardCnt. LYCnt is counted
                    // again without grouping at the end of the method, so a zero count is written
                    // there.
                    sql = "update keyproject set LYCnt=t2.f1 from (select count(*) f1,pid from KeyProject_LY where PID=" + PID.ToString() + " group by pid) t2 where t2.pid=keyproject.id";
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为业绩分配
                else if (R1[0]["Type"].ToString() == "OfferAssign")
                {
                    // OfferAssign starts from the keyly_pay1 row named by FID. isnull turns a null
                    // PayStep into 0, while a missing row makes the scalar null.
                    sql = "select isnull(PayStep,0) from keyly_pay1 where ID=" + R1[0]["FID"].ToString();
                    object QQR1 = objAccess.ExecuteScalar(sql);
                    // A nonzero PayStep blocks the full rollback. Only PayStep "1" with no
                    // KeyCusHT_Pay row for this AssignID is handled: PayStep goes back to 0 on
                    // both pay tables and success is returned, with the note left in place. Any
                    // other nonzero PayStep returns a failure. These early returns skip the
                    // counter refresh and RefreshRejectStatus. Example: PayStep 1 with one invoice
                    // request returns a failure.
                    if (!Convert.IsDBNull(QQR1) && QQR1 != null && QQR1.ToString() != "0")
                    {
                        if (QQR1.ToString() == "1")
                        {
                            //是否申请发票
                            sql = "select count(1) from KeyCusHT_Pay where AssignID=" + R1[0]["FID"].ToString();
                            if (objAccess.ExecuteScalar(sql).ToString() == "0")
                            {
                                //用于没有申请发票的情况
                                sql = "update KeyLY_Pay1 set PayStep=0 where ID=" + R1[0]["FID"].ToString();
                                sql += " update KeyLYMoneyCash1 set PayStep=0 where PayID=" + R1[0]["FID"].ToString();
                                objAccess.ExecuteNonQuery(sql);

                                return new SelsaRio.Entity.BaseEntity<string, string>() { status = true, data = "", message = "" };
                            }
                        }
                        return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = "", message = "只有未申请发票的业绩分配才能回退。" };
                    }

                    if (!Convert.IsDBNull(QQR1) && QQR1 != null)
                    {
                        // With PayStep 0, the A0188 values of the cash rows are gathered before
                        // those rows are deleted, because the KPI refresh below needs them
                        // afterwards. The reader and the connection are closed before the next
                        // command is issued.
                        string lcyyss = "";
                        sql = "select A0188 from KeyLYMoneyCash1 where PayID=" + R1[0]["FID"].ToString();
                        SqlDataReader QQSA = objAccess.ExecuteReader(sql);
                        while (QQSA.Read())
                        {
                            lcyyss += QQSA["A0188"].ToString() + ",";
                        }
                        QQSA.Close();
                        objAccess.Close();


                        sql = "select LYID from keyly_pay1 where id=" + R1[0]["FID"].ToString();
                        // LYID is read before the keyly_pay1 row is deleted. It is still needed to
                        // check for remaining cash rows and to drive the KPI refresh.
                        object QQLYID = objAccess.ExecuteScalar(sql);

                        // This batch deletes the cash rows, the pay row, and the KeyCusHT_Pay rows
                        // with PayStatus '02' tied to this assignment. It also deletes every
                        // OfferAssign note with this FID, not only R1[0].
                        sql = "delete from KeyLYMoneyCash1 where PayID=" + R1[0]["FID"].ToString();
                        sql += " delete from keyly_pay1 where ID=" + R1[0]["FID"].ToString();
                        sql += " delete from KeyCusHT_Pay where PayStatus='02' and isnull(AssignID,0)=" + R1[0]["FID"].ToString();
                        sql += " delete from KeyProjectPRNote where type='OfferAssign' and FID=" + R1[0]["FID"].ToString();
                        objAccess.ExecuteNonQuery(sql);


                        // When no KeyLYMoneyCash1 rows remain for that LYID, PayFlag on its
                        // KeyProject_LY row is cleared.
                        sql = "select count(1) from KeyLYMoneyCash1 where LYID=" + QQLYID.ToString();
                        if (objAccess.ExecuteScalar(sql).ToString() == "0")
                        {
                            sql = " update KeyProject_LY set PayFlag='' where ID=" + QQLYID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }

                        if (lcyyss != "")
                        {
                            // Drops the trailing comma left by the loop, for example "101,102,"
                            // becomes "101,102". The list and the LYID are then passed to
                            // ExeKeyKPIMoney1.
                            lcyyss = lcyyss.Substring(0, lcyyss.Length - 1);
                            //刷新KPI
                            if (!Convert.IsDBNull(QQLYID) && QQLYID != null)
                            {
                                GlobalInvoice.ExeKeyKPIMoney1(lcyyss, QQLYID.ToString(), "");
                            }
                        }
                    }
                    else
                    {
                        // When the keyly_pay1 row no longer exists, only the note itself is
                        // removed.
                        sql = "delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                        objAccess.ExecuteNonQuery(sql);
                    }
                }
                #endregion
                #region 操作为结构化面试
                else if (R1[0]["Type"].ToString() == "EndInterview")
                {
                    // EndInterview undo deletes the KeyPR_RecommendEnd row named by FID. The
                    // resume status becomes '59' if the undone note's InterviewStatus was "pass",
                    // and '53' for any other value.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from KeyPR_RecommendEnd where ID=" + R1[0]["FID"].ToString();
                    if (R1[0]["InterviewStatus"].ToString() == "pass")
                    {
                        sql += " update keyprojectresume set status='59' where id=" + RID.ToString();
                    }
                    else
                    {
                        sql += " update keyprojectresume set status='53' where id=" + RID.ToString();
                    }
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为面试
                else if (R1[0]["Type"].ToString() == "ClientInterview")
                {
                    int old_InterviewRound = 0;
                    int old_InterviewUser = 0;
                    // Before the delete, this finds the highest-round ClientInterview note other
                    // than the one being undone. A null round counts as 1. Its ModifyUser and
                    // round become the resume's InterviewUser and InterViewCnt. When no such note
                    // exists, both values stay 0.
                    sql = "select top 1 isnull(ModifyUser,0) ModifyUser,isnull(InterviewRound,1) InterviewRound from KeyProjectPRNote where pid=" + PID.ToString() + " and rid=" + Tid + " and type='ClientInterview' and ID<>" + R1[0]["ID"].ToString() + " order by isnull(InterviewRound,1) desc";
                    SqlDataReader QQSa = objAccess.ExecuteReader(sql);
                    while (QQSa.Read())
                    {
                        old_InterviewUser = int.Parse(QQSa["ModifyUser"].ToString());
                        old_InterviewRound = int.Parse(QQSa["InterviewRound"].ToString());
                    }
                    QQSa.Close();
                    objAccess.Close();



                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();

                    // A "pass1" note from round 2 or later sets the status to '53'. A round-1 note
                    // instead removes its KeyInterviewNew row and sets the status to '4'. Any
                    // other round without "pass1", including the 0 default, leaves the status
                    // unchanged.
                    if (R1[0]["InterviewStatus"].ToString() == "pass1" && int.Parse(R1[0]["Interviewround"].ToString()) > 1) //多二次以上面试pass
                    {
                        sql += " update keyprojectresume set status='53' where id=" + RID.ToString();
                    }
                    if (R1[0]["Interviewround"].ToString() == "1")
                    {
                        sql += "delete from KeyInterviewNew where ID=" + R1[0]["FID"].ToString();
                        sql += " update keyprojectresume set status='4' where id=" + RID.ToString();
                    }
                    objAccess.ExecuteNonQuery(sql);

                    // Example: the remaining notes are rounds 1 and 2, so InterViewCnt becomes 2
                    // with that note's user. When none remain, both columns are set to null.
                    if (old_InterviewRound == 0)
                    {
                        sql = "update keyprojectresume set InterViewCnt=null,InterviewUser=null where id=" + RID.ToString();
                        objAccess.ExecuteNonQuery(sql);
                    }
                    else
                    {
                        sql = "update keyprojectresume set InterViewCnt=" + old_InterviewRound.ToString() + ",InterviewUser=" + old_InterviewUser.ToString() + " where id=" + RID.ToString();
                        objAccess.ExecuteNonQuery(sql);
                    }

                    // IV3Cnt uses the grouped recount, so a project with no KeyInterviewNew rows
                    // keeps its old count until the unconditional recount at the end.
                    sql = "update keyproject set IV3Cnt=t2.f1 from (select count(*) f1,pid from KeyInterviewnew where PID=" + PID.ToString() + " group by pid) t2 where t2.pid=keyproject.id";
                    objAccess.ExecuteNonQuery(sql);

                    sql = "select count(1) from keyprojectprnote where pid=" + PID + " and rid=" + Tid + " and type='ClientInterview'";
                    // The mapping matches the OfferSign branch, except that zero remaining
                    // interview notes writes "4". Example: one remaining note gives "5".
                    int ccCount = int.Parse(objAccess.ExecuteScalar(sql).ToString());
                    string pp = "";
                    if (ccCount > 1)
                    {
                        pp = "56";
                    }
                    else if (ccCount == 1)
                    {
                        pp = "5";
                    }
                    else if (ccCount == 0)
                    {
                        pp = "4";
                    }
                    if (pp != "")
                    {
                        sql = "update KeyPR_Recommend set status=" + pp + " where pid=" + PID + " and rid=" + Tid;
                        objAccess.ExecuteNonQuery(sql);
                    }
                }
                #endregion
                #region 操作为CV终评
                else if (R1[0]["Type"].ToString() == "CVPM")
                {
                    // CVPM undo deletes the KeyPR_ToPM row named by FID and returns the resume to
                    // status '1'.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from KeyPR_ToPM where ID=" + R1[0]["FID"].ToString();
                    sql += " update keyprojectresume set status='1' where id=" + RID.ToString();
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为发送CV
                else if (R1[0]["Type"].ToString() == "CVSent")
                {
                    // The restored status is '18' when any CVPM note exists for the pair and '1'
                    // otherwise. CVSentUser and RejectStatus are cleared together with it, and
                    // ReCnt is then recounted from KeyPR_Recommend.
                    string sttt = "1";
                    sql = "select count(1) from KeyProjectPRNote where PID=" + PID.ToString() + " and RID=" + Tid + " and Type='CVPM'";
                    if (objAccess.ExecuteScalar(sql).ToString() != "0")
                    {
                        sttt = "18";
                    }
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from KeyPR_Recommend where ID=" + R1[0]["FID"].ToString();
                    sql += " update keyprojectresume set status='" + sttt + "',CVSentUser=null, RejectStatus=null where id=" + RID.ToString();
                    objAccess.ExecuteNonQuery(sql);

                    sql = "update keyproject set ReCnt=t2.f1 from (select count(*) f1,pid from KeyPR_Recommend where pid=" + PID.ToString() + " group by pid) t2 where t2.pid=keyproject.id";
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为测试
                else if (R1[0]["Type"].ToString() == "Examination")
                {
                    // Examination undo deletes the note and its keyproject_bj1 row only; the
                    // resume status is not touched.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from keyproject_bj1 where ID=" + R1[0]["FID"].ToString();

                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为列入
                else if (R1[0]["Type"].ToString() == "Shortlist")
                {
                    // Under parameter "3", undoing the Shortlist step is refused. Otherwise the
                    // note and the keyprojectresume row itself are removed. CVCnt is then set from
                    // a direct count, so zero is written after the last resume is removed. The
                    // refresh steps at the end still run for this resume.
                    if (GlobalView.GetDelProLastCtroleFlagParam() == "3")
                    {
                        return new SelsaRio.Entity.BaseEntity<string, string>() { status = false, data = "", message = "不能删除加入项目这步。" };
                    }
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    sql += " delete from keyprojectresume where PID=" + PID + " and RID=" + Tid;
                    objAccess.ExecuteNonQuery(sql);

                    //刷新老板展示的当前项目的推荐人数

                    sql = "select count(1) from KeyProjectResume where PID=" + PID.ToString();
                    string SHORTNN = objAccess.ExecuteScalar(sql).ToString();

                    sql = "update KeyProject set CVCnt=" + SHORTNN + " where id=" + PID.ToString();
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为拒绝
                else if (R1[0]["Type"].ToString() == "Reject")
                {
                    // After the Reject note is deleted, the previous note's Type picks the
                    // restored status. Shortlist or New Shortlist gives 1, CVSent 4,
                    // ClientInterview 5, EndInterview 59, OfferSign 7 and Onboard 77. Any other
                    // type falls back to the OldPRStatus stored on the Reject note. With no
                    // earlier note, only the Reject note is removed.
                    sql = " delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    objAccess.ExecuteNonQuery(sql);

                    if (R1.Count > 1)
                    {
                        if (R1[1]["Type"].ToString() == "Shortlist" || R1[1]["Type"].ToString() == "New Shortlist")
                        {
                            sql = " update keyprojectresume set status='1' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "CVSent")
                        {
                            sql = " update keyprojectresume set status='4' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "ClientInterview")
                        {
                            sql = " update keyprojectresume set status='5' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "EndInterview")
                        {
                            sql = " update keyprojectresume set status='59' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "OfferSign")
                        {
                            sql = " update keyprojectresume set status='7' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "Onboard")
                        {
                            sql = " update keyprojectresume set status='77' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else
                        {
                            sql = " update keyprojectresume set status='" + R1[0]["OldPRStatus"].ToString() + "' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        // RejectStatus is cleared on the resume. KeyPR_Recommend Status is copied
                        // back from OldStatus only when OldStatus is not blank, so a blank
                        // OldStatus leaves the current status in place.
                        sql = "update keyprojectresume set RejectStatus=null where id=" + RID.ToString();
                        objAccess.ExecuteNonQuery(sql);

                        sql = "select isnull(OldStatus,'') from KeyPR_Recommend where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
                        object QQ1 = objAccess.ExecuteScalar(sql);
                        if (!Convert.IsDBNull(QQ1) && QQ1 != null && QQ1.ToString().Trim() != "")
                        {
                            sql = "update KeyPR_Recommend  set Status=OldStatus where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                    }

                }
                #endregion
                #region 操作为备注
                else if (R1[0]["Type"].ToString() == "Note")
                {
                    // Undoing a Note step removes only that note; no other table changes.
                    sql = "delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    objAccess.ExecuteNonQuery(sql);
                }
                #endregion
                #region 操作为意向分配
                else if (R1[0]["Type"].ToString() == "LYRevenueAllocation")
                {
                    string rr1 = "";
                    // The A0188 values are collected before the KeyLYMoneyCash rows are deleted,
                    // for the KPI refresh at the end of this branch. PayFlag is then cleared on
                    // every KeyProject_LY row of the pair.
                    sql = " select A0188 from KeyLYMoneyCash where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
                    SqlDataReader vv1 = objAccess.ExecuteReader(sql);
                    while (vv1.Read())
                    {

                        rr1 += vv1["A0188"].ToString() + ",";
                    }
                    vv1.Close();
                    objAccess.Close();

                    sql = " update KeyProject_LY set PayFlag='' where PID=" + PID.ToString() + " and ResumeID=" + Tid.ToString();
                    objAccess.ExecuteNonQuery(sql);

                    // The KeyLY_Pay row is located through the note's FID with a subquery. This
                    // delete must therefore run before the note is deleted further down.
                    sql = "delete from KeyLY_Pay where ID in (select FID from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString() + ")";
                    objAccess.ExecuteNonQuery(sql);

                    sql = " delete from KeyLYMoneyCash where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
                    objAccess.ExecuteNonQuery(sql);

                    // Only an OfferSign or Onboard previous step changes the status, to 7 or 77.
                    // Any other previous step leaves it unchanged.
                    if (R1.Count > 1)
                    {
                        if (R1[1]["Type"].ToString() == "OfferSign")
                        {
                            sql = " update keyprojectresume set status='7' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "Onboard")
                        {
                            sql = " update keyprojectresume set status='77' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }

                    }
                    sql = "delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    objAccess.ExecuteNonQuery(sql);

                    if (rr1.Trim() != "")
                    {
                        // The trailing comma is trimmed before the list goes to ExeKeyKPIMoney
                        // with "0". An empty list skips the refresh.
                        rr1 = rr1.Substring(0, rr1.Length - 1);
                        //刷新KPI
                        GlobalInvoice.ExeKeyKPIMoney(rr1, "0");
                    }
                }
                #endregion
                else if (R1[0]["Type"].ToString() == "RevenueAllocation")
                {
                    string rr1 = "";
                    // Follows the LYRevenueAllocation steps, but leaves PayFlag on KeyProject_LY
                    // unchanged.
                    sql = " select A0188 from KeyLYMoneyCash where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
                    SqlDataReader vv1 = objAccess.ExecuteReader(sql);
                    while (vv1.Read())
                    {

                        rr1 += vv1["A0188"].ToString() + ",";
                    }
                    vv1.Close();
                    objAccess.Close();
                    // This runs before the note delete at the end of the branch, because the
                    // subquery still needs the note to find the KeyLY_Pay row.
                    sql = "delete from KeyLY_Pay where ID in (select FID from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString() + ")";
                    objAccess.ExecuteNonQuery(sql);

                    sql = " delete from KeyLYMoneyCash where PID=" + PID.ToString() + " and RID=" + Tid.ToString();
                    objAccess.ExecuteNonQuery(sql);

                    if (R1.Count > 1)
                    {
                        if (R1[1]["Type"].ToString() == "OfferSign")
                        {
                            sql = " update keyprojectresume set status='7' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }
                        else if (R1[1]["Type"].ToString() == "Onboard")
                        {
                            sql = " update keyprojectresume set status='77' where id=" + RID.ToString();
                            objAccess.ExecuteNonQuery(sql);
                        }

                    }
                    sql = "delete from KeyProjectPRNote where ID=" + R1[0]["ID"].ToString();
                    objAccess.ExecuteNonQuery(sql);

                    // The KPI refresh runs only when at least one A0188 value was collected.
                    if (rr1.Trim() != "")
                    {
                        rr1 = rr1.Substring(0, rr1.Length - 1);
                        //刷新KPI
                        GlobalInvoice.ExeKeyKPIMoney(rr1, "0");
                    }
                }
                // These counters use a direct count(1), so a project with no remaining rows gets
                // 0, unlike the grouped updates above. RefreshRejectStatus then recomputes the
                // reject marker for the pair.
                sql = "update keyproject set ReCnt=" + objAccess.ExecuteScalar("select count(1) from KeyPR_Recommend where PID=" + PID).ToString() + " where ID=" + PID;
                objAccess.ExecuteNonQuery(sql);

                sql = "update keyproject set IV3Cnt=" + objAccess.ExecuteScalar("select count(1) from KeyInterviewNew where PID=" + PID).ToString() + " where ID=" + PID;
                objAccess.ExecuteNonQuery(sql);

                sql = "update keyproject set LYCnt=" + objAccess.ExecuteScalar("select count(1) from KeyProject_LY where PID=" + PID).ToString() + " where ID=" + PID;
                objAccess.ExecuteNonQuery(sql);

                // 针对项目回退后，重新计算拒绝标记
                RefreshRejectStatus(PID.ToString(), Tid);
            }

            // Success is also returned when no note existed for the pair.
            return new SelsaRio.Entity.BaseEntity<string, string>() { status = true, data = "", message = "" };
        }
        #endregion
    }
}
