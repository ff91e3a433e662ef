/*
 * Recommends candidates for the project behind a job-order row. The project id is read once from
 * KeyProjectResume. Each id in data.candidate_ids is then checked, sent with its resume, annex and
 * one type-2 attachment to an external SynchService, and recorded locally. The first candidate
 * that has no type-2 attachment or is already recommended ends the loop with a failure entity, and
 * candidates handled before it keep their changes. Each local step after the insert is keyed by
 * the new KeyPR_Recommend id, and any exception becomes a generic failure.
 */
using System;
using System.Web;
using SelsaRio.Entity;
using SelsaRio.Core;
using SelsaRio.UI.Model;
using LsDataAccess;
using Param = System.String;
using Key = System.String;


namespace SelsaRio.Logic
{
    ///<summary>
    ///项目订单管理
    ///</summary>
    public partial class JobOrderLogic : BaseLogic
    {
        #region 推荐候选人 sendCV

        /// <summary>
        /// 发送推荐 1
        /// </summary>
        /// <param name="data">绑定数据</param>
        /// <returns></returns>
        public BaseEntity<string, Param> sendCV(dynamic data)
        {
            try
            {
                TDataAccess myDataAccess = new TDataAccess();
                string sql = "";
                int pid = 0;
                // jobid is a KeyProjectResume row id, and its PID is the project. If no row
                // matches, ExecuteScalar yields nothing, the ToString call throws, and the catch
                // returns the generic failure.
                sql = "select PID from KeyProjectResume where ID=" + int.Parse(data.jobid.ToString());
                pid = int.Parse(myDataAccess.ExecuteScalar(sql).ToString());
                // Each element of the dynamic candidate_ids is converted to int. An empty list
                // skips the loop and reports success.
                foreach (int i in data.candidate_ids)
                {
                    sql = "select count(1) from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + i + " and isnull(type,0)=2";
                    // The count is compared as text. Zero type-2 attachments stops the whole call,
                    // not just this candidate.
                    if (myDataAccess.ExecuteScalar(sql).ToString() == "0")
                    {
                        return new BaseEntity<string, string> { status = false, data = "", message = "附件里面没有推荐报告，不能推荐给客户." };
                    }

                    // This check keeps at most one recommendation per project and candidate pair,
                    // which the id re-read below relies on.
                    sql = "select count(1) from KeyPR_Recommend where PID=" + pid + " and RID=" + i;
                    if (int.Parse(myDataAccess.ExecuteScalar(sql).ToString()) > 0)
                    {
                        return new BaseEntity<string, string> { status = false, data = "", message = "已经推荐，不能重复推荐." };
                    }
                    PetaPoco.Database db = new PetaPoco.Database(myDataAccess.GetConnectString(), "System.Data.SqlClient");
                    var F_ZPResumeInfo = db.SingleOrDefault<HaoLieYou.ZPResumeInfo>("select ID,A0101,A0122,F4,A0206,A0118,A0103,A0124,A01099,A0104,A0112,A0204,A0202,A0203,A9901,A0505,A0102,subject,A0116,A0111,A0105,A0209,active,status,rdate,A0117,ProCnt from ZPResumeInfo where ID=" + i);
                    var F_ZPResumeInfo_Annex = db.SingleOrDefault<HaoLieYou.ZPResumeInfo_Annex>("select ZPResumeInfo_ID,Annex,EncodingType,AnnexType from ZPResumeInfo_Annex where ZPResumeInfo_ID=" + i);
                    // Only one type-2 attachment is sent. FirstOrDefault takes the first
                    // matching row.
                    var F_ZPResumeInfo_Annex_OtherList = db.FirstOrDefault<HaoLieYou.ZPResumeInfo_Annex_Other>("select id,zpresumeinfo_id,filename,filetype,annex,share,creuser,rcd_url,annextype,credate,filesize,annex1,encodingtype,filetype1,resumecontentflag,type from ZPResumeInfo_Annex_Other where zpresumeinfo_id=" + i + " and isnull(type,0)=2");
                    HaoLieYou.ResumeInfo resumeInfo = new HaoLieYou.ResumeInfo();
                    resumeInfo.F_ZPResumeInfo = F_ZPResumeInfo;
                    resumeInfo.F_ZPResumeInfo_Annex = F_ZPResumeInfo_Annex;
                    // Wrapping the single attachment cannot give a null element here, because the
                    // count check above found at least one type-2 row.
                    resumeInfo.F_ZPResumeInfo_Annex_OtherList = new HaoLieYou.ZPResumeInfo_Annex_Other[] { F_ZPResumeInfo_Annex_OtherList };

                    HaoLieYou.SynchService synchService = new HaoLieYou.SynchService();
                    // The transfer runs before any local write. If it throws, nothing is recorded
                    // for this candidate.
                    synchService.TransferResume(GlobalView.GetHHGuid(), user.UserID, GlobalProject.GetHLYPID(pid.ToString()), resumeInfo, data.note.ToString());

                    sql = "update ZPResumeInfo set ResumeFlag='C',cvstatus='推荐客户' where ID in (" + i + ")";
                    myDataAccess.ExecuteNonQuery(sql);

                    // The insert copies A0101 from the resume row, stores the candidate id as RNo,
                    // and doubles single quotes in the note. The trailing SELECT returns the new
                    // identity.
                    sql = "insert into KeyPR_Recommend (SType,PID,RID,Remark,A0101,Type,Status,RNo,ClientRemark,CF1) select 'CV'," + pid + "," + i + ",'" + data.note.ToString().Replace("'", "''") + "',A0101,1,'4'," + "'" + i + "','','' from zpresumeinfo where id=" + i + " ; SELECT   @@IDENTITY";
                    object pkID = myDataAccess.ExecuteScalar(sql);
                    // With this flag set to "1", the id is re-read by project and candidate
                    // instead of using the identity result.
                    if (GlobalView.GetDataBaseFlagParam() == "1")
                    {
                        sql = "select id from KeyPR_Recommend where pid=" + pid + " and rid=" + i;
                        pkID = myDataAccess.ExecuteScalar(sql);
                    }
                    // The note, recommender and project updates below run only when a
                    // recommendation id was obtained.
                    if (!Convert.IsDBNull(pkID) && pkID != null)
                    {
                        sql = "insert into KeyProjectPRNote(FID,Flag,PID,RID,Type,ModifyUser,ModifyDate,Remark,ProjectResumeID) values (" + pkID.ToString() + ",1," + pid + "," + "" + i + ",'CVSent'," + user.UserID + ",getdate(),'" + data.note.ToString().Replace("'", "''") + "'," + int.Parse(data.jobid.ToString()) + ")";
                        myDataAccess.ExecuteNonQuery(sql);

                        if (pid != 0 && i.ToString() != "0" && GlobalView.GetRYResultTZFlagParam() == "1")
                        {
                            sql = "select LastA0188 from KeyProjectResume where PID=" + pid + " and RID=" + i;
                            object oLastA0188 = myDataAccess.ExecuteScalar(sql);
                            // The recommender falls back to the current user when LastA0188 is
                            // null or blank. For example, '' becomes user.UserID.
                            string lastA0188 = (oLastA0188 == null || Convert.IsDBNull(oLastA0188) || oLastA0188.ToString().Trim() == "") ? user.UserID.ToString() : oLastA0188.ToString();
                            sql = "update KeyPR_Recommend set RA0188=" + lastA0188 + ",RDate=getdate() where ID=" + pkID;
                            myDataAccess.ExecuteNonQuery(sql);
                        }
                        else
                        {
                            sql = "update KeyPR_Recommend set RA0188=" + user.UserID + ",RDate=getdate() where ID=" + pkID;
                            myDataAccess.ExecuteNonQuery(sql);
                        }

                        if (GlobalView.GetProjectTSFlagParam() == "1")
                        {
                            // Records stage "5" with the current time formatted as text.
                            UpdateProjectTS((pid).ToString(), (i).ToString(), (pkID).ToString(), "5", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }

                        // The lock lasts LockFlag5() hours. For example, 24 sets BlockDate to now
                        // plus 24 hours. Deleting first leaves one block row per resume.
                        if (GlobalView.GetLockAddtoProjectFlagParam() == "1" && (GlobalView.LockFlag5()) != 0) //推荐后锁定
                        {
                            sql = " delete from ZPResumeInfo_Block where ResumeID=" + i;
                            sql += " insert into ZPResumeInfo_Block (ResumeID,BlockProject,BlockUser,BlockDate) values(" + i + "," + pid + "," + user.UserID + ",dateadd(hour," + GlobalView.LockFlag5() + ",getdate()) )";
                            myDataAccess.ExecuteNonQuery(sql);
                        }

                        // Rows whose status already lies from '4' through '8' keep it. Others move
                        // to '4'.
                        sql = "update KeyProjectResume set lastupdatedate=getdate(),status='4' where (status<'4' or status>'8') and RID=" + i + " and PID=" + pid;
                        myDataAccess.ExecuteNonQuery(sql);

                        // Status1 is only raised to 15, never lowered. ReCnt counts
                        // recommendations with RDate set, so it includes this one, whose RDate was
                        // set just above. The count query runs before the batch.
                        sql = "update keyproject set Status1=15 where ID=" + pid + " and isnull(Status1,0)<15";
                        sql += " update KeyProject set LastUpdateDate=getdate(),ReCnt=" + (myDataAccess.ExecuteScalar("select count(ID) from KeyPR_Recommend where PID=" + pid + " and RDate is not null")).ToString() + " where ID=" + pid;
                        myDataAccess.ExecuteNonQuery(sql);

                        //候选人创建人
                        sql = "select CreUser from ZPResumeInfo where ID=" + i;
                        object oCreUser = myDataAccess.ExecuteScalar(sql);
                        // CVCreUser is filled only when the resume has a creator.
                        if (!Convert.IsDBNull(oCreUser) && oCreUser != null)
                        {
                            sql = "update KeyPR_Recommend set CVCreUser=" + oCreUser.ToString() + " where ID=" + pkID;
                            myDataAccess.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Every exception, from parsing, SQL or the transfer, gets this one message, and
                // its details are dropped.
                return new BaseEntity<string, string> { status = false, data = "", message = "操作失败，有可能是网络原因" };
            }
            // Success means every candidate passed both checks and no step threw.
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }

        #endregion
    }
}
