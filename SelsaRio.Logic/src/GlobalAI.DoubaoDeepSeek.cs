/*
 * Sends resume text to a chat-completions service and turns the reply into a stored candidate
 * report. A fixed system prompt asks for a JSON resume summary, and the caller's content is sent
 * as the user message. Token usage from the reply is charged through AIBuy, with any failure
 * passed to AIBuyFail. The answer is then logged to a table chosen by authParam.module. An
 * "AISearch" request returns cleaned keyword text; any other request cuts the JSON object out of
 * the reply, passes it to InsertReport and returns it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Data;
using LsDataAccess;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using ThoughtWorks.QRCode.Codec;
using Newtonsoft.Json.Linq;
using Key.JL.Connect;

namespace SelsaRio.Logic
{
    public partial class GlobalAI : BaseLogic
    {
        /// <summary>
        /// DeepSeek API 调用
        /// </summary>
        /// <param name="authParam">module,id,ask,candidateidlist</param>
        /// <param name="content">传输信息内容</param>
        /// <param name="strModel">兼容类型,空串则默认</param>
        /// <returns>返回ok和内容</returns>
        public object AIServiceDoubaoOrDEEPSEEKForReport(dynamic authParam, dynamic content, string strModel)
        {
            // step records how far the method got; error results append it, so a failure right
            // after the HTTP call reports its message followed by "8".
            var step = 0;
            try
            {
                // Da is used only for the single module insert after a reply has been parsed.
                TDataAccess Da = new TDataAccess();
                string strSql = "";


                // strGzaiurl becomes the model field of the request; a non-blank strModel replaces
                // the default, and a null strModel makes Trim throw into the outer catch with step
                // "0".
                string strUrl = "https://ark.cn-beijing.volces.com/api/v3/chat/completions";
                string strAuth = "Bearer YOUR_API_KEY"; //api key 你的APIKEY放这里
                string strGzaiurl = "YOUR_ENDPOINT_ID";
                if (strModel.Trim() != "")
                {
                    strGzaiurl = strModel;
                }

                step = 1;
                #region API服务
                string data = "";
                // The messages list is sent in order: the system instruction first, then the
                // optional user content.
                DBChatParam dbChatParam = new DBChatParam();
                dbChatParam.messages = new List<Message>();

                step = 2;
                Message firstMessage = new Message();
                firstMessage.role = "system";
                // The prompt sets the JSON field names and value rules the reply should follow;
                // the non-AISearch path later extracts that JSON object and hands it to
                // InsertReport.
                firstMessage.content = "用户将提供给你一份简历内容，目的是做简历推荐报告，请你完整解析简历所有内容，同时能自动按公司名称生成这个公司的介绍信息放到公司介绍，工作内容要从简历上取完整不要少字，项目内容要从简历上取完整不要少字，以 JSON 的形式输出，输出的 JSON 需遵守以下的格式：{\"city\": <当前城市>,\"dateOfBirth\": <出生日期>,\"email\": <邮箱>,\"chineseName\":<姓名>,\"gender\": <男性输出1，女性输出2>,\"height\": <身高，单位cm>,\"yearsofservice\": <工作年限，自动计算出单位年>,\"marrysituation\": <婚育状态，候选集为：未婚，已婚，已婚未育，已婚已育，离异，其他>,\"language\": <语言能力>,\"managerialstyle\": <管理风格>,\"character\": <性格特征>,\"familybackground\": <家庭背景>,\"motivation\": <求职动机>,\"school\": <最高学历的学校名字>,\"firstxl\": <第一学历>,\"lastxl\": <最高学历>,\"mobile\": <手机>,\"annualSalary\": <候选人你年薪，输出为纯阿拉伯数字，比如：300000>,\"expectedsalary\": <期望薪资>,\"account\": <籍贯，输出为城市名字>,\"rctitle\": <根据候选人的履历，推测人选的级别>,\"experiences\": [{\"end\": <结束时间>,\"title\": <职位>,\"dept\": <部门>,\"start\": <开始时间>,\"name\": <公司名称>,\"CompanyProfile\": <公司介绍>,\"description\": <工作内容>,\"report\": <汇总对象>,\"subordinate\":<下属人数>,\"leaveReason\":<离职原因>},],\"educationexperiences\": [{\"end\":<结束时间>,\"major\":<专业>,\"start\":<开始时间>,\"school\":<学校>,\"f6\": <学历>,\"description\": <专业描述>,\"f7\": <是否统招>,}],\"projectexperiences\": [{\"end\":<结束时间>,\"projectname\":<项目名称>,\"start\":<开始时间>,\"title\":<项目职位>,\"description\": <项目内容>,}],\"evaluate\":<按简历内容生成猎头顾问评价>,\"tags\":<标签>}";

                dbChatParam.messages.Add(firstMessage);

                step = 3;

                // With null content only the system message is sent, so the model gets no resume
                // text.
                if (content != null)
                {
                    Message secondmessage = new Message();
                    secondmessage.role = "user";
                    secondmessage.content = content.ToString();
                    dbChatParam.messages.Add(secondmessage);
                }

                step = 4;



                step = 6;
                dbChatParam.model = strGzaiurl;

                // The request body is the JSON serialization of dbChatParam, with its model and
                // messages properties as keys.
                string strPostData = JsonConvert.SerializeObject(dbChatParam);

                step = 7;
                string strResult = "";
                // A null reply skips all parsing and falls through to the final error return,
                // which then reads "出错8".
                string str = HttpsConnect.CreatePostHttpResponseDoubao(strUrl, strPostData, Encoding.UTF8, "POST", strAuth);

                step = 8;

                if (str != null)
                {
                    try
                    {
                        JObject result = JObject.Parse(str);
                        if (result != null)
                        {
                            // Counts start as "0" so the insert statements still get values when
                            // usage fields are missing.
                            string strtotal_tokens = "0";
                            string completion_tokens = "0";
                            string prompt_tokens = "0";
                            // 代币数
                            int ibuy = 0;
                            // Billing is wrapped in its own try so a charging problem never stops
                            // the answer from being stored; if "usage" is absent, indexing it
                            // throws here, AIBuyFail gets the message and ibuy stays 0.
                            try
                            {
                                if (!Convert.IsDBNull(result["usage"]["completion_tokens"]) && result["usage"]["completion_tokens"] != null)
                                {
                                    completion_tokens = result["usage"]["completion_tokens"].ToString();
                                }

                                if (!Convert.IsDBNull(result["usage"]["prompt_tokens"]) && result["usage"]["prompt_tokens"] != null)
                                {
                                    prompt_tokens = result["usage"]["prompt_tokens"].ToString();
                                }


                                if (!Convert.IsDBNull(result["usage"]["total_tokens"]) && result["usage"]["total_tokens"] != null)
                                {
                                    strtotal_tokens = result["usage"]["total_tokens"].ToString();
                                }
                                // A blank or zero total is only reported; execution still goes on
                                // to call AIBuy with that value.
                                if (strtotal_tokens.Trim() == "" || strtotal_tokens.Trim() == "0")
                                {
                                    AIBuyFail("total_tokens是0");

                                }

                                // int.Parse throws on non-numeric text, which lands in the catch
                                // below; ibuy becomes 1 only when AIBuy returns true.
                                bool bresult = AIBuy(int.Parse(strtotal_tokens));
                                if (bresult)
                                {
                                    // 代币购买成功
                                    ibuy = 1;
                                }


                            }
                            catch (Exception exAIBuy)
                            {
                                AIBuyFail(exAIBuy.Message);
                            }

                            // Every choice's message content is joined with a trailing newline, so
                            // two choices "A" and "B" give "A\nB\n"; a missing "choices" throws
                            // into the inner catch.
                            JArray jarray = JArray.Parse(result["choices"].ToString());

                            if (jarray != null && jarray.Count > 0)
                            {
                                for (var i = 0; i < jarray.Count; i++)
                                {
                                    JObject jo = JObject.Parse(jarray[i].ToString());
                                    strResult = strResult + jo["message"]["content"].ToString() + "\n";
                                }
                            }

                            // Only the modules candidate, project and client store a row; any
                            // other module value skips storage but still reaches the return logic.
                            if (authParam.module != null && authParam.module == "candidate")
                            {
                                string strID = Convert.ToString(authParam.id);
                                string strAsk = Convert.ToString(authParam.ask);
                                // The current user's id and ibuy are placed into the statement as
                                // literals, while the id, ask and token counts are bound as
                                // parameters; credate comes from the database server clock.
                                strSql = "insert into KeyAICandidate (ResumeID,ask,content,userid,credate,completion_tokens,prompt_tokens,total_tokens,iBuy) values (@ID,@Ask,@Content," + user.UserID.ToString() + ",getdate(),@CompletionTokens,@PromptTokens,@TotalTokens," + ibuy + ")";
                                SqlCommand Command;
                                Command = new SqlCommand(strSql);
                                Command.Parameters.AddWithValue("@ID", strID);
                                Command.Parameters.AddWithValue("@Ask", strAsk);
                                Command.Parameters.AddWithValue("@CompletionTokens", completion_tokens);
                                Command.Parameters.AddWithValue("@PromptTokens", prompt_tokens);
                                Command.Parameters.AddWithValue("@TotalTokens", strtotal_tokens);
                                SqlParameter SqlParameterContent;
                                // Content is bound as Text after apostrophes are swapped for a
                                // typographic quote and the fixed vendor phrase is removed.
                                SqlParameterContent = Command.Parameters.Add("@Content", SqlDbType.Text);
                                SqlParameterContent.Value = strResult.Replace("'", "’").Replace("Moonshot AI", "");
                                Da.ExecuteNonQuery(Command);
                            }
                            else if (authParam.module != null && authParam.module == "project")
                            {
                                int userID = 0;
                                // For these two asks ResumeID is taken from the first entry of
                                // candidateidlist; for any other ask it stays 0.
                                if (authParam.ask != null && (authParam.ask == "项目人选顾问评语" || authParam.ask == "项目人选面试问题"))
                                {
                                    userID = authParam.candidateidlist[0];
                                }
                                string strID = Convert.ToString(authParam.id);
                                string strAsk = Convert.ToString(authParam.ask);
                                strSql = "insert into KeyAIProject (ProjectID,ask,content,userid,credate,ResumeID,completion_tokens,prompt_tokens,total_tokens,iBuy) values (@ID,@Ask,@Content," + user.UserID.ToString() + ",getdate()," + userID.ToString() + ",@CompletionTokens,@PromptTokens,@TotalTokens," + ibuy + ")";
                                SqlCommand Command;
                                Command = new SqlCommand(strSql);
                                Command.Parameters.AddWithValue("@ID", strID);
                                Command.Parameters.AddWithValue("@Ask", strAsk);
                                Command.Parameters.AddWithValue("@CompletionTokens", completion_tokens);
                                Command.Parameters.AddWithValue("@PromptTokens", prompt_tokens);
                                Command.Parameters.AddWithValue("@TotalTokens", strtotal_tokens);
                                SqlParameter SqlParameterContent;
                                SqlParameterContent = Command.Parameters.Add("@Content", SqlDbType.Text);
                                SqlParameterContent.Value = strResult.Replace("'", "’").Replace("Moonshot AI", "");
                                Da.ExecuteNonQuery(Command);
                            }
                            else if (authParam.module != null && authParam.module == "client")
                            {
                                int userID = 0;
                                if (authParam.ask != null && (authParam.ask == "项目人选顾问评语" || authParam.ask == "项目人选面试问题"))
                                {
                                    userID = authParam.candidateidlist[0];
                                }
                                string strID = Convert.ToString(authParam.id);
                                string strAsk = Convert.ToString(authParam.ask);
                                // The client branch writes to KeyAICustomer keyed by CustomerID,
                                // with the same token and billing columns as the other two tables.
                                strSql = "insert into KeyAICustomer (CustomerID,ask,content,userid,credate,completion_tokens,prompt_tokens,total_tokens,iBuy) values (@ID,@Ask,@Content," + user.UserID.ToString() + ",getdate(),@CompletionTokens,@PromptTokens,@TotalTokens," + ibuy + ")";
                                SqlCommand Command;
                                Command = new SqlCommand(strSql);
                                Command.Parameters.AddWithValue("@ID", strID);
                                Command.Parameters.AddWithValue("@Ask", strAsk);
                                Command.Parameters.AddWithValue("@CompletionTokens", completion_tokens);
                                Command.Parameters.AddWithValue("@PromptTokens", prompt_tokens);
                                Command.Parameters.AddWithValue("@TotalTokens", strtotal_tokens);
                                SqlParameter SqlParameterContent;
                                SqlParameterContent = Command.Parameters.Add("@Content", SqlDbType.Text);
                                SqlParameterContent.Value = strResult.Replace("'", "’").Replace("Moonshot AI", "");
                                Da.ExecuteNonQuery(Command);
                            }

                            // AISearch returns flattened text: the enumeration comma becomes a
                            // space, newlines are dropped, the listed words are removed and the
                            // result is trimmed, with no JSON parsing or report insert.
                            if (authParam.ask != null && authParam.ask == "AISearch")
                            {
                                return new
                                {
                                    ok = true,
                                    content = strResult.Replace("、", " ").Replace("\n", "").Replace("招聘简历", "").Replace("招聘", "").Replace("简历", "").Replace("工作经历", "").Replace("教育经历", "").Replace("下载", "").Trim()
                                };
                            }
                            else
                            {
                                // 继续下面的处理

                                int i;
                                // Keeps the text from the first "{" through the last "}", dropping
                                // any wrapper such as a lead-in line or code fence; for
                                // "结果：{\"a\":1}\n" the result is {"a":1}. With no "{" the
                                // Substring call throws into the inner catch.
                                i = strResult.IndexOf("{");
                                strResult = strResult.Substring(i, strResult.Length - i);
                                int j;
                                j = strResult.LastIndexOf("}");
                                strResult = strResult.Substring(0, j + 1);
                                // The trimmed text is parsed into a dynamic object for
                                // InsertReport; authParam.id must parse as an integer or int.Parse
                                // throws into the inner catch.
                                dynamic contentObj = JsonParser.FormatJson(strResult);
                                int result1 = 0;
                                this.InsertReport(contentObj, int.Parse(authParam.id), 0, ref result1);

                                // The caller gets the trimmed JSON text, not the parsed object.
                                return new
                                {
                                    ok = true,
                                    msg = "",
                                    content = strResult
                                };
                            }



                        }
                    }
                    catch (Exception)
                    {
                        // Any failure in parsing, storing or reporting ends here with a fixed "出错"
                        // and no step number or exception detail.
                        return new
                        {
                            ok = false,
                            msg = "",
                            content = "出错"
                        };
                    }
                }

                // Reached when the HTTP call returned null or no object was produced, so the
                // content carries step 8.
                return new
                {
                    ok = false,
                    msg = "",
                    content = "出错" + step.ToString()
                };

                #endregion

            }
            catch (Exception ex)
            {
                // Errors outside the inner try, such as during request building or the HTTP call,
                // return the exception message followed by the last step value.
                return new
                {
                    ok = false,
                    msg = "",
                    content = ex.Message + step.ToString()
                };
            }
        }


    }
}
