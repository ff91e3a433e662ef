/*
 * Adds a list of candidate resumes to a project in a single call, through SQL statements built
 * from one cleaned, comma-separated ID list. The list is parsed first. Then the project's
 * KeyMatching rows for those resumes are marked and the project's remaining-match count is
 * recomputed. When the lock setting is on, resumes locked by other users refuse the call;
 * otherwise their locks are renewed for the current user. Relation and note rows are then
 * inserted, earlier adders are optionally reminded, resume and project fields are updated, and the
 * project's relation IDs are returned.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.UI.Model;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        
        /// <summary>
        /// 添加候选人（推荐的人）的记录到项目
        /// </summary> 
        /// <param name="data">候选人的ID</param>
        /// <param name="PID">项目id</param>
        /// <returns>操作的结果</returns>
        public object AddMatchResumeToProjectApp(dynamic data,int PID)
        {
            LsDataAccess.TDataAccess access = new LsDataAccess.TDataAccess();
            string sql = "";
            // Comma-separated ID list that every later statement splices into an IN (...) clause.
            string l = "";
            try
            {
                //candidate_ids  要加入项目的候选人ids
                foreach (var item in data.candidate_ids)
                {
                    // Each ID is first read as an integer; the first item that cannot be cast
                    // throws and sends the list to the string-parsing loop in the catch block.
                    int id = (int)item;
                    l = l + id.ToString() + ",";                    
                }
                // Drops the trailing comma, so 12,15, becomes 12,15. With an empty candidate list
                // this throws, the catch loop adds nothing, and its own trim throws again, so the
                // method fails before any SQL runs.
                l = l.Substring(0, l.Length - 1);
                                
            }
            catch (Exception ex)
            {
                foreach (var item in data.candidate_ids)
                {
                    string id = (string)item;
                    int number;
                    // String IDs may carry an RC prefix, so RC105 becomes 105; items that still
                    // fail to parse are skipped without error.
                    if (int.TryParse(id.ToString().Replace("RC",""), out number))
                    {
                        l = l + number.ToString() + ",";
                    }
                }
                l = l.Substring(0, l.Length - 1);
            }

            //把keymatching里边包含的ResumeID的人置为IsIn=1，表示已经入库。
            sql = "update KeyMatching set IsIn=1 where PID=" + PID.ToString() + " and RID in (" + l + ")";
            // With locking on, nothing is marked while the lock check below refuses the call.
            if (GlobalView.GetLockAddtoProjectFlagParam() == "1" &&
                GlobalView.LockFlag1() > 0)
            {
                sql = sql + " and not exists(select * from ZPResumeInfo_Block where ResumeID in (" + l + ") and BlockDate>getdate() and BlockUser<>" + user.UserID + ")";
            }
            // Must run before the count below so that newly marked rows are no longer counted as
            // open matches.
            access.ExecuteNonQuery(sql);
            sql = "select count(1) from KeyMatching where PID=" + PID.ToString() + " and isnull(IsIn,0)=0";
            // MatchCnt ends up as the number of this project's KeyMatching rows still not marked
            // as added.
            sql = "update keyproject set MatchCnt=" + access.ExecuteScalar(sql).ToString() + " where ID=" + PID.ToString();
            access.ExecuteNonQuery(sql);
            //如果有锁参数设置,则添加这些简历到锁定池
            if (GlobalView.GetLockAddtoProjectFlagParam() == "1" &&
                GlobalView.LockFlag1() > 0)
            {
                //检查是否有被别人锁定的,如果有给出提示
                sql = "select count(ID) from ZPResumeInfo_Block where ResumeID in (" + l + ") and BlockDate>getdate() and BlockUser<>" + user.UserID;
                // Any resume in the list that someone else has locked refuses the whole call
                // before relations are created, although the match update and the count above have
                // already run.
                if (int.Parse(access.ExecuteScalar(sql).ToString()) > 0)
                {
                    return new bl<bool, string>(false, "简历被锁定，不能再加入项目候选人中，请联系锁定人。");                 
                }
                //取消原来的以前的锁定状态
                sql = " delete from ZPResumeInfo_Block where ResumeID in (" + l + ")";
                //锁定简历
                sql = sql + " insert into ZPResumeInfo_Block (BlockProject,ResumeID,BlockUser,BlockDate) select " +
                            PID.ToString() + ",ID," + user.UserID + ",dateadd(hour," +
                            GlobalView.LockFlag1().ToString() +
                            ",getdate()) from ZPResumeInfo where ID in ( " + l + ")";

                // Deleting first clears every existing lock on these resumes, including the
                // caller's own, before a fresh lock expiring LockFlag1() hours from now is
                // written; IDs absent from ZPResumeInfo get no lock.
                access.ExecuteNonQuery(sql);
            }
            //添加关系记录
            sql = " insert into KeyProjectResume (MatchFlag,PID,RID,Status,LastDate,LastA0188,HighLightString,lastUpdateDate) select 1," +
                PID.ToString() +
                ",ID,1,getdate()," + user.UserID + ",'',getdate() from ZPResumeInfo where id IN (" + l +
                ") and not exists(select * from KeyProjectResume where PID=" + PID.ToString() +
                " and RID=ZPResumeInfo.ID)";

            // Both inserts are only accumulated here and run later as one batch, so the reminder
            // loop below still sees the earlier relation rows; the not exists guards make
            // re-adding an already linked resume insert nothing.
            sql = sql + " insert into KeyProjectPRNote (Flag,PID,RID,Type,ModifyUser,ModifyDate) select 1," + PID.ToString()+
                ",ID,'Shortlist',"+user.UserID.ToString()+",getdate() from zpresumeinfo where ID in (" + 
                l +
                ") and not exists(select * from KeyProjectPRNote where PID=" + PID.ToString() +
                " and RID=ZPResumeInfo.ID)";

            //区分到项目后是否发送提醒的标识
            if (GlobalView.GetCVAddProjectSendTSFlagParam() == "1")
            {
                string LastA0188 = "";
                //取当前简历最近的一次加入项目的人ID
                foreach (string temp in l.Split(','))
                {
                    if (temp.Trim() != "")
                    {
                        // ExecuteScalar returns the first column of the first row, so ordering by
                        // id desc yields whoever created the newest relation row for this resume
                        // in any project.
                        LastA0188 = "select lasta0188 from keyprojectresume where rid=" + temp + " order by id desc";
                        var LastA0188Res = access.ExecuteScalar(LastA0188);
                        // Resumes with no earlier relation row, or with a null value there, get no
                        // reminder.
                        if (!System.Convert.IsDBNull(LastA0188Res) && LastA0188Res != null)
                        {
                            //如果和当前加入项目的人不是同一个人，则添加消息记录到当前加入项目人的列表中。
                            if (LastA0188Res.ToString() != user.UserID.ToString())
                            {
                                LastA0188 = "insert into OACalendar_TS (FID,A0188,Title,TSTime,TSType,TSFlag,CreUser,ReadFlag)  select " +
                                    temp + "," + LastA0188Res.ToString() + ",'简历被加入新项目，因为这个人最近您加入过项目,给您一个提醒',getdate(),5,0,"+user.UserID.ToString() + ",0 ";
                                access.ExecuteNonQuery(LastA0188);
                            }
                        }
                    }
                }
            }

            //添加关系记录
            if (access.ExecuteNonQuery(sql))
            {
                //更新简历为去向
                sql = "update zpresumeinfo set ResumeFlag='A' where ID in (" + l + ")";
                //将该项目更新为最近完成日
                sql = sql + " update KeyProject set LastUpdateDate=getdate() where ID=" + PID.ToString();
                // Runs only when executing the relation and note batch reports true.
                access.ExecuteNonQuery(sql);
                //刷新项目的简历统计数据（简历数、下载数、联系数）
                CandidateLogic.RefreshProjectCVCnt(PID.ToString());
                foreach (string temp in l.Split(','))
                {
                    if (temp.Trim() != "")
                    {
                        // ProCnt becomes the count of relation rows linking this resume across all
                        // projects, taken after the inserts above.
                        sql = "update zpresumeinfo set ProCnt=" + access.ExecuteScalar("select count(ID) from KeyProjectResume where RID=" + temp.ToString()) + " where ID=" + temp.ToString();
                        access.ExecuteNonQuery(sql);
                    }
                }
            }

            //获取关系记录ID
            sql = "select id from keyprojectresume where rid in (" + l + ") and PID=" + PID.ToString();
            string lRes = "";
            IDataReader dr = access.ExecuteReader(sql);
            while (dr.Read())
            {
                // Collects the IDs of all of this project's relation rows for these resumes,
                // including rows that existed before this call; the string keeps a trailing comma
                // and is empty if nothing matches.
                lRes = lRes + dr["ID"].ToString() + ",";
            }
            dr.Close();
            access.Close();
            // Success result: true, the relation ID list, and an inner pair of an empty string and
            // true.
            return new c<bool, string, an<string, bool>>(
                        true,
                        lRes,
                        new an<string, bool>("",true));
        }
    }
}
