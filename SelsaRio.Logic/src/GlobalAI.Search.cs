/*
 * Turns caller-supplied text into a short space-separated summary of a job description by asking a
 * chat-completions service to extract fields as JSON. AIServiceSearch builds the request from a
 * fixed system prompt, the caller's content as a second system message, and a fixed user
 * instruction listing the JSON keys. It posts the request and charges the reported total token
 * count through AIBuy. It then joins title, city, education, gender and up to three two-character
 * tags. Each successful parse is logged to KeyAISearch with the content, user ID, token counts and
 * charge outcome; a null response, empty choices or a parse error yields false with an error text.
 */
using System;
using System.Collections.Generic;
using LsDataAccess;
using System.Text;


using System.Runtime.Caching;
using SelsaRio.Core;
using System.Security.Cryptography;


using SelsaRio.Entity.Basic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Key.JL.Connect;
using SelsaRio.Entity;

namespace  SelsaRio.Logic 
{
    
    public partial class GlobalAI :BaseLogic 
    {
       
        /// <summary>
        /// authParam must expose a content member at runtime because it is read through dynamic; a
        /// missing member throws before any try block, so the exception reaches the caller.
        /// </summary>
        public Object  AIServiceSearch(object authParam)
        {
            KmChatParam kmChatParam = new KmChatParam();
            kmChatParam.model = "moonshot-v1-32k";
            kmChatParam.max_tokens = 20480;
            // Asks the service for a single JSON object reply, which the trimming and parsing
            // below rely on.
            kmChatParam.response_format = new ResponseFormat("json_object");
            kmChatParam.temperature = (decimal)0.3;
           
            kmChatParam.messages = new List<Message>();
            var aiauth = "<MOONSHOT_API_KEY>";
            var AddUrl = "https://api.moonshot.cn/v1/chat/completions";
            var authocation = "Bearer " + aiauth;
            LsDataAccess.TDataAccess da = new TDataAccess();
            string str = "";
            SelsaRio.Entity.Basic.Message m = new SelsaRio.Entity.Basic.Message();
            m.role = "system";
            m.content = "你是 Kimi，由 Moonshot AI 提供的人工智能助手，你更擅长回答人力资源方面的问题。你会为用户提供安全，有帮助，准确的回答。同时，你会拒绝一切涉及恐怖主义，种族歧视，黄色暴力等问题的回答。Moonshot AI 为专有名词，不可翻译成其他语言。";
            kmChatParam.messages.Add(m);
            Object _charser = "";
            // The caller's text is sent as an extra system message rather than in the user
            // message; when content is null only the fixed prompts are sent.
            _charser = ((dynamic)authParam).content;
            if (_charser != null)
            {
                
                m = new Message();
                m.role = "system";
                m.content = _charser.ToString();
                kmChatParam.messages.Add(m);
            }

            Entity.Basic.Message m2 = new Entity.Basic.Message();
            m2.role = "user";
            var _content = "";
            // This user message only fixes the output schema; tags is expected to be a list of
            // strings for the tag loop below.
            _content = "用户将提供给你一份JD，请你完整解析JD所有内容，解析后内容要保持完整不要少内容，以 JSON 的形式输出不添加任何注释，输出的 JSON 需遵守以下的格式：{\"city\": <城市>,\"dateOfBirth\": <出生日期>,\"title\": <职位>,\"company\":<公司>,\"gender\": <性别，输出男女>,\"yearsofservice\": <工作年限，自动计算出单位年>,\"language\": <语言能力>,\"agebegin\": <年龄开始>,\"ageend\": <年龄结束>,\"salarybegin\": <工资开始>,\"salaryend\": <工资结束>,\"xueli\": <学历>,\"mobile\": <手机>,\"tags\":<标签>}";
            m2.content = _content;
            kmChatParam.messages.Add(m2);
            string jsonString = JsonConvert.SerializeObject(kmChatParam);
            // A null reply skips straight to the final failure return.
            string DataJson = HttpsConnect.CreatePostHttpResponse(AddUrl, jsonString, Encoding.UTF8, "POST", authocation);

            if (DataJson != null)
            {
                try
                {
                    // 解析 JSON
                    JObject jsonObject = JObject.Parse(DataJson);

                    // 提取各个字段的值
                    if (jsonObject != null)
                    {

                        // Token counts stay as the string "0" unless the reply provides them; they
                        // are parsed to int both for billing and for the log row.
                        string completion_tokens = "0";
                        string prompt_tokens = "0";
                        string total_tokens = "0";
                        int iBuy = 0;


                        // Billing errors are contained here: a missing usage object or a
                        // non-numeric total is reported through AIBuyFail, iBuy stays 0, and the
                        // summary is still built.
                        try
                        {
                            if (Convert.IsDBNull(jsonObject["usage"]["completion_tokens"]) == false && jsonObject["usage"]["completion_tokens"] != null)
                            {
                                completion_tokens = (jsonObject["usage"]["completion_tokens"]).ToString();
                            }
                            if (Convert.IsDBNull(jsonObject["usage"]["prompt_tokens"]) == false && jsonObject["usage"]["prompt_tokens"] != null)
                            {
                                prompt_tokens = (jsonObject["usage"]["prompt_tokens"]).ToString();
                            }
                            if (Convert.IsDBNull(jsonObject["usage"]["total_tokens"]) == false && jsonObject["usage"]["total_tokens"] != null)
                            {
                                total_tokens = (jsonObject["usage"]["total_tokens"]).ToString();
                            }

                            // A zero or blank total is reported but does not stop the charge; a
                            // blank total makes int.Parse throw and land in the catch, so
                            // AIBuyFail is called twice.
                            if (total_tokens.Trim() == "" || total_tokens.Trim() == "0")
                            {
                                AIBuyFail("total_tokens是0");

                            }
                            //付费
                            bool bOk = AIBuy(int.Parse(total_tokens));
                            if (bOk == true)
                            {
                                iBuy = 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            AIBuyFail(ex.Message);
                        }

                        JArray jarry = JArray.Parse((jsonObject["choices"]).ToString());
                        if (jarry != null)
                        {
                            if (jarry.Count > 0)
                            {
                                // The content of every choice is concatenated before trimming.
                                for (int i = 0; i < jarry.Count; i++)
                                {
                                    var sitem = jarry[i].ToString();
                                    JObject p = JObject.Parse(sitem);
                                    str = str + (p["message"]["content"]).ToString();
                                }


                                // Keeps only the text from the first "{" to the last "}", e.g.
                                // Result: {"title":"销售"} ok becomes {"title":"销售"}; with no "{"
                                // IndexOf returns -1, Substring throws, and the outer catch
                                // returns failure.
                                str = str.Replace("Moonshot AI", "");
                                int iBegin = str.IndexOf("{");
                                str = str.Substring(iBegin, str.Length - iBegin);
                                int iEnd = str.LastIndexOf("}");
                                str = str.Substring(0, iEnd + 1);


                                // Title, city, education and gender are appended in that order,
                                // each followed by a space and skipped when null or empty.
                                dynamic JSON = JsonParser.FormatJson(str);
                                var echoStrTitle = "";
                                if (JSON.title != null && JSON.title != "")
                                {
                                    echoStrTitle += JSON.title + " ";
                                }

                                if (JSON.city != null && JSON.city != "")
                                {
                                    echoStrTitle += JSON.city + " ";
                                }
                                if (JSON.xueli != null && JSON.xueli != "")
                                {
                                    echoStrTitle += JSON.xueli + " ";
                                }

                                if (JSON.gender != null && JSON.gender != "")
                                {
                                    echoStrTitle += JSON.gender + " ";
                                }



                                // Only tags exactly two characters long and not already in the
                                // summary are added; the counter rises before the limit check, so
                                // the fourth qualifying tag ends the loop. For example, tags 销售,
                                // 管理, 英语, 团队 add the first three. A missing or non-string tags
                                // value throws and is swallowed, keeping the summary built so far.
                                try
                                {
                                    int tagTooManyCnt = 0;
                                    foreach (string item in JSON.tags)
                                    {

                                        if (item.Trim() != "" && item.Length == 2 &&
                                            echoStrTitle.IndexOf(item.Trim()) < 0)
                                        {
                                            tagTooManyCnt++;
                                            if (tagTooManyCnt > 3)
                                            {
                                                break;
                                            }
                                            echoStrTitle = echoStrTitle + item.Trim() + " ";
                                        }
                                    }
                                }
                                catch (Exception eddd)
                                {

                                }



                                // Single quotes in the content are doubled for the SQL literal;
                                // the token strings are parsed again here, so non-numeric values
                                // reach the outer catch and no row is written.
                                string sql = "insert into KeyAISearch (Content,CreUser,CreDate,completion_tokens,prompt_tokens,total_tokens,iBuy) values ('" + _charser.ToString().Replace("'", "''") + "'," + user.UserID.ToString() + ",getdate()," + int.Parse(completion_tokens) + "," + int.Parse(prompt_tokens) + "," + int.Parse(total_tokens) + "," + iBuy + ")";
                                da.ExecuteNonQuery(sql);

                                // Trim drops the trailing space left after the last appended part.
                                return new an<bool, string>(true, echoStrTitle.Trim());

                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    return new c<bool, string, string>(false, "", "出错");
                }
            }

            // Reached when the reply is null or the choices array is empty.
            return new c<bool, string, string>(false, "", "出错");
        }
    }
}
