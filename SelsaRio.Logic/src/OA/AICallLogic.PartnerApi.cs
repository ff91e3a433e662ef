/*
 * Connects the recruiting database to a remote AI calling partner service over HTTP, using JSON
 * bodies. The partner calls go through HttpsConnect.CreatePostHttpResponse. Where the code reads a
 * reply, it checks meta.success, and sometimes data.success and data.code, before using the data.
 * getAICallResult is the polling path. It reads a project's open rows from AICallAssignJobTask and
 * asks the partner for each row's job results. It then writes status, call details and remarks
 * back into AICallAssignJobTask, ZPResumeInfo_R_N, ZPResumeInfo and KeyProjectResume.
 * refreshscriptList refills the variable-mode scripts cached in AICallScriptInfo, which
 * getscriptList and GetScripteIdName read, and most text placed in SQL literals passes through
 * SqlText first.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using LsDataAccess;
using System.Text;
using SelsaRio.Entity.OA;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography;
using Newtonsoft.Json;
using SelsaRio.Core;
using SelsaRio.Entity;
using Newtonsoft.Json.Linq;
using Key.JL.Connect;

namespace SelsaRio.Logic.OA
{
    public partial class AICallLogic : BaseLogic
    {

        #region 创建分组
        /// <summary>
        /// 创建分组
        /// </summary>
        /// <param name="map"></param>
        /// <returns></returns>
        /// 
        public string createJobGroup(Dictionary<string, object> map)
        {
            // Serializes the caller's map as the JSON body and posts it to the job-group endpoint.
            // The raw response text is returned unparsed, so the caller must check the success
            // flags itself.
            string str = "";
            str = "http://203.0.113.10:8087/aicallapi/partner/create/jobGroup";
                string reqjson = JsonConvert.SerializeObject(map);
                string strResult = HttpsConnect.CreatePostHttpResponse(str, reqjson, Encoding.UTF8, "POST", null);
            return strResult;
         }

        #endregion

        /// <summary>
        /// 任务中心增加任务
        /// </summary>
        /// <param name="map"></param>
        /// 
        public bool addassignJobs(Dictionary<string, object> map, ref string strMessage)
        {
            // Returns true only when all three checks pass: meta.success reads "true" in any case,
            // data.success reads "true", and data.code is exactly "OK". strMessage is written only
            // when meta.success is not true and meta.message exists, so a data-level failure
            // returns false with strMessage unchanged.
            string str = "";
            str = "http://203.0.113.10:8087/aicallapi/partner/assign/job";
            string reqjson = JsonConvert.SerializeObject(map);
            string strResult = HttpsConnect.CreatePostHttpResponse(str, reqjson, Encoding.UTF8, "POST", null);
            // A null response skips parsing and falls through to the final false.
            if (strResult != null)
            {
                try
                {
                    // On an error reply, indexing a missing node such as data yields null and the
                    // ToString call throws; the catch turns that, and any malformed JSON, into
                    // false.
                    var result= JObject.Parse(strResult);
                    if (result["meta"]["success"].ToString().ToLower() == "true")
                    {
                        if (result["data"]["success"].ToString().ToLower() == "true" && result["data"]["code"].ToString() == "OK")
                        {
                            return true;
                        }                        
                    }
                    else
                    {
                        if (result["meta"]["message"]!=null)
                        {
                            strMessage = result["meta"]["message"].ToString();
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }
        #region 计算时间戳
        /// <summary>
        /// 计算时间戳(毫秒)
        /// </summary>
        /// <returns></returns>
        public long GetCurrentTimestampInMilliseconds(DateTime time)
        {
            //定义格林威治时间
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // The epoch is treated as UTC and shifted into local time, so the difference is
            // measured from the local instant of the epoch. Ticks are 100 ns units, so dividing by
            // 10000 gives whole milliseconds, truncated: a time 1.5 s after that instant is
            // 15,000,000 ticks later and returns 1500.
            long newSeconds = (time.Ticks - dtStart.Ticks) / 10000;
            return newSeconds;
        }
        #endregion
        #region 获取话术名称
        /// <summary>
        /// 获取话术名称
        /// </summary>
        /// <returns></returns>
        private string GetScripteIdName(string strscriptId)
        {
            // Looks up the cached name for a script ID in AICallScriptInfo, the table
            // refreshscriptList fills; the ID is escaped by SqlText before it goes into the
            // literal.
            TDataAccess pda = new TDataAccess();
            string strsql = "";
            strsql = "select scriptName from AICallScriptInfo where scriptID='" + SqlText(strscriptId) + "'";
            object name=pda.ExecuteScalar(strsql);
            // A missing row (null) and a SQL NULL column (DBNull) both become an empty string, so
            // the caller never gets null.
            if (Convert.IsDBNull(name) || name==null)
	        {
                name = "";
	        }
            return name.ToString();
        }
        #endregion

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each apostrophe, so
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 取得人选的加密串跳转到艾呼
        /// </summary>
        /// <returns></returns>
        public object getAICalltoken()
        {
            // Builds the header token for handing the user over to the partner's site. It needs
            // the SystemGUID row from ySysParams and makes no HTTP call itself.
            TDataAccess da = new TDataAccess();
            string strsql = "select ParamValue from ySysParams where ParamName = 'SystemGUID'";
            string systemGUIDval = da.ExecuteScalar(strsql).ToString();
            string systemInstanceIdval = "YOUR_SYSTEM_INSTANCE_ID";
            // When the GUID is empty, no token is built and the result is constructed with false
            // and a message asking the user to contact the supplier.
            if (string.IsNullOrEmpty(systemGUIDval) || string.IsNullOrEmpty(systemInstanceIdval))
            {
                return new an<bool, string>(false, "跳转失败，请联系供应商");
            }
            else
            {
                            
                //拼接$<systemGUId>:$<systemInstanceId>:$<timestamp>字符串  timestamp格式为2019-12-30 14:00:13
                // 编码使用 Base64
                Dictionary<string, object> dicGetAISubmit = new Dictionary<string, object>();
                // GUID, instance ID and the current local time, taken to the second, are joined by
                // colons and Base64-encoded. Calls within the same second therefore give the same
                // token, and later calls give a different one. The token is returned with true
                // under the key X-token.
                string strTokenVal = Base64Util.Base64Encrypt(systemGUIDval + ":" + systemInstanceIdval + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                dicGetAISubmit.Add("X-token", strTokenVal);
                return new an<bool, Dictionary<string, object>>(true, dicGetAISubmit);
            }
            
        }
        /// <summary>
        /// 点击查询结果
        /// </summary>
        /// <returns></returns>
        public object getAICallResult(int pid)
        {
            // Polls the partner for the outcome of each open call task of project pid and writes
            // the results back. The success result is returned whenever at least one row
            // qualified, even if every partner query failed; the failure message appears only when
            // no row qualified.
            TDataAccess da = new TDataAccess();
            string strsql = "";
            // A row qualifies while statusName is empty and DownCnt is at most 2. Each ended job
            // processed raises DownCnt by one, so a task that keeps ending without tags is read at
            // most three times (DownCnt 0, 1, 2). Storing a statusName removes the row at once.
            strsql = "select isnull(createUserid,0) createUserid,jobGroupId,referenceId,rid,isnull(instanceId,'') instanceId,scriptId,isnull(AICallScriptInfoName,'') AICallScriptInfoName from AICallAssignJobTask where isnull(statusName,'')='' and isnull(DownCnt,0)<=2 and pid=" + pid + "";
            DataView dtSent = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
            if (dtSent != null && dtSent.Count > 0)
            {
                foreach (DataRowView item in dtSent)
                {
                    // The partner search uses the row's referenceId as free query text within its
                    // instance and job group and reads only the first page of 10. Every matching
                    // job updates the same referenceId rows, so a later job overwrites an earlier
                    // one.
                    Dictionary<string, object> byareq = new Dictionary<string, object>();
                    byareq.Add("pageNumber", 1);
                    byareq.Add("pageSize", 10);
                    byareq.Add("instanceId", item["instanceId"].ToString());
                    byareq.Add("jobGroupId", item["jobGroupId"].ToString());
                    byareq.Add("queryText", item["referenceId"].ToString());
                    string str = "";
                    str = "http://203.0.113.10:8087/aicallapi/partner/query/jobResult";
                    string reqjson = JsonConvert.SerializeObject(byareq);
                    string strResult = HttpsConnect.CreatePostHttpResponse(str, reqjson, Encoding.UTF8, "POST", null);
                    if (strResult != null)
                    {
                        try
                        {
                            // Parse and indexing errors land in the empty catch below. That moves
                            // on to the next task row with no further writes for this one.
                            var result = JObject.Parse(strResult);
                            if (result["meta"]["success"].ToString().ToLower() == "true")
                            {
                                if (result["data"]["success"].ToString().ToLower() == "true" && result["data"]["code"].ToString() == "OK")
                                {
                                    // Only after both the meta and the data flags pass is the
                                    // whole body deserialized into the typed result.
                                    AICallResultRootObject list = JsonConvert.DeserializeObject<AICallResultRootObject>(strResult);
                                    if (list.Data.Jobs.List != null && list.Data.Jobs.List.Count > 0)
                                    {
                                        foreach (JobItem item2 in list.Data.Jobs.List)
                                        {
                                            string extrass = "";
                                            string jSONLevel = "";
                                            string jSONInterest = "";
                                            string kehuyingda = "";
                                            // Only jobs whose overall status contains 结束 are
                                            // written back. Jobs still running are left for a
                                            // later poll, and DownCnt is not raised for them.
                                            if (item2.StatusName != null && item2.StatusName.IndexOf("结束") != -1)
                                            {
                                                // With no tags, extrass becomes the marker 无. Later
                                                // steps read that as "no tags": statusName stays
                                                // empty, so the row is polled again.
                                                if (item2.LatestTask.Extras != null && item2.LatestTask.Extras.Count > 0)
                                                {
                                                    foreach (ExtraItem extras in item2.LatestTask.Extras)
                                                    {
                                                        // Tags are key/value pairs from the latest call
                                                        // attempt. 人选意向 feeds jSONLevel, 对职位兴趣度 with a
                                                        // non-null value feeds jSONInterest, and 客户应答 feeds
                                                        // kehuyingda.
                                                        if (extras.Key == "人选意向")
                                                        {
                                                            jSONLevel = extras.Value;
                                                        }
                                                        if (extras.Key == "对职位兴趣度" && extras.Value != null)
                                                        {
                                                            jSONInterest = extras.Value;
                                                        }
                                                        // The else below pairs only with this check, so
                                                        // every tag except 客户应答, including the two read
                                                        // above, is also added to extrass as key:value plus
                                                        // a newline. An empty or 未触发 answer is replaced by a
                                                        // fixed connected-without-interaction text.
                                                        if (extras.Key == "客户应答")
                                                        {
                                                            if (extras.Value != null)
                                                            {
                                                                if (extras.Value == "" || extras.Value == "未触发")
                                                                {
                                                                    kehuyingda = "已接通-用户侧无交互";
                                                                }
                                                                else
                                                                {
                                                                    kehuyingda = extras.Value;

                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            extrass += extras.Key + ":" + extras.Value + "\n";
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    extrass = "无";
                                                }
                                                // DownCnt rises on both paths. statusName is stored
                                                // only when tags exist, and that is what ends
                                                // polling for this referenceId.
                                                if (extrass == "无")
                                                {
                                                    strsql = "update AICallAssignJobTask set DownCnt=isnull(DownCnt,0)+1 where referenceId='" + SqlText(item["referenceId"].ToString()) + "'";
                                                    da.ExecuteNonQuery(strsql);
                                                }
                                                else
                                                {
                                                    strsql = "update AICallAssignJobTask set DownCnt=isnull(DownCnt,0)+1,statusName='" + SqlText(item2.StatusName) + "' where referenceId='" + SqlText(item["referenceId"].ToString()) + "'";
                                                    da.ExecuteNonQuery(strsql);
                                                }
                                                // CallTime is epoch milliseconds in UTC, turned into
                                                // local time. CallDuration is milliseconds cut to
                                                // whole seconds by integer division, so 65400 is
                                                // stored as 65. The extras text is quote-escaped
                                                // inline here.
                                                strsql = "update AICallAssignJobTask set refstatusName='" + SqlText(item2.LatestTask.StatusName) + "',callTime='" + new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(item2.LatestTask.CallTime).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + "',callDuration=" + item2.LatestTask.CallDuration / 1000 + ",extras='" + extrass.Replace("'", "''") + "',updateTime=getdate() where referenceId='" + SqlText(item["referenceId"].ToString()) + "'";
                                                da.ExecuteNonQuery(strsql);
                                                // The interest result becomes one of four fixed
                                                // six-character codes, tested in order so the first
                                                // match wins. For example, jSONLevel 不看机会感兴趣职位 with
                                                // jSONInterest 非常感兴趣 hits the first branch and gives
                                                // ffb1d3, not fdfeae. When nothing matches,
                                                // jSONLevel is left empty, which skips the
                                                // background update below.
                                                if (jSONLevel == "看机会且感兴趣职位" || jSONInterest == "非常感兴趣")
                                                {
                                                    jSONLevel = "ffb1d3";
                                                }
                                                else if (jSONLevel == "看机会不感兴趣职位" || jSONInterest == "有点兴趣")
                                                {
                                                    jSONLevel = "a6f2fd";
                                                }
                                                else if (jSONLevel == "不看机会感兴趣职位")
                                                {
                                                    jSONLevel = "fdfeae";
                                                }
                                                else if (jSONLevel == "不看机会不感兴趣职位" || jSONInterest == "不感兴趣")
                                                {
                                                    jSONLevel = "daf0af";
                                                }
                                                else
                                                {
                                                    jSONLevel = "";
                                                }
                                                // The note holds the duration in seconds, the answer
                                                // and the tag list. The scene name is added only
                                                // when the note is actually inserted.
                                                string strbeizhu = "AI呼叫结果备注 通话时长:" + Convert.ToString(item2.LatestTask.CallDuration / 1000) + "秒\r\n 应答:" + kehuyingda + " \r\n命中标签:\r\n" + extrass;
                                                // A history note is inserted only when there are
                                                // tags and the latest attempt's status does not
                                                // contain 未接通. Newlines become <br/>, and the same
                                                // text goes into F1 cast to varchar(4000), which
                                                // cuts longer notes short in that column.
                                                if (item2.LatestTask.StatusName != null && item2.LatestTask.StatusName.IndexOf("未接通") < 0 && extrass != "无")
                                                {
                                                    strbeizhu = strbeizhu + "\r\n场景:" + item["AICallScriptInfoName"].ToString() + "";
                                                    strsql = "insert into ZPResumeInfo_R_N (Resumeid,Type,lastUser,LastDate,NewContent,F1) values(" + item["rid"].ToString() + ",1," + item["createUserid"].ToString() + ",getdate(),'" + SqlText(strbeizhu.Replace("\n", "<br/>")) + "',cast('" + SqlText(strbeizhu.Replace("\n", "<br/>")) + "'as varchar(4000)))";
                                                    da.ExecuteNonQuery(strsql);
                                                }
                                                if (extrass != "无")
                                                {
                                                    // LastRemark gets exactly one value, chosen by
                                                    // priority: the answer with duration, else the
                                                    // interest text, else the level code, else the
                                                    // latest status with the scene name.
                                                    if (kehuyingda.Trim() != "")
                                                    {
                                                        strsql = "update ZPResumeInfo set LastRemark='通话:" + Convert.ToString(item2.LatestTask.CallDuration / 1000) + "秒 应答:" + SqlText(kehuyingda) + "' where id=" + item["rid"].ToString() + "";
                                                        da.ExecuteNonQuery(strsql);
                                                    }
                                                    else if (jSONInterest != "")
                                                    {
                                                        strsql = "update ZPResumeInfo set LastRemark='" + SqlText(jSONInterest) + "' where id=" + item["rid"].ToString() + "";
                                                        da.ExecuteNonQuery(strsql);
                                                    }
                                                    else if (jSONLevel != "")
                                                    {
                                                        strsql = "update ZPResumeInfo set LastRemark='" + jSONLevel + "' where id=" + item["rid"].ToString() + "";
                                                        da.ExecuteNonQuery(strsql);
                                                    }
                                                    else if (item2.LatestTask.StatusName != null && item2.LatestTask.StatusName != "")
                                                    {
                                                        strsql = "update ZPResumeInfo set LastRemark='" + SqlText(item2.LatestTask.StatusName) + " 场景:" + SqlText(item["AICallScriptInfoName"].ToString()) + "' where id=" + item["rid"].ToString() + "";
                                                        da.ExecuteNonQuery(strsql);
                                                    }
                                                    // The candidate's KeyProjectResume background is set
                                                    // whenever a level code was derived, whichever
                                                    // remark was chosen above.
                                                    if (jSONLevel != "")
                                                    {
                                                        strsql = "update KeyProjectResume set background='" + jSONLevel + "' where RID=" + item["rid"].ToString() + "";
                                                        da.ExecuteNonQuery(strsql);
                                                    }
                                                }
                                                else if (item2.LatestTask.StatusName != null && item2.LatestTask.StatusName == "未接通-无人接听"
                                                    && item2.StatusName != null && item2.StatusName.IndexOf("结束") >= 0)
                                                {
                                                    //防止其它状态被覆盖
                                                    strsql = "update ZPResumeInfo set LastRemark='" + SqlText(item2.LatestTask.StatusName) + " 场景:" + SqlText(item["AICallScriptInfoName"].ToString()) + "' where id=" + item["rid"].ToString() + "";
                                                    // With no tags, only an unanswered attempt (status
                                                    // exactly 未接通-无人接听) updates the remark and closes
                                                    // the task by storing statusName. Any other tagless
                                                    // outcome changes neither, so the row is retried
                                                    // until DownCnt passes 2.
                                                    da.ExecuteNonQuery(strsql);
                                                    strsql = "update AICallAssignJobTask set statusName='" + SqlText(item2.StatusName) + "' where referenceId='" + SqlText(item["referenceId"].ToString()) + "'";
                                                    da.ExecuteNonQuery(strsql);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A data-level failure skips straight to the next task row
                                    // with nothing written for it.
                                    continue;
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                // Reaching here means at least one row was tried; failures of single rows are not
                // reported in the result.
                return new c<bool, string, string>(true, "", "获取成功");
            }
            else
            {
                return new c<bool, string, string>(false, "", "本项目无新的机器人呼叫。");
            }
        }

        /// <summary>
        /// Returns each cached script in AICallScriptInfo as a map of id, scriptId and scriptName.
        /// An empty table gives an empty list rather than null.
        /// </summary>
        public object getscriptList()
        {
            TDataAccess da = new TDataAccess();
            string strsql = "";
            strsql = "select id,scriptId,scriptName from AICallScriptInfo";
            DataView scriptListdt = da.ExecuteWithQuery(strsql).Tables[0].DefaultView;
            List<Dictionary<string, object>> GetScriptList = new List<Dictionary<string, object>>();
            if (scriptListdt != null && scriptListdt.Count > 0)
            {
                foreach (DataRowView item in scriptListdt)
                {
                    Dictionary<string, object> getQLinkListdic = new Dictionary<string, object>();
                    // id is converted to int so the client gets a number; the other two fields
                    // stay strings.
                    getQLinkListdic.Add("id", int.Parse(item["id"].ToString()));
                    getQLinkListdic.Add("scriptId", item["scriptId"].ToString());
                    getQLinkListdic.Add("scriptName", item["scriptName"].ToString());
                    GetScriptList.Add(getQLinkListdic);
                }
            }
            return GetScriptList;
        }
        /// <summary>
        /// Reloads the variable-mode scripts from the partner and caches them in AICallScriptInfo.
        /// It returns true with the fetched list, or false with a message.
        /// </summary>
        public object refreshscriptList()
        {
            TDataAccess da = new TDataAccess();
            string strsql = "";
            string url = "http://203.0.113.10:8087/aicallapi/partner/call/script/variable/list/{0}";//变量模式
            string systemId = GlobalView.GetSystemGuid();
            // The request is a GET, authenticated by an MD5 hash of the system GUID joined with a
            // fixed string and passed as the helper's last argument. The GUID also fills the {0}
            // path segment.
            string md5Token = GlobalAI.GetMD5Hash(systemId + "YOUR_TOKEN_SECRET");
            string strResult = HttpsConnect.CreatePostHttpResponse(string.Format(url, systemId), null, Encoding.UTF8, "GET", md5Token);
            if (strResult != null)
            {
                try
                {
                    var result = JObject.Parse(strResult);
                    // When meta.success is not true, the try block ends without returning, and the
                    // method falls through to the general 获取失败 result.
                    if (result["meta"]["success"].ToString().ToLower() == "true")
                    {
                        AICallScriptVariableResultList list = JsonConvert.DeserializeObject<AICallScriptVariableResultList>(strResult);
                        // Rows of scriptType variable are deleted only after a non-empty list
                        // arrives, so an empty reply keeps the current cache. Rows of other types
                        // are left alone here.
                        if (list.Data != null && list.Data.Count > 0)
                        {
                            strsql = "delete from AICallScriptInfo where scriptType='variable'";
                            da.ExecuteNonQuery(strsql);
                            foreach (ScriptVariableResultList scriptresultlist in list.Data)
                            {
                                
                                // Each script is inserted with its numeric id unquoted and its
                                // text fields escaped. It is tagged variable so the next refresh
                                // removes it again.
                                strsql = "insert into AICallScriptInfo (InnerID,ScriptID,scriptName,instanceID,scriptType)values (" + scriptresultlist.id.ToString() + ",'" + SqlText(scriptresultlist.scriptId) + "','" + SqlText(scriptresultlist.scriptName) + "','" + SqlText(scriptresultlist.instanceId) + "','variable')";
                                da.ExecuteNonQuery(strsql);
                            }
                            return new an<bool, List<ScriptVariableResultList>>(true, list.Data);
                        }
                        else
                        {
                            return new an<bool, string>(false, "无合适话术");
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from parsing, deserializing or the database work returns 操作失败
                    // instead of propagating.
                    return new an<bool, string>(false, "操作失败");
                }
                
            }
            return new an<bool, string>(false, "获取失败");
            
            
        }

    }   
}
