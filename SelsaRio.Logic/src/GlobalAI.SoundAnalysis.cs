/*
 * Sends call recordings to an external speech-analysis service as tasks and later polls for the
 * results. The results are written back into résumé records and follow-up notes. The flow has two
 * steps. UploadSound picks recent, unprocessed recordings and calls createTask for each, then
 * stores each returned task id in CcaiTaskInfo. GetSoundInfo later reads the pending CcaiTaskInfo
 * rows, fetches each task's result and sets caiTaskStatus=1 once a row is handled, so the row is
 * not polled again. The flag argument picks between the two record families, with 2 meaning
 * huaweirecord and anything else meaning the talent pool, and it must match between upload and
 * retrieval.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SelsaRio.Entity;
using System.Web;
using Key.JL.Connect;
using SelsaRio.KeyWinControl;

namespace SelsaRio.Logic
{
    public partial class GlobalAI : BaseLogic
    {
        /// <summary>
        /// Returns the matching items of project PID as text/value pairs, with ItemName as the text
        /// and ID as the value. Newest ids come first, and the result is an empty list when none
        /// match.
        /// </summary>
        public object GetProjectCVMatchItem(int PID)
        {
            LsDataAccess.TDataAccess Talent_CLS = new LsDataAccess.TDataAccess();
            string strSQL = "";

            List<ListItemClass> ItemClass_List = new List<ListItemClass>();
            // PID is an int, so it is concatenated straight into the SQL.
            strSQL = "select ID,ItemName from KeyMatchingItem where PID=" + PID.ToString() + " order by id desc";

            SqlDataReader TalentPS_Reader = Talent_CLS.ExecuteReader(strSQL);
            while (TalentPS_Reader.Read())
            {
                ListItemClass pstatuss = new ListItemClass();
                pstatuss.Text = TalentPS_Reader["ItemName"].ToString();
                pstatuss.Value = TalentPS_Reader["ID"].ToString();
                ItemClass_List.Add(pstatuss);
            }
            // The reader and the data-access object are closed only on the normal path, after
            // every row has been read.
            TalentPS_Reader.Close();
            Talent_CLS.Close();
            return ItemClass_List;
        }

        /// <summary>
        /// Forwards one candidate and an optional token count to AIServiceKIMIForReport. The ref
        /// responsecode it gets back becomes the boolean result: 0 means failure and any other
        /// value means success.
        /// </summary>
        public object AIServiceKIMIForReportPre(dynamic data)
        {
            int iusedTokens = 0;
            // When annexid is absent, the count passed on stays 0.
            if (data.annexid != null)
            {
                iusedTokens = (int)data.annexid;
            }

            string candidate_ids = "";
            // The break keeps only the first element. For candidate_ids [57, 80] the string
            // becomes "57," and is trimmed to "57". An empty array leaves the string empty, and
            // the Substring below then throws ArgumentOutOfRangeException.
            foreach (dynamic i in data.candidate_ids)
            {
                int iid = (int)i;
                candidate_ids += iid.ToString() + ",";
                break;
            }
            candidate_ids = candidate_ids.Substring(0, candidate_ids.Length - 1);
            int responsecode = 0;
            // AIServiceKIMIForReport sets responsecode through the ref parameter.
            AIServiceKIMIForReport(int.Parse(candidate_ids), iusedTokens, ref responsecode);
            if (responsecode == 0)
            {
                return new { code = false, data = "", msg = "tokens耗尽或出错，可以再试一次，如果还报错请联系供应商。", responsecode = responsecode };
            }
            else
            {
                return new { code = true, data = "", msg = "成功", responsecode = responsecode };
            }
        }

        /// <param name="flag">1表示真人才，2表示华为人才</param>
        public object GetSoundInfo(int iResumeID, int flag)
        {
            // A feature switch gates this method. When it reads "0", nothing is queried or
            // changed.
            string right = GlobalView.GetAISoundRightFlagParam();
            if (right == "0")//人才库 双录分析
            {
                return new { code = false, data = "", msg = "没有开通大模型分析录音文件功能，请联系软件供应商。" };
            }

            string strResumeID = iResumeID.ToString();

            LsDataAccess.TDataAccess TLSdt = new LsDataAccess.TDataAccess();
            string strSQL = "";
            // Selects the tasks of this résumé that are not yet marked done. isnull(flag,1) makes
            // rows with no Flag count as flag 1, which matches the talent-pool uploads that leave
            // Flag unset.
            strSQL = "select id,taskid,taskType,userid,createTime from CcaiTaskInfo where resumeid=" + strResumeID + " and isnull(caiTaskStatus,0)<>1 and isnull(flag,1)=" + flag.ToString();
            System.Data.DataView resume_DataView = TLSdt.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
            if (resume_DataView != null && resume_DataView.Count > 0)
            {
                foreach (DataRowView dr in resume_DataView)
                {
                    // Each task's result is fetched with a GET. Any early return below stops the
                    // loop, so the remaining tasks wait for a later call.
                    string strTaskID = dr["taskid"].ToString();
                    string url = "http://203.0.113.10:8087/caiapi/valvatra/result/task/{0}";
                    string res = HttpsConnect.CreatePostHttpResponse(string.Format(url, strTaskID), null,
                        System.Text.Encoding.UTF8, "GET", null);
                    if (res != null)
                    {
                        var res1 = Newtonsoft.Json.JsonConvert.DeserializeObject<CcaiRootObject>(res);
                        // A task still queued or running ends the whole call with a "try later"
                        // message, and the row stays pending.
                        if (res1.data.data.taskStatus == "QUEUE" || res1.data.data.taskStatus == "RUNNING")
                        {
                            return new { code = false, data = "", msg = "任务分析中请稍后获取！" };
                        }
                        else if (res1.data.data.taskStatus == "ERROR")
                        {
                            // On ERROR the statement targets caiTaskStatus by the row's id, and
                            // the CcaiTaskInfo row itself is not updated here.
                            strSQL = "delete from caiTaskStatus where ID=" + dr["id"].ToString();
                            TLSdt.ExecuteNonQuery(strSQL);

                            return new { code = false, data = "", msg = "任务分析失败,有可能录音还没生成，可以晚一些再次重新上传。" };
                        }
                        else if (res1.data.data.taskStatus != "FINISH")
                        {
                            // Any status other than FINISH, QUEUE, RUNNING or ERROR marks the task
                            // done, so it is not retried.
                            strSQL = "update CcaiTaskInfo set caiTaskStatus=1 where taskid='" + dr["taskid"].ToString().Replace("'", "''") + "'";
                            TLSdt.ExecuteNonQuery(strSQL);

                            return new { code = false, data = "", msg = "任务分析失败" };
                        }
                        else
                        {
                            // The C# literal is three backslashes, and they are removed so that
                            // the nested JSON in text can be parsed as CcaiContentBean.
                            string txt = res1.data.data.text.Replace("\\\\\\", "");
                            try
                            {
                                var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<CcaiContentBean>(txt);
                                txt = obj.text;
                            }
                            catch (Exception e)
                            {
                                // If the inner JSON fails to parse, the call returns the exception
                                // message and the task stays pending.
                                return new { code = false, data = e.Message, msg = "任务分析失败" };
                            }
                            string taskType = dr["taskType"].ToString();//539双录分析  532：表示55秒双录录音，539：表示两分钟双录录音 622:全部转成文字，不进行分析

                            // Transcription-only task types relabel the two speaker prefixes and
                            // store the whole transcript as a follow-up note, then mark the task
                            // done.
                            if (taskType == "531" || taskType == "532" || taskType == "622")
                            {
                                txt = txt.Replace("客服:", "猎头顾问：");
                                txt = txt.Replace("客户:", "人选：");

                                if (flag == 2)
                                {
                                    // The huaweirecord family writes to huaweirecord_R_N, and the
                                    // text keeps its raw newlines.
                                    strSQL = "insert into huaweirecord_R_N (HRid,Type,lastUser,LastDate,NewContent,F1) values(" + strResumeID + ",1," + dr["userid"].ToString() + ",'" + dr["createTime"].ToString().Replace("'", "''") + "','" + txt.Replace("'", "''") + "','" + txt.Replace("'", "''") + "')";
                                    TLSdt.ExecuteNonQuery(strSQL);
                                }
                                else
                                {
                                    // The talent pool turns newlines into <br/> for NewContent.
                                    // The F1 copy is cast to varchar(4000), so SQL Server keeps at
                                    // most 4000 characters of it.
                                    strSQL = "insert into ZPResumeInfo_R_N (Resumeid,Type,lastUser,LastDate,NewContent,F1) values(" + strResumeID + ",1," + dr["userid"].ToString() + ",'" + dr["createTime"].ToString().Replace("'", "''") + "','" + txt.Replace("'", "''").Replace("\n", "<br/>") + "',cast('" + txt.Replace("'", "''").Replace("\n", "<br/>") + "'as varchar(4000)))";
                                    TLSdt.ExecuteNonQuery(strSQL);
                                }
                                //更新任务表
                                strSQL = "update CcaiTaskInfo set caiTaskStatus=1 where taskid='" + dr["taskid"].ToString().Replace("'", "''") + "'";
                                TLSdt.ExecuteNonQuery(strSQL);
                            }

                            // Analysis task types expect structured JSON that describes the
                            // candidate.
                            if (taskType == "529" || taskType == "539")//双录分析取值
                            {
                                //备注
                                string strnote = "";
                                // The model's answer may be wrapped in a fenced json block. With
                                // Multiline, ^ and $ match at line boundaries, and the lazy group
                                // takes the body. For example, "```json\n{...}\n```" yields
                                // "{...}" after Trim. When no fence matches, the whole text is
                                // used.
                                string pattern = @"^```json([\s\S]*?)```$";
                                Match match = Regex.Match(txt.Trim(), pattern, RegexOptions.Multiline);
                                if (match.Success)
                                {
                                    strnote = match.Groups[1].Value.Trim();
                                }
                                else
                                {
                                    strnote = txt;
                                }
                                // Nothing is written for an empty answer, and the task is also not
                                // marked done.
                                if (strnote.Trim() != "")
                                {
                                    // Any exception in this block, such as a null city or a null
                                    // res2 when LastNote is read, is swallowed. The task then
                                    // stays pending and is processed again on the next call.
                                    try
                                    {
                                        CCaiResumeBean res2 = Newtonsoft.Json.JsonConvert.DeserializeObject<CCaiResumeBean>(strnote);
                                        // The UPDATE is built only from the fields that have
                                        // values, each followed by a comma. TrimEnd then removes
                                        // the last comma. For example, a city and a school give
                                        // "A0112='…',school='…'".
                                        string strSQLBase = "update zpresumeinfo set ";
                                        string strSQLBaseForEnd = "";
                                        if (res2 != null)
                                        {
                                            if (res2.city.name != null && res2.city.name != "")
                                            {
                                                strSQLBaseForEnd += "A0112='" + res2.city.name.Replace("'", "''") + "',";
                                            }
                                            if (res2.dateOfBirth != null && res2.dateOfBirth != "")
                                            {
                                                strSQLBaseForEnd += "A0103='" + res2.dateOfBirth.Replace("'", "''") + "',";
                                            }
                                            if (res2.school != null && res2.school != "")
                                            {
                                                strSQLBaseForEnd += "school='" + res2.school.Replace("'", "''") + "',";
                                            }
                                            if (res2.address != null && res2.address != "")
                                            {
                                                strSQLBaseForEnd += "address='" + res2.address.Replace("'", "''") + "',";
                                            }
                                            // The salary is written only when TWebShareData.IsNum
                                            // accepts it.
                                            if (res2.annualSalary != null && res2.annualSalary != "" && TWebShareData.IsNum(res2.annualSalary.ToString()))
                                            {
                                                strSQLBaseForEnd += "A01099='" + res2.annualSalary.Replace("'", "''") + "',";
                                            }
                                            if (res2.marrysituation != null && res2.marrysituation != "")
                                            {
                                                strSQLBaseForEnd += "A0105='" + res2.marrysituation.Replace("'", "''") + "',";
                                            }

                                            strSQLBaseForEnd = strSQLBaseForEnd.TrimEnd(new char[] { ',' });
                                        }

                                        // If no field had a value, no UPDATE is run.
                                        if (strSQLBaseForEnd.Trim() != "")
                                        {
                                            strSQL = strSQLBase + strSQLBaseForEnd + " where id=" + strResumeID;
                                            TLSdt.ExecuteNonQuery(strSQL);
                                        }

                                        if (res2.LastNote != null && res2.LastNote != "")
                                        {
                                            string strPCV = res2.LastNote;
                                            // For the talent pool, the note gets a <br/> after
                                            // every newline and after every Chinese full stop.
                                            strPCV = strPCV.Replace("\n", "<br/>").Replace("。", "。<br/>");
                                            string strCVStatus = "";
                                            if (res2.Status != null && res2.Status != "")
                                            {
                                                strCVStatus = res2.Status;
                                            }
                                            if (flag == 2)
                                            {
                                                // The huaweirecord variant stores LastNote with a
                                                // newline after each full stop and records no
                                                // CVStatus.
                                                strSQL = "insert into huaweirecord_R_N (HRid,Type,lastUser,LastDate,NewContent,F1) values(" + strResumeID + ",1," + dr["userid"].ToString() + ",'" + dr["createTime"].ToString().Replace("'", "''") + "','" + res2.LastNote.Replace("'", "''").Replace("。", "。\n") + "','" + res2.LastNote.Replace("'", "''").Replace("。", "。\n") + "')";
                                                TLSdt.ExecuteNonQuery(strSQL);
                                            }
                                            else
                                            {
                                                strSQL = "insert into ZPResumeInfo_R_N (Resumeid,Type,lastUser,LastDate,NewContent,F1,CVStatus) values(" + strResumeID + ",1," + dr["userid"].ToString() + ",'" + dr["createTime"].ToString().Replace("'", "''") + "','" + strPCV.Replace("'", "''") + "','" + strPCV.Replace("'", "''") + "','" + strCVStatus.Replace("'", "''") + "')";
                                                TLSdt.ExecuteNonQuery(strSQL);
                                            }
                                        }

                                        if (res2.tags != null && res2.tags.Length > 0)
                                        {
                                            // Tags are joined with ";" and written only when A9901
                                            // is still empty, so existing tags are never
                                            // overwritten.
                                            strSQL = "update zpresumeinfo set A9901='" + string.Join(";", res2.tags).Replace("'", "''") + "' where id=" + strResumeID + " and isnull(A9901,'')=''";
                                            TLSdt.ExecuteNonQuery(strSQL);
                                        }
                                        if (res2.title != null && res2.title != "")
                                        {
                                            //岗位的不更新
                                            if (res2.company.name != null && res2.company.name != "")
                                            {
                                            }
                                        }

                                        //更新任务表
                                        strSQL = "update CcaiTaskInfo set caiTaskStatus=1 where taskid='" + dr["taskid"].ToString().Replace("'", "''") + "'";
                                        // The task is marked done only after every write in the
                                        // try block has succeeded.
                                        TLSdt.ExecuteNonQuery(strSQL);
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                }
                            }


                        }
                    }
                }
            }

            // Success is also returned when there were no pending tasks at all.
            return new { code = true, data = "", msg = "任务获取成功" };
        }
        //实时获取录音上传，传第一次建的资源池中的id
        public object UploadSound(int iResumeID, string strType, int flag)
        {
            // The same feature switch as in GetSoundInfo applies here.
            string right = GlobalView.GetAISoundRightFlagParam();
            if (right == "0")//人才库 双录分析
            {
                return new { code = false, data = "", msg = "没有开通大模型分析录音文件功能，请联系软件供应商。" };
            }

            // AIMoney must return true before any recording is sent.
            if (!AIMoney())
            {
                return new { code = false, data = "", msg = "tokens耗尽，请充值。" };
            }

            int resumeiD = iResumeID;
            //templateId: 525 //双录分析
            //templateId: 526 //正则信息提取
            //templateId: 532 //55秒双录
            //templateId: 539 //2分钟双录
            int taskType = 539;
            if (strType == "直接把录音全部转成文字")
            {
                taskType = 622;
            }

            LsDataAccess.TDataAccess TLSdt;
            string strSQL;

            bool flagfb;

            TLSdt = new LsDataAccess.TDataAccess();
            // In the huaweirecord family, iResumeID is matched against huaweirecord.ID, the
            // recording's own id, and not against a résumé column.
            if (flag == 2)
            {
                bool flagfall = false;
                PhoneLogic P = new PhoneLogic();
                // The recordings are downloaded before the query, so that newly fetched rows and
                // their download URLs can be selected.
                P.DownLoadMobileListNewForMoreLineForSound(resumeiD.ToString(), 2);//先将录音下载
                System.Data.DataView data_huaweirecord;

                //录音长度大于等于30秒开始处理，
                //小于七天的录音，已经处理的过滤掉
                strSQL = "select id,recordFileDownloadUrl,userid,callEndTime,sessionid from huaweirecord where ID=" + resumeiD + " and isnull(duration,0)>=30 and isnull(recordFileDownloadUrl,'')<>'' and DATEDIFF(DAY, callEndTime, GETDATE())<7 and id not in (select callid from CcaiTaskInfo where taskType=" + taskType + " and isnull(Flag,1)=2)";
                data_huaweirecord = TLSdt.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                if (data_huaweirecord != null && data_huaweirecord.Count > 0)
                {
                    foreach (DataRowView drre in data_huaweirecord)
                    {
                        // When createTask returns null, that recording is skipped and no row is
                        // written.
                        string strTaskID = createTask(drre["recordFileDownloadUrl"].ToString(), taskType, drre["sessionid"].ToString());
                        if (strTaskID != null)
                        {
                            // Flag=2 is stored so that GetSoundInfo with flag 2 finds the row.
                            strSQL = "insert into CcaiTaskInfo(callid,taskType,taskid,resumeid,userid,createTime,updateTime,Flag) values(" + drre["id"].ToString() + "," + taskType + ",'" + strTaskID.Replace("'", "''") + "'," + resumeiD + "," + drre["userid"].ToString() + ",'" + drre["callEndTime"].ToString().Replace("'", "''") + "',getdate(),2)";
                            flagfb = TLSdt.ExecuteNonQuery(strSQL);
                            if (flagfb)
                            {
                                flagfall = true;
                            }
                        }
                    }
                }

                // The call reports success if at least one task row was inserted.
                if (flagfall)
                {
                    return new { code = true, data = "任务已提交请稍后查询获取结果", msg = "任务已提交请稍后查询获取结果" };
                }
                else
                {
                    return new { code = false, data = "暂无合适任务请稍后重试", msg = "暂无合适任务请稍后重试" };
                }
            }
            else//人才库的录音分析
            {
                // The talent pool looks recordings up by the candidate's phone number in A0118. An
                // empty or missing number skips the upload completely.
                strSQL = "select A0118 from zpresumeinfo where id=" + resumeiD;
                object sDataResult = TLSdt.ExecuteScalar(strSQL);
                string candidateTelNo = "";
                if (sDataResult != null)
                {
                    candidateTelNo = sDataResult.ToString();
                }
                bool flagall = false;

                if (candidateTelNo != "")
                {
                    PhoneLogic PL = new PhoneLogic();
                    PL.DownLoadMobileListNewForMoreLineForSound(candidateTelNo, 1);//先将录音下载
                    System.Data.DataView data_huaweirecord;

                    //录音长度大于等于60秒开始处理，
                    //小于七天的录音，已经处理的过滤掉
                    strSQL = "select id,recordFileDownloadUrl,userid,callEndTime,sessionid from huaweirecord where ResumeID=" + resumeiD + " and isnull(duration,0)>=60 and isnull(recordFileDownloadUrl,'')<>'' and DATEDIFF(DAY, callEndTime, GETDATE())<7 and id not in (select callid from CcaiTaskInfo where taskType=" + taskType + ")";
                    data_huaweirecord = TLSdt.ExecuteWithQuery(strSQL).Tables[0].DefaultView;
                    if (data_huaweirecord != null && data_huaweirecord.Count > 0)
                    {
                        foreach (DataRowView drre in data_huaweirecord)
                        {
                            string strTaskID = createTask(drre["recordFileDownloadUrl"].ToString(), taskType, drre["sessionid"].ToString());
                            if (strTaskID != null)
                            {
                                // Flag is left out of the insert. GetSoundInfo's isnull(flag,1)
                                // reads a null here as the talent-pool family.
                                strSQL = "insert into CcaiTaskInfo(callid,taskType,taskid,resumeid,userid,createTime,updateTime) values(" + drre["id"].ToString() + "," + taskType + ",'" + strTaskID.Replace("'", "''") + "'," + resumeiD + "," + drre["userid"].ToString() + ",'" + drre["callEndTime"].ToString().Replace("'", "''") + "',getdate())";
                                flagfb = TLSdt.ExecuteNonQuery(strSQL);
                                if (flagfb)
                                {
                                    flagall = true;
                                }
                            }
                        }
                    }
                }

                // As in the other branch, one successful insert is enough for success.
                if (flagall)
                {
                    return new { code = true, data = "任务已提交请稍后查询获取结果", msg = "任务已提交请稍后查询获取结果" };
                }
                else
                {
                    return new { code = false, data = "暂无合适任务请稍后重试", msg = "暂无合适任务请稍后重试" };
                }

            }
        }

        /// <summary>
        /// 获取MD5Hash值
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetMD5Hash(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                var sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 把sessionid换成录音地址
        /// </summary>
        /// <param name="sessionid"></param>
        /// <returns></returns>
        public string GetSoundURL(string sessionid)
        {
            string url = string.Format("http://203.0.113.10:8087/management/record/info/{0}", sessionid);
            string otherstr = GetMD5Hash(sessionid + "YOUR_SIGN_SALT");
            try
            {
                var res = HttpsConnect.CreatePostHttpResponse(url, null,
                   System.Text.Encoding.UTF8, "GET", otherstr);
                if (res != null)
                {
                    Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(res);
                    // The success flag is compared as lowercase text, so "True" and "true" both
                    // pass.
                    if (("true").Equals(jo["meta"]["success"].ToString().ToLower()))
                    {
                        if (jo["data"] != null)
                        {
                            string strREData = jo["data"].ToString();
                            return strREData;
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (Exception e)
            {
                return "";
            }
            return null;
        }
        /// <summary>
        /// Creates one analysis task for a recording and returns the service's taskId. It returns
        /// null on any failure, and UploadSound then skips the recording.
        /// </summary>
        public string createTask(string recordFileDownloadUrl, int taskType, string strSessionID)
        {
            string url = "http://203.0.113.10:8087/caiapi/valvatra/create/task";
            LsDataAccess.TDataAccess TLSdt = new LsDataAccess.TDataAccess();
            // If the URL contains this marker after its first character, it is replaced by the
            // address looked up with the session id. An empty lookup result stops the task.
            if (recordFileDownloadUrl.IndexOf("8989898989") > 0)
            {
                recordFileDownloadUrl = GetSoundURL(strSessionID);
                if (recordFileDownloadUrl == "")
                {
                    return null;
                }
            }
            string strURL = recordFileDownloadUrl;
            if (strURL == "")
            {
                return null;
            }
            string strfileID = "";
            // The file name runs from just after the last "/" through the first "wav". For
            // "path/rec123.wav", i=5, p=12 and j=12-5+3=10, which gives "rec123.wav". A URL
            // without "wav" gives a negative length, and Substring throws.
            int i = strURL.LastIndexOf("/");
            i = i + 1;
            int p = strURL.IndexOf("wav");
            int j = p - i + 3;
            strfileID = strURL.Substring(i, j);

            CcaiPaasTaskBean paasBean = new CcaiPaasTaskBean();
            paasBean.fileName = strfileID;
            paasBean.voiceUrl = strURL;

            paasBean.appId = "YOUR_APP_ID";
            // The task type number is sent as the template id, so it selects what the service does
            // with the recording.
            paasBean.templateId = taskType.ToString();

            string data = Newtonsoft.Json.JsonConvert.SerializeObject(paasBean);
            string strType = "POST";

            string ss = HttpsConnect.CreatePostHttpResponse(url, data,
                System.Text.Encoding.UTF8, strType, null);
            if (ss != null)
            {
                try
                {
                    Newtonsoft.Json.Linq.JObject jo = Newtonsoft.Json.Linq.JObject.Parse(ss);
                    // Both meta.success and data.success must be "true". A missing key or bad JSON
                    // throws, and the catch below turns that into null.
                    if (("true").Equals(jo["meta"]["success"].ToString().ToLower()))
                    {
                        if (("true").Equals(jo["data"]["success"].ToString().ToLower()))
                        {
                            string strdataRE = jo["data"]["data"]["taskId"].ToString();
                            return strdataRE;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception e)
                {
                    return null;
                }
            }
            return null;
        }
    }
}
