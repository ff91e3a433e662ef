/*
 * Parses the plain text of one résumé into named fields and stores them as a new row of
 * ZPResumeInfo. Each Flag20Info overload records where dozens of Chinese field labels occur in
 * arrIndexEnd, then takes each field's value as the text between its label and the nearest later
 * recorded label. Before inserting, it looks for an active row with matching identifying values; a
 * hit sets SameResume and SameResumeID and returns true without inserting. After a successful
 * insert, it updates the new row with the work-experience section and the GetF2 value, and copies
 * the full text into ZPResumeInfo_3. The private helpers supply regex fallbacks for years of work
 * and phone numbers, and quote-doubling for the SQL literals.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LsDataAccess;
using System.Resources;
using System.Web.Mail;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace PribeTor
{
	/// <summary>
	/// 简历解析类
	/// </summary>
	public class wwwshjobcn
	{
		/// <summary>
		/// Set to true only when a duplicate check finds an existing active row. Nothing in this
		/// class resets it, so a reused instance keeps a true value from an earlier call. Callers
		/// must read it to tell a duplicate apart from a fresh insert, because both return true.
		/// </summary>
		public bool SameResume=false;
		/// <summary>
		/// ID of the matching row found by the duplicate check, parsed from the ExecuteScalar
		/// result. It stays 0 until a match is found and is never cleared afterwards.
		/// </summary>
		public int SameResumeID=0;

		/// <summary>
		/// Returns years of work as raw text by trying three regexes in turn and keeping the first
		/// non-blank match. An unmatched Regex.Match yields an empty Value, so the result is an
		/// empty string when all three fail, never null.
		/// </summary>
		private string GetnianxianJob(string getTxt)
		{
			ClearHtml cl=new ClearHtml();

			string getnianxian="";
			// First pattern: one or two Chinese numerals or digits followed by the years-of-work
			// phrase. The whole match is kept, so "3年工作经验" in the text returns "3年工作经验" itself,
			// not just "3".
			string regex="[一二三四五六七八九十0-9]{1,2}年工作经验";
			System.Text.RegularExpressions.Regex sub=new System.Text.RegularExpressions.Regex(regex);
			System.Text.RegularExpressions.Match match=sub.Match(getTxt);
			GroupCollection groups=match.Groups;
			getnianxian=groups[0].Value;
			
			if(getnianxian.Trim()=="")
			{
				// Second pattern: the 工作年限 label, an optional half- or full-width colon, one or
				// two numerals, and an optional 年. For "工作年限：5年" the label and colon are then
				// stripped, leaving "5年".
				regex="工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
				sub=new System.Text.RegularExpressions.Regex(regex);
				match=sub.Match(getTxt);
				groups=match.Groups;
				getnianxian=groups[0].Value;
				if(getnianxian.Trim()!="")
				{
					
					getnianxian=getnianxian.Replace("工作年限","").Replace(":","").Replace("：","");
				}
				else
				{
					//2011年6月毕业
					regex="[0-9]{4}年[0-9]{1,2}月毕业";
					// Last fallback: a four-digit year, a one- or two-digit month and the
					// graduation word. The full match, such as "2011年6月毕业", is returned unchanged
					// as the years value.
					sub=new System.Text.RegularExpressions.Regex(regex);
					match=sub.Match(getTxt);
					groups=match.Groups;
					getnianxian=groups[0].Value;
				}
			}

			return getnianxian;
		}//获取工作年限
		
		/// <summary>
		/// Returns the first run of 11 or 12 consecutive digits in the text, or an empty string if
		/// there is none. The quantifier is greedy, so a 13-digit run yields its first 12 digits.
		/// </summary>
		private string Getphone51job(string getTxt)
		{
			ClearHtml cl=new ClearHtml();

			string getnianxian="";
			string regex="[0-9]{11,12}";
			System.Text.RegularExpressions.Regex sub=new System.Text.RegularExpressions.Regex(regex);
			System.Text.RegularExpressions.Match match=sub.Match(getTxt);
			GroupCollection groups=match.Groups;
			getnianxian=groups[0].Value;
			
			return getnianxian;
		}//获取电话号码

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal: null becomes an empty string and each
		/// single quote is doubled, so "a'b" becomes "a''b". Every extracted value except
		/// getReserve, getTakeJobTime, getAddr and the date passes through here before being
		/// concatenated.
		/// </summary>
		private string SqlText(string value)
		{
			if(value==null)
			{
				return "";
			}
			return value.Replace("'","''");
		}

		/// <summary>
		/// Parses getTxt, checks for a duplicate, and inserts a new ZPResumeInfo row with getUser
		/// as CreUser, getSubject as subject and getDate as RDate. It returns true either for a
		/// duplicate (with SameResume set) or for a successful insert, and false when the insert
		/// returns null or anything throws.
		/// </summary>
		public bool Flag20Info(string getTxt,string getUser,string getSubject,string getDate)
		{
			bool flag=false;

			// Every step up to the insert runs inside this try, so an exception from parsing, from
			// Substring with a bad range, or from the duplicate query ends in the outer catch and
			// the method returns false.
			try
			{
				GetBaseInfo base1=new GetBaseInfo();
				ClearHtml cl=new ClearHtml();

				//--------------------------------------------
				string A01="";
				string A02="";
				string A01Head="基本信息";
				string A01Intention="求职意向";
				string A01Self="自我评价";
				string A01JY="工作经验";
				string A01XM="项目经验";
				string A01JYJL="教育经历";
				string A01ZS="证书";
				string A01YP="语言水平";
				string A01IT="IT技能";
				string A01PXJL="培训经历";
				int PosBase=base1.GetMatchIndex(A01Head,getTxt);
				if(PosBase<0)
				{
					PosBase=base1.GetMatchIndex("个人信息",getTxt);
				}

				//A0101
				ArrayList arrIndexEnd=new ArrayList();
				// Each label string below is searched in getTxt. Its position and text go into
				// arrIndexEnd, where it serves both as a field's own start and as the end marker
				// for whatever field precedes it.
				string A0101="姓名";
				string A0102="性别";
				string A0103="居住地";
				string A0105="工作年限";
				string A0107="户口";
				string A0109="目前年薪";
				//A0105 A0125 A0102 住址  邮编 家庭电话 移动电话  个人主页 公司电话 传呼机 证件类型 证件号 毕业学校 学历 联系电话 年龄
				string A0125="地址";
				string A0124="邮编";
				string A0122="家宅电话";
				string A0118="移动电话";
				string A0119="个人主页";
				string A01Tel1="公司电话";
				string A0121="传呼机";
				string A0123="证件类型";
				string A0120="证件号";
				string A0114="毕业学校";
				string A0110="学历";
				string A0113="联系电话";
				string A0108="年龄";
				string A01Type="工作类型";
				string A01Edu="教育程度";
				string A01Job="期望职位";
				string A01Money="期望薪资";
				string A01Addr="期望工作地点";
				string A01Indus="期望行业";
				string A01Skill="职业专长";
				string A0127="电子邮箱";
				string A0109_2="家庭电话";
				string A01ZP="求职意向";


				string A01Enter="到岗所需时间";
				string A0104="出生日期";
				string A01Tel="通讯地址";
				string A0112="专业";
				string A0104_2="出生年月";
				string A01Birth="出身年月";
				string A01JYJZ="工作经验";
				string A01XYandZY="学历以及专业";
				string A0127_2="E-mail";
				string A0130="原籍";
				string A0131="政治面貌";
				string A01BYYX="毕业院校";

				string A01ZW="自我评价";
				string A01XYbck="教育背景";
				string A01XYjl="教育经历";
				string A01XM1="项目经验";
				string A01YP2="语言水平";

				string A0125_2="现居住地";
				string A0118_2="手机";

				string A0127_3="Email";
				string A01IT2="IT技能";
				string A01Email="电子邮件";
				string A01TechSkill="特长技能";
				string A0116="籍贯";
				string A0125_3="期望从事行业";
				string A0125_4="要求工作地点";
				string A0125_5="期望工资";
				string A01Job2="期望从事职业";
				string A0120_2="期望月薪";
				string A01Type2="期望企业类型";
				string A01Tech="技术特长";
				string A01JYexp="工作经历";
				string A0131_2="国籍";
				string A0107_2="户口所在地";
				string A0107_3="婚姻状况";
				string A01XYpx="教育培训";
				string A0113_2="联系方式";
				string A0117="所在地区";
				string A0128="健康状况";
				string A0128_2="婚否";
				string A0115="身高";
				string A01HR="户籍";


				// Every label is added to arrIndexEnd even when it is absent. An absent label is
				// stored with a negative index, which never satisfies the Index greater than a
				// field position test, so it never ends a field.
				int A0101Pos=base1.GetMatchIndex(A0101,getTxt);
				arrIndexEnd.Add(new FlagItem(A0101Pos,A0101));
				int A0102Pos=base1.GetMatchIndex(A0102,getTxt);
				arrIndexEnd.Add(new FlagItem(A0102Pos,A0102));
				int A0103Pos=base1.GetMatchIndex(A0103,getTxt);
				arrIndexEnd.Add(new FlagItem(A0103Pos,A0103));
				int A0105Pos=base1.GetMatchIndex(A0105,getTxt);
				arrIndexEnd.Add(new FlagItem(A0105Pos,A0105));
				int A0107Pos=base1.GetMatchIndex(A0107,getTxt);
				arrIndexEnd.Add(new FlagItem(A0107Pos,A0107));
				int A0109Pos=base1.GetMatchIndex(A0109,getTxt);
				arrIndexEnd.Add(new FlagItem(A0109Pos,A0109));
				int A0125Pos=base1.GetMatchIndex(A0125,getTxt);
				arrIndexEnd.Add(new FlagItem(A0125Pos,A0125));
				int A0124Pos=base1.GetMatchIndex(A0124,getTxt);
				arrIndexEnd.Add(new FlagItem(A0124Pos,A0124));
				int A0118Pos=base1.GetMatchIndex(A0118,getTxt);
				arrIndexEnd.Add(new FlagItem(A0118Pos,A0118));
				int A0122Pos=base1.GetMatchIndex(A0122,getTxt);
				arrIndexEnd.Add(new FlagItem(A0122Pos,A0122));
				int A0119Pos=base1.GetMatchIndex(A0119,getTxt);
				arrIndexEnd.Add(new FlagItem(A0119Pos,A0119));
				int A01Tel1Pos=base1.GetMatchIndex(A01Tel1,getTxt);
				arrIndexEnd.Add(new FlagItem(A01Tel1Pos,A01Tel1));
				int A0121Pos=base1.GetMatchIndex(A0121,getTxt);
				arrIndexEnd.Add(new FlagItem(A0121Pos,A0121));
				int A0123Pos=base1.GetMatchIndex(A0123,getTxt);
				arrIndexEnd.Add(new FlagItem(A0123Pos,A0123));
				int A0120Pos=base1.GetMatchIndex(A0120,getTxt);
				arrIndexEnd.Add(new FlagItem(A0120Pos,A0120));
				int A0114Pos=base1.GetMatchIndex(A0114,getTxt);
				arrIndexEnd.Add(new FlagItem(A0114Pos,A0114));
				int A0110Pos=base1.GetMatchIndex(A0110,getTxt);
				arrIndexEnd.Add(new FlagItem(A0110Pos,A0110));
				int A0113Pos=base1.GetMatchIndex(A0113,getTxt);
				arrIndexEnd.Add(new FlagItem(A0113Pos,A0113));
				int A0108Pos=base1.GetMatchIndex(A0108,getTxt);
				arrIndexEnd.Add(new FlagItem(A0108Pos,A0108));
				int A01TypePos=base1.GetMatchIndex(A01Type,getTxt);
				arrIndexEnd.Add(new FlagItem(A01TypePos,A01Type));
				int A01EduPos=base1.GetMatchIndex(A01Edu,getTxt);
				arrIndexEnd.Add(new FlagItem(A01EduPos,A01Edu));
				int A01JobPos=base1.GetMatchIndex(A01Job,getTxt);
				arrIndexEnd.Add(new FlagItem(A01JobPos,A01Job));
				int A01MoneyPos=base1.GetMatchIndex(A01Money,getTxt);
				arrIndexEnd.Add(new FlagItem(A01MoneyPos,A01Money));
				int A01AddrPos=base1.GetMatchIndex(A01Addr,getTxt);
				arrIndexEnd.Add(new FlagItem(A01AddrPos,A01Addr));
				int A01IndusPos=base1.GetMatchIndex(A01Indus,getTxt);
				arrIndexEnd.Add(new FlagItem(A01IndusPos,A01Indus));
				int A01SkillPos=base1.GetMatchIndex(A01Skill,getTxt);
				arrIndexEnd.Add(new FlagItem(A01SkillPos,A01Skill));
				int A0127Pos=base1.GetMatchIndex(A0127,getTxt);
				arrIndexEnd.Add(new FlagItem(A0127Pos,A0127));

				int A0109_2Pos=base1.GetMatchIndex(A0109_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0109_2Pos,A0109_2));
				int A01ZPPosPos=base1.GetMatchIndex(A01ZP,getTxt);
				arrIndexEnd.Add(new FlagItem(A01ZPPosPos,A01ZP));
				int A01EnterPos=base1.GetMatchIndex(A01Enter,getTxt);
				arrIndexEnd.Add(new FlagItem(A01EnterPos,A01Enter));
				int A0104Pos=base1.GetMatchIndex(A0104,getTxt);
				arrIndexEnd.Add(new FlagItem(A0104Pos,A0104));
				int A01TelPos=base1.GetMatchIndex(A01Tel,getTxt);
				arrIndexEnd.Add(new FlagItem(A01TelPos,A01Tel));
				int A0112Pos=base1.GetMatchIndex(A0112,getTxt);
				arrIndexEnd.Add(new FlagItem(A0112Pos,A0112));
				int A0104_2Pos=base1.GetMatchIndex(A0104_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0104_2Pos,A0104_2));
				int A01BirthPos=base1.GetMatchIndex(A01Birth,getTxt);
				arrIndexEnd.Add(new FlagItem(A01BirthPos,A01Birth));
				// The work-experience label is looked up after the job-intention label when that
				// label was found past index 0. Otherwise the last occurrence in the whole text is
				// used, so an earlier mention elsewhere is skipped.
				int A01JYJZPos=0;
				if(A01ZPPosPos>0)
				{
					A01JYJZPos=getTxt.IndexOf(A01JYJZ,A01ZPPosPos);
					arrIndexEnd.Add(new FlagItem(A01JYJZPos,A01JYJZ));
				}
				else
				{
					A01JYJZPos=getTxt.LastIndexOf(A01JYJZ);
					arrIndexEnd.Add(new FlagItem(A01JYJZPos,A01JYJZ));
				}


				int A01XYandZYPos=base1.GetMatchIndex(A01XYandZY,getTxt);
				arrIndexEnd.Add(new FlagItem(A01XYandZYPos,A01XYandZY));
				int A0127_2Pos=base1.GetMatchIndex(A0127_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0127_2Pos,A0127_2));
				int A0130Pos=base1.GetMatchIndex(A0130,getTxt);
				arrIndexEnd.Add(new FlagItem(A0130Pos,A0130));
				int A0131Pos=base1.GetMatchIndex(A0131,getTxt);
				arrIndexEnd.Add(new FlagItem(A0131Pos,A0131));
				int A01BYYXPos=base1.GetMatchIndex(A01BYYX,getTxt);
				arrIndexEnd.Add(new FlagItem(A01BYYXPos,A01BYYX));
				int A01ZWPos=base1.GetMatchIndex(A01ZW,getTxt);
				arrIndexEnd.Add(new FlagItem(A01ZWPos,A01ZW));
				int A01XYbckPos=base1.GetMatchIndex(A01XYbck,getTxt);
				arrIndexEnd.Add(new FlagItem(A01XYbckPos,A01XYbck));
				int A01XYjlPos=base1.GetMatchIndex(A01XYjl,getTxt);
				arrIndexEnd.Add(new FlagItem(A01XYjlPos,A01XYjl));
				int A01XM1Pos=base1.GetMatchIndex(A01XM1,getTxt);
				arrIndexEnd.Add(new FlagItem(A01XM1Pos,A01XM1));
				int A01YP2Pos=base1.GetMatchIndex(A01YP2,getTxt);
				arrIndexEnd.Add(new FlagItem(A01YP2Pos,A01YP2));
				int A0125_2Pos=base1.GetMatchIndex(A0125_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0125_2Pos,A0125_2));
				int A0118_2Pos=base1.GetMatchIndex(A0118_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0118_2Pos,A0118_2));
				// This one is found with a lowercase IndexOf rather than GetMatchIndex, so
				// "Email", "EMAIL" and "email" all match. A hyphenated form is covered by the
				// separate E-mail entry above.
				int A0127_3Pos=getTxt.ToLower().IndexOf("email");
				arrIndexEnd.Add(new FlagItem(A0127_3Pos,A0127_3));
				int A01IT2Pos=getTxt.ToLower().IndexOf("it技能");
				arrIndexEnd.Add(new FlagItem(A01IT2Pos,A01IT2));
				int A01EmailPos=base1.GetMatchIndex(A01Email,getTxt);
				arrIndexEnd.Add(new FlagItem(A01EmailPos,A01Email));
				int A01TechSkillPos=base1.GetMatchIndex(A01TechSkill,getTxt);
				arrIndexEnd.Add(new FlagItem(A01TechSkillPos,A01TechSkill));
				int A0116Pos=base1.GetMatchIndex(A0116,getTxt);
				arrIndexEnd.Add(new FlagItem(A0116Pos,A0116));
				int A0125_3Pos=base1.GetMatchIndex(A0125_3,getTxt);
				arrIndexEnd.Add(new FlagItem(A0125_3Pos,A0125_3));
				int A0125_4Pos=base1.GetMatchIndex(A0125_4,getTxt);
				arrIndexEnd.Add(new FlagItem(A0125_4Pos,A0125_4));
				int A0125_5Pos=base1.GetMatchIndex(A0125_5,getTxt);
				arrIndexEnd.Add(new FlagItem(A0125_5Pos,A0125_5));
				int A01Job2Pos=base1.GetMatchIndex(A01Job2,getTxt);
				arrIndexEnd.Add(new FlagItem(A01Job2Pos,A01Job2));
				int A0120_2Pos=base1.GetMatchIndex(A0120_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0120_2Pos,A0120_2));
				int A01Type2Pos=base1.GetMatchIndex(A01Type2,getTxt);
				arrIndexEnd.Add(new FlagItem(A01Type2Pos,A01Type2));
				int A01TechPos=base1.GetMatchIndex(A01Tech,getTxt);
				arrIndexEnd.Add(new FlagItem(A01TechPos,A01Tech));
				int A01JYexpPos=base1.GetMatchIndex(A01JYexp,getTxt);
				arrIndexEnd.Add(new FlagItem(A01JYexpPos,A01JYexp));
				int A0131_2Pos=base1.GetMatchIndex(A0131_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0131_2Pos,A0131_2));
				int A0107_2Pos=base1.GetMatchIndex(A0107_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0107_2Pos,A0107_2));
				int A0107_3Pos=base1.GetMatchIndex(A0107_3,getTxt);
				arrIndexEnd.Add(new FlagItem(A0107_3Pos,A0107_3));
				int A01XYpxPos=base1.GetMatchIndex(A01XYpx,getTxt);
				arrIndexEnd.Add(new FlagItem(A01XYpxPos,A01XYpx));
				int A0128_2Pos=base1.GetMatchIndex(A0128_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0128_2Pos,A0128_2));
				int A0115Pos=base1.GetMatchIndex(A0115,getTxt);
				arrIndexEnd.Add(new FlagItem(A0115Pos,A0115));
				int A01HRPos=base1.GetMatchIndex(A01HR,getTxt);
				arrIndexEnd.Add(new FlagItem(A01HRPos,A01HR));
				int A0113_2Pos=base1.GetMatchIndex(A0113_2,getTxt);
				arrIndexEnd.Add(new FlagItem(A0113_2Pos,A0113_2));
				int A0117Pos=base1.GetMatchIndex(A0117,getTxt);
				arrIndexEnd.Add(new FlagItem(A0117Pos,A0117));
				int A0128Pos=base1.GetMatchIndex(A0128,getTxt);
				arrIndexEnd.Add(new FlagItem(A0128Pos,A0128));


				// Gender is the first of the two characters found past index 0, with the male
				// character checked first. A text containing both characters anywhere, even inside
				// other words, yields the male value. Only the local A0102Pos is moved; the
				// FlagItem already in arrIndexEnd keeps the label's original position.
				string getxingbie1="男";
				string getxingbie2="女";
				int Posxingbie1=base1.GetMatchIndex(getxingbie1,getTxt);
				int Posxingbie2=base1.GetMatchIndex(getxingbie2,getTxt);
				string getxingbie="";
				if(Posxingbie1>0)
				{
					getxingbie=getxingbie1;
					A0102Pos=Posxingbie1-A0102.Length;
				}
				else if(Posxingbie2>0)
				{
					getxingbie=getxingbie2;
					A0102Pos=Posxingbie2-A0102.Length;
				}

				string getName="";
				// Name extraction, the pattern repeated for most fields below. It scans
				// arrIndexEnd for the smallest index greater than the label position and takes the
				// text between the label's end and that index, with colons removed. For example,
				// with the label at 10 (length 2) and the next label at 16, Substring(12, 4) is
				// taken.
				if(A0101Pos>=0)
				{
					// 1000000 acts as "no later label found"; any real label index found after the
					// field's label replaces it.
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0101Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					// When no later label exists, NextMatchPos stays 1000000 and this length test
					// fails for ordinary texts. For example, with a 500-character text and the
					// label at 10, 1000000-10-2 is not below 500, so the name stays empty.
					if(getTxt.Length>NextMatchPos-A0101Pos-A0101.Length)
					{
						getName=getTxt.Substring(A0101Pos+A0101.Length,NextMatchPos-A0101Pos-A0101.Length).Replace("：","").Replace(":","");
					}
					// Only the first three characters are kept, and a full-width opening
					// parenthesis is then removed. A value such as "ABCD" becomes "ABC".
					if(getName.Length>3)
					{
						getName=getName.Substring(0,3);
					}
					getName=getName.Replace("（","");

				}

				//地址获取
				string getAddr="";//通讯地址
				string getdizhi="";//居住地
				// Residence value from the 居住地 label, or from the mailing-address label when that
				// label is not found past index 0. Either result is stored through getdizhi, not
				// getAddr.
				if(A0103Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0103Pos && tempitem.Index<NextMatchPos)
						{

							// A following 地址 label does not end the residence value, so any text
							// after an address label is kept, up to the next other label.
							if(tempitem.Value=="地址")
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(getTxt.Length>NextMatchPos-A0103Pos-A0103.Length)
					{
						getdizhi=getTxt.Substring(A0103Pos+A0103.Length,NextMatchPos-A0103Pos-A0103.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A01TelPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01TelPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}

					if(getTxt.Length>NextMatchPos-A01TelPos-A01Tel.Length)
					{
						getdizhi=getTxt.Substring(A01TelPos+A01Tel.Length,NextMatchPos-A01TelPos-A01Tel.Length).Replace("：","").Replace(":","");
					}
				}
				// Birth text comes from the first label found among birth date, birth year-month,
				// the alternate spelling, then age. Only when none is found past index 0 does
				// getBirthForOther search the text some other way. With the age label, the stored
				// "birth" value is whatever follows the age label.
				string getBirth="";
				if(A0104Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0104Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}

					if(getTxt.Length>NextMatchPos-A0104Pos-A0104.Length)
					{
						getBirth=getTxt.Substring(A0104Pos+A0104.Length,NextMatchPos-A0104Pos-A0104.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A0104_2Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0104_2Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(getTxt.Length>NextMatchPos-A0104_2Pos-A0104_2.Length)
					{
						getBirth=getTxt.Substring(A0104_2Pos+A0104_2.Length,NextMatchPos-A0104_2Pos-A0104_2.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A01BirthPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01BirthPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(getTxt.Length>NextMatchPos-A01BirthPos-A01Birth.Length)
					{
						getBirth=getTxt.Substring(A01BirthPos+A01Birth.Length,NextMatchPos-A01BirthPos-A01Birth.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A0108Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0108Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(getTxt.Length>NextMatchPos-A0108Pos-A0108.Length)
					{
						getBirth=getTxt.Substring(A0108Pos+A0108.Length,NextMatchPos-A0108Pos-A0108.Length).Replace("：","").Replace(":","");
					}
				}
				else
				{
					getBirth=base1.getBirthForOther(getTxt);
				}


				//----------------------唯一性验证
				string getEmailStr=base1.getEmail(getTxt).ToString();
				// The email string has phone-label words removed. 电话 is removed last, so the
				// longer labels that contain it are removed whole first. The cleaned value is both
				// the duplicate key and the value stored in A0122.
				getEmailStr=getEmailStr.Replace("移动电话","");
				getEmailStr=getEmailStr.Replace("家庭电话","");
				getEmailStr=getEmailStr.Replace("工作电话","");
				getEmailStr=getEmailStr.Replace("联系电话","");
				getEmailStr=getEmailStr.Replace("电话","");
				TDataAccess da=new TDataAccess();
				// Duplicate check in priority order: a non-blank email; otherwise name, gender and
				// birth all non-blank; otherwise subject plus whichever of those three are
				// non-empty. The email query compares A0122, and the second query compares A0101,
				// A0102 and A0103, which are the columns the insert below fills with those same
				// values.
				if(getEmailStr.Trim()!="")
				{
					string strSql="";
					strSql="select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='"+getEmailStr.Replace("'","''")+"'";
					object objGet=da.ExecuteScalar(strSql);
					if(objGet!=null)
					{
						SameResume=true;
						// Reaching this return skips the insert entirely; the caller must inspect
						// SameResume to tell a duplicate apart from a new row.
						SameResumeID=int.Parse(objGet.ToString());
						return true;
					}
				}
				else if(getName.Trim()!="" && getxingbie.Trim()!="" && getBirth.Trim()!="")
				{
					string strSql="";
					strSql="select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='"+SqlText(getName)+"' and A0102='"+SqlText(getxingbie)+"' and A0103='"+SqlText(getBirth)+"'";
					object objGet=da.ExecuteScalar(strSql);
					if(objGet!=null)
					{
						SameResume=true;
						SameResumeID=int.Parse(objGet.ToString());
						return true;
					}
				}
				else
				{
					// Last resort: match on the message subject, adding name, gender and birth
					// filters only for values that are non-empty. With all three empty, any active
					// row with the same subject counts as a duplicate.
					string strSql="";
					strSql="select ID from ZPResumeInfo where isnull(active,1)=1 and subject='"+SqlText(getSubject)+"' ";
					if(getName!="")
					{
						strSql+=" and A0101='"+SqlText(getName)+"'";
					}
					if(getxingbie!="")
					{
						strSql+=" and A0102='"+SqlText(getxingbie)+"'";
					}
					if(getBirth!="")
					{
						strSql+=" and A0103='"+SqlText(getBirth)+"'";
					}
					object objGet=da.ExecuteScalar(strSql);
					if(objGet!=null)
					{
						SameResume=true;
						SameResumeID=int.Parse(objGet.ToString());
						return true;
					}
				}

							
				//婚否
				string getHF="";
				// IndexOf must be above 0, so a marital-status word at the very start of the text
				// is not recognised. "Unmarried" is tested before "married", so a text containing
				// both yields "Unmarried". The result is written to column A0105.
				if(getTxt.IndexOf("未婚")>0)
				{
					getHF="未婚";
				}
				else if(getTxt.IndexOf("已婚")>0)
				{
					getHF="已婚";
				}

				//工作年限
				string getnianxian="";
				// Years of work come from four sources in order, each tried only while the value
				// is still blank: the regex helper, the 工作年限 label span, a fixed phrase list, and
				// finally the work-experience label span.
				getnianxian=GetnianxianJob(getTxt);
				if(getnianxian.Trim()=="" && A0105Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0105Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					// Unlike the name, this span is taken only when a later label was actually
					// found, so a years label that is the last label in the text yields nothing
					// here.
					if(NextMatchPos!=1000000)
					{
						getnianxian=getTxt.Substring(A0105Pos+A0105.Length,NextMatchPos-A0105Pos-A0105.Length).Replace("：","").Replace(":","");
					}

				}

				// Fixed phrases are tried in array order and the first one found past index 0
				// wins. Longer phrases precede their shorter forms, such as "一年以上" and "一年半"
				// before "一年", so that "一年以上" is not read as "一年".
				if(getnianxian.Trim()=="")
				{
					string getTJ1="在读学生";
					string getTJ2="应届毕业生";
					string getTJ3="一年以上";
					string getTJ4="二年以上";
					string getTJ5="三年以上";
					string getTJ6="五年以上";
					string getTJ7="八年以上";
					string getTJ8="十年以上";
					string getTJ9="一年半";
					string getTJ10="一年";
					string getTJ11="二年半";
					string getTJ12="二年";
					string getTJ13="三年半";
					string getTJ14="三年";
					string getTJ15="四年半";
					string getTJ16="四年";
					string getTJ17="五年半";
					string getTJ18="五年";
					string getTJ19="半年";

					string[] arrGetTj={getTJ1,getTJ2,getTJ3,getTJ4,getTJ5,getTJ6,getTJ7,getTJ8,getTJ9,getTJ10
										  ,getTJ11,getTJ12,getTJ13,getTJ14,getTJ15,getTJ16,getTJ17,getTJ18,getTJ19};
					// The phrase list is consulted only when a basic-information or
					// personal-information heading appears past index 0, so a bare phrase in free
					// text without such a heading is ignored.
					if(base1.GetMatchIndex(A01Head,getTxt)>0 || base1.GetMatchIndex("个人信息",getTxt)>0)
					{
						for(int tj=0;tj<arrGetTj.Length;tj++)
						{
							if(base1.GetMatchIndex(arrGetTj[tj].ToString(),getTxt)>0)
							{
								getnianxian=arrGetTj[tj].Trim().ToString();
								break;
							}
						}
					}
				}

				// The final fallback is used only when the self-evaluation label lies after the
				// chosen work-experience label, so the span between them is taken as the years
				// value.
				if(getnianxian.Trim()=="" && A01JYJZPos>0 && A01ZWPos>A01JYJZPos)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01JYJZPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos!=1000000)
					{
						getnianxian=getTxt.Substring(A01JYJZPos+A01JYJZ.Length,NextMatchPos-A01JYJZPos-A01JYJZ.Length).Replace("：","").Replace(":","");
					}

				}

				//目前年薪
				string getnianxin="";
				string getprofession="";
				// Current annual salary is the span after its label. When no later label exists,
				// the 1000000 sentinel makes the length test false for ordinary texts, so the
				// value stays empty.
				if(A0109Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0109Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos-A0109Pos-A0109.Length<getTxt.Length)
					{
						getnianxin=getTxt.Substring(A0109Pos+A0109.Length,NextMatchPos-A0109Pos-A0109.Length).Replace("：","").Replace(":","");
					}
				}
				//专业
				getprofession="";
				// Major is taken from the first education-section label found: 教育背景, then 教育经历,
				// then 教育培训. A following 专业 label does not end the span, so the whole education
				// block up to the next other label is stored as the major.
				if(A01XYbckPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01XYbckPos && tempitem.Index<NextMatchPos)
						{
							if(tempitem.Value=="专业")
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos-A01XYbckPos-A01XYbck.Length<getTxt.Length)
					{
						getprofession=getTxt.Substring(A01XYbckPos+A01XYbck.Length,NextMatchPos-A01XYbckPos-A01XYbck.Length).Replace("：","").Replace(":","");
					}

				}
				else if(A01XYjlPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01XYjlPos && tempitem.Index<NextMatchPos)
						{
							if(tempitem.Value=="专业")
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos-A01XYjlPos-A01XYjl.Length<getTxt.Length)
					{
						getprofession=getTxt.Substring(A01XYjlPos+A01XYjl.Length,NextMatchPos-A01XYjlPos-A01XYjl.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A01XYpxPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01XYpxPos && tempitem.Index<NextMatchPos)
						{
							if(tempitem.Value=="专业")
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos-A01XYpxPos-A01XYpx.Length<getTxt.Length)
					{
						getprofession=getTxt.Substring(A01XYpxPos+A01XYpx.Length,NextMatchPos-A01XYpxPos-A01XYpx.Length).Replace("：","").Replace(":","");
					}
				}


				string getPhone="";
				string getReserve="";
				DateTime mydt=DateTime.Now;
				// The current time string is stored in the value slot commented as time needed to
				// start work (column A0117), not any value read from the résumé.
				string getTakeJobTime=mydt.ToString("yyyy-MM-dd HH:mm:ss");
				//移动电话
				if(A0118Pos>0)
				{
					// The mobile-phone value skips any FlagItem whose text is exactly 电话 as an end
					// marker; every other recorded label ends it.
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0118Pos && tempitem.Index<NextMatchPos)
						{
							if(tempitem.Value=="电话")
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					// When a later label exists, the span up to it is used. Otherwise NextMatchPos
					// is still 1000000 and the else branch takes everything to the end of the
					// text. For example, with a 100-character text and the label at 80 (length 4),
					// Substring(84, 16) is used.
					if(NextMatchPos-A0118Pos-A0118.Length<getTxt.Length)
					{
						getPhone=getTxt.Substring(A0118Pos+A0118.Length,NextMatchPos-A0118Pos-A0118.Length).Replace("：","").Replace(":","");
					}
					else if(NextMatchPos==1000000)
					{
						getPhone=getTxt.Substring(A0118Pos+A0118.Length,getTxt.Length-A0118Pos-A0118.Length).Replace("：","").Replace(":","");
					}

				}
				// The contact-number fallbacks run only when the mobile, home and company phone
				// labels are all exactly absent (-1). In that case they try 联系电话, then 家庭电话, then
				// 手机, and finally the 11–12 digit regex if the value is still blank.
				if(A0118Pos==-1 && A0122Pos==-1 && A01Tel1Pos==-1)
				{
					if(A0113Pos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A0113Pos && tempitem.Index<NextMatchPos)
							{
								// A following 家庭电话 label does not end the contact number, so both
								// numbers can end up in one value.
								if(tempitem.Value==A0109_2)
								{
									continue;
								}
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						
						// With no later label, at most 11 characters after the label are taken.
						// For example, with the label at 90 (length 4) in a 100-character text,
						// only the remaining 6 characters are taken.
						if(NextMatchPos==1000000 || NextMatchPos-A0113Pos-A0113.Length>getTxt.Length)
						{
							getPhone=getTxt.Substring(A0113Pos+A0113.Length,Math.Min(11,getTxt.Length-A0113Pos-A0113.Length)).Replace("：","").Replace(":","");
						}
						else
						{
							getPhone=getTxt.Substring(A0113Pos+A0113.Length,NextMatchPos-A0113Pos-A0113.Length).Replace("：","").Replace(":","");
						}
					
					}
					else if(A0109_2Pos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A0109_2Pos && tempitem.Index<NextMatchPos)
							{
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						
						if(NextMatchPos==1000000 || NextMatchPos-A0109_2Pos-A0109_2.Length>getTxt.Length)
						{
							getPhone=getTxt.Substring(A0109_2Pos+A0109_2.Length,Math.Min(11,getTxt.Length-A0109_2Pos-A0109_2.Length)).Replace("：","").Replace(":","");
						}
						else
						{
							getPhone=getTxt.Substring(A0109_2Pos+A0109_2.Length,NextMatchPos-A0109_2Pos-A0109_2.Length).Replace("：","").Replace(":","");
						}
					}
					else if(A0118_2Pos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A0118_2Pos && tempitem.Index<NextMatchPos)
							{
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						
						if(NextMatchPos==1000000 || NextMatchPos-A0118_2Pos-A0118_2.Length>getTxt.Length)
						{
							getPhone=getTxt.Substring(A0118_2Pos+A0118_2.Length,Math.Min(11,getTxt.Length-A0118_2Pos-A0118_2.Length)).Replace("：","").Replace(":","");
						}
						else
						{
							getPhone=getTxt.Substring(A0118_2Pos+A0118_2.Length,NextMatchPos-A0118_2Pos-A0118_2.Length).Replace("：","").Replace(":","");
						}
					}
					if(getPhone.Trim()=="")
					{
						// Used only inside the all-labels-absent branch, so a text with a mobile
						// label but no value after it is not searched by regex.
						getPhone=Getphone51job(getTxt);
					}
				}
			
				//过滤数据
				getPhone=Regex.Replace(getPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
				// After the regex above deletes every character outside 0x00–0xFF and every ASCII
				// letter, digits, spaces and punctuation remain; "138abc 0001" becomes "138 0001".
				// A result longer than 20 characters is then cut to its first 18.
				if(getPhone.Length>20)
				{
					getPhone=getPhone.Substring(0,18);
				}


				string getHJS="";//户口所在地
				// Hukou is checked with 户口所在地 before 户口. The shorter label is part of the longer
				// one, so both can be found at the same place, and the longer label must win to
				// avoid including its tail in the value.
				if(A0107_2Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0107_2Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos==1000000 ||  NextMatchPos-A0107_2Pos-A0107_2.Length>getTxt.Length)
					{
						// With no later label, at most four characters after the longer hukou
						// label are taken. The other hukou sources (户口, 原籍, 籍贯, 户籍) are used only
						// when a later label bounds them.
						getHJS=getTxt.Substring(A0107_2Pos+A0107_2.Length,Math.Min(4,getTxt.Length-A0107_2Pos-A0107_2.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						getHJS=getTxt.Substring(A0107_2Pos+A0107_2.Length,NextMatchPos-A0107_2Pos-A0107_2.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A0107Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0107Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getHJS=getTxt.Substring(A0107Pos+A0107.Length,NextMatchPos-A0107Pos-A0107.Length).Replace("：","").Replace(":","");
					}

				}
				else if(A0130Pos>0)
				{
					int NextMatchPos2=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0130Pos && tempitem.Index<NextMatchPos2)
						{
							NextMatchPos2=tempitem.Index;
							string tempInde2=tempitem.Value;
						}
					}
					if(NextMatchPos2!=1000000 )
					{
						getHJS=getTxt.Substring(A0130Pos+A0130.Length,NextMatchPos2-A0130Pos-A0130.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A0116Pos>0)
				{
					int NextMatchPos2=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0116Pos && tempitem.Index<NextMatchPos2)
						{
							NextMatchPos2=tempitem.Index;
							string tempInde2=tempitem.Value;
						}
					}
					if(NextMatchPos2!=1000000 )
					{
						getHJS=getTxt.Substring(A0116Pos+A0116.Length,NextMatchPos2-A0116Pos-A0116.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A01HRPos>0)
				{
					int NextMatchPos2=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01HRPos && tempitem.Index<NextMatchPos2)
						{
							NextMatchPos2=tempitem.Index;
							string tempInde2=tempitem.Value;
						}
					}
					if(NextMatchPos2!=1000000 )
					{
						getHJS=getTxt.Substring(A01HRPos+A01HR.Length,NextMatchPos2-A01HRPos-A01HR.Length).Replace("：","").Replace(":","");
					}
				}

				//学历
				string XueliWgx="";
				// Education level comes from getXueLiWgx2 first. Only when that is empty or the
				// not-filled marker does the code read the 学历以及专业 span, or else the 学历 span. If
				// the value is still empty or the marker, getXueLiWgx2 is called once more.
				XueliWgx=base1.getXueLiWgx2(getTxt);
				if(XueliWgx=="" || XueliWgx=="未填写")
				{
					if(A01XYandZYPos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A01XYandZYPos && tempitem.Index<NextMatchPos)
							{
								// A following 专业 label does not end the education-and-major span,
								// so both level and major stay in one value.
								if(tempitem.Value==A0112)
								{
									continue;
								}
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						
						if(NextMatchPos!=1000000)
						{
							XueliWgx=getTxt.Substring(A01XYandZYPos+A01XYandZY.Length,NextMatchPos-A01XYandZYPos-A01XYandZY.Length).Replace("：","").Replace(":","");
						}

					}
					else if(A0110Pos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A0110Pos && tempitem.Index<NextMatchPos)
							{
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						
						if(NextMatchPos-A0110Pos-A0110.Length<getTxt.Length)
						{
							XueliWgx=getTxt.Substring(A0110Pos+A0110.Length,NextMatchPos-A0110Pos-A0110.Length).Replace("：","").Replace(":","");
						}

					}
				}

				if(XueliWgx=="" || XueliWgx=="未填写")
				{
					XueliWgx=base1.getXueLiWgx2(getTxt);
				}


				// A01 is the comma-separated SQL value list for the fourteen personal columns,
				// each wrapped in single quotes. Its order must match positions 6–19 of strField
				// below: name→A0101, gender→A0102, birth→A0103, residence→A0112, salary→A0109,
				// major→A0110, email→A0122, and so on.
				A01=""
					+"'"+SqlText(getName)+"'"//姓名
					+",'"+SqlText(getxingbie)+"'" //性别
					+",'"+SqlText(getBirth)+"'" //生日
					+",'"+SqlText(getdizhi)+"'" //居住地
					+",'"+SqlText(getnianxin)+"'"; //目前年薪
				A01=A01+",'"+SqlText(getprofession)+"'"; //专业
				A01=A01+",'"+SqlText(getEmailStr)+"'" ;//Email
				A01=A01+",'"+getReserve+"'";
				A01=A01+",'"+getTakeJobTime+"'"; //到岗所需时间
				A01=A01+",'"+SqlText(getPhone)+"'"; //手机

				A01=A01+",'"+SqlText(getnianxian)+"'"; //工作年限
				A01=A01+",'"+SqlText(getHJS)+"'";  //户籍
				// getAddr is never assigned after being initialised, so A0125 first receives an
				// empty string; the post-insert update then overwrites A0125 with the new row ID.
				A01=A01+",'"+getAddr+"'"; //通讯地址
				A01=A01+",'"+SqlText(XueliWgx)+"'"; //学历

				base1.GetMatchIndex(A01Intention,getTxt);

				//--------------------------------------------
				//期望工作类型:全职
				//期望工作性质:全职 定位职位:***
				//期望职位:银行客户经理
				//期望工作地点:赤峰
				//期望从事行业:母婴/儿童用品;3C数码/电器/办公设备;租赁服务
				//期望月薪:3000-5000

				string getType="全职";
				string getType2="兼职";
				string getType3="全/兼职";
				string getType4="";//期望工作类型


				// The first work type found past index 0 wins. The combined full/part-time form is
				// tested before plain part-time because it contains the part-time word; the
				// full-time word is tested first because the combined form does not contain it.
				string[] arrGetWorkType={getType,getType3,getType2};
				for(int wg=0;wg<arrGetWorkType.Length;wg++)
				{
					if(base1.GetMatchIndex(arrGetWorkType[wg].ToString(),getTxt)>0)
					{
						getType4=arrGetWorkType[wg].ToString();
						break;
					}
				}

				// When 期望从事职业 is not found, 寻求职位 is tried as the desired-position label. That
				// position is not added to arrIndexEnd, so it never ends another field.
				if(A01Job2Pos<0)
				{
					A01Job2Pos=base1.GetMatchIndex("寻求职位",getTxt);
				}
				string getHyzp="";//期望行业
				string getBuilding="";//期望地点
				string getMoneyqw="";//期望月薪
				string getZpzw="";//期望职位

				// Desired industry, location and salary are read from their primary labels first.
				// The fallback labels below (期望行业, 期望工作地点, 期望薪资 then 期望月薪, and 期望职位) are used only
				// when the primary label is entirely absent (<0), not merely when its value came
				// out empty.
				if(A0125_3Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0125_3Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getHyzp=getTxt.Substring(A0125_3Pos+A0125_3.Length,NextMatchPos-A0125_3Pos-A0125_3.Length).Replace("：","").Replace(":","");
					}

				}
				if(A0125_4Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0125_4Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getBuilding=getTxt.Substring(A0125_4Pos+A0125_4.Length,NextMatchPos-A0125_4Pos-A0125_4.Length).Replace("：","").Replace(":","");
					}

				}

				if(A0125_5Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0125_5Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getMoneyqw=getTxt.Substring(A0125_5Pos+A0125_5.Length,NextMatchPos-A0125_5Pos-A0125_5.Length).Replace("：","").Replace(":","");
					}

				}
				
				if(A01Job2Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01Job2Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos-A01Job2Pos-A01Job2.Length<getTxt.Length)
					{
						getZpzw=getTxt.Substring(A01Job2Pos+A01Job2.Length,NextMatchPos-A01Job2Pos-A01Job2.Length).Replace("：","").Replace(":","");
					}

				}

				if(A0125_3Pos<0 && A01IndusPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01IndusPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getHyzp=getTxt.Substring(A01IndusPos+A01Indus.Length,NextMatchPos-A01IndusPos-A01Indus.Length).Replace("：","").Replace(":","");
					}

				}
				if(A0125_4Pos<0 && A01AddrPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01AddrPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getBuilding=getTxt.Substring(A01AddrPos+A01Addr.Length,NextMatchPos-A01AddrPos-A01Addr.Length).Replace("：","").Replace(":","");
					}

				}

				// Salary fallback: 期望薪资 is used if found, otherwise 期望月薪. These spans use the
				// length test, so a salary label with no later label normally yields nothing.
				if(A0125_5Pos<0)
				{
					if(A01MoneyPos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A01MoneyPos && tempitem.Index<NextMatchPos)
							{
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						if(NextMatchPos-A01MoneyPos-A01Money.Length<getTxt.Length)
						{
							getMoneyqw=getTxt.Substring(A01MoneyPos+A01Money.Length,NextMatchPos-A01MoneyPos-A01Money.Length).Replace("：","").Replace(":","");
						}
					}
					else if(A0120_2Pos>0)
					{
						int NextMatchPos=1000000;
						foreach(FlagItem tempitem in arrIndexEnd)
						{
							if(tempitem.Index>A0120_2Pos && tempitem.Index<NextMatchPos)
							{
								NextMatchPos=tempitem.Index;
								string tempInde=tempitem.Value;
							}
						}
						if(NextMatchPos-A0120_2Pos-A0120_2.Length<getTxt.Length)
						{
							getMoneyqw=getTxt.Substring(A0120_2Pos+A0120_2.Length,NextMatchPos-A0120_2Pos-A0120_2.Length).Replace("：","").Replace(":","");
						}
					}


				}
				if(A01Job2Pos<0 && A01JobPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01JobPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					
					if(NextMatchPos!=1000000)
					{
						getZpzw=getTxt.Substring(A01JobPos+A01Job.Length,NextMatchPos-A01JobPos-A01Job.Length).Replace("：","").Replace(":","");
					}
				}


				TDataAccess daInsert=new TDataAccess();
				try
				{
					string getCreUser="";
					getCreUser=getUser;
					// An empty getDate becomes the current time. Any other value is parsed with
					// Convert.ToDateTime and reformatted; a value that cannot be parsed throws, is
					// caught below and makes the method return false with no row inserted.
					if(getDate=="")
					{
						mydt=DateTime.Now;
						getDate=mydt.ToString("yyyy-MM-dd HH:mm:ss");
					}
					else
					{
						mydt=Convert.ToDateTime(getDate);
						getDate=mydt.ToString("yyyy-MM-dd HH:mm:ss");
					}

					A02="";
					// A02 prepends the five job-intention values (A0201–A0205) to A01 and appends
					// CreUser, subject, RDate and the marital status for A0105. That gives 23
					// values to match the 23 column names in strField.
					A02=A02+"'"+SqlText(getType4)+"'" //期望工作类型
						+",'"+SqlText(getBuilding)+"'"; //期望地点
					A02=A02+",'"+SqlText(getHyzp)+"'" //期望行业
						+",'"+SqlText(getZpzw)+"'" //期望职位
						+",'"+SqlText(getMoneyqw)+"'"; //期望月薪
					A02=A02+","+A01+",'"+SqlText(getCreUser)+"','"+SqlText(getSubject)+"','"+getDate+"','"+getHF+"' ";
					
					string strField="";
					strField="A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
					strField+=",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105";
					// The insert and "select @@IDentity" run as one batch, so ExecuteScalar
					// returns the new row's identity value; a null result is treated as a failed
					// insert.
					string strSql="insert into ZPResumeInfo("+strField+")values("+A02+"); select @@IDentity ";
					object objGetID=daInsert.ExecuteScalar(strSql);
					if(objGetID!=null)
					{
						flag=true;
						try
						{
							string strForther="";
							// The section labels below are added to arrIndexEnd only now, so they
							// act as end markers solely for the work-experience span. They play no
							// part in the personal fields already parsed.
							int A03Pos=base1.GetMatchIndex(A01Intention,getTxt);
							arrIndexEnd.Add(new FlagItem(A03Pos,A01Intention));

							int posA05=-1;
							int posA06=-1;
							int posA07=-1;
							int posA08=-1;
							int posA09=-1;
							int posA10=-1;
							int posA12=-1;
							int posA13=-1;

							string getTxtTmp="";
							getTxtTmp=getTxt;
							posA05=base1.GetMatchIndex(A01Self,getTxtTmp);
							arrIndexEnd.Add(new FlagItem(posA05,A01Self));
							posA07=base1.GetMatchIndex(A01XM,getTxtTmp);
							arrIndexEnd.Add(new FlagItem(posA07,A01XM));
							posA08=base1.GetMatchIndex(A01JYJL,getTxtTmp);

							// If 教育经历 is absent, 教育背景 is searched instead and A01JYJL is
							// reassigned, so the FlagItem carries whichever education label was
							// actually used.
							if(posA08<0)
							{
								A01JYJL="教育背景"; 
								posA08=base1.GetMatchIndex(A01JYJL,getTxtTmp);
								arrIndexEnd.Add(new FlagItem(posA08,A01JYJL));
							}
							else
							{
								arrIndexEnd.Add(new FlagItem(posA08,A01JYJL));
							}


							posA09=base1.GetMatchIndex(A01ZS,getTxtTmp);
							arrIndexEnd.Add(new FlagItem(posA09,A01ZS));
							// The language-level label is searched from the education position
							// onward when education was found past index 0, so an earlier mention
							// before that section is ignored; IT技能 uses its last occurrence.
							if(posA08>0)
							{
								posA10=getTxtTmp.IndexOf(A01YP,posA08);
								arrIndexEnd.Add(new FlagItem(posA10,A01YP));
							}
							else
							{
								posA10=base1.GetMatchIndex(A01YP,getTxtTmp);
								arrIndexEnd.Add(new FlagItem(posA10,A01YP));
							}
							posA12=getTxtTmp.LastIndexOf(A01IT);
							arrIndexEnd.Add(new FlagItem(posA12,A01IT));
							posA13=base1.GetMatchIndex(A01PXJL,getTxtTmp);
							arrIndexEnd.Add(new FlagItem(posA13,A01PXJL));

							// The work-experience section start is searched after the
							// job-intention label when that label is found past index 0; otherwise
							// it is looked up across the whole text.
							if(A03Pos>0)
							{
								posA06=getTxtTmp.IndexOf(A01JY,A03Pos);
								arrIndexEnd.Add(new FlagItem(posA06,A01JY));
							}
							else
							{
								posA06=base1.GetMatchIndex(A01JY,getTxtTmp);
								arrIndexEnd.Add(new FlagItem(posA06,A01JY));
							}

							string strForther1="";
							string strForther2="";

							// A GetF2 result longer than 20 characters is cut to its first 8. For
							// example, 25 characters become 8, while 15 characters stay as they
							// are.
							strForther2=base1.GetF2(getTxt);
							if(strForther2.Length>20)
							{
								strForther2=strForther2.Substring(0,8);
							}

							// F1 is the work-experience section. A following 居住地 label does not
							// end it; any other recorded label does. Quotes are doubled here
							// directly because F1 is concatenated without SqlText.
							if(posA06>0)
							{
								int NextMatchPos=1000000;
								foreach(FlagItem tempitem in arrIndexEnd)
								{
									if(tempitem.Index>posA06 && tempitem.Index<NextMatchPos)
									{
										if(tempitem.Value==A0103)
										{
											continue;
										}
										NextMatchPos=tempitem.Index;
										string tempInde=tempitem.Value;
									}
								}
								if(NextMatchPos!=1000000 && NextMatchPos-posA06-A01JY.Length<getTxtTmp.Length)
								{
									strForther1=getTxtTmp.Substring(posA06+A01JY.Length,NextMatchPos-posA06-A01JY.Length).Replace("'","''");
								}
								else if(NextMatchPos==1000000)
								{
									// With no later label, the section runs to the end of the text
									// but is capped at 800 characters before its quotes are
									// doubled.
									strForther1=getTxtTmp.Substring(posA06+A01JY.Length,getTxtTmp.Length-posA06-A01JY.Length);
									if(strForther1.Length>800)
									{
										strForther1=strForther1.Substring(0,800);
									}
									strForther1=strForther1.Replace("'","''");
								}

							}
							else if(A01JYexpPos>0)
							{
								// Used only when no work-experience label is found past index 0;
								// the same bounding and 800-character cap apply to the 工作经历 label.
								int NextMatchPos=1000000;
								foreach(FlagItem tempitem in arrIndexEnd)
								{
									if(tempitem.Index>A01JYexpPos && tempitem.Index<NextMatchPos)
									{
										if(tempitem.Value==A0103)
										{
											continue;
										}
										NextMatchPos=tempitem.Index;
										string tempInde=tempitem.Value;
									}
								}
								if(NextMatchPos!=1000000 && NextMatchPos-A01JYexpPos-A01JYexp.Length<getTxtTmp.Length)
								{
									strForther1=getTxtTmp.Substring(A01JYexpPos+A01JYexp.Length,NextMatchPos-A01JYexpPos-A01JYexp.Length).Replace("'","''");
								}
								else if(NextMatchPos==1000000)
								{
									strForther1=getTxtTmp.Substring(A01JYexpPos+A01JYexp.Length,getTxtTmp.Length-A01JYexpPos-A01JYexp.Length);
									if(strForther1.Length>800)
									{
										strForther1=strForther1.Substring(0,800);
									}
									strForther1=strForther1.Replace("'","''");
								}
							}

							// 附加信息 is added as an end marker after F1 has already been computed,
							// so it has no effect on the spans above.
							string A01Extra="附加信息";
							int A01ExtraPos=base1.GetMatchIndex(A01Extra,getTxt);
							arrIndexEnd.Add(new FlagItem(A01ExtraPos,A01Extra));

							// The new row's A0125 is set to its own ID, replacing the empty
							// address stored by the insert, and F1 and F2 are set.
							strForther
								="update ZPResumeInfo set A0125='"+objGetID.ToString()+"',F1='"+strForther1+"',F2='"+SqlText(strForther2)+"' where ID="+objGetID.ToString();
							// The full text is stored with name, email and phone appended,
							// separated by "$$$". In those three appended values, single quotes
							// become the typographic right quote rather than being doubled, so the
							// stored values differ from the originals.
							strForther
								=strForther+" insert into ZPResumeInfo_3 (ResumeID,Content) values ("+objGetID.ToString()+",'"+getTxt.Replace("'","''")
								+"$$$"+getName.Replace("'","’")+"$$$"+getEmailStr.Replace("'","’")+"$$$"+getPhone.Replace("'","’")+"$$$')";
							// Both statements run in one ExecuteNonQuery batch. An exception here
							// is swallowed by the empty catch, so flag stays true even if the
							// update or the ZPResumeInfo_3 insert fails.
							daInsert.ExecuteNonQuery(strForther);

						}
						catch(Exception exc1)
						{

						}
					}
					else
					{
						flag=false;
					}
				}
				catch
				{
					// Covers a failed date parse, a failed insert, and any exception raised before
					// the insert result is read.
					flag=false;
				}
			}
			catch(Exception exc)
			{
				// Any exception during parsing or the duplicate check lands here, so the caller
				// sees false without further detail.
				flag=false;
			}
			// The value is true after a successful insert, false after any failure; duplicates
			// returned true earlier.
			return flag;

		}

		/// <summary>
		/// Variant used with a mail MessageID and a résumé file name. It adds MessageID and
		/// ResumeName (column A0123) to the insert and skips the email-based duplicate check. The
		/// parsing and duplicate-check section is not inside a try here, so exceptions before the
		/// insert propagate to the caller.
		/// </summary>
		public bool Flag20Info(string getTxt,string getUser,string MessageID,string ResumeName, string subject,string Date)
		{
			bool flag=false;
			GetBaseInfo base1=new GetBaseInfo();
			ClearHtml cl=new ClearHtml();

			//--------------------------------------------
			string A01="";
			string A02="";
			string A01Head="基本信息";
			string A01Intention="求职意向";
			string A01Self="自我评价";
			string A01JY="工作经验";
			string A01XM="项目经验";
			string A01JYJL="教育经历";
			string A01ZS="证书";
			string A01YP="语言水平";
			string A01IT="IT技能";
			string A01PXJL="培训经历";
			int PosBase=base1.GetMatchIndex(A01Head,getTxt);
			if(PosBase<0)
			{
				PosBase=base1.GetMatchIndex("个人信息",getTxt);
			}

			//A0101
			ArrayList arrIndexEnd=new ArrayList();
			string A0101="姓名";
			string A0102="性别";
			string A0103="居住地";
			string A0105="工作年限";
			string A0107="户口";
			string A0109="目前年薪";
			//A0105 A0125 A0102 住址  邮编 家庭电话 移动电话  个人主页 公司电话 传呼机 证件类型 证件号 毕业学校 学历 联系电话 年龄
			string A0125="地址";
			string A0124="邮编";
			string A0122="家宅电话";
			string A0118="移动电话";
			string A0119="个人主页";
			string A01Tel1="公司电话";
			string A0121="传呼机";
			string A0123="证件类型";
			string A0120="证件号";
			string A0114="毕业学校";
			string A0110="学历";
			string A0113="联系电话";
			string A0108="年龄";
			string A01Type="工作类型";
			string A01Edu="教育程度";
			string A01Job="期望职位";
			string A01Money="期望薪资";
			string A01Addr="期望工作地点";
			string A01Indus="期望行业";
			string A01Skill="职业专长";
			string A0127="电子邮箱";
			string A0109_2="家庭电话";
			string A01ZP="求职意向";


			string A01Enter="到岗所需时间";
			string A0104="出生日期";
			string A01Tel="通讯地址";
			string A0112="专业";
			string A0104_2="出生年月";
			string A01Birth="出身年月";
			string A01JYJZ="工作经验";
			string A01XYandZY="学历以及专业";
			string A0127_2="E-mail";
			string A0130="原籍";
			string A0131="政治面貌";
			string A01BYYX="毕业院校";

			string A01ZW="自我评价";
			string A01XYbck="教育背景";
			string A01XYjl="教育经历";
			string A01XM1="项目经验";
			string A01YP2="语言水平";

			string A0125_2="现居住地";
			string A0118_2="手机";

			string A0127_3="Email";
			string A01IT2="IT技能";
			string A01Email="电子邮件";
			string A01TechSkill="特长技能";
			string A0116="籍贯";
			string A0125_3="期望从事行业";
			string A0125_4="要求工作地点";
			string A0125_5="期望工资";
			string A01Job2="期望从事职业";
			string A0120_2="期望月薪";
			string A01Type2="期望企业类型";
			string A01Tech="技术特长";
			string A01JYexp="工作经历";
			string A0131_2="国籍";
			string A0107_2="户口所在地";
			string A0107_3="婚姻状况";
			string A01XYpx="教育培训";
			string A0113_2="联系方式";
			string A0117="所在地区";
			string A0128="健康状况";
			string A0128_2="婚否";
			string A0115="身高";
			string A01HR="户籍";


			// Label positions are collected exactly as in the first overload, though 婚否, 身高 and 户籍
			// are added in a different order. Order does not matter because each lookup takes the
			// minimum later index.
			int A0101Pos=base1.GetMatchIndex(A0101,getTxt);
			arrIndexEnd.Add(new FlagItem(A0101Pos,A0101));
			int A0102Pos=base1.GetMatchIndex(A0102,getTxt);
			arrIndexEnd.Add(new FlagItem(A0102Pos,A0102));
			int A0103Pos=base1.GetMatchIndex(A0103,getTxt);
			arrIndexEnd.Add(new FlagItem(A0103Pos,A0103));
			int A0105Pos=base1.GetMatchIndex(A0105,getTxt);
			arrIndexEnd.Add(new FlagItem(A0105Pos,A0105));
			int A0107Pos=base1.GetMatchIndex(A0107,getTxt);
			arrIndexEnd.Add(new FlagItem(A0107Pos,A0107));
			int A0109Pos=base1.GetMatchIndex(A0109,getTxt);
			arrIndexEnd.Add(new FlagItem(A0109Pos,A0109));
			int A0125Pos=base1.GetMatchIndex(A0125,getTxt);
			arrIndexEnd.Add(new FlagItem(A0125Pos,A0125));
			int A0124Pos=base1.GetMatchIndex(A0124,getTxt);
			arrIndexEnd.Add(new FlagItem(A0124Pos,A0124));
			int A0118Pos=base1.GetMatchIndex(A0118,getTxt);
			arrIndexEnd.Add(new FlagItem(A0118Pos,A0118));
			int A0122Pos=base1.GetMatchIndex(A0122,getTxt);
			arrIndexEnd.Add(new FlagItem(A0122Pos,A0122));
			int A0119Pos=base1.GetMatchIndex(A0119,getTxt);
			arrIndexEnd.Add(new FlagItem(A0119Pos,A0119));
			int A01Tel1Pos=base1.GetMatchIndex(A01Tel1,getTxt);
			arrIndexEnd.Add(new FlagItem(A01Tel1Pos,A01Tel1));
			int A0121Pos=base1.GetMatchIndex(A0121,getTxt);
			arrIndexEnd.Add(new FlagItem(A0121Pos,A0121));
			int A0123Pos=base1.GetMatchIndex(A0123,getTxt);
			arrIndexEnd.Add(new FlagItem(A0123Pos,A0123));
			int A0120Pos=base1.GetMatchIndex(A0120,getTxt);
			arrIndexEnd.Add(new FlagItem(A0120Pos,A0120));
			int A0114Pos=base1.GetMatchIndex(A0114,getTxt);
			arrIndexEnd.Add(new FlagItem(A0114Pos,A0114));
			int A0110Pos=base1.GetMatchIndex(A0110,getTxt);
			arrIndexEnd.Add(new FlagItem(A0110Pos,A0110));
			int A0113Pos=base1.GetMatchIndex(A0113,getTxt);
			arrIndexEnd.Add(new FlagItem(A0113Pos,A0113));
			int A0108Pos=base1.GetMatchIndex(A0108,getTxt);
			arrIndexEnd.Add(new FlagItem(A0108Pos,A0108));
			int A01TypePos=base1.GetMatchIndex(A01Type,getTxt);
			arrIndexEnd.Add(new FlagItem(A01TypePos,A01Type));
			int A01EduPos=base1.GetMatchIndex(A01Edu,getTxt);
			arrIndexEnd.Add(new FlagItem(A01EduPos,A01Edu));
			int A01JobPos=base1.GetMatchIndex(A01Job,getTxt);
			arrIndexEnd.Add(new FlagItem(A01JobPos,A01Job));
			int A01MoneyPos=base1.GetMatchIndex(A01Money,getTxt);
			arrIndexEnd.Add(new FlagItem(A01MoneyPos,A01Money));
			int A01AddrPos=base1.GetMatchIndex(A01Addr,getTxt);
			arrIndexEnd.Add(new FlagItem(A01AddrPos,A01Addr));
			int A01IndusPos=base1.GetMatchIndex(A01Indus,getTxt);
			arrIndexEnd.Add(new FlagItem(A01IndusPos,A01Indus));
			int A01SkillPos=base1.GetMatchIndex(A01Skill,getTxt);
			arrIndexEnd.Add(new FlagItem(A01SkillPos,A01Skill));
			int A0127Pos=base1.GetMatchIndex(A0127,getTxt);
			arrIndexEnd.Add(new FlagItem(A0127Pos,A0127));

			int A0109_2Pos=base1.GetMatchIndex(A0109_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0109_2Pos,A0109_2));
			int A01ZPPosPos=base1.GetMatchIndex(A01ZP,getTxt);
			arrIndexEnd.Add(new FlagItem(A01ZPPosPos,A01ZP));
			int A01EnterPos=base1.GetMatchIndex(A01Enter,getTxt);
			arrIndexEnd.Add(new FlagItem(A01EnterPos,A01Enter));
			int A0104Pos=base1.GetMatchIndex(A0104,getTxt);
			arrIndexEnd.Add(new FlagItem(A0104Pos,A0104));
			int A01TelPos=base1.GetMatchIndex(A01Tel,getTxt);
			arrIndexEnd.Add(new FlagItem(A01TelPos,A01Tel));
			int A0112Pos=base1.GetMatchIndex(A0112,getTxt);
			arrIndexEnd.Add(new FlagItem(A0112Pos,A0112));
			int A0104_2Pos=base1.GetMatchIndex(A0104_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0104_2Pos,A0104_2));
			int A01BirthPos=base1.GetMatchIndex(A01Birth,getTxt);
			arrIndexEnd.Add(new FlagItem(A01BirthPos,A01Birth));
			int A01JYJZPos=0;
			if(A01ZPPosPos>0)
			{
				A01JYJZPos=getTxt.IndexOf(A01JYJZ,A01ZPPosPos);
				arrIndexEnd.Add(new FlagItem(A01JYJZPos,A01JYJZ));
			}
			else
			{
				A01JYJZPos=getTxt.LastIndexOf(A01JYJZ);
				arrIndexEnd.Add(new FlagItem(A01JYJZPos,A01JYJZ));
			}


			int A01XYandZYPos=base1.GetMatchIndex(A01XYandZY,getTxt);
			arrIndexEnd.Add(new FlagItem(A01XYandZYPos,A01XYandZY));
			int A0127_2Pos=base1.GetMatchIndex(A0127_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0127_2Pos,A0127_2));
			int A0130Pos=base1.GetMatchIndex(A0130,getTxt);
			arrIndexEnd.Add(new FlagItem(A0130Pos,A0130));
			int A0131Pos=base1.GetMatchIndex(A0131,getTxt);
			arrIndexEnd.Add(new FlagItem(A0131Pos,A0131));
			int A01BYYXPos=base1.GetMatchIndex(A01BYYX,getTxt);
			arrIndexEnd.Add(new FlagItem(A01BYYXPos,A01BYYX));
			int A01ZWPos=base1.GetMatchIndex(A01ZW,getTxt);
			arrIndexEnd.Add(new FlagItem(A01ZWPos,A01ZW));
			int A01XYbckPos=base1.GetMatchIndex(A01XYbck,getTxt);
			arrIndexEnd.Add(new FlagItem(A01XYbckPos,A01XYbck));
			int A01XYjlPos=base1.GetMatchIndex(A01XYjl,getTxt);
			arrIndexEnd.Add(new FlagItem(A01XYjlPos,A01XYjl));
			int A01XM1Pos=base1.GetMatchIndex(A01XM1,getTxt);
			arrIndexEnd.Add(new FlagItem(A01XM1Pos,A01XM1));
			int A01YP2Pos=base1.GetMatchIndex(A01YP2,getTxt);
			arrIndexEnd.Add(new FlagItem(A01YP2Pos,A01YP2));
			int A0125_2Pos=base1.GetMatchIndex(A0125_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0125_2Pos,A0125_2));
			int A0118_2Pos=base1.GetMatchIndex(A0118_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0118_2Pos,A0118_2));
			int A0127_3Pos=getTxt.ToLower().IndexOf("email");
			arrIndexEnd.Add(new FlagItem(A0127_3Pos,A0127_3));
			int A01IT2Pos=getTxt.ToLower().IndexOf("it技能");
			arrIndexEnd.Add(new FlagItem(A01IT2Pos,A01IT2));
			int A01EmailPos=base1.GetMatchIndex(A01Email,getTxt);
			arrIndexEnd.Add(new FlagItem(A01EmailPos,A01Email));
			int A01TechSkillPos=base1.GetMatchIndex(A01TechSkill,getTxt);
			arrIndexEnd.Add(new FlagItem(A01TechSkillPos,A01TechSkill));
			int A0116Pos=base1.GetMatchIndex(A0116,getTxt);
			arrIndexEnd.Add(new FlagItem(A0116Pos,A0116));
			int A0125_3Pos=base1.GetMatchIndex(A0125_3,getTxt);
			arrIndexEnd.Add(new FlagItem(A0125_3Pos,A0125_3));
			int A0125_4Pos=base1.GetMatchIndex(A0125_4,getTxt);
			arrIndexEnd.Add(new FlagItem(A0125_4Pos,A0125_4));
			int A0125_5Pos=base1.GetMatchIndex(A0125_5,getTxt);
			arrIndexEnd.Add(new FlagItem(A0125_5Pos,A0125_5));
			int A01Job2Pos=base1.GetMatchIndex(A01Job2,getTxt);
			arrIndexEnd.Add(new FlagItem(A01Job2Pos,A01Job2));
			int A0120_2Pos=base1.GetMatchIndex(A0120_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0120_2Pos,A0120_2));
			int A01Type2Pos=base1.GetMatchIndex(A01Type2,getTxt);
			arrIndexEnd.Add(new FlagItem(A01Type2Pos,A01Type2));
			int A01TechPos=base1.GetMatchIndex(A01Tech,getTxt);
			arrIndexEnd.Add(new FlagItem(A01TechPos,A01Tech));
			int A01JYexpPos=base1.GetMatchIndex(A01JYexp,getTxt);
			arrIndexEnd.Add(new FlagItem(A01JYexpPos,A01JYexp));
			int A0131_2Pos=base1.GetMatchIndex(A0131_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0131_2Pos,A0131_2));
			int A0107_2Pos=base1.GetMatchIndex(A0107_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0107_2Pos,A0107_2));
			int A0107_3Pos=base1.GetMatchIndex(A0107_3,getTxt);
			arrIndexEnd.Add(new FlagItem(A0107_3Pos,A0107_3));
			int A01XYpxPos=base1.GetMatchIndex(A01XYpx,getTxt);
			arrIndexEnd.Add(new FlagItem(A01XYpxPos,A01XYpx));
			int A0113_2Pos=base1.GetMatchIndex(A0113_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0113_2Pos,A0113_2));
			int A0117Pos=base1.GetMatchIndex(A0117,getTxt);
			arrIndexEnd.Add(new FlagItem(A0117Pos,A0117));
			int A0128Pos=base1.GetMatchIndex(A0128,getTxt);
			arrIndexEnd.Add(new FlagItem(A0128Pos,A0128));
			int A0128_2Pos=base1.GetMatchIndex(A0128_2,getTxt);
			arrIndexEnd.Add(new FlagItem(A0128_2Pos,A0128_2));
			int A0115Pos=base1.GetMatchIndex(A0115,getTxt);
			arrIndexEnd.Add(new FlagItem(A0115Pos,A0115));
			int A01HRPos=base1.GetMatchIndex(A01HR,getTxt);
			arrIndexEnd.Add(new FlagItem(A01HRPos,A01HR));


			string getxingbie1="男";
			string getxingbie2="女";
			int Posxingbie1=base1.GetMatchIndex(getxingbie1,getTxt);
			int Posxingbie2=base1.GetMatchIndex(getxingbie2,getTxt);
			string getxingbie="";
			if(Posxingbie1>0)
			{
				getxingbie=getxingbie1;
				A0102Pos=Posxingbie1-A0102.Length;
			}
			else if(Posxingbie2>0)
			{
				getxingbie=getxingbie2;
				A0102Pos=Posxingbie2-A0102.Length;
			}

			string getName="";
			if(A0101Pos>=0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0101Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				// Same name extraction as in the first overload: the length test leaves the name
				// empty when no later label follows the name label in an ordinary-length text.
				if(getTxt.Length>NextMatchPos-A0101Pos-A0101.Length)
				{
					getName=getTxt.Substring(A0101Pos+A0101.Length,NextMatchPos-A0101Pos-A0101.Length).Replace("：","").Replace(":","");
				}
				if(getName.Length>3)
				{
					getName=getName.Substring(0,3);
				}
				getName=getName.Replace("（","");

			}

			//地址获取
			string getAddr="";//通讯地址
			string getdizhi="";//居住地
			if(A0103Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0103Pos && tempitem.Index<NextMatchPos)
					{

						if(tempitem.Value=="地址")
						{
							continue;
						}
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				// Here, and in most spans of this overload, a value is taken only when a later
				// label exists. The first overload instead uses a length comparison at these
				// points.
				if(NextMatchPos!=1000000)
				{
					getdizhi=getTxt.Substring(A0103Pos+A0103.Length,NextMatchPos-A0103Pos-A0103.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A01TelPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01TelPos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}

				if(NextMatchPos!=1000000)
				{
					getdizhi=getTxt.Substring(A01TelPos+A01Tel.Length,NextMatchPos-A01TelPos-A01Tel.Length).Replace("：","").Replace(":","");
				}
			}
			string getBirth="";
			if(A0104Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0104Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}

				if(NextMatchPos!=1000000)
				{
					getBirth=getTxt.Substring(A0104Pos+A0104.Length,NextMatchPos-A0104Pos-A0104.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A0104_2Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0104_2Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos!=1000000)
				{
					getBirth=getTxt.Substring(A0104_2Pos+A0104_2.Length,NextMatchPos-A0104_2Pos-A0104_2.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A01BirthPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01BirthPos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos!=1000000)
				{
					getBirth=getTxt.Substring(A01BirthPos+A01Birth.Length,NextMatchPos-A01BirthPos-A01Birth.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A0108Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0108Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos!=1000000)
				{
					getBirth=getTxt.Substring(A0108Pos+A0108.Length,NextMatchPos-A0108Pos-A0108.Length).Replace("：","").Replace(":","");
				}
			}
			else
			{
				getBirth=base1.getBirthForOther(getTxt);
			}


			//----------------------唯一性验证
			TDataAccess da=new TDataAccess();
			// Duplicate check without the email step: it matches on name, gender and birth when
			// all three are non-blank, otherwise on subject plus whichever of them are non-empty.
			if(getName.Trim()!="" && getxingbie.Trim()!="" && getBirth.Trim()!="")
			{
				string strSql="";
				strSql="select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='"+SqlText(getName)+"' and A0102='"+SqlText(getxingbie)+"' and A0103='"+SqlText(getBirth)+"'";
				object objGet=da.ExecuteScalar(strSql);
				if(objGet!=null)
				{
					SameResume=true;
					SameResumeID=int.Parse(objGet.ToString());
					return true;
				}
			}
			else
			{
				string strSql="";
				strSql="select ID from ZPResumeInfo where isnull(active,1)=1 and subject='"+SqlText(subject)+"' ";
				if(getName!="")
				{
					strSql+=" and A0101='"+SqlText(getName)+"'";
				}
				if(getxingbie!="")
				{
					strSql+=" and A0102='"+SqlText(getxingbie)+"'";
				}
				if(getBirth!="")
				{
					strSql+=" and A0103='"+SqlText(getBirth)+"'";
				}
				object objGet=da.ExecuteScalar(strSql);
				if(objGet!=null)
				{
					SameResume=true;
					SameResumeID=int.Parse(objGet.ToString());
					return true;
				}
			}

							
			//婚否
			string getHF="";
			if(getTxt.IndexOf("未婚")>0)
			{
				getHF="未婚";
			}
			else if(getTxt.IndexOf("已婚")>0)
			{
				getHF="已婚";
			}

			// The email is extracted only after the duplicate check here, because this overload
			// does not use it as a key; it is still stored in A0122 and appended to
			// ZPResumeInfo_3.
			string getEmailStr=base1.getEmail(getTxt).ToString();
			getEmailStr=getEmailStr.Replace("移动电话","");
			getEmailStr=getEmailStr.Replace("家庭电话","");
			getEmailStr=getEmailStr.Replace("工作电话","");
			getEmailStr=getEmailStr.Replace("联系电话","");
			getEmailStr=getEmailStr.Replace("电话","");

			//工作年限
			string getnianxian="";
			// Years-of-work resolution follows the same four-stage fallback as the first overload.
			getnianxian=GetnianxianJob(getTxt);
			if(getnianxian.Trim()=="" && A0105Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0105Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos!=1000000)
				{
					getnianxian=getTxt.Substring(A0105Pos+A0105.Length,NextMatchPos-A0105Pos-A0105.Length).Replace("：","").Replace(":","");
				}

			}

			if(getnianxian.Trim()=="")
			{
				string getTJ1="在读学生";
				string getTJ2="应届毕业生";
				string getTJ3="一年以上";
				string getTJ4="二年以上";
				string getTJ5="三年以上";
				string getTJ6="五年以上";
				string getTJ7="八年以上";
				string getTJ8="十年以上";
				string getTJ9="一年半";
				string getTJ10="一年";
				string getTJ11="二年半";
				string getTJ12="二年";
				string getTJ13="三年半";
				string getTJ14="三年";
				string getTJ15="四年半";
				string getTJ16="四年";
				string getTJ17="五年半";
				string getTJ18="五年";
				string getTJ19="半年";

				string[] arrGetTj={getTJ1,getTJ2,getTJ3,getTJ4,getTJ5,getTJ6,getTJ7,getTJ8,getTJ9,getTJ10
									  ,getTJ11,getTJ12,getTJ13,getTJ14,getTJ15,getTJ16,getTJ17,getTJ18,getTJ19};
				if(base1.GetMatchIndex(A01Head,getTxt)>0 || base1.GetMatchIndex("个人信息",getTxt)>0)
				{
					for(int tj=0;tj<arrGetTj.Length;tj++)
					{
						if(base1.GetMatchIndex(arrGetTj[tj].ToString(),getTxt)>0)
						{
							getnianxian=arrGetTj[tj].Trim().ToString();
							break;
						}
					}
				}
			}

			if(getnianxian.Trim()=="" && A01JYJZPos>0 && A01ZWPos>A01JYJZPos)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01JYJZPos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos!=1000000)
				{
					getnianxian=getTxt.Substring(A01JYJZPos+A01JYJZ.Length,NextMatchPos-A01JYJZPos-A01JYJZ.Length).Replace("：","").Replace(":","");
				}

			}

			//目前年薪
			string getnianxin="";
			string getprofession="";
			if(A0109Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0109Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos-A0109Pos-A0109.Length<getTxt.Length)
				{
					getnianxin=getTxt.Substring(A0109Pos+A0109.Length,NextMatchPos-A0109Pos-A0109.Length).Replace("：","").Replace(":","");
				}
			}
			//专业
			getprofession="";
			if(A01XYbckPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01XYbckPos && tempitem.Index<NextMatchPos)
					{
						if(tempitem.Value=="专业")
						{
							continue;
						}
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos-A01XYbckPos-A01XYbck.Length<getTxt.Length)
				{
					getprofession=getTxt.Substring(A01XYbckPos+A01XYbck.Length,NextMatchPos-A01XYbckPos-A01XYbck.Length).Replace("：","").Replace(":","");
				}

			}
			else if(A01XYjlPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01XYjlPos && tempitem.Index<NextMatchPos)
					{
						if(tempitem.Value=="专业")
						{
							continue;
						}
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos-A01XYjlPos-A01XYjl.Length<getTxt.Length)
				{
					getprofession=getTxt.Substring(A01XYjlPos+A01XYjl.Length,NextMatchPos-A01XYjlPos-A01XYjl.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A01XYpxPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01XYpxPos && tempitem.Index<NextMatchPos)
					{
						if(tempitem.Value=="专业")
						{
							continue;
						}
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
				if(NextMatchPos-A01XYpxPos-A01XYpx.Length<getTxt.Length)
				{
					getprofession=getTxt.Substring(A01XYpxPos+A01XYpx.Length,NextMatchPos-A01XYpxPos-A01XYpx.Length).Replace("：","").Replace(":","");
				}
			}


			string getPhone="";
			string getReserve="";
			DateTime mydt=DateTime.Now;
			string getTakeJobTime=mydt.ToString("yyyy-MM-dd HH:mm:ss");
			//移动电话
			if(A0118Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0118Pos && tempitem.Index<NextMatchPos)
					{
						if(tempitem.Value=="电话")
						{
							continue;
						}
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				// Unlike the first overload, a mobile label with no later label yields no value,
				// rather than the rest of the text.
				if(NextMatchPos!=1000000)
				{
					getPhone=getTxt.Substring(A0118Pos+A0118.Length,NextMatchPos-A0118Pos-A0118.Length).Replace("：","").Replace(":","");
				}

			}
			// The contact-number fallbacks, the 11-character cap and the regex last resort match
			// the first overload.
			if(A0118Pos==-1 && A0122Pos==-1 && A01Tel1Pos==-1)
			{
				if(A0113Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0113Pos && tempitem.Index<NextMatchPos)
						{
							if(tempitem.Value==A0109_2)
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
						
					if(NextMatchPos==1000000 || NextMatchPos-A0113Pos-A0113.Length>getTxt.Length)
					{
						getPhone=getTxt.Substring(A0113Pos+A0113.Length,Math.Min(11,getTxt.Length-A0113Pos-A0113.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						getPhone=getTxt.Substring(A0113Pos+A0113.Length,NextMatchPos-A0113Pos-A0113.Length).Replace("：","").Replace(":","");
					}
					
				}
				else if(A0109_2Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0109_2Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
						
					if(NextMatchPos==1000000 || NextMatchPos-A0109_2Pos-A0109_2.Length>getTxt.Length)
					{
						getPhone=getTxt.Substring(A0109_2Pos+A0109_2.Length,Math.Min(11,getTxt.Length-A0109_2Pos-A0109_2.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						getPhone=getTxt.Substring(A0109_2Pos+A0109_2.Length,NextMatchPos-A0109_2Pos-A0109_2.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A0118_2Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0118_2Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
						
					if(NextMatchPos==1000000 || NextMatchPos-A0118_2Pos-A0118_2.Length>getTxt.Length)
					{
						getPhone=getTxt.Substring(A0118_2Pos+A0118_2.Length,Math.Min(11,getTxt.Length-A0118_2Pos-A0118_2.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						getPhone=getTxt.Substring(A0118_2Pos+A0118_2.Length,NextMatchPos-A0118_2Pos-A0118_2.Length).Replace("：","").Replace(":","");
					}
				}
				if(getPhone.Trim()=="")
				{
					getPhone=Getphone51job(getTxt);
				}
			}
			
			//过滤数据
			getPhone=Regex.Replace(getPhone, @"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}", "");
			// The same filtering as in the first overload: non-Latin-1 characters and ASCII
			// letters are removed, then values over 20 characters are cut to 18.
			if(getPhone.Length>20)
			{
				getPhone=getPhone.Substring(0,18);
			}


			string getHJS="";//户口所在地
			if(A0107_2Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0107_2Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos==1000000 ||  NextMatchPos-A0107_2Pos-A0107_2.Length>getTxt.Length)
				{
					getHJS=getTxt.Substring(A0107_2Pos+A0107_2.Length,Math.Min(4,getTxt.Length-A0107_2Pos-A0107_2.Length)).Replace("：","").Replace(":","");
				}
				else
				{
					getHJS=getTxt.Substring(A0107_2Pos+A0107_2.Length,NextMatchPos-A0107_2Pos-A0107_2.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A0107Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0107Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getHJS=getTxt.Substring(A0107Pos+A0107.Length,NextMatchPos-A0107Pos-A0107.Length).Replace("：","").Replace(":","");
				}

			}
			else if(A0130Pos>0)
			{
				int NextMatchPos2=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0130Pos && tempitem.Index<NextMatchPos2)
					{
						NextMatchPos2=tempitem.Index;
						string tempInde2=tempitem.Value;
					}
				}
				if(NextMatchPos2!=1000000 )
				{
					getHJS=getTxt.Substring(A0130Pos+A0130.Length,NextMatchPos2-A0130Pos-A0130.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A0116Pos>0)
			{
				int NextMatchPos2=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0116Pos && tempitem.Index<NextMatchPos2)
					{
						NextMatchPos2=tempitem.Index;
						string tempInde2=tempitem.Value;
					}
				}
				if(NextMatchPos2!=1000000 )
				{
					getHJS=getTxt.Substring(A0116Pos+A0116.Length,NextMatchPos2-A0116Pos-A0116.Length).Replace("：","").Replace(":","");
				}
			}
			else if(A01HRPos>0)
			{
				int NextMatchPos2=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01HRPos && tempitem.Index<NextMatchPos2)
					{
						NextMatchPos2=tempitem.Index;
						string tempInde2=tempitem.Value;
					}
				}
				if(NextMatchPos2!=1000000 )
				{
					getHJS=getTxt.Substring(A01HRPos+A01HR.Length,NextMatchPos2-A01HRPos-A01HR.Length).Replace("：","").Replace(":","");
				}
			}

			//学历
			string XueliWgx="";
			XueliWgx=base1.getXueLiWgx2(getTxt);
			if(XueliWgx=="" || XueliWgx=="未填写")
			{
				if(A01XYandZYPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01XYandZYPos && tempitem.Index<NextMatchPos)
						{
							if(tempitem.Value==A0112)
							{
								continue;
							}
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
						
					// This overload applies the length test here, where the first overload
					// requires a later label; with no later label, the test fails for ordinary
					// texts and the value stays empty.
					if(NextMatchPos-A01XYandZYPos-A01XYandZY.Length<getTxt.Length)
					{
						XueliWgx=getTxt.Substring(A01XYandZYPos+A01XYandZY.Length,NextMatchPos-A01XYandZYPos-A01XYandZY.Length).Replace("：","").Replace(":","");
					}

				}
				else if(A0110Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0110Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
						
					if(NextMatchPos-A0110Pos-A0110.Length<getTxt.Length)
					{
						XueliWgx=getTxt.Substring(A0110Pos+A0110.Length,NextMatchPos-A0110Pos-A0110.Length).Replace("：","").Replace(":","");
					}

				}
			}

			if(XueliWgx=="" || XueliWgx=="未填写")
			{
				XueliWgx=base1.getXueLiWgx2(getTxt);
			}


			// The personal value list is built in the same order as the first overload, so columns
			// A0101 through A0124 receive the same values.
			A01=""
				+"'"+SqlText(getName)+"'"//姓名
				+",'"+SqlText(getxingbie)+"'" //性别
				+",'"+SqlText(getBirth)+"'" //生日
				+",'"+SqlText(getdizhi)+"'" //居住地
				+",'"+SqlText(getnianxin)+"'"; //目前年薪
			A01=A01+",'"+SqlText(getprofession)+"'"; //专业
			A01=A01+",'"+SqlText(getEmailStr)+"'" ;//Email
			A01=A01+",'"+getReserve+"'";
			A01=A01+",'"+getTakeJobTime+"'"; //到岗所需时间
			A01=A01+",'"+SqlText(getPhone)+"'"; //手机

			A01=A01+",'"+SqlText(getnianxian)+"'"; //工作年限
			A01=A01+",'"+SqlText(getHJS)+"'";  //户籍
			A01=A01+",'"+getAddr+"'"; //通讯地址
			A01=A01+",'"+SqlText(XueliWgx)+"'"; //学历

			base1.GetMatchIndex(A01Intention,getTxt);

			//--------------------------------------------
			//期望工作类型:全职
			//期望工作性质:全职 定位职位:***
			//期望职位:银行客户经理
			//期望工作地点:赤峰
			//期望从事行业:母婴/儿童用品;3C数码/电器/办公设备;租赁服务
			//期望月薪:3000-5000

			string getType="全职";
			string getType2="兼职";
			string getType3="全/兼职";
			string getType4="";//期望工作类型


			string[] arrGetWorkType={getType,getType3,getType2};
			for(int wg=0;wg<arrGetWorkType.Length;wg++)
			{
				if(base1.GetMatchIndex(arrGetWorkType[wg].ToString(),getTxt)>0)
				{
					getType4=arrGetWorkType[wg].ToString();
					break;
				}
			}

			if(A01Job2Pos<0)
			{
				A01Job2Pos=base1.GetMatchIndex("寻求职位",getTxt);
			}
			string getHyzp="";//期望行业
			string getBuilding="";//期望地点
			string getMoneyqw="";//期望月薪
			string getZpzw="";//期望职位

			if(A0125_3Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0125_3Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getHyzp=getTxt.Substring(A0125_3Pos+A0125_3.Length,NextMatchPos-A0125_3Pos-A0125_3.Length).Replace("：","").Replace(":","");
				}

			}
			if(A0125_4Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0125_4Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getBuilding=getTxt.Substring(A0125_4Pos+A0125_4.Length,NextMatchPos-A0125_4Pos-A0125_4.Length).Replace("：","").Replace(":","");
				}

			}

			if(A0125_5Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A0125_5Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getMoneyqw=getTxt.Substring(A0125_5Pos+A0125_5.Length,NextMatchPos-A0125_5Pos-A0125_5.Length).Replace("：","").Replace(":","");
				}

			}
				
			if(A01Job2Pos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01Job2Pos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos-A01Job2Pos-A01Job2.Length<getTxt.Length)
				{
					getZpzw=getTxt.Substring(A01Job2Pos+A01Job2.Length,NextMatchPos-A01Job2Pos-A01Job2.Length).Replace("：","").Replace(":","");
				}

			}

			if(A0125_3Pos<0 && A01IndusPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01IndusPos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getHyzp=getTxt.Substring(A01IndusPos+A01Indus.Length,NextMatchPos-A01IndusPos-A01Indus.Length).Replace("：","").Replace(":","");
				}

			}
			if(A0125_4Pos<0 && A01AddrPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01AddrPos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getBuilding=getTxt.Substring(A01AddrPos+A01Addr.Length,NextMatchPos-A01AddrPos-A01Addr.Length).Replace("：","").Replace(":","");
				}

			}

			if(A0125_5Pos<0)
			{
				if(A01MoneyPos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A01MoneyPos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos!=1000000)
					{
						getMoneyqw=getTxt.Substring(A01MoneyPos+A01Money.Length,NextMatchPos-A01MoneyPos-A01Money.Length).Replace("：","").Replace(":","");
					}
				}
				else if(A0120_2Pos>0)
				{
					int NextMatchPos=1000000;
					foreach(FlagItem tempitem in arrIndexEnd)
					{
						if(tempitem.Index>A0120_2Pos && tempitem.Index<NextMatchPos)
						{
							NextMatchPos=tempitem.Index;
							string tempInde=tempitem.Value;
						}
					}
					if(NextMatchPos!=1000000)
					{
						getMoneyqw=getTxt.Substring(A0120_2Pos+A0120_2.Length,NextMatchPos-A0120_2Pos-A0120_2.Length).Replace("：","").Replace(":","");
					}
				}


			}
			if(A01Job2Pos<0 && A01JobPos>0)
			{
				int NextMatchPos=1000000;
				foreach(FlagItem tempitem in arrIndexEnd)
				{
					if(tempitem.Index>A01JobPos && tempitem.Index<NextMatchPos)
					{
						NextMatchPos=tempitem.Index;
						string tempInde=tempitem.Value;
					}
				}
					
				if(NextMatchPos!=1000000)
				{
					getZpzw=getTxt.Substring(A01JobPos+A01Job.Length,NextMatchPos-A01JobPos-A01Job.Length).Replace("：","").Replace(":","");
				}
			}


			TDataAccess daInsert=new TDataAccess();
			try
			{
				string getCreUser="";
				getCreUser=getUser;

				A02="";
				A02=A02+"'"+SqlText(getType4)+"'" //期望工作类型
					+",'"+SqlText(getBuilding)+"'"; //期望地点
				A02=A02+",'"+SqlText(getHyzp)+"'" //期望行业
					+",'"+SqlText(getZpzw)+"'" //期望职位
					+",'"+SqlText(getMoneyqw)+"'"; //期望月薪
				// Only CreUser is appended here; MessageID, ResumeName, subject, RDate and marital
				// status are added to the VALUES list when strSql is built.
				A02=A02+","+A01+",'"+SqlText(getCreUser)+"'";
					
				string strField="";
				strField="A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
				// 25 columns: the first overload's set with MessageID and A0123 inserted before
				// subject.
				strField+=",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";
			
				// Date has no empty-string fallback in this overload; an empty or unparsable value
				// throws, is caught below and returns false without inserting.
				mydt=Convert.ToDateTime(Date);
				// The value order after A02 must follow the column order: MessageID, ResumeName
				// into A0123, subject, the reformatted date into RDate, and marital status into
				// A0105.
				string strSql="insert into ZPResumeInfo("+strField+")values("+A02+",'"+SqlText(MessageID)+"','"+SqlText(ResumeName)+"','"+SqlText(subject)+"','"+mydt.ToString("yyyy-MM-dd HH:mm:ss")+"','"+getHF+"'); select @@IDentity";
			
				object objGetID=daInsert.ExecuteScalar(strSql);
				if(objGetID!=null)
				{
					flag=true;
					try
					{
						string strForther="";
						int A03Pos=base1.GetMatchIndex(A01Intention,getTxt);
						arrIndexEnd.Add(new FlagItem(A03Pos,A01Intention));

						int posA05=-1;
						int posA06=-1;
						int posA07=-1;
						int posA08=-1;
						int posA09=-1;
						int posA10=-1;
						int posA12=-1;
						int posA13=-1;

						string getTxtTmp="";
						getTxtTmp=getTxt;
						posA05=base1.GetMatchIndex(A01Self,getTxtTmp);
						arrIndexEnd.Add(new FlagItem(posA05,A01Self));
						posA07=base1.GetMatchIndex(A01XM,getTxtTmp);
						arrIndexEnd.Add(new FlagItem(posA07,A01XM));
						posA08=base1.GetMatchIndex(A01JYJL,getTxtTmp);

						if(posA08<0)
						{
							A01JYJL="教育背景"; 
							posA08=base1.GetMatchIndex(A01JYJL,getTxtTmp);
							arrIndexEnd.Add(new FlagItem(posA08,A01JYJL));
						}
						else
						{
							arrIndexEnd.Add(new FlagItem(posA08,A01JYJL));
						}


						posA09=base1.GetMatchIndex(A01ZS,getTxtTmp);
						arrIndexEnd.Add(new FlagItem(posA09,A01ZS));
						// The language-level and IT-skill labels are found with GetMatchIndex over
						// the whole text, unlike the first overload, which searches from the
						// education section onward and uses the last IT-skill occurrence.
						posA10=base1.GetMatchIndex(A01YP,getTxtTmp);
						arrIndexEnd.Add(new FlagItem(posA10,A01YP));
						posA12=base1.GetMatchIndex(A01IT,getTxtTmp);
						arrIndexEnd.Add(new FlagItem(posA12,A01IT));
						posA13=base1.GetMatchIndex(A01PXJL,getTxtTmp);
						arrIndexEnd.Add(new FlagItem(posA13,A01PXJL));

						if(A03Pos>0)
						{
							posA06=getTxtTmp.IndexOf(A01JY,A03Pos);
							arrIndexEnd.Add(new FlagItem(posA06,A01JY));
						}
						else
						{
							posA06=base1.GetMatchIndex(A01JY,getTxtTmp);
							arrIndexEnd.Add(new FlagItem(posA06,A01JY));
						}

						string strForther1="";
						string strForther2="";

						strForther2=base1.GetF2(getTxt);
						if(strForther2.Length>20)
						{
							strForther2=strForther2.Substring(0,8);
						}

						// F1 is filled only when a later label bounds the work-experience section.
						// There is no 800-character rest-of-text case and no 工作经历 fallback here.
						if(posA06>0)
						{
							int NextMatchPos=1000000;
							foreach(FlagItem tempitem in arrIndexEnd)
							{
								if(tempitem.Index>posA06 && tempitem.Index<NextMatchPos)
								{
									if(tempitem.Value==A0103)
									{
										continue;
									}
									NextMatchPos=tempitem.Index;
									string tempInde=tempitem.Value;
								}
							}
							if(NextMatchPos!=1000000 && NextMatchPos-posA06-A01JY.Length<getTxtTmp.Length)
							{
								strForther1=getTxtTmp.Substring(posA06+A01JY.Length,NextMatchPos-posA06-A01JY.Length).Replace("'","''");
							}

						}

						// Same post-insert batch as in the first overload: A0125 is overwritten
						// with the row ID, F1 and F2 are set, and the full text with "$$$"-joined
						// name, email and phone goes to ZPResumeInfo_3.
						strForther
							="update ZPResumeInfo set A0125='"+objGetID.ToString()+"',F1='"+strForther1+"',F2='"+SqlText(strForther2)+"' where ID="+objGetID.ToString();
						strForther
							=strForther+" insert into ZPResumeInfo_3 (ResumeID,Content) values ("+objGetID.ToString()+",'"+getTxt.Replace("'","''")
							+"$$$"+getName.Replace("'","’")+"$$$"+getEmailStr.Replace("'","’")+"$$$"+getPhone.Replace("'","’")+"$$$')";
						daInsert.ExecuteNonQuery(strForther);

					}
					catch(Exception exc1)
					{

					}
					
				}
				else
				{
					flag=false;
				}
			}
			catch
			{
				flag=false;
			}
			// The value is true only after a successful insert; duplicates returned true earlier,
			// and failures inside the try return false.
			return flag;
		}
	}
}
