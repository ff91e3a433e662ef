/*
 * Saves who may maintain and who may view a company's organization map. After a fixed right check,
 * and a maintainer check when a global flag is "1", the request's CreUser and sharelist arrays
 * become comma-terminated, de-duplicated ID lists. One update then writes both lists and the share
 * flag to the keycustomer row.
 */
using System;
using System.Linq;
using System.Web;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.UI.Model;
using Newtonsoft.Json;

namespace SelsaRio.Logic.OA
{
    public partial class KeyConnectLogic : BaseLogic
    {
        /// <summary>
        /// Returns status false with a message when a check fails, and status true after the
        /// update; data is always empty.
        /// </summary>
        public BaseEntity<string,string> MappingRight(dynamic data)
        {
              if(!TWebUser.HaveRight("24010157",user.UserID)) return new BaseEntity<string, string>() { status = false, data = "", message = "没有权限操作，请联系系统管理员授权" };              
             
              TDataAccess _db = new TDataAccess();
                 
                 string sql="";
                 
                 // A caller whose ID is -99 skips the maintainer check.
                 if (GlobalView.GetMappingRightFlagParam() == "1" && user.UserID != -99)
                 {
                     // The check passes when no maintainer is set yet, or when the caller's ID is
                     // one of the entries of the comma-terminated list.
                     sql = "select count(1) from keycustomer where id=" + Convert.ToInt64(data.companyId.ToString()) + " and (isnull(MapMaintenanceUser,'')='' or ','+isnull(MapMaintenanceUser,'') like '%," + user.UserID.ToString() + ",%')";
                 // A count of 0 means the caller may not edit this company's map, so nothing is
                 // written.
                 if (_db.ExecuteScalar(sql).ToString() == "0") return new BaseEntity<string, string>() { status = false, data = "", message = "公司组织架构图设置了维护人，只有维护人才能修改权限" };
                 }     
                 
                 // The caller always heads the maintainer list, so a save never drops their own
                 // access.
                 string shareList=user.UserID.ToString() + ",";
                 string borialist = "";

                 if (data.CreUser != null && data.CreUser.ToString() != "" && data.CreUser.ToString() != "0")
                 {
                     // Any exception while iterating, such as a non-string element, is swallowed,
                     // and the lists keep what was appended so far.
                     try
                     {
                         foreach (string s in data.CreUser)
                         {
                             // Commas on both sides match whole entries only, so with "5," the
                             // entry "5" is skipped but "55" is added. Entries are appended
                             // untrimmed. For example, caller 5 and CreUser ["7","5"] give "5,7,".
                             if (s.Trim() != "" && ("," + shareList).IndexOf("," + s.Trim() + ",") < 0)
                             {
                                 shareList = shareList + s + ",";
                             }
                         }

                         // The viewer list is only built when CreUser is non-empty; otherwise it
                         // is saved empty.
                         if (data.sharelist != null && data.sharelist.ToString() != "" && data.sharelist.ToString() != "0")
                         {
                             foreach (string s in data.sharelist)
                             {
                                 if (s.Trim() != "" && ("," + borialist).IndexOf("," + s.Trim() + ",") < 0)
                                 {
                                     borialist = borialist + s + ",";
                                 }
                             }
                         }
                     }
                     catch (Exception)
                     {
                     }
                 }

                 // Without an ishare value the share flag is stored as 0.
                 string mapshare = "0";
                 if (data.ishare != null && data.ishare.ToString() != "")
                 {
                     mapshare = data.ishare.ToString();
                 }
                     
                 sql = "Update KeyCustomer set MapMaintenanceUser='" + shareList.Replace("'", "''") + "',MapShareList='" + borialist.Replace("'", "''") + "',MapShare=" + Convert.ToInt32(mapshare) + " where id=" + Convert.ToInt64(data.companyId.ToString());
                 
                 _db.ExecuteNonQuery(sql);                     
                     
                              
                 return new BaseEntity<string, string>() { status = true, data = "", message = "保存成功" };             
        }
    }

}
