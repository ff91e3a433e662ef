/*
 * Turns a stored resume attachment into a structured candidate record, and serves a few fixed
 * files for download. GetGuessCandidate2 finds the attachment by annex id or resume id. For PDFs
 * it writes the extracted text to a temporary file; otherwise it looks up the stored path. It
 * downloads the content through WebClient, picks a text encoding from markers in the content,
 * strips the HTML, and passes the cleaned text through the ZPResumeClearTxt table before
 * FlagFoxmailResumeAnanly parses it. When global flags allow, an external parse result can replace
 * the work, education and project lists, and the merged fields are normalised into a file_guess
 * record inside a one-element GusseCandidate list. GetFile, GetAttachmentFile and
 * GetExportTemplate read bytes from files under the application base directory and return them
 * with a MIME type and file name.
 */
using SelsaRio.Entity.PageModels;
using LsDataAccess;
using PribeTor;
using SelsaRio.Core;
using SelsaRio.Entity;
using SelsaRio.Entity.Basic;
using SelsaRio.Entity.Common;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;

using Newtonsoft.Json;
using System.Drawing.Drawing2D;
using System.Web;
using System.Security.Cryptography;
using System.Timers;

namespace SelsaRio.Logic
{
	public partial class FileLogic:BaseLogic
	{
		/// <summary>
		/// fileId selects the source: "CV" followed by digits means one annex row by its id,
		/// anything else has "NV" removed and is read as a resume id. The result always holds
		/// exactly one candidate, whose id is parsed from the characters after the first two of
		/// fileId.
		/// </summary>
		public List<GusseCandidate> GetGuessCandidate2(string fileId)
		{
			TDataAccess da = new TDataAccess();	

			string sql = "";
			string fileurl = "";
			string filetype = "";
			string candidateId="";
			string candidateUuid="";

			byte[] mFileBuffer = null;
			long annexId = 0;

			// Example: "CV42" gives annexId 42; if the rest is not a number TryParse leaves
			// annexId at 0 and the query matches id 0.
			if(fileId.IndexOf("CV")==0&&fileId.Length>2)
			{
				long.TryParse(fileId.Substring(2,fileId.Length-2), out annexId);
				sql="select FileType,Annex,filename from ZPResumeInfo_Annex_Other where id=" + annexId.ToString();
			}
			else
			{
				// Every "NV" is removed, not just a leading one, so "NV17" becomes 17.
				long.TryParse(fileId.Replace("NV",""), out annexId);
				sql="select  FileType,Annex,filename from ZPResumeInfo_Annex_Other where ZPResumeInfo_id=" + annexId.ToString();
			}

			SqlDataReader dr1 =da.ExecuteReader(sql);
			// If several rows match, the last row read wins; if none match, mFileBuffer stays null
			// and filetype stays empty, so the PDF branch is skipped.
			while (dr1.Read())
			{   
				mFileBuffer = (byte[])dr1["Annex"];	
				filetype=dr1["FileType"].ToString();	
				// candidateUuid holds the stored file name at this point, and later extension
				// checks such as ".pdf" and ".doc" are made against it.
				candidateUuid=dr1["filename"].ToString();	
			}

			dr1.Close();
			da.Close();

			CommonFile file=new CommonFile();

			// Only an exact lowercase "pdf" FileType takes this branch; other types keep fileurl
			// empty and fall through to GetFileByID below.
			if(filetype=="pdf")
			{
				string pdfText=SelsaRio.Core.AsposeConvert.GetPdfText(mFileBuffer, GlobalView.GetInportPDFFlagParam());

				// Runs only when the name contains ".pdf" after its first character and the
				// extracted text has no ordinary "工". Each Replace swaps the first character of a
				// pair for the second, so the later heading checks can match standard characters.
				if (candidateUuid.ToLower().IndexOf(".pdf") > 0 && pdfText.IndexOf("工") < 0)
				{
					pdfText = pdfText.Replace("⽅", "方").Replace("⼴", "广").Replace("⽬", "目").Replace("⼯", "工").Replace("⽉", "月").Replace("⾄", "至").Replace("⾼", "高").Replace("⾏", "行").Replace("⽴", "立").Replace("⾃", "自").Replace("⽣", "生").Replace("⺠", "民").Replace("⾮", "非").Replace("⼒", "力").Replace("⻋", "车").Replace("⻓", "长").Replace("⼀", "一").Replace("⽤", "用").Replace("⼲", "干").Replace("⼼", "心").Replace("⼈", "人").Replace("⼾", "户").Replace("⽔", "水").Replace("⾯", "面").Replace("⾊", "色").Replace("⼤", "大").Replace("⼊", "入").Replace("⼭", "山").Replace("⼦", "子").Replace("⻔", "门").Replace("⼩", "小").Replace("⾦", "金").Replace("⽑", "毛").Replace("⽐", "比").Replace("⻩", "黄").Replace("⽓", "气").Replace("⻢", "马").Replace("⻄", "西").Replace("⼿", "手").Replace("⼠", "士").Replace("⻘", "青").Replace("⼝", "口").Replace("⽀", "支").Replace("⽼", "老").Replace("⽂", "文").Replace("⼉", "儿").Replace("⼆", "二").Replace("⽚", "片").Replace("⻅", "见").Replace("⽆", "无").Replace("⾳", "音").Replace("⼋", "八").Replace("⾔", "言").Replace("⻆", "角").Replace("⼥", "女").Replace("⾥", "里").Replace("⽢", "甘").Replace("⽹", "网").Replace("⻜", "飞").Replace("⾸", "首");
				}

				// A fresh GUID names each temporary text file, so concurrent calls do not
				// overwrite each other's output under the file folder.
				fileurl=AppDomain.CurrentDomain.BaseDirectory + "file\\"+System.Guid.NewGuid()+".txt";
				SaveTextToFile(fileurl,pdfText);

				file.name=candidateUuid;
			}

			// An empty fileurl means the PDF branch did not run, so the path from GetFileByID is
			// used directly as the download location, and file.name is kept for the name check
			// further down.
			if(fileurl=="")
			{
				file=GetFileByID(fileId);
				fileurl=file.path; //文件路径就是URL路径
			}

			string url="";

			url=fileurl;

			WebClient mywebclient = new WebClient();
			mywebclient.Credentials = CredentialCache.DefaultCredentials;
			// Both the local temporary path and the stored path go through WebClient, so the same
			// decoding logic covers PDF text and other files.
			byte[] fileData = mywebclient.DownloadData(url);
			// This first decode with Encoding.Default is used only to look for markers; the
			// branches below decode the same bytes again when a marker is found.
			string strread = System.Text.Encoding.Default.GetString(fileData).Trim();

			string fullName = fileurl;

			// The checks run in order and the first match wins. Every marker test uses IndexOf >
			// 0, so a marker at position 0 does not count, except the Unicode test further down
			// that requires position 0.
			if (fullName.ToLower().IndexOf(".htm") > 0 && strread.ToLower().IndexOf("text/html; charset=utf-8") > 0)
			{
				EncodingType = "UTF8";
				strread = System.Text.Encoding.UTF8.GetString(fileData);
			}
			else if ((strread.IndexOf("zhaopin.")>0||strread.IndexOf("liepin.")>0)&&strread.ToLower().IndexOf("<meta charset=\"utf-8\"")>0)
			{
				EncodingType = "UTF8";
				strread = System.Text.Encoding.UTF8.GetString(fileData);
			}
			else if ((fullName.ToLower().IndexOf(".htm") > 0 || fullName.ToLower().IndexOf(".txt") > 0) && (strread.ToLower().IndexOf("\0 \0 \0 \0 \0 \0") > 0 || strread.ToLower().IndexOf("\uF8F5?\0") == 0))
			{
				EncodingType = "Unicode";
				strread = System.Text.Encoding.Unicode.GetString(fileData);
			}
			else if (fullName.ToLower().IndexOf(".txt") > 0 && strread.ToLower().IndexOf("\0\n\0\r\0\n") > 0)
			{
				EncodingType = "Unicode";
				strread = System.Text.Encoding.Unicode.GetString(fileData);
			}
			else if (fullName.ToLower().IndexOf(".htm") > 0 )
			{
				if(strread.ToLower().IndexOf("encoding=\"utf-8\"") > 0 || strread.ToLower().IndexOf("charset=\"utf-8\"") > 0)
				{
					EncodingType = "UTF8";
					strread = System.Text.Encoding.UTF8.GetString(fileData);
				}
			}

			mywebclient.Dispose();

			// strHtmlSource keeps the decoded raw text for the analyser and the external service,
			// while strHtmlContent is later reused to hold the value read back from the database.
			object strHtmlContent = strread;
			object strHtmlSource = strread;

			//保存正文到数据库文本文件
			object myid;
			object myname;


			string sql1 = "";
			// CV ids read FileName again from the same annex row; other ids take the name from the
			// CommonFile set by the PDF branch or by GetFileByID, and an empty name leaves
			// candidateUuid unchanged.
			if(fileId.IndexOf("CV")==0&&fileId.Length>2)
			{
				sql1="select FileName from ZPResumeInfo_Annex_Other where id=" + annexId.ToString();
				myname=da.ExecuteScalar(sql1);
				if (!Convert.IsDBNull(myname) && myname != null)
				{
					candidateUuid = myname.ToString();
				}				
			}
			else
			{
				if (!Convert.IsDBNull(file.name) && file.name != null && file.name!="")
				{
					candidateUuid = file.name;
				}
			}

			ClearHtml ch=new ClearHtml();
			// parsehtml1 turns the decoded markup into the plain text that the analyser and the
			// repairs below work on.
			string hostfile = ch.parsehtml1(strHtmlContent.ToString());

			try
			{
				// Single quotes are doubled so the text fits inside the SQL literal, and SELECT
				// @@IDENTITY returns the id of the new row so it can be read back and then
				// deleted.
				sql1 = "insert into ZPResumeClearTxt (Content) values ('" + hostfile.Replace("'", "''") + "') ; SELECT @@IDENTITY ";
				myid = da.ExecuteScalar(sql1);
				if (!Convert.IsDBNull(myid) && myid != null)
				{
					sql1 = "select Content from ZPResumeClearTxt where id=" + myid.ToString();
					strHtmlContent = da.ExecuteScalar(sql1);
					if (!Convert.IsDBNull(strHtmlContent) && strHtmlContent != null)
					{
						hostfile = strHtmlContent.ToString();

						// Every question mark is removed from the text that was read back,
						// whatever its origin.
						hostfile = hostfile.Replace("?", "");

						// Heading repairs apply only to PDF names: "作经历" becomes "工作经历", and "我评价"
						// becomes "自我评价", only when the full heading is absent. Open ranges such
						// as "X-今" become "X-至今" only when "至今" appears nowhere.
						if (candidateUuid.ToLower().IndexOf(".pdf") > 0)
						{
							if (hostfile.IndexOf("工作经历") < 0 && hostfile.IndexOf("作经历") > 0)
							{
								hostfile = hostfile.Replace("作经历", "工作经历");
							}
							if (hostfile.IndexOf("自我评价") < 0 && hostfile.IndexOf("我评价") > 0)
							{
								hostfile = hostfile.Replace("我评价", "自我评价");
							}
							if (hostfile.IndexOf("至今") < 0)
							{
								if (hostfile.IndexOf("-今") > 0 || hostfile.IndexOf("–今") > 0 || hostfile.IndexOf("—今") > 0)
								{
									hostfile = hostfile.Replace("-今", "-至今").Replace("–今", "–至今").Replace("—今", "—至今");
								}
							}
						}
						
						// The temporary row is deleted only after a successful read-back. Any
						// exception in this block is swallowed and hostfile keeps whatever value
						// it had reached.
						sql1 = "delete from ZPResumeClearTxt where id=" + myid.ToString();
						da.ExecuteNonQuery(sql1);
					}
				}
			}
			catch (Exception) { }


			var m_ol = new FlagFoxmailResumeAnanly();

			int UploadEmail = -1;

			bool isLog = true;

			// The analyser receives the raw text, the cleaned text, the current user's id and the
			// file name. Its integer result is later turned into sourceFrom by GetCVSource.
			UploadEmail = m_ol.AnanlyResumeForNewWWW(strHtmlSource.ToString(), hostfile, user.UserID.ToString(), candidateUuid, true
				, isLog
				);

			//分析结构化简历完毕
			if(GlobalView.GetXiaoxiznFlagParam()=="1"&&candidateUuid.IndexOf("简历原件")<0)
			{
				if(GlobalView.GetHighAssignFlagParam()=="1" || candidateUuid.ToLower().IndexOf(".doc")>0 || candidateUuid.ToLower().IndexOf(".pdf")>0)
				{
					try
					{
						// The raw decoded text is sent Base64-encoded in a JSON body, always under
						// the file name "Resume.html", whatever the real extension.
						string resume_base=StringToBase64Str(strHtmlSource.ToString());
						Dictionary<string, string> dic = new Dictionary<string, string>();

						dic.Add("resume_base", resume_base);
						dic.Add("file_name", "Resume.html");

						string jsonStr = JsonConvert.SerializeObject(dic);

						string parseUrl=XiaoxiURL.ResumeParseBase(0, 0, 0, "general", null);

						string result = XiaoXiHttpsConnect.CreatePostHttpResponse(parseUrl, jsonStr, Encoding.UTF8, "POST", null);
						if(result!=null)
						{
							var resultjson = new ResumeResult();
							resultjson = JsonConvert.DeserializeAnonymousType(result, new ResumeResult());
							if (resultjson.errorcode == "0")
							{  
								FlagFoxmailResumeAnanly m_ol2=ResumeClass.ModifyResume(resultjson);
								// A list is replaced only if the service's list is non-empty and
								// at least as long as the local one. Example: local 2 jobs and
								// service 3 gives the service list; service 0 keeps the local
								// list.
								if (m_ol2.alWork.Count > 0 && m_ol2.alWork.Count >= m_ol.alWork.Count)
								{
									m_ol.alWork = m_ol2.alWork;
								}
								if (m_ol2.alEducation.Count > 0 && m_ol2.alEducation.Count >= m_ol.alEducation.Count)
								{
									m_ol.alEducation = m_ol2.alEducation;
								}
								if (m_ol2.alProject.Count > 0 && m_ol2.alProject.Count >= m_ol.alProject.Count)
								{
									m_ol.alProject = m_ol2.alProject;
								}
								// The service's name is taken only when the file name contains it;
								// an empty name always matches because IndexOf of an empty string
								// returns 0.
								if(candidateUuid.IndexOf(m_ol2.Pusernamejob)>=0)
								{
									m_ol.Pusernamejob = m_ol2.Pusernamejob;
								}
							}
						}
					}
					catch (Exception) { }
				}
			}

			{
				// The education key has "微信号" removed and is cut to its first two characters
				// unless the value is MBA or MBA/EMBA; GetEducationEnglish maps that key.
				string keyEdu=m_ol.Pxueli.Replace("微信号", "");
				if (m_ol.Pxueli.Length > 2 && m_ol.Pxueli.Trim().ToUpper() != "MBA" && m_ol.Pxueli.Trim().ToUpper() != "MBA/EMBA")
				{
					keyEdu=keyEdu.Substring(0, 2);
				}

				var mRecord = new SelsaRio.Entity.Basic.file_guess();

				mRecord.education = GlobalView.GetEducationEnglish(keyEdu);

				// The chain expands a fixed set of two-character place prefixes to full names, for
				// example "黑龙" to "黑龙江"; any other value passes through unchanged.
				if (m_ol.PjuzhuAdd == "黑龙")
				{
					m_ol.PjuzhuAdd = "黑龙江";
				}
				else if (m_ol.PjuzhuAdd == "马鞍")
				{
					m_ol.PjuzhuAdd = "马鞍山";
				}
				else if (m_ol.PjuzhuAdd == "秦皇")
				{
					m_ol.PjuzhuAdd = "秦皇岛";
				}
				else if (m_ol.PjuzhuAdd == "石家")
				{
					m_ol.PjuzhuAdd = "石家庄";
				}
				else if (m_ol.PjuzhuAdd == "驻马")
				{
					m_ol.PjuzhuAdd = "驻马店";
				}
				else if (m_ol.PjuzhuAdd == "哈尔")
				{
					m_ol.PjuzhuAdd = "哈尔滨";
				}
				else if (m_ol.PjuzhuAdd == "牡丹")
				{
					m_ol.PjuzhuAdd = "牡丹江";
				}
				else if (m_ol.PjuzhuAdd == "佳木")
				{
					m_ol.PjuzhuAdd = "佳木斯";
				}
				else if (m_ol.PjuzhuAdd == "连云")
				{
					m_ol.PjuzhuAdd = "连云港";
				}
				else if (m_ol.PjuzhuAdd == "张家")
				{
					m_ol.PjuzhuAdd = "张家港";
				}
				else if (m_ol.PjuzhuAdd == "井冈")
				{
					m_ol.PjuzhuAdd = "井冈山";
				}
				else if (m_ol.PjuzhuAdd == "景德")
				{
					m_ol.PjuzhuAdd = "景德镇";
				}
				else if (m_ol.PjuzhuAdd == "攀枝")
				{
					m_ol.PjuzhuAdd = "攀枝花";
				}
				else if (m_ol.PjuzhuAdd == "呼和")
				{
					m_ol.PjuzhuAdd = "呼和浩特";
				}
				else if (m_ol.PjuzhuAdd == "乌鲁")
				{
					m_ol.PjuzhuAdd = "乌鲁木齐";
				}
				else if (m_ol.PjuzhuAdd == "香格")
				{
					m_ol.PjuzhuAdd = "香格里拉";
				}
				else if (m_ol.PjuzhuAdd == "齐齐")
				{
					m_ol.PjuzhuAdd = "齐齐哈尔";
				}

				// The location id comes from the city code lookup on the possibly expanded name.
				mRecord.location = new basic_location { id=GlobalView.GetGlobalCityBM(m_ol.PjuzhuAdd) ,name=m_ol.PjuzhuAdd};


				// PA0202 is preferred and PqiwangWorkAddress is used only when PA0202 is blank.
				// All listed separators become commas, so "A;B、C" gives "A,B,C" in citybm.
				if (m_ol.PA0202.Trim() != "")
				{
					mRecord.city = new basic_location { id=0 ,name=m_ol.PA0202};
					mRecord.citybm = m_ol.PA0202.Trim().Replace(";", ",").Replace(" ", ",").Replace("、", ",").Replace("；", ",")
						.Replace("-", ",").Replace("—", ",").Replace("–", ",").Replace("～", ",").Replace("．", ",")
						.Replace("~", ",");

					mRecord.citymc = GlobalView.CityMCListToBMList(m_ol.PA0202);
				}

				if (m_ol.PA0202.Trim() == "" && m_ol.PqiwangWorkAddress != "")
				{
					mRecord.city = new basic_location { id=0 ,name=m_ol.PqiwangWorkAddress};
					mRecord.citybm = m_ol.PqiwangWorkAddress.Trim().Replace(";", ",").Replace(" ", ",").Replace("、", ",").Replace("；", ",")
						.Replace("-", ",").Replace("—", ",").Replace("–", ",").Replace("～", ",").Replace("．", ",")
						.Replace("~", ",");

					mRecord.citymc = GlobalView.CityMCListToBMList(m_ol.PqiwangWorkAddress);
				}

				// The salary is set only when the value is numeric, and it may be overwritten
				// later from PnianxinJob.
				if (m_ol.PannualSalary != "" && TWebShareData.IsNum(m_ol.PannualSalary))
				{
					mRecord.annualSalary = Convert.ToDecimal( m_ol.PannualSalary);
				}
				mRecord.mobile = m_ol.Pphone51job;
				// Gender codes: "0" by default, "1" for "男", "2" for "女"; any other text stays
				// "0".
				mRecord.gender = "0";
				if (m_ol.PjobuseSex == "男")
				{
					mRecord.gender = "1";
				}
				else if (m_ol.PjobuseSex == "女")
				{
					mRecord.gender = "2";
				}

				string strEndDate;

				string workCompany = m_ol.PF4.Trim();
				// Names over 28 characters are cut just after "公司" when it occurs past position 0
				// and more than 5 characters before the end; otherwise they keep their first 26
				// characters. Example: "公司" at index 10 gives a 12-character name.
				if (workCompany.Length > 28)
				{
					int companyPos = workCompany.IndexOf("公司");
					if (companyPos > 0 && companyPos < workCompany.Length - 5)
					{
						workCompany = workCompany.Substring(0, companyPos + 2);
					}
					else
					{
						workCompany = workCompany.Substring(0, 26);
					}
				}

				// The single experience built from flat fields is kept only when alWork is empty;
				// otherwise the list is rebuilt below.
				basic_experiences firstExp = new basic_experiences();
				firstExp.client = new basic_client{ id=11,name = workCompany.Replace("&#160;", "")
					.Replace("&#x20;", " ")
					.Replace("&#", "")
					.Replace("</div>", "")
				};
				firstExp.title = m_ol.PA0206;
				firstExp.start = m_ol.WorkBegin1.Replace("/", "-").Replace(".", "-");

				strEndDate = m_ol.WorkEnd1;
				// A leading dash is dropped from end values of length 4 or more, then slashes and
				// dots become dashes.
				if (strEndDate.IndexOf("-") == 0 && strEndDate.Length > 3)
				{
					strEndDate = strEndDate.Substring(1, strEndDate.Length - 1);
				}
				firstExp.end = strEndDate.Replace("/", "-").Replace(".", "-");

				// Any "至" or "今" in the raw end value marks the job as current and clears its end
				// date.
				if (m_ol.WorkEnd1.IndexOf("至") >= 0 || m_ol.WorkEnd1.IndexOf("今") >= 0)
				{
					firstExp.end = "";
					firstExp.is_current = true;
				}
				List<basic_experiences> firstExperiences = new List<basic_experiences>();
				firstExperiences.Add(firstExp);
				mRecord.experiences = firstExperiences;
				mRecord.chineseName = m_ol.Pusernamejob;
				mRecord.englishName = m_ol.Pusernamejob;

				string birthDay = "";
				if (m_ol.PbirthDay != null)
				{
					birthDay = m_ol.PbirthDay;
				}
				// Single-digit months and days get a leading zero, for example "Y年3月5日" becomes
				// "Y年03月05日", and then "Y-03-05" after the separators become dashes and the
				// trailing dash is removed.
				for (int i = 1; i < 10; i++)
				{
					birthDay = birthDay.Replace("年" + i.ToString() + "月", "年0" + i.ToString() + "月").Replace("月" + i.ToString() + "日", "月0" + i.ToString() + "日");
				}
				birthDay = birthDay.Replace("年", "-").Replace("月", "-").Replace("日", "-").Replace("/", "-").Replace("．", "-");
				if (birthDay.Trim() !="" && birthDay.Substring(birthDay.Length - 1, 1) == "-")
				{
					birthDay = birthDay.Substring(0, birthDay.Length - 1);
				}
				mRecord.dateOfBirth = birthDay;

				try
				{
					// An age such as "30岁" (three characters with "岁" at index 2) is converted to
					// the current year minus 30, and only the year is stored.
					if (mRecord.dateOfBirth.Trim().Length == 3 && mRecord.dateOfBirth.Trim().IndexOf("岁") == 2)
					{
						mRecord.dateOfBirth = Convert.ToString(System.DateTime.Now.Year - int.Parse(mRecord.dateOfBirth.Trim().Substring(0, 2)));
					}
					mRecord.dept = m_ol.PDept;
				}
				catch (Exception) { }

				mRecord.email = m_ol.Pemail;

				try
				{
					{
						//候选人区-上传简历
						if (m_ol.alWork != null && m_ol.alWork.Count > 0)
						{
							// A non-empty work list replaces the single experience built from the
							// flat fields.
							mRecord.experiences=new List<basic_experiences>();
							mRecord.experiences.Clear();
							foreach (TWork w in m_ol.alWork)
							{
								try
								{
									// Entries are skipped when they have neither company nor
									// title, or neither title nor detail.
									if (w.strCompany.Trim() == "" && w.strTitle == "" )
									{
										continue;
									}
									if (w.strTitle == "" && w.strDetail.Trim() == "")
									{
										continue;
									}
									basic_experiences exp = new basic_experiences();
									string smallstring = w.strCompany;
									// Company names longer than 99 characters are cut to 80.
									if (smallstring.Length > 99)
									{
										smallstring = smallstring.Substring(0, 80);
									}
									basic_client clent = new basic_client{ id=11,name = smallstring.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "")

                                    };
									clent.city = new basic_city { id = GlobalView.GetGlobalCityBM(w.strCity), name = w.strCity };
									exp.client = clent;
									exp.title = w.strTitle.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									exp.start = w.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
									strEndDate = w.strEnd;
									if (strEndDate.IndexOf("-") == 0 && strEndDate.Length > 3)
									{
										strEndDate = strEndDate.Substring(1, strEndDate.Length - 1);
									}
									exp.end = strEndDate.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
									if (w.strEnd.IndexOf("至") >= 0 || w.strEnd.IndexOf("今") >= 0)
									{
										exp.end = "";
										exp.is_current = true;
									}
									// Double newlines are collapsed twice, so four newlines in a
									// row end up as one, and leftover entity fragments and closing
									// div tags are removed.
									exp.description = w.strDetail.Replace("\n\n", "\n")
                                        .Replace("\n\n", "\n")
                                            .Replace("&#160;", "")
                                            .Replace("&#x20;", " ")
                                            .Replace("&#", "")
                                            .Replace("</div>", "");
									mRecord.experiences.Add(exp);
								}
								catch (Exception objErr) { 
								

								}
							}
						}
						//教育经历
						if (m_ol.alEducation != null && m_ol.alEducation.Count > 0)
						{
							// Each education entry gets the same date handling as work entries,
							// with limits: school over 50 characters cut to 40, department over 30
							// cut to 24, degree text over 20 cut to 2, detail over 400 cut to 250.
							mRecord.educationexperiences=new List<basic_experiencesedu>();
							mRecord.educationexperiences.Clear();
							foreach (TWork twork in m_ol.alEducation)
							{
								try
								{
									basic_experiencesedu exp = new basic_experiencesedu();
									if (twork.strBegin != null)
									{
										exp.start = twork.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
									}
									strEndDate = twork.strEnd;
									if (strEndDate.IndexOf("-") == 0 && strEndDate.Length > 3)
									{
										strEndDate = strEndDate.Substring(1, strEndDate.Length - 1);
									}
									exp.end = strEndDate.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
									if (twork.strEnd.IndexOf("至") >= 0 || twork.strEnd.IndexOf("今") >= 0)
									{
										exp.end = "";
										exp.is_current = true;
									}

									string smallstring = twork.strCompany;
									if (smallstring.Length > 50)
									{
										smallstring = smallstring.Substring(0, 40);
									}
									exp.company_name = smallstring.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									exp.title = twork.strDept.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									if (exp.title.Length > 30)
									{
										exp.title = exp.title.Substring(0, 24);
									}
									if(twork.strTitle.Trim()!="")
									{
										exp.f6 = GlobalView.GetEducationEnglish(twork.strTitle);
										exp.f6mc=twork.strTitle;
										if(exp.f6mc.Length>20)
										{
											exp.f6mc=exp.f6mc.Substring(0,2);
											
										}
									}
									if(twork.strIndustry!=null)
									{
										exp.f7 = twork.strIndustry;
									}
									exp.f8 = twork.strDetail.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									if (exp.f8.Length > 400)
									{
										exp.f8 = exp.f8.Substring(0, 250);

									}
									if(exp.company_name.Trim()!="")
									{
										// f10 and f11 hold the 985 and 211 checks on the school
										// name, computed only for non-blank names.
										exp.f10 = m_ol.School985(exp.company_name).ToString();
										exp.f11 = m_ol.School211(exp.company_name).ToString();
									}
									
									mRecord.educationexperiences.Add(exp);
								}
								catch (Exception objErr) { 
                                
                                }
							}
						}
						else  //分区失败
						{
							{
								// When no education entries were found, one entry is built from
								// the free text in PA0110, if it is present.
								if (m_ol.PA0110 != null)
								{
									mRecord.educationexperiences=new List<basic_experiencesedu>();
									mRecord.educationexperiences.Clear();

									basic_experiencesedu exp = new basic_experiencesedu();
									exp.f8 = m_ol.PA0110.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									if (exp.f8.Length > 400)
									{
										exp.f8 = exp.f8.Substring(0, 250);
									}
									mRecord.educationexperiences.Add(exp);
								}
							}
						}
						if (m_ol.alProject != null && m_ol.alProject.Count > 0)
						{
							// Project entries use limits of 90 to 80 for the name, 80 to 70 for
							// the title, and 3900 to 3800 for the description.
							mRecord.projectexperiences=new List<basic_experiencesproject>();
							mRecord.projectexperiences.Clear();

							foreach (TWork w in m_ol.alProject)
							{
								try
								{
									basic_experiencesproject exp = new basic_experiencesproject();
									exp.start = "";
									if (w.strBegin != null)
									{
										exp.start = w.strBegin.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
									}
									strEndDate = w.strEnd;
									if (strEndDate.IndexOf("-") == 0 && strEndDate.Length > 3)
									{
										strEndDate = strEndDate.Substring(1, strEndDate.Length - 1);
									}
									exp.end = strEndDate.Replace("/", "-").Replace(".", "-").Replace("至", "").Replace("年", "-").Replace("月", "-");
									if (w.strEnd.IndexOf("至") >= 0 || w.strEnd.IndexOf("今") >= 0)
									{
										exp.end = "";
										exp.is_current = true;
									}
									string smallstring = w.strCompany;
									if (smallstring.Length > 90)
									{
										smallstring = smallstring.Substring(0, 80);
									}
									exp.project_name = smallstring.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									exp.title = w.strTitle.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									if (exp.title.Length > 80)
									{
										exp.title = exp.title.Substring(0, 70);
									}
									exp.description = w.strDetail.Replace("&#160;", "")
                                        .Replace("&#x20;", " ")
                                        .Replace("&#", "")
                                        .Replace("</div>", "");
									if (exp.description.Length > 3900)
									{
										exp.description = exp.description.Substring(0, 3800);
									}
                                    mRecord.projectexperiences.Add(exp);
								}
								catch (Exception objErr) { }
							}
						}
						else
						{
							// Without structured projects, a single project is built from the PPX1
							// text when it is non-empty.
							if (m_ol.PPX1 != null && m_ol.PPX1 != null && m_ol.PPX1 != "")
							{
								mRecord.projectexperiences=new List<basic_experiencesproject>();
								mRecord.projectexperiences.Clear();

								basic_experiencesproject exp = new basic_experiencesproject();
								exp.description = m_ol.PPX1.Replace("&#160;", "")
                                    .Replace("&#x20;", " ")
                                    .Replace("&#", "")
                                    .Replace("</div>", "");
								if (exp.description.Length > 3900)
								{
									exp.description = exp.description.Substring(0, 3800);
								}
                                mRecord.projectexperiences.Add(exp);
							}
						}


						if (m_ol.PPX1 != null)
						{
							mRecord.PX1 = m_ol.PPX1.Replace("&#160;", "")
                                .Replace("&#x20;", " ")
                                .Replace("&#", "")
                                .Replace("</div>", "");
						}
						if (m_ol.PAdvantage != null)
						{
							mRecord.advantage = m_ol.PAdvantage.Replace("&#160;", "")
                                .Replace("&#x20;", " ")
                                .Replace("&#", "")
                                .Replace("</div>", "");
						}
						mRecord.account = m_ol.PhukouAdd;
						if (m_ol.PSchool != null)
						{
							mRecord.school = m_ol.PSchool.Replace("<h3>", "")
                                .Replace("</h3>", "")
                                .Replace("\n", "");
						}

						// The source label is derived from the integer returned by the analyser.
						mRecord.sourceFrom = GlobalView.GetCVSource(UploadEmail);

						mRecord.nationality = "China";

						// A numeric PnianxinJob overrides any salary set earlier from
						// PannualSalary.
						if(TWebShareData.IsNum(m_ol.PnianxinJob))
						{
							mRecord.annualSalary=int.Parse(m_ol.PnianxinJob);
						}

						// Industry and function are set only when the lookup returns a non-zero
						// code; an unknown name leaves them unset.
						if (m_ol.PA0203.Trim() != "")
						{
							int indInt= GlobalView.GetGlobalIndustryIntBM(m_ol.PA0203);
							if (indInt != 0)
							{
								mRecord.industry=new SelsaRio.Entity.Option{id=indInt,name=m_ol.PA0203};
							}
						}
						if (m_ol.PA0204.Trim() != "")
						{
							int indInt= GlobalView.GetGlobalFunctionIntBM(m_ol.PA0204);
							if (indInt != 0)
							{
								mRecord.function=new SelsaRio.Entity.Option{id=indInt,name=m_ol.PA0204};
							}
						}

					}
				}
				catch (Exception objErr) { }


				List< GusseCandidate > resultStr=new List<GusseCandidate > ();


				// The candidate id is parsed from fileId after its first two characters, so "CV42"
				// gives 42, and uuidname keeps the full fileId.
				resultStr.Add(new GusseCandidate
				{					
					id=int.Parse(fileId.Substring(2,fileId.Length-2))
					,_id=int.Parse(fileId.Substring(2,fileId.Length-2))
					,ext="html"
					,dateAdded=DateTime.Now
					,type="candidate"
					,uuidname=fileId
					,active=true
					,originname="简历原件"
					,extract=mRecord
				} );

				return resultStr;
			}

		}

        /// <summary>
        /// Both parameters are ignored; every call returns the bytes of file/test.png as a PNG.
        /// </summary>
        public PageFileReturn GetFile(string type, string id)
        {
            using (System.IO.FileStream oFileStream = new System.IO.FileStream(System.AppDomain.CurrentDomain.BaseDirectory + "/file/test.png", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                byte[] fileBuffer = new byte[oFileStream.Length];

                oFileStream.Read(fileBuffer, 0, (int)oFileStream.Length);

                return new PageFileReturn { buffer = fileBuffer, mime = "image/png", filename = "test.png", filedownloadname = "test.png" };
            }
        }

        /// <summary>
        /// 获取邮件的附件
        /// </summary>
        /// <param name="mail_id"></param>
        /// <param name="attachment_id"></param>
        /// <returns></returns>
        public PageFileReturn GetAttachmentFile(int mail_id, int attachment_id)
        {
            TDataAccess da = new TDataAccess();

            string sql = "";
            string name = "";
            string ext = "";
            string uuid = "";

            // Only FileName and FilePath are read; if several rows match, the last one wins, and
            // no match leaves name and path empty.
            sql = "select FileName,FilePath from KeyMailNote_File where ID=" + attachment_id.ToString();
            SqlDataReader dr = da.ExecuteReader(sql);

            while (dr.Read())
            {
                name = dr["FileName"].ToString();
                ext = dr["FileName"].ToString();
                uuid = dr["FilePath"].ToString();
            }

            dr.Close();
            da.Close();

            // The extension is the text after the last dot, lowercased, so "cv.PDF" gives "pdf". A
            // name without a dot gives LastIndexOf -1, so the whole name is used.
            int sTemp = ext.LastIndexOf(".");

            ext = ext.Substring(sTemp + 1, ext.Length - sTemp - 1).ToLower();

            // FilePath is stored relative to the file\Email folder under the application base
            // directory.
            uuid = System.AppDomain.CurrentDomain.BaseDirectory + "file\\Email\\" + uuid;

            byte[] mFileBuffer = null;

            // If the file does not exist the buffer stays null, but the name and MIME type are
            // still returned.
            if (File.Exists(uuid))
            {
                SelsaRio.KeyWinControl.KeyShareData.GetFileBuffer(uuid, ref mFileBuffer);
            }

            return new PageFileReturn { buffer = mFileBuffer, mime = Getmime(ext), filename = name, filedownloadname = name };
        }

        /// <summary>
        /// Every type returns the bytes of file/demo.xlsx; the "candidate" case has no effect on
        /// the result.
        /// </summary>
        public PageFileReturn GetExportTemplate(string type)
        {
            var ret = new PageFileReturn();
            using (System.IO.FileStream oFileStream = new System.IO.FileStream(System.AppDomain.CurrentDomain.BaseDirectory + "/file/demo.xlsx", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                byte[] fileBuffer = new byte[oFileStream.Length];

                oFileStream.Read(fileBuffer, 0, (int)oFileStream.Length);
                switch (type)
                {
                    case "candidate":
                        {
                            break;
                        }
                }

                ret.buffer = fileBuffer; ret.mime = "application/vnd.ms-excel"; ret.filename = "demo.xlsx"; ret.filedownloadname = "demo.xlsx";
            }
            return ret;
        }
    }
}
