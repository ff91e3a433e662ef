/*
 * Turns a stored resume into a structured JSON report through an HTTPS chat-completions call, then
 * saves the report. Before any request is built, it checks the token balance and the report-right
 * flag, and it reuses an existing report row for the same resume/annex pair. The resume text comes
 * from the main-resume or annex content table and is either stripped of HTML or shortened. Three
 * messages are sent: a role prompt, the resume text and a JSON-schema instruction. Token usage is
 * billed, and the reply's choices are joined, cut to the outer braces, formatted and handed to
 * InsertReport, which fills iReportID.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Runtime.Caching;
using LsDataAccess;
using SelsaRio.Entity.Basic;
using SelsaRio.Core;
using SelsaRio.Entity;
using Key.JL.Connect;

namespace SelsaRio.Logic
{
	public partial class GlobalAI : BaseLogic
	{

		#region 月之暗面 KIMI大模型回调

		/// <summary>
		/// iReportID is set only by the cached-row lookup or by InsertReport, so failure results
		/// leave it as the caller passed it. Every result is (success, "", message); on a fresh
		/// success the message is the raw model text.
		/// </summary>
		public object AIServiceKIMIForReport(int iResumeID, int iAnnexID, ref int iReportID)
		{
			if (!AIMoney())
			{
				return new BaseEntity<bool, string, string>(false, "", "tokens耗尽，请充值。");
			}
			else if (GlobalView.GetAIReportRightFlagParam() == "0")
			{
				return new BaseEntity<bool, string, string>(false, "", "大模型推荐报告未开通，请联系软件供应商。");
			}
			string API_KEY = "Bearer <API_KEY>";
			string url = "https://api.moonshot.cn/v1/chat/completions";
			string returnjson = "";
			TDataAccess da = new TDataAccess();
			string sql = "";
			KmChatParam chatParam = new KmChatParam();
			chatParam.model = "moonshot-v1-32k";
			chatParam.max_tokens = 20480;     // 推荐报告的json内容会非常大，所以max_tokens 设置大一些。
			chatParam.response_format = new ResponseFormat("json_object");
			chatParam.temperature = 0.3m;                  // 0.3值生成内容是半严谨半发散的，如果设置得太严谨生成的解析可以很少，设置得太发散基本下来就是胡诌了。
			//默认system定义AI的角色
			chatParam.messages = new List<Message>();
			Message messages1 = new Message();
			messages1.role = "system";
			messages1.content = "你是 Kimi，由 Moonshot AI 提供的人工智能助手，你更擅长回答人力资源方面的问题。你会为用户提供安全，有帮助，准确的回答。同时，你会拒绝一切涉及恐怖主义，种族歧视，黄色暴力等问题的回答。Moonshot AI 为专有名词，不可翻译成其他语言。";
			chatParam.messages.Add(messages1);
			object resume_Content = "";
			// -1 and 0 both mean the main resume. An annex whose ResumeContentFlag is 1 is
			// switched to -1, so the report lookup, the text source and the saved row all use the
			// main resume instead.
			if (iAnnexID != -1 && iAnnexID != 0)
			{
				//上传的是图片格式时，内容是空的，这个时候需要采取AI或系统截图。
				sql = "select count(1) from zpresumeinfo_annex_other where id=" + iAnnexID.ToString()
								+ " and isnull(ResumeContentFlag,0)=1";
				if (da.ExecuteScalar(sql).ToString() == "1")
				{
					iAnnexID = -1;//取主简历的信息
				}
			}
			// zpresumeinfoReport 表推荐报告有存了，就不再生成报告
			sql = "select ID from zpresumeinfoReport where ResumeID=" + iResumeID.ToString()
				+ " and ResumeAnnexOtherID=" + iAnnexID.ToString();
			// A non-null, non-DBNull ID means a report already exists for this pair, and the
			// method returns success without calling the service or spending tokens.
			object returnReportID = da.ExecuteScalar(sql);
			if (!Convert.IsDBNull(returnReportID) && returnReportID != null)
			{
				iReportID = int.Parse(returnReportID.ToString());
				return new BaseEntity<bool, string, string>(true, "", "");
			}
			//简历原件内容
			if (iAnnexID == 0 || iAnnexID == -1)
			{
				resume_Content = da.ExecuteScalar("select content from zpresumeinfo_3 where resumeid=" + iResumeID.ToString());
			}
			else
			{
				resume_Content = da.ExecuteScalar("select content from zpresumeinfo_5 where AnnexOtherID=" + iAnnexID.ToString());
				if (Convert.IsDBNull(resume_Content) || resume_Content == null)
				{
					return new BaseEntity<bool, string, string>(false, "", "");
				}
				// Annex content is cleaned here already, so HTML tags are gone before the tag
				// check below, and a long annex reaches the length limit in the plain-text branch.
				resume_Content = PribeTor.ClearHtml.parsehtmlHaveSpace(resume_Content.ToString());
			}
			if (!Convert.IsDBNull(resume_Content) && resume_Content != null)
			{
				// IndexOf > 0 skips a tag that sits at position 0, so such text falls to the
				// plain-text branch.
				if (resume_Content.ToString().IndexOf("</span>") > 0 || resume_Content.ToString().IndexOf("</div>") > 0)
				{
					//查看HTML格式进行格式转换
					resume_Content = PribeTor.ClearHtml.parsehtmlHaveSpace(resume_Content.ToString());
				}
				else//zhaopin resume
				{
					string str = resume_Content.ToString();
					// Only plain text over 8000 characters is shortened, to limit prompt tokens.
					// Shorter text is sent whole.
					if (str.Length > 8000)
					{
						//为了防止计算tookens数目过多，直接截取字符串。
						string cvsource = "";
						string a0101 = "";
						//智联简历，只要正文，不要firstpage内容（包含联系信息）
						sql = "select isnull(cvsource,'') cvsource,isnull(a0101,'') a0101 from zpresumeinfo where id="
							+ iResumeID.ToString();
						DataView dv = da.ExecuteWithQuery(sql).Tables[0].DefaultView;
						if (dv.Count > 0)
						{
							cvsource = dv[0]["cvsource"].ToString();
							a0101 = dv[0]["a0101"].ToString();
						}
						// For this source, text before the candidate's name is dropped. Example:
						// length 10000 with the name first at index 1200 keeps characters 1200 to
						// 9999 (8800 chars). A name at index 0 or not found falls through to the
						// fixed cut.
						if (cvsource == "智联招聘" && a0101.Trim() != "")
						{
							//查找姓名 出现第一次的位置并从此位置开始截取，只考虑一份简历的情况。
							int iLength = str.IndexOf(a0101);
							if (iLength > 0)
							{

								resume_Content = str.Substring(iLength, str.Length - iLength);
							}
							else
							{
								// Takes 7449 characters starting 7500 from the end. For length
								// 10000 that is indexes 2500 to 9948, so the final 51 characters
								// are dropped.
								resume_Content = str.Substring(str.Length - 7500, 7449);
							}
						}
						else
						{
							resume_Content = str.Substring(str.Length - 7500, 7449);
						}
					}
				}
			}
			else
			{
				return new BaseEntity<bool, string, string>(false, "", "简历原件出错。");
			}

			// The resume text goes in as a second system message, after the role message and
			// before the user instruction.
			if (resume_Content != null)
			{
				Message message1 = new Message();
				message1.role = "system";
				message1.content = resume_Content.ToString();
				chatParam.messages.Add(message1);
			}
			Message message2 = new Message();
			message2.role = "user";
			string strAssessOption6 = "";

			// The instruction lists the exact JSON keys expected back. InsertReport receives
			// whatever the model returns in this shape, so changing a key here affects how the
			// stored report reads.
			strAssessOption6 = "用户将提供给你一份简历内容，请你完整解析简历所有内容，解析后内容要保持完整不要少内容，不要做总结，同时能自动按公司名称生成这个公司的介绍信息放到公司介绍，工作内容要从简历上取完整不要少字，项目内容要从简历上取完整不要少字，以 JSON 的形式输出不添加任何注释，输出的 JSON 需遵守以下的格式：{\"city\": <当前城市>,\"dateOfBirth\": <出生日期>,\"email\": <邮箱>,\"chineseName\":<姓名>,\"gender\": <男性输出1，女性输出2>,\"height\": <身高，单位cm>,\"yearsofservice\": <工作年限，自动计算出单位年>,\"marrysituation\": <婚育状态，候选集为：未婚，已婚，已婚未育，已婚已育，离异，其他>,\"language\": <语言能力>,\"managerialstyle\": <管理风格>,\"character\": <性格特征>,\"familybackground\": <家庭背景>,\"motivation\": <论文著作>,\"school\": <最高学历的学校名字>,\"firstxl\": <第一学历>,\"lastxl\": <最高学历>,\"mobile\": <手机>,\"annualSalary\": <候选人你年薪，输出为纯阿拉伯数字，比如：300000>,\"expectedsalary\": <期望薪资>,\"account\": <籍贯，输出为城市名字>,\"experiences\": [{\"end\": <结束时间>,\"title\": <职位>,\"dept\": <部门>,\"start\": <开始时间>,\"name\": <公司名称>,\"CompanyProfile\": <公司介绍>,\"description\": <工作内容>,\"report\": <汇总对象>,\"subordinate\":<下属人数>\"leaveReason\":<离职原因>},],\"educationexperiences\": [{\"end\":<结束时间>,\"major\":<专业>,\"start\":<开始时间>,\"school\":<学校>,\"f6\": <学历>,\"description\": <专业描述>,\"f7\": <是否统招,是输出1，否输出0>,\"f985\": <是否985,是输出1，否输出0>,\"f211\": <是否211,是输出1，否输出0>}],\"projectexperiences\": [{\"end\":<结束时间>,\"projectname\":<项目名称>,\"start\":<开始时间>,\"title\":<项目职位>,\"description\": <项目内容>,}],\"evaluate\":<按简历内容生成猎头顾问评价>,\"tags\":<证书>}";
			message2.content = strAssessOption6;
			chatParam.messages.Add(message2);

			string strParam = JsonConvert.SerializeObject(chatParam);
			string the_Json = HttpsConnect.CreatePostHttpResponse(url, strParam, Encoding.UTF8, "POST", API_KEY);
			if (the_Json != null)
			{
				try
				{
					JObject json_result = JObject.Parse(the_Json);
					string completion_tokens;
					string prompt_tokens;
					string total_tokens = "0";
					if (json_result != null)
					{
						#region total_tokens
						// Billing errors are kept inside this block and sent to AIBuyFail, so a
						// missing usage section does not stop the report from being parsed and
						// saved.
						try
						{
							if (!Convert.IsDBNull(json_result["usage"]["completion_tokens"]) && json_result["usage"]["completion_tokens"] != null)
							{
								completion_tokens = json_result["usage"]["completion_tokens"].ToString();
							}
							if (!Convert.IsDBNull(json_result["usage"]["prompt_tokens"]) && json_result["usage"]["prompt_tokens"] != null)
							{
								prompt_tokens = json_result["usage"]["prompt_tokens"].ToString();
							}
							if (!Convert.IsDBNull(json_result["usage"]["total_tokens"]) && json_result["usage"]["total_tokens"] != null)
							{
								total_tokens = json_result["usage"]["total_tokens"].ToString();
							}
							// A blank or zero count is logged through AIBuyFail, but the code
							// still goes on to AIBuy.
							if (total_tokens.Trim() == "" || total_tokens.Trim() == "0")
							{
								AIBuyFail("total_tokens是0");
							}
							AIBuy(int.Parse(total_tokens));
						}
						catch (Exception e)
						{
							//轻易不要弹窗，可能影响用户的业务。print log，以备查询
							AIBuyFail(e.Message);
						}
						#endregion total_tokens

						// Each choice's message content is appended in order, so multiple choices
						// form one string.
						JArray ja = JArray.Parse(json_result["choices"].ToString());
						if (ja != null && ja.Count > 0)
						{
							for (int i = 0; i < ja.Count; i++)
							{
								JObject joModel = JObject.Parse(ja[i].ToString());
								returnjson = returnjson + joModel["message"]["content"].ToString();
							}//  如果ai 没有给到json 格式的返回。自动出错。
							//月之暗面回调的时候把moonshot Ai 剔除掉。
							string reportJson = returnjson.Replace("Moonshot AI", "");
							// The text is cut from the first "{" to the last "}" so that prose
							// around the JSON is discarded before formatting.
							int start = reportJson.IndexOf("{");
							reportJson = reportJson.Substring(start, reportJson.Length - start);
							int end = reportJson.LastIndexOf("}");
							reportJson = reportJson.Substring(0, end + 1);
							reportJson = Core.JsonParser.FormatJson(reportJson);
							InsertReport(reportJson, iResumeID, iAnnexID, ref iReportID);

							// The success message carries the unformatted joined content with the
							// same substring removed, not the formatted reportJson.
							return new BaseEntity<bool, string, string>(true, "", returnjson.Replace("Moonshot AI", ""));
						}
					}
				}
				catch (Exception ex)
				{
					// Any parse or insert exception ends here with the generic error, and
					// iReportID stays unchanged.
					return new BaseEntity<bool, string, string>(false, "", "出错");
				}
			}
			// Reached when the HTTP call returns null, when the parsed object is null, or when the
			// choices array is empty.
			return new BaseEntity<bool, string, string>(false, "", "出错");
		}
		#endregion

	}
}
