/*
 * For each ID in data.ids, looks up the PID and RID of a KeyProjectResume row and refuses if that
 * pair already exists in KeyPR_Recommend or KeyRecommendC. Otherwise it inserts a KeyRecommendC
 * row with the current user and data.note, and logs a KeyProjectPRNote row that points to it. It
 * then updates status and dates on KeyProjectResume, KeyProject and ZPResumeInfo. The first
 * refusal or exception ends the whole call, and writes already made for earlier IDs stay in place.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SelsaRio.Core;
using SelsaRio.Entity;
using System.Data;
using Newtonsoft.Json;
using SelsaRio.UI.Model;
using MailBee.Mime;
using MailBee.SmtpMail;
using System.Web;

namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {
        public BaseEntity<string, string> RecommendConsultant(dynamic data)
        {
            LsDataAccess.TDataAccess tRsDataAccess = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // Each element is cast to int, so non-numeric IDs fail the cast and end up in the
            // catch below.
            foreach (var i in data.ids)
            {
                int rid = (int)i;

                try
                {
                    // If no row matches, these stay "0" and the checks and inserts below run with
                    // PID=0 and RID=0.
                    string RID = "0";
                    string PID = "0";

                    strSQL = "select PID,RID from KeyProjectResume where ID=" + rid.ToString();
                    SqlDataReader rd = tRsDataAccess.ExecuteReader(strSQL); //根据工单ID找到推荐的简历ID
                    // If several rows matched, the values from the last row read are kept.
                    while (rd.Read())
                    {
                        RID = rd["RID"].ToString();
                        PID = rd["PID"].ToString();
                    }
                    rd.Close();
                    tRsDataAccess.Close();
                    //不操作推荐顾问直接推给企业了
                    strSQL = "select count(1) from KeyPR_Recommend where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                    // This check comes first, so a pair found in both tables gets this message
                    // rather than the KeyRecommendC one.
                    if (int.Parse(tRsDataAccess.ExecuteScalar(strSQL).ToString()) > 0)
                    {
                        return new BaseEntity<string, string> { status = false, data = "", message = "已经推荐给企业不能再操作推荐给顾问" };

                    }

                    //是否已经推荐给顾问了
                    strSQL = "select count(1) from KeyRecommendC where PID=" + PID.ToString() + " and RID=" + RID.ToString();
                    if (int.Parse(tRsDataAccess.ExecuteScalar(strSQL).ToString()) > 0)
                    {
                        return new BaseEntity<string, string> { status = false, data = "", message = "已经操作过推荐顾问" };
                    }

                    // @@IDENTITY in the same batch returns the new row's identity. Single quotes
                    // in the note are doubled to keep the SQL literal intact.
                    strSQL = "insert into KeyRecommendC (PID,RID,RecA0188,RecDate,RecRemark) values (" + PID + "," + RID + "," + user.UserID.ToString() + ",getdate(),'" + data.note.Replace("'", "''") + "'); SELECT @@IDENTITY ";

                    object RecIDResult = tRsDataAccess.ExecuteScalar(strSQL);  //返回推荐顾问的ID
                    // A null or DBNull result skips the note and status updates, yet the loop
                    // continues and the call can still report success.
                    if (!Convert.IsDBNull(RecIDResult) && RecIDResult != null)
                    {
                        string recommendcid = RecIDResult.ToString();

                        // FID ties this note row to the KeyRecommendC row just inserted.
                        strSQL = "insert into KeyProjectPRNote(FID,Flag,PID,RID,Type,ModifyUser,ModifyDate,Remark) values (" + recommendcid + ",1," + PID + "," + RID + ",'RecommendC'," + user.UserID.ToString() + ",getdate(),'" + data.note.Replace("'", "''") + "')";
                        tRsDataAccess.ExecuteNonQuery(strSQL);

                        //推荐顾问简历的时候用工单职能锁定顾问 工单的 0是关闭锁定 1 是开启锁定
                        if (GlobalView.GetProjectTSFlagParam() == "1")
                        {
                            GlobalView.LockFlag5();
                        }

                        // The three updates are joined into one batch and sent with a single
                        // ExecuteNonQuery.
                        strSQL = "update KeyProjectResume set lastupdatedate=getdate(),status='18' where ID=" + rid.ToString();
                        strSQL += " update KeyProject set LastUpdateDate=getdate() where ID=" + PID;

                        // For note "ok" and UserName "u1", LastRemark becomes "ok--u1" followed
                        // directly by the time as yyyy-MM-dd HH:mm. Prefixing "" turns a null
                        // UserName into an empty string.
                        strSQL += " update ZPResumeInfo set ResumeFlag='C',cvstatus='推荐顾问',LastRemark='" + (data.note.Replace("'", "''")) + "--" + ("" + user.UserName).Replace("'", "''") + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "' where ID=" + RID.ToString();
                        tRsDataAccess.ExecuteNonQuery(strSQL);
                    }

                }
                catch (Exception ex)
                {
                    return new BaseEntity<string, string> { status = false, data = "", message = "操作失败:" + ex.Message };
                }
            }
            // Success is returned only after every ID passed both checks without an exception.
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}
