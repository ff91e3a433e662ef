/*
 * Scores how well one or more resumes fit a job project by sending them to a hosted
 * chat-completions service, then stores the returned scores. AIServiceMatch first checks a quota
 * through AIMoney. It builds a prompt from the project row and each resume's formatted text, posts
 * it as JSON and charges the reported token count through AIBuy. It then trims the reply to its
 * outermost braces and parses it. Depending on authParam.flag, it either inserts a new
 * KeyMatchingItem batch with one KeyMatching row per scored resume, or updates existing
 * KeyMatching rows for the same project.
 */
using System;
using System.Web;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
using System.Collections.Generic;
using SelsaRio.Logic;
using LsDataAccess;
using log4net.Repository.Hierarchy;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Printing;
using System.Globalization;
using Key.JL.Connect;

namespace SelsaRio.Logic
{
    public partial class GlobalAI : BaseLogic
    {

        /// <summary>
        /// authParam must carry pid (convertible to long), idlist (an enumerable of int-castable
        /// resume ids exposing Count) and flag; every outcome is returned as an anonymous object
        /// with success, errMsg and id.
        /// </summary>
        public object AIServiceMatch(dynamic authParam)
        {
          

            // The quota check runs before any database or HTTP work, so an exhausted balance
            // returns without touching either.
            if (!AIMoney())
            {
                return new { success = false, id = "", errMsg = "tokens耗尽，请充值。" };
            }

            string sk = "Bearer YOUR_MOONSHOT_API_KEY";
            string Url = "https://api.moonshot.cn/v1/chat/completions";
            string data = "";
            TDataAccess db = new TDataAccess();
            string sql = "";
            // The request asks for a JSON-object response at temperature 0.3 with max_tokens
            // 1024*20 = 20480; the model set here is overwritten in both branches further down.
            KmChatParam param = new KmChatParam()
            {
                model = "moonshot-v1-8k",
                max_tokens = 1024 * 20,
                response_format = new ResponseFormat("json_object"),
                temperature = 0.3M,
                messages = new List<Message>()
                {
                    new Message()
                    {
                        role = "system",
                        content = "你是 Kimi，由 Moonshot AI 提供的人工智能助手，你更擅长回答人力资源方面的问题。你会为用户提供安全，有帮助，准确的回答。同时，你会拒绝一切涉及恐怖主义，种族歧视，黄色暴力等问题的回答。Moonshot AI 为专有名词，不可翻译成其他语言。",
                    },
                }
            };
            //职位基本情况(JD)
            object CarrieContent = "";
            // Collects each non-blank resume profile followed by "、", so profiles "A" and "B"
            // become "A、B、"; this text is saved as the batch's ItemName.
            StringBuilder resumeID = new StringBuilder("");
            StringBuilder sb = new StringBuilder("");
            // pid is converted to long before concatenation; a non-numeric pid throws here,
            // outside any try block, so the exception reaches the caller.
            sql = "select pname,PCustomerName,isnull(FT1,'') FT1,isnull(F2,'') F2 from keyproject where id=" + Convert.ToInt64(authParam.pid);

            SqlDataReader dr = db.ExecuteReader(sql);
            // If pid matches no project row, sb stays empty and only the resume texts make up the
            // prompt.
            while (dr.Read())
            {
                sb.Append("公司名称：" + dr["PCustomerName"].ToString());
                sb.Append("  岗位名称：" + dr["pname"].ToString());
                // A blank city or job description is left out of the prompt rather than sent as an
                // empty label.
                if (dr["F2"].ToString().Trim() != "")
                {
                    sb.Append("  城市：" + dr["F2"].ToString());
                    string cityname = dr["F2"].ToString();
                }
                if (dr["FT1"].ToString().Trim() != "")
                {
                    sb.Append("  职位基本情况(JD)：" + dr["FT1"].ToString());
                }
            }
            dr.Close();
            db.Close();
            // Each id is cast to int; GetResumeFormatContent returns the resume text to append and
            // fills resumeProfile through the ref argument.
            foreach (var id in authParam.idlist)
            {
                int rid = (int)id;
                string resumeProfile = "";
                sb.Append(GetResumeFormatContent(rid.ToString(), ref resumeProfile));
                if (resumeProfile.Trim() != "")
                {
                    resumeID.Append(resumeProfile + "、");
                }
            }
            CarrieContent = sb.ToString();
            // sb.ToString() never returns null, so this second system message is always added,
            // even when it is empty.
            if (CarrieContent != null)
            {
                param.messages.Add(new Message()
                {
                    role = "system",
                    content = CarrieContent.ToString(),
                });
            }

            Message param1 = new Message()
            {
                role = "user",
            };
            string content1 = "";
            // Both branches choose the same model; only the prompt wording differs between one
            // resume and several. Each asks for 0–10 scores as a JSON list of id, score and note.
            if (authParam.idlist != null && authParam.idlist.Count > 1)
            {
                param.model = "moonshot-v1-128k";
                content1 = "根据这个职位JD和这些简历 给出人选匹配指数评分，0-10分，输出简历ID+得分，以 JSON 的形式输出不添加任何注释，输出的 JSON 需遵守以下的格式：{\"list\": [\"id\": <简历ID>,\"score\": <得分>,\"note\": <备注>]}";
            }
            else
            {
                param.model = "moonshot-v1-128k";
                content1 = "根据这个职位JD和这份简历 给出人选匹配指数评分，0-10分，输出简历ID+得分，以 JSON 的形式输出不添加任何注释，输出的 JSON 需遵守以下的格式：{\"list\": [\"id\": <简历ID>,\"score\": <得分>,\"note\": <备注>]}";
            }
            param1.content = content1;
            param.messages.Add(param1);
            var json = JsonConvert.SerializeObject(param);
            // A null response skips all parsing and falls through to the final not-activated
            // message.
            var responseContent = HttpsConnect.CreatePostHttpResponse(Url, json, Encoding.UTF8, "POST", sk);

            if (responseContent != null)
            {
                try
                {
                    //解析
                    JObject jsonObject = JObject.Parse(responseContent);
                    if (jsonObject != null)
                    {
                        #region 是否开通，开通则计费
                        // Token counts default to "0", so any field missing from usage is stored
                        // as zero.
                        var completion_tokens = "0";
                        var prompt_tokens = "0";
                        var total_tokens = "0";
                        int iBuy = 0;
                        try
                        {
                            // If the reply has no usage object, indexing it throws; the catch
                            // below reports that through AIBuyFail, and parsing still goes on.
                            if (!Convert.IsDBNull(jsonObject["usage"]["completion_tokens"]) && jsonObject["usage"]["completion_tokens"] != null)
                            {
                                completion_tokens = jsonObject["usage"]["completion_tokens"].ToString();
                            }
                            if (!Convert.IsDBNull(jsonObject["usage"]["prompt_tokens"]) && jsonObject["usage"]["prompt_tokens"] != null)
                            {
                                prompt_tokens = jsonObject["usage"]["prompt_tokens"].ToString();
                            }
                            if (!Convert.IsDBNull(jsonObject["usage"]["total_tokens"]) && jsonObject["usage"]["total_tokens"] != null)
                            {
                                total_tokens = jsonObject["usage"]["total_tokens"].ToString();
                            }
                            // A zero total is reported through AIBuyFail, but AIBuy is still
                            // called with that zero on the next line.
                            if (total_tokens.Trim() == "" || total_tokens.Trim() == "0")
                            {
                                AIBuyFail("total_tokens是0");
                            }

                            // iBuy becomes 1 only when AIBuy returns true, and that flag is stored
                            // with the batch row.
                            bool returnFlag = AIBuy(int.Parse(total_tokens));
                            if (returnFlag)
                            {
                                iBuy = 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A billing failure does not stop parsing, so the scores are still
                            // saved, with iBuy left at 0.
                            AIBuyFail(ex.Message);
                        }
                        #endregion

                        //获取到choices，进行解析
                        JArray obj = JArray.Parse(jsonObject["choices"].ToString());
                        // An empty choices array leads to the final not-activated message; a
                        // missing choices key throws and is caught by the outer handler.
                        if (obj != null && obj.Count > 0)
                        {
                            try
                            {
                                for (int i = 0; i < obj.Count; i++)
                                {
                                    var item = JObject.Parse(obj[i].ToString());
                                    // The message contents of all choices are concatenated before
                                    // trimming.
                                    data += item["message"]["content"].ToString();
                                }
                                data = data.Replace("Moonshot AI", "");   //处理解析结果

                                //把前面和后面数据丢弃掉
                                int start = data.IndexOf("{");
                                // This keeps only the text from the first "{" to the last "}":
                                // "Result: {\"list\":[...]} ok" becomes "{\"list\":[...]}".
                                // Without a "{", start is -1, Substring throws, and the inner
                                // catch returns the error result.
                                data = data.Substring(start, data.Length - start);
                                int end = data.LastIndexOf("}");
                                data = data.Substring(0, end + 1);   //处理解析结果

                                // The parsed value must expose list, and each item must carry id,
                                // score and note for the save loops below.
                                dynamic json1 = JsonParser.FormatJson(data);

                                object newrecordid = 0;
                                #region 保存
                                // With flag "yes", a new batch row is inserted, and select
                                // @@IDENTITY returns its key, which becomes ItemID for every
                                // KeyMatching row.
                                if (authParam.flag != null && authParam.flag == "yes")
                                {
                                    sql = "insert into KeyMatchingItem (PID,ItemName,CreUser,CreDate,completion_tokens,prompt_tokens,total_tokens,iBuy) values (" + Convert.ToInt64(authParam.pid).ToString() + ",'" + resumeID.ToString().Replace("'", "''") + "'," + user.UserID + ",getdate()," + long.Parse(completion_tokens.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + "," + long.Parse(prompt_tokens.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + "," + long.Parse(total_tokens.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + ","+ iBuy + "); select @@IDENTITY";
                                    newrecordid = db.ExecuteScalar(sql);
                                    foreach (var item in json1.list)
                                    {
                                        // Ids are converted to long and scores to decimal with the
                                        // invariant culture, so a score such as 7.5 is written
                                        // with a dot; single quotes in notes are doubled.
                                        sql = "insert into KeyMatching (ItemID,RID,PID,score,Note) values (" + Convert.ToInt64(newrecordid).ToString(CultureInfo.InvariantCulture) + "," + Convert.ToInt64((object)item.id, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + "," + Convert.ToInt64(authParam.pid).ToString() + "," + Convert.ToDecimal((object)item.score, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + ",'" + Convert.ToString(item.note).Replace("'", "''") + "')";
                                        db.ExecuteNonQuery(sql);
                                    }
                                }
                                else
                                {
                                    foreach (var item in json1.list)
                                    {
                                        // The update path matches rows by PID and RID, inserts
                                        // nothing when no row exists, and leaves newrecordid at 0
                                        // as the returned id.
                                        sql = "update KeyMatching set score=" + Convert.ToDecimal((object)item.score, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + ",Note='" + Convert.ToString(item.note).Replace("'", "''") + "' where PID=" + Convert.ToInt64(authParam.pid).ToString() + " and RID=" + Convert.ToInt64((object)item.id, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                                        db.ExecuteNonQuery(sql);
                                    }
                                }
                                #endregion
                                return new { success = true, msg = "", errMsg = "", id = newrecordid };
                            }
                            catch (Exception ex)
                            {
                                // The exception text is discarded; the caller only gets a generic
                                // error message.
                                return new { success = false, msg = "", errMsg = "出错", id = 0 };
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Malformed response JSON or a missing choices key ends here.
                    return new { success = false, msg = "", errMsg = "出错", id = 0 };
                }
            }
            // Reached when the service returned nothing or when choices was empty.
            return new { success = false, msg = "", errMsg = "未开通，请联系软件供应商。", id = 0 };
        }
    }
}
