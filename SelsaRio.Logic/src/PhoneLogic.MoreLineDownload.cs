/*
 * Pulls call-record details from an HTTP call-record service into the HuaWeiRecord table, and
 * starts a background clean-up of the site's file folder. The download methods use the isdownload
 * column as a small state machine: null means waiting, 2 means sent to the service without being
 * filled, and 1 means filled. Each pass first puts recently claimed rows back to null. It then
 * reads waiting rows, sends their sessionIds in batches of up to 50 and writes back each returned
 * record. Last, it marks the whole batch 2, and that mark leaves rows already at 1 unchanged.
 * EliminateHardSpace shares class-level timestamp fields with later calls to throttle itself, and
 * hands the deletion to its own thread.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LsDataAccess;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;
using Key.JL.Connect;

namespace SelsaRio.Logic
{
    public partial class PhoneLogic : BaseLogic
    {
        /// <summary>
        /// Returns an anonymous success/data/message object. success true only means the delete
        /// thread was started, because the deletion runs after the response is built.
        /// </summary>
        public object EliminateHardSpace()
        {
            try
            {
                // A demo system, or a positive MaxOnlineUsers, reports success straight away and
                // deletes nothing.
                if (GlobalView.GetDemoSystemFlagParam() == "1" || TDataAccess.MaxOnlineUsers > 0)
                {
                    return new { success = true, data = "", message = "操作成功" };
                }
                // Only the account whose UserID is -99 may start the clean-up; every other user
                // gets a refusal message.
                if (user.UserID != -99)
                {
                    return new { success = false, data = "", message = "只有Administrator帐号才能操作。" };
                }

                // The first call only arms the throttle flag and records the time. It is not
                // refused, since no earlier run exists to wait for.
                if (FirstEliminateHardSpaceTime == 0)
                {
                    FirstEliminateHardSpaceTime = 1;
                    EliminateHardSpaceTime = System.DateTime.Now;
                }
                else
                {
                    // Compare returns 1 when the last start is later than now minus three hours.
                    // For example, last start 10:00 and now 12:00 gives a cutoff of 09:00; 10:00
                    // is later, so the call is refused. At 13:30 the cutoff is 10:30 and the call
                    // goes ahead.
                    if (DateTime.Compare(EliminateHardSpaceTime, System.DateTime.Now.AddHours(-3))==1)
                    {
                        return new { success = false, data = "", message = "缓存正在删除中或等待三小时后再点" };
                    }
                }
                // The start time is stamped before the thread launches, so a second click that
                // arrives during the deletion already hits the three-hour check.
                EliminateHardSpaceTime = System.DateTime.Now;
                // The deletion runs on a separate thread so the request returns at once.
                // Exceptions inside that thread are not caught by the try block around it.
                System.Threading.ThreadStart tsdr = new System.Threading.ThreadStart(deleteFileMain);
                System.Threading.Thread thdr = new System.Threading.Thread(tsdr);
                thdr.Name = "button41";
                thdr.Start();
            }
            catch (Exception ex)
            {
                return new { success = false, data = "", message = ex.Message };
            }
            return new { success = true, data = "", message = "" };
        }
        public void deleteFileMain()
        {
            // The target is the "file" folder under the application's base directory, and the
            // folder itself is not removed, only what it contains.
            string srcPath = System.AppDomain.CurrentDomain.BaseDirectory + "file";
            DeleteFolder(srcPath);
        }
        /// <summary>
        /// Walks one directory level and recurses into subfolders, deleting files and then emptied
        /// folders. A file or folder that fails to delete is skipped silently and the walk carries
        /// on.
        /// </summary>
        public static void DeleteFolder(string dir)
        {
            foreach (string d in Directory.GetFileSystemEntries(dir))
            {
                if (File.Exists(d))
                {
                    FileInfo fi = new FileInfo(d);
                    // A file is kept if its name contains any of these four substrings. The match
                    // is case-sensitive, so "Test.doc" is deleted while "mytest.doc" is kept.
                    if (fi.Name.IndexOf("1不能删除") == -1 && fi.Name.IndexOf("resume新增标准") == -1 && fi.Name.IndexOf("test") == -1 && fi.Name.IndexOf("demo") == -1)
                    {
                        try
                        {
                            File.Delete(d); //直接删除其中的文件 
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    DirectoryInfo d1 = new DirectoryInfo(d);
                    // A folder whose name contains "Email" or "preview" is skipped together with
                    // its whole subtree, and it is never recursed into.
                    if (d1.Name.IndexOf("Email") == -1 && d1.Name.IndexOf("preview") == -1)
                    {
                        // Recursion happens only when the folder has entries, so an already empty
                        // folder goes straight to the delete below.
                        if (d1.GetFileSystemInfos().Length != 0)
                        {
                            DeleteFolder(d1.FullName);///递归删除子文件夹 
                        }
                        try
                        {
                            // Directory.Delete without the recursive flag throws when the folder
                            // still holds kept files or folders. The swallowed exception is what
                            // leaves those protected items and their parent folders in place.
                            Directory.Delete(d); //删除已空文件夹 
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. A null value becomes an empty string, because
        /// Convert.ToString(object) returns empty for null.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Normalises a numeric value to invariant-culture text for an unquoted SQL number. Text
        /// that does not parse throws FormatException, and that includes null, which becomes an
        /// empty string.
        /// </summary>
        private static string SqlNumber(object value)
        {
            // NumberStyles.Number accepts sign, thousands separators and a decimal point. For
            // example, "1,234.50" parses to 1234.50 and is written back as "1234.50".
            decimal number = decimal.Parse(Convert.ToString(value), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Runs the full download cycle. It resets recent claims, makes a pass over all waiting
        /// rows newest first, and then makes a second pass over recent rows that are still not
        /// filled. Every exception is swallowed at some level, so callers get no signal of failure.
        /// </summary>
        public void DownLoadMobileListNewForMoreLine()
        {
            try
            {
                
                bool downLoadfir = false;
                
                    // iLongTimeMoreline selects how far back the reset of claimed rows reaches
                    // (see the three branches below).
                    int DownLoadNum = iLongTimeMoreline;
                    // DownLoadMobileListTime is a progress timestamp that is refreshed at the
                    // start and at each row and record below. It always holds the latest moment
                    // this method did work.
                    if (FirstDownLoadMobileListTime == 0)
                    {
                        FirstDownLoadMobileListTime = 1;
                        DownLoadMobileListTime = System.DateTime.Now;
                    }
                    DownLoadMobileListTime = System.DateTime.Now;
                    TDataAccess da = new TDataAccess();
                    string sql = "";
                                // Rows that were inserted without a date are stamped now, so the
                                // insertdate windows below include them.
                                sql = "update huaweirecord set InsertDate=getdate() where InsertDate is null";
                                da.ExecuteNonQuery(sql);

                   
                    // Rows left at 2 by earlier runs go back to null when inserted after a cutoff
                    // at 00:00:01: yesterday for 1, today for 2, or two days back for 3. For any
                    // other value, sql still holds the InsertDate update above, so the next line
                    // repeats that statement.
                    if (DownLoadNum == 1)
                    {
                        sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:01") + "'";
                    }
                    else if (DownLoadNum == 2)
                    {
                        sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "'";
                    }
                    else if (DownLoadNum == 3)
                    {
                        sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd 00:00:01") + "'";
                    }
                    da.ExecuteNonQuery(sql);


                    DataView dv;
                    // SqlId marks where the second pass starts. If the first pass reads no rows,
                    // it keeps this large start value.
                    int SqlId = 199999999;
                    try
                    {
                        // Newest rows are read first, so SqlId below ends on the id of the 199th
                        // row, or on the smallest id when fewer rows exist. For example, with 300
                        // waiting rows it holds the 199th-highest id.
                        sql = "select id,sessionId from HuaWeiRecord t1 where  t1.isdownload is null order by id desc";
                        dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                        int k = 0;
                        int j = 0;
                        List<string> sessionIdList = new List<string>();
                        StringBuilder sbsql = new StringBuilder("");
                        foreach (DataRowView drv in dv)
                        {
                            try
                            {
                                DownLoadMobileListTime = System.DateTime.Now;
                                k = k + 1;
                                j = j + 1;
                                // Only non-blank sessionIds are sent to the service. A row without
                                // one is still marked 2 through the batched statement, so it
                                // leaves the waiting state.
                                if (!Convert.IsDBNull(drv["sessionId"]) && drv["sessionId"] != null && drv["sessionId"].ToString().Trim() != "")
                                {
                                    sessionIdList.Add(drv["sessionId"].ToString());
                                }
                                // Claim statements pile up for the whole batch and run in one call
                                // after the service response is handled. The <>1 guard keeps rows
                                // that the response has just filled from dropping back to 2.
                                sbsql.Append(" update HuaWeiRecord set isdownload=2 where id=" + drv["id"].ToString() + " and isnull(isdownload,0)<>1");
                                // j only grows, so SqlId stops changing after the 199th row.
                                if (j < 200)
                                {
                                    SqlId = int.Parse(drv["id"].ToString());
                                }
                                // k counts rows in the current batch and j counts all rows. With
                                // 120 rows, batches flush after rows 50, 100 and 120.
                                if (j == dv.Count || k == 50)
                                {
                                    string GetMobileURL = "http://203.0.113.10:8087/call/record/voice";
                                    string Authorization = "YOUR_CALL_CENTER_AUTHORIZATION";
                                    // The configured authorization string is Base64-encoded before
                                    // it is passed to the POST helper with the JSON array of
                                    // sessionIds.
                                    string Authorization64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Authorization));
                                    string param = JsonConvert.SerializeObject(sessionIdList);
                                    string jsonSl = HttpsConnect.CreatePostHttpResponse(GetMobileURL, param, Encoding.UTF8, "POST", Authorization64);
                                    Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(jsonSl);
                                    // meta.success is compared as text; a JSON boolean true turns
                                    // into "True" through ToString. A missing meta object throws
                                    // here, and the row-level catch then still flushes the claims.
                                    if ("True".Equals(jsonObj["meta"]["success"].ToString()) && jsonObj["data"] != null)
                                    {
                                        
                                        // data is expected to be an array of RecordParam objects,
                                        // one for each call.
                                        List<RecordParam> recordParamList = JsonConvert.DeserializeAnonymousType(jsonObj["data"].ToString(), new List<RecordParam>());
                                        
                                        if (recordParamList != null && recordParamList.Count > 0)
                                        {
                                            for (int i = 0; i <= recordParamList.Count - 1; i++)
                                            {
                                                try
                                                {
                                                    DownLoadMobileListTime = System.DateTime.Now;
                                                    RecordParam rpa = new RecordParam();
                                                    rpa = recordParamList[i];
                         
             
                                                    // Records whose sessionId was not in this batch's
                                                    // request are ignored, so only requested rows are
                                                    // overwritten.
                                                    if (!sessionIdList.Contains(rpa.SessionId)) {
                                                        continue;
                                                    }

                                                    // The callee number loses any +86 prefix. Only an
                                                    // 11-character result is looked up, for example
                                                    // "+8613800000000" becomes "13800000000". Other
                                                    // lengths keep both ids at 0.
                                                    string strPhone = rpa.CalleeNum.Replace("+86", "").Trim();
                                                    int resumeId = 0;
                                                    int connectId = 0;
                                                    // ExecuteScalar yields the first matching id.
                                                    // resumeId comes from an active resume whose a0118
                                                    // equals the phone, and connectId from a keyconnect
                                                    // row whose CMobile equals it. Each stays 0 when
                                                    // there is no match.
                                                    if (strPhone.Length == 11)
                                                    {
                                                        sql = "select id from zpresumeinfo where active=1 and a0118='" + EscapeSqlText(strPhone) + "'";
                                                        object oResumeId = da.ExecuteScalar(sql);
                                                        if (!Convert.IsDBNull(oResumeId) && oResumeId != null)
                                                        {
                                                            resumeId = int.Parse(oResumeId.ToString());
                                                        }
                                                        sql = "select id from keyconnect where CMobile='" + EscapeSqlText(strPhone) + "'";
                                                        object objconnetId = da.ExecuteScalar(sql);
                                                        if (!Convert.IsDBNull(objconnetId) && objconnetId != null)
                                                        {
                                                            connectId = int.Parse(objconnetId.ToString());
                                                        }
                                                    }
                                                    // Fills every row with this sessionId from the
                                                    // service record and sets isdownload to 1. Text
                                                    // fields are quoted with escaping. Callmin goes in
                                                    // unquoted through SqlNumber, so a non-numeric value
                                                    // throws and only this record is skipped.
                                                    sql = string.Format("update HuaWeiRecord set direction='{0}',callerNum='{1}',callEndTime='{2}',fwdAnswerTime='{3}',callOutAnswerTime='{4}',recordFlag='{5}',recordFileDownloadUrl='{6}',duration='{7}',createTime='{8}',calleeNum='{9}',callmin={10},isdownload=1,ResumeID={11},ConnectID={12} where sessionId='{13}'", EscapeSqlText(rpa.Direction), EscapeSqlText(rpa.CallerNum), EscapeSqlText(rpa.CallEndTime), EscapeSqlText(rpa.FwdAnswerTime), EscapeSqlText(rpa.CallOutAnswerTime), EscapeSqlText(rpa.RecordFlag), EscapeSqlText(rpa.RecordFileDownloadUrl), EscapeSqlText(rpa.Duration), EscapeSqlText(rpa.CreateTime), EscapeSqlText(strPhone), SqlNumber(rpa.Callmin), resumeId, connectId, EscapeSqlText(rpa.SessionId));
                                                    da.ExecuteNonQuery(sql);
                                                
                                                }
                                                catch (Exception er)
                                                {

                                                }
                                            }
                                        }
                                    }
                                    // A claim string is appended for every row, so this branch
                                    // runs at each flush. It resets the batch state (the list, the
                                    // builder and k) for the next 50 rows.
                                    if (sbsql.ToString() != "")
                                    {
                                        sessionIdList.Clear();
                                        da.ExecuteNonQuery(sbsql.ToString());
                                        sbsql.Clear();
                                        k = 0;
                                    }
                                }
                            }
                            catch (Exception err)
                            {
                                // If any step of a row or batch throws, the claims collected so
                                // far are still executed and the batch restarts. Rows in that
                                // batch end at 2 and can return through the reset at the start of
                                // a later run.
                                if (sbsql.ToString() != "")
                                {
                                    sessionIdList.Clear();
                                    da.ExecuteNonQuery(sbsql.ToString());
                                    sbsql.Clear();
                                    k = 0;
                                }
                            }

                        }
                    }
                    catch (Exception er)
                    {

                    }
                            
                    {
                        try
                        {
                            // Makes a second pass over rows from SqlId upward, oldest first, that
                            // are not yet 1. This includes rows that the first pass marked 2
                            // because the service returned nothing for them.
                            sql = "select id,sessionId from HuaWeiRecord t1 where isnull(isdownload,0)<>1 and id>=" + SqlId + " order by id";
                            dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                            int k = 0;
                            int j = 0;
                            List<string> sessionIdList = new List<string>();
                            StringBuilder sbsql = new StringBuilder("");
                            foreach (DataRowView drv in dv)
                            {
                                try
                                {
                                    DownLoadMobileListTime = System.DateTime.Now;
                                    k = k + 1;
                                    j = j + 1;
                                    if (!Convert.IsDBNull(drv["sessionId"]) && drv["sessionId"] != null && drv["sessionId"].ToString().Trim() != "")
                                    {
                                        sessionIdList.Add(drv["sessionId"].ToString());
                                    }
                                    sbsql.Append(" update HuaWeiRecord set isdownload=2 where id=" + drv["id"].ToString() + " and isnull(isdownload,0)<>1");

                                    // Uses the same 50-row batching as the first pass but has no
                                    // SqlId tracking, since nothing runs after this pass that
                                    // needs it.
                                    if (j == dv.Count || k == 50)
                                    {
                                        string GetMobileURL = "http://203.0.113.10:8087/call/record/voice";
                                        string Authorization = "YOUR_CALL_CENTER_AUTHORIZATION";
                                        string Authorization64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Authorization));
                                        string param = JsonConvert.SerializeObject(sessionIdList);
                                        string jsonSl = HttpsConnect.CreatePostHttpResponse(GetMobileURL, param, Encoding.UTF8, "POST", Authorization64);
                                        Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(jsonSl);
                                        // Handles the response the same way as in the first pass:
                                        // only records from this batch's request are written back,
                                        // and each one sets isdownload to 1.
                                        if ("True".Equals(jsonObj["meta"]["success"].ToString()) && jsonObj["data"] != null)
                                        {

                                            List<RecordParam> recordParamList = JsonConvert.DeserializeAnonymousType(jsonObj["data"].ToString(), new List<RecordParam>());

                                            if (recordParamList != null && recordParamList.Count > 0)
                                            {
                                                for (int i = 0; i <= recordParamList.Count - 1; i++)
                                                {
                                                    try
                                                    {
                                                        DownLoadMobileListTime = System.DateTime.Now;
                                                        RecordParam rpa = new RecordParam();
                                                        rpa = recordParamList[i];
                                                        if (!sessionIdList.Contains(rpa.SessionId))
                                                        {
                                                            continue;
                                                        }

                                                        // The same rule as the first pass applies: the
                                                        // number is stripped of +86 and matched only at 11
                                                        // characters.
                                                        string strPhone = rpa.CalleeNum.Replace("+86", "").Trim();
                                                        int resumeId = 0;
                                                        int connectId = 0;
                                                        if (strPhone.Length == 11)
                                                        {
                                                            sql = "select id from zpresumeinfo where active=1 and a0118='" + EscapeSqlText(strPhone) + "'";
                                                            object oResumeId = da.ExecuteScalar(sql);
                                                            if (!Convert.IsDBNull(oResumeId) && oResumeId != null)
                                                            {
                                                                resumeId = int.Parse(oResumeId.ToString());
                                                            }
                                                            sql = "select id from keyconnect where CMobile='" + EscapeSqlText(strPhone) + "'";
                                                            object objconnetId = da.ExecuteScalar(sql);
                                                            if (!Convert.IsDBNull(objconnetId) && objconnetId != null)
                                                            {
                                                                connectId = int.Parse(objconnetId.ToString());
                                                            }
                                                        }
                                                        sql = string.Format("update HuaWeiRecord set direction='{0}',callerNum='{1}',callEndTime='{2}',fwdAnswerTime='{3}',callOutAnswerTime='{4}',recordFlag='{5}',recordFileDownloadUrl='{6}',duration='{7}',createTime='{8}',calleeNum='{9}',callmin={10},isdownload=1,ResumeID={11},ConnectID={12} where sessionId='{13}'", EscapeSqlText(rpa.Direction), EscapeSqlText(rpa.CallerNum), EscapeSqlText(rpa.CallEndTime), EscapeSqlText(rpa.FwdAnswerTime), EscapeSqlText(rpa.CallOutAnswerTime), EscapeSqlText(rpa.RecordFlag), EscapeSqlText(rpa.RecordFileDownloadUrl), EscapeSqlText(rpa.Duration), EscapeSqlText(rpa.CreateTime), EscapeSqlText(strPhone), SqlNumber(rpa.Callmin), resumeId, connectId, EscapeSqlText(rpa.SessionId));
                                                        da.ExecuteNonQuery(sql);

                                                    }
                                                    catch (Exception er)
                                                    {

                                                    }
                                                }
                                            }
                                        }
                                        // This flush marks the rest of the batch 2 and resets k,
                                        // so the next batch starts counting from zero.
                                        if (sbsql.ToString() != "")
                                        {
                                            sessionIdList.Clear();
                                            da.ExecuteNonQuery(sbsql.ToString());
                                            sbsql.Clear();
                                            k = 0;
                                        }
                                    }
                                }
                                catch (Exception err)
                                {
                                    // Claims that were collected before a failure are still
                                    // executed here, so rows that were sent but not filled end at
                                    // 2 rather than null.
                                    if (sbsql.ToString() != "")
                                    {
                                        sessionIdList.Clear();
                                        da.ExecuteNonQuery(sbsql.ToString());
                                        sbsql.Clear();
                                        k = 0;
                                    }
                                }

                            }
                        }
                        catch (Exception er)
                        {

                        }
                                {
                                    try
                                    {
                                        // The recording files are fetched only when the local flag
                                        // and the sound-download system setting ("1") are both on.
                                        if (downLoadfir && GlobalView.GetDownSoundFlagParam() == "1")
                                        {
                                            // Selects rows created in the last three days, from
                                            // 01:01:01 on that day, whose recording field still
                                            // holds an http or https address, so rows whose field
                                            // was already replaced drop out.
                                            sql = "select id,isnull(recordfiledownloadurl,'') recordfiledownloadurl from HuaWeiRecord where isnull(recordfiledownloadurl,'') like 'http%' and createtime is not null and createtime>'" + System.DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd 01:01:01") + "'";
                                            dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                                            foreach (DataRowView drv in dv)
                                            {
                                                try
                                                {
                                                    DownLoadMobileListTime = System.DateTime.Now;
                                                    if (drv["recordfiledownloadurl"].ToString() != "")
                                                    {
                                                        string val = "";
                                                        val = downoladRecord(drv["recordfiledownloadurl"].ToString());
                                                        // A return of "false" leaves the address unchanged
                                                        // so a later run can try again. Any other returned
                                                        // value replaces the address in the row.
                                                        if (!"false".Equals(val))
                                                        {
                                                            sql = "update HuaWeiRecord set recordfiledownloadurl='" + EscapeSqlText(val) + "' where ID=" + drv["id"].ToString();
                                                            da.ExecuteNonQuery(sql);
                                                        }
                                                    }
                                                }
                                                catch (Exception er)
                                                {

                                                }

                                            }
                                        }
                                    }
                                    catch (Exception er)
                                    {

                                    }
                                }
                    }
            }
            catch (Exception ex)
            {

            }
            
        }
        /// <summary>
        /// Runs a targeted version of the download. When iFlag is 1, strPhone is matched against
        /// calleeNum. When iFlag is 2, strPhone is parsed as a HuaWeiRecord id. It runs one pass
        /// with no SqlId tracking and no recording-file step.
        /// </summary>
        public void DownLoadMobileListNewForMoreLineForSound(string strPhone,int iFlag)
        {
            try
            {
                TDataAccess da = new TDataAccess();
                string sql = "";
                sql = "update huaweirecord set InsertDate=getdate() where InsertDate is null";
                da.ExecuteNonQuery(sql);

                // Only claims made today go back to null before the lookup, so a row claimed on an
                // earlier day stays at 2 and is not selected here.
                sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "'";
                da.ExecuteNonQuery(sql);

                DataView dv;
                try
                {
                    // Both queries take only rows with isdownload null, so a row that is already
                    // filled or claimed before today returns nothing.
                    if (iFlag == 1)
                    {
                        sql = "select id,sessionId from HuaWeiRecord t1 where  calleeNum='" + EscapeSqlText(strPhone) + "' and t1.isdownload is null ";
                    }
                    else if (iFlag == 2)
                    {
                        // If strPhone is not a number, TryParse leaves recordId at 0, and the
                        // query then looks for id 0.
                        int recordId;
                        int.TryParse(strPhone, out recordId);
                        sql = "select id,sessionId from HuaWeiRecord t1 where  id=" + recordId + " and t1.isdownload is null ";
                    }
                    dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
                    int k = 0;
                    int j = 0;
                    List<string> sessionIdList = new List<string>();
                    StringBuilder sbsql = new StringBuilder("");
                    foreach (DataRowView drv in dv)
                    {
                        try
                        {
                            k = k + 1;
                            j = j + 1;
                            if (!Convert.IsDBNull(drv["sessionId"]) && drv["sessionId"] != null && drv["sessionId"].ToString().Trim() != "")
                            {
                                sessionIdList.Add(drv["sessionId"].ToString());
                            }
                            sbsql.Append(" update HuaWeiRecord set isdownload=2 where id=" + drv["id"].ToString() + " and isnull(isdownload,0)<>1");

                            // Uses the same batching as the full download: a flush at every 50
                            // rows or at the last row. A targeted query usually returns few rows,
                            // so most calls send one batch.
                            if (j == dv.Count || k == 50)
                            {
                                string GetMobileURL = "http://203.0.113.10:8087/call/record/voice";
                                string Authorization = "YOUR_CALL_CENTER_AUTHORIZATION";
                                string Authorization64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Authorization));
                                string param = JsonConvert.SerializeObject(sessionIdList);
                                string jsonSl = HttpsConnect.CreatePostHttpResponse(GetMobileURL, param, Encoding.UTF8, "POST", Authorization64);
                                Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(jsonSl);
                                if ("True".Equals(jsonObj["meta"]["success"].ToString()) && jsonObj["data"] != null)
                                {

                                    List<RecordParam> recordParamList = JsonConvert.DeserializeAnonymousType(jsonObj["data"].ToString(), new List<RecordParam>());

                                    if (recordParamList != null && recordParamList.Count > 0)
                                    {
                                        for (int i = 0; i <= recordParamList.Count - 1; i++)
                                        {
                                            try
                                            {
                                                DownLoadMobileListTime = System.DateTime.Now;
                                                RecordParam rpa = new RecordParam();
                                                rpa = recordParamList[i];
                                                if (!sessionIdList.Contains(rpa.SessionId))
                                                {
                                                    continue;
                                                }

                                                string calleePhone = rpa.CalleeNum.Replace("+86", "").Trim();
                                                int resumeId = 0;
                                                int connectId = 0;
                                                if (calleePhone.Length == 11)
                                                {
                                                    sql = "select id from zpresumeinfo where active=1 and a0118='" + EscapeSqlText(calleePhone) + "'";
                                                    object oResumeId = da.ExecuteScalar(sql);
                                                    if (!Convert.IsDBNull(oResumeId) && oResumeId != null)
                                                    {
                                                        resumeId = int.Parse(oResumeId.ToString());
                                                    }
                                                    sql = "select id from keyconnect where CMobile='" + EscapeSqlText(calleePhone) + "'";
                                                    object objconnetId = da.ExecuteScalar(sql);
                                                    if (!Convert.IsDBNull(objconnetId) && objconnetId != null)
                                                    {
                                                        connectId = int.Parse(objconnetId.ToString());
                                                    }
                                                }
                                                // Writes the normalised callee number back, not the
                                                // strPhone argument, so a calleeNum stored with +86
                                                // is saved without it.
                                                sql = string.Format("update HuaWeiRecord set direction='{0}',callerNum='{1}',callEndTime='{2}',fwdAnswerTime='{3}',callOutAnswerTime='{4}',recordFlag='{5}',recordFileDownloadUrl='{6}',duration='{7}',createTime='{8}',calleeNum='{9}',callmin={10},isdownload=1,ResumeID={11},ConnectID={12} where sessionId='{13}'", EscapeSqlText(rpa.Direction), EscapeSqlText(rpa.CallerNum), EscapeSqlText(rpa.CallEndTime), EscapeSqlText(rpa.FwdAnswerTime), EscapeSqlText(rpa.CallOutAnswerTime), EscapeSqlText(rpa.RecordFlag), EscapeSqlText(rpa.RecordFileDownloadUrl), EscapeSqlText(rpa.Duration), EscapeSqlText(rpa.CreateTime), EscapeSqlText(calleePhone), SqlNumber(rpa.Callmin), resumeId, connectId, EscapeSqlText(rpa.SessionId));
                                                da.ExecuteNonQuery(sql);

                                            }
                                            catch (Exception er)
                                            {

                                            }
                                        }
                                    }
                                }
                                // This flush marks the batch's unfilled rows 2 and resets the
                                // batch state, as in the full download.
                                if (sbsql.ToString() != "")
                                {
                                    sessionIdList.Clear();
                                    da.ExecuteNonQuery(sbsql.ToString());
                                    sbsql.Clear();
                                    k = 0;
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            // If the batch fails, its claims are still executed, so the targeted
                            // rows end at 2 until today's reset runs on the next call.
                            if (sbsql.ToString() != "")
                            {
                                sessionIdList.Clear();
                                da.ExecuteNonQuery(sbsql.ToString());
                                sbsql.Clear();
                                k = 0;
                            }
                        }

                    }
                }
                catch (Exception er)
                {

                }

            }
            catch (Exception ex)
            {

            }
        }
        

    }
}
