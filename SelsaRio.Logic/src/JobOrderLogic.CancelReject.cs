/*
 * Undoes a rejection of a resume. It looks up the reject note stored against the given record,
 * then deletes that note and its linked rows. It puts the previous status back on both resume
 * tables and, depending on a setting, records a note of the cancellation.
 */
#region 使用类库

using SelsaRio.Entity; using System; using System.Collections.Generic; using System.Linq; using System.Text;
using System.Web;
using System.Data.SqlClient;
using SelsaRio.Core;
using Microsoft.VisualBasic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LsDataAccess;

using System.Net.Mail;
using System.Runtime.Caching;






#endregion


namespace SelsaRio.Logic
{
    public partial class JobOrderLogic : BaseLogic
    {


        public BaseEntity<string, string> CancelReject(dynamic data)
        {
            #region 变量声明
            TDataAccess da = new TDataAccess();
            string sql = "";


            // These defaults stay in place when no reject note is found, so the later statements
            // then target ID 0.
            string fid = "0";
            string oldStatus = "";
            string rid = "0";
            string pid = "0";
            string remark = "";

            #endregion

            string id = data.id.ToString();
            long idValue;
            // A non-numeric id is replaced with -1, so only digits reach the query text.
            if (!long.TryParse(id, out idValue))
            {
                id = "-1";
            }

            sql = "select Remark,NoteContent,ID,isnull(OldPRStatus,'') OldPRStatus,RID,PID from KeyProjectPRNote where FID=" + id + " and Type='Reject'";
            SqlDataReader reader = da.ExecuteReader(sql);
            // If several reject notes match, the values from the last row read are the ones used.
            while (reader.Read())
            {
                fid = reader["ID"].ToString();
                oldStatus = reader["OldPRStatus"].ToString();
                rid = reader["RID"].ToString();
                pid = reader["PID"].ToString();
                remark = reader["Remark"].ToString();
                string czlog = reader["NoteContent"].ToString();
            }
            // The reader and connection are closed before the same data access object runs the
            // next statements.
            reader.Close();
            da.Close();

            // The statements are joined into one batch. The status restore is included only when a
            // previous status was saved.
            sql = "delete from KeyProjectPRNote where ID=" + fid + "";
            if (oldStatus != "")
            {
                sql += " update KeyProjectResume set Status='" + oldStatus.Replace("'", "''") + "',RejectStatus=null where ID=" + id + "";
            }

            sql += " delete from zpresumeinfo_r_n where type=95 and fid=" + fid + "";
            da.ExecuteNonQuery(sql);


            // This runs even when no previous status was found, in which case an empty string is
            // passed to the mapping.
            sql = "update zpresumeinfo set cvstatus='" + GlobalView.BMKeyProjectResumeStatusBMToMC(oldStatus).Replace("'", "''") + "',LastRemark='' where id=" + rid + "";
            da.ExecuteNonQuery(sql);
            if (GlobalView.GetCancelRejectFlagParam() == "1")
            {
                // The previous remark is carried into the new note's content.
                sql = "insert into KeyProjectPRNote (FID,Flag,PID,RID,NoteType,ModifyUser,ModifyDate,Type,NoteContent,NoteStatus,NoteDate) values (0,1," + pid + "," + rid + ",'取消淘汰'," + user.UserID + ",getdate(),'Note','原来备注：" + remark.Replace("'", "''") + "','','')";
                da.ExecuteNonQuery(sql);
            }

            // The result is fixed and does not depend on what the statements did.
            BaseEntity<string, string> entity = new BaseEntity<string, string>() { status = true, data = "", message = "操作成功" };
            return entity;
        }

        
    }
}
