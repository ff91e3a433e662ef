/*
 * Answers an AI question for one of four modules: candidate, project, client or aisearch. It
 * returns an anonymous object with chk, token and message. For candidate, project and client it
 * first looks for an answer already stored for the same record and question, and returns that at
 * no token cost. Otherwise it builds context text from the database (resume text, project details
 * or customer name), or takes it from the caller for aisearch. It then posts a chat-completion
 * request, charges the reported token usage, and stores new candidate and project answers. SqlText
 * turns each value into a quoted SQL literal for the concatenated queries.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LsDataAccess;
using SelsaRio.Entity;
using SelsaRio.Core;
using Key.JL.Connect;
namespace SelsaRio.Logic
{
    /// <summary>
    /// AI内部接口
    /// </summary>
    public partial class GlobalAI : BaseLogic
    {
        /// <summary>
        /// KIMI简历解析报告
        /// </summary>
        /// <param name="authParam"></param>
        /// <returns></returns>
        public Object AIServiceKIMIForReport(dynamic authParam)
        {
            // The balance check runs before any database or HTTP work, so a false result costs
            // nothing and returns chk = false.
            if (!AIMoney())
            {
                return new { chk = false, token = "", message = "tokens耗尽，请充值。" };
            }
            string token_key = "Bearer sk-your-api-key";
            string url = "https://api.moonshot.cn/v1/chat/completions";//KIM接口
            String scontent = "";
            var da = new LsDataAccess.TDataAccess();
            string strSql = "";
            // The request body holds the model name, the max_tokens ceiling and the temperature,
            // plus a message list whose first entry is this fixed system prompt.
            SelsaRio.Entity.Basic.KmChatParam kmchatparam = new SelsaRio.Entity.Basic.KmChatParam();
            kmchatparam.model = "moonshot-v1-32k";
            kmchatparam.max_tokens = 20480;
            kmchatparam.temperature = 0.3M;
            kmchatparam.messages = new List<SelsaRio.Entity.Basic.Message>();
            SelsaRio.Entity.Basic.Message messagez = new SelsaRio.Entity.Basic.Message();
            messagez.role = "system";
            messagez.content = "你是 Kimi，由 Moonshot AI 提供的人工智能助手，你更擅长回答人力资源方面的问题。你会为用户提供安全，有帮助，准确的回答。同时，你会拒绝一切涉及恐怖主义，种族歧视，黄色暴力等问题的回答。Moonshot AI 为专有名词，不可翻译成其他语言。";
            kmchatparam.messages.Add(messagez);
            // contextData starts as an empty string, not null, so a module matching no branch
            // still adds an empty second system message further down.
            Object contextData = "";
            if (authParam.module != null && authParam.module == "candidate")
            {
                object aks = "";
                // Stored candidate answers are keyed by resume id plus the exact question text.
                strSql = "select content from KeyAICandidate where ResumeID=" + SqlText(authParam.id) + " and ask=" + SqlText(authParam.ask);
                aks = da.ExecuteScalar(strSql);
                // A missing row and a NULL column are both treated as a miss, so only real stored
                // content short-circuits the request.
                if (!System.Convert.IsDBNull(aks) && aks != null)
                {
                    return new { chk = true, token = "", message = aks.ToString().Replace("Moonshot AI", "") };
                }
                else
                {
                    strSql = "select content from zpresumeinfo_3 where resumeid=" + SqlText(authParam.id);//去简历原始表取数据
                    contextData = da.ExecuteScalar(strSql);
                    if (!System.Convert.IsDBNull(contextData) && contextData != null)
                    {
                        // IndexOf must be greater than 0, so a closing tag at position 0 does not
                        // count. Only text containing these tags is stripped, and stripped text is
                        // not length-limited.
                        if (contextData.ToString().IndexOf("</span>") > 0 || contextData.ToString().IndexOf("</div>") > 0)
                        {
                            contextData = PribeTor.ClearHtml.parsehtmlHaveSpace(contextData.ToString());//清除html标签格式
                        }
                        else
                        {
                            string aaa = contextData.ToString();
                            if (aaa.Length > 8000)
                            {
                                // This keeps text near the end. For a length of 10000 it starts at
                                // index 2500 and takes 7449 characters, ending at index 9948, so
                                // the last 51 characters are dropped too.
                                contextData = aaa.Substring(aaa.Length - 7500, 7449);//截取末尾内容
                            }
                        }
                    }
                    else
                    {
                        return new { chk = false, token = "", message = "简历原件出错。" };
                    }
                }
            }
            else if (authParam.module != null && authParam.module == "project")
            {
                object aks = "";
                // aaa is the candidate resume id for the two per-candidate questions and 0
                // otherwise. The isnull(ResumeID,0) comparison lets 0 match rows stored without a
                // resume. These questions need a non-empty candidateidlist.
                var aaa = 0;
                if (authParam.ask != null && (authParam.ask == "项目人选顾问评语" || authParam.ask == "项目人选面试问题"))
                {
                    aaa = authParam.candidateidlist[0];
                }
                strSql = "select content from KeyAIProject where ProjectID=" + SqlText(authParam.id) + " and ask=" + SqlText(authParam.ask)
                    + " and isnull(ResumeID,0)=" + aaa.ToString();
                aks = da.ExecuteScalar(strSql);
                if (!System.Convert.IsDBNull(aks) && aks != null)
                {
                    return new { chk = true, token = "", message = aks.ToString().Replace("Moonshot AI", "") };
                }
                else
                {
                    //职位信息
                    System.Text.StringBuilder gj = new System.Text.StringBuilder("");
                    // Builds one line of job context. City and JD are appended only when they are
                    // non-blank after trimming.
                    strSql = "select pname,PCustomerName,isnull(FT1,'') FT1,isnull(F2,'') F2 from keyproject where id=" + SqlText(authParam.id);
                    System.Data.IDataReader ids = da.ExecuteReader(strSql);
                    while (ids.Read())
                    {
                        gj.Append("公司名称：" + ids["PCustomerName"].ToString());
                        gj.Append("  岗位名称：" + ids["pname"].ToString());
                        if (ids["F2"].ToString().Trim() != "")
                        {
                            gj.Append("  城市：" + ids["F2"].ToString());
                        }
                        if (ids["FT1"].ToString().Trim() != "")
                        {
                            gj.Append("  职位基本情况(JD)：" + ids["FT1"].ToString());
                        }
                    }
                    // The reader is closed before the same data-access object runs the resume
                    // query below.
                    ids.Close();
                    da.Close();

                    if (authParam.ask != null && (authParam.ask == "项目人选面试问题" || authParam.ask == "项目人选顾问评语"))
                    {
                        // Without a candidate list, the context is the project description alone.
                        if (authParam.candidateidlist != null)
                        {
                            object resume = da.ExecuteScalar("select content from zpresumeinfo_3 where resumeid=" + SqlText(authParam.candidateidlist[0].ToString()));//去简历原始表取数据
                            if (System.Convert.IsDBNull(resume) || resume == null)
                            {
                                return new { chk = false, token = "", message = "简历原件出错。" };
                            }
                            if (resume.ToString().IndexOf("</span>") > 0 || resume.ToString().IndexOf("</div>") > 0)
                            {
                                resume = PribeTor.ClearHtml.parsehtmlHaveSpace(resume.ToString());//清除html标签格式
                            }
                            // The resume is appended after HTML stripping but without the
                            // end-trimming used in the candidate branch.
                            gj.Append("  简历：" + resume.ToString());
                        }
                    }

                    contextData = gj.ToString();
                }
            }
            else if (authParam.module != null && authParam.module == "client")//客户的问答
            {
                object aks = "";
                strSql = "select content from KeyAICustomer where CustomerID=" + SqlText(authParam.id) + " and ask=" + SqlText(authParam.ask);
                aks = da.ExecuteScalar(strSql);
                if (!System.Convert.IsDBNull(aks) && aks != null)
                {
                    return new { chk = true, token = "", message = aks.ToString().Replace("Moonshot AI", "") };
                }
                else
                {
                    // Client context is only the customer name; the question itself is sent as the
                    // user message.
                    strSql = "select CName from KeyCustomer where ID=" + SqlText(authParam.id);
                    var aca = da.ExecuteScalar(strSql);
                    var acs = aca.ToString();
                    contextData = "公司名称:" + acs;
                }
            }
            else if (authParam.module != null && authParam.module == "aisearch")
            {
                // aisearch has no stored-answer lookup, and its answer is not saved afterwards.
                contextData = authParam.content;//这里是传来的
            }
            if (contextData != null)
            {
                // The context goes in as a second system message, after the fixed prompt and
                // before the user message.
                messagez = new SelsaRio.Entity.Basic.Message();
                messagez.role = "system";
                messagez.content = contextData.ToString();
                kmchatparam.messages.Add(messagez);
            }
            var messagez_userall = new SelsaRio.Entity.Basic.Message();
            messagez_userall.role = "user"; //content
            var tszc = "";

            // This default user prompt asks for the resume parsed into a fixed JSON layout. The
            // candidate and aisearch modules use it, and so does any other module that is not
            // project or client.
            tszc = "用户将提供给你一份简历内容，请你完整解析简历所有内容，解析后内容要保持完整不要少内容，不要做总结，同时能自动按公司名称生成这个公司的介绍信息放到公司介绍，工作内容要从简历上取完整不要少字，项目内容要从简历上取完整不要少字，以 JSON 的形式输出，输出的 JSON 需遵守以下的格式：{\"city\": <当前城市>,\"dateOfBirth\": <出生日期>,\"email\": <邮箱>,\"chineseName\":<姓名>,\"gender\": <男性输出1，女性输出2>,\"height\": <身高，单位cm>,\"yearsofservice\": <工作年限，自动计算出单位年>,\"marrysituation\": <婚育状态，候选集为：未婚，已婚，已婚未育，已婚已育，离异，其他>,\"language\": <语言能力>,\"managerialstyle\": <管理风格>,\"character\": <性格特征>,\"familybackground\": <家庭背景>,\"motivation\": <论文著作>,\"school\": <最高学历的学校名字>,\"firstxl\": <第一学历>,\"lastxl\": <最高学历>,\"mobile\": <手机>,\"annualSalary\": <候选人你年薪，输出为纯阿拉伯数字，比如：300000>,\"expectedsalary\": <期望薪资>,\"account\": <籍贯，输出为城市名字>,\"rctitle\": <根据候选人的履历，推测人选的级别>,\"experiences\": [{\"end\": <结束时间>,\"title\": <职位>,\"dept\": <部门>,\"start\": <开始时间>,\"name\": <公司名称>,\"CompanyProfile\": <公司介绍,自动换行>,\"description\": <工作内容,自动换行>,\"report\": <汇总对象>,\"subordinate\":<下属人数>\"leaveReason\":<离职原因>},],\"educationexperiences\": [{\"end\":<结束时间>,\"major\":<专业>,\"start\":<开始时间>,\"school\":<学校>,\"f6\": <学历>,\"description\": <专业描述>,\"f7\": <是否统招>,\"f985\": <是否985>,\"f211\": <是否211>}],\"projectexperiences\": [{\"end\":<结束时间>,\"projectname\":<项目名称>,\"start\":<开始时间>,\"title\":<项目职位>,\"description\": <项目内容>,}],\"evaluate\":<按简历内容生成猎头顾问评价>,\"tags\":<证书>}";
            // 项目和客户的问答发送所问的问题
            if (authParam.module != null && (authParam.module == "project" || authParam.module == "client"))
            {
                // Project and client requests send the question text itself instead of the
                // resume-parsing prompt.
                tszc = Convert.ToString(authParam.ask);
            }
            messagez_userall.content = tszc;
            kmchatparam.messages.Add(messagez_userall);
            var parems = Newtonsoft.Json.JsonConvert.SerializeObject(kmchatparam);

            // A null response skips all parsing and falls through to the generic error return at
            // the end.
            string response = HttpsConnect.CreatePostHttpResponse(url, parems, System.Text.Encoding.UTF8, "POST", token_key);
            if (response != null)
            {
                try//处理正常结果集
                {
                    Newtonsoft.Json.Linq.JObject jsonObj = Newtonsoft.Json.Linq.JObject.Parse(response);
                    if (jsonObj != null)
                    {
                        // The usage counters default to "0" for fields the response omits. ibuy
                        // becomes 1 only when AIBuy reports success, and is stored with the
                        // answer.
                        var usage1 = "0";
                        var usage2 = "0";
                        var usage3 = "0";
                        var ibuy = 0;
                        // Billing errors are caught here and reported through AIBuyFail, so a
                        // billing problem never stops the answer from being returned.
                        try
                        {
                            if (!System.Convert.IsDBNull(jsonObj["usage"]["completion_tokens"]) && jsonObj["usage"]["completion_tokens"] != null)
                            {
                                usage1 = jsonObj["usage"]["completion_tokens"].ToString();
                            }
                            if (!System.Convert.IsDBNull(jsonObj["usage"]["prompt_tokens"]) && jsonObj["usage"]["prompt_tokens"] != null)
                            {
                                usage2 = jsonObj["usage"]["prompt_tokens"].ToString();
                            }
                            if (!System.Convert.IsDBNull(jsonObj["usage"]["total_tokens"]) && jsonObj["usage"]["total_tokens"] != null)
                            {
                                usage3 = jsonObj["usage"]["total_tokens"].ToString();
                            }

                            // A zero or blank total is reported through AIBuyFail, and AIBuy still
                            // runs afterwards with the parsed value.
                            if (usage3.Trim() == "" || usage3.Trim() == "0")
                            {
                                AIBuyFail("total_tokens是0");
                            }

                            // int.Parse throws on a non-integer total; the catch below reports it
                            // and ibuy stays 0.
                            var aibuy = AIBuy(int.Parse(usage3));
                            if (aibuy)
                            {
                                ibuy = 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            AIBuyFail(ex.Message);
                        }

                        // The contents of every choice are concatenated in order into scontent.
                        Newtonsoft.Json.Linq.JArray jsonArrayAll = Newtonsoft.Json.Linq.JArray.Parse(jsonObj["choices"].ToString());

                        if (jsonArrayAll != null && jsonArrayAll.Count > 0)
                        {
                            for (int in2 = 0; in2 < jsonArrayAll.Count; in2++)
                            {
                                var vass = Newtonsoft.Json.Linq.JObject.Parse(jsonArrayAll[in2].ToString());

                                scontent += vass["message"]["content"].ToString();
                            }
                            //插入到数据库里
                            if (authParam.module != null && authParam.module == "candidate")
                            {
                                // The answer text goes in as the @Content parameter, while ids,
                                // question and usage counts are inlined via SqlText. Straight
                                // apostrophes become ’ in the stored copy only, so stored and
                                // returned text can differ.
                                strSql = "insert into KeyAICandidate (ResumeID,ask,content,userid,credate,completion_tokens,prompt_tokens,total_tokens,iBuy) values (" + SqlText(authParam.id) + "," + SqlText(authParam.ask) + ",@Content," + user.UserID.ToString() + ",getdate()," + SqlText(usage1) + "," + SqlText(usage2) + "," + SqlText(usage3) + "," + ibuy + ")";
                                System.Data.SqlClient.SqlCommand kycmd = new System.Data.SqlClient.SqlCommand(strSql);
                                System.Data.SqlClient.SqlParameter Content = kycmd.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                                Content.Value = scontent.Replace("'", "’").Replace("Moonshot AI", "");
                                da.ExecuteNonQuery(kycmd);
                            }
                            else if (authParam.module != null && authParam.module == "project")
                            {
                                var aaa = 0;
                                if (authParam.ask != null && (authParam.ask == "项目人选顾问评语" || authParam.ask == "项目人选面试问题"))
                                {
                                    // The same resume-id rule as in the lookup is used, so a later
                                    // lookup for this question finds this row.
                                    aaa = authParam.candidateidlist[0];
                                }
                                strSql = "insert into KeyAIProject (ProjectID,ask,content,userid,credate,ResumeID,completion_tokens,prompt_tokens,total_tokens,iBuy) values (" + SqlText(authParam.id) + "," + SqlText(authParam.ask) + ",@Content," + user.UserID.ToString() + ",getdate()," + aaa.ToString() + "," + SqlText(usage1) + "," + SqlText(usage2) + "," + SqlText(usage3) + "," + ibuy + ")";
                                System.Data.SqlClient.SqlCommand tscmd = new System.Data.SqlClient.SqlCommand(strSql);
                                System.Data.SqlClient.SqlParameter Content = tscmd.Parameters.Add("@Content", System.Data.SqlDbType.Text);
                                Content.Value = scontent.Replace("'", "’").Replace("Moonshot AI", "");
                                da.ExecuteNonQuery(tscmd);
                            }
                            // An empty choices array skips this return and reaches the generic
                            // error at the end.
                            return new { chk = true, token = "", message = scontent.Replace("Moonshot AI", "") };
                        }
                    }
                }
                catch (Exception)
                {
                    // Any parse or access failure outside the billing block, such as a missing
                    // choices or message field, ends in this generic error.
                    return new { chk = false, token = "", message = "出错" };
                }
            }
            // Reached when the response is null or the choices array is empty.
            return new { chk = false, token = "", message = "出错" };
        }

        /// <summary>
        /// 转为SQL字符串常量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Null becomes an empty literal '' and embedded single quotes are doubled, so O'Neil
            // becomes 'O''Neil'.
            return "'" + (value == null ? "" : value.ToString().Replace("'", "''")) + "'";
        }
    }

}
