/*
 * Checks rights and input, then deletes contact-log rows from KeyCustomer_LS. It also builds a
 * department filter from the current user's role assignments. DeleteClientLS picks a permission
 * from data.type, validates the id list, optionally enforces a 24-hour window, and only then
 * deletes. Both methods read the shared user field.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SelsaRio.Entity;
using SelsaRio.Core;
using log4net;
using BelteRix;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using System.IO.Compression;
using Newtonsoft.Json.Converters;
using System.Security.Cryptography;
using System.Timers;
using System.Text.RegularExpressions;
using MailBee.SmtpMail;
using MailBee.Mime;
using System.Diagnostics.Eventing.Reader;
using System.Web;

namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// Builds a WHERE fragment from the department codes of the user's roles, OR-ing prefix
        /// matches; codes A01 and B give " Dept_Code like 'A01%' or Dept_Code like 'B%' ".
        /// </summary>
        private string GetKeyDeptCustomrAssign()
        {
            string policyCondition = "";
            LsDataAccess.TDataAccess tDataAccess2 = new LsDataAccess.TDataAccess();
            string sql2 = "select distinct Dept_Code from KeyDeptCustomrAssign where RoleID in (select ActorID from ySysActorAssign where A0188=" + this.user.UserID.ToString() + ")";
            SqlDataReader rd = tDataAccess2.ExecuteReader(sql2);
            while (rd.Read())
            {
                // Apostrophes are doubled so each code stays inside its SQL literal, and every
                // term ends with " or" for the next one.
                policyCondition = policyCondition + " Dept_Code like '" + rd["Dept_Code"].ToString().Replace("'", "''") + "%' or";
            }
            rd.Close();
            tDataAccess2.Close();
            if (policyCondition.Trim() != "")
            {
                // Cutting two characters removes the trailing "or", leaving a harmless trailing
                // space.
                policyCondition = policyCondition.Substring(0, policyCondition.Length - 2);
            }
            else
            {
                // With no assigned departments the fragment becomes "1=2", which matches no rows
                // and still gives the caller valid SQL to splice in.
                policyCondition = "1=2";
            }
            return policyCondition;
        }

        /// <summary>
        /// A data.type other than "job" or "client" fails with a parameter error before any
        /// database work.
        /// </summary>
        public BaseEntity<string, string> DeleteClientLS(dynamic data)
        {
            LsDataAccess.TDataAccess tDataAccess2 = new LsDataAccess.TDataAccess();
            string sql2 = "";
            if (data.type == "job")
            {
                if (!TWebUser.HaveRight("24010260", user.UserID))
                {
                    return new BaseEntity<string, string>
                    {
                        status = false,
                        data = "",
                        message = "没有权限，请授权删除项目备注权限。"
                    };
                }
            }
            else if (data.type == "client")
            {
                if (!TWebUser.HaveRight("2401010806", user.UserID))
                {
                    return new BaseEntity<string, string>
                    {
                        status = false,
                        data = "",
                        message = "没有权限，请授权删除联系记录权限。"
                    };
                }
            }
            else
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "参数错误"
                };
            }
            string idList = Convert.ToString(data.idlist);
            // Only comma-separated integers, optionally negative and spaced, pass (e.g. "3,
            // 7,-1"), because idList is pasted directly into the IN (...) lists below; null is
            // rejected.
            if (idList == null || !Regex.IsMatch(idList, @"^\s*-?\d+(\s*,\s*-?\d+)*\s*$"))
            {
                return new BaseEntity<string, string>
                {
                    status = false,
                    data = "",
                    message = "参数错误"
                };
            }
            // When the flag is "1", a single row with no lsdate or an hour difference above 24
            // (e.g. 25) blocks the whole delete.
            if (GlobalView.GetLSRLSNoteFlagParam() == "1")
            {
                sql2 = "select count(1) from KeyCustomer_LS  where id in (" + idList + ") and (lsdate is null or datediff(Hour,lsdate,getdate())>24)";
                string num = tDataAccess2.ExecuteScalar(sql2).ToString();
                if (num != "0")
                {
                    return new BaseEntity<string, string>
                    {
                        status = false,
                        data = "",
                        message = "只能新增者在24小时内才能删除"
                    };
                }
            }
            // Ids with no matching row are simply not deleted, and success is still returned.
            sql2 = "delete from KeyCustomer_LS where ID in (" + idList + ")";
            tDataAccess2.ExecuteNonQuery(sql2);
            return new BaseEntity<string, string>
            {
                status = true,
                data = "",
                message = "成功"
            };
        }
    }
}
