/*
 * Parses one plain-text resume by finding Chinese field labels in it, and stores the result as a
 * row in ZPResumeInfo plus a raw-text copy in ZPResumeInfo_3. Both Flag20Info overloads follow the
 * same path. They record each label's position as a FlagItem in one ArrayList and read each field
 * as the text between its label and the nearest later label. They then look for an existing active
 * row for the same person, build one insert, and update the new row by its identity. A match found
 * before the insert sets SameResume and SameResumeID and ends the call with true without
 * inserting. GetnianxianJob and Getphone51job are regex fallbacks for work years and phone, and
 * SqlText doubles quotes in values spliced into SQL text.
 */
using System;
using System.Collections;
using System.Web;
namespace PribeTor
{
	/// <summary>
	/// 中国人事考试网个人简历模式解析
	///</summary>
	public class Flag20ResumeAnanlyForDoc
	{
		/// <summary>
		/// Set to true when a call finds an active stored resume matching this one, by email, by
		/// name, sex and birth text, or by subject; that call then returns true without inserting.
		/// It is only ever assigned on a match and this class never sets it back to false, so on a
		/// reused instance it keeps the value from an earlier call.
		/// </summary>
		public System.Boolean SameResume = false;
		/// <summary>
		/// ID of the matching row returned by the duplicate query, read with int.Parse from
		/// ExecuteScalar's result. It is left unchanged when no match is found, so it is meaningful
		/// only when SameResume was set by the current call.
		/// </summary>
		public System.Int32 SameResumeID = 0;

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal by doubling every ', so it's becomes
		/// it''s; a null value becomes an empty string. The callers add the surrounding quotes
		/// themselves.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		#region 获得人的工作年限
		/// <summary>
		/// 获得人的工作年限
		/// </summary>
		/// <param name="getTxt"></param>
		/// <returns></returns>
		private string GetnianxianJob(string getTxt)
		{
			// Tries three regex patterns in turn and returns the first match text that is not
			// blank, or "" when none matches. A failed Match has an empty Groups[0].Value, which
			// is what the Trim()=="" tests rely on to move on to the next pattern.
			PribeTor.ClearHtml myClearHtml = new PribeTor.ClearHtml();
			string reStr="";
			// First pattern: one or two Chinese numerals or digits followed by 年工作经验. The whole
			// match is returned, suffix included, so "3年工作经验" comes back as it is rather than as
			// "3".
			string reg1="[一二三四五六七八九十0-9]{1,2}年工作经验";
			System.Text.RegularExpressions.Regex r=new System.Text.RegularExpressions.Regex(reg1);
			System.Text.RegularExpressions.Match m=r.Match(getTxt);
			System.Text.RegularExpressions.GroupCollection gc=m.Groups;
			reStr=gc[0].Value;
			if (reStr.Trim()=="")
			{
				// Second pattern: the 工作年限 label, an optional half- or full-width colon, one or
				// two numerals and an optional 年, e.g. "工作年限：5年". The label and both colon forms
				// are stripped just below, leaving "5年".
				reg1="工作年限[:：]{0,1}[一二三四五六七八九十0-9]{1,2}[年]{0,1}";
				r=new System.Text.RegularExpressions.Regex(reg1);
				m=r.Match(getTxt);
				gc=m.Groups;
				reStr=gc[0].Value;
				if (reStr.Trim()!="")
				{
					reStr=reStr.Replace("工作年限","").Replace(":","").Replace("：","");
				}
				else
				{
					// Last pattern: four digits, 年, one or two digits and 月毕业. The whole match is
					// returned unchanged, so a caller may receive a graduation phrase instead of a
					// number of years.
					reg1="[0-9]{4}年[0-9]{1,2}月毕业";
					r=new System.Text.RegularExpressions.Regex(reg1);
					m=r.Match(getTxt);
					gc=m.Groups;
					reStr=gc[0].Value;
				}
			}
			return reStr;
		}
		#endregion
		#region 获得手机(51job)
		/// <summary>
		/// 获得手机(51job)
		/// </summary>
		/// <param name="getTxt"></param>
		/// <returns></returns>
		private string Getphone51job(string getTxt)
		{
			PribeTor.ClearHtml myClearHtml = new PribeTor.ClearHtml();
			string reStr="";
			// Returns the first run of 11 or 12 consecutive digits anywhere in the text, or ""
			// when there is none. The quantifier is greedy, so a 15-digit run yields its first 12
			// digits, while a run of 10 digits or fewer yields nothing.
			string reg1="[0-9]{11,12}";
			System.Text.RegularExpressions.Regex r=new System.Text.RegularExpressions.Regex(reg1);
			System.Text.RegularExpressions.Match m=r.Match(getTxt);
			System.Text.RegularExpressions.GroupCollection gc=m.Groups;
			reStr=gc[0].Value;
			return reStr;
		}
		#endregion
		#region 解析人才数据
		/// <summary>
		/// 解析人才数据
		/// </summary>
		/// <param name="getTxt">人才数据</param>
		/// <param name="getUser">当前操作用户</param>
		/// <param name="getDate">当前解析日期</param>
		/// <returns></returns>
		public bool Flag20Info(string getTxt,string getUser,string getSubject,string getDate,bool blSameCV)
		{      
			// Returns true when the resume was inserted or a duplicate was found. It returns false
			// when the insert gave no ID, or when anything before or during the insert threw.
			// Every outer catch ends in return false, so parse failures such as a negative
			// Substring length show up only as a false result. blSameCV turns the duplicate check
			// on. A non-empty getDate must parse with Convert.ToDateTime.
			try
			{
				bool reTag=false;

				PribeTor.GetBaseInfo myGBI=new PribeTor.GetBaseInfo();
				PribeTor.ClearHtml myClearHtml = new PribeTor.ClearHtml();

				
				string SearchStr = "";
				string CreateStr = "";
				
				// Section headings. strBaseInfo is looked up just below; the others are used only
				// after the insert, to cut out the education and work experience blocks. strXueli
				// and strLang can be reassigned to alternative headings there.
				string strBaseInfo="基本信息";
				string strYxjob="求职意向";
				string strSelfse="自我评价";
				string strWorkse="工作经验";
				string strWkXm="项目经验";
				string strXueli="教育经历";
				string strCert="证书";
				string strLang="语言能力";
				string strIT="IT技能";
				string strPXJL="培训经历";

                
				//第一次便利所有的子项目的默认值
				int baseInfoStartIndex=myGBI.GetMatchIndex(strBaseInfo,getTxt);
				// 基本信息 falls back to 个人信息 when the first heading is not found; a negative index is
				// treated as not found throughout this method.
				if (baseInfoStartIndex<0)
				{
					baseInfoStartIndex = myGBI.GetMatchIndex("个人信息",getTxt);
				}

				// Every label's position goes into this list as a FlagItem(Index, Value). A
				// field's value is the text from the end of its label to the smallest Index in the
				// list that is greater than the label's own position. Every label added here
				// therefore also ends the value of the label before it. Labels that were not found
				// carry a negative index and never qualify as an end label. A label recorded
				// twice, such as 语言能力 after the insert, only repeats the same position.
				System.Collections.ArrayList theArray=new System.Collections.ArrayList();

				// Labels searched for in the text. Several contain others: 电话 sits inside 家庭电话,
				// 移动电话, 公司电话 and 联系电话, 户口 inside 户口所在地, 专业 and 学历 inside 学历以及专业, 居住地 inside 现居住地,
				// and 地址 inside 通信地址. The scans below either skip such a short label as an end
				// label or test the longer one first, so the short one cannot cut a value off.
				string strName="姓名";
				string strSex="性别";
				string strLiving="居住地";
				string strWorkage="工作年限";
				string strAncestor="户口";
				string strNianxin="目前年薪";
				
				string strAddress="地址";
				string strPostNo="邮编";
				string strHomeTel="家庭电话";
				string strTel="移动电话";
				string strHomePage="个人主页";
				string strCompTel="公司电话";
				string strCallMe="传呼机";
				string strPersonType="证件类型";
				string strPersonID="证件号";
				string strXiaoName="毕业学校";
				string strXueLi="学历";
				string strUrTel="联系电话";
				string strYears="年龄";
				string strWorkType="工作类型";
				string strXueliType="教育程度";
				string strYXZW="期望职位";
				string strYxpay="期望薪资";
				string strYxAddress="期望工作地点";
				string strYxHangye="期望行业";
				string strJobSpecialty="职业专长";

				string strUrEmail="电子邮箱";
				string strSearchTel="电话";

				string strYxZiwei="求职意向";
				string strReachTime="到岗所需时间";
				string strBirth="出生日期";
				string strStayAdd="现住址";
				string strSpecialty="专业";
				string strBirthDay="出生年月";
				string strBirthDay2="出身年月";
				string strJobYears="工作经验";
				string strSchoolSpecialty="学历以及专业";
				string stre_mail="E-mail";
				string strChuShengDi="原籍";
				string strZhengZhiMianMao="政治面貌";
				string strGender="民族";
				string strXueXiao="毕业院校";
				string strZiWoPingJia="自我评价";
				string strEducation="教育背景";
				string strEducationJL="教育经历";
				string stroProj="项目经验";
				string stroLang="语言能力";
				string strNowStayAdd="现居住地";
				string strMobile="手机";
				string strEmail="Email";
				string strIT2="IT技能";
				string strDzyj="电子邮件";
				string strTcjn="特长技能";
				string strJiGuan="籍贯";
				string strHopeProfession="希望行业";
				string strDestination="目标地点";
				string strExpectSalary="期望工资";
				string strTargetSkill="目标职能";
				string strSalary="期望薪金";
				string strEng="英语水平";
				string strTechSpecialty="技术特长";
				string strWorkJingLi="工作经历";
				string strNationality="国籍";
				string strAncestorAddress="户口所在地";
				string strMarage="婚姻状况";
				string strPeiXun="教育培训";

				string strUrContact="联系方式";
				string strLocation="所在地区";
				string strHealth="健康状况";
				string strMarageYesNo="婚否";
				string strBodyHeight="身高";
				string strHukou="户籍";

				string strHopeSkill="希望职能";
				string strMailAddress="通信地址";

				//"姓名"//1
				int nameIndex=myGBI.GetMatchIndex(strName,getTxt);
				// Positions are recorded one label at a time in a fixed order. The order matters
				// only when two labels share a position, because each scan keeps the first
				// FlagItem it meets with the smallest qualifying Index.
				theArray.Add(new FlagItem(nameIndex,strName));
				//"性别"//2
				int sexIndex=myGBI.GetMatchIndex(strSex,getTxt);
				theArray.Add(new FlagItem(sexIndex,strSex));
				//居住地
				int strLivingIndex=myGBI.GetMatchIndex(strLiving,getTxt);
				theArray.Add(new FlagItem(strLivingIndex,strLiving));
				//"工作年限"//3
				int workageIndex=myGBI.GetMatchIndex(strWorkage,getTxt);
				theArray.Add(new FlagItem(workageIndex,strWorkage));
				//"户口"//4
				int ancestorIndex=myGBI.GetMatchIndex(strAncestor,getTxt);
				theArray.Add(new FlagItem(ancestorIndex,strAncestor));
				//"目前年薪"//4.5
				int nianxIndex=myGBI.GetMatchIndex(strNianxin,getTxt);
				theArray.Add(new FlagItem(nianxIndex,strNianxin));
				//"地址"//G1,//5
				int addressIndex=myGBI.GetMatchIndex(strAddress,getTxt);
				theArray.Add(new FlagItem(addressIndex,strAddress));
				//"邮编"//6
				int postIndex=myGBI.GetMatchIndex(strPostNo,getTxt);
				theArray.Add(new FlagItem(postIndex,strPostNo));
				//"手机"//
				int telIndex=myGBI.GetMatchIndex(strTel,getTxt);
				theArray.Add(new FlagItem(telIndex,strTel));
				//"电话"//
				int hometelIndex=myGBI.GetMatchIndex(strHomeTel,getTxt);
				theArray.Add(new FlagItem(hometelIndex,strHomeTel));
				//"个人主页"//G1,//8
				int homepageIndex=myGBI.GetMatchIndex(strHomePage,getTxt);
				theArray.Add(new FlagItem(homepageIndex,strHomePage));
				//公司电话
				int compTelIndex=myGBI.GetMatchIndex(strCompTel,getTxt);
				theArray.Add(new FlagItem(compTelIndex,strCompTel));
				//传呼机
				int strCallMeIndex=myGBI.GetMatchIndex(strCallMe,getTxt);
				theArray.Add(new FlagItem(strCallMeIndex,strCallMe));
				//获取证件类型
				int myPersonTypeIndex=myGBI.GetMatchIndex(strPersonType,getTxt);
				theArray.Add(new FlagItem(myPersonTypeIndex,strPersonType));
				//获取证件号
				int myPersonIDIndex=myGBI.GetMatchIndex(strPersonID,getTxt);
				theArray.Add(new FlagItem(myPersonIDIndex,strPersonID));
				//毕业学校
				int strXiaoNameIndex=myGBI.GetMatchIndex(strXiaoName,getTxt);
				theArray.Add(new FlagItem(strXiaoNameIndex,strXiaoName));
				//学历
				int strXueLiIndex=myGBI.GetMatchIndex(strXueLi,getTxt);
				theArray.Add(new FlagItem(strXueLiIndex,strXueLi));
				//联系电话
				int strUrTelIndex=myGBI.GetMatchIndex(strUrTel,getTxt);
				theArray.Add(new FlagItem(strUrTelIndex,strUrTel));
				//年龄
				int strYearsIndedx=myGBI.GetMatchIndex(strYears,getTxt);
				theArray.Add(new FlagItem(strYearsIndedx,strYears));
				//工作类型
				int strWorkTypeIndedx=myGBI.GetMatchIndex(strWorkType,getTxt);
				theArray.Add(new FlagItem(strWorkTypeIndedx,strWorkType));
				//教育程度
				int strXueliTypeIndedx=myGBI.GetMatchIndex(strXueliType,getTxt);
				theArray.Add(new FlagItem(strXueliTypeIndedx,strXueliType));
				//期望职位 
				int strYXZWIndex=myGBI.GetMatchIndex(strYXZW,getTxt);
				theArray.Add(new FlagItem(strYXZWIndex,strYXZW));
				//期望薪资
				int strYxpayIndex=myGBI.GetMatchIndex(strYxpay,getTxt);
				theArray.Add(new FlagItem(strYxpayIndex,strYxpay));
				//期望工作地点
				int strYxAddressIndex=myGBI.GetMatchIndex(strYxAddress,getTxt);
				theArray.Add(new FlagItem(strYxAddressIndex,strYxAddress));
				//期望行业
				int strYxHangyeIndex=myGBI.GetMatchIndex(strYxHangye,getTxt);
				theArray.Add(new FlagItem(strYxHangyeIndex,strYxHangye));
				//职业专长
				int strJobSpecialtyIndex=myGBI.GetMatchIndex(strJobSpecialty,getTxt);
				theArray.Add(new FlagItem(strJobSpecialtyIndex,strJobSpecialty));
				//电子邮箱
				int strUrEmailIndex=myGBI.GetMatchIndex(strUrEmail,getTxt);
				theArray.Add(new FlagItem(strUrEmailIndex,strUrEmail));
				//电话
				int strSearchTelIndex=myGBI.GetMatchIndex(strSearchTel,getTxt);
				theArray.Add(new FlagItem(strSearchTelIndex,strSearchTel));
				//求职意向
				int strYxZiweiIndex=myGBI.GetMatchIndex(strYxZiwei,getTxt);
				theArray.Add(new FlagItem(strYxZiweiIndex,strYxZiwei));
				//到岗所需时间
				int strReachTimeIndex=myGBI.GetMatchIndex(strReachTime,getTxt);
				theArray.Add(new FlagItem(strReachTimeIndex,strReachTime));
				//出生日期
				int strBirthIndex=myGBI.GetMatchIndex(strBirth,getTxt);
				theArray.Add(new FlagItem(strBirthIndex,strBirth));
				//现住址
				int strStayAddIndex=myGBI.GetMatchIndex(strStayAdd,getTxt);
				theArray.Add(new FlagItem(strStayAddIndex,strStayAdd));
				//专业
				int strSpecialtyIndex=myGBI.GetMatchIndex(strSpecialty,getTxt);
				theArray.Add(new FlagItem(strSpecialtyIndex,strSpecialty));
				//出生年月
				int strBirthDayI=myGBI.GetMatchIndex(strBirthDay,getTxt);
				theArray.Add(new FlagItem(strBirthDayI,strBirthDay));
				//出身年月
				int strBirthDay2I=myGBI.GetMatchIndex(strBirthDay2,getTxt);
				theArray.Add(new FlagItem(strBirthDay2I,strBirthDay2));
				//学历以及专业
				int strSchoolSpecialtyIndex=myGBI.GetMatchIndex(strSchoolSpecialty,getTxt);
				theArray.Add(new FlagItem(strSchoolSpecialtyIndex,strSchoolSpecialty));
				//E-mail获取模式邮箱
				int stre_mailIndex=myGBI.GetMatchIndex(stre_mail,getTxt);
				theArray.Add(new FlagItem(stre_mailIndex,stre_mail));
				//原籍
				int strChuShengDiIndex=myGBI.GetMatchIndex(strChuShengDi,getTxt);
				theArray.Add(new FlagItem(strChuShengDiIndex,strChuShengDi));
				//政治面貌
				int strZhengZhiMianMaoIndex=myGBI.GetMatchIndex(strZhengZhiMianMao,getTxt);
				theArray.Add(new FlagItem(strZhengZhiMianMaoIndex,strZhengZhiMianMao));
				//民族
				int strGenderIndex=myGBI.GetMatchIndex(strGender,getTxt);
				theArray.Add(new FlagItem(strGenderIndex,strGender));
				//毕业院校
				int strXueXiaoIndex=myGBI.GetMatchIndex(strXueXiao,getTxt);
				theArray.Add(new FlagItem(strXueXiaoIndex,strXueXiao));
				//自我评价
				int strZiWoPingJiaIndex=myGBI.GetMatchIndex(strZiWoPingJia,getTxt);
				theArray.Add(new FlagItem(strZiWoPingJiaIndex,strZiWoPingJia));
				//教育背景
				int strEducationIndex=myGBI.GetMatchIndex(strEducation,getTxt);
				theArray.Add(new FlagItem(strEducationIndex,strEducation));
				//教育经历
				int strEducationJLIndex=myGBI.GetMatchIndex(strEducationJL,getTxt);
				theArray.Add(new FlagItem(strEducationJLIndex,strEducationJL));
				//项目经验
				int stroProjIndex=myGBI.GetMatchIndex(stroProj,getTxt);
				theArray.Add(new FlagItem(stroProjIndex,stroProj));
				//语言能力
				int stroLangIndex=myGBI.GetMatchIndex(stroLang,getTxt);
				theArray.Add(new FlagItem(stroLangIndex,stroLang));
				//現居住地
				int strNowStayAddIndex=myGBI.GetMatchIndex(strNowStayAdd,getTxt);
				theArray.Add(new FlagItem(strNowStayAddIndex,strNowStayAdd));
				//手机
				int strMobileIndex=myGBI.GetMatchIndex(strMobile,getTxt);
				theArray.Add(new FlagItem(strMobileIndex,strMobile));
				//Email
				int strEmailIndex=getTxt.ToLower().IndexOf("email");
				theArray.Add(new FlagItem(strEmailIndex,strEmail));
				//"IT技能"//G1,//
				int IT2Index=getTxt.ToLower().IndexOf("it技能");
				theArray.Add(new FlagItem(IT2Index,strIT2));
				int strDzyjIndex=myGBI.GetMatchIndex(strDzyj,getTxt);
				theArray.Add(new FlagItem(strDzyjIndex,strDzyj));
				int strTcjnIndex=myGBI.GetMatchIndex(strTcjn,getTxt);
				theArray.Add(new FlagItem(strTcjnIndex,strTcjn));
				//籍贯
				int strJiGuanIndex=myGBI.GetMatchIndex(strJiGuan,getTxt);
				theArray.Add(new FlagItem(strJiGuanIndex,strJiGuan));
				//希望行业
				int strHopeProfessionIndex=myGBI.GetMatchIndex(strHopeProfession,getTxt);
				theArray.Add(new FlagItem(strHopeProfessionIndex,strHopeProfession));
				//目标地点
				int strDestinationIndex=myGBI.GetMatchIndex(strDestination,getTxt);
				theArray.Add(new FlagItem(strDestinationIndex,strDestination));
				//期望工资
				int strExpectSalaryIndex=myGBI.GetMatchIndex(strExpectSalary,getTxt);
				theArray.Add(new FlagItem(strExpectSalaryIndex,strExpectSalary));
				//目标职能
				int strTargetSkillIndex=myGBI.GetMatchIndex(strTargetSkill,getTxt);
				theArray.Add(new FlagItem(strTargetSkillIndex,strTargetSkill));
				//期望薪金
				int strSalaryIndex=myGBI.GetMatchIndex(strSalary,getTxt);
				theArray.Add(new FlagItem(strSalaryIndex,strSalary));
				//英语水平
				int strEngIndex=myGBI.GetMatchIndex(strEng,getTxt);
				theArray.Add(new FlagItem(strEngIndex,strEng));
				//技术特长
				int strTechSpecialtyIndex=myGBI.GetMatchIndex(strTechSpecialty,getTxt);
				theArray.Add(new FlagItem(strTechSpecialtyIndex,strTechSpecialty));
				//工作经历
				int strWorkJingLiIndex=myGBI.GetMatchIndex(strWorkJingLi,getTxt);
				theArray.Add(new FlagItem(strWorkJingLiIndex,strWorkJingLi));

				//国籍
				int strNationalityIndex=myGBI.GetMatchIndex(strNationality,getTxt);
				theArray.Add(new FlagItem(strNationalityIndex,strNationality));
				//户籍所在地
				int strAncestorAddressIndex=myGBI.GetMatchIndex(strAncestorAddress,getTxt);
				theArray.Add(new FlagItem(strAncestorAddressIndex,strAncestorAddress));
				//婚姻状况
				int strMarageIndex=myGBI.GetMatchIndex(strMarage,getTxt);
				theArray.Add(new FlagItem(strMarageIndex,strMarage));
				//教育培训
				int strPeiXunIndex=myGBI.GetMatchIndex(strPeiXun,getTxt);
				theArray.Add(new FlagItem(strPeiXunIndex,strPeiXun));
				//联系方式
				int strUrContactIndex=myGBI.GetMatchIndex(strUrContact,getTxt);
				theArray.Add(new FlagItem(strUrContactIndex,strUrContact));
				//所在地区
				int strLocationIndex=myGBI.GetMatchIndex(strLocation,getTxt);
				theArray.Add(new FlagItem(strLocationIndex,strLocation));
				//健康状况
				int strHealthIndex=myGBI.GetMatchIndex(strHealth,getTxt);
				theArray.Add(new FlagItem(strHealthIndex,strHealth));
				//婚否
				int strMarageYesNoIndex=myGBI.GetMatchIndex(strMarageYesNo,getTxt);
				theArray.Add(new FlagItem(strMarageYesNoIndex,strMarageYesNo));
				//身高
				int strBodyHeightIndex=myGBI.GetMatchIndex(strBodyHeight,getTxt);
				theArray.Add(new FlagItem(strBodyHeightIndex,strBodyHeight));
				//户籍
				int strHukouIndex = myGBI.GetMatchIndex(strHukou,getTxt);
				theArray.Add(new FlagItem(strHukouIndex,strHukou));
				//希望职能
				int strHopeSkillIndex=myGBI.GetMatchIndex(strHopeSkill,getTxt);
				theArray.Add(new FlagItem(strHopeSkillIndex,strHopeSkill));
				//通信地址
				int strMailAddressIndex=myGBI.GetMatchIndex(strMailAddress,getTxt);
				// 通信地址 is recorded only in this overload, where it is both a residence source and
				// an end label for other fields.
				theArray.Add(new FlagItem(strMailAddressIndex,strMailAddress));


				// When the 求职意向 heading is found past position 0, 工作经验 is searched only from that
				// heading onward; otherwise its last occurrence in the text is used. IndexOf
				// returns -1 when it finds nothing. The index serves as the last fallback for work
				// years and as an end label.
				int workExperienceIndex=-1;
				if (strYxZiweiIndex>0)
				{
					workExperienceIndex = getTxt.IndexOf(strJobYears,strYxZiweiIndex);
					theArray.Add(new FlagItem(workExperienceIndex,strJobYears));
				}
				else
				{
					workExperienceIndex = getTxt.LastIndexOf(strJobYears);
					theArray.Add(new FlagItem(workExperienceIndex,strJobYears));
				}

				string male="男";
				string female="女";
				// The sex is whichever of 男 and 女 is found past position 0, and 男 wins whenever it
				// is found, even if 女 appears earlier. sexIndex is then moved back by the length
				// of 性别. That puts it where 性别 would start if the character directly followed the
				// label. A 男 anywhere else in the text produces the same result.
				int maleIndex=myGBI.GetMatchIndex(male,getTxt);
				int femaleIndex=myGBI.GetMatchIndex(female,getTxt);
				string getSex="";
				if (maleIndex>0)
				{
					getSex=male;
					sexIndex=maleIndex-strSex.Length;
				}
				else if (femaleIndex>0)
				{
					getSex=female;
					sexIndex=femaleIndex-strSex.Length;
				}
				//姓名

				string getName="";
				if (nameIndex>=0)
				{
					// Linear scan for the smallest Index strictly greater than nameIndex. theInt2
					// starts at 1000000, which also serves as the "no later label" marker, and
					// mValue remembers which label ended the name.
					int theInt2=1000000;
					string mValue="";
					foreach(FlagItem myTX in theArray)
					{
						if (myTX.Index>nameIndex && myTX.Index < theInt2)
						{
							theInt2 = myTX.Index;
							mValue=myTX.Value;
						}
					}
					// Example: 姓名 at 10 and 性别 next at 16 give Substring(12, 4), with colons then
					// removed. When no later label exists, theInt2 stays 1000000, the test fails
					// for any normal text, and the name stays empty.
					if (getTxt.Length > theInt2-nameIndex-strName.Length)
					{
						getName=getTxt.Substring(nameIndex+ strName.Length,theInt2-nameIndex-strName.Length).Replace("：","").Replace(":","");
					}
					// A name longer than 3 characters is cut to its first 3, unless the label that
					// ended it was 性别; text running up to 性别 is kept whole.
					if (getName.Length>3 && mValue!="性别")
					{
						getName=getName.Substring(0,3);
					}
				}
				else
				{
					// With no 姓名 label, the mail subject is used as the name when it is 2 or 3
					// characters long after lowering, removing ".doc" and trimming; otherwise the
					// name stays empty.
					string reGetSubject=getSubject.ToLower().Replace(".doc","").Trim();
					if (reGetSubject.Length==2 || reGetSubject.Length==3)
					{
						getName=reGetSubject;
					}
				}

				//住地
				string getWorkAddress="";
				string strResidence="";
				// The residence comes from the first of 居住地, 通信地址 and 现住址 found past position 0.
				// As in most tests below, a label at the very start of the text counts as absent.
				// The two first scans do not let 地址 end the value, so any 地址 match, including the
				// one inside 通信地址, is passed over.
				if (strLivingIndex>0)
				{
					int theInt2=1000000;
					foreach(FlagItem myTX in theArray)
					{
						if (myTX.Index>strLivingIndex && myTX.Index < theInt2 && myTX.Value!="地址")
						{
							theInt2 = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (getTxt.Length>theInt2-strLivingIndex-strLiving.Length)
					{
						strResidence=getTxt.Substring(strLivingIndex+strLiving.Length,theInt2-strLivingIndex-strLiving.Length).Replace("：","").Replace(":","");
					}
				}
				//通信地址
				else if (strMailAddressIndex>0)
				{
					int theInt2=1000000;
					foreach(FlagItem myTX in theArray)
					{
						if (myTX.Index>strMailAddressIndex && myTX.Index < theInt2 && myTX.Value!="地址")
						{
							theInt2 = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					// This branch also requires a positive length, so a 通信地址 label whose nearest
					// later label starts inside or right at its end leaves the residence empty
					// instead of throwing.
					if (getTxt.Length>theInt2-strMailAddressIndex-strMailAddress.Length && theInt2-strMailAddressIndex-strMailAddress.Length>0)
					{
						strResidence=getTxt.Substring(strMailAddressIndex+strMailAddress.Length,theInt2-strMailAddressIndex-strMailAddress.Length).Replace("：","").Replace(":","");
					}
				}
					//现住址	
				else if (strStayAddIndex>0)
				{
					int theInt2=1000000;
					foreach(FlagItem myTX in theArray)
					{
						if (myTX.Index>strStayAddIndex && myTX.Index < theInt2)
						{
							theInt2 = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (getTxt.Length>theInt2-strStayAddIndex-strStayAdd.Length)
					{
						strResidence=getTxt.Substring(strStayAddIndex+strStayAdd.Length,theInt2-strStayAddIndex-strStayAdd.Length).Replace("：","").Replace(":","");
					}
				}

				//出生日期
				string strBirthDayAndReplaceOut="";		
				// Birth text comes from 出生日期, then 出生年月, then 出身年月, then the value after 年龄 (an
				// age, stored in the same column), and otherwise from getBirthForOther on the
				// whole text. The result is one key of the duplicate check, so changing the label
				// order changes which rows count as the same person.
				if (strBirthIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strBirthIndex && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (getTxt.Length>theInt-strBirthIndex-strBirth.Length)
					{
						// Same cut as for the name: the end is the nearest later label, and with
						// none the length test fails and the value stays empty.
						strBirthDayAndReplaceOut=getTxt.Substring(strBirthIndex+strBirth.Length,theInt-strBirthIndex-strBirth.Length).Replace("：","").Replace(":","");
					}
				}
				else if (strBirthDayI>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strBirthDayI && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (getTxt.Length>theInt-strBirthDayI-strBirthDay.Length)
					{
						strBirthDayAndReplaceOut=getTxt.Substring(strBirthDayI+strBirthDay.Length,theInt-strBirthDayI-strBirthDay.Length).Replace("：","").Replace(":","");
					}
				}
				else if (strBirthDay2I>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strBirthDay2I && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (getTxt.Length>theInt-strBirthDay2I-strBirthDay2.Length)
					{
						strBirthDayAndReplaceOut=getTxt.Substring(strBirthDay2I+strBirthDay2.Length,theInt-strBirthDay2I-strBirthDay2.Length).Replace("：","").Replace(":","");
					}
				}
				else if (strYearsIndedx>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strYearsIndedx && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (getTxt.Length>theInt-strYearsIndedx-strYears.Length)
					{
						strBirthDayAndReplaceOut=getTxt.Substring(strYearsIndedx+strYears.Length,theInt-strYearsIndedx-strYears.Length).Replace("：","").Replace(":","");
					}
				}		
				else
				{
					strBirthDayAndReplaceOut = myGBI.getBirthForOther(getTxt);
				}

				// Used for the duplicate lookups and for the update after the insert; the insert
				// itself runs on a separate TDataAccess instance created further down.
				LsDataAccess.TDataAccess myDataAccess = new LsDataAccess.TDataAccess();

				#region 获得邮箱
				//邮箱
				string strRE_MAIL="";
				// When 姓名 is found past position 0, the email search starts at the name label, so
				// anything before it is ignored; otherwise the whole text is searched.
				if (nameIndex>0)
				{
					strRE_MAIL=myGBI.getEmail(getTxt.Substring(nameIndex,getTxt.Length-nameIndex));
				}
				else
				{
					strRE_MAIL=myGBI.getEmail(getTxt);
				}
				if (strRE_MAIL!="")
				{
					strRE_MAIL=strRE_MAIL.ToLower();
					if (strRE_MAIL.IndexOf("电子邮件")>=0)
					{
						int myStartIndex = strRE_MAIL.IndexOf("电子邮件");
						strRE_MAIL=strRE_MAIL.Substring(myStartIndex+4,strRE_MAIL.Length-myStartIndex-4);
					}
					else if (strRE_MAIL.IndexOf("e-mail")>=0)
					{
						int myStartIndex = strRE_MAIL.IndexOf("e-mail");
						strRE_MAIL=strRE_MAIL.Substring(myStartIndex+6,strRE_MAIL.Length-myStartIndex-6);
					}
				}
				#endregion


				try
				{
					#region 判断是否存在相同的记录
					// With blSameCV, one query runs and its kind depends on what was found. Email
					// (A0122) is used when one was found. Otherwise name, sex and birth text
					// (A0101, A0102, A0103) are used when all three are non-empty. Otherwise the
					// subject is used plus whichever of those three are non-empty. Only rows whose
					// active column is 1 or NULL are matched. A hit returns true before anything
					// is inserted.
					if (blSameCV==true)
					{
                        if (strRE_MAIL.Trim() != "")
                        {
                            string mysql = "";
                            mysql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0122='" + strRE_MAIL.Replace("'", "''") + "'";
                            object myobj;

                            myobj = myDataAccess.ExecuteScalar(mysql);

                            if (myobj != null)
                            {
                                this.SameResume = true;
                                // ExecuteScalar gives the first column of the first row, the ID;
                                // int.Parse throws on a value that is not an integer, and the
                                // outer catch turns that into a false result.
                                this.SameResumeID = int.Parse(myobj.ToString());
                                return true;
                            }
                        }
                        else if (getName.Trim() != "" && getSex.Trim() != "" && strBirthDayAndReplaceOut.Trim() != "")
                        {
                            string mysql = "";
                            mysql = "select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='" + SqlText(getName) + "' and A0102='" + SqlText(getSex) + "' and A0103='" + SqlText(strBirthDayAndReplaceOut) + "'";
                            object myobj;

                            myobj = myDataAccess.ExecuteScalar(mysql);

                            if (myobj != null)
                            {
                                this.SameResume = true;
                                this.SameResumeID = int.Parse(myobj.ToString());
                                return true;
                            }
                        }
                        else
                        {
                            string mysql = "";
                            // In this last query the subject is always a filter and the three
                            // personal fields are added only when non-empty, so with all three
                            // empty any active row with the same subject counts as a duplicate.
                            mysql = "select ID from ZPResumeInfo where isnull(active,1)=1 and subject='" + SqlText(getSubject) + "' ";
                            if (getName != "")
                                mysql = mysql + " and A0101='" + SqlText(getName) + "'";
                            if (getSex != "")
                                mysql = mysql + " and A0102='" + SqlText(getSex) + "'";
                            if (strBirthDayAndReplaceOut != "")
                                mysql = mysql + " and A0103='" + SqlText(strBirthDayAndReplaceOut) + "'";
                            object myobj;

                            myobj = myDataAccess.ExecuteScalar(mysql);

                            if (myobj != null)
                            {
                                this.SameResume = true;
                                this.SameResumeID = int.Parse(myobj.ToString());
                                return true;
                            }
                        }
					}
					#endregion

					#region 婚姻状况
					string strMarage2="";
					// 未婚 is tested before 已婚 and a match at position 0 is ignored. The value is
					// one of these two fixed words or empty, and it goes to column A0105.
					if (getTxt.IndexOf("未婚")>0)
					{
						strMarage2="未婚";
					}
					else if (getTxt.IndexOf("已婚")>0)
					{
						strMarage2="已婚";
					}
					#endregion

					#region 工作年限
					string strNianxian="";
					// Work years come from the first source that yields non-blank text:
					// GetnianxianJob's patterns, then the 工作年限 label, then the fixed phrase list,
					// then the 工作经验 label.
					strNianxian=GetnianxianJob(getTxt);
					if (strNianxian.Trim()=="") 
					{
						if (workageIndex>0)
						{
							int theInt=1000000;
							foreach(FlagItem myTX in theArray) 
							{
								if (myTX.Index>workageIndex && myTX.Index < theInt)
								{
									theInt = myTX.Index;
									string mValue=myTX.Value;
								}
							}
							// An end label is required here; without one the value stays empty
							// rather than running to the end of the text.
							if (theInt!=1000000)
							{
								strNianxian=getTxt.Substring(workageIndex+strWorkage.Length,theInt-workageIndex-strWorkage.Length).Replace("：","").Replace(":","");
							}
						}
					}
					if (strNianxian.Trim()=="")
					{
						const string sreg1="在读学生";
						const string sreg2="应届毕业生";
						const string sreg3="一年以上";
						const string sreg4="二年以上";
						const string sreg5="三年以上";
						const string sreg6="五年以上";
						const string sreg7="八年以上";
						const string sreg8="十年以上";
						const string sreg9="一年半";
						const string sreg10="一年";
						const string sreg11="二年半";
						const string sreg12="二年";
						const string sreg13="三年半";
						const string sreg14="三年";
						const string sreg15="四年半";
						const string sreg16="四年";
						const string sreg17="五年半";
						const string sreg18="五年";
						const string sreg19="半年";
						const string sreg20="1年以上";
						const string sreg21="2年以上";
						const string sreg22="3年以上";
						// The phrases are tried in array order and the first one found past
						// position 0 wins. Longer phrases therefore have to come before the
						// shorter ones they contain: 一年以上 and 一年半 before 一年, 五年以上 and 五年半 before
						// 五年. The matched phrase itself is stored, not a number.
						string[] myStr={sreg1,sreg2,sreg3,sreg4,sreg5,sreg6,sreg7,sreg8,sreg9,sreg10,sreg11,sreg12,sreg13,sreg14,sreg15,sreg16,sreg17,sreg18,sreg19,sreg20,sreg21,sreg22};

						for(int i=0;i<myStr.Length;i++)
						{
							int myInt=myGBI.GetMatchIndex(myStr[i].ToString(),getTxt);
							if (myInt>0) 
							{
								strNianxian=myStr[i].Trim().ToString();
								break;
							}
						}
					}
					// Last source: the text after 工作经验, taken only when that label was found past
					// position 0 and 自我评价 appears after it, and only up to a later label.
					if (strNianxian.Trim()=="" && workExperienceIndex>0 && strZiWoPingJiaIndex>workExperienceIndex)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>workExperienceIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							strNianxian=getTxt.Substring(workExperienceIndex+strJobYears.Length,theInt-workExperienceIndex-strJobYears.Length).Replace("：","").Replace(":","");
						}
					}
					#endregion

					#region 目前年薪
					string reNianXin="";
					// Current annual pay is the text after 目前年薪 up to the next label. The length
					// comparison passes only when a later label exists, because theInt at 1000000
					// gives a length beyond any normal text.
					if (nianxIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>nianxIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt-nianxIndex-strNianxin.Length<getTxt.Length)
						{
							reNianXin=getTxt.Substring(nianxIndex+strNianxin.Length,theInt-nianxIndex-strNianxin.Length).Replace("：","").Replace(":","");
						}
					}
					#endregion

					#region 学校专业
					string strXueXiSpec="";
					// Education text comes from 教育背景, else 教育经历, else 教育培训. 专业 is never used as an
					// end label in these scans, so a 专业 line inside the block stays part of the
					// value.
					if (strEducationIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strEducationIndex && myTX.Index < theInt && myTX.Value!=strSpecialty)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt-strEducationIndex-strEducation.Length<getTxt.Length)
						{
							strXueXiSpec=getTxt.Substring(strEducationIndex+strEducation.Length,theInt-strEducationIndex-strEducation.Length).Replace("：","").Replace(":","");
						}
					}
					else if (strEducationJLIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strEducationJLIndex && myTX.Index < theInt && myTX.Value!=strSpecialty)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt-strEducationJLIndex-strEducationJL.Length<getTxt.Length)
						{
							strXueXiSpec=getTxt.Substring(strEducationJLIndex+strEducationJL.Length,theInt-strEducationJLIndex-strEducationJL.Length).Replace("：","").Replace(":","");
						}
					}
					else if (strPeiXunIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strPeiXunIndex && myTX.Index < theInt && myTX.Value!=strSpecialty)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt-strPeiXunIndex-strPeiXun.Length<getTxt.Length)
						{
							strXueXiSpec=getTxt.Substring(strPeiXunIndex+strPeiXun.Length,theInt-strPeiXunIndex-strPeiXun.Length).Replace("：","").Replace(":","");
						}
					}
					#endregion
					
					// reETC is always empty and DateString is the current local time; they go to
					// columns A0116 and A0117 through CreateStr.
					string reETC="";
					System.DateTime mdateNow = System.DateTime.Now;
					string DateString=mdateNow.ToString("yyyy-MM-dd HH:mm:ss");

                    #region 获得电话

                    string reTel = "";
				
					// 移动电话 is read first. 电话 is excluded as an end label because its match can
					// fall inside a longer phone label, giving a nearest label that ends the value
					// too early or at a negative length.
					if (telIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>telIndex && myTX.Index < theInt && myTX.Value!=strSearchTel)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						// Example: 移动电话 at 100 and the next label at 120 give Substring(104, 16).
						// When theInt stays 1000000, the first test fails and the else branch
						// takes everything after the label up to the end of the text.
						if (theInt-telIndex-strTel.Length<getTxt.Length)
						{
							reTel=getTxt.Substring(telIndex+strTel.Length,theInt-telIndex-strTel.Length).Replace("：","").Replace(":","");
						}
						else if (theInt==1000000)
						{
							reTel=getTxt.Substring(telIndex+strTel.Length,getTxt.Length-telIndex-strTel.Length).Replace("：","").Replace(":","");
						}
					}
					//电话//
					if (telIndex==-1 && hometelIndex==-1 && compTelIndex==-1)
					{
						if (strUrTelIndex>0)
						{
							int theInt=1000000;
							foreach(FlagItem myTX in theArray) 
							{
								if (myTX.Index>strUrTelIndex && myTX.Index < theInt && myTX.Value!=strSearchTel)
								{
									theInt = myTX.Index;
									string mValue=myTX.Value;
								}
							}
							if (theInt==1000000 || theInt-strUrTelIndex-strUrTel.Length>getTxt.Length)
							{
								// With no later label, up to 11 characters after the label are
								// taken. Eleven is the length of a mobile number with no
								// separator.
								reTel=getTxt.Substring(strUrTelIndex+strUrTel.Length,Math.Min(11,getTxt.Length-strUrTelIndex-strUrTel.Length)).Replace("：","").Replace(":","");
							}
							else
							{
								reTel=getTxt.Substring(strUrTelIndex+strUrTel.Length,theInt-strUrTelIndex-strUrTel.Length).Replace("：","").Replace(":","");
							}
						}
						else if (strSearchTelIndex>0)
						{
							// Reached only without 联系电话, so the 电话 position here comes from a bare
							// 电话 or from other text containing it. With no later label the value
							// is capped at 11 characters, as in the branch above.
							int theInt=1000000;
							foreach(FlagItem myTX in theArray) 
							{
								if (myTX.Index>strSearchTelIndex && myTX.Index < theInt)
								{
									theInt = myTX.Index;
									string mValue=myTX.Value;
								}
							}
							if (theInt==1000000 || theInt-strSearchTelIndex-strSearchTel.Length>getTxt.Length)
							{
								reTel=getTxt.Substring(strSearchTelIndex+strSearchTel.Length,Math.Min(11,getTxt.Length-strSearchTelIndex-strSearchTel.Length)).Replace("：","").Replace(":","");
							}
							else
							{
								reTel=getTxt.Substring(strSearchTelIndex+strSearchTel.Length,theInt-strSearchTelIndex-strSearchTel.Length).Replace("：","").Replace(":","");
							}
						}
						else if (strMobileIndex>0)
						{
							// 手机 is the last label tried; it is read the same way, with the same
							// 11-character cap when no label follows it.
							int theInt=1000000;
							foreach(FlagItem myTX in theArray) 
							{
								if (myTX.Index>strMobileIndex && myTX.Index < theInt)
								{
									theInt = myTX.Index;
									string mValue=myTX.Value;
								}
							}
							if (theInt==1000000 || theInt-strMobileIndex-strMobile.Length>getTxt.Length)
							{
								reTel=getTxt.Substring(strMobileIndex+strMobile.Length,Math.Min(11,getTxt.Length-strMobileIndex-strMobile.Length)).Replace("：","").Replace(":","");
							}
							else
							{
								reTel=getTxt.Substring(strMobileIndex+strMobile.Length,theInt-strMobileIndex-strMobile.Length).Replace("：","").Replace(":","");
							}
						}
						// If every label branch left the phone blank, the first run of 11 or 12
						// digits anywhere in the text is used.
						if (reTel.Trim()=="")
						{
							reTel=Getphone51job(getTxt);
						}
					}
					// Removes every character outside 0x00–0xFF and every ASCII letter. Both parts
					// of the pattern are optional, so the regex matches and deletes them one at a
					// time wherever they appear. Example: "手机 12345678901 (Tel)" becomes "
					// 12345678901 ()", with spaces and brackets kept.
					reTel=System.Text.RegularExpressions.Regex.Replace(reTel,@"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}","");
					// A phone value longer than 20 characters is cut to its first 18, so a
					// 21-character value ends up 18 long; one of 20 or fewer is kept whole.
					if (reTel.Length>20)
					{
						reTel=reTel.Substring(0,18);
					}

					#endregion
					#region 户口所在地

					string strAddressReStr="";
					// Registered home (household address) comes from 户口所在地, then 户口, then 原籍, then
					// 籍贯, then 户籍. 户口所在地 is tested first because it contains 户口. In the 户口所在地
					// case, when there is no later label, up to 4 characters are taken.
					if (strAncestorAddressIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strAncestorAddressIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt==1000000 || theInt-strAncestorAddressIndex-strAncestorAddress.Length>getTxt.Length)
						{
							strAddressReStr=getTxt.Substring(strAncestorAddressIndex+strAncestorAddress.Length,Math.Min(4,getTxt.Length-strAncestorAddressIndex-strAncestorAddress.Length)).Replace("：","").Replace(":","");
						}
						else
						{
							strAddressReStr=getTxt.Substring(strAncestorAddressIndex+strAncestorAddress.Length,theInt-strAncestorAddressIndex-strAncestorAddress.Length).Replace("：","").Replace(":","");
						}
					}
					else if (ancestorIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>ancestorIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						// For 户口 and the later fallbacks an end label is required; without one the
						// registered home stays empty. The scan uses strictly greater positions,
						// so 户口 inside an earlier 户口所在地 never ends its own value.
						if (theInt!=1000000)
						{
							strAddressReStr=getTxt.Substring(ancestorIndex+strAncestor.Length,theInt-ancestorIndex-strAncestor.Length).Replace("：","").Replace(":","");
						}
					}
					else if (strChuShengDiIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strChuShengDiIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							strAddressReStr=getTxt.Substring(strChuShengDiIndex+strChuShengDi.Length,theInt-strChuShengDiIndex-strChuShengDi.Length).Replace("：","").Replace(":","");
						}
					}
					else if (strJiGuanIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strJiGuanIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							strAddressReStr=getTxt.Substring(strJiGuanIndex+strJiGuan.Length,theInt-strJiGuanIndex-strJiGuan.Length).Replace("：","").Replace(":","");
						}
					}
					else if (strHukouIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strHukouIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							strAddressReStr=getTxt.Substring(strHukouIndex+strHukou.Length,theInt-strHukouIndex-strHukou.Length).Replace("：","").Replace(":","");
						}
					}

					#endregion

					#region 学历以及专业
					string reXueliWgx = "";                    
                    // getXueLiWgx2 is asked first. A result of "" or "未填写" sends the code to the
                    // labels, 学历以及专业 before 学历 because the longer label contains the shorter one.
                    reXueliWgx = myGBI.getXueLiWgx2(getTxt);
                    if (reXueliWgx == "" || reXueliWgx == "未填写")
                    {
                        if (strSchoolSpecialtyIndex > 0)
                        {
                            int theInt = 1000000;
                            foreach (FlagItem myTX in theArray)
                            {
                                // 专业 is skipped as an end label because its match can sit inside
                                // 学历以及专业 itself, four characters in, which would give a negative
                                // length (4 less the label's 6).
                                if (myTX.Index > strSchoolSpecialtyIndex && myTX.Index < theInt && myTX.Value != strSpecialty)
                                {
                                    theInt = myTX.Index;
                                    string mValue = myTX.Value;
                                }
                            }
                            if (theInt != 1000000)
                            {
                                reXueliWgx = getTxt.Substring(strSchoolSpecialtyIndex + strSchoolSpecialty.Length, theInt - strSchoolSpecialtyIndex - strSchoolSpecialty.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                        else if (strXueLiIndex > 0)
                        {
                            int theInt = 1000000;
                            foreach (FlagItem myTX in theArray)
                            {
                                if (myTX.Index > strXueLiIndex && myTX.Index < theInt)
                                {
                                    theInt = myTX.Index;
                                    string mValue = myTX.Value;
                                }
                            }
                            if (theInt - strXueLiIndex - strXueLi.Length < getTxt.Length)
                            {
                                reXueliWgx = getTxt.Substring(strXueLiIndex + strXueLi.Length, theInt - strXueLiIndex - strXueLi.Length).Replace("：", "").Replace(":", "");
                            }
                        }
                    }
                    // If the label scans also left nothing, getXueLiWgx2 is asked again on the
                    // same text and its result, which may be 未填写, is stored.
                    if (reXueliWgx=="" || reXueliWgx=="未填写")
                    {
                        reXueliWgx = myGBI.getXueLiWgx2(getTxt);
                    }
					#endregion


					// CreateStr holds 14 quoted values in the column order A0101, A0102, A0103,
					// A0112, A0109, A0110, A0122, A0116, A0117, A0118, A0104, A0111, A0125, A0124.
					// Adding or moving a value here requires the same change to allColumns below.
					CreateStr = CreateStr+"'"+SqlText(getName)+"','"+SqlText(getSex)+"','"+SqlText(strBirthDayAndReplaceOut)+"','"+SqlText(strResidence)+"','"+SqlText(reNianXin)+"'";
					CreateStr = CreateStr+",'"+SqlText(strXueXiSpec)+"','"+SqlText(strRE_MAIL)+"','"+reETC+"','"+DateString+"','"+SqlText(reTel)+"'" ;
					CreateStr = CreateStr+",'"+SqlText(strNianxian)+"','"+SqlText(strAddressReStr)+"','"+getWorkAddress+"','"+SqlText(reXueliWgx)+"'";

					//获得求职意向(求职类型、从事行业、目标地区、职能类别)----求职类型
					myGBI.GetMatchIndex(strYxjob,getTxt);
					string str7="全职";
					string str8="兼职";
					string str9="全/兼职";
					string strYxSearchType="";
					// Job type: 全职, then 全/兼职, then 兼职; the first found past position 0 wins. 全/兼职
					// must come before 兼职 because it contains it, while 全职 can come first because
					// 全/兼职 does not contain 全职.
					string[] fuLei1={str7,str9,str8};
					for(int i=0;i<fuLei1.Length;i++)
					{
						int myInt=myGBI.GetMatchIndex(fuLei1[i].ToString(),getTxt);
						if (myInt>0) 
						{
							strYxSearchType=fuLei1[i].ToString();
							break;
						}
					}

                    // When 目标职能 is missing, the position of 寻求职位 is used instead. Both labels are
                    // four characters, so the strTargetSkill.Length offset below still fits. 寻求职位
                    // is not in theArray, so it never ends another field.
                    if (strTargetSkillIndex<0)
                        strTargetSkillIndex = myGBI.GetMatchIndex("寻求职位",getTxt);
				
					//期望行业
					string hangyeReStr="";			
					//目标地点
					string destinationReStr="";
					//期望工资
					string expectSalaryReStr="";
					//目标职能
					string ObjSkill="";

					// Hope industry, destination and expected pay each take the text up to the
					// next label and need one to exist. The 期望 labels further down are used only
					// when these preferred labels are absent.
					if (strHopeProfessionIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strHopeProfessionIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							hangyeReStr=getTxt.Substring(strHopeProfessionIndex+strHopeProfession.Length,theInt-strHopeProfessionIndex-strHopeProfession.Length).Replace("：","").Replace(":","");
						}
					}

					if (strDestinationIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strDestinationIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							destinationReStr=getTxt.Substring(strDestinationIndex+strDestination.Length,theInt-strDestinationIndex-strDestination.Length).Replace("：","").Replace(":","");
						}
					}

					if (strExpectSalaryIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strExpectSalaryIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							expectSalaryReStr=getTxt.Substring(strExpectSalaryIndex+strExpectSalary.Length,theInt-strExpectSalaryIndex-strExpectSalary.Length).Replace("：","").Replace(":","");
						}
					}

					//目标职能
					if (strTargetSkillIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strTargetSkillIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						// The length comparison fails when no later label exists, because theInt
						// stays 1000000, so ObjSkill then stays empty.
						if (theInt-strTargetSkillIndex-strTargetSkill.Length<getTxt.Length)
						{
							ObjSkill=getTxt.Substring(strTargetSkillIndex+strTargetSkill.Length,theInt-strTargetSkillIndex-strTargetSkill.Length).Replace("：","").Replace(":","");
						}
					}

					// Fallbacks, each used only when the preferred label's index is negative: 期望行业
					// for 希望行业, 期望工作地点 for 目标地点, 期望薪资 then 期望薪金 for 期望工资, and 期望职位 when neither
					// 目标职能 nor 寻求职位 was found.
					if (strHopeProfessionIndex<0 && strYxHangyeIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strYxHangyeIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							hangyeReStr=getTxt.Substring(strYxHangyeIndex+strYxHangye.Length,theInt-strYxHangyeIndex-strYxHangye.Length).Replace("：","").Replace(":","");
						}
					}

					if (strDestinationIndex<0 && strYxAddressIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strYxAddressIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							destinationReStr=getTxt.Substring(strYxAddressIndex+strYxAddress.Length,theInt-strYxAddressIndex-strYxAddress.Length).Replace("：","").Replace(":","");
						}
					}

					if (strExpectSalaryIndex<0)
					{
						if (strYxpayIndex>0)
						{
							int theInt=1000000;
							foreach(FlagItem myTX in theArray) 
							{
								if (myTX.Index>strYxpayIndex && myTX.Index < theInt)
								{
									theInt = myTX.Index;
									string mValue=myTX.Value;
								}
							}
							if (theInt-strYxpayIndex-strYxpay.Length<getTxt.Length)
							{
								expectSalaryReStr=getTxt.Substring(strYxpayIndex+strYxpay.Length,theInt-strYxpayIndex-strYxpay.Length).Replace("：","").Replace(":","");
							}
						}
						else if (strSalaryIndex>0)
						{
							int theInt=1000000;
							foreach(FlagItem myTX in theArray) 
							{
								if (myTX.Index>strSalaryIndex && myTX.Index < theInt)
								{
									theInt = myTX.Index;
									string mValue=myTX.Value;
								}
							}
							if (theInt-strSalaryIndex-strSalary.Length<getTxt.Length)
							{
								expectSalaryReStr=getTxt.Substring(strSalaryIndex+strSalary.Length,theInt-strSalaryIndex-strSalary.Length).Replace("：","").Replace(":","");
							}
						}
					}

					if (strTargetSkillIndex<0 && strYXZWIndex>0)
					{
						int theInt=1000000;
						foreach(FlagItem myTX in theArray) 
						{
							if (myTX.Index>strYXZWIndex && myTX.Index < theInt)
							{
								theInt = myTX.Index;
								string mValue=myTX.Value;
							}
						}
						if (theInt!=1000000)
						{
							ObjSkill=getTxt.Substring(strYXZWIndex+strYXZW.Length,theInt-strYXZWIndex-strYXZW.Length).Replace("：","").Replace(":","");
						}
					}

					// The insert runs on its own TDataAccess. A failure anywhere in this try sets
					// reTag to false. Failures after a successful insert are caught further in and
					// leave reTag true.
					LsDataAccess.TDataAccess insertDataAccess = new LsDataAccess.TDataAccess();
					try
					{
						string usersql="";
						usersql=getUser;
						// RDate: an empty getDate means now; otherwise it is parsed and rewritten
						// as yyyy-MM-dd HH:mm:ss. An unparseable value throws into the catch
						// below, so nothing is inserted and false is returned.
						if (getDate=="")
						{
							getDate=System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						}
						else
						{
							getDate=Convert.ToDateTime(getDate).ToString("yyyy-MM-dd HH:mm:ss");
						}
						SearchStr="";
						// SearchStr is the whole VALUES list. It holds the five intent values for
						// A0201 to A0205, the 14 values of CreateStr, then CreUser, subject, RDate
						// and A0105, 23 in all, matching allColumns one to one.
						SearchStr = SearchStr+"'"+strYxSearchType+"','"+SqlText(destinationReStr)+"'";
						SearchStr = SearchStr+",'"+SqlText(hangyeReStr)+"','"+SqlText(ObjSkill)+"','"+SqlText(expectSalaryReStr)+"'";
						SearchStr = SearchStr+","+CreateStr+",'"+SqlText(usersql)+"','"+SqlText(getSubject)+"','"+getDate+"','"+strMarage2+"' ";

						string allColumns="";
						// Column names in exactly the order of the values in SearchStr; the two
						// lists must be changed together.
						allColumns="A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
						allColumns=allColumns+",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,subject,RDate,A0105";
						string Mysql="";
						Mysql="insert into ZPResumeInfo(";
						Mysql=Mysql+allColumns+")values(";
						Mysql=Mysql+SearchStr+")"; 
						// The batch ends with select @@IDENTITY, so ExecuteScalar returns the
						// identity value generated by the insert, which is used as the new row's
						// ID. A null result counts as failure.
						Mysql = Mysql + "; select @@IDentity";

						object mSId;
						mSId = insertDataAccess.ExecuteScalar(Mysql);


						if (mSId!=null)
						{
							// reTag is set before the follow-up work, so the method returns true
							// even if the update or the ZPResumeInfo_3 insert below fails; that
							// block's catch discards the error.
							reTag=true;

							#region 工作经验、个人评价获得
							try
							{
						
								string gzjyString="";

							
							
								// Section headings join theArray only now. They end the two blocks
								// cut below, but they took no part in the fields read before the
								// insert.
								int baseInfoIndex1=myGBI.GetMatchIndex(strYxjob,getTxt);
								theArray.Add(new FlagItem(baseInfoIndex1,strYxjob));
							
                            
								int selfseIndex=-1;
								int workseIndex=-1;
								int wkxmIndex=-1;
								int strXueliIndex=-1;
								int strCertIndex=-1;
								int strLangIndex=-1;
								int strITIndex=-1;
								int strPXJLIndex=-1;
								string tmpgzjyEnd="";
								string tmpSql = "";
								tmpgzjyEnd=getTxt;
							
								// 自我评价, 项目经验, 证书, IT技能 and 培训经历 are located here only so that they
								// can end the education and work experience blocks.
								selfseIndex=myGBI.GetMatchIndex(strSelfse,tmpgzjyEnd);
								theArray.Add(new FlagItem(selfseIndex,strSelfse));
								wkxmIndex=myGBI.GetMatchIndex(strWkXm,tmpgzjyEnd);
								theArray.Add(new FlagItem(wkxmIndex,strWkXm));
								// The education heading is 教育经历, or 教育背景 when that is missing.
								// strXueli is reassigned so that later offsets use the heading
								// that was actually found; both are four characters long.
								strXueliIndex=myGBI.GetMatchIndex(strXueli,tmpgzjyEnd);
								if (strXueliIndex<0)
								{
									strXueli="教育背景";
									strXueliIndex=myGBI.GetMatchIndex(strXueli,tmpgzjyEnd);
									theArray.Add(new FlagItem(strXueliIndex,strXueli));
								}
								else
								{
									theArray.Add(new FlagItem(strXueliIndex,strXueli));
								}
								strCertIndex=myGBI.GetMatchIndex(strCert,tmpgzjyEnd);
								theArray.Add(new FlagItem(strCertIndex,strCert));
								// When the education heading was found, 语言能力 is searched only from
								// that heading onward, so a mention before it is ignored.
								if (strXueliIndex>0)
								{
									strLangIndex=tmpgzjyEnd.IndexOf(strLang,strXueliIndex);
									theArray.Add(new FlagItem(strLangIndex,strLang));
								}
								else if (workseIndex>0)
								{
									strLangIndex=tmpgzjyEnd.IndexOf(strLang,workseIndex);
									theArray.Add(new FlagItem(strLangIndex,strLang));
								}
								else
								{
									strLangIndex=myGBI.GetMatchIndex(strLang,tmpgzjyEnd);
									theArray.Add(new FlagItem(strLangIndex,strLang));
								}
								// When 语言能力 is not found, 外语/方言 is searched for instead and
								// recorded as a further end label; strLang is reassigned to it.
								if (strLangIndex<0) 
								{
									strLang="外语/方言";
									strLangIndex=myGBI.GetMatchIndex(strLang,tmpgzjyEnd);
									theArray.Add(new FlagItem(strLangIndex,strLang));
								}
								strITIndex=myGBI.GetMatchIndex(strIT,tmpgzjyEnd);
								theArray.Add(new FlagItem(strITIndex,strIT));
								strPXJLIndex=myGBI.GetMatchIndex(strPXJL,tmpgzjyEnd);
								theArray.Add(new FlagItem(strPXJLIndex,strPXJL));


								// 工作经验 is searched from the 求职意向 heading onward when that heading
								// is found past position 0, and otherwise wherever GetMatchIndex
								// finds it.
								if (baseInfoIndex1>0)
								{
									workseIndex=tmpgzjyEnd.IndexOf(strWorkse,baseInfoIndex1);
								
									theArray.Add(new FlagItem(workseIndex,strWorkse));
								
								}
								else
								{
									workseIndex=myGBI.GetMatchIndex(strWorkse,tmpgzjyEnd);
									theArray.Add(new FlagItem(workseIndex,strWorkse));
								}


							

								string resume_file_nameStr="";
								string resume_contentStr="";


								resume_file_nameStr="";


                                

								// GetF2's result is stored in column F2; a value longer than 20
								// characters is cut to its first 8.
								resume_file_nameStr=myGBI.GetF2(getTxt);
								if (resume_file_nameStr.Length>20)
								{
									resume_file_nameStr=resume_file_nameStr.Substring(0,8);
								}

						
								// gzjyString is the education block: from the end of its heading
								// to the nearest later label other than 居住地, so a residence line
								// inside the block stays in it. Quotes are doubled for the SQL
								// literal, and a later label must exist.
								if (strXueliIndex>0)
								{
									int theInt2=1000000;
									string mValue="";
									foreach(FlagItem myTX in theArray)
									{
										if (myTX.Index>strXueliIndex && myTX.Index < theInt2 && myTX.Value!=strLiving)
										{
											theInt2 = myTX.Index;
											mValue=myTX.Value;
										}
									}
									if (theInt2!=1000000 && theInt2-strXueliIndex-strXueli.Length<getTxt.Length)
									{
										gzjyString=getTxt.Substring(strXueliIndex+strXueli.Length,theInt2-strXueliIndex-strXueli.Length).Replace("'","''");
									}
								}
								// resume_contentStr is the work experience block, cut the same way
								// and with the same 居住地 exception. It reaches the database as a
								// command parameter rather than inside the SQL text.
								if (workseIndex>0)
								{
									int theInt2=1000000;
									string mValue="";
									foreach(FlagItem myTX in theArray)
									{
										if (myTX.Index>workseIndex && myTX.Index < theInt2 && myTX.Value!=strLiving)
										{
											theInt2 = myTX.Index;
											mValue=myTX.Value;
										}
									}
									if (theInt2!=1000000 && theInt2-workseIndex-strWorkse.Length<getTxt.Length)
									{
										resume_contentStr=getTxt.Substring(workseIndex+strWorkse.Length,theInt2-workseIndex-strWorkse.Length).Replace("'","''");
									}
								}
                            

							
								// Updates the new row. A0125 gets the row's own ID, and A0110 is
								// overwritten with the education block, replacing the value
								// inserted earlier. F1 gets the work block through @strF2 and F2
								// gets the GetF2 text.
								tmpSql="update ZPResumeInfo set A0125='"+mSId.ToString()+"',A0110='"+gzjyString+"',F1=@strF2,F2='"+SqlText(resume_file_nameStr)+"' where ID="+mSId.ToString();
							

								System.Data.SqlClient.SqlCommand mycmd = new System.Data.SqlClient.SqlCommand(tmpSql);
								System.Data.SqlClient.SqlParameter pram = mycmd.Parameters.Add("@strF2",System.Data.SqlDbType.Text);

								// Apostrophes in the work block are turned into the typographic ’
								// before the value is bound to the Text parameter.
								pram.Value =  resume_contentStr.Replace("'","’");
                            

								myDataAccess.ExecuteNonQuery(mycmd);

							
								// Stores the raw text in ZPResumeInfo_3 with name, email and phone
								// appended, each followed by $$$, so Content reads
								// text$$$name$$$email$$$phone$$$. The raw text has its quotes
								// doubled, and the appended values have apostrophes changed to ’.
								tmpSql="  insert into ZPResumeInfo_3 (ResumeID,Content) values ("+mSId.ToString()+",'";
								tmpSql = tmpSql+getTxt.Replace("'","''")+"$$$"+getName.Replace("'","’")+"$$$"+strRE_MAIL.Replace("'","’")+"$$$"+reTel.Replace("'","’");
								tmpSql=tmpSql+"$$$')";
							
								insertDataAccess.ExecuteNonQuery(tmpSql);

							}
							catch(Exception myErr1)
							{
								//添加简历IDInfo表出错：
							}
							#endregion

						}
						else
						{
							reTag=false;	
						}
					}
					catch
					{
						reTag=false;
					}
					return reTag;
				}
				catch(Exception myErrrr)
				{
					return false;
				}
			}
			catch(Exception myErr)
			{
				return false;
			}
		}
		#endregion







		#region 解析人才数据(Internet接口)
		/// <summary>
		/// 解析人才数据
		/// </summary>
		/// <param name="getTxt"></param>
		/// <param name="getUser"></param>
		/// <param name="MessageID"></param>
		/// <param name="ResumeName"></param>
		/// <param name="subject"></param>
		/// <param name="Date"></param>
		/// <returns></returns>
		public bool Flag20Info(string getTxt,string getUser,string MessageID,string ResumeName,string subject,string Date)
		{      
			// Variant that takes MessageID, ResumeName and a date string instead of blSameCV. It
			// always runs the duplicate check, by name, sex and birth but never by email. It has
			// no outer try, so exceptions before the insert block reach the caller. It returns
			// true for a duplicate or a successful insert and false when the insert fails.
			bool reTag=false;

			PribeTor.GetBaseInfo myGBI=new PribeTor.GetBaseInfo();
			PribeTor.ClearHtml myClearHtml = new PribeTor.ClearHtml();

		
			string SearchStr = "";
			string CreateStr = "";
		
			string strBaseInfo="基本信息";
			string strYxjob="求职意向";
			string strSelfse="自我评价";
			string strWorkse="工作经验";
			string strWkXm="项目经验";
			string strXueli="教育经历";
			string strCert="证书";
			string strLang="语言能力";
			string strIT="IT技能";
			string strPXJL="培训经历";

		
			//第一次便利所有的子项目的默认值
			int baseInfoIndex=myGBI.GetMatchIndex(strBaseInfo,getTxt);
			// Unlike in the other overload, baseInfoIndex is used again below, to find the name
			// when 姓名 is missing.
			if (baseInfoIndex<0)
			{
				baseInfoIndex = myGBI.GetMatchIndex("个人信息",getTxt);
			}
			System.Collections.ArrayList theArray=new System.Collections.ArrayList();

			string strName="姓名";
			string strSex="性别";
			string strLiving="居住地";
			string strWorkage="工作年限";
			string strAncestor="户口";
			string strNianxin="目前年薪";
			
			string strAddress="地址";
			string strPostNo="邮编";
			string strHomeTel="家庭电话";
			string strTel="移动电话";
			string strHomePage="个人主页";
			string strCompTel="公司电话";
			string strCallMe="传呼机";
			string strPersonType="证件类型";
			string strPersonID="证件号";
			string strXiaoName="毕业学校";
			string strXueLi="学历";
			string strUrTel="联系电话";
			string strYears="年龄";
			string strWorkType="工作类型";
			string strXueliType="教育程度";
			string strYXZW="期望职位";
			string strYxpay="期望薪资";
			string strYxAddress="期望工作地点";
			string strYxHangye="期望行业";
			string strJobSpecialty="职业专长";

			string strUrEmail="电子邮箱";
			string strSearchTel="电话";

			string strYxZiwei="求职意向";
			string strReachTime="到岗所需时间";
			string strBirth="出生日期";
			string strStayAdd="现住址";
			string strSpecialty="专业";
			string strBirthDay="出生年月";
			string strBirthDay2="出身年月";
			string strJobYears="工作经验";
			string strSchoolSpecialty="学历以及专业";
			string stre_mail="E-mail";
			string strChuShengDi="原籍";
			string strZhengZhiMianMao="政治面貌";
			string strGender="民族";
			string strXueXiao="毕业院校";
			string strZiWoPingJia="自我评价";
			string strEducation="教育背景";
			string strEducationJL="教育经历";
			string stroProj="项目经验";
			string stroLang="语言能力";
			string strNowStayAdd="现居住地";
			string strMobile="手机";
			string strEmail="Email";
			string strIT2="IT技能";
			string strDzyj="电子邮件";
			string strTcjn="特长技能";
			string strJiGuan="籍贯";
			string strHopeProfession="希望行业";
			string strDestination="目标地点";
			string strExpectSalary="期望工资";
			string strTargetSkill="目标职能";
			string strSalary="期望薪金";
			string strEng="英语水平";
			string strTechSpecialty="技术特长";
			string strWorkJingLi="工作经历";
			string strNationality="国籍";
			string strAncestorAddress="户口所在地";
			string strMarage="婚姻状况";
			string strPeiXun="教育培训";

			string strUrContact="联系方式";
			string strLocation="所在地区";
			string strHealth="健康状况";
			string strMarageYesNo="婚否";
			string strBodyHeight="身高";
			string strHukou="户籍";

			string strHopeSkill="希望职能";

			//"姓名"//1
			int nameIndex=myGBI.GetMatchIndex(strName,getTxt);
			theArray.Add(new FlagItem(nameIndex,strName));
			//"性别"//2
			int sexIndex=myGBI.GetMatchIndex(strSex,getTxt);
			theArray.Add(new FlagItem(sexIndex,strSex));
			//居住地
			int strLivingIndex=myGBI.GetMatchIndex(strLiving,getTxt);
			theArray.Add(new FlagItem(strLivingIndex,strLiving));
			//"工作年限"//3
			int workageIndex=myGBI.GetMatchIndex(strWorkage,getTxt);
			theArray.Add(new FlagItem(workageIndex,strWorkage));
			//"户口"//4
			int ancestorIndex=myGBI.GetMatchIndex(strAncestor,getTxt);
			theArray.Add(new FlagItem(ancestorIndex,strAncestor));
			//"目前年薪"//4.5
			int nianxIndex=myGBI.GetMatchIndex(strNianxin,getTxt);
			theArray.Add(new FlagItem(nianxIndex,strNianxin));
			//"地址"//G1,//5
			int addressIndex=myGBI.GetMatchIndex(strAddress,getTxt);
			theArray.Add(new FlagItem(addressIndex,strAddress));
			//"邮编"//6
			int postIndex=myGBI.GetMatchIndex(strPostNo,getTxt);
			theArray.Add(new FlagItem(postIndex,strPostNo));
			//"手机"//
			int telIndex=myGBI.GetMatchIndex(strTel,getTxt);
			theArray.Add(new FlagItem(telIndex,strTel));
			//"电话"//
			int hometelIndex=myGBI.GetMatchIndex(strHomeTel,getTxt);
			theArray.Add(new FlagItem(hometelIndex,strHomeTel));
			//"个人主页"//G1,//8
			int homepageIndex=myGBI.GetMatchIndex(strHomePage,getTxt);
			theArray.Add(new FlagItem(homepageIndex,strHomePage));
			//公司电话
			int compTelIndex=myGBI.GetMatchIndex(strCompTel,getTxt);
			theArray.Add(new FlagItem(compTelIndex,strCompTel));
			//传呼机
			int strCallMeIndex=myGBI.GetMatchIndex(strCallMe,getTxt);
			theArray.Add(new FlagItem(strCallMeIndex,strCallMe));
			//获取证件类型
			int myPersonTypeIndex=myGBI.GetMatchIndex(strPersonType,getTxt);
			theArray.Add(new FlagItem(myPersonTypeIndex,strPersonType));
			//获取证件号
			int myPersonIDIndex=myGBI.GetMatchIndex(strPersonID,getTxt);
			theArray.Add(new FlagItem(myPersonIDIndex,strPersonID));
			//毕业学校
			int strXiaoNameIndex=myGBI.GetMatchIndex(strXiaoName,getTxt);
			theArray.Add(new FlagItem(strXiaoNameIndex,strXiaoName));
			//学历
			int strXueLiIndex=myGBI.GetMatchIndex(strXueLi,getTxt);
			theArray.Add(new FlagItem(strXueLiIndex,strXueLi));
			//联系电话
			int strUrTelIndex=myGBI.GetMatchIndex(strUrTel,getTxt);
			theArray.Add(new FlagItem(strUrTelIndex,strUrTel));
			//年龄
			int strYearsIndedx=myGBI.GetMatchIndex(strYears,getTxt);
			theArray.Add(new FlagItem(strYearsIndedx,strYears));
			//工作类型
			int strWorkTypeIndedx=myGBI.GetMatchIndex(strWorkType,getTxt);
			theArray.Add(new FlagItem(strWorkTypeIndedx,strWorkType));
			//教育程度
			int strXueliTypeIndedx=myGBI.GetMatchIndex(strXueliType,getTxt);
			theArray.Add(new FlagItem(strXueliTypeIndedx,strXueliType));
			//期望职位 
			int strYXZWIndex=myGBI.GetMatchIndex(strYXZW,getTxt);
			theArray.Add(new FlagItem(strYXZWIndex,strYXZW));
			//期望薪资
			int strYxpayIndex=myGBI.GetMatchIndex(strYxpay,getTxt);
			theArray.Add(new FlagItem(strYxpayIndex,strYxpay));
			//期望工作地点
			int strYxAddressIndex=myGBI.GetMatchIndex(strYxAddress,getTxt);
			theArray.Add(new FlagItem(strYxAddressIndex,strYxAddress));
			//期望行业
			int strYxHangyeIndex=myGBI.GetMatchIndex(strYxHangye,getTxt);
			theArray.Add(new FlagItem(strYxHangyeIndex,strYxHangye));
			//职业专长
			int strJobSpecialtyIndex=myGBI.GetMatchIndex(strJobSpecialty,getTxt);
			theArray.Add(new FlagItem(strJobSpecialtyIndex,strJobSpecialty));
			//电子邮箱
			int strUrEmailIndex=myGBI.GetMatchIndex(strUrEmail,getTxt);
			theArray.Add(new FlagItem(strUrEmailIndex,strUrEmail));
			//电话
			int strSearchTelIndex=myGBI.GetMatchIndex(strSearchTel,getTxt);
			theArray.Add(new FlagItem(strSearchTelIndex,strSearchTel));
			//求职意向
			int strYxZiweiIndex=myGBI.GetMatchIndex(strYxZiwei,getTxt);
			theArray.Add(new FlagItem(strYxZiweiIndex,strYxZiwei));
			//到岗所需时间
			int strReachTimeIndex=myGBI.GetMatchIndex(strReachTime,getTxt);
			theArray.Add(new FlagItem(strReachTimeIndex,strReachTime));
			//出生日期
			int strBirthIndex=myGBI.GetMatchIndex(strBirth,getTxt);
			theArray.Add(new FlagItem(strBirthIndex,strBirth));
			//现住址
			int strStayAddIndex=myGBI.GetMatchIndex(strStayAdd,getTxt);
			theArray.Add(new FlagItem(strStayAddIndex,strStayAdd));
			//专业
			int strSpecialtyIndex=myGBI.GetMatchIndex(strSpecialty,getTxt);
			theArray.Add(new FlagItem(strSpecialtyIndex,strSpecialty));
			//出生年月
			int strBirthDayI=myGBI.GetMatchIndex(strBirthDay,getTxt);
			theArray.Add(new FlagItem(strBirthDayI,strBirthDay));
			//出身年月
			int strBirthDay2I=myGBI.GetMatchIndex(strBirthDay2,getTxt);
			theArray.Add(new FlagItem(strBirthDay2I,strBirthDay2));
			//学历以及专业
			int strSchoolSpecialtyIndex=myGBI.GetMatchIndex(strSchoolSpecialty,getTxt);
			theArray.Add(new FlagItem(strSchoolSpecialtyIndex,strSchoolSpecialty));
			//E-mail获取模式邮箱
			int stre_mailIndex=myGBI.GetMatchIndex(stre_mail,getTxt);
			theArray.Add(new FlagItem(stre_mailIndex,stre_mail));
			//原籍
			int strChuShengDiIndex=myGBI.GetMatchIndex(strChuShengDi,getTxt);
			theArray.Add(new FlagItem(strChuShengDiIndex,strChuShengDi));
			//政治面貌
			int strZhengZhiMianMaoIndex=myGBI.GetMatchIndex(strZhengZhiMianMao,getTxt);
			theArray.Add(new FlagItem(strZhengZhiMianMaoIndex,strZhengZhiMianMao));
			//民族
			int strGenderIndex=myGBI.GetMatchIndex(strGender,getTxt);
			theArray.Add(new FlagItem(strGenderIndex,strGender));
			//毕业院校
			int strXueXiaoIndex=myGBI.GetMatchIndex(strXueXiao,getTxt);
			theArray.Add(new FlagItem(strXueXiaoIndex,strXueXiao));
			//自我评价
			int strZiWoPingJiaIndex=myGBI.GetMatchIndex(strZiWoPingJia,getTxt);
			theArray.Add(new FlagItem(strZiWoPingJiaIndex,strZiWoPingJia));
			//教育背景
			int strEducationIndex=myGBI.GetMatchIndex(strEducation,getTxt);
			theArray.Add(new FlagItem(strEducationIndex,strEducation));
			//教育经历
			int strEducationJLIndex=myGBI.GetMatchIndex(strEducationJL,getTxt);
			theArray.Add(new FlagItem(strEducationJLIndex,strEducationJL));
			//项目经验
			int stroProjIndex=myGBI.GetMatchIndex(stroProj,getTxt);
			theArray.Add(new FlagItem(stroProjIndex,stroProj));
			//语言能力
			int stroLangIndex=myGBI.GetMatchIndex(stroLang,getTxt);
			theArray.Add(new FlagItem(stroLangIndex,stroLang));
			//現居住地
			int strNowStayAddIndex=myGBI.GetMatchIndex(strNowStayAdd,getTxt);
			theArray.Add(new FlagItem(strNowStayAddIndex,strNowStayAdd));
			//手机
			int strMobileIndex=myGBI.GetMatchIndex(strMobile,getTxt);
			theArray.Add(new FlagItem(strMobileIndex,strMobile));
			//Email
			int strEmailIndex=getTxt.ToLower().IndexOf("email");
			theArray.Add(new FlagItem(strEmailIndex,strEmail));
			//"IT技能"//G1,//
			int IT2Index=getTxt.ToLower().IndexOf("it技能");
			theArray.Add(new FlagItem(IT2Index,strIT2));
			int strDzyjIndex=myGBI.GetMatchIndex(strDzyj,getTxt);
			theArray.Add(new FlagItem(strDzyjIndex,strDzyj));
			int strTcjnIndex=myGBI.GetMatchIndex(strTcjn,getTxt);
			theArray.Add(new FlagItem(strTcjnIndex,strTcjn));
			//籍贯
			int strJiGuanIndex=myGBI.GetMatchIndex(strJiGuan,getTxt);
			theArray.Add(new FlagItem(strJiGuanIndex,strJiGuan));
			//希望行业
			int strHopeProfessionIndex=myGBI.GetMatchIndex(strHopeProfession,getTxt);
			theArray.Add(new FlagItem(strHopeProfessionIndex,strHopeProfession));
			//目标地点
			int strDestinationIndex=myGBI.GetMatchIndex(strDestination,getTxt);
			theArray.Add(new FlagItem(strDestinationIndex,strDestination));
			//期望工资
			int strExpectSalaryIndex=myGBI.GetMatchIndex(strExpectSalary,getTxt);
			theArray.Add(new FlagItem(strExpectSalaryIndex,strExpectSalary));
			//目标职能
			int strTargetSkillIndex=myGBI.GetMatchIndex(strTargetSkill,getTxt);
			theArray.Add(new FlagItem(strTargetSkillIndex,strTargetSkill));
			//期望薪金
			int strSalaryIndex=myGBI.GetMatchIndex(strSalary,getTxt);
			theArray.Add(new FlagItem(strSalaryIndex,strSalary));
			//英语水平
			int strEngIndex=myGBI.GetMatchIndex(strEng,getTxt);
			theArray.Add(new FlagItem(strEngIndex,strEng));
			//技术特长
			int strTechSpecialtyIndex=myGBI.GetMatchIndex(strTechSpecialty,getTxt);
			theArray.Add(new FlagItem(strTechSpecialtyIndex,strTechSpecialty));
			//工作经历
			int strWorkJingLiIndex=myGBI.GetMatchIndex(strWorkJingLi,getTxt);
			theArray.Add(new FlagItem(strWorkJingLiIndex,strWorkJingLi));

			//国籍
			int strNationalityIndex=myGBI.GetMatchIndex(strNationality,getTxt);
			theArray.Add(new FlagItem(strNationalityIndex,strNationality));
			//户籍所在地
			int strAncestorAddressIndex=myGBI.GetMatchIndex(strAncestorAddress,getTxt);
			theArray.Add(new FlagItem(strAncestorAddressIndex,strAncestorAddress));
			//婚姻状况
			int strMarageIndex=myGBI.GetMatchIndex(strMarage,getTxt);
			theArray.Add(new FlagItem(strMarageIndex,strMarage));
			//教育培训
			int strPeiXunIndex=myGBI.GetMatchIndex(strPeiXun,getTxt);
			theArray.Add(new FlagItem(strPeiXunIndex,strPeiXun));
			//联系方式
			int strUrContactIndex=myGBI.GetMatchIndex(strUrContact,getTxt);
			theArray.Add(new FlagItem(strUrContactIndex,strUrContact));
			//所在地区
			int strLocationIndex=myGBI.GetMatchIndex(strLocation,getTxt);
			theArray.Add(new FlagItem(strLocationIndex,strLocation));
			//健康状况
			int strHealthIndex=myGBI.GetMatchIndex(strHealth,getTxt);
			theArray.Add(new FlagItem(strHealthIndex,strHealth));
			//婚否
			int strMarageYesNoIndex=myGBI.GetMatchIndex(strMarageYesNo,getTxt);
			theArray.Add(new FlagItem(strMarageYesNoIndex,strMarageYesNo));
			//身高
			int strBodyHeightIndex=myGBI.GetMatchIndex(strBodyHeight,getTxt);
			theArray.Add(new FlagItem(strBodyHeightIndex,strBodyHeight));
			//户籍
			int strHukouIndex = myGBI.GetMatchIndex(strHukou,getTxt);
			theArray.Add(new FlagItem(strHukouIndex,strHukou));
			//希望职能
			int strHopeSkillIndex=myGBI.GetMatchIndex(strHopeSkill,getTxt);
			theArray.Add(new FlagItem(strHopeSkillIndex,strHopeSkill));


			int workExperienceIndex=-1;
			if (strYxZiweiIndex>0)
			{
				workExperienceIndex = getTxt.IndexOf(strJobYears,strYxZiweiIndex);
				theArray.Add(new FlagItem(workExperienceIndex,strJobYears));
			}
			else
			{
				workExperienceIndex = getTxt.LastIndexOf(strJobYears);
				theArray.Add(new FlagItem(workExperienceIndex,strJobYears));
			}

			string male="男";
			string female="女";
			int maleIndex=myGBI.GetMatchIndex(male,getTxt);
			int femaleIndex=myGBI.GetMatchIndex(female,getTxt);
			string getSex="";
			if (maleIndex>0)
			{
				getSex=male;
				sexIndex=maleIndex-strSex.Length;
			}
			else if (femaleIndex>0)
			{
				getSex=female;
				sexIndex=femaleIndex-strSex.Length;
			}
		
			//姓名

			string getName="";
			// With 姓名 present, the name is read exactly as in the other overload; only the
			// fallback without the label differs.
			if (nameIndex>=0)
			{
				int theInt2=1000000;
				string mValue="";
				foreach(FlagItem myTX in theArray)
				{
					if (myTX.Index>nameIndex && myTX.Index < theInt2)
					{
						theInt2 = myTX.Index;
						mValue=myTX.Value;
					}
				}
				if (getTxt.Length > theInt2-nameIndex-strName.Length)
				{
					getName=getTxt.Substring(nameIndex+ strName.Length,theInt2-nameIndex-strName.Length).Replace("：","").Replace(":","");
				}
				if (getName.Length>3 && mValue!="性别")
				{
					getName=getName.Substring(0,3);
				}
			}
			else
			{
				// With no 姓名 label, the name is taken from the text between the 基本信息 (or 个人信息)
				// heading and sexIndex less 2. Any 姓, 名, 性, 别 and colon characters are then
				// removed. When the heading is missing or does not come before that position, the
				// name stays "".
				if (baseInfoIndex>=0 && sexIndex-baseInfoIndex-strBaseInfo.Length-strSex.Length>=0)
				{
					// Example: heading at 0 and 男 at 20 give sexIndex 18, so the text starts at 4
					// and is 18-0-4-2=12 characters long. When neither 男 nor 女 was found past
					// position 0, sexIndex is still the position of the 性别 label itself.
					string reGetSubject=getTxt.Substring(baseInfoIndex+strBaseInfo.Length,sexIndex-baseInfoIndex-strBaseInfo.Length-strSex.Length).Trim();
					reGetSubject=reGetSubject.Replace("姓","").Trim();
					reGetSubject=reGetSubject.Replace("名","").Trim();
					reGetSubject=reGetSubject.Replace("性","").Trim();
					reGetSubject=reGetSubject.Replace("别","").Trim();
					reGetSubject=reGetSubject.Replace("：","").Trim().Replace(":","");
					getName=reGetSubject;
				}
			}
        



			//住地
			string getWorkAddress="";
			string strResidence="";
			// The residence here comes only from 居住地 or 现住址, with no 通信地址 step. Each needs a later
			// label; without one the value stays empty.
			if (strLivingIndex>0)
			{
				int theInt2=1000000;
				foreach(FlagItem myTX in theArray)
				{
					if (myTX.Index>strLivingIndex && myTX.Index < theInt2 && myTX.Value!="地址")
					{
						theInt2 = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt2!=1000000)
				{
					strResidence=getTxt.Substring(strLivingIndex+strLiving.Length,theInt2-strLivingIndex-strLiving.Length).Replace("：","").Replace(":","");
				}
			}
				//现住址	
			else if (strStayAddIndex>0)
			{
				int theInt2=1000000;
				foreach(FlagItem myTX in theArray)
				{
					if (myTX.Index>strStayAddIndex && myTX.Index < theInt2)
					{
						theInt2 = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt2!=1000000)
				{
					strResidence=getTxt.Substring(strStayAddIndex+strStayAdd.Length,theInt2-strStayAddIndex-strStayAdd.Length).Replace("：","").Replace(":","");
				}
			}

			//出生日期
			string strBirthDayAndReplaceOut="";		
			// Same sources and order as in the other overload, but each value needs a later label,
			// tested with theInt!=1000000 instead of a length comparison, so no branch can read
			// past the text.
			if (strBirthIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strBirthIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strBirthDayAndReplaceOut=getTxt.Substring(strBirthIndex+strBirth.Length,theInt-strBirthIndex-strBirth.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strBirthDayI>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strBirthDayI && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strBirthDayAndReplaceOut=getTxt.Substring(strBirthDayI+strBirthDay.Length,theInt-strBirthDayI-strBirthDay.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strBirthDay2I>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strBirthDay2I && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strBirthDayAndReplaceOut=getTxt.Substring(strBirthDay2I+strBirthDay2.Length,theInt-strBirthDay2I-strBirthDay2.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strYearsIndedx>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strYearsIndedx && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strBirthDayAndReplaceOut=getTxt.Substring(strYearsIndedx+strYears.Length,theInt-strYearsIndedx-strYears.Length).Replace("：","").Replace(":","");
				}
			}		
			else
			{
				strBirthDayAndReplaceOut = myGBI.getBirthForOther(getTxt);
			}

			LsDataAccess.TDataAccess myDataAccess = new LsDataAccess.TDataAccess();

			#region 相同人员判断
			// The duplicate check always runs here and has no email step. It matches by name, sex
			// and birth text when all three are non-empty, else by subject plus whichever of them
			// are non-empty. A hit sets SameResume and SameResumeID and returns true with no
			// insert. A database or parse error here is not caught.
			if (getName.Trim()!="" && getSex.Trim()!="" && strBirthDayAndReplaceOut.Trim()!="")
			{
				string mysql="";
				mysql="select ID from ZPResumeInfo where isnull(active,1)=1 and A0101='"+SqlText(getName)+"' and A0102='"+SqlText(getSex)+"' and A0103='"+SqlText(strBirthDayAndReplaceOut)+"'";
				object myobj;

				myobj=myDataAccess.ExecuteScalar(mysql);

				if (myobj!=null)
				{
					this.SameResume=true;
					this.SameResumeID=int.Parse(myobj.ToString());
					return true;
				}
			}
			else
			{
				string mysql="";
				mysql="select ID from ZPResumeInfo where isnull(active,1)=1 and subject='"+SqlText(subject)+"' ";
				if (getName!="")
					mysql=mysql+" and A0101='"+SqlText(getName)+"'";
				if (getSex!="")
					mysql=mysql+" and A0102='"+SqlText(getSex)+"'";
				if (strBirthDayAndReplaceOut!="")
					mysql=mysql+" and A0103='"+SqlText(strBirthDayAndReplaceOut)+"'";
				object myobj;

				myobj=myDataAccess.ExecuteScalar(mysql);

				if (myobj!=null)
				{
					this.SameResume=true;
					this.SameResumeID=int.Parse(myobj.ToString());
					return true;
				}
			}
			#endregion


			#region 婚姻状况
			string strMarage2="";
			if (getTxt.IndexOf("未婚")>0)
			{
				strMarage2="未婚";
			}
			else if (getTxt.IndexOf("已婚")>0)
			{
				strMarage2="已婚";
			}
			#endregion

			#region 获得邮箱
			//邮箱
			string strRE_MAIL="";
			// Email is read only after the duplicate check here, since it takes no part in it; the
			// extraction and label stripping are the same as in the other overload.
			if (nameIndex>0)
			{
				strRE_MAIL=myGBI.getEmail(getTxt.Substring(nameIndex,getTxt.Length-nameIndex));
			}
			else
			{
				strRE_MAIL=myGBI.getEmail(getTxt);
			}
			if (strRE_MAIL!="")
			{
				strRE_MAIL=strRE_MAIL.ToLower();
				if (strRE_MAIL.IndexOf("电子邮件")>=0)
				{
					int myStartIndex = strRE_MAIL.IndexOf("电子邮件");
					strRE_MAIL=strRE_MAIL.Substring(myStartIndex+4,strRE_MAIL.Length-myStartIndex-4);
				}
				else if (strRE_MAIL.IndexOf("e-mail")>=0)
				{
					int myStartIndex = strRE_MAIL.IndexOf("e-mail");
					strRE_MAIL=strRE_MAIL.Substring(myStartIndex+6,strRE_MAIL.Length-myStartIndex-6);
				}
			}
			#endregion

			#region 工作年限
			string strNianxian="";
			// Work years use the same four sources and phrase order as the other overload.
			strNianxian=GetnianxianJob(getTxt);
			if (strNianxian.Trim()=="") 
			{
				if (workageIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>workageIndex && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (theInt!=1000000)
					{
						strNianxian=getTxt.Substring(workageIndex+strWorkage.Length,theInt-workageIndex-strWorkage.Length).Replace("：","").Replace(":","");
					}
				}
			}
			if (strNianxian.Trim()=="")
			{
				const string sreg1="在读学生";
				const string sreg2="应届毕业生";
				const string sreg3="一年以上";
				const string sreg4="二年以上";
				const string sreg5="三年以上";
				const string sreg6="五年以上";
				const string sreg7="八年以上";
				const string sreg8="十年以上";
				const string sreg9="一年半";
				const string sreg10="一年";
				const string sreg11="二年半";
				const string sreg12="二年";
				const string sreg13="三年半";
				const string sreg14="三年";
				const string sreg15="四年半";
				const string sreg16="四年";
				const string sreg17="五年半";
				const string sreg18="五年";
				const string sreg19="半年";
				const string sreg20="1年以上";
				const string sreg21="2年以上";
				const string sreg22="3年以上";
				string[] myStr={sreg1,sreg2,sreg3,sreg4,sreg5,sreg6,sreg7,sreg8,sreg9,sreg10,sreg11,sreg12,sreg13,sreg14,sreg15,sreg16,sreg17,sreg18,sreg19,sreg20,sreg21,sreg22};

				for(int i=0;i<myStr.Length;i++)
				{
					int myInt=myGBI.GetMatchIndex(myStr[i].ToString(),getTxt);
					if (myInt>0) 
					{
						strNianxian=myStr[i].Trim().ToString();
						break;
					}
				}
			}
			if (strNianxian.Trim()=="" && workExperienceIndex>0 && strZiWoPingJiaIndex>workExperienceIndex)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>workExperienceIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strNianxian=getTxt.Substring(workExperienceIndex+strJobYears.Length,theInt-workExperienceIndex-strJobYears.Length).Replace("：","").Replace(":","");
				}
			}
			#endregion

			#region 目前年薪
			string reNianXin="";
			if (nianxIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>nianxIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				// Same rule as before: the length comparison passes only when a later label
				// exists.
				if (theInt-nianxIndex-strNianxin.Length<getTxt.Length)
				{
					reNianXin=getTxt.Substring(nianxIndex+strNianxin.Length,theInt-nianxIndex-strNianxin.Length).Replace("：","").Replace(":","");
				}
			}
			#endregion

			#region 学校专业
			string strXueXiSpec="";
			if (strEducationIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strEducationIndex && myTX.Index < theInt && myTX.Value!=strSpecialty)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt-strEducationIndex-strEducation.Length<getTxt.Length)
				{
					strXueXiSpec=getTxt.Substring(strEducationIndex+strEducation.Length,theInt-strEducationIndex-strEducation.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strEducationJLIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strEducationJLIndex && myTX.Index < theInt && myTX.Value!=strSpecialty)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt-strEducationJLIndex-strEducationJL.Length<getTxt.Length)
				{
					strXueXiSpec=getTxt.Substring(strEducationJLIndex+strEducationJL.Length,theInt-strEducationJLIndex-strEducationJL.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strPeiXunIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strPeiXunIndex && myTX.Index < theInt && myTX.Value!=strSpecialty)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt-strPeiXunIndex-strPeiXun.Length<getTxt.Length)
				{
					strXueXiSpec=getTxt.Substring(strPeiXunIndex+strPeiXun.Length,theInt-strPeiXunIndex-strPeiXun.Length).Replace("：","").Replace(":","");
				}
			}
			#endregion
					
			string reETC="";
			System.DateTime mdateNow = System.DateTime.Now;
			string DateString=mdateNow.ToString("yyyy-MM-dd HH:mm:ss");

			#region 获得电话

			string reTel="";
				
			// Without a later label, the 移动电话 value stays empty here, whereas the other overload
			// then takes the rest of the text.
			if (telIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>telIndex && myTX.Index < theInt && myTX.Value!=strSearchTel)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					reTel=getTxt.Substring(telIndex+strTel.Length,theInt-telIndex-strTel.Length).Replace("：","").Replace(":","");
				}
			}
			//电话//
			if (telIndex==-1 && hometelIndex==-1 && compTelIndex==-1)
			{
				if (strUrTelIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strUrTelIndex && myTX.Index < theInt && myTX.Value!=strSearchTel)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (theInt==1000000 || theInt-strUrTelIndex-strUrTel.Length>getTxt.Length)
					{
						reTel=getTxt.Substring(strUrTelIndex+strUrTel.Length,Math.Min(11,getTxt.Length-strUrTelIndex-strUrTel.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						reTel=getTxt.Substring(strUrTelIndex+strUrTel.Length,theInt-strUrTelIndex-strUrTel.Length).Replace("：","").Replace(":","");
					}
				}
				else if (strSearchTelIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strSearchTelIndex && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (theInt==1000000 || theInt-strSearchTelIndex-strSearchTel.Length>getTxt.Length)
					{
						reTel=getTxt.Substring(strSearchTelIndex+strSearchTel.Length,Math.Min(11,getTxt.Length-strSearchTelIndex-strSearchTel.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						reTel=getTxt.Substring(strSearchTelIndex+strSearchTel.Length,theInt-strSearchTelIndex-strSearchTel.Length).Replace("：","").Replace(":","");
					}
				}
				else if (strMobileIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strMobileIndex && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (theInt==1000000 || theInt-strMobileIndex-strMobile.Length>getTxt.Length)
					{
						reTel=getTxt.Substring(strMobileIndex+strMobile.Length,Math.Min(11,getTxt.Length-strMobileIndex-strMobile.Length)).Replace("：","").Replace(":","");
					}
					else
					{
						reTel=getTxt.Substring(strMobileIndex+strMobile.Length,theInt-strMobileIndex-strMobile.Length).Replace("：","").Replace(":","");
					}
				}
				if (reTel.Trim()=="")
				{
					reTel=Getphone51job(getTxt);
				}
			}
			// Same cleanup and 20/18 length cap as in the other overload.
			reTel=System.Text.RegularExpressions.Regex.Replace(reTel,@"[^\x00-\xff]{0,1}[a-zA-Z]{0,1}","");
			if (reTel.Length>20)
			{
				reTel=reTel.Substring(0,18);
			}

			#endregion
			#region 户口所在地

			string strAddressReStr="";
			if (strAncestorAddressIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strAncestorAddressIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt==1000000 || theInt-strAncestorAddressIndex-strAncestorAddress.Length>getTxt.Length)
				{
					strAddressReStr=getTxt.Substring(strAncestorAddressIndex+strAncestorAddress.Length,Math.Min(4,getTxt.Length-strAncestorAddressIndex-strAncestorAddress.Length)).Replace("：","").Replace(":","");
				}
				else
				{
					strAddressReStr=getTxt.Substring(strAncestorAddressIndex+strAncestorAddress.Length,theInt-strAncestorAddressIndex-strAncestorAddress.Length).Replace("：","").Replace(":","");
				}
			}
			else if (ancestorIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>ancestorIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strAddressReStr=getTxt.Substring(ancestorIndex+strAncestor.Length,theInt-ancestorIndex-strAncestor.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strChuShengDiIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strChuShengDiIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strAddressReStr=getTxt.Substring(strChuShengDiIndex+strChuShengDi.Length,theInt-strChuShengDiIndex-strChuShengDi.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strJiGuanIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strJiGuanIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strAddressReStr=getTxt.Substring(strJiGuanIndex+strJiGuan.Length,theInt-strJiGuanIndex-strJiGuan.Length).Replace("：","").Replace(":","");
				}
			}
			else if (strHukouIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strHukouIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					strAddressReStr=getTxt.Substring(strHukouIndex+strHukou.Length,theInt-strHukouIndex-strHukou.Length).Replace("：","").Replace(":","");
				}
			}

			#endregion

			#region 学历以及专业
			string reXueliWgx = "";            
            reXueliWgx = myGBI.getXueLiWgx2(getTxt);
            if (reXueliWgx == "" || reXueliWgx == "未填写")
            {
                if (strSchoolSpecialtyIndex > 0)
                {
                    int theInt = 1000000;
                    foreach (FlagItem myTX in theArray)
                    {
                        if (myTX.Index > strSchoolSpecialtyIndex && myTX.Index < theInt && myTX.Value != strSpecialty)
                        {
                            theInt = myTX.Index;
                            string mValue = myTX.Value;
                        }
                    }
                    if (theInt - strSchoolSpecialtyIndex - strSchoolSpecialty.Length < getTxt.Length)
                    {
                        reXueliWgx = getTxt.Substring(strSchoolSpecialtyIndex + strSchoolSpecialty.Length, theInt - strSchoolSpecialtyIndex - strSchoolSpecialty.Length).Replace("：", "").Replace(":", "");
                    }
                }
                else if (strXueLiIndex > 0)
                {
                    int theInt = 1000000;
                    foreach (FlagItem myTX in theArray)
                    {
                        if (myTX.Index > strXueLiIndex && myTX.Index < theInt)
                        {
                            theInt = myTX.Index;
                            string mValue = myTX.Value;
                        }
                    }
                    if (theInt - strXueLiIndex - strXueLi.Length < getTxt.Length)
                    {
                        reXueliWgx = getTxt.Substring(strXueLiIndex + strXueLi.Length, theInt - strXueLiIndex - strXueLi.Length).Replace("：", "").Replace(":", "");
                    }
                }
            }
            if (reXueliWgx=="" || reXueliWgx=="未填写")
            {
                reXueliWgx = myGBI.getXueLiWgx2(getTxt);
            }
            #endregion


			// The same 14 values in the same column order as CreateStr in the other overload.
			CreateStr = CreateStr+"'"+SqlText(getName)+"','"+SqlText(getSex)+"','"+SqlText(strBirthDayAndReplaceOut)+"','"+SqlText(strResidence)+"','"+SqlText(reNianXin)+"'";
			CreateStr = CreateStr+",'"+SqlText(strXueXiSpec)+"','"+SqlText(strRE_MAIL)+"','"+reETC+"','"+DateString+"','"+SqlText(reTel)+"'" ;
			CreateStr = CreateStr+",'"+SqlText(strNianxian)+"','"+SqlText(strAddressReStr)+"','"+getWorkAddress+"','"+SqlText(reXueliWgx)+"'";

			//获得求职意向(求职类型、从事行业、目标地区、职能类别)----求职类型
			myGBI.GetMatchIndex(strYxjob,getTxt);
			string str7="全职";
			string str8="兼职";
			string str9="全/兼职";
			string strYxSearchType="";
			string[] fuLei1={str7,str9,str8};
			for(int i=0;i<fuLei1.Length;i++)
			{
				int myInt=myGBI.GetMatchIndex(fuLei1[i].ToString(),getTxt);
				if (myInt>0) 
				{
					strYxSearchType=fuLei1[i].ToString();
					break;
				}
			}

            if (strTargetSkillIndex < 0)
                strTargetSkillIndex = myGBI.GetMatchIndex("寻求职位", getTxt);
				
			//期望行业
			string hangyeReStr="";			
			//目标地点
			string destinationReStr="";
			//期望工资
			string expectSalaryReStr="";
			//目标职能
			string ObjSkill="";

			if (strHopeProfessionIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strHopeProfessionIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					hangyeReStr=getTxt.Substring(strHopeProfessionIndex+strHopeProfession.Length,theInt-strHopeProfessionIndex-strHopeProfession.Length).Replace("：","").Replace(":","");
				}
			}

			if (strDestinationIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strDestinationIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					destinationReStr=getTxt.Substring(strDestinationIndex+strDestination.Length,theInt-strDestinationIndex-strDestination.Length).Replace("：","").Replace(":","");
				}
			}

			if (strExpectSalaryIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strExpectSalaryIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					expectSalaryReStr=getTxt.Substring(strExpectSalaryIndex+strExpectSalary.Length,theInt-strExpectSalaryIndex-strExpectSalary.Length).Replace("：","").Replace(":","");
				}
			}

			//目标职能
			if (strTargetSkillIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strTargetSkillIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt-strTargetSkillIndex-strTargetSkill.Length<getTxt.Length)
				{
					ObjSkill=getTxt.Substring(strTargetSkillIndex+strTargetSkill.Length,theInt-strTargetSkillIndex-strTargetSkill.Length).Replace("：","").Replace(":","");
				}
			}

			if (strHopeProfessionIndex<0 && strYxHangyeIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strYxHangyeIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					hangyeReStr=getTxt.Substring(strYxHangyeIndex+strYxHangye.Length,theInt-strYxHangyeIndex-strYxHangye.Length).Replace("：","").Replace(":","");
				}
			}

			if (strDestinationIndex<0 && strYxAddressIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strYxAddressIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					destinationReStr=getTxt.Substring(strYxAddressIndex+strYxAddress.Length,theInt-strYxAddressIndex-strYxAddress.Length).Replace("：","").Replace(":","");
				}
			}

			if (strExpectSalaryIndex<0)
			{
				if (strYxpayIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strYxpayIndex && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					// Unlike in the other overload, 期望薪资 and 期望薪金 here need a later label
					// (theInt!=1000000) to give a value.
					if (theInt!=1000000)
					{
						expectSalaryReStr=getTxt.Substring(strYxpayIndex+strYxpay.Length,theInt-strYxpayIndex-strYxpay.Length).Replace("：","").Replace(":","");
					}
				}
				else if (strSalaryIndex>0)
				{
					int theInt=1000000;
					foreach(FlagItem myTX in theArray) 
					{
						if (myTX.Index>strSalaryIndex && myTX.Index < theInt)
						{
							theInt = myTX.Index;
							string mValue=myTX.Value;
						}
					}
					if (theInt!=1000000)
					{
						expectSalaryReStr=getTxt.Substring(strSalaryIndex+strSalary.Length,theInt-strSalaryIndex-strSalary.Length).Replace("：","").Replace(":","");
					}
				}
			}

			if (strTargetSkillIndex<0 && strYXZWIndex>0)
			{
				int theInt=1000000;
				foreach(FlagItem myTX in theArray) 
				{
					if (myTX.Index>strYXZWIndex && myTX.Index < theInt)
					{
						theInt = myTX.Index;
						string mValue=myTX.Value;
					}
				}
				if (theInt!=1000000)
				{
					ObjSkill=getTxt.Substring(strYXZWIndex+strYXZW.Length,theInt-strYXZWIndex-strYXZW.Length).Replace("：","").Replace(":","");
				}
			}

			LsDataAccess.TDataAccess insertDataAccess = new LsDataAccess.TDataAccess();
			try
			{
				string usersql="";
				usersql=getUser;
				SearchStr="";
				// SearchStr ends at CreUser here. MessageID, ResumeName, subject, RDate and A0105
				// are appended directly in the VALUES clause below.
				SearchStr = SearchStr+"'"+strYxSearchType+"','"+SqlText(destinationReStr)+"'";
				SearchStr = SearchStr+",'"+SqlText(hangyeReStr)+"','"+SqlText(ObjSkill)+"','"+SqlText(expectSalaryReStr)+"'";
				SearchStr = SearchStr+","+CreateStr+",'"+SqlText(usersql)+"'";

				string allColumns="";
				allColumns="A0201,A0202,A0203,A0204,A0205,A0101,A0102,A0103";
				// MessageID and A0123 sit between CreUser and subject, 25 columns in all. This
				// matches the 20 values of SearchStr plus the five appended below, with ResumeName
				// going to A0123.
				allColumns=allColumns+",A0112,A0109,A0110,A0122,A0116,A0117,A0118,A0104,A0111,A0125,A0124,CreUser,MessageID,A0123,subject,RDate,A0105 ";
				string Mysql="";
				Mysql="insert into ZPResumeInfo(";
				Mysql=Mysql+allColumns+")values(";
				// Date must parse with Convert.ToDateTime. There is no default for an empty string
				// here, so an empty or invalid Date throws into the catch below and the result is
				// false.
				Mysql=Mysql+SearchStr+",'"+SqlText(MessageID)+"','"+SqlText(ResumeName)+"','"+SqlText(subject)+"','"+Convert.ToDateTime(Date).ToString("yyyy-MM-dd HH:mm:ss")+"','"+strMarage2+"')"; 
				Mysql=Mysql+"; select @@IDentity";

				object mSId;
				mSId = insertDataAccess.ExecuteScalar(Mysql);


				if (mSId!=null)
				{
					// From here on the code matches the post-insert block of the other overload,
					// except that there is no 外语/方言 fallback for the language heading.
					reTag=true;

					#region 工作经验、个人评价获得
				try
				{
						
					string gzjyString="";

							
							
					int baseInfoIndex1=myGBI.GetMatchIndex(strYxjob,getTxt);
					theArray.Add(new FlagItem(baseInfoIndex1,strYxjob));
							
                            
					int selfseIndex=-1;
					int workseIndex=-1;
					int wkxmIndex=-1;
					int strXueliIndex=-1;
					int strCertIndex=-1;
					int strLangIndex=-1;
					int strITIndex=-1;
					int strPXJLIndex=-1;
					string tmpgzjyEnd="";
					string tmpSql = "";
					tmpgzjyEnd=getTxt;
							
					selfseIndex=myGBI.GetMatchIndex(strSelfse,tmpgzjyEnd);
					theArray.Add(new FlagItem(selfseIndex,strSelfse));
					wkxmIndex=myGBI.GetMatchIndex(strWkXm,tmpgzjyEnd);
					theArray.Add(new FlagItem(wkxmIndex,strWkXm));
					strXueliIndex=myGBI.GetMatchIndex(strXueli,tmpgzjyEnd);
					if (strXueliIndex<0)
					{
						strXueli="教育背景";
						strXueliIndex=myGBI.GetMatchIndex(strXueli,tmpgzjyEnd);
						theArray.Add(new FlagItem(strXueliIndex,strXueli));
					}
					else
					{
						theArray.Add(new FlagItem(strXueliIndex,strXueli));
					}
					strCertIndex=myGBI.GetMatchIndex(strCert,tmpgzjyEnd);
					theArray.Add(new FlagItem(strCertIndex,strCert));
					if (strXueliIndex>0)
					{
						strLangIndex=tmpgzjyEnd.IndexOf(strLang,strXueliIndex);
						theArray.Add(new FlagItem(strLangIndex,strLang));
					}
					else if (workseIndex>0)
					{
						strLangIndex=tmpgzjyEnd.IndexOf(strLang,workseIndex);
						theArray.Add(new FlagItem(strLangIndex,strLang));
					}
					else
					{
						strLangIndex=myGBI.GetMatchIndex(strLang,tmpgzjyEnd);
						theArray.Add(new FlagItem(strLangIndex,strLang));
					}
					strITIndex=myGBI.GetMatchIndex(strIT,tmpgzjyEnd);
					theArray.Add(new FlagItem(strITIndex,strIT));
					strPXJLIndex=myGBI.GetMatchIndex(strPXJL,tmpgzjyEnd);
					theArray.Add(new FlagItem(strPXJLIndex,strPXJL));


					if (baseInfoIndex1>0)
					{
						workseIndex=tmpgzjyEnd.IndexOf(strWorkse,baseInfoIndex1);
								
						theArray.Add(new FlagItem(workseIndex,strWorkse));
					}
					else
					{
						workseIndex=myGBI.GetMatchIndex(strWorkse,tmpgzjyEnd);
						theArray.Add(new FlagItem(workseIndex,strWorkse));
					}

					string resume_file_nameStr="";
					string resume_contentStr="";


					resume_file_nameStr="";


                               

					resume_file_nameStr=myGBI.GetF2(getTxt);
					if (resume_file_nameStr.Length>20)
					{
						resume_file_nameStr=resume_file_nameStr.Substring(0,8);
					}

					if (strXueliIndex>0)
					{
						int theInt2=1000000;
						string mValue="";
						foreach(FlagItem myTX in theArray)
						{
							if (myTX.Index>strXueliIndex && myTX.Index < theInt2 && myTX.Value!=strLiving)
							{
								theInt2 = myTX.Index;
								mValue=myTX.Value;
							}
						}
						if (theInt2!=1000000 && theInt2-strXueliIndex-strXueli.Length<getTxt.Length)
						{
							gzjyString=getTxt.Substring(strXueliIndex+strXueli.Length,theInt2-strXueliIndex-strXueli.Length).Replace("'","''");
						}
					}
					if (workseIndex>0)
					{
						int theInt2=1000000;
						string mValue="";
						foreach(FlagItem myTX in theArray)
						{
							if (myTX.Index>workseIndex && myTX.Index < theInt2 && myTX.Value!=strLiving)
							{
								theInt2 = myTX.Index;
								mValue=myTX.Value;
							}
						}
						if (theInt2!=1000000 && theInt2-workseIndex-strWorkse.Length<getTxt.Length)
						{
							resume_contentStr=getTxt.Substring(workseIndex+strWorkse.Length,theInt2-workseIndex-strWorkse.Length).Replace("'","''");
						}
					}
                            

							
					// Same update as in the other overload: A0125 is set to the new ID, A0110 is
					// overwritten with the education block, F1 gets the work block and F2 the
					// GetF2 text.
					tmpSql="update ZPResumeInfo set A0125='"+mSId.ToString()+"',A0110='"+gzjyString+"',F1=@strF2,F2='"+SqlText(resume_file_nameStr)+"' where ID="+mSId.ToString();
							

					System.Data.SqlClient.SqlCommand mycmd = new System.Data.SqlClient.SqlCommand(tmpSql);
					System.Data.SqlClient.SqlParameter pram = mycmd.Parameters.Add("@strF2",System.Data.SqlDbType.Text);

					pram.Value =  resume_contentStr.Replace("'","’");
                            

					myDataAccess.ExecuteNonQuery(mycmd);

							
					tmpSql="  insert into ZPResumeInfo_3 (ResumeID,Content) values ("+mSId.ToString()+",'";
					tmpSql = tmpSql+getTxt.Replace("'","''")+"$$$"+getName.Replace("'","’")+"$$$"+strRE_MAIL.Replace("'","’")+"$$$"+reTel.Replace("'","’");
					tmpSql=tmpSql+"$$$')";
							
					insertDataAccess.ExecuteNonQuery(tmpSql);
				}
				catch(Exception myErr1)
				{
					//添加简历IDInfo表出错：
				}
				#endregion

				}
				else
				{
					reTag=false;	
				}
			}
			catch
			{
				reTag=false;
			}
			// True after a successful insert even if the follow-up update or the ZPResumeInfo_3
			// insert failed, and false when the insert returned no ID or threw.
			return reTag;
		}
		#endregion
	}
}
