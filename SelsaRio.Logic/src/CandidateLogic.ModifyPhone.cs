/*
 * Saves a new phone number on a resume record and returns an anonymous result with success, valid
 * and strMsg. Two optional checks run first, each switched on by a global parameter equal to "1":
 * an editor-rights check, then a mobile-format check on cd.mobile. Only after both pass is
 * cd.phone checked for length 11. If it is, a history row holding the new and old A0118 values is
 * written before ZPResumeInfo is updated.
 */
using System;
using System.Linq;
using Aspose.Cells;
using System.Data.OleDb;
using System.Data;
using System.IO.Compression;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.Common;
using System.Globalization;
using Newtonsoft.Json.Linq;
using SelsaRio.Core;

namespace SelsaRio.Logic
{
    /// <summary>
    /// 职新版候选人
    /// </summary>
    public partial class CandidateLogic : BaseLogic
    {
        // <summary>
        //保存简历手机号码修改
        /// </summary> 
        /// <returns></returns>
        public object ModifyCandidatePhone(dynamic cd)
        {
            LsDataAccess.TDataAccess oTDataAccess = new LsDataAccess.TDataAccess();

            string strSQL;

            //判断是该简历创建者
            if (GlobalView.GetCVModifyRightFlagParam() == "1")//配置参数是1，需要判断创建者
            {
                if (user.UserID != -99) //非游客
                {
                    try
                    {
                        // ToRecordId runs inside the try here, so a bad id is caught and the
                        // rights check is skipped rather than failing the call.
                        strSQL = "select creuser from zpresumeinfo where id=" + ToRecordId(cd.id);
                        object objPubUser = oTDataAccess.ExecuteScalar(strSQL);
                        if (!(Convert.IsDBNull(objPubUser) || (objPubUser == null)))
                        {
                            // When the stored creator is not the current user, the request passes
                            // only if A01 has a row for the current user's A0188 under that user's
                            // table filter.
                            if (objPubUser.ToString() != user.UserID.ToString())
                            {
                                //判断所有者
                                strSQL = "select count(1) from a01 where (" + TWebUser.GetTableFilter("", "A01", user.UserID) + ") and A0188=" + user.UserID.ToString();
                                if (oTDataAccess.ExecuteScalar(strSQL).ToString() == "0")
                                {
                                    return new
                                    {
                                        success = false,
                                        valid = "",
                                        strMsg = "简历编辑，只有创建者或创建者的上级才能操作"
                                    };
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
 
                    }

                }

            }


            if (GlobalView.GetPhoneLengthFlagParam() == "1")
            {
                if (cd.mobile != null && cd.mobile.ToString().Trim() != "")
                {
                    string lsPhone = (string)cd.mobile.ToString().Trim();

                    // Accepts only 11 digits starting with "1", so "13800000000" passes and
                    // "12345" is rejected. A value starting with "00", such as "0086...", is let
                    // through as a landline.
                    if (lsPhone.Length != 11 || lsPhone.Substring(0,1)!="1" || !(TWebShareData.IsNum(lsPhone)))
                    {

                        //如果是00开头，则理解为座机
                        if (lsPhone.IndexOf("00") != 0) 
                        {
                            return new
                            {
                                success = false,
                                valid = "",
                                strMsg = "手机只能是十一位数字才能保存"
                            };
                        }
                        

                    }
                }
            }


            // Only cd.phone is saved. cd.mobile above is checked but not stored.
            if (cd.phone.Length == 11)
            {
                string lsId = ToRecordId(cd.id);

                // The note row must be inserted before the update so that OldA0118 still reads the
                // previous A0118. Doubling single quotes keeps the phone inside its SQL literal.
                strSQL = "insert into ZPResume_M_Note (LastUser,LastDate,ResumeID,NewA0118,OldA0118) " +
                         " select " + user.UserID.ToString() + ",getdate(),ID,'" + (cd.phone).Replace("'","''") + "',A0118 from ZPResumeInfo where ID=" + lsId;
                oTDataAccess.ExecuteNonQuery(strSQL);

                strSQL = "update ZPResumeInfo set A0118='" + (cd.phone).Replace("'","''") + "' where ID=" + lsId;

                oTDataAccess.ExecuteNonQuery(strSQL);
            }
            else
            {
                return new
                {
                    success = false,
                    valid = "",
                    strMsg = "保存不成功，请确认手机号码是11位。"
                };
            }

            return new
            {
                success = true,
                valid = "",
                strMsg = "保存成功"
            }; 
        }

        /// <summary>
        /// NumberStyles.Integer allows surrounding whitespace and a leading sign, so " 42 " becomes
        /// "42". Non-integer or out-of-range input throws FormatException or OverflowException.
        /// </summary>
        private static string ToRecordId(object id)
        {
            long lId = long.Parse(id.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            return lId.ToString(CultureInfo.InvariantCulture);
        }

        
    }
}
