/*
 * Pulls call details for pending HuaWeiRecord rows from a remote record service in batches,
 * matches each callee number to a resume and a contact, and writes the details back to each row.
 * DownLoadMobileListNew is the entry point. Two passes of that method mark rows with isdownload=2
 * when they have been requested and isdownload=1 (via ExecuteRecordUpdate) when details were
 * saved; an optional third pass swaps remote recording URLs for local copies. A static timestamp
 * shared by all PhoneLogic instances blocks overlapping runs. The file also holds a one-off
 * content rewrite over zpresumeinfo_3 and helpers that fetch recordings or recording URLs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LsDataAccess;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using SelsaRio.Core;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.X509Certificates;
using Key.JL.Connect;

namespace SelsaRio.Logic
{
     public partial class PhoneLogic:BaseLogic
     {
         /// <summary>
         /// Runs up to three passes and returns an anonymous object with success, strOption and
         /// message. blDownSound selects which right is checked and turns on the local-file pass.
         /// iLongTime picks how far back rows already marked 2 are reset to pending: 1 means since
         /// yesterday, 2 means since today, 3 means since two days ago. Errors inside each pass are
         /// swallowed, so a success result only means the permission and throttle checks passed.
         /// </summary>
         public  object DownLoadMobileListNew(bool blDownSound,int iLongTime)
         {
             try
             {
                 // Rights are checked before the throttle, so a caller without rights never
                 // touches the shared timestamp.
                 if (blDownSound && !TWebUser.HaveRight("26015503", user.UserID))
                {
                    return new { success = false, strOption = "", message = "没有权限操作，请联系系统管理员授权。" };
                }

                if (!blDownSound && !TWebUser.HaveRight("26015502", user.UserID))
                {
                    return new { success = false, strOption = "", message = "没有权限操作，请联系系统管理员授权。" };
                }

                 int iMaxOnLine = 0;
                 if (blDownSound)
                 {
                     iMaxOnLine = TDataAccess.MaxOnlineUsers;
                 }

                 // The first call after the class loads only records the time. Later calls are
                 // refused while the last recorded activity is less than three minutes old.
                 if (FirstDownLoadMobileListTime == 0)
                 {
                     FirstDownLoadMobileListTime = 1;
                     DownLoadMobileListTime = System.DateTime.Now;
                 }
                 else
                 {
                     // Example: the last activity was at 10:00 and a call comes at 10:02; the
                     // cutoff is 09:59 and 10:00 is later, so the call is refused. A call at 10:04
                     // has a cutoff of 10:01 and goes ahead.
                     if (DateTime.Compare(PhoneLogic.DownLoadMobileListTime, System.DateTime.Now.AddMinutes(-3)) > 0)
                     {
                         return new { success = false, strOption = "", message = "数据正在下载中或等待三分钟后再点下载" };
                     }
                 }
                 // Both loops below keep refreshing this value for every row, so a long run keeps
                 // blocking new calls until three minutes after its last row.
                 DownLoadMobileListTime = System.DateTime.Now;

                 LsDataAccess.TDataAccess DataAccess = new TDataAccess();
                 String sql = "";
                 // Rows with no InsertDate get the current time first, so the date windows below
                 // can match them.
                 sql = "update huaweirecord set InsertDate=getdate() where InsertDate is null";
                 DataAccess.ExecuteNonQuery(sql);
                 // If iLongTime is not 1, 2 or 3, sql still holds the InsertDate update, so the
                 // next statement just runs that update again.
                 if (iLongTime == 1)
                 {
                     sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd 00:00:01")+"'";
                 }
                 else if (iLongTime == 2)
                 {
                     sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.ToString("yyyy-MM-dd 00:00:01") + "'";
                 }
                 else if (iLongTime == 3)
                 {
                     sql = "update huaweirecord set isdownload=null where isnull(isdownload,0)=2 and insertdate>'" + System.DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd 00:00:01") + "'";
                 }
                 // Resetting isdownload to null puts rows that were requested but never filled
                 // back into the pending set for the first pass.
                 DataAccess.ExecuteNonQuery(sql);
                 // This is the starting value for the lower id bound of the second pass. If the
                 // first pass finds no rows or fails before its first row, the bound stays at this
                 // value.
                 int iMinID = 199999999;
                 try
                 {
                     // Newest first, so iMinID ends up tracking the older end of the most recent
                     // rows.
                     sql = "select id,sessionId from HuaWeiRecord t1 where  t1.isdownload is null order by id desc";
                     DataView dtv = DataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                     // j counts rows in the current batch and is reset after each flush. z counts
                     // all rows and is never reset.
                     int j = 0;
                     int z = 0;
                     List<string> listSession = new List<string>();
                     StringBuilder sb = new StringBuilder("");
                     foreach (DataRowView info3 in dtv)
                     {
                         try
                         {
                             DownLoadMobileListTime = System.DateTime.Now;
                             j++;
                             z++;
                             // Only non-blank session ids are sent to the service. The id of every
                             // row still gets its isdownload=2 statement.
                             if (!Convert.IsDBNull(info3["sessionId"]) && info3["sessionId"] != null && info3["sessionId"].ToString().Trim() != "")
                             {
                                 listSession.Add(info3["sessionId"].ToString());
                             }
                             // The guard on isdownload<>1 keeps rows that ExecuteRecordUpdate
                             // already set to 1 from being turned back to 2 when the batch is
                             // flushed.
                             sb.Append(" update HuaWeiRecord set isdownload=2 where id=" + info3["id"].ToString() + " and isnull(isdownload,0)<>1");
                             // iMinID takes the id of each of the first 199 rows. Example: 200
                             // pending ids from 1000 down to 801 leave iMinID at 802; with only 30
                             // rows it ends at the smallest pending id.
                             if (z < 200)
                             {
                                 iMinID = int.Parse(info3["id"].ToString());
                             }                            
                             // A batch is sent after every 50 rows or at the last row. Example:
                             // 120 rows send batches at rows 50, 100 and 120.
                             if (!(j >= 50 || z == dtv.Count))
                             {
                                 continue;
                             }

                             string url = @"http://203.0.113.10:8087/call/record/voice";
                             string credential = @"YOUR_RECORD_API_CREDENTIAL";
                             string base64Credential = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credential));
                             string body = JsonConvert.SerializeObject(listSession);
                             // The session list goes as a JSON array in the POST body, with the
                             // Base64 form of the credential passed along.
                             string responseString = HttpsConnect.CreatePostHttpResponse(url, body, System.Text.Encoding.UTF8, "POST", base64Credential);
                             JObject obj = JObject.Parse(responseString);
                             // A JSON boolean true becomes "True" through ToString. A response
                             // without meta throws here, and the catch below still flushes the
                             // batch, so those rows are marked 2.
                             if ("True".Equals(obj["meta"]["success"].ToString()) && obj["data"] != null)
                             {
                                 List<RecordParam> listD = JsonConvert.DeserializeAnonymousType(obj["data"].ToString(), new List<RecordParam>());
                                 if (listD != null && listD.Count > 0)
                                 {
                                     for (int i = 0; i < listD.Count; i++)
                                     {
                                         try
                                         {
                                             DownLoadMobileListTime = System.DateTime.Now;
                                             RecordParam param = new RecordParam();
                                             param = listD[i];
                                             // Records for sessions that were not in this batch
                                             // are skipped.
                                             if (!listSession.Contains(param.SessionId))
                                             {
                                                 continue;
                                             }
                                             string strFileUrl = param.RecordFileDownloadUrl;
                                             // Only the +86 prefix and surrounding spaces are
                                             // removed. The lookups run only when exactly 11
                                             // characters remain; otherwise both ids stay 0.
                                             string strM = param.CalleeNum.Replace("+86", "").Trim();
                                             int iResumeId = 0;
                                             int iConnectID = 0;
                                             // When a lookup finds no row, its id stays 0.
                                             // ExecuteScalar takes the first column of the first
                                             // row, so one id is used even when several rows
                                             // match.
                                             if (strM.Length == 11)
                                             {
                                                 sql = "select id from zpresumeinfo where active=1 and a0118='" + strM.Replace("'", "''") + "'";
                                                 object oRId = DataAccess.ExecuteScalar(sql);
                                                 if (!Convert.IsDBNull(oRId) && oRId != null)
                                                 {
                                                     iResumeId = int.Parse(oRId.ToString());
                                                 }
                                                 sql = "select id from keyconnect where CMobile='" + strM.Replace("'", "''") + "'";
                                                 object oCId = DataAccess.ExecuteScalar(sql);
                                                 if (!Convert.IsDBNull(oCId) && oCId != null)
                                                 {
                                                     iConnectID = int.Parse(oCId.ToString());
                                                 }
                                             }
                                             // This runs before the batch flush, so the row is
                                             // already at isdownload=1 when the isdownload=2
                                             // statements execute. A failure for one record is
                                             // swallowed and the loop moves on to the next record.
                                             ExecuteRecordUpdate(DataAccess, param, strM, iResumeId, iConnectID);
                                         }
                                         catch (Exception)
                                         { }
                                     }
                                 }
                                 else
                                 {
                                     int i1 = listSession.Count;
                                 }
                             }
                             // sb always holds at least the current row's statement here, so the
                             // flush and the reset of j run after every batch that is sent.
                             if (sb.ToString() != "")
                             {
                                 listSession.Clear();
                                 DataAccess.ExecuteNonQuery(sb.ToString());
                                 sb.Clear();
                                 j = 0;
                             }
                         }
                         catch (Exception)
                         {
                             // On any failure the pending isdownload=2 statements are still
                             // flushed. If that flush throws, the exception leaves the loop and
                             // the outer catch ends the whole pass.
                             if (sb.ToString() != "")
                             {
                                 listSession.Clear();
                                 DataAccess.ExecuteNonQuery(sb.ToString());
                                 sb.Clear();
                                 j = 0;
                             }
                         }
                     }
                 }
                 catch (Exception)
                 {
                 }
                 try
                 {
                     // The second pass takes every row not yet at 1, from iMinID upward in
                     // ascending order. This includes rows the first pass set to 2 without filling
                     // them, so they are requested once more.
                     sql = "select id,sessionId from HuaWeiRecord t1 where isnull(isdownload,0)<>1 and id>="+iMinID.ToString()+" order by id";
                     DataView dtv = DataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                     int j = 0;
                     int z = 0;
                     List<string> listSession = new List<string>();
                     StringBuilder sb = new StringBuilder("");
                     foreach (DataRowView info3 in dtv)
                     {
                         try
                         {
                             DownLoadMobileListTime = System.DateTime.Now;
                             j++;
                             z++;
                             if (!Convert.IsDBNull(info3["sessionId"]) && info3["sessionId"] != null && info3["sessionId"].ToString().Trim() != "")
                             {
                                 listSession.Add(info3["sessionId"].ToString());
                             }
                             sb.Append(" update HuaWeiRecord set isdownload=2 where id=" + info3["id"].ToString() + " and isnull(isdownload,0)<>1");
                             // Same 50-row batching as the first pass, but this pass does not move
                             // iMinID.
                             if (!(z == dtv.Count || j >= 50))
                             {
                                 continue;
                             }

                             string url = @"http://203.0.113.10:8087/call/record/voice";
                             string credential = @"YOUR_RECORD_API_CREDENTIAL";
                             string base64Credential = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(credential));
                             string body = JsonConvert.SerializeObject(listSession);
                             string responseString = HttpsConnect.CreatePostHttpResponse(url, body, System.Text.Encoding.UTF8, "POST", base64Credential);
                             JObject obj = JObject.Parse(responseString);
                             if ("True".Equals(obj["meta"]["success"].ToString()) && obj["data"] != null)
                             {
                                 List<RecordParam> listD = JsonConvert.DeserializeAnonymousType(obj["data"].ToString(), new List<RecordParam>());
                                 if (listD != null && listD.Count > 0)
                                 {
                                     for (int i = 0; i < listD.Count; i++)
                                     {
                                         try
                                         {
                                             DownLoadMobileListTime = System.DateTime.Now;
                                             RecordParam param = new RecordParam();
                                             param = listD[i];
                                             if (!listSession.Contains(param.SessionId))
                                             {
                                                 continue;
                                             }
                                             string strFileUrl = param.RecordFileDownloadUrl;
                                             string strM = param.CalleeNum.Replace("+86", "").Trim();
                                             int iResumeId = 0;
                                             int iConnectID = 0;
                                             if (strM.Length == 11)
                                             {
                                                 sql = "select id from zpresumeinfo where active=1 and a0118='" + strM.Replace("'", "''") + "'";
                                                 object oRId = DataAccess.ExecuteScalar(sql);
                                                 if (!Convert.IsDBNull(oRId) && oRId != null)
                                                 {
                                                     iResumeId = int.Parse(oRId.ToString());
                                                 }
                                                 sql = "select id from keyconnect where CMobile='" + strM.Replace("'", "''") + "'";
                                                 object oCId = DataAccess.ExecuteScalar(sql);
                                                 if (!Convert.IsDBNull(oCId) && oCId != null)
                                                 {
                                                     iConnectID = int.Parse(oCId.ToString());
                                                 }
                                             }
                                             ExecuteRecordUpdate(DataAccess, param, strM, iResumeId, iConnectID);
                                         }
                                         catch (Exception)
                                         { }
                                     }
                                 }
                                 else
                                 {
                                     int i1 = listSession.Count;
                                 }
                             }
                             // Flushing marks the batch with 2 again. Rows that got details in
                             // this batch keep 1 because of the isdownload guard.
                             if (sb.ToString() != "")
                             {
                                 listSession.Clear();
                                 DataAccess.ExecuteNonQuery(sb.ToString());
                                 sb.Clear();
                                 j = 0;
                             }
                         }
                         catch (Exception)
                         {
                             if (sb.ToString() != "")
                             {
                                 listSession.Clear();
                                 DataAccess.ExecuteNonQuery(sb.ToString());
                                 sb.Clear();
                                 j = 0;
                             }
                         }
                     }
                 }
                 catch (Exception)
                 {
                 }                 
                 try
                 {
                     // This pass runs only for sound downloads and when the global flag equals
                     // "1".
                     if (blDownSound && GlobalView.GetDownSoundFlagParam() == "1")
                     {
                         // The query takes rows whose URL starts with http and whose createtime is
                         // after 01:01:01 three days back. A row stops matching once its stored
                         // value no longer starts with http.
                         sql = "select id,isnull(recordfiledownloadurl,'') recordfiledownloadurl from HuaWeiRecord where isnull(recordfiledownloadurl,'') like 'http%' and createtime is not null and createtime>'" + System.DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd 01:01:01") + "'";
                         DataView dtv = DataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                         foreach(DataRowView info3 in dtv)
                         {
                             try
                             {
                                 DownLoadMobileListTime = System.DateTime.Now;
                                 if (info3["recordfiledownloadurl"].ToString() != "")
                                 {
                                     string strLocal = "";
                                     strLocal = downoladRecord(info3["recordfiledownloadurl"].ToString());
                                     // downoladRecord reports failure with the text "false", and
                                     // in that case the row keeps its remote URL. Any other result
                                     // is saved through a parameter.
                                     if (!"false".Equals(strLocal))
                                     {
                                         sql = "update HuaWeiRecord set recordfiledownloadurl=@Url where ID=" + info3["id"].ToString();
                                         SqlCommand cmd = new SqlCommand(sql);
                                         cmd.Parameters.AddWithValue("@Url", FormatValue(strLocal));
                                         DataAccess.ExecuteNonQuery(cmd);
                                     }
                                 }
                             }
                             catch (Exception)
                             { }                            
                         }
                     }
                 }
                 catch (Exception)
                 {
                 }
             }
             catch (Exception exception)
             {
                 // This is reached only by exceptions outside the inner catches, such as a failing
                 // database call before the passes start.
                 return new { success = false, strOption = "", message = exception.Message };
             }             
             return new { success = true, strOption = "", message = "" };
         }
         /// <summary>
         /// Writes one record's fields to every HuaWeiRecord row with a matching sessionId and sets
         /// isdownload to 1. Null fields are stored as empty strings through FormatValue. The
         /// callee number is stored without its +86 prefix. Resume and contact ids are stored as 0
         /// when no match was found.
         /// </summary>
         private static void ExecuteRecordUpdate(TDataAccess DataAccess, RecordParam param, string strM, int iResumeId, int iConnectID)
         {
             string sql = "update HuaWeiRecord set direction=@Direction,callerNum=@CallerNum,callEndTime=@CallEndTime,fwdAnswerTime=@FwdAnswerTime,callOutAnswerTime=@CallOutAnswerTime,recordFlag=@RecordFlag,recordFileDownloadUrl=@RecordFileDownloadUrl,duration=@Duration,createTime=@CreateTime,calleeNum=@CalleeNum,callmin=@Callmin,isdownload=1,ResumeID=@ResumeID,ConnectID=@ConnectID where sessionId=@SessionId";
             SqlCommand cmd = new SqlCommand(sql);
             cmd.Parameters.AddWithValue("@Direction", FormatValue(param.Direction));
             cmd.Parameters.AddWithValue("@CallerNum", FormatValue(param.CallerNum));
             cmd.Parameters.AddWithValue("@CallEndTime", FormatValue(param.CallEndTime));
             cmd.Parameters.AddWithValue("@FwdAnswerTime", FormatValue(param.FwdAnswerTime));
             cmd.Parameters.AddWithValue("@CallOutAnswerTime", FormatValue(param.CallOutAnswerTime));
             cmd.Parameters.AddWithValue("@RecordFlag", FormatValue(param.RecordFlag));
             cmd.Parameters.AddWithValue("@RecordFileDownloadUrl", FormatValue(param.RecordFileDownloadUrl));
             cmd.Parameters.AddWithValue("@Duration", FormatValue(param.Duration));
             cmd.Parameters.AddWithValue("@CreateTime", FormatValue(param.CreateTime));
             cmd.Parameters.AddWithValue("@CalleeNum", FormatValue(strM));
             cmd.Parameters.AddWithValue("@Callmin", FormatValue(param.Callmin));
             cmd.Parameters.AddWithValue("@ResumeID", iResumeId);
             cmd.Parameters.AddWithValue("@ConnectID", iConnectID);
             cmd.Parameters.AddWithValue("@SessionId", FormatValue(param.SessionId));
             DataAccess.ExecuteNonQuery(cmd);
         }
         /// <summary>
         /// Turns null into an empty string and any other value into its ToString text, so no
         /// parameter is given a null value.
         /// </summary>
         private static string FormatValue(object value)
         {
             return value == null ? "" : value.ToString();
         }
         /// <summary>
         /// Makes a one-time rewrite of stored content in zpresumeinfo_3. In a demo system, or for
         /// any user id other than -99, it returns success without doing anything. It always
         /// returns success, even when the work fails.
         /// </summary>
         public object EXECSearch()
         {
             try
             {
                 if (GlobalView.GetDemoSystemFlagParam() == "1")
                 {
                     return new { success = true, strOption = "", message = "" };
                 }
                 if (user.UserID != -99)
                 {
                     return new { success = true, strOption = "", message = "" };
                 }

                 LsDataAccess.TDataAccess DataAccess = new TDataAccess();
                 String sql = "";
                 // Adds the marker column before it is read. If this statement throws, the outer
                 // catch skips all the work and success is still returned.
                 sql = "alter table zpresumeinfo_3 add ReplaceFlag int null";
                 DataAccess.ExecuteNonQuery(sql);
                 // Only rows not yet marked are loaded, so a later run continues where an earlier
                 // one stopped.
                 sql = "select resumeid from zpresumeinfo_3 where isnull(ReplaceFlag,0)=0";
                 DataView dtv = DataAccess.ExecuteWithQuery(sql).Tables[0].DefaultView;
                 int i = dtv.Count;
                 int j = 0;
                 int k = 0;
                 foreach (DataRowView info3 in dtv)
                 {
                     try
                     {
                         j++;
                         sql = "select Content from ZPResumeinfo_3 where Resumeid=" + info3["resumeid"].ToString();
                         object o = DataAccess.ExecuteScalar(sql);
                         if (!Convert.IsDBNull(o) && o != null)
                         {
                             string a0163 = o.ToString();
                             // Content that contains c++ or C++ is rewritten to the $CCC$ marker
                             // and flagged. Other rows are only flagged. Rows with null content
                             // are never flagged, so every run selects them again.
                             if (a0163.IndexOf("c" + "++") > 0 || a0163.IndexOf("C" + "++") > 0)
                             {
                                 k++;
                                 a0163 = a0163.Replace("c" + "++", "$CCC$").Replace("C" + "++", "$CCC$");
                                 sql = " update ZPResumeInfo_3 set ReplaceFlag=1,Content=@Content where ResumeID=" + info3["ResumeID"].ToString();
                                 SqlCommand cmd = new SqlCommand(sql);
                                 SqlParameter p2 = cmd.Parameters.Add("@Content", SqlDbType.Text);
                                 // Single quotes are also replaced with a typographic apostrophe
                                 // before the content is saved as a Text parameter.
                                 p2.Value = a0163.Replace("'", "’");
                                 DataAccess.ExecuteNonQuery(cmd);
                             }
                             else
                             {
                                 sql = " update ZPResumeInfo_3 set ReplaceFlag=1 where ResumeID=" + info3["ResumeID"].ToString();
                                 DataAccess.ExecuteNonQuery(sql);
                             }
                         }
                     }
                     catch (Exception)
                     { }
                 }

             }
             catch (Exception)
             {
             }
             return new { success = true, strOption = "", message = "" };

         }
         /// <summary>
         /// Downloads a recording into a folder under the application base directory, with a new
         /// GUID as the .wav file name. It returns the local path, or the text "false" on any
         /// failure.
         /// </summary>
         private string downoladRecordbywgx(string url)
         {
             string ImgStrLocal = "";
             try
             {
                 ImgStrLocal = AppDomain.CurrentDomain.BaseDirectory + "8989898989/" + System.Guid.NewGuid().ToString() + ".wav";
                 // Every https URL is requested over plain http.
                 url = url.Replace("https://", "http://");

                 WebClient client = new WebClient();
                 //为请求添加验证 
                 client.Credentials = CredentialCache.DefaultCredentials;
                 //调用相应的方法将文件下载到指定的存储位置 
                 byte[] b = client.DownloadData(url);
                 // File.Create throws if the target folder does not exist, and the catch then
                 // returns "false".
                 FileStream f = File.Create(ImgStrLocal);
                 f.Write(b, 0, b.Length);
                 f.Close();

                 return ImgStrLocal;
             }
             catch (Exception)
             {
                 return "false";
             }
         }
         /// <summary>
         /// Asks the record URL service for the address of a recording of the call whose row id is
         /// given. It returns an empty string unless the service replies with message "OK".
         /// </summary>
         public string downoladRecordforpp(string id,string strguid, string strurl)
         {
             string strUrl = "http://records.example:25716/recordservice/recordulrinfo";
             LsDataAccess.TDataAccess DataAccess = new TDataAccess();
             string callsid = "";
                          
             // long.Parse throws on an id that is not a number, and nothing here catches it. If no
             // row matches, an empty session id is sent.
             string sql = "select sessionid from HuaWeiRecord where id=" + long.Parse(id).ToString();
             object o = DataAccess.ExecuteScalar(sql);
             if (!Convert.IsDBNull(o) && o != null)
             {
                 callsid = o.ToString();
             }

             string url = strurl;
             // The target URL is Base64-encoded so that its characters cannot break the hand-built
             // JSON below. strguid is inserted as it is.
             url = Base64Encode(url, System.Text.Encoding.UTF8);
             string userdata = strguid;

             List<FormItemModel> formItems = new List<FormItemModel>();
             // The JSON is sent as the value of a single form field named data. The 20000 argument
             // is passed to PostForm as its last parameter.
             formItems.Add(new FormItemModel { Key = "data", Value = "{\"sessionid\":\"" + callsid + "\",\"url\":\"" + url + "\",\"userdata\":\"" + userdata + "\"}" });

             string retString = PostForm(strUrl, formItems, null, null, null, 20000);

             dynamic jsonObj = SelsaRio.Core.JsonParser.FormatJson(retString);

             string strLocal = "";
             if (jsonObj.message != null && jsonObj.message == "OK")
             {
                 strLocal = jsonObj.recordUrl;
                 // The host name in the returned URL is rewritten before the URL is handed back.
                 strLocal = strLocal.Replace("tenant.records.example", "records.example");
             }           
             return strLocal;
         }
         /// <summary>
         /// Returns the Base64 text of source in the given encoding, for example "ab" in UTF-8
         /// becomes "YWI=". If conversion throws, the source text is returned unchanged. A null
         /// source throws from GetBytes, because that call is outside the try block.
         /// </summary>
         public static string Base64Encode(string source, System.Text.Encoding encodeType)
         {
             string encode = string.Empty;
             byte[] bytes = encodeType.GetBytes(source);
             try
             {
                 encode = Convert.ToBase64String(bytes);
             }
             catch
             {
                 encode = source;
             }
             return encode;
         }
     }
}
