/*
 * Moves each listed résumé from project pid to project nowpid by rewriting the project id in every
 * table that ties the résumé to a project. It then shifts the résumé counts of both projects by
 * the number actually moved. A rights check comes first unless the user id is -99. The caller gets
 * a TResult whose flag reports whether every résumé went through without an exception.
 */
using System;
using System.Linq;
using SelsaRio.Core;
using LsDataAccess;
using SelsaRio.UI.Model;
using SelsaRio.Core.Cache;
using SelsaRio.Logic;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 订单
    /// </summary>
    public partial class JobOrderLogic : BaseLogic
    {
        /// <summary>
        /// 简历移交项目
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public object MoveToProject(dynamic data)
        {
            try
            {
                // User id -99 skips the check; any other user lacking the right gets a false
                // result with code "0" and the message.
                if(user.UserID!= -99)
                {
                    if (!TWebUser.HaveRight("24010282", user.UserID)) return new TResult<bool, string, string>(false, "0", "没有权限操作，请联系系统管理员授权");
                }

                var dao = new LsDataAccess.TDataAccess();
                string sql;
                int i = 0;
                bool failed = false;
                // pid is the source project and nowpid the target; a missing or non-numeric value
                // throws here and ends in the outer catch, returning false.
                long pid = Convert.ToInt64(data.pid);
                long nowpid = Convert.ToInt64(data.nowpid);
                foreach (var item in data.candidate_ids)
                {
                    int rid = (int)item;
                    // A failure on one résumé is recorded and the loop goes on; statements
                    // already run for it stay applied but it is not counted in i.
                    try
                    {
                        sql = "select count(1) from KeyProjectResume where PID=" + nowpid.ToString() + " and rid=" + rid.ToString();
                        // A résumé already linked to the target project is skipped entirely and
                        // not counted, so no second link is made and CVCnt stays consistent.
                        if (dao.ExecuteScalar(sql).ToString() == "0")
                        {
                            // ProjectTS rows move only when this global setting returns "1".
                            if (GlobalView.GetProjectTSFlagParam() == "1")
                            {
                                sql = " update ProjectTS set PID=" + nowpid.ToString() + " where PID=" + pid.ToString() + " and RID=" + rid.ToString();
                                dao.ExecuteNonQuery(sql);
                            }
                            
                            sql = " update KeyProjectResume set  PID=" + nowpid.ToString() + " where PID=" + pid.ToString()+ " and RID=" + rid.ToString();
                            // Only this update's result is checked; a false return throws the data
                            // layer's last exception into the per-résumé catch, while the other
                            // updates' results are ignored.
                            if (!dao.ExecuteNonQuery(sql)) throw dao.LastException;
                            sql = "update KeyProjectPRNote set PID=" + nowpid.ToString() + " where PID=" + pid.ToString() + " and RID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);

                            sql = "update KeyPR_ToPM set PID=" + nowpid.ToString() + " where PID=" + pid.ToString() + " and RID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);

                            sql = "update KeyPR_Recommend set PID=" + nowpid.ToString() + " where PID=" + pid.ToString() + " and RID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);

                            sql = "update KeyInterviewNew set PID=" + nowpid.ToString() + " where Type=1 and PID=" + pid.ToString() + " and RID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);

                            // This table, like KeyCusHT_Pay, matches the résumé through its
                            // ResumeID column rather than RID.
                            sql = "update KeyProject_LY set PID=" + nowpid.ToString() + " where PID=" + pid.ToString() + " and ResumeID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);


                            sql = "update KeyLYMoneyCash1 set pid=" + nowpid.ToString() + " where pid=" + pid.ToString() + " and RID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);

                            sql = "update keyly_pay1 set pid=" + nowpid.ToString() + " where pid=" + pid.ToString() + " and RID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);


                            sql = "update KeyCusHT_Pay set pid=" + nowpid.ToString() + " where pid=" + pid.ToString() + " and ResumeID=" + rid.ToString();
                            dao.ExecuteNonQuery(sql);

                            // Reached only after all updates for this résumé ran, so i counts
                            // completed moves.
                            i++;

                        }
                       
                    }
                    catch (Exception)
                    {
                        failed = true;
                    }
                }

                // Both updates run as one batch; moving 3 résumés adds 3 to the target's CVCnt and
                // subtracts 3 from the source's, and with i at 0 they change nothing.
                sql = "update KeyProject set CVCnt=CVCnt+" + i.ToString() + " where id=" + nowpid.ToString();   //简历总数

                sql += " update KeyProject set CVCnt=CVCnt-" + i.ToString()+ " where id=" + pid.ToString();   //简历总数
                dao.ExecuteNonQuery(sql);
                
                // Skipped résumés still count as success; only a thrown exception in the loop
                // turns the flag false.
                return new TResult<bool, string>(!failed, "");
            }
            catch (Exception ex)
            { 
                return new TResult<bool, string>(false, "");
            } 
        }



    }



}
