/*
 * Hands a user's work over to other users by running SQL statements, one after another, through a
 * single data-access object. It copies project-group rows to each job user and appends client user
 * IDs to maintenance lists on customers and contact records. It also sets the BD user to the first
 * client ID and can mark the user's projects as shared. AddPhoneInWhite posts a phone list as a
 * JSON form field to a remote endpoint and reads the status from the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelsaRio.Core;
using SelsaRio.Entity;

namespace SelsaRio.Logic
{
    public partial class UserLogic:BaseLogic
    {
        public SelsaRio.Entity.BaseEntity1<string, string> HandOver(dynamic data)
        {
            LsDataAccess.TDataAccess pData = new LsDataAccess.TDataAccess();
            string sSql = "";
            // int.Parse throws on a missing or non-numeric overuserid, so no statement runs in
            // that case.
            int PUserID = int.Parse(data.overuserid.ToString());
            if (data.jobs != null)
            {
                // Entries that don't parse as integers are skipped. A duplicate entry inserts the
                // copied rows a second time.
                foreach (string vString in data.jobs)
                {
                    int iJobUser;
                    if (!int.TryParse(vString, out iJobUser))
                    {
                        continue;
                    }
                    sSql = "insert into keyprojectgroup (PID,A0188,Flag,Type)  select pid," + iJobUser.ToString() + ",flag,type from keyprojectgroup where a0188=" + PUserID.ToString();
                    pData.ExecuteNonQuery(sSql);
                }
            }

            string strJob = "";
            string strBD = "";
            if (data.clients != null)
            {
                foreach (string vString in data.clients)
                {
                    int iClientUser;
                    if (!int.TryParse(vString, out iClientUser))
                    {
                        continue;
                    }
                    // For clients "5", "x", "7", strJob becomes "5,7," and strBD becomes "5", the
                    // first valid ID.
                    strJob = strJob + iClientUser.ToString() + ",";
                    if (strBD == "")
                    {
                        strBD = iClientUser.ToString();
                    }
                }

                // The trailing comma in strJob keeps every ID comma-terminated, which the LIKE
                // matches below depend on.
                sSql = "update keycustomer set maintenanceperson=isnull(maintenanceperson,'')+'" + strJob + "' where CCreater=" + PUserID.ToString();//将新入职人员接管相关人员客户
                pData.ExecuteNonQuery(sSql);

                // The BD user changes only when at least one client ID parsed.
                if (strBD != "")
                {
                    sSql = "update keycustomer set BDUser=" + strBD + " where (CCreater=" + PUserID.ToString() + " or BDUser=" + PUserID.ToString() + ")";//修改BD人员
                    pData.ExecuteNonQuery(sSql);
                }

                // Prefixing a comma lets the first ID match as well: "9,3," becomes ",9,3,", which
                // matches '%,9,%' for user 9. Excluding the creator stops customers already
                // updated above from getting the list twice.
                sSql = "update keycustomer set maintenanceperson=isnull(maintenanceperson,'')+'" + strJob + "' where ','+isnull(maintenanceperson,'') like '%," + PUserID.ToString() + ",%' and CCreater<>" + PUserID.ToString();//接管相关人员被维护人的客户
                pData.ExecuteNonQuery(sSql);

                sSql = "update keyconnect set MaintenanceUser=isnull(MaintenanceUser,'')+'" + strJob + "' where CreUser=" + PUserID.ToString();//将新入职人员接管相关人员联系记录
                pData.ExecuteNonQuery(sSql);

                // Same comma-matching rule as for customers, applied to contact records.
                sSql = "update keyconnect set MaintenanceUser=isnull(MaintenanceUser,'')+'" + strJob + "' where ','+isnull(MaintenanceUser,'') like '%," + PUserID.ToString() + ",%' and CreUser<>" + PUserID.ToString();//接管相关人员被维护人的联系记录
                pData.ExecuteNonQuery(sSql);
            }
            // The flag must equal the string "1"; any other value leaves the projects unchanged.
            if (data.opennet != null && data.opennet == "1")
            {
                sSql = "update keyproject set share=1 where id in (select pid from keyprojectgroup where a0188=" + PUserID.ToString() + ")";
                pData.ExecuteNonQuery(sSql);
            }
            
            // Success is reported without checking the results of the statements.
            return new Entity.BaseEntity1<string, string>()
            {
                status = true
                ,
                data = ""
                ,
                message="操作成功"
            };
        }

        public void AddPhoneInWhite(string strPhone)
        {
            string strPhoneCols = strPhone;

            string strPhoneTypeCols = "移动";
            string sCheckred = "";

                sCheckred = "http://203.0.113.10:5625/ParserResume/updatewhitePhone";
                String strPost1 = "{\"phonelist\":\"" + strPhoneCols + "\",\"phoneType\":\"" + strPhoneTypeCols + "\"}";
                var paramList1 = new List<FormItemModel>();
                paramList1.Add(new FormItemModel { Key = "data", Value = strPost1 });
                // The three null arguments and the 20000 timeout are passed straight to PostForm;
                // a null result skips parsing.
                string result = PhoneLogic.PostForm(sCheckred, paramList1, null, null, null, 20000);
                if (result != null)
                {
                    try
                    {
                        var jRecord = Newtonsoft.Json.Linq.JObject.Parse(result);
                        // The reply's status is compared case-insensitively with "true".
                        if (("true").Equals(jRecord["status"].ToString().ToLower()))
                        {
                            // Errors from parsing the reply or from missing keys are caught and
                            // ignored, so the caller gets no signal.
                            string sUserCol = jRecord["data"].ToString();
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

        }
    }
}
