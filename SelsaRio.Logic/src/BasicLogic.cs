/*
 * Handles a call-event JSON body and reads or rewrites hierarchical codes (BM0000/ParentBM) in
 * department, project and document-map tables through TDataAccess using concatenated SQL. Every
 * value placed inside a SQL literal goes through SqlQuote first. The three ChangeBMAndParentBM
 * variants share one algorithm: pick the first free two-digit suffix under the new parent, update
 * the row, then recurse into the rows that still point at the old code. MoveDeptCompany is the
 * public entry that turns request data into a company-department move.
 */
using System;
using System.Linq;
using System.Web;
using SelsaRio.Core;
using SelsaRio;
using SelsaRio.Entity;
using System.Data;
using SelsaRio.UI.Model;
using System.Runtime.Caching;
using System.Web.Caching;
using System.Net.Mail;
using LsDataAccess;
using Newtonsoft.Json.Linq;

namespace SelsaRio.Logic
{
    public partial class BasicLogic : BaseLogic
    {
        /// <summary>
        /// Parses the request body and returns an actions object only when notificationMode is
        /// "Block"; every other mode reads the event fields and returns null. Each key read with
        /// ToString must be present, because a missing key yields null and the call throws
        /// NullReferenceException.
        /// </summary>
        public JObject onCallEvent(string jsonBody)
        {
            JObject job = JObject.Parse(jsonBody);
            var appKey = job["appKey"].ToString();
            JObject calLEvent = JObject.Parse(job["callEvent"].ToString());
            var callIdentifier = calLEvent["callIdentifier"].ToString();
            var notificationMode = calLEvent["notificationMode"].ToString();
            var calling = calLEvent["calling"].ToString();
            JObject jo;
            JArray ja;
            JObject jb;
            JObject jb2;
            // The Block reply is an "actions" array holding two entries in order: a Record
            // operation, then a vNumberRoute operation with a fixed routing address.
            if ("Block".Equals(notificationMode))
            {
                jo = new JObject();
                ja = new JArray();
                jb = new JObject();
                jb.Add("operation", "Record");
                ja.Add(jb);
                jb2 = new JObject();
                jb2.Add("operation", "vNumberRoute");
                jb2.Add("routingAddress", "8610000000000");
                ja.Add(jb2);
                jo.Add("actions", ja);
                return jo;
            }

            // These fields are read only after the Block check, so a Block event needs just
            // appKey, callIdentifier, notificationMode and calling.
            var called = calLEvent["called"].ToString();
            var virtualNumber = calLEvent["virtualNumber"].ToString();
            var eventLog = calLEvent["event"].ToString();
            var timeStamp = calLEvent["timeStamp"].ToString();
            if (notificationMode.Equals("Notify"))
            {
                var isRecord = calLEvent["isRecord"].ToString();
            }

            // extInfo and its extParas are stored as JSON text, so each is parsed again before its
            // entries are read.
            JObject job2 = JObject.Parse(calLEvent["extInfo"].ToString());
            var rawCalling = job2["rawCalling"].ToString();
            var rawCallingNOA = job2["rawCallingNOA"].ToString();
            var rawCalled = job2["rawCalled"].ToString();
            var rawCalledNOA = job2["rawCalledNOA"].ToString();
            JArray ja2 = JArray.Parse(job2["extParas"].ToString());
            // Exception and Release events both walk extParas, where each entry must carry "key"
            // and "value".
            if (eventLog.Equals("Exception"))
            {
                for (int j = 0; j < ja2.Count; j++)
                {
                    JObject job3 = JObject.Parse(ja2[j].ToString());
                    var key = job3["key"].ToString();
                    var value = job3["value"].ToString();
                }
            }
            if (eventLog.Equals("Release"))
            {
                for (int j = 0; j < ja2.Count(); j++)
                {
                    JObject job3 = JObject.Parse(ja2[j].ToString());
                    var key = job3["key"].ToString();
                    var value = job3["value"].ToString();
                }
            }

            // Notify and any other non-Block mode reach this point and return null to the caller.
            return null;
        }

        public object GetGUID()
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            sql = "select paramvalue from ysysparams where paramname='SystemGUID'";
            object obj = da.ExecuteScalar(sql);
            // A missing row or a NULL column both become an empty string.
            if (Convert.IsDBNull(obj) || obj == null) obj = "";
            // The result is always marked successful; when no SystemGUID parameter exists, its
            // second value is empty.
            return new TResult<bool, string, string>(true, obj.ToString(), "");
        }

        private static string SqlQuote(string value)
        {
            // Doubles each single quote so the value stays inside a SQL string literal, for
            // example O'Brien becomes O''Brien; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Moves the row strID under strParentBM and gives it a new code, then renames its
        /// descendants level by level. strBM is the row's current code, which its children still
        /// hold as their ParentBM.
        /// </summary>
        private bool ChangeBMAndParentBM(string strID, string strBM, string strParentBM, string strCompanyID)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string newBM = "";
            sql = "select BM0000 from BM_DEPTCompanyAll where CompanyID='" + SqlQuote(strCompanyID) + "' and ParentBM='" + SqlQuote(strParentBM) + "'";
            // The siblings under the target parent are loaded once, before the update, and then
            // filtered in memory for each candidate code.
            DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            for (int ii = 10; ii < 100; ii++)
            {
                // Candidate codes are the parent code plus 10 to 99. With parent "0110" and
                // "011010" and "011011" taken, the row gets "011012"; with an empty parent, the
                // codes are "10" to "99".
                dv.RowFilter = "BM0000='" + SqlQuote(strParentBM) + ii + "'";
                // If all 90 suffixes are taken, no update happens and newBM stays empty, so the
                // move fails below and the entry and its children keep their codes.
                if (dv.Count < 1)
                {
                    newBM = strParentBM + ii;
                    sql = "update BM_DEPTCompanyAll set BM0000='" + SqlQuote(newBM) + "',ParentBM='" + SqlQuote(strParentBM) + "' where id='" + SqlQuote(strID) + "'";
                    da.ExecuteNonQuery(sql);
                    break;
                }
            }
            if (newBM == "") return false;

            // The children are looked up by the old code strBM, which still matches because only
            // the moved row has been updated so far. Each child is then placed under newBM and
            // given its own suffix in turn.
            sql = "select ID,BM0000 from BM_DEPTCompanyAll where CompanyID='" + SqlQuote(strCompanyID) + "' and ParentBM='" + SqlQuote(strBM) + "'";
            DataView dv2 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView dr in dv2)
            {
                ChangeBMAndParentBM(dr["id"].ToString(), dr["BM0000"].ToString(), newBM, strCompanyID);
            }
            return true;
        }

        /// <summary>
        /// Uses the same move-and-renumber walk on project departments, scoped by ProjectID. A
        /// non-empty strFirstBM is written as the row's code instead of the generated one, but only
        /// when a free suffix exists.
        /// </summary>
        private bool ChangeBMAndParentBMForProject(string strID, string strBM, string strParentBM, string strProjectID, string strFirstBM)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string newBM = "";
            sql = "select BM0000 from BM_DEPTProjectAll where ProjectID='" + SqlQuote(strProjectID) + "' and ParentBM='" + SqlQuote(strParentBM) + "'";
            DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            for (int ii = 10; ii < 100; ii++)
            {
                dv.RowFilter = "BM0000='" + SqlQuote(strParentBM) + ii + "'";
                if (dv.Count < 1)
                {
                    newBM = strParentBM + ii;
                    if (strFirstBM != "")
                    {
                        sql = "update BM_DEPTProjectAll set BM0000='" + SqlQuote(strFirstBM) + "',ParentBM='" + SqlQuote(strParentBM) + "' where id='" + SqlQuote(strID) + "'";
                        da.ExecuteNonQuery(sql);
                        newBM = strFirstBM;
                        break;
                    }

                    sql = "update BM_DEPTProjectAll set BM0000='" + SqlQuote(newBM) + "',ParentBM='" + SqlQuote(strParentBM) + "' where id='" + SqlQuote(strID) + "'";
                    da.ExecuteNonQuery(sql);
                    break;
                }
            }
            if (newBM == "") return false;

            sql = "select ID,BM0000 from BM_DEPTProjectAll where ProjectID='" + SqlQuote(strProjectID) + "' and ParentBM='" + SqlQuote(strBM) + "'";
            DataView dv2 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView dr in dv2)
            {
                // Descendants always get generated codes, so strFirstBM is passed as empty here.
                ChangeBMAndParentBMForProject(dr["id"].ToString(), dr["BM0000"].ToString(), newBM, strProjectID, "");
            }
            return true;
        }

        /// <summary>
        /// Uses the same walk on document-map entries, scoped by ListID, with the same strFirstBM
        /// override for the top row only.
        /// </summary>
        private bool ChangeBMAndParentBMForDocumentMap(string strID, string strBM, string strParentBM, string strListID, string strFirstBM)
        {
            TDataAccess da = new TDataAccess();
            string sql = "";
            string newBM = "";
            sql = "select BM0000 from BM_DocumentMapAll where ListID='" + SqlQuote(strListID) + "' and ParentBM='" + SqlQuote(strParentBM) + "'";
            DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            for (int ii = 10; ii < 100; ii++)
            {
                dv.RowFilter = "BM0000='" + SqlQuote(strParentBM) + ii + "'";
                if (dv.Count < 1)
                {
                    newBM = strParentBM + ii;
                    if (strFirstBM != "")
                    {
                        sql = "update BM_DocumentMapAll set BM0000='" + SqlQuote(strFirstBM) + "',ParentBM='" + SqlQuote(strParentBM) + "' where id='" + SqlQuote(strID) + "'";
                        da.ExecuteNonQuery(sql);
                        newBM = strFirstBM;
                        break;
                    }

                    sql = "update BM_DocumentMapAll set BM0000='" + SqlQuote(newBM) + "',ParentBM='" + SqlQuote(strParentBM) + "' where id='" + SqlQuote(strID) + "'";
                    da.ExecuteNonQuery(sql);
                    break;
                }
            }
            if (newBM == "") return false;

            sql = "select ID,BM0000 from BM_DocumentMapAll where ListID='" + SqlQuote(strListID) + "' and ParentBM='" + SqlQuote(strBM) + "'";
            DataView dv2 = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
            foreach (DataRowView dr in dv2)
            {
                ChangeBMAndParentBMForDocumentMap(dr["id"].ToString(), dr["BM0000"].ToString(), newBM, strListID, "");
            }
            return true;
        }

        /// <summary>
        /// Sets the caller's CompanyID from the request, then moves the department given by
        /// IDENTITY (row id) and id (current code) under parent_id within that company.
        /// </summary>
        public BaseEntity<string, string> MoveDeptCompany(dynamic data, ref int CompanyID)
        {
            CompanyID = data.companyid;
            string strParentID = "";
            // A parent_id of "0" means the top level, which is stored as an empty ParentBM.
            if (data.parent_id != null && data.parent_id == "0") strParentID = "";
            else strParentID = data.parent_id;
            // A false result means no free suffix from 10 to 99 was left under the target parent;
            // the failure message says that this level's codes are used up.
            if (!ChangeBMAndParentBM(data.IDENTITY.ToString(), data.id, strParentID, data.companyid.ToString()))
                return new BaseEntity<string, string> { status = false, data = "", message = "该级编码已用完" };

            return new BaseEntity<string, string> { status = true, data = "", message = "操作成功" };
        }
    }
}
