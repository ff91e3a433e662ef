/*
 * Creates a robot phone-call job for selected resumes (rids) under one call script (id) and
 * project (pid). It first checks the feature flag and trial limits, then rejects a selection that
 * has been fully called already, and then reads the script's instance from AICallScriptInfo. It
 * asks createJobGroup for a job group and records it in AICallJobTaskInfo. Only then can
 * addassignJobs submit one contact per eligible resume, because it needs the jobGroupId from the
 * first response. Once the contacts are accepted, one AICallAssignJobTask row is written per
 * contact, and every outcome is returned as a c carrying a flag and messages.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SelsaRio.Entity;
using System.Web;
using SelsaRio.Logic.OA;
using LsDataAccess;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace SelsaRio.Logic.OA
{
    /// <summary>
    /// 机器人语音相关
    /// </summary>
    public partial class AICallLogic : BaseLogic
    {
        /// <summary>
        /// 生成呼叫任务
        /// </summary>
        /// <param name="authParam">选中资源ID串</param>
        /// <returns></returns>
        public object createJobTask(dynamic authParam)
        {
            // A flag of "0" stops the call before any database access.
            if (GlobalView.GetAIRobotRightFlagParam() == "0")
            {
                return new c<bool, string, string>(false, "", "没有开通机器人电话功能，请联系软件供应商。");
            }
            
            TDataAccess access = new TDataAccess();

            string strSql = "";

            string r = GlobalView.GetAIRobotRightFlagParam();
            // A flag of "1" is the limited mode: it caps the total number of assignment rows
            // across all projects and allows one resume per call.
            if (r == "1")
            {
                if (GlobalView.GetDemoSystemFlagParam() == "0")
                {
                    // The check is strictly greater than, so the cap applies only once 21 rows (or
                    // 1001 when the demo flag is not "0") already exist.
                    if (int.Parse(access.ExecuteScalar("select count(1) from AICallAssignJobTask").ToString()) > 20)
                    {
                        return new c<bool, string, string>(false, "", "超过试用数。");
                    }
                }
                else
                {
                    if (int.Parse(access.ExecuteScalar("select count(1) from AICallAssignJobTask").ToString()) > 1000)
                    {
                        return new c<bool, string, string>(false, "", "超过试用数。");
                    }
                }

                int ridC = 0;
                // rids is dynamic, so it is counted by enumerating it rather than through a Count
                // property.
                foreach (var ridinfo in authParam.rids)
                {
                    ridC++;
                }
                if (ridC > 1)
                {
                    return new c<bool, string, string>(false, "", "试用机器人功能，一次只能选择一个人选呼叫");
                }
            }


            string ridL = "";
            int ridCount = 0;
            // Each rid goes through Convert.ToInt64, so the IN list holds only numbers, and a rid
            // that cannot be converted throws here.
            foreach (var by in authParam.rids)
            {
                string by1 = Convert.ToInt64(by).ToString();
                ridL += by1 + ",";
                ridCount++;
            }

            if (ridL.Trim() != "")
            {
                // Drops the trailing comma, so "5,8," becomes "5,8".
                ridL = ridL.Substring(0, ridL.Length - 1);
                strSql = "select count(1) from AICallAssignJobTask where AICallScriptInfoID=" + Convert.ToInt64(authParam.id) + " and pid=" + Convert.ToInt64(authParam.pid) + " and rid in (" + ridL + ")";
                // Rejects only when every selected rid already has a row: with 3 rids and 3
                // matching rows the call stops, but with 2 rows it goes on, and the loop below
                // skips the 2 already-called rids.
                if (access.ExecuteScalar(strSql).ToString() == ridCount.ToString())
                {
                    return new c<bool, string, string>(false, "", "同一个项目，同一个场景，同一个简历id，只能呼一次，选择号码都已经呼叫过。");
                }
            }

            // Without a logged-in user, a placeholder UserID of -99 is used, so the createUserid
            // column in both inserts still gets a value.
            if (user == null)
            {
                user = new Entity.User();
                user.UserID = -99;
            }

            string instanceid = "";
            string scriptType = "";
            int variableid = 0;
            string scriptName = "";
            strSql = "select isnull(instanceID,'') instanceID,isnull(scriptType,'') scriptType,isnull(InnerID,0) InnerID,isnull(scriptName,'') scriptName from AICallScriptInfo where id=" + Convert.ToInt64(authParam.id);
            using (SqlDataReader hs = access.ExecuteReader(strSql))
            {
                // If the query returns several rows, the last one read supplies the values; if it
                // returns none, instanceid stays empty and the expired branch below is taken.
                while (hs.Read())
                {
                    instanceid = hs["instanceID"].ToString();
                    scriptType = hs["scriptType"].ToString();
                    variableid = int.Parse(hs["InnerID"].ToString());
                    scriptName = hs["scriptName"].ToString();
                }
                hs.Close();
                access.Close();
                if (instanceid.Trim() == "")
                {
                    // Deletes every script row that has no instance, not only the requested one,
                    // and then asks the user to fetch the scenes again.
                    strSql = "delete from AICallScriptInfo where isnull(instanceID,'')=''";
                    access.ExecuteNonQuery(strSql);
                    return new c<bool, string, string>(false, "", "场景过期，请点重新获得场景。");
                }

                string jobGroupName = "";
                Dictionary<string, object> paraDic = new Dictionary<string, object>();
                paraDic.Add("instanceId", instanceid); //机器人实例ID
                // The group name is the current day in yyyyMMdd form followed by the job title.
                paraDic.Add("jobGroupName", DateTime.Now.ToString("yyyyMMdd") + authParam.jobTitle); //计划任务名称，建议使用简单英文名做为任务计划名称
                paraDic.Add("jobGroupDescription", authParam.jobTitle);
                paraDic.Add("scriptId", authParam.scriptId);
                paraDic.Add("priority", authParam.priority);
                paraDic.Add("cguid", GlobalView.GetSystemGuid());

                // Scheduling fields are sent only when ertType is true; ertType itself is always
                // sent.
                if (authParam.ertType)
                {
                    paraDic.Add("startTime", GetCurrentTimestampInMilliseconds(Convert.ToDateTime(authParam.startTime)));//一天呼叫起始时间
                    paraDic.Add("endTime", GetCurrentTimestampInMilliseconds(Convert.ToDateTime(authParam.endTime)));//一天呼叫结束时间
                    paraDic.Add("repeatable", authParam.repeatable);//可重复,保留时间设置
                    paraDic.Add("repeatBy", authParam.repeatBy);//可重复度量方式
                    if (authParam.repeatDays != null)
                    {
                        paraDic.Add("repeatDays", authParam.repeatDays);//可重复度量方式
                    }
                    else
                    {
                        // Without repeatDays, the days "1", "2" and "3" are sent.
                        paraDic.Add("repeatDays", new string[] { "1", "2", "3" });//可重复度量方式
                    }
                    if (authParam.workTimeBeanList != null)
                    {
                        paraDic.Add("workTimeBeanList", authParam.workTimeBeanList);//【若定时类型为逐日】需重试的时间段 [startTime,endTime]：如：[{startTime:"12:00",endTime:"13:00"},{startTime:"14:00",endTime:"14:30"}]
                    }
                    else
                    {
                        // The key is added even when there is no list, so the request always
                        // carries workTimeBeanList in this branch.
                        paraDic.Add("workTimeBeanList", null);//【若定时类型为逐日】需重试的时间段 [startTime,endTime]：如：[{startTime:"12:00",endTime:"13:00"},{startTime:"14:00",endTime:"14:30"}]
                    }
                }
                paraDic.Add("ertType", authParam.ertType);
                paraDic.Add("maxAttemptsPerDay", "1");
                // An empty or missing minAttemptInterval becomes "10"; the attempts per day are
                // fixed at "1".
                if (authParam.minAttemptInterval == null || authParam.minAttemptInterval == "")
                {
                    paraDic.Add("minAttemptInterval", "10");

                }
                else
                {
                    paraDic.Add("minAttemptInterval", authParam.minAttemptInterval);
                }
                // A null response, a missing JSON key, or a body that cannot be parsed all end in
                // the same failure result through the branches below.
                string re = createJobGroup(paraDic);
                if (re != null)
                {
                    try
                    {
                        JObject o = JObject.Parse(re);
                        // Success needs meta.success and data.success to be true and data.code to
                        // be "OK"; only then is data.jobGroup.jobGroupId taken as the group id for
                        // the rest of the method.
                        if (o["meta"]["success"].ToString().ToLower() == "true")
                        {
                            if ((o["data"]["success"].ToString().ToLower() == "true" && o["data"]["code"].ToString() == "OK"))
                            {
                                jobGroupName = o["data"]["jobGroup"]["jobGroupId"].ToString();

                                // Records the created group before any contacts are submitted, so
                                // the group row exists even if the later assignment fails.
                                strSql = "insert into AICallJobTaskInfo(AICallScriptInfoID,pid,scriptId,jobGroupId,createUserid,createTime,updateTime) values(" + Convert.ToInt64(authParam.id) + "," + Convert.ToInt64(authParam.pid) + ",'" + Convert.ToString(authParam.scriptId).Replace("'", "''") + "','" + jobGroupName.Replace("'", "''") + "'," + user.UserID + ",getdate(),getdate())";
                                access.ExecuteNonQuery(strSql);
                            }
                            else
                            {
                                return new c<bool, string, string>(false, "创建任务失败", "创建任务失败");
                            }
                        }
                        else
                        {
                            string ms = o["meta"]["message"].ToString();
                            // Only this one service message is passed on to the user; any other
                            // failure message is replaced by a generic one.
                            if (ms != "创建任务失败，余额不足或服务到期")
                            {
                                ms = "不能呼叫，请联系供应商。";
                            }
                            return new c<bool, string, string>(false, "", ms);
                        }
                    }
                    catch (Exception ex)
                    {
                        return new c<bool, string, string>(false, "创建任务失败", "创建任务失败");
                    }
                }
                else
                {

                    return new c<bool, string, string>(false, "创建任务失败", "创建任务失败");
                }

                List<string> items = new List<string>();
                List<AssginBean> assginList = new List<AssginBean>();

                foreach (var mc in authParam.rids)
                {
                    // Resumes already assigned under this script and project are skipped silently,
                    // so a partly called selection submits only the new ones.
                    strSql = "select id from AICallAssignJobTask where AICallScriptInfoID='" + Convert.ToInt64(authParam.id) + "' and rid=" + Convert.ToInt64(mc) + " and pid=" + Convert.ToInt64(authParam.pid);
                    object o = access.ExecuteScalar(strSql);
                    if (o == null)
                    {
                        strSql = "select isnull(A0101,'') A0101,isnull(A0118,'') A0118,isnull(A0102,'') A0102 from zpresumeinfo where id=" + Convert.ToInt64(mc);
                        DataView dv = access.ExecuteWithQuery(strSql).Tables[0].DefaultView;
                        if (dv != null && dv.Count > 0)
                        {
                            if (dv[0]["A0118"] != null && dv[0]["A0118"].ToString().Trim() != "")
                            {
                                string pNum = dv[0]["A0118"].ToString();
                                // Strips the +86 prefix, spaces, dash variants, full-width spaces
                                // and one other character, and then removes plus signs, dashes and
                                // parentheses; "+86 138-0000-0000" becomes "13800000000".
                                pNum = pNum.Replace("+86", "").Replace(" ", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("　", "").Replace("\uE5E5", "");
                                pNum = pNum.Trim().Replace("+", "").Replace("-", "").Replace("(", "").Replace(")", "").Trim();

                                // A number that is not numeric, or whose length falls outside 11
                                // to 12 characters, drops that resume without any error.
                                if (TWebShareData.IsNum(pNum))
                                {
                                    if (pNum.Trim().Length <= 12 && pNum.Trim().Length >= 11)//12长度怕为+86带进来的
                                    {
                                        string pName = dv[0]["A0101"].ToString();
                                        string xm = Convert.ToString(dv[0]["A0102"]);
                                        // FormatA0101 receives the salutation, the name from A0101
                                        // and the A0102 value, and its result is used as both the
                                        // contact name and the honorific.
                                        pName = FormatA0101(authParam.salutation, pName, xm);

                                        // The resume id followed by a new Guid gives each contact
                                        // its own reference, which is stored with the assignment
                                        // row.
                                        String referenceId = mc + Guid.NewGuid().ToString();

                                        // The item is built by string concatenation, so pName and
                                        // pNum are placed into the JSON text exactly as they are.
                                        string item = "{ \"extras\":[ { \"value\":\"" + pName + "\", \"key\":\"客户姓名\" },{ \"value\":\"" + pName + "\", \"key\":\"客户姓名\" } ], \"contacts\":[ { \"phoneNumber\":\"" + pNum + "\", \"name\":\"" + pName + "\", \"referenceId\":\"" + referenceId + "\", \"honorific\":\"" + pName + "\" } ] }";

                                        items.Add(item);


                                        // The bean keeps the cleaned phone number and the raw
                                        // A0101 name, not the formatted one, for the insert after
                                        // submission.
                                        assginList.Add(new AssginBean
                                        {
                                            rid = (int)mc,
                                            A0101 = dv[0]["A0101"].ToString(),
                                            jobgroupId = jobGroupName,
                                            A0118 = pNum,
                                            referenceId = referenceId
                                        });
                                    }
                                }
                            }
                        }
                    }
                }

                Dictionary<string, object> paraDic2 = new Dictionary<string, object>();
                paraDic2.Add("instanceId", instanceid); //机器人实例ID
                paraDic2.Add("jobGroupId", jobGroupName);    //计划任务ID
                paraDic2.Add("jobsJson", items);    //任务列表
                // Only scripts of type "variable" send their InnerID as variableId.
                if (scriptType == "variable")
                {
                    paraDic2.Add("scriptType", "variable");    //场景分类
                    paraDic2.Add("variableId", variableid.ToString());    //变量ID
                }
                string mes = "";
                // The request is made even when no resume passed the filters, in which case items
                // is empty; addassignJobs fills mes through ref.
                bool arg = addassignJobs(paraDic2, ref mes);
                if (arg)
                {
                    foreach (var ask in assginList)
                    {
                        strSql = "insert into AICallAssignJobTask(AICallScriptInfoID,pid,rid,scriptId,jobGroupId,resumeName,referenceId,phoneNumber,createUserid,createTime,updateTime,instanceId,AICallScriptInfoName) values(" + Convert.ToInt64(authParam.id) + "," + Convert.ToInt64(authParam.pid) + "," + System.Convert.ToString(ask.rid) + ",'" + Convert.ToString(authParam.scriptId).Replace("'", "''") + "','" + ask.jobgroupId.Replace("'", "''") + "','" + ask.A0101.Replace("'", "''") + "','" + ask.referenceId.Replace("'", "''") + "','" + ask.A0118 + "'," + user.UserID + ",getdate(),getdate(),'" + instanceid.Replace("'", "''") + "','" + scriptName.Replace("'", "''") + "')";
                        // arg is overwritten by each insert, so the returned flag reflects the
                        // last insert, and stays true when assginList is empty.
                        arg = access.ExecuteNonQuery(strSql);
                    }
                }
                return new c<bool, string, string>(arg, "", mes);
            }
        }
    }
}
