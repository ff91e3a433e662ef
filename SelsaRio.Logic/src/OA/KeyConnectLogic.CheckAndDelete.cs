/*
 * Checks whether an email or mobile value is already used by a contact in keyconnect, and deletes
 * contacts or contracts after a user-rights check. After a delete, the owning customer's counter
 * in KeyCustomer is recounted. Each method opens its own TDataAccess and builds SQL text directly,
 * so no state is shared between calls. The counters LSRCnt and HTCnt are rewritten from a fresh
 * count after the delete rather than decremented, so they reflect the rows that remain.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Drawing.Imaging;
using System.Web.Util;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.ConvertModels;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// Returns an anonymous object whose status is true only when a matching row is found; an
        /// email without '@', a short mobile number, or a linkedin check returns false without
        /// querying.
        /// </summary>
        public object CheckOpen(Check check)
        {
            TDataAccess dataAccess = new TDataAccess();
            string strsql = "";
            string strvalue = "";
            if (check.value != null)
            {
                // A null value leaves strvalue empty, which then fails both the email and the
                // mobile length checks.
                strvalue = check.value.ToString();
            }
            switch (check.type)
            {
                case "email":
                    // Only the presence of '@' is tested, so "a@b" passes.
                    if (strvalue.IndexOf("@") < 0)
                    {
                        return new { status = false };
                    }
                    else 
                    {
                        // Single quotes are doubled to keep the value inside the SQL literal, so
                        // O'Neil becomes O''Neil.
                        strsql = "select ID from keyconnect where CEmail='" + strvalue.Replace("'", "''") + "'"; 
                    }
                    break;
                case "linkedin":
                    return new { status = false };
                case "mobile":
                    // The length is taken after trimming, so a 10-digit number such as
                    // "1381234567" returns false.
                    if (strvalue.Trim().Length < 11)
                    {
                        return new { status = false };
                    }
                    else
                    {
                        strsql = "select ID from keyconnect where CMobile='" + strvalue.Replace("'", "''") + "'";
                    }
                    break;
            }
            object strID = dataAccess.ExecuteScalar(strsql);
            // Both DBNull and null mean no row matched.
            if (!Convert.IsDBNull(strID) && strID != null)
            {
                return new { status = true };
            }
            else
            {
                return new { status = false };
            }
        }

        public BaseEntity<string, string> DeleteKeyConnect(dynamic data)
        {
            if (!TWebUser.HaveRight("2401010606", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限删除客户联系人，请联系系统管理员授权。" };
            }
            TDataAccess dataAccess = new TDataAccess();
            string strsql = "";
            string strfid = "";
            // Builds a comma list: ids [3,7] give "3,7,", and the Substring below drops the
            // trailing comma.
            foreach (int id in data.ids)
            {
                strfid += id.ToString() + ",";
            }
            if (strfid != "")
            {
                strsql = "select FID from KeyConnect where ID in (" + strfid.Substring(0, strfid.Length - 1) + ")";
                // FID is read before the delete because the deleted rows can no longer supply
                // their parent afterwards; ExecuteScalar gives the first row's value.
                object obj = dataAccess.ExecuteScalar(strsql);
                strsql = "delete from KeyConnect where ID in (" + strfid.Substring(0, strfid.Length - 1) + ")";
                dataAccess.ExecuteNonQuery(strsql);
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    // LSRCnt becomes the number of contacts still under that FID.
                    strsql = "update keycustomer set LSRCnt=" + dataAccess.ExecuteScalar("select count(1) from keyconnect where fid=" + obj.ToString()) + " where ID=" + obj.ToString();
                    dataAccess.ExecuteNonQuery(strsql);
                }
                
            }
            // Success is also returned when ids is empty and nothing was run.
            return new BaseEntity<string, string> { status = true, data = "", message = "保存成功" };
        }

        public BaseEntity<string, string> DeleteClientHT(dynamic data)
        {
            if (!TWebUser.HaveRight("2401011203", user.UserID))
            {
                return new BaseEntity<string, string> { status = false, data = "", message = "没有权限删除合同，请联系系统管理员授权。" };
            }
            TDataAccess dataAccess = new TDataAccess();
            string strsql = "";
            foreach (int id in data.ids)
            {
                // The customer is looked up for each id before deleting it; ids with no row are
                // skipped.
                strsql = "select CustomerID from KeyCustomer_HT where ID=" + id.ToString();
                object strCustomerID = dataAccess.ExecuteScalar(strsql);
                
                if (!Convert.IsDBNull(strCustomerID) && strCustomerID != null)
                {
                    strsql = "delete from KeyCustomer_HT where ID=" + id.ToString();
                    // The customer is recounted only when the delete reports success.
                    if (dataAccess.ExecuteNonQuery(strsql))
                    {
                        // HTCnt becomes the remaining contract count for that customer, so a
                        // repeated id still leaves the right total.
                        strsql = "update KeyCustomer set HTCnt=" + dataAccess.ExecuteScalar("select count(ID) from KeyCustomer_HT where CustomerID=" + strCustomerID.ToString()) + " where ID=" + strCustomerID.ToString();
                        dataAccess.ExecuteNonQuery(strsql);
                    }                    
                }
            }
            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}
