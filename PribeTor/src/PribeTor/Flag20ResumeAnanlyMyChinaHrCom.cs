/*
 * Parses a resume's plain text (and, for one fallback, its HTML) into fixed fields and writes them
 * as a new ZPResumeInfo row, with the full text copied to ZPResumeInfo_3. Both Flag20Info
 * overloads locate every known Chinese label with GetBaseInfo.GetMatchIndex and keep each position
 * as a FlagItem in one ArrayList. A field's value is the text between the end of its label and the
 * nearest later label in that list. Before inserting, each overload searches for an active row
 * describing the same person. On a hit it sets SameResume and SameResumeID and returns true
 * without writing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Collections;
using LsDataAccess;
using System.Linq;

namespace PribeTor
{
	/// <summary>
	/// http://www.mychinahr.com/ 简历分析
	/// </summary>
	public class Flag20ResumeAnanlyMyChinaHrCom
	{
		/// <summary>
		/// Set to true only when Flag20Info finds an existing active row for the same resume.
		/// Nothing in this class sets it back to false, so an instance reused for several resumes
		/// keeps the result of an earlier call.
		/// </summary>
		public bool SameResume = false;
		/// <summary>
		/// ID of the matching row, obtained by int.Parse on the ExecuteScalar result. Like
		/// SameResume, it keeps its last value across calls on the same instance.
		/// </summary>
		public int SameResumeID = 0;

		
		/// <summary>
		/// Fallback for HWzh, used only when the text has no 姓名 label. Finds the first span whose
		/// class is font10 (quoted or not) holding one to four characters, strips the tags with
		/// ClearHtml.parsehtml and removes carriage returns. With no match, Groups[0].Value is the
		/// empty string, and that is what goes through parsehtml.
		/// </summary>
		private string GetName(string sourceHtml)
		{
			ClearHtml myHtml = new ClearHtml();
			string txt="";
			// \x000 and \x0ff are C# hex escapes for U+0000 and U+00FF. The negated class
			// therefore accepts only characters above U+00FF, so ASCII and Latin-1 text in such a
			// span is not taken as a name.
			string pattern="<span class=[\"]{0,1}font10[\"]{0,1}>[^\x000-\x0ff]{1,4}</span>";
			Regex R=new Regex(pattern,RegexOptions.None);
			// The HTML is lowercased before matching, which leaves CJK characters unchanged but
			// lets the tag and class text match in any case. Only the first match is used, and
			// Groups[0] is the whole match because the pattern has no capture groups.
			Match m=R.Match(sourceHtml .ToLower());
			GroupCollection Gr=m.Groups;
			txt=Gr[0].Value;
			txt=myHtml.parsehtml(txt);
			// Only carriage returns are removed; line feeds and surrounding spaces stay in the
			// returned name.
			txt=System .Text .RegularExpressions .Regex .Replace (txt ,"\r","");
			return txt;
		}
		/// <summary>
		/// Finds the length of work experience in three tries; each runs only when the previous one
		/// matched nothing. The last try accepts a graduation phrase. Returns the empty string when
		/// none of the three patterns match.
		/// </summary>
		private string GetnianxianJob(string getTxt)
		{
			ClearHtml myHtml = new ClearHtml();
			string txt="";
			// One or two Chinese numerals or digits followed by 年工作经验. The whole match is
			// returned, e.g. 3年工作经验 stays 3年工作经验.
			string pattern="[一二三四五六七八九十0-9]{1,2}年工作经验";
			Regex R=new Regex(pattern,RegexOptions.None);
			Match m=R.Match(getTxt);
			GroupCollection Gr=m.Groups;
			txt=Gr[0].Value;
			// A failed Match has an empty Groups[0].Value, and that empty value is what switches
			// to the next pattern.
			if(txt.Trim ()=="")
			{
				//可能找不到年限。换另外的途径查找
				pattern="工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
				R=new Regex(pattern,RegexOptions.None);
				m=R.Match(getTxt);
				Gr=m.Groups;
				txt =Gr[0].Value;
				if(txt.Trim ()!="")
				{
					// Both colon forms are removed because the pattern accepts either, so 工作年限：5年
					// becomes 5年.
					txt=txt.Replace ("工作年限","").Replace (":","").Replace ("：","");
				}
				else
				{
					// Last resort: a four-digit year, a one- or two-digit month and 毕业, returned
					// whole as the graduation phrase rather than as a number of years.
					pattern="[0-9]{4}年[0-9]{1,2}月毕业";
					R=new Regex(pattern,RegexOptions.None);
					m=R.Match(getTxt);
					Gr=m.Groups;
					txt =Gr[0].Value;
				}
			}
			return txt;
		}

		/// <summary>
		/// Doubles each single quote so the value can be placed inside a quoted SQL string literal,
		/// and maps null to the empty string. For example, it's becomes it''s.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// 分析简历文本并导入数据到数据库
		/// </summary>
		public bool Flag20Info(string sourceHtml,string getTxt,string getUser,string getSubject,string getDate)
		{
			// Returns true when a row is inserted, or when a matching row already exists
			// (SameResume is then set). Returns false when the insert yields no identity, or when
			// any statement in the final database block throws. Field extraction and the duplicate
			// check run outside that try, so exceptions there reach the caller. An empty getDate
			// makes the current time the stored RDate.
			bool result;
			GetBaseInfo getInfo=new GetBaseInfo ();
			ClearHtml myHtml=new ClearHtml();
			
			// strt1 collects the quoted values for the fourteen middle columns of the insert. strt
			// becomes the whole VALUES list. Both are filled only near the end, after every field
			// has been extracted.
			string strt1="";
			string strt="";
			string StrBaseInfo="基本信息";
			// Every label position found below is added here as a FlagItem, including -1 for
			// labels that are absent. The boundary searches scan this list for the nearest later
			// position, so adding a label here also shortens any value that would otherwise run
			// across it.
			ArrayList arrList=new ArrayList();
			
			// Labels searched for in getTxt. Some are contained in others: 居住地 is part of 现居住地,
			// and 电话 is part of 联系电话 and 移动电话. That is why a few boundary searches refuse
			// particular Value entries as end markers.
			string StrName="姓名";
			string StrSex="性别";
			string StrBirthPlace="居住地";
			string StrJobYear="工作年限";
			string StrRegisterType="户口";
			string StrEmpNeed="目前年薪";
			string StrAddress="地址";
			string StrPostalcode="邮编";
			string StrHomeTelNum="家庭电话";
			string StrMobile="移动电话";
			string StrHomePage="个人主页";
			string StrComTelNum="公司电话";
			string StrCordlessTel="传呼机";
			string StrPasswordType="证件类型";
			string StrPassword="证件号";
			string StrSchool="毕业学校";
			string StrAcadeDegree="学历";
			string StrTelNum="联系电话";
			string StrOld="年龄";
			string StrEmpType="工作类型";
			string StrEducDegree="教育程度";
			string StrWorkCN="期望职位";
			string StrWorkMoney="期望薪资";
			string StrWorkPlaceCN="期望工作地点";
			string StrEmpBusiness="期望行业";
			string StrJob="职业专长";
			string StrEmail="电子邮箱";
			string pTel="电话";
			string StrWorkTarget="求职意向";
			string StrArriveDate="到岗所需时间";
			string StrBorn="出生日期";
			string StrAdd="现住址";
			string StrMajor="专业";
			string StrBornYearMoth="出生年月";
			string StrBaseYearMonth="出身年月";
			string StrWorkYear="工作经验";
			string StrAcademicDegreeMajor="学历以及专业";
			string StrEmail2="E-mail";
			string StrBornPlace="原籍";
			string StrGolitic="政治面貌";
			string StrNation="民族";
			string StrOldSchool="毕业院校";
			string StrRemark="自我评价";
			string StrJL="教育背景";
			string StrEducation="教育经历";
			string StrParProList="项目经验";
			string StrLangAbility="语言能力";
			string StrComAdd="现居住地";
			string StrMobileTel="手机";
			string StrEmail3="Email";
			string StrITList="IT技能";
			string StrEmail4="电子邮件";
			string StrSpec="特长技能";
			string StrBirthPlace2="籍贯";
			string StrWantWorkTrade="希望行业";
			string StrWorkPlaceCN2="目标地点";
			string StrEmpNeed2="期望工资";
			string StrJob2="目标职能";
			string StrMoney="期望薪金";
			string StrLangeEn="英语水平";
			string StrSpecSkill="技术特长";
			string StrWorkRec="工作经历";
			string StrCountryCN="国籍";
			string StrHomeAdd="户口所在地";
			string StrEmp="期望薪水";
			string StrCurrEmp="目前薪水";
			string StrWantWorkTrade3="期望从事行业";
			string StrWorkType="期望从事职业";
			string StrWantWorkPlace="期望工作地区";
			string StrTrainTitle="教育培训";
			string StrEmpType2="意向工作性质";
			string StrLangLevel="语言水平";



			// Each label's position is kept in a local, to test later whether the label exists,
			// and is also added to arrList. A negative position means absent. Most tests below use
			// >0, so a label found at position 0 counts as absent too; the exception is 姓名, which
			// is tested with >=0.
			int NameIndex=getInfo.GetMatchIndex(StrName,getTxt);
			arrList.Add(new FlagItem(NameIndex,StrName));
			int SexIndex=getInfo.GetMatchIndex(StrSex,getTxt);
			arrList.Add(new FlagItem(SexIndex,StrSex));
			int AreaIndex=getInfo.GetMatchIndex(StrBirthPlace,getTxt);
			arrList.Add(new FlagItem(AreaIndex,StrBirthPlace));
			int WorkLenIndex=getInfo.GetMatchIndex(StrJobYear,getTxt);
			arrList.Add(new FlagItem(WorkLenIndex,StrJobYear));
			int InQuiryIndex=getInfo.GetMatchIndex(StrRegisterType,getTxt);
			arrList.Add(new FlagItem(InQuiryIndex,StrRegisterType));
			int EncomeIndex=getInfo.GetMatchIndex(StrEmpNeed,getTxt);
			arrList.Add(new FlagItem(EncomeIndex,StrEmpNeed));
			int AddressIndex=getInfo.GetMatchIndex(StrAddress,getTxt);
			arrList.Add(new FlagItem(AddressIndex,StrAddress));
			int PostIndex=getInfo.GetMatchIndex(StrPostalcode,getTxt);
			arrList.Add(new FlagItem(PostIndex,StrPostalcode));
			int MobilTelIndex=getInfo.GetMatchIndex(StrMobile,getTxt);
			arrList.Add(new FlagItem(MobilTelIndex,StrMobile));
			int HometelIndex=getInfo.GetMatchIndex(StrHomeTelNum,getTxt);
			arrList.Add(new FlagItem(HometelIndex,StrHomeTelNum));
			int HomepageIndex=getInfo.GetMatchIndex(StrHomePage,getTxt);
			arrList.Add(new FlagItem(HomepageIndex,StrHomePage));
			int CompanytelIndex=getInfo.GetMatchIndex(StrComTelNum,getTxt);
			arrList.Add(new FlagItem(CompanytelIndex,StrComTelNum));
			int BeepIndex=getInfo.GetMatchIndex(StrCordlessTel,getTxt);
			arrList.Add(new FlagItem(BeepIndex,StrCordlessTel));
			int TypeIndex=getInfo.GetMatchIndex(StrPasswordType,getTxt);
			arrList.Add(new FlagItem(TypeIndex,StrPasswordType));
			int IDIndex=getInfo.GetMatchIndex(StrPassword,getTxt);
			arrList.Add(new FlagItem(IDIndex,StrPassword));
			int GraschoolIndex=getInfo.GetMatchIndex(StrSchool,getTxt);
			arrList.Add(new FlagItem(GraschoolIndex,StrSchool));
			int EducjobIndex=getInfo.GetMatchIndex(StrAcadeDegree,getTxt);
			arrList.Add(new FlagItem(EducjobIndex,StrAcadeDegree));
			int PhoneIndex=getInfo.GetMatchIndex(StrTelNum,getTxt);
			arrList.Add(new FlagItem(PhoneIndex,StrTelNum));
			int BirthdayIndex=getInfo.GetMatchIndex(StrOld,getTxt);
			arrList.Add(new FlagItem(BirthdayIndex,StrOld));
			int TypeweiIndex=getInfo.GetMatchIndex(StrEmpType,getTxt);
			arrList.Add(new FlagItem(TypeweiIndex,StrEmpType));
			int EduclevelIndex=getInfo.GetMatchIndex(StrEducDegree,getTxt);
			arrList.Add(new FlagItem(EduclevelIndex,StrEducDegree));
			int MyjobIndex=getInfo.GetMatchIndex(StrWorkCN,getTxt);
			arrList.Add(new FlagItem(MyjobIndex,StrWorkCN));
			int EncomeweiIndex=getInfo.GetMatchIndex(StrWorkMoney,getTxt);
			arrList.Add(new FlagItem(EncomeweiIndex,StrWorkMoney));
			int AreaweiIndex=getInfo.GetMatchIndex(StrWorkPlaceCN,getTxt);
			arrList.Add(new FlagItem(AreaweiIndex,StrWorkPlaceCN));
			int sectorweiIndex=getInfo.GetMatchIndex(StrEmpBusiness,getTxt);
			arrList.Add(new FlagItem(sectorweiIndex,StrEmpBusiness));
			int specialtyIndex=getInfo.GetMatchIndex(StrJob,getTxt);
			arrList.Add(new FlagItem(specialtyIndex,StrJob));
			int EmailIndex=getInfo.GetMatchIndex(StrEmail,getTxt);
			arrList.Add(new FlagItem(EmailIndex,StrEmail));
			int TelIndex=getInfo.GetMatchIndex(pTel,getTxt);
			arrList.Add(new FlagItem(TelIndex,pTel));
			int strBM=getInfo.GetMatchIndex(StrWorkTarget,getTxt);
			arrList.Add(new FlagItem(strBM,StrWorkTarget));
			int strJD=getInfo.GetMatchIndex(StrArriveDate,getTxt);
			arrList.Add(new FlagItem(strJD,StrArriveDate));
			int strSR=getInfo.GetMatchIndex(StrBorn,getTxt);
			arrList.Add(new FlagItem(strSR,StrBorn));
			int pAdd=getInfo.GetMatchIndex(StrAdd,getTxt);
			arrList.Add(new FlagItem(pAdd,StrAdd));
			int strZY=getInfo.GetMatchIndex(StrMajor,getTxt);
			arrList.Add(new FlagItem(strZY,StrMajor));
			int strSREn=getInfo.GetMatchIndex(StrBornYearMoth,getTxt);
			arrList.Add(new FlagItem(strSREn,StrBornYearMoth));
			int strSREner=getInfo.GetMatchIndex(StrBaseYearMonth,getTxt);
			arrList.Add(new FlagItem(strSREner,StrBaseYearMonth));
			int strGZJY=getInfo.GetMatchIndex(StrWorkYear,getTxt);
			arrList.Add(new FlagItem(strGZJY,StrWorkYear));
			int strXLZY=getInfo.GetMatchIndex(StrAcademicDegreeMajor,getTxt);
			arrList.Add(new FlagItem(strXLZY,StrAcademicDegreeMajor));
			int strEmailer=getInfo.GetMatchIndex(StrEmail2,getTxt);
			arrList.Add(new FlagItem(strEmailer,StrEmail2));
			int strYJ=getInfo.GetMatchIndex(StrBornPlace,getTxt);
			arrList.Add(new FlagItem(strYJ,StrBornPlace));
			int strZZMM=getInfo.GetMatchIndex(StrGolitic,getTxt);
			arrList.Add(new FlagItem(strZZMM,StrGolitic));
			int strMZ=getInfo.GetMatchIndex(StrNation,getTxt);
			arrList.Add(new FlagItem(strMZ,StrNation));
			int strBYYX=getInfo.GetMatchIndex(StrOldSchool,getTxt);
			arrList.Add(new FlagItem(strBYYX,StrOldSchool));
			int strZWPJ=getInfo.GetMatchIndex(StrRemark,getTxt);
			arrList.Add(new FlagItem(strZWPJ,StrRemark));
			int strJYBJ=getInfo.GetMatchIndex(StrJL,getTxt);
			arrList.Add(new FlagItem(strJYBJ,StrJL));
			int strJYJL=getInfo.GetMatchIndex(StrEducation,getTxt);
			arrList.Add(new FlagItem(strJYJL,StrEducation));
			int strXMJY=getInfo.GetMatchIndex(StrParProList,getTxt);
			arrList.Add(new FlagItem(strXMJY,StrParProList));
			int strYYNL=getInfo.GetMatchIndex(StrLangAbility,getTxt);
			arrList.Add(new FlagItem(strYYNL,StrLangAbility));
			int strXJZD=getInfo.GetMatchIndex(StrComAdd,getTxt);
			arrList.Add(new FlagItem(strXJZD,StrComAdd));
			int strSJPH=getInfo.GetMatchIndex(StrMobileTel,getTxt);
			arrList.Add(new FlagItem(strSJPH,StrMobileTel));
			// Email and IT技能 are located with IndexOf on lowercased copies instead of
			// GetMatchIndex. EMAIL, email or Email therefore all match, and -1 still means absent.
			int strEmail=getTxt.ToLower().IndexOf(StrEmail3.ToLower());
			arrList.Add(new FlagItem(strEmail,StrEmail3));
			int strIT=getTxt.ToLower().IndexOf(StrITList.ToLower());
			arrList.Add(new FlagItem(strIT,StrITList));
			int strEmail1=getInfo.GetMatchIndex(StrEmail4,getTxt);
			arrList.Add(new FlagItem(strEmail1,StrEmail4));
			int strJNTC=getInfo.GetMatchIndex(StrSpec,getTxt);
			arrList.Add(new FlagItem(strJNTC,StrSpec));
			int strJG=getInfo.GetMatchIndex(StrBirthPlace2,getTxt);
			arrList.Add(new FlagItem(strJG,StrBirthPlace2));
			int strXWHY=getInfo.GetMatchIndex(StrWantWorkTrade,getTxt);
			arrList.Add(new FlagItem(strXWHY,StrWantWorkTrade));
			int strMBDD=getInfo.GetMatchIndex(StrWorkPlaceCN2,getTxt);
			arrList.Add(new FlagItem(strMBDD,StrWorkPlaceCN2));
			int strQWXZ=getInfo.GetMatchIndex(StrEmpNeed2,getTxt);
			arrList.Add(new FlagItem(strQWXZ,StrEmpNeed2));
			int strMBZN=getInfo.GetMatchIndex(StrJob2,getTxt);
			arrList.Add(new FlagItem(strMBZN,StrJob2));
			int strQWXJ=getInfo.GetMatchIndex(StrMoney,getTxt);
			arrList.Add(new FlagItem(strQWXJ,StrMoney));
			int strYYSP=getInfo.GetMatchIndex(StrLangeEn,getTxt);
			arrList.Add(new FlagItem(strYYSP,StrLangeEn));
			int strJSTC=getInfo.GetMatchIndex(StrSpecSkill,getTxt);
			arrList.Add(new FlagItem(strJSTC,StrSpecSkill));
			int strGZJL=getInfo.GetMatchIndex(StrWorkRec,getTxt);
			arrList.Add(new FlagItem(strGZJL,StrWorkRec));
			int strGJ=getInfo.GetMatchIndex(StrCountryCN,getTxt);
			arrList.Add(new FlagItem(strGJ,StrCountryCN));
			int strHJSZD=getInfo.GetMatchIndex(StrHomeAdd,getTxt);
			arrList.Add(new FlagItem(strHJSZD,StrHomeAdd));
			int strQWXZ1=getInfo.GetMatchIndex(StrEmp,getTxt);
			arrList.Add(new FlagItem(strQWXZ1,StrEmp));
			int strMQXZ=getInfo.GetMatchIndex(StrCurrEmp,getTxt);
			arrList.Add(new FlagItem(strMQXZ,StrCurrEmp));
			int strQWCSHY=getInfo.GetMatchIndex(StrWantWorkTrade3,getTxt);
			arrList.Add(new FlagItem(strQWCSHY,StrWantWorkTrade3));
			int strQWCSZY=getInfo.GetMatchIndex(StrWorkType,getTxt);
			arrList.Add(new FlagItem(strQWCSZY,StrWorkType));
			int strQWGZDQ=getInfo.GetMatchIndex(StrWantWorkPlace,getTxt);
			arrList.Add(new FlagItem(strQWGZDQ,StrWantWorkPlace));
			int strJYPX=getInfo.GetMatchIndex(StrTrainTitle,getTxt);
			arrList.Add(new FlagItem(strJYPX,StrTrainTitle));
			int strQWGZXZ=getInfo.GetMatchIndex(StrEmpType2,getTxt);
			arrList.Add(new FlagItem(strQWGZXZ,StrEmpType2));
			int strYYSP2=getInfo.GetMatchIndex(StrLangLevel,getTxt);
			arrList.Add(new FlagItem(strYYSP2,StrLangLevel));


			//判断性别
			string yStrSex="男";
			// 男 is tested before 女 across the whole text, not just after 性别. If both occur after
			// position 0 the result is 男, and if neither does, SexTemp stays empty.
			string pStrSex="女";
			int yIndexSex=getInfo.GetMatchIndex(yStrSex,getTxt);
			int pIndexSex=getInfo.GetMatchIndex(pStrSex,getTxt);
			string SexTemp="";
			if(yIndexSex>0)
			{
				SexTemp=yStrSex;
				// SexIndex is moved back by the length of 性别 from the matched character. arrList
				// still holds the original 性别 position, so boundary searches do not see this
				// change.
				SexIndex=yIndexSex-StrSex .Length;
			}
			else if(pIndexSex>0)
			{
				SexTemp=pStrSex;
				SexIndex=pIndexSex-StrSex .Length;
			}
			//获取姓名
			string HWzh="";
			int nameIndex;
			// The value runs from the end of 姓名 to the nearest later label. Example: 姓名 at 10 with
			// 性别 at 16 as the nearest later label gives Substring(12, 4), with colons then
			// removed.
			if(NameIndex>=0)
			{
				// 1000000 means no later label has been found yet. Any real position found in the
				// loop replaces it, and every boundary search below starts from the same value.
				nameIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >NameIndex  && item.Index<nameIndex )
					{
						nameIndex =item.Index;
					}
					
				}
				// When no label follows 姓名, nameIndex stays 1000000 and the computed length
				// exceeds getTxt.Length. The test then fails and HWzh stays empty instead of
				// Substring throwing.
				if(getTxt.Length >(nameIndex-NameIndex-StrName .Length))
				{
					HWzh= getTxt.Substring(NameIndex+ StrName .Length,nameIndex-NameIndex-StrName .Length).Replace("：","").Replace(":","");
				}
			}
			else
			{
				// The HTML is consulted only when 姓名 is missing from the text entirely; a 姓名 label
				// with nothing after it does not fall back here.
				HWzh=GetName(sourceHtml);
			}
			
			//居住地
			string HCity="";
			int nextIndex;
			// 居住地 is preferred; 现住址 is used only when 居住地 is absent or at position 0.
			if(AreaIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >AreaIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				// Math.Min clamps the end to the text length, so with no label after 居住地 the value
				// runs to the end of getTxt. The length then becomes getTxt.Length minus the
				// value's start.
				HCity= getTxt.Substring(AreaIndex+ StrBirthPlace .Length,Math.Min(nextIndex,getTxt.Length)-AreaIndex-StrBirthPlace .Length).Replace("：","").Replace(":","");
			}
			else if(pAdd>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >pAdd  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				// This branch has no clamp and assumes another label follows 现住址. Otherwise
				// Substring throws ArgumentOutOfRangeException, and because this is outside the
				// try block, the exception leaves Flag20Info.
				HCity= getTxt.Substring(pAdd+ StrAdd .Length,nextIndex-pAdd-StrAdd .Length).Replace("：","").Replace(":","");
			}
	
			//出生日期
			string Hbirth="";
			// The order is 出生日期, then 出生年月, then 出身年月, then 年龄, and the first label present wins.
			// Its raw text, with colons removed, becomes Hbirth without any date parsing. Under 年龄
			// that raw text is an age rather than a date.
			if(strSR>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strSR  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(strSR+ StrBorn .Length,nextIndex-strSR-StrBorn .Length).Replace("：","").Replace(":","");
			}
			else if(strSREn>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strSREn  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(strSREn+ StrBornYearMoth .Length,nextIndex-strSREn-StrBornYearMoth .Length).Replace("：","").Replace(":","");
			}
			else if(strSREner>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strSREner  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(strSREner+ StrBaseYearMonth .Length,nextIndex-strSREner-StrBaseYearMonth .Length).Replace("：","").Replace(":","");
			}
			else if(BirthdayIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >BirthdayIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(BirthdayIndex+ StrOld .Length,nextIndex-BirthdayIndex-StrOld .Length).Replace("：","").Replace(":","");
			}

			//同一份简历不重复导入
			if(HWzh.Trim() !="" && SexTemp.Trim() !="" && Hbirth.Trim() !="")
			{
				TDataAccess dba2 = new TDataAccess();
				string sqlKeys="";
				// The stored values are compared untrimmed, exactly as they will later be
				// inserted, so a new row and a repeat of it produce the same keys.
				sqlKeys="select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='"+SqlText(HWzh)+"' and A0102='"+SqlText(SexTemp)+"' and A0103='"+SqlText(Hbirth)+"'";
				object obj = dba2.ExecuteScalar(sqlKeys);
				if (obj != null)
				{
					SameResume = true;
					// int.Parse is applied to the text of the returned ID.
					SameResumeID = int.Parse( obj.ToString());
					return true;
				}
			}
			else
			{
				// Reached when at least one of the three keys is blank after trimming. The tests
				// below compare untrimmed strings, so a value made only of spaces is still added
				// as a condition.
				TDataAccess dba3 = new TDataAccess();
				string sqlt3="";
				sqlt3="select ID from ZPResumeInfo where isnull(active,1)=1 and subject='"+SqlText(getSubject)+"' ";
				if(HWzh !="")
				{
					sqlt3=sqlt3 +" and A0101='"+SqlText(HWzh)+"'";
				}
				if(SexTemp !="")
				{
					sqlt3=sqlt3 +" and A0102='"+SqlText(SexTemp)+"'";
				}
				if(Hbirth !="")
				{
					sqlt3=sqlt3 +" and A0103='"+SqlText(Hbirth)+"'";
				}

				object obj3 = dba3.ExecuteScalar(sqlt3);
				if (obj3 != null)
				{
					SameResume = true;
					SameResumeID = int.Parse( obj3.ToString());
					return true;
				}
			}

			// Phone labels are stripped from getEmail's result longest first. 电话 goes last, so
			// 移动电话, 家庭电话, 工作电话 and 联系电话 disappear whole instead of leaving only their first two
			// characters behind.
			string Hemail=getInfo.getEmail(getTxt).ToString();
			Hemail=Hemail.Replace("移动电话","");
			Hemail=Hemail.Replace("家庭电话","");
			Hemail=Hemail.Replace("工作电话","");
			Hemail=Hemail.Replace("联系电话","");
			Hemail=Hemail.Replace("电话","");
			//工作年限
			string strLen="";
			// GetnianxianJob runs first. When 基本信息 or 个人信息 appears after position 0, the phrase
			// scan below overwrites its result with the first listed phrase found, even if the
			// regex had returned something.
			strLen=GetnianxianJob(getTxt);
			if(getInfo.GetMatchIndex(StrBaseInfo,getTxt)>0 || getInfo.GetMatchIndex("个人信息",getTxt)>0)
			{
				string yiStrLen="在读学生";
				string erStrLen="应届毕业生";
				string sanStrLen="一年以上";
				string siStrLen="二年以上";
				string wuStrLen="三年以上";
				string liuStrLen="五年以上";
				string qiStrLen="八年以上";
				string baStrLen="十年以上";
				string jiuStrLen="一年半";
				string shiStrLen="一年";
				string shiyiStrLen="二年半";
				string shierStrLen="二年";
				string shisanStrLen="三年半";
				string shisiStrLen="三年";
				string shiwuStrLen="四年半";
				string shiliuStrLen="四年";
				string shiqiStrLen="五年半";
				string shibaStrLen="五年";
				string shijiuStrLen="半年";
				// Order matters: a phrase containing a shorter entry comes before it. For example,
				// 一年以上 and 一年半 are checked before 一年, so the longer wording is kept. The loop
				// stops at the first phrase found after position 0.
				string[]strLenArray={yiStrLen,erStrLen,sanStrLen,siStrLen,wuStrLen,liuStrLen,qiStrLen,baStrLen,jiuStrLen,shiStrLen,shiyiStrLen,shierStrLen,shisanStrLen,shisiStrLen,shiwuStrLen,shiliuStrLen,shiqiStrLen,shibaStrLen,shijiuStrLen};

				for(int i=0;i<strLenArray.Length ;i++)
				{
					if(getInfo.GetMatchIndex(strLenArray[i].ToString (),getTxt)>0)
					{
						strLen =strLenArray[i].Trim().ToString ();
						break;
					}
				}
			}
			// Label fallback: the text after 工作年限 first. The text after 工作经验 is used only when
			// 自我评价 appears after it, which guarantees a later label exists to end the value.
			if(strLen.Trim()=="")
			{
				strLen="";
				if(WorkLenIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >WorkLenIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strLen= getTxt.Substring(WorkLenIndex+ StrJobYear .Length,nextIndex-WorkLenIndex-StrJobYear .Length).Replace("：","").Replace(":","");
				}
				else if(strGZJY>0 && strZWPJ>strGZJY)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strGZJY  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strLen= getTxt.Substring(strGZJY+ StrWorkYear .Length,nextIndex-strGZJY-StrWorkYear .Length).Replace("：","").Replace(":","");
				}
			}
			
			//工资
			string strEn1="人民币";
			string strEn2="港币";
			string strEn3="美元";
			string strEn4="日元";
			string strEn5="欧元";
			string strEn6="其他";
			
			string[]strEmpType={strEn1,strEn2,strEn3,strEn4,strEn5,strEn6};
			// The two-apostrophe text is only a starting value. It remains in HSalary when 目前年薪 is
			// present but no currency follows it, or when the 目前薪水 test below fails.
			string HSalary="''";
			string HSalaryL="''";
			// Reads the text after 目前年薪 up to the first currency word positioned at or after the
			// label's end; that currency goes to HSalaryL. Example: 目前年薪 at 40 and 人民币 at 50 give
			// Substring(44, 6), trimmed. A currency whose returned position lies before the label
			// is skipped.
			if(EncomeIndex>0)
			{
				
				for(int i=0;i<strEmpType .Length ;i++)
				{
					int Inx=getInfo.GetMatchIndex(strEmpType[i].ToString (),getTxt);
					if(Inx>=EncomeIndex+ StrEmpNeed .Length)
					{
						HSalary= getTxt.Substring(EncomeIndex+ StrEmpNeed .Length,Inx-EncomeIndex-StrEmpNeed .Length).Trim().ToString ().Replace("：","").Replace(":","");
						HSalaryL=strEmpType[i].ToString ().Replace("：","").Replace(":","");
						break;
					}

				}
			}
			else if(strMQXZ>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strMQXZ  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				if(nextIndex-strMQXZ-StrCurrEmp.Length < getTxt.Length)
				{
					HSalary= getTxt.Substring(strMQXZ+ StrCurrEmp .Length,nextIndex-strMQXZ-StrCurrEmp .Length).Replace("：","").Replace(":","");
				}
			}
			else
			{
				HSalary="";
				HSalaryL="";
			}

			// HSalaryL is cleared here, so the currency found above is not kept. From now on it
			// holds the text under an education heading: 教育背景, else 教育经历, else 教育培训.
			HSalaryL="";
			if(strJYBJ >0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					// 专业 is refused as an end marker, so a major line inside the education section
					// does not cut the value short.
					if(item.Index >strJYBJ  && item.Index<nextIndex && item.Value!= "专业"  )
					{
						nextIndex =item.Index;
					}
				}
				// With no later label the length is close to 1000000 and exceeds the text length.
				// The test then fails and HSalaryL stays empty.
				if(nextIndex-strJYBJ- StrJL.Length < getTxt .Length )
				{
					HSalaryL= getTxt.Substring(strJYBJ+ StrJL .Length,nextIndex-strJYBJ-StrJL .Length).Replace("：","").Replace(":","");
				}
			}
			else if(strJYJL>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strJYJL  && item.Index<nextIndex && item.Value!= "专业"  )
					{
						nextIndex =item.Index;
					}
				}
				if(nextIndex-strJYJL- StrEducation.Length < getTxt .Length )
				{
					HSalaryL= getTxt.Substring(strJYJL+ StrEducation .Length,nextIndex-strJYJL-StrEducation .Length).Replace("：","").Replace(":","");
				}
			}
			else if(strJYPX>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strJYPX  && item.Index<nextIndex && item.Value!= "专业"  )
					{
						nextIndex =item.Index;
					}
				}
				if(nextIndex-strJYPX- StrTrainTitle.Length < getTxt .Length )
				{
					HSalaryL= getTxt.Substring(strJYPX+ StrTrainTitle .Length,nextIndex-strJYPX-StrTrainTitle .Length).Replace("：","").Replace(":","");
				}
			}

			//联系电话
			string HMobile="";
			// DianhuaHome is not filled anywhere below and is inserted as an empty string.
			string DianhuaHome="";
			// Time of this run as text, inserted into A0117 next to the phone value.
			string De=DateTime .Now .ToString ("yyyy-MM-dd HH:mm:ss");
			// 移动电话 takes the text up to the next label, but the bare 电话 entry is not accepted as
			// the end. The first later label of any other kind ends the value.
			if(MobilTelIndex >0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >MobilTelIndex  && item.Index<nextIndex && item.Value!= "电话"  )
					{
						nextIndex =item.Index;
					}
				}
				HMobile= getTxt.Substring(MobilTelIndex+ StrMobile .Length,nextIndex-MobilTelIndex-StrMobile .Length).Replace("：","").Replace(":","");
			}
			// The other phone labels are tried only when 移动电话, 家庭电话 and 公司电话 are all exactly -1,
			// in the order 联系电话, 电话, 手机. A text with only 家庭电话 therefore leaves HMobile empty.
			if(MobilTelIndex ==-1 && HometelIndex==-1 && CompanytelIndex ==-1)
			{
				if(PhoneIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						// For 联系电话 the bare 电话 entry is refused as the end, like 电话 after 移动电话
						// above.
						if(item.Index >PhoneIndex  && item.Index<nextIndex && item.Value!= pTel  )
						{
							nextIndex =item.Index;
						}
					}
					// With no usable later label, at most 11 characters after the label are taken.
					// Example: 联系电话 at 100 in a 110-character text gives Substring(104, Min(11,
					// 6)), so 6 characters.
					if(nextIndex==1000000 || (nextIndex-PhoneIndex-StrTelNum.Length >getTxt.Length))
					{
						HMobile=getTxt.Substring(PhoneIndex+ StrTelNum .Length,Math.Min(11,getTxt.Length-PhoneIndex-StrTelNum .Length)).Replace("：","").Replace(":","");
					}
					else
					{
						HMobile=getTxt.Substring(PhoneIndex+ StrTelNum .Length,nextIndex-PhoneIndex -StrTelNum .Length).Replace("：","").Replace(":","");
					}
				}
				else if(TelIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >TelIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex==1000000 || (nextIndex-TelIndex-pTel.Length >getTxt.Length) )
					{
						HMobile=getTxt.Substring(TelIndex+ pTel.Length,Math.Min(11,getTxt.Length-TelIndex-pTel.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						HMobile=getTxt.Substring(TelIndex+ pTel.Length,nextIndex-TelIndex -pTel.Length).Replace("：","").Replace(":","");
					}
				}
				else if(strSJPH>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strSJPH  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex==1000000 || (nextIndex-strSJPH-StrMobileTel.Length >getTxt.Length) )
					{
						HMobile=getTxt.Substring(strSJPH+ StrMobileTel.Length,Math.Min(11,getTxt.Length-strSJPH-StrMobileTel.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						HMobile=getTxt.Substring(strSJPH+ StrMobileTel.Length,nextIndex-strSJPH -StrMobileTel.Length).Replace("：","").Replace(":","");
					}
				}
			}
			//户口所在地
			string HProvince="";
			// Household location comes from 户口所在地, else 户口, else 原籍, else 籍贯; the first label
			// present wins.
			if(strHJSZD>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strHJSZD  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(strHJSZD+ StrHomeAdd .Length,nextIndex-strHJSZD-StrHomeAdd .Length).Replace("：","").Replace(":","");
			}
			else if(InQuiryIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >InQuiryIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(InQuiryIndex+ StrRegisterType .Length,nextIndex-InQuiryIndex-StrRegisterType .Length).Replace("：","").Replace(":","");
			}
			else if(strYJ>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strYJ  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(strYJ+ StrBornPlace .Length,nextIndex-strYJ-StrBornPlace .Length).Replace("：","").Replace(":","");
			}
			else if(strJG>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strJG  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(strJG+ StrBirthPlace2 .Length,nextIndex-strJG-StrBirthPlace2 .Length).Replace("：","").Replace(":","");
			}
			//教育经历
			string HGrdSchol="";
			// Tries getXueLi for the 教育经历 section first, then getXueLiWgx1. Both 未填写 and the empty
			// string count as nothing found.
			string strJYJLL="教育经历";
			HGrdSchol=getInfo.getXueLi(getTxt,strJYJLL);
			if(HGrdSchol=="未填写" || HGrdSchol=="")
			{
				HGrdSchol=getInfo.getXueLiWgx1(getTxt);
			}
			
			// Only when both helpers return nothing are labels read directly: 学历 first, then
			// 学历以及专业.
			if(HGrdSchol=="未填写" || HGrdSchol=="")
			{
				if(EducjobIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >EducjobIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex-EducjobIndex- StrAcadeDegree.Length < getTxt .Length)
					{
						HGrdSchol= getTxt.Substring(EducjobIndex+ StrAcadeDegree .Length,nextIndex-EducjobIndex-StrAcadeDegree .Length).Replace("：","").Replace(":","");
					}
				}
				else if(strXLZY>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						// 专业 is refused as an end marker, so the value after 学历以及专业 runs past the
						// major line.
						if(item.Index >strXLZY  && item.Index<nextIndex && item.Value!= StrMajor  )
						{
							nextIndex =item.Index;
						}
					}
					HGrdSchol=getTxt.Substring(strXLZY+ StrAcademicDegreeMajor .Length,nextIndex-strXLZY-StrAcademicDegreeMajor .Length).Replace("：","").Replace(":","");
				}
			}

			// Picturn stays empty and fills A0125 in the insert.
			string Picturn="";
			// Fourteen values in the same order as the columns A0101, A0102, A0103, A0112, A0109,
			// A0110, A0122, A0116, A0117, A0118, A0104, A0111, A0125, A0124 below, so reordering
			// one side means reordering the other.
			strt1 = "'" + SqlText(HWzh) + "'" + "," + "'" + SqlText(SexTemp) + "'" + "," + "'" + SqlText(Hbirth) + "'" + "," + "'" + SqlText(HCity) + "'" + "," + "'" + SqlText(HSalary) + "'";
			strt1 = strt1 + ",'" + SqlText(HSalaryL) + "'" + "," + "'" + SqlText(Hemail) + "'" + "," + "'" + DianhuaHome + "'" + "," + "'" + De + "'" + "," + "'" + SqlText(HMobile) + "'";
			strt1 = strt1 + ",'" + SqlText(strLen) + "'" + ",'" + SqlText(HProvince) + "'" + ",'" + Picturn + "'" + ",'" + SqlText(HGrdSchol) + "'";
			string HEmpType="全职";
			string HEt1="兼职";
			string HEt2="全/兼职";
			string HEmpType1="";
			// 全职 is checked first, then 兼职, then 全/兼职. The first one found after position 0 wins,
			// so a text containing 全职 anywhere is recorded as 全职.
			string[]EmpType={HEmpType,HEt1,HEt2};
			for(int i=0;i<EmpType.Length ;i++)
			{
				if(getInfo.GetMatchIndex(EmpType[i].ToString (),getTxt)>0)
				{
					HEmpType1=EmpType[i].ToString ();
					break;
				}

			}
			// 寻求职位 stands in for 目标职能 when that label is absent. It is not added to arrList, and
			// the extraction below subtracts StrJob2.Length; both labels are four characters long.
			if(strMBZN<0)
			{
				strMBZN=getInfo.GetMatchIndex("寻求职位",getTxt);
			}
			string strWorkTrade="";
			string strWorkPlaceCN="";
			string strWorkPay="";
			string strWorkType="";
			// Desired industry comes from 希望行业, else 期望从事行业.
			if(strXWHY>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strXWHY  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkTrade=getTxt.Substring(strXWHY+StrWantWorkTrade .Length,nextIndex-strXWHY-StrWantWorkTrade .Length).Replace("：","").Replace(":","");
			}
			else if(strQWCSHY>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strQWCSHY  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkTrade=getTxt.Substring(strQWCSHY+StrWantWorkTrade3.Length,nextIndex-strQWCSHY-StrWantWorkTrade3.Length).Replace("：","").Replace(":","");
			}

			// Desired location comes from 目标地点, else 期望工作地区.
			if(strMBDD>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strMBDD  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPlaceCN=getTxt.Substring(strMBDD+StrWorkPlaceCN2.Length,nextIndex-strMBDD-StrWorkPlaceCN2.Length).Replace("：","").Replace(":","");
			}
			else if(strQWGZDQ>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strQWGZDQ  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPlaceCN=getTxt.Substring(strQWGZDQ+StrWantWorkPlace.Length,nextIndex-strQWGZDQ-StrWantWorkPlace.Length).Replace("：","").Replace(":","");
			}
			// Desired pay comes from 期望工资, else 期望薪水.
			if(strQWXZ>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strQWXZ  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPay=getTxt.Substring(strQWXZ+StrEmpNeed2.Length,nextIndex-strQWXZ-StrEmpNeed2.Length).Replace("：","").Replace(":","");
			}
			else if(strQWXZ1>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strQWXZ1  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPay=getTxt.Substring(strQWXZ1+StrEmp.Length,nextIndex-strQWXZ1-StrEmp.Length).Replace("：","").Replace(":","");
			}
			if(strMBZN>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strMBZN  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkType=getTxt.Substring(strMBZN+StrJob2.Length,nextIndex-strMBZN-StrJob2.Length).Replace("：","").Replace(":","");
			}
			else if(strQWCSZY>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strQWCSZY  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkType=getTxt.Substring(strQWCSZY+StrWorkType.Length,nextIndex-strQWCSZY-StrWorkType.Length).Replace("：","").Replace(":","");
			}
			// This runs after the pair above and overwrites it. Whenever 希望行业 is absent, 期望行业 (if
			// present) replaces a value taken from 期望从事行业.
			if(strXWHY<0 && sectorweiIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >sectorweiIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkTrade=getTxt.Substring(sectorweiIndex+StrEmpBusiness.Length,nextIndex-sectorweiIndex-StrEmpBusiness.Length).Replace("：","").Replace(":","");
			}
			// Likewise, when 目标地点 is absent, 期望工作地点 replaces a value taken from 期望工作地区.
			if(strMBDD<0 && AreaweiIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >AreaweiIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPlaceCN=getTxt.Substring(AreaweiIndex+StrWorkPlaceCN.Length,nextIndex-AreaweiIndex-StrWorkPlaceCN.Length).Replace("：","").Replace(":","");
			}
			// When 期望工资 is absent, 期望薪资, else 期望薪金, replaces any value taken from 期望薪水.
			if(strQWXZ<0)
			{
				if(EncomeweiIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >EncomeweiIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strWorkPay=getTxt.Substring(EncomeweiIndex+StrWorkMoney.Length,nextIndex-EncomeweiIndex-StrWorkMoney.Length).Replace("：","").Replace(":","");
				}
				else if(strQWXJ>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strQWXJ  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strWorkPay=getTxt.Substring(strQWXJ+StrMoney.Length,nextIndex-strQWXJ-StrMoney.Length).Replace("：","").Replace(":","");
				}
			}
			// When neither 目标职能 nor 寻求职位 was found, 期望职位 replaces a value taken from 期望从事职业.
			if(strMBZN<0 && MyjobIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >MyjobIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkType=getTxt.Substring(MyjobIndex+StrWorkCN.Length,nextIndex-MyjobIndex-StrWorkCN.Length).Replace("：","").Replace(":","");
			}

			#region 导入数据库
			// Everything inside this try returns false on any exception. That includes a non-empty
			// getDate that Convert.ToDateTime cannot parse, and a failure in the second insert
			// after the main row was written.
			TDataAccess dba = new TDataAccess();
			try
			{
				string RRUser="";
				RRUser=getUser;
				// An empty getDate means now. Otherwise the value is normalized to yyyy-MM-dd
				// HH:mm:ss text for RDate.
				if(getDate=="")
				{
					getDate=DateTime .Now .ToString ("yyyy-MM-dd HH:mm:ss");
				}
				else
				{
					getDate=System.Convert .ToDateTime(getDate).ToString ("yyyy-MM-dd HH:mm:ss");
				}

				strt="";
				strt=strt+"'"+SqlText(HEmpType1)+"','"+SqlText(strWorkPlaceCN)+"'";
				strt=strt+",'"+SqlText(strWorkTrade)+"','"+SqlText(strWorkType)+"','"+SqlText(strWorkPay)+"'";
				// The values run in this order: the five A0201–A0205 fields, the fourteen of
				// strt1, then CreUser, subject and RDate. That is 22 values for the 22 columns
				// listed next.
				strt=strt+","+strt1+",'"+SqlText(RRUser)+"','"+SqlText(getSubject)+"','"+getDate+"'";

				string tt="";
				tt="A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
				tt=tt+",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate";
				string sql="insert into ZPResumeInfo(";
				sql=sql+tt;
				sql=sql+")values(";
				sql=sql+strt;
				sql=sql+")";
				// The trailing select @@IDentity makes ExecuteScalar return the identity of the
				// new row, which becomes ResumeID below.
				sql=sql+"; select @@IDentity";
				object obj = dba.ExecuteScalar(sql);
				if(obj != null)
				{
					result =true;

					if (obj != null)
					{
						// ZPResumeInfo_3 gets the whole text followed by HWzh, Hemail and HMobile,
						// each followed by $$$. Apostrophes in getTxt are doubled for the literal,
						// while in the three extracted values they become the typographic ’
						// instead.
						sql="insert into ZPResumeInfo_3 (ResumeID,Content) values ("+obj.ToString()+",'"+getTxt.Replace("'","''")+"$$$"+HWzh.Replace("'","’")+"$$$"+Hemail.Replace("'","’")+"$$$"+HMobile.Replace("'","’")+"$$$')";
						dba.ExecuteNonQuery(sql);
					}
				}
				else
				{
					// A null identity means no ID came back, and nothing is written to
					// ZPResumeInfo_3.
					result =false;
				}
			}
			catch
			{
				result=false;
			}
			return result;
			#endregion
		}

		/// <summary>
		/// 分析简历文本并导入数据到数据库（带邮件编号和简历名称）
		/// </summary>
		public bool Flag20Info(string sourceHtml,string getTxt,string getUser ,string MessageID ,string ResumeName,string subject ,string Date)
		{
			// Same extraction as the other overload, with these differences: the work-length
			// phrase scan runs only when GetnianxianJob finds nothing, there is no 目前薪水 fallback,
			// and the education lookups differ in order. It also stores MessageID, ResumeName and
			// subject. After the insert it fills A0125, F1 and F2 of the new row.
			bool result;
			GetBaseInfo getInfo=new GetBaseInfo ();
			ClearHtml myHtml=new ClearHtml();
			
			string strt1="";
			string strt="";
			string StrBaseInfo="基本信息";
			// Section headings, added to arrList only after the insert; they bound the 工作经验
			// section text without affecting fields extracted earlier.
			string HTarget="求职意向";
			string StrPartRemark="自我评价";
			string StrPartWork="工作经验";
			string StrPartProject="项目经验";
			string StrPartEdu="教育经历";
			string StrPartCert="证书";
			string StrPartLang="语言能力";
			string StrPartIT="IT技能";
			string StrPartTrain="培训经历";
			ArrayList arrList=new ArrayList();

			string StrName="姓名";
			string StrSex="性别";
			string StrBirthPlace="居住地";
			string StrJobYear="工作年限";
			string StrRegisterType="户口";
			string StrEmpNeed="目前年薪";
			string StrAddress="地址";
			string StrPostalcode="邮编";
			string StrHomeTelNum="家庭电话";
			string StrMobile="移动电话";
			string StrHomePage="个人主页";
			string StrComTelNum="公司电话";
			string StrCordlessTel="传呼机";
			string StrPasswordType="证件类型";
			string StrPassword="证件号";
			string StrSchool="毕业学校";
			string StrAcadeDegree="学历";
			string StrTelNum="联系电话";
			string StrOld="年龄";
			string StrEmpType="工作类型";
			string StrEducDegree="教育程度";
			string StrWorkCN="期望职位";
			string StrWorkMoney="期望薪资";
			string StrWorkPlaceCN="期望工作地点";
			string StrEmpBusiness="期望行业";
			string StrJob="职业专长";
			string StrEmail="电子邮箱";
			string pTel="电话";
			string StrWorkTarget="求职意向";
			string StrArriveDate="到岗所需时间";
			string StrBorn="出生日期";
			string StrAdd="现住址";
			string StrMajor="专业";
			string StrBornYearMoth="出生年月";
			string StrBaseYearMonth="出身年月";
			string StrWorkYear="工作经验";
			string StrAcademicDegreeMajor="学历以及专业";
			string StrEmail2="E-mail";
			string StrBornPlace="原籍";
			string StrGolitic="政治面貌";
			string StrNation="民族";
			string StrOldSchool="毕业院校";
			string StrRemark="自我评价";
			string StrJL="教育背景";
			string StrEducation="教育经历";
			string StrParProList="项目经验";
			string StrLangAbility="语言能力";
			string StrComAdd="现居住地";
			string StrMobileTel="手机";
			string StrEmail3="Email";
			string StrITList="IT技能";
			string StrEmail4="电子邮件";
			string StrSpec="特长技能";
			string StrBirthPlace2="籍贯";
			string StrWantWorkTrade="希望行业";
			string StrWorkPlaceCN2="目标地点";
			string StrEmpNeed2="期望工资";
			string StrJob2="目标职能";
			string StrMoney="期望薪金";
			string StrLangeEn="英语水平";
			string StrSpecSkill="技术特长";
			string StrWorkRec="工作经历";
			string StrCountryCN="国籍";
			string StrHomeAdd="户口所在地";
			string StrEmp="期望薪水";
			string StrCurrEmp="目前薪水";
			string StrWantWorkTrade3="期望从事行业";
			string StrWorkType="期望从事职业";
			string StrWantWorkPlace="期望工作地区";
			string StrTrainTitle="教育培训";
			string StrEmpType2="意向工作性质";
			string StrLangLevel="语言水平";

			// Same label table and lookups as the other overload, so arrList receives the same
			// positions in the same order; only the local names differ.
			int NameIndex=getInfo.GetMatchIndex(StrName,getTxt);
			arrList.Add(new FlagItem(NameIndex,StrName));
			int SexIndex=getInfo.GetMatchIndex(StrSex,getTxt);
			arrList.Add(new FlagItem(SexIndex,StrSex));
			int strBirthPlaceIndex=getInfo.GetMatchIndex(StrBirthPlace,getTxt);
			arrList.Add(new FlagItem(strBirthPlaceIndex,StrBirthPlace));
			int WorkLenIndex=getInfo.GetMatchIndex(StrJobYear,getTxt);
			arrList.Add(new FlagItem(WorkLenIndex,StrJobYear));
			int InQuiryIndex=getInfo.GetMatchIndex(StrRegisterType,getTxt);
			arrList.Add(new FlagItem(InQuiryIndex,StrRegisterType));
			int EncomeIndex=getInfo.GetMatchIndex(StrEmpNeed,getTxt);
			arrList.Add(new FlagItem(EncomeIndex,StrEmpNeed));
			int AddressIndex=getInfo.GetMatchIndex(StrAddress,getTxt);
			arrList.Add(new FlagItem(AddressIndex,StrAddress));
			int PostIndex=getInfo.GetMatchIndex(StrPostalcode,getTxt);
			arrList.Add(new FlagItem(PostIndex,StrPostalcode));
			int MobilTelIndex=getInfo.GetMatchIndex(StrMobile,getTxt);
			arrList.Add(new FlagItem(MobilTelIndex,StrMobile));
			int HometelIndex=getInfo.GetMatchIndex(StrHomeTelNum,getTxt);
			arrList.Add(new FlagItem(HometelIndex,StrHomeTelNum));
			int HomepageIndex=getInfo.GetMatchIndex(StrHomePage,getTxt);
			arrList.Add(new FlagItem(HomepageIndex,StrHomePage));
			int CompanytelIndex=getInfo.GetMatchIndex(StrComTelNum,getTxt);
			arrList.Add(new FlagItem(CompanytelIndex,StrComTelNum));
			int BeepIndex=getInfo.GetMatchIndex(StrCordlessTel,getTxt);
			arrList.Add(new FlagItem(BeepIndex,StrCordlessTel));
			int TypeIndex=getInfo.GetMatchIndex(StrPasswordType,getTxt);
			arrList.Add(new FlagItem(TypeIndex,StrPasswordType));
			int IDIndex=getInfo.GetMatchIndex(StrPassword,getTxt);
			arrList.Add(new FlagItem(IDIndex,StrPassword));
			int GraschoolIndex=getInfo.GetMatchIndex(StrSchool,getTxt);
			arrList.Add(new FlagItem(GraschoolIndex,StrSchool));
			int EducjobIndex=getInfo.GetMatchIndex(StrAcadeDegree,getTxt);
			arrList.Add(new FlagItem(EducjobIndex,StrAcadeDegree));
			int PhoneIndex=getInfo.GetMatchIndex(StrTelNum,getTxt);
			arrList.Add(new FlagItem(PhoneIndex,StrTelNum));
			int BirthdayIndex3=getInfo.GetMatchIndex(StrOld,getTxt);
			arrList.Add(new FlagItem(BirthdayIndex3,StrOld));
			int TypeweiIndex=getInfo.GetMatchIndex(StrEmpType,getTxt);
			arrList.Add(new FlagItem(TypeweiIndex,StrEmpType));
			int EduclevelIndex=getInfo.GetMatchIndex(StrEducDegree,getTxt);
			arrList.Add(new FlagItem(EduclevelIndex,StrEducDegree));
			int MyjobIndex=getInfo.GetMatchIndex(StrWorkCN,getTxt);
			arrList.Add(new FlagItem(MyjobIndex,StrWorkCN));
			int EncomeweiIndex=getInfo.GetMatchIndex(StrWorkMoney,getTxt);
			arrList.Add(new FlagItem(EncomeweiIndex,StrWorkMoney));
			int AreaweiIndex=getInfo.GetMatchIndex(StrWorkPlaceCN,getTxt);
			arrList.Add(new FlagItem(AreaweiIndex,StrWorkPlaceCN));
			int sectorweiIndex=getInfo.GetMatchIndex(StrEmpBusiness,getTxt);
			arrList.Add(new FlagItem(sectorweiIndex,StrEmpBusiness));
			int specialtyIndex=getInfo.GetMatchIndex(StrJob,getTxt);
			arrList.Add(new FlagItem(specialtyIndex,StrJob));
			int EmailIndex=getInfo.GetMatchIndex(StrEmail,getTxt);
			arrList.Add(new FlagItem(EmailIndex,StrEmail));
			int TelIndex=getInfo.GetMatchIndex(pTel,getTxt);
			arrList.Add(new FlagItem(TelIndex,pTel));
			int strZwxz=getInfo.GetMatchIndex(StrWorkTarget,getTxt);
			arrList.Add(new FlagItem(strZwxz,StrWorkTarget));
			int strDate=getInfo.GetMatchIndex(StrArriveDate,getTxt);
			arrList.Add(new FlagItem(strDate,StrArriveDate));
			int strTime=getInfo.GetMatchIndex(StrBorn,getTxt);
			arrList.Add(new FlagItem(strTime,StrBorn));
			int strAddr=getInfo.GetMatchIndex(StrAdd,getTxt);
			arrList.Add(new FlagItem(strAddr,StrAdd));
			int strMajor=getInfo.GetMatchIndex(StrMajor,getTxt);
			arrList.Add(new FlagItem(strMajor,StrMajor));
			int strBirthdate=getInfo.GetMatchIndex(StrBornYearMoth,getTxt);
			arrList.Add(new FlagItem(strBirthdate,StrBornYearMoth));
			int strBirthdate2=getInfo.GetMatchIndex(StrBaseYearMonth,getTxt);
			arrList.Add(new FlagItem(strBirthdate2,StrBaseYearMonth));
			int strWorkLen=getInfo.GetMatchIndex(StrWorkYear,getTxt);
			arrList.Add(new FlagItem(strWorkLen,StrWorkYear));
			int strEduMajor=getInfo.GetMatchIndex(StrAcademicDegreeMajor,getTxt);
			arrList.Add(new FlagItem(strEduMajor,StrAcademicDegreeMajor));
			int strEmail2=getInfo.GetMatchIndex(StrEmail2,getTxt);
			arrList.Add(new FlagItem(strEmail2,StrEmail2));
			int strOriAddr=getInfo.GetMatchIndex(StrBornPlace,getTxt);
			arrList.Add(new FlagItem(strOriAddr,StrBornPlace));
			int strPolTs=getInfo.GetMatchIndex(StrGolitic,getTxt);
			arrList.Add(new FlagItem(strPolTs,StrGolitic));
			int strRace=getInfo.GetMatchIndex(StrNation,getTxt);
			arrList.Add(new FlagItem(strRace,StrNation));
			int strEduSchool=getInfo.GetMatchIndex(StrOldSchool,getTxt);
			arrList.Add(new FlagItem(strEduSchool,StrOldSchool));
			int strEvaluate=getInfo.GetMatchIndex(StrRemark,getTxt);
			arrList.Add(new FlagItem(strEvaluate,StrRemark));
			int strEduBg=getInfo.GetMatchIndex(StrJL,getTxt);
			arrList.Add(new FlagItem(strEduBg,StrJL));
			int strEduEp=getInfo.GetMatchIndex(StrEducation,getTxt);
			arrList.Add(new FlagItem(strEduEp,StrEducation));
			int strPrj=getInfo.GetMatchIndex(StrParProList,getTxt);
			arrList.Add(new FlagItem(strPrj,StrParProList));
			int strLanSkill=getInfo.GetMatchIndex(StrLangAbility,getTxt);
			arrList.Add(new FlagItem(strLanSkill,StrLangAbility));
			int strNowAddr=getInfo.GetMatchIndex(StrComAdd,getTxt);
			arrList.Add(new FlagItem(strNowAddr,StrComAdd));
			int strCellP=getInfo.GetMatchIndex(StrMobileTel,getTxt);
			arrList.Add(new FlagItem(strCellP,StrMobileTel));
			// Case-insensitive lookup through lowercased copies, as in the other overload.
			int strEmail=getTxt.ToLower().IndexOf(StrEmail3.ToLower());
			arrList.Add(new FlagItem(strEmail,StrEmail3));
			int strIT=getTxt.ToLower().IndexOf(StrITList.ToLower());
			arrList.Add(new FlagItem(strIT,StrITList));
			int strEmailP=getInfo.GetMatchIndex(StrEmail4,getTxt);
			arrList.Add(new FlagItem(strEmailP,StrEmail4));
			int strSkill=getInfo.GetMatchIndex(StrSpec,getTxt);
			arrList.Add(new FlagItem(strSkill,StrSpec));
			int strOriAddr2=getInfo.GetMatchIndex(StrBirthPlace2,getTxt);
			arrList.Add(new FlagItem(strOriAddr2,StrBirthPlace2));
			int strWantIndus=getInfo.GetMatchIndex(StrWantWorkTrade,getTxt);
			arrList.Add(new FlagItem(strWantIndus,StrWantWorkTrade));
			int strWantAddr=getInfo.GetMatchIndex(StrWorkPlaceCN2,getTxt);
			arrList.Add(new FlagItem(strWantAddr,StrWorkPlaceCN2));
			int strWantPay=getInfo.GetMatchIndex(StrEmpNeed2,getTxt);
			arrList.Add(new FlagItem(strWantPay,StrEmpNeed2));
			int strWantIndus2=getInfo.GetMatchIndex(StrJob2,getTxt);
			arrList.Add(new FlagItem(strWantIndus2,StrJob2));
			int strWantPay2=getInfo.GetMatchIndex(StrMoney,getTxt);
			arrList.Add(new FlagItem(strWantPay2,StrMoney));
			int strEnLanLv=getInfo.GetMatchIndex(StrLangeEn,getTxt);
			arrList.Add(new FlagItem(strEnLanLv,StrLangeEn));
			int strTecSkill=getInfo.GetMatchIndex(StrSpecSkill,getTxt);
			arrList.Add(new FlagItem(strTecSkill,StrSpecSkill));
			int strWorkEp=getInfo.GetMatchIndex(StrWorkRec,getTxt);
			arrList.Add(new FlagItem(strWorkEp,StrWorkRec));
			int strCountry=getInfo.GetMatchIndex(StrCountryCN,getTxt);
			arrList.Add(new FlagItem(strCountry,StrCountryCN));
			int strOtherAddr=getInfo.GetMatchIndex(StrHomeAdd,getTxt);
			arrList.Add(new FlagItem(strOtherAddr,StrHomeAdd));
			int strPay=getInfo.GetMatchIndex(StrEmp,getTxt);
			arrList.Add(new FlagItem(strPay,StrEmp));
			int strNowPay=getInfo.GetMatchIndex(StrCurrEmp,getTxt);
			arrList.Add(new FlagItem(strNowPay,StrCurrEmp));
			int strWantIndus3=getInfo.GetMatchIndex(StrWantWorkTrade3,getTxt);
			arrList.Add(new FlagItem(strWantIndus3,StrWantWorkTrade3));
			int strWantJob=getInfo.GetMatchIndex(StrWorkType,getTxt);
			arrList.Add(new FlagItem(strWantJob,StrWorkType));
			int strWantAddr2=getInfo.GetMatchIndex(StrWantWorkPlace,getTxt);
			arrList.Add(new FlagItem(strWantAddr2,StrWantWorkPlace));
			int strTraining=getInfo.GetMatchIndex(StrTrainTitle,getTxt);
			arrList.Add(new FlagItem(strTraining,StrTrainTitle));
			int strPos=getInfo.GetMatchIndex(StrEmpType2,getTxt);
			arrList.Add(new FlagItem(strPos,StrEmpType2));
			int strLanLv=getInfo.GetMatchIndex(StrLangLevel,getTxt);
			arrList.Add(new FlagItem(strLanLv,StrLangLevel));

			//判断性别
			string yStrSex="男";
			string pStrSex="女";
			int yIndexSex=getInfo.GetMatchIndex(yStrSex,getTxt);
			int pIndexSex=getInfo.GetMatchIndex(pStrSex,getTxt);
			string SexTemp="";
			// Same rule as before: 男 wins whenever it occurs after position 0, regardless of where
			// 性别 is.
			if(yIndexSex>0)
			{
				SexTemp=yStrSex;
				SexIndex=yIndexSex-StrSex .Length;
			}
			else if(pIndexSex>0)
			{
				SexTemp=pStrSex;
				SexIndex=pIndexSex-StrSex .Length;
			}
			//获取姓名
			string HWzh="";
			int nameIndex;
			// 姓名 counts even at position 0, and the HTML fallback runs only when the label is
			// absent.
			if(NameIndex>=0)
			{
				nameIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >NameIndex  && item.Index<nameIndex )
					{
						nameIndex =item.Index;
					}
					
				}
				// When no label follows 姓名, the sentinel makes this test fail and HWzh stays
				// empty.
				if(getTxt.Length >(nameIndex-NameIndex-StrName .Length))
				{
					HWzh= getTxt.Substring(NameIndex+ StrName .Length,nameIndex-NameIndex-StrName .Length).Replace("：","").Replace(":","");
				}
			}
			else
			{
				HWzh=GetName(sourceHtml);
			}
			
			//居住地
			string HCity="";
			int nextIndex;
			if(strBirthPlaceIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strBirthPlaceIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				// The clamp lets the value run to the end of the text when nothing follows 居住地.
				// The 现住址 branch assumes a later label exists.
				HCity= getTxt.Substring(strBirthPlaceIndex+ StrBirthPlace .Length,Math.Min(nextIndex,getTxt.Length)-strBirthPlaceIndex-StrBirthPlace .Length).Replace("：","").Replace(":","");
			}
			else if(strAddr>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strAddr  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HCity= getTxt.Substring(strAddr+ StrAdd .Length,nextIndex-strAddr-StrAdd .Length).Replace("：","").Replace(":","");
			}
	
			//出生日期
			string Hbirth="";
			// Birth text is taken from 出生日期, 出生年月, 出身年月 or 年龄, in that order of preference.
			if(strTime>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strTime  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(strTime+ StrBorn .Length,nextIndex-strTime-StrBorn .Length).Replace("：","").Replace(":","");
			}
			else if(strBirthdate>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strBirthdate  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(strBirthdate+ StrBornYearMoth .Length,nextIndex-strBirthdate-StrBornYearMoth .Length).Replace("：","").Replace(":","");
			}
			else if(strBirthdate2>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strBirthdate2  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(strBirthdate2+ StrBaseYearMonth .Length,nextIndex-strBirthdate2-StrBaseYearMonth .Length).Replace("：","").Replace(":","");
			}
			else if(BirthdayIndex3>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >BirthdayIndex3  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				Hbirth= getTxt.Substring(BirthdayIndex3+ StrOld .Length,nextIndex-BirthdayIndex3-StrOld .Length).Replace("：","").Replace(":","");
			}

			// One TDataAccess serves both the duplicate check here and the update after the
			// insert; the inserts themselves go through dba.
			TDataAccess dbHandle = new TDataAccess();
			//同一份简历不重复导入
			if(HWzh.Trim() !="" && SexTemp.Trim() !="" && Hbirth.Trim() !="")
			{
				string sqlKeys="";
				sqlKeys="select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='"+SqlText(HWzh)+"' and A0102='"+SqlText(SexTemp)+"' and A0103='"+SqlText(Hbirth)+"'";
				object obj = dbHandle.ExecuteScalar(sqlKeys);
				if (obj != null)
				{
					SameResume = true;
					SameResumeID = int.Parse( obj.ToString());
					return true;
				}
			}
			else
			{
				string sqlt3="";
				sqlt3="select ID from ZPResumeInfo where isnull(active,1)=1 and subject='"+SqlText(subject) +"' ";
				if(HWzh !="")
				{
					sqlt3=sqlt3 +" and A0101='"+SqlText(HWzh)+"'";
				}
				if(SexTemp !="")
				{
					sqlt3=sqlt3 +" and A0102='"+SqlText(SexTemp)+"'";
				}
				if(Hbirth !="")
				{
					sqlt3=sqlt3 +" and A0103='"+SqlText(Hbirth)+"'";
				}

				object obj3 = dbHandle.ExecuteScalar(sqlt3);
				if (obj3 != null)
				{
					SameResume = true;
					SameResumeID = int.Parse( obj3.ToString());
					return true;
				}
			}

			// Phone labels are removed longest first, so 电话 alone is stripped only after the
			// compound labels are gone.
			string Hemail=getInfo.getEmail(getTxt).ToString();
			Hemail=Hemail.Replace("移动电话","");
			Hemail=Hemail.Replace("家庭电话","");
			Hemail=Hemail.Replace("工作电话","");
			Hemail=Hemail.Replace("联系电话","");
			Hemail=Hemail.Replace("电话","");
			//工作年限
			string strLen="";
			strLen=GetnianxianJob(getTxt);
			// Unlike the other overload, the phrase scan runs only when GetnianxianJob found
			// nothing, so a regex result is never replaced. It still requires 基本信息 or 个人信息 after
			// position 0.
			if(strLen.Trim()=="")
			{
				string yiStrLen="在读学生";
				string erStrLen="应届毕业生";
				string sanStrLen="一年以上";
				string siStrLen="二年以上";
				string wuStrLen="三年以上";
				string liuStrLen="五年以上";
				string qiStrLen="八年以上";
				string baStrLen="十年以上";
				string jiuStrLen="一年半";
				string shiStrLen="一年";
				string shiyiStrLen="二年半";
				string shierStrLen="二年";
				string shisanStrLen="三年半";
				string shisiStrLen="三年";
				string shiwuStrLen="四年半";
				string shiliuStrLen="四年";
				string shiqiStrLen="五年半";
				string shibaStrLen="五年";
				string shijiuStrLen="半年";
				string[]strLenArray={yiStrLen,erStrLen,sanStrLen,siStrLen,wuStrLen,liuStrLen,qiStrLen,baStrLen,jiuStrLen,shiStrLen,shiyiStrLen,shierStrLen,shisanStrLen,shisiStrLen,shiwuStrLen,shiliuStrLen,shiqiStrLen,shibaStrLen,shijiuStrLen};

				if(getInfo.GetMatchIndex(StrBaseInfo,getTxt)>0 || getInfo.GetMatchIndex("个人信息",getTxt)>0)
				{
					for(int i=0;i<strLenArray.Length ;i++)
					{
						if(getInfo.GetMatchIndex(strLenArray[i].ToString (),getTxt)>0)
						{
							strLen =strLenArray[i].Trim().ToString ();
							break;
						}
					}
				}
			}
			// Label fallback as before: 工作年限, or 工作经验 when 自我评价 appears after it to end the value.
			if(strLen.Trim()=="")
			{
				strLen="";
				if(WorkLenIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >WorkLenIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strLen= getTxt.Substring(WorkLenIndex+ StrJobYear .Length,nextIndex-WorkLenIndex-StrJobYear .Length).Replace("：","").Replace(":","");
				}
				else if(strWorkLen>0 && strEvaluate>strWorkLen)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strWorkLen  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strLen= getTxt.Substring(strWorkLen+ StrWorkYear .Length,nextIndex-strWorkLen-StrWorkYear .Length).Replace("：","").Replace(":","");
				}
			}
			
			//工资
			string strEn1="人民币";
			string strEn2="港币";
			string strEn3="美元";
			string strEn4="日元";
			string strEn5="欧元";
			string strEn6="其他";
			
			string[]strEmpType={strEn1,strEn2,strEn3,strEn4,strEn5,strEn6};
			string HSalary="''";
			string HSalaryL="''";
			// Without 目前年薪 both salary values are empty; there is no 目前薪水 branch here.
			if(EncomeIndex>0)
			{
				
				for(int i=0;i<strEmpType .Length ;i++)
				{
					int Inx=getInfo.GetMatchIndex(strEmpType[i].ToString (),getTxt);
					if(Inx>=EncomeIndex+ StrEmpNeed .Length)
					{
						// The text up to the first currency word at or after the label's end
						// becomes HSalary, and that word becomes HSalaryL until the reset below.
						HSalary= getTxt.Substring(EncomeIndex+ StrEmpNeed .Length,Inx-EncomeIndex-StrEmpNeed .Length).Trim().ToString ().Replace("：","").Replace(":","");
						HSalaryL=strEmpType[i].ToString ().Replace("：","").Replace(":","");
						break;
					}

				}
			}
			else
			{
				HSalary="";
				HSalaryL="";
			}

			// HSalaryL is reused for the education text under 教育背景, 教育经历 or 教育培训, discarding the
			// currency. 专业 is never used as the end.
			HSalaryL="";
			if(strEduBg >0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strEduBg  && item.Index<nextIndex && item.Value!= "专业"  )
					{
						nextIndex =item.Index;
					}
				}
				if(nextIndex-strEduBg- StrJL.Length < getTxt .Length )
				{
					HSalaryL= getTxt.Substring(strEduBg+ StrJL .Length,nextIndex-strEduBg-StrJL .Length).Replace("：","").Replace(":","");
				}
			}
			else if(strEduEp>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strEduEp  && item.Index<nextIndex && item.Value!= "专业"  )
					{
						nextIndex =item.Index;
					}
				}
				if(nextIndex-strEduEp- StrEducation.Length < getTxt .Length )
				{
					HSalaryL= getTxt.Substring(strEduEp+ StrEducation .Length,nextIndex-strEduEp-StrEducation .Length).Replace("：","").Replace(":","");
				}
			}
			else if(strTraining>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strTraining  && item.Index<nextIndex && item.Value!= "专业"  )
					{
						nextIndex =item.Index;
					}
				}
				if(nextIndex-strTraining- StrTrainTitle.Length < getTxt .Length )
				{
					HSalaryL= getTxt.Substring(strTraining+ StrTrainTitle .Length,nextIndex-strTraining-StrTrainTitle .Length).Replace("：","").Replace(":","");
				}
			}

			//联系电话
			string HMobile="";
			string DianhuaHome="";
			string De=DateTime .Now .ToString ("yyyy-MM-dd HH:mm:ss");
			// 移动电话 ends at the next label other than the bare 电话 entry.
			if(MobilTelIndex >0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >MobilTelIndex  && item.Index<nextIndex && item.Value!= "电话"  )
					{
						nextIndex =item.Index;
					}
				}
				HMobile= getTxt.Substring(MobilTelIndex+ StrMobile .Length,nextIndex-MobilTelIndex-StrMobile .Length).Replace("：","").Replace(":","");
			}
			// The fallbacks run only when all three phone labels are exactly -1. Each takes at
			// most 11 characters when no usable label follows.
			if(MobilTelIndex ==-1 && HometelIndex==-1 && CompanytelIndex ==-1)
			{
				if(PhoneIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >PhoneIndex  && item.Index<nextIndex && item.Value!= pTel  )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex==1000000 || (nextIndex-PhoneIndex-StrTelNum.Length >getTxt.Length))
					{
						HMobile=getTxt.Substring(PhoneIndex+ StrTelNum .Length,Math.Min(11,getTxt.Length-PhoneIndex-StrTelNum .Length)).Replace("：","").Replace(":","");
					}
					else
					{
						HMobile=getTxt.Substring(PhoneIndex+ StrTelNum .Length,nextIndex-PhoneIndex -StrTelNum .Length).Replace("：","").Replace(":","");
					}
				}
				else if(TelIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >TelIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex==1000000 || (nextIndex-TelIndex-pTel.Length >getTxt.Length) )
					{
						HMobile=getTxt.Substring(TelIndex+ pTel.Length,Math.Min(11,getTxt.Length-TelIndex-pTel.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						HMobile=getTxt.Substring(TelIndex+ pTel.Length,nextIndex-TelIndex -pTel.Length).Replace("：","").Replace(":","");
					}
				}
				else if(strCellP>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strCellP  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex==1000000 || (nextIndex-strCellP-StrMobileTel.Length >getTxt.Length) )
					{
						HMobile=getTxt.Substring(strCellP+ StrMobileTel.Length,Math.Min(11,getTxt.Length-strCellP-StrMobileTel.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						HMobile=getTxt.Substring(strCellP+ StrMobileTel.Length,nextIndex-strCellP -StrMobileTel.Length).Replace("：","").Replace(":","");
					}
				}
			}
			//户口所在地
			string HProvince="";
			// Household location preference: 户口所在地, 户口, 原籍, 籍贯.
			if(strOtherAddr>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strOtherAddr  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(strOtherAddr+ StrHomeAdd .Length,nextIndex-strOtherAddr-StrHomeAdd .Length).Replace("：","").Replace(":","");
			}
			else if(InQuiryIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >InQuiryIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(InQuiryIndex+ StrRegisterType .Length,nextIndex-InQuiryIndex-StrRegisterType .Length).Replace("：","").Replace(":","");
			}
			else if(strOriAddr>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strOriAddr  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(strOriAddr+ StrBornPlace .Length,nextIndex-strOriAddr-StrBornPlace .Length).Replace("：","").Replace(":","");
			}
			else if(strOriAddr2>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strOriAddr2  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				HProvince= getTxt.Substring(strOriAddr2+ StrBirthPlace2 .Length,nextIndex-strOriAddr2-StrBirthPlace2 .Length).Replace("：","").Replace(":","");
			}

			//教育经历
			string HGrdSchol="";
			string strJYJLL="教育经历";
			// Tries getXueLiWgx with 教育经历, then with 教育背景, then getXueLiWgx1. 未填写 and the empty
			// string both mean nothing found.
			HGrdSchol=getInfo.getXueLiWgx(getTxt,strJYJLL);
			if(HGrdSchol=="未填写" || HGrdSchol=="")
			{
				HGrdSchol=getInfo.getXueLiWgx(getTxt,"教育背景");
				if(HGrdSchol=="未填写" || HGrdSchol=="")
				{
					HGrdSchol=getInfo.getXueLiWgx1(getTxt);
				}
			}
			
			// The label fallback prefers 学历以及专业 over 学历, the reverse of the other overload. 专业 is
			// refused as the end only for the first of these.
			if(HGrdSchol=="未填写" || HGrdSchol=="")
			{
				if(strEduMajor>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strEduMajor  && item.Index<nextIndex && item.Value!= StrMajor  )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex-strEduMajor- StrAcademicDegreeMajor.Length < getTxt .Length)
					{
						HGrdSchol= getTxt.Substring(strEduMajor+ StrAcademicDegreeMajor .Length,nextIndex-strEduMajor-StrAcademicDegreeMajor .Length).Replace("：","").Replace(":","");
					}
				}
				else if(EducjobIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >EducjobIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					if(nextIndex-EducjobIndex- StrAcadeDegree.Length< getTxt .Length)
					{
						HGrdSchol=getTxt.Substring(EducjobIndex+ StrAcadeDegree .Length,nextIndex-EducjobIndex-StrAcadeDegree .Length).Replace("：","").Replace(":","");
					}
				}
			}

			string Picturn="";
			// Same fourteen values as in the other overload, feeding the same fourteen middle
			// columns.
			strt1 = "'" + SqlText(HWzh) + "'" + "," + "'" + SqlText(SexTemp) + "'" + "," + "'" + SqlText(Hbirth) + "'" + "," + "'" + SqlText(HCity) + "'" + "," + "'" + SqlText(HSalary) + "'";
			strt1 = strt1 + ",'" + SqlText(HSalaryL) + "'" + "," + "'" + SqlText(Hemail) + "'" + "," + "'" + DianhuaHome + "'" + "," + "'" + De + "'" + "," + "'" + SqlText(HMobile) + "'";
			strt1 = strt1 + ",'" + SqlText(strLen) + "'" + ",'" + SqlText(HProvince) + "'" + ",'" + Picturn + "'" + ",'" + SqlText(HGrdSchol) + "'";
			getInfo.GetMatchIndex(HTarget,getTxt);
			string HEmpType="全职";
			string HEt1="兼职";
			string HEt2="全/兼职";
			string HEmpType1="";
			string[]EmpType={HEmpType,HEt1,HEt2};
			for(int i=0;i<EmpType.Length ;i++)
			{
				if(getInfo.GetMatchIndex(EmpType[i].ToString (),getTxt)>0)
				{
					HEmpType1=EmpType[i].ToString ();
					break;
				}

			}
			// 寻求职位 stands in for 目标职能. Both labels have four characters, so subtracting
			// StrJob2.Length below still lands just after the label.
			if(strWantIndus2<0)
			{
				strWantIndus2=getInfo.GetMatchIndex("寻求职位",getTxt);
			}
			string strWorkTrade="";
			string strWorkPlaceCN="";
			string strWorkPay="";
			string strWorkType="";
			if(strWantIndus>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantIndus  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkTrade=getTxt.Substring(strWantIndus+StrWantWorkTrade .Length,nextIndex-strWantIndus-StrWantWorkTrade .Length).Replace("：","").Replace(":","");
			}
			else if(strWantIndus3>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantIndus3  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkTrade=getTxt.Substring(strWantIndus3+StrWantWorkTrade3.Length,nextIndex-strWantIndus3-StrWantWorkTrade3.Length).Replace("：","").Replace(":","");
			}

			if(strWantAddr>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantAddr  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPlaceCN=getTxt.Substring(strWantAddr+StrWorkPlaceCN2.Length,nextIndex-strWantAddr-StrWorkPlaceCN2.Length).Replace("：","").Replace(":","");
			}
			else if(strWantAddr2>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantAddr2  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPlaceCN=getTxt.Substring(strWantAddr2+StrWantWorkPlace.Length,nextIndex-strWantAddr2-StrWantWorkPlace.Length).Replace("：","").Replace(":","");
			}
			if(strWantPay>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantPay  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPay=getTxt.Substring(strWantPay+StrEmpNeed2.Length,nextIndex-strWantPay-StrEmpNeed2.Length).Replace("：","").Replace(":","");
			}
			else if(strPay>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strPay  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPay=getTxt.Substring(strPay+StrEmp.Length,nextIndex-strPay-StrEmp.Length).Replace("：","").Replace(":","");
			}
			if(strWantIndus2>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantIndus2  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkType=getTxt.Substring(strWantIndus2+StrJob2.Length,nextIndex-strWantIndus2-StrJob2.Length).Replace("：","").Replace(":","");
			}
			else if(strWantJob>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >strWantJob  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkType=getTxt.Substring(strWantJob+StrWorkType.Length,nextIndex-strWantJob-StrWorkType.Length).Replace("：","").Replace(":","");
			}
			// Runs after the pair above and overwrites it: with 希望行业 absent, 期望行业 replaces a
			// 期望从事行业 value.
			if(strWantIndus<0 && sectorweiIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >sectorweiIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkTrade=getTxt.Substring(sectorweiIndex+StrEmpBusiness.Length,nextIndex-sectorweiIndex-StrEmpBusiness.Length).Replace("：","").Replace(":","");
			}
			// With 目标地点 absent, 期望工作地点 replaces a 期望工作地区 value.
			if(strWantAddr<0 && AreaweiIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >AreaweiIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkPlaceCN=getTxt.Substring(AreaweiIndex+StrWorkPlaceCN.Length,nextIndex-AreaweiIndex-StrWorkPlaceCN.Length).Replace("：","").Replace(":","");
			}
			// With 期望工资 absent, 期望薪资, else 期望薪金, replaces a 期望薪水 value.
			if(strWantPay<0)
			{
				if(EncomeweiIndex>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >EncomeweiIndex  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strWorkPay=getTxt.Substring(EncomeweiIndex+StrWorkMoney.Length,nextIndex-EncomeweiIndex-StrWorkMoney.Length).Replace("：","").Replace(":","");
				}
				else if(strWantPay2>0)
				{
					nextIndex=1000000;
					foreach(FlagItem item in arrList )
					{
						if(item.Index >strWantPay2  && item.Index<nextIndex )
						{
							nextIndex =item.Index;
						}
					}
					strWorkPay=getTxt.Substring(strWantPay2+StrMoney.Length,nextIndex-strWantPay2-StrMoney.Length).Replace("：","").Replace(":","");
				}
			}
			// With neither 目标职能 nor 寻求职位 found, 期望职位 replaces a 期望从事职业 value.
			if(strWantIndus2<0 && MyjobIndex>0)
			{
				nextIndex=1000000;
				foreach(FlagItem item in arrList )
				{
					if(item.Index >MyjobIndex  && item.Index<nextIndex )
					{
						nextIndex =item.Index;
					}
				}
				strWorkType=getTxt.Substring(MyjobIndex+StrWorkCN.Length,nextIndex-MyjobIndex-StrWorkCN.Length).Replace("：","").Replace(":","");
			}

			#region 导入数据库
			TDataAccess dba = new TDataAccess();
			// Any exception in this block returns false, except those raised inside the inner try
			// that follows the insert.
			try
			{
				string RRUser="";
				RRUser=getUser;
				strt="";
				strt=strt+"'"+SqlText(HEmpType1)+"','"+SqlText(strWorkPlaceCN)+"'";
				strt=strt+",'"+SqlText(strWorkTrade)+"','"+SqlText(strWorkType)+"','"+SqlText(strWorkPay)+"'";
				// strt ends at CreUser; MessageID, ResumeName, subject and Date are appended
				// separately when the statement is assembled.
				strt=strt+","+strt1+",'"+SqlText(RRUser)+"'";

				string tt="";
				tt="A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
				// Adds MessageID, A0123 and subject before RDate, giving 24 columns. The VALUES
				// list has 20 entries from strt plus the four appended below.
				tt=tt+",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate";
				string sql="insert into ZPResumeInfo(";
				sql=sql+tt;
				sql=sql+")values(";
				sql=sql+strt;
				// Date goes through Convert.ToDateTime even when empty. An empty or unparsable
				// value throws here, before any row is written, and the catch returns false.
				sql=sql+",'"+SqlText(MessageID)+"','"+SqlText(ResumeName)+"','"+SqlText(subject)+"','"+System.Convert .ToDateTime(Date).ToString ("yyyy-MM-dd HH:mm:ss")+"')";
				sql=sql+"; select @@IDentity";
				object obj = dba.ExecuteScalar(sql);
				if(obj != null)
				{
					result =true;

					// The follow-up writes have their own try with an empty catch. Once the main
					// insert succeeded, a failure in the update or the ZPResumeInfo_3 insert is
					// ignored and true is still returned, unlike the other overload.
					try
					{
						if (obj != null)
						{
							// Section headings are added only now, after every field value was
							// taken, so they end the 工作经验 section without shortening earlier
							// fields.
							int targetIndex=getInfo.GetMatchIndex(HTarget,getTxt);
							arrList.Add(new FlagItem(targetIndex,HTarget));
							string HDYMGZJL="";
							HDYMGZJL=getTxt;
							int remarkIndex=getInfo.GetMatchIndex(StrPartRemark,HDYMGZJL);
							arrList.Add(new FlagItem(remarkIndex,StrPartRemark));
							int workIndex=getInfo.GetMatchIndex(StrPartWork,HDYMGZJL);
							arrList.Add(new FlagItem(workIndex,StrPartWork));
							int projectIndex=getInfo.GetMatchIndex(StrPartProject,HDYMGZJL);
							arrList.Add(new FlagItem(projectIndex,StrPartProject));
							int eduIndex=getInfo.GetMatchIndex(StrPartEdu,HDYMGZJL);
							// When 教育经历 is missing, 教育背景 serves as the education heading. Only one
							// of the two is added, and its index is -1 when neither exists.
							if(eduIndex<0)
							{
								StrPartEdu="教育背景";
								eduIndex=getInfo.GetMatchIndex(StrPartEdu,HDYMGZJL);
								arrList.Add(new FlagItem(eduIndex,StrPartEdu));
							}
							else
							{
								arrList.Add(new FlagItem(eduIndex,StrPartEdu));
							}
							int certIndex=getInfo.GetMatchIndex(StrPartCert,HDYMGZJL);
							arrList.Add(new FlagItem(certIndex,StrPartCert));
							int langIndex=getInfo.GetMatchIndex(StrPartLang,HDYMGZJL);
							arrList.Add(new FlagItem(langIndex,StrPartLang));
							int itIndex=getInfo.GetMatchIndex(StrPartIT,HDYMGZJL);
							arrList.Add(new FlagItem(itIndex,StrPartIT));
							int trainIndex=getInfo.GetMatchIndex(StrPartTrain,HDYMGZJL);
							arrList.Add(new FlagItem(trainIndex,StrPartTrain));

							string workContent="";
							string strBUA="";
							// GetF2's result is cut to its first 8 characters only when longer
							// than 20. A 25-character result keeps 8 characters, while a
							// 15-character one keeps all 15.
							strBUA=getInfo.GetF2(getTxt);
							if(strBUA.Length >20)
							{
								strBUA=strBUA.Substring(0,8);
							}
							if(workIndex>0)
							{
								nextIndex=1000000;
								foreach(FlagItem item in arrList )
								{
									// 居住地 is refused as the end of the 工作经验 section, so a label of
									// that name inside the section does not cut it short.
									if(item.Index >workIndex  && item.Index<nextIndex && item.Value!= StrBirthPlace )
									{
										nextIndex =item.Index;
									}
								}
								// Requires some later label. Otherwise workContent stays empty
								// instead of running to the end of the text.
								if(nextIndex!=1000000 && nextIndex-workIndex-StrPartWork.Length<HDYMGZJL.Length)
								{
									workContent=HDYMGZJL.Substring(workIndex+StrPartWork.Length,nextIndex-workIndex-StrPartWork.Length).Replace("'","''");
								}
							}
							// A0125, inserted empty from Picturn, now receives the new row's ID.
							// F1 is bound as a Text parameter holding workContent, and F2 is
							// quoted through SqlText.
							sql="update ZPResumeInfo set A0125='"+obj.ToString()+"',F1=@strF2,F2='"+SqlText(strBUA)+"' where ID="+obj.ToString();
							SqlCommand cmd100 = new SqlCommand(sql);
							SqlParameter parameter100=cmd100.Parameters.Add("@strF2", SqlDbType.Text);
							parameter100.Value = workContent.Replace("'","’");
							dbHandle.ExecuteNonQuery(cmd100);

							// Same content layout as in the other overload: the full text, then
							// name, email and phone, each followed by $$$.
							sql="insert into ZPResumeInfo_3 (ResumeID,Content) values ("+obj.ToString()+",'"+getTxt.Replace("'","''")+"$$$"+HWzh.Replace("'","’")+"$$$"+Hemail.Replace("'","’")+"$$$"+HMobile.Replace("'","’")+"$$$')";
							dba.ExecuteNonQuery(sql);
						}
					}
					catch(Exception)
					{
					}
				}
				else
				{
					// No identity came back, so the follow-up writes are skipped and the method
					// reports failure.
					result =false;
				}
			}
			catch
			{
				// Any failure before the inner try, including the main insert or the Date
				// conversion, returns false.
				result=false;
			}
			return result;
			#endregion
		}
	
	}
}
