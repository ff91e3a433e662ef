/*
 * Links a key-connection record to a resume, reusing an existing resume matched by mobile number
 * or creating one from the dynamic contact data. When a resume is newly inserted, its ID is
 * written back to the keyconnect row and CandidateLogic.CreA runs for it under a copy of the
 * current user. The connection's KeyCustomer_LS remarks are then copied into ZPResumeInfo_R_N and
 * their count stored on the resume. All statements go in sequence through one TDataAccess
 * instance.
 */
using SelsaRio.Entity;
using SelsaRio.Logic;
using LsDataAccess;
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        #region 通过个人关系维护收集简历
        /// <summary>
        /// Matching uses data.CMobile only, so when CMobile is null a new resume is inserted every
        /// time. Optional fields that are null are left out of the insert entirely.
        /// </summary>
        public void AddResume(dynamic data, int ConnectID, string CustomerID)
        {
            try
            {
                LsDataAccess.TDataAccess TDa = new LsDataAccess.TDataAccess();
                string sql = "";
                // 1.校验简历是否存在，如果存在，则直接返回简历ID并关联
                if (data.CMobile != null)
                {
                    sql = "select ID from zpresumeinfo where A0118='" + SqlText(data.CMobile) + "'";
                    // val is null when no row matches; if several resumes share the mobile, the
                    // first row's ID is the one linked.
                    object val = TDa.ExecuteScalar(sql);
                    if (!Convert.IsDBNull(val) && val != null)
                    {
                        sql = "update keyconnect set resumeid=" + val.ToString() + " where ID=" + ConnectID.ToString();
                        TDa.ExecuteNonQuery(sql);
                        return;
                    }
                }

                // cols and paras grow in step, one column name and one value per field, so their
                // positions stay aligned; e.g. CName "O'Neil" adds ",A0101" and ",'O''Neil'".
                string cols = "insert into zpresumeinfo (CVType,MPC,CreUser";
                string paras = " values (3,0," + user.UserID;
                if (data.CName != null)
                {
                    cols += ",A0101";
                    paras += ",'" + SqlText((string)data.CName) + "'";
                }
                if (data.CDuty != null)
                {
                    cols += ",A0206";
                    paras += ",'" + SqlText(data.CDuty) + "'";
                }
                cols += ",F4";
                // F4 is written on every insert, holding the customer name looked up from
                // CustomerID.
                paras += ",'" + SqlText(GlobalCompany.GetCNameByID(CustomerID.ToString())) + "'";
                if (data.CPhone != null)
                {
                    cols += ",A0116";
                    paras += ",'" + SqlText(data.CPhone) + "'";
                }
                if (data.CQQ != null)
                {
                    cols += ",CVQQ";
                    paras += ",'" + SqlText(data.CQQ) + "'";
                }
                if (data.place != null)
                {
                    cols += ",A0111";
                    paras += ",'" + SqlText(data.place) + "'";
                }
                if (data.dateOfBirth != null)
                {
                    cols += ",A0103";
                    paras += ",'" + SqlText(data.dateOfBirth) + "'";
                }
                if (data.CMobile != null)
                {
                    cols += ",A0118";
                    paras += ",'" + SqlText(data.CMobile) + "'";
                }
                if (data.CEmail != null)
                {
                    cols += ",A0122";
                    paras += ",'" + SqlText(data.CEmail) + "'";
                }
                if (data.note != null)
                {
                    cols += ",lastremark";
                    paras += ",'" + data.note.Replace("'", "''") + "'";
                }
                if (data.CSex != null)
                {
                    cols += ",A0102";
                    paras += ",'" + SqlText(data.CSex) + "'";
                }
                if (data.weixin != null)
                {
                    cols += ",WeiXin";
                    paras += ",'" + SqlText(data.weixin) + "'";
                }
                // RDate and A0117 both receive the same current timestamp; Active is fixed at 1
                // and Status at 0.
                cols += ",RDate,A0117,Active,Status)";
                paras += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',1,0) ";
                // SELECT @@IDENTITY in the same batch returns the new row's identity, which serves
                // as the resume ID below.
                sql = cols + paras + "; SELECT @@IDENTITY ";
                object obj = TDa.ExecuteScalar(sql);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    sql = "update keyconnect set resumeid=" + obj.ToString() + " where ID=" + ConnectID.ToString();
                    TDa.ExecuteNonQuery(sql);
                    var user = new SelsaRio.Entity.User();
                    user.UserID = this.user.UserID;
                    // This copy keeps the current UserID but carries a display name looked up from
                    // it, and CreA runs under it.
                    user.UserName = GlobalView.GetChineseA0101byA0188(this.user.UserID.ToString());
                    var CLogic = new CandidateLogic { user = user };
                    CLogic.CreA(obj.ToString());
                    // One history row is added per KeyCustomer_LS row of this connection, with its
                    // remark placed in both NewContent and F1.
                    sql = "insert into ZPResumeInfo_R_N (ResumeID,NewContent,OldContent,LastUser,LastDate,Type,CVStatus,F1,BDFlag,RMFlag) "
                        + " select " + obj.ToString() + ",remark,'',lsa0188,lsdate,1,'',remark,0,0 from KeyCustomer_LS where CustomerCID=" + ConnectID.ToString();
                    TDa.ExecuteNonQuery(sql);

                    // The count uses the same CustomerCID filter as the copy above, so RemarkCount
                    // equals the number of history rows just added.
                    sql = "select count(1) from KeyCustomer_LS where CustomerCID=" + ConnectID.ToString();
                    int count = int.Parse(TDa.ExecuteScalar(sql).ToString());
                    sql = "update zpresumeinfo set RemarkCount=" + count.ToString() + " where ID=" + obj.ToString();
                    TDa.ExecuteNonQuery(sql);
                }
            }
            catch (Exception ex) { throw; }
        }
        #endregion

        /// <summary>
        /// Null becomes an empty string; any other value is converted with ToString and its single
        /// quotes doubled, e.g. "O'Neil" becomes "O''Neil". Callers add the surrounding quotes
        /// themselves.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
